using MelmeTia.Utility;
using Xunit;

namespace MelmeTia.Tests
{
    public class LicensingTests
    {
        [Fact]
        public void LicenceCheck_WithTheRefusingLicensingModule_AnswersNo()
        {
            // The gate MainWindow puts before the piping database and route specification pages.
            Assert.False(SWApiUtility.IsRoutingOn());
            Assert.False(SWApiUtility.IsSWElectricalsOn());
        }
    }
}
