using System;
using System.IO;
using Xunit;

namespace MelmeTia.Tests
{
    public class LicensingTests
    {
        private static SWLicensing.SWLicensing NewLicensing()
        {
            // The folder SWApiUtility.HasLicense hands to the wrapper.
            return new SWLicensing.SWLicensing(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory));
        }

        [Fact]
        public void LicenceCheck_AsHasLicenseAsksIt_AnswersNo()
        {
            SWLicensing.SWLicensing licensing = NewLicensing();
            int errorId = 0;
            Assert.False(licensing.Initialize(1, ref errorId));
            Assert.False(licensing.Query(11, ref errorId)); // routing
            Assert.False(licensing.Query(64, ref errorId)); // electrical
            Assert.False(licensing.Is3DX());
        }

        [Fact]
        public void Refused_WrapperGrantsNothingAndLeavesOutputsAlone()
        {
            SWLicensing.SWLicensing licensing = NewLicensing();
            int errorId = 0;
            Assert.False(licensing.Initialize(1, ref errorId));

            int days = 7;
            string error = "kept";
            DateTime maintEnd = new DateTime(2000, 1, 2);
            Assert.False(licensing.CheckOutEx(11, "v", ref days, ref error, ref errorId, false, ref maintEnd));
            Assert.Equal(new DateTime(2000, 1, 2), maintEnd);
            Assert.Equal(7, days);
            Assert.Equal("kept", error);

            SWLicensing.SWLicensingSerial serial = null;
            Assert.False(licensing.GetSerialNumberEx(1, ref serial));
            Assert.Null(serial);
            Assert.False(licensing.IsNetworkLicense(ref errorId));
            Assert.Equal(string.Empty, licensing.GetVersion());
            Assert.Equal(-1, licensing.Get3DXOfflineDays());
            Assert.Equal(1, licensing.EPDMCheckOutLic(11, "user", "server", "vault"));
            Assert.Equal(SWLicensing.SWLicensing.ActWizExitCode.ActWizExitCode_Failure,
                licensing.RunActWiz(SWLicensing.SWLicensing.ActWizMode.ActWizMode_Activate));
        }

        [Fact]
        public void Refused_SilentActivation_FailsClearsMessageKeepsFeatures()
        {
            SWLicensing.SWLicensing licensing = NewLicensing();
            string message = "old";
            SWLicensing.SWLicensingActivationEventLog.Feature[] features = null;
            Assert.Equal(SWLicensing.SWLicensing.ActWizExitCode.ActWizExitCode_Failure,
                licensing.RunActWizSilent(SWLicensing.SWLicensing.ActWizMode.ActWizMode_Activate, "a@b.c", ref message, ref features));
            Assert.Equal(string.Empty, message);
            Assert.Null(features);
        }
    }
}
