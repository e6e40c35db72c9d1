/*
 * Computes the Student t cumulative distribution and its inverse for a positive integer number of
 * degrees of freedom ν. Without MathNet, Value maps t onto the regularized incomplete beta
 * function at ν/(ν+t²) with parameters (ν/2, 1/2). Inverse uses the beta quantile with parameters
 * (1/2, ν/2) and converts it back to t. Both build a fresh BetaDistribution on each call.
 */
using System;

namespace BaseStatistic
{
    public class StudentDistribution
    {
        /// <summary>
        /// Held as a double for the beta arithmetic but only set from an int, so the Int32
        /// conversion for MathNet is exact.
        /// </summary>
        private double degreesOfFreedom;
        private bool useMathNet = false;

        public bool UseMathNet
        {
            get { return useMathNet; }
            set { useMathNet = value; }
        }
        public StudentDistribution(int DegreesOfFreedom)
        {
            if (DegreesOfFreedom<=0)
            {
                throw new MathException("Степень свободы в распределения Стьюдента должна быть положительной величиной");
            }

            this.degreesOfFreedom = DegreesOfFreedom;
        }

        public double Value(double x)
        {
            // The t distribution is symmetric about zero, so its CDF there is exactly one half.
            if (x == 0)
            {
                return 0.5;
            }
            else
            {
                double V;

                if (useMathNet)
                {
                    MathNet.Numerics.Distributions.StudentsTDistribution studentT = new MathNet.Numerics.Distributions.StudentsTDistribution(Convert.ToInt32(degreesOfFreedom));
                    return studentT.CumulativeDistribution(x);
                }
                else
                {
                    BaseStatistic.BetaDistribution beta = new BetaDistribution(0.5 * degreesOfFreedom, 0.5);
                    beta.UseMathNet = false;
                    // V is the one-sided tail beyond |x|; e.g. ν=1, x=1 gives I(0.5; 0.5, 0.5) =
                    // 0.5, V = 0.25, and the result is 0.75.
                    V = 0.5* beta.Value(degreesOfFreedom/(degreesOfFreedom+x*x));

                    if (x>0)
                    {
                        return 1-V;
                    }
                    else
                    {
                        return V;
                    }
                }
            }
        }


        /// <summary>
        /// Вычисление обратного распределения
        /// </summary>
        /// <param name="p">Вероятность</param>
        public double Inverse(double p)
        {
            if (p<0 || p>1)
            {
                throw new MathException("Неверное значение вероятности");
            }
            else
                if (p==0.5)
                {
                    return 0;
                }

            double X;
            double H;

            BaseStatistic.BetaDistribution beta = new BetaDistribution(0.5, 0.5 * degreesOfFreedom);
            beta.UseMathNet = useMathNet;
            // |1-2p| is the two-sided probability mass between -t and t; e.g. ν=1, p=0.75 gives X
            // = 0.5 and H = sqrt(1·0.5/0.5) = 1.
            X = beta.Inverse(Math.Abs(1-2*p));
            // For p equal to 0 or 1, X is 1 and the division yields infinity, so the result is
            // negative or positive infinity.
            H = Math.Sqrt(degreesOfFreedom*X/(1-X));

            if (p<0.5)
            {
                return -H;
            }
            else
            {
                return H;
            }
        }
    }
}
