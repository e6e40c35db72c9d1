/*
 * Computes the cumulative distribution of a beta distribution with shape parameters a and b, and
 * its inverse. Value clamps x outside (0,1), then either delegates to MathNet when UseMathNet is
 * set or evaluates a continued fraction, switching to the symmetric form 1 - I(1-x; b, a) on the
 * upper side of the range. Inverse bisects on Value, so it follows the same UseMathNet setting.
 * The log of the beta function is computed once in the constructor and reused by every fraction
 * evaluation.
 */
using System;

namespace BaseStatistic
{
    public class BetaDistribution
    {
        /// <summary>
        /// Shape parameters, both checked to be positive in the constructor.
        /// </summary>
        private double a;
        private double b;
        /// <summary>
        /// Логарифм бета-функции
        /// </summary>
        private double LogBeta;
        /// <summary>
        /// When true, Value, and through it Inverse, use MathNet instead of the continued fraction;
        /// false by default.
        /// </summary>
        private bool useMathNet;

        public bool UseMathNet
        {
            get { return useMathNet; }
            set { useMathNet = value; }
        }

        public BetaDistribution(double a, double b)
        {
            if (a <= 0 || b <= 0)
            {
                throw new MathException("Параметры a и b должны быть пололожительными");
            }

            this.a = a;
            this.b = b;
            // Reused for the swapped call Fraction(b, a, 1-x) as well, which holds because B(a,b)
            // = B(b,a).
            LogBeta = MathNet.Numerics.Fn.BetaLn(a, b);
        }

        /// <summary>
        /// Непрерывная дробь
        /// </summary>
        private double Fraction(double a, double b, double x)
        {
            // Forward recurrence: Qn and Pn are numerator and denominator of the current
            // convergent, and Dn = 1/Pn rescales the previous terms each step so they stay near 1
            // instead of overflowing.
            double previousTn = 0;
            double Dn = 1;
            double Qminus = 0;
            double Qn = 1;
            double Pn_minus1 = 1;
            double Pn = 1;
            double Tn = 1;
            double aPlus = a;
            double anPlus = a;
            double n = 0;
            double twon;

            do
            {
                anPlus += 1;
                // Odd-step coefficient -(a+m)(a+b+m)x/((a+2m)(a+2m+1)), with aPlus = a+m; the even
                // step at the second twon is m(b-m)x/((a+2m-1)(a+2m)).
                twon = -aPlus * (aPlus + b) * x / ((anPlus - 1) * anPlus);
                Qminus = (Qn + twon * Qminus) * Dn;
                Pn_minus1 = (Pn + twon * Pn_minus1) * Dn;
                aPlus += 1;
                n += 1;
                anPlus += 1;
                twon = n * (b - n) * x * Dn / ((anPlus - 1) * anPlus);
                Qn = Qminus + twon * Qn;
                Pn = Pn_minus1 + twon * Pn;
                // The loop ends only when two successive estimates are exactly equal in magnitude,
                // i.e. another step no longer changes the double value.
                previousTn = Tn;
                Dn = 1 / Pn;
                Tn = Qn * Dn;
            } while (Math.Abs(previousTn) != Math.Abs(Tn));

            // Multiplies the fraction by x^a(1-x)^b/(a·B), computed in log space so the powers do
            // not underflow.
            return (Tn * Math.Exp(a * Math.Log(x) + b * Math.Log(1 - x) - LogBeta)) / a;
        }


        /// <summary>
        /// Функция распределения
        /// </summary>
        public double Value(double x)
        {
            if (x<=0)
            {
                return 0;
            }
            else
                if (x>=1)
                {
                    return 1;
                }

            if (useMathNet)
            {
                // A new MathNet distribution is created on every call.
                MathNet.Numerics.Distributions.BetaDistribution mathNetBeta = new MathNet.Numerics.Distributions.BetaDistribution(a, b);
                return mathNetBeta.CumulativeDistribution(x);
            }

            // The fraction converges fast below (a+1)/(a+b+2); e.g. a=2, b=3 gives 3/7, so x=0.3
            // uses Fraction(2,3,0.3) and x=0.6 uses 1-Fraction(3,2,0.4).
            if (x< ((a+1)/(a+b+2)))
            {
                return Fraction(a,b,x);
            }
            else
            {
                return 1-Fraction(b,a,1-x);
            }
        }

        /// <summary>
        /// Вычисление обратного распределения
        /// </summary>
        /// <param name="p">Вероятность</param>
        public double Inverse(double p)
        {
            double f1;
            double x1=0;
            double x2=1;
            double x3=0.5;

            if (p<0 || p>1)
            {
                throw new MathException("Неверное значение вероятности");
            }
            else
                if (p==0 || p==1)
                {
                    return p;
                }
            // Bisection on [0,1]: the midpoint replaces the upper end when Value overshoots p, the
            // lower end when it undershoots, and is returned on an exact hit.
            do
            {
                f1 = Value(x3);
                if (f1>p)
                {
                    x2 = x3;
                }
                else
                    if (f1<p)
                    {
                        x1 = x3;
                    }
                    else
                    {
                        return x3;
                    }
                // Stops when the midpoint rounds to one of the ends, so the bracket can no longer
                // be split in double precision.
                x3 = (x1+x2)*0.5;
            }
            while (x1!=x3 && x2!=x3);
            return x3;
        }
    }
}
