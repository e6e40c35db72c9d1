/*
 * Checks BetaDistribution and StudentDistribution against closed forms and table values: CDF
 * results with UseMathNet both off and on, quantiles that map back to their probabilities, exact
 * endpoints, and MathException for bad parameters or out-of-range probabilities.
 */
using Xunit;

namespace BaseStatistic.Tests
{
    public class DistributionTests
    {
        // Beta(2,3): I_x = 6x^2 - 8x^3 + 3x^4, so I_0.3 = 0.3483 and I_0.7 = 0.9163.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void BetaValueBelowAndAboveTheSwitchPoint(bool useMathNet)
        {
            BetaDistribution beta = new BetaDistribution(2, 3) { UseMathNet = useMathNet };

            Assert.Equal(0.3483, beta.Value(0.3), 1e-12);
            Assert.Equal(0.9163, beta.Value(0.7), 1e-12);
            Assert.Equal(0, beta.Value(0));
            Assert.Equal(1, beta.Value(1));
        }

        [Fact]
        public void BetaInverseGivesTheProbabilityBack()
        {
            BetaDistribution beta = new BetaDistribution(2, 3);

            // A round trip through Inverse and Value must return 0.05 within 1e-12, while the
            // endpoints 0 and 1 are compared exactly, with no tolerance.
            Assert.Equal(0.05, beta.Value(beta.Inverse(0.05)), 1e-12);
            Assert.Equal(0, beta.Inverse(0));
            Assert.Equal(1, beta.Inverse(1));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void StudentValueWithOneDegreeOfFreedom(bool useMathNet)
        {
            StudentDistribution t = new StudentDistribution(1) { UseMathNet = useMathNet };

            // One degree of freedom gives the Cauchy law, CDF = 1/2 + arctan(x)/π, so x = 1 gives
            // 0.5 + 0.25 = 0.75, x = -1 gives 0.25, and x = 0 gives exactly 0.5.
            Assert.Equal(0.75, t.Value(1), 1e-12);
            Assert.Equal(0.25, t.Value(-1), 1e-12);
            Assert.Equal(0.5, t.Value(0));
        }

        [Fact]
        public void StudentInverseGivesTheTableCriticalValues()
        {
            StudentDistribution t = new StudentDistribution(30);

            // 2.042272456 is the t table value for 30 degrees of freedom at 0.975; symmetry about
            // zero makes the 0.025 quantile its negative and the median 0.
            Assert.Equal(2.042272456, t.Inverse(0.975), 1e-8);
            Assert.Equal(-2.042272456, t.Inverse(0.025), 1e-8);
            Assert.Equal(0, t.Inverse(0.5));
        }

        [Fact]
        public void BadParametersAndProbabilitiesThrow()
        {
            // Zero or negative shape parameters and zero degrees of freedom must throw at
            // construction, and Inverse must throw for probabilities just below 0 or above 1.
            Assert.Throws<MathException>(() => new BetaDistribution(0, 3));
            Assert.Throws<MathException>(() => new BetaDistribution(2, -1));
            Assert.Throws<MathException>(() => new StudentDistribution(0));
            Assert.Throws<MathException>(() => new BetaDistribution(2, 3).Inverse(-0.1));
            Assert.Throws<MathException>(() => new BetaDistribution(2, 3).Inverse(1.1));
            Assert.Throws<MathException>(() => new StudentDistribution(5).Inverse(-0.1));
            Assert.Throws<MathException>(() => new StudentDistribution(5).Inverse(1.1));
        }
    }
}
