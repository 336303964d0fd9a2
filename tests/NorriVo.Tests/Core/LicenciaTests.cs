using NorriVo.Core.BLL;
using Xunit;

namespace NorriVo.Tests.Core
{
    /// <summary>The licence check asks the central platform for the gym's current plan; the seed gives none.</summary>
    public class LicenciaTests
    {
        [Fact]
        public void AGymWithoutACurrentPlanHasNoLicence()
        {
            var licence = new LicenceBLL().GetLicences(1);
            Assert.False(licence.hasPermission);
            Assert.Null(licence.modules);
            Assert.False(new LicenceBLL().GetBranchPermission(1, 1, 1));
            Assert.Empty(new LicenceBLL().GetLicencedGyms());
        }
    }
}
