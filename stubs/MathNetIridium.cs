// Stand-in for the old Math.NET API (package MathNet.Iridium), which the NuGet registry does not
// serve. It holds only the members that src/ calls, in the namespaces src/ names, and hands the
// work on to the served package MathNet.Numerics 5.0.0.

namespace MathNet.Numerics
{
    public static class Fn
    {
        /// <summary>
        /// Natural logarithm of the beta function B(a, b).
        /// </summary>
        public static double BetaLn(double a, double b)
        {
            return SpecialFunctions.BetaLn(a, b);
        }
    }
}

namespace MathNet.Numerics.Distributions
{
    public class BetaDistribution
    {
        private readonly Beta beta;

        public BetaDistribution(double a, double b)
        {
            beta = new Beta(a, b);
        }

        public double CumulativeDistribution(double x)
        {
            return beta.CumulativeDistribution(x);
        }
    }

    public class StudentsTDistribution
    {
        private readonly StudentT studentT;

        public StudentsTDistribution(int degreesOfFreedom)
        {
            studentT = new StudentT(0, 1, degreesOfFreedom);
        }

        public double CumulativeDistribution(double x)
        {
            return studentT.CumulativeDistribution(x);
        }
    }
}
