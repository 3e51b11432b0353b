// Stand-in for the licensing module that always refuses: initialize fails, nothing is licensed, no online platform, every query and check-out answers no.
namespace SWLicensing
{
    public class SWLicensingInterop
    {
        public SWLicensingInterop(string AppDir) { }

        public bool InitializeEx(int PrimaryProductId, ref int ErrorId, bool EnableGenericNetLic, bool EnableActivation) { return false; }
        public void GetPrimProdStr(ref string PrimaryProductName) { }
        public bool Terminate(ref int ErrorId) { return false; }
        public bool CheckOutLicEx4(int ItemId, string VersionString, bool NoActWiz, ref int DaysBeforeExpiry, ref int Flags, ref string ErrorString, ref int ErrorId, ref long Timestamp, ref long CheckedInitId) { return false; }
        public bool IsNetLicEnabled(ref int ErrorId) { return false; }
        public bool CheckInLic(int ItemId, ref int ErrorId) { return false; }
        public void GetVerStr(ref string Version) { }
        public bool QueryLicEx(int ItemId, ref string Sign, ref int ErrorId) { return false; }
        public bool GetSerialNumber(ref string SerialNumber, ref int ErrorId) { return false; }
        public bool GetSerialNumberEx(long ProdId, ref string Number, ref long Flags) { return false; }
        public bool GetProductDisplayStr(int ItemId, ref string ProductDisplay) { return false; }
        public int RunSwActWiz(string Args, bool Wait) { return 1; }
        public bool RunSwLmWiz() { return false; }
        public bool IsShowActivate() { return false; }
        public bool IsShowDeactivate() { return false; }
        public bool IsShowSNLManager() { return false; }
        public bool IsShowLogin() { return false; }
        public bool IsShowLogoff() { return false; }
        public bool OnlineIsShowTakeLicenseOffline() { return false; }
        public bool OnlineHeartBeat(ref string Message, ref int MessageType) { return false; }
        public bool OnlineHeartBeatEx(ref int ActionType) { return false; }
        public bool OnlineHeartBeatWarningShown() { return false; }
        public bool OnlineHeartBeatErrorShown() { return false; }
        public bool OnlineIsEnabled() { return false; }
        public bool OnlineIsOffline() { return false; }
        public bool OnlineLogin(ref string Message) { return false; }
        public bool OnlineLogoff(ref string Message) { return false; }
        public bool OnlineToOffline(ref string Message) { return false; }
        public bool OfflineToOnline(ref string Message) { return false; }
        public bool SetLicFileOrServList(string LicFileOrServList) { return false; }
        public bool SetUserOverride(string User) { return false; }
        public bool SetComputerNameOverride(string ComputerName) { return false; }
        public bool EPDMConsolidateLic() { return false; }
        public int EPDM_CheckOutLic(int ItemId, string UserName, string LicenseServers, string VaultName) { return 1; }
        public bool ValidateSNLServers(string Servers, ref string InvalidServers) { return false; }
        public bool IsShowCheckForUpdates() { return false; }
        public bool CheckForUpdates(ref int ErrorCode) { return false; }
        public void AppActivity() { }
        public bool HeartBeat(ref int Action) { return false; }
        public bool Is3DX() { return false; }
        public bool StartIEFClient(int PrimaryProduct) { return false; }
        public bool SetApplicationMode(int PrimaryProduct) { return false; }
        public bool GetStartAppCommandLine(string App, string Args, ref string OutApp, ref string OutArgs) { return false; }
        public bool Get3DXPackageVersionLong(ref string PackageVersion) { return false; }
        public bool Get3DXIsOffline() { return false; }
        public bool Get3DXIsPlatformOffline() { return false; }
        public bool Get3DXIsLicenseOffline() { return false; }
        public bool Switch3DXOffline(int Days) { return false; }
        public bool Switch3DXOnline() { return false; }
        public int Get3DXOfflineDays() { return -1; }
        public int Get3DXOfflineDaysMax() { return -1; }
        public int Get3DXOfflineDaysMin() { return -1; }
        public int Get3DXOfflineDaysDefault() { return -1; }
        public bool GetCheckOutInfoEx(int ItemId, int Id, ref string Value) { return false; }

        public bool Web_InitializeEx(int PrimaryProductId, double IdleTimeoutSecs) { return false; }
        public bool Web_Initialize(int PrimaryProductId) { return false; }
        public bool Web_CheckOutLic(int ProdId, string UserName, string SessionId, string SNLServer, ref string ErrorMessage, ref int ErrorId) { return false; }
        public bool Web_CheckInLic(int ProdId, string UserName, string SessionId, ref string ErrorMessage, ref int ErrorId) { return false; }
        public bool Web_CheckInAll(string UserName, string SessionId, ref string ErrorMessage, ref int ErrorId) { return false; }
    }

    public class SWLicensingActivationEventLog
    {
        public class Feature
        {
        }

        public class EventLog
        {
            public EventLog() { }

            public Feature[] GetActivatedFeatures() { return new Feature[0]; }

            public string GetLastErrorMessage() { return string.Empty; }
        }
    }
}
