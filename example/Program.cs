/*
 * Prints sample results from both distribution classes: Beta(2,3) CDF values and a quantile, then
 * a Student t CDF value and 0.975 quantiles for several degrees of freedom.
 */
using System;
using BaseStatistic;

BetaDistribution beta = new BetaDistribution(2, 3);
Console.WriteLine("Beta(2,3) CDF at 0.5:            {0:F6}", beta.Value(0.5));
// The flag is set on the existing instance, so the next call repeats the same CDF with only
// UseMathNet changed.
beta.UseMathNet = true;
Console.WriteLine("Beta(2,3) CDF at 0.5 (Math.NET): {0:F6}", beta.Value(0.5));
Console.WriteLine("Beta(2,3) 0.05 quantile:         {0:F6}", beta.Inverse(0.05));

StudentDistribution t = new StudentDistribution(1);
Console.WriteLine("Student t(1) CDF at 1:           {0:F6}", t.Value(1));

foreach (int n in new[] { 1, 5, 10, 30 })
{
    Console.WriteLine("Student t({0,2}) 0.975 quantile: {1,8:F4}", n, new StudentDistribution(n).Inverse(0.975));
}
