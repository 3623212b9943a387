/*
 * Checks that CheckApplicationVersion accepts a major.minor version such as 1.99 and throws for a
 * build or revision part or for a minor of 100. The assembly attribute stops tests running in
 * parallel, since other tests share static GlobalFormConfig state.
 */
using EvroTec.Util.Winform;
using System;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvroTec.Util.Winform.Tests
{
    public class GlobalConfigTests
    {
        [Fact]
        public void CheckApplicationVersion_AllowsMajorMinorOnly()
        {
            EvroTecGlobalWinformConfig.CheckApplicationVersion(new Version(1, 99));
            Assert.Throws<Exception>(() => EvroTecGlobalWinformConfig.CheckApplicationVersion(new Version(1, 2, 3)));
            Assert.Throws<Exception>(() => EvroTecGlobalWinformConfig.CheckApplicationVersion(new Version(1, 2, 0, 4)));
            Assert.Throws<Exception>(() => EvroTecGlobalWinformConfig.CheckApplicationVersion(new Version(1, 100)));
        }
    }
}
