/*
 * Wraps a native licensing module reached through SWLicensingInterop. SWLicensing owns one interop
 * instance built from an application directory and forwards license checkout, check-in,
 * activation, online and 3DX offline calls to it. Most forwarding methods first test the _Inited
 * flag set by InitializeEx. While it is unset they return false, -1, 1, an empty string or the
 * wizard failure code without calling native code, so InitializeEx must succeed first.
 * SWLicensingSerial decodes a serial's bit flags into booleans, and SWLicensingAuthenticode asks
 * WinTrust.dll about a file's signature. RunActWizSilent runs the activation wizard with a
 * temporary XML log and deserializes that log.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace SWLicensing
{
    //------------------------------------------------------------------------------------
    internal struct WINTRUST_FILE_INFO
    {
        /// <summary>
        /// Set by the constructor to this struct's marshaled size; WinTrust reads this field to
        /// tell which structure layout it was handed.
        /// </summary>
        public uint                                     cbStruct;
        /// <summary>
        /// Marshaled as a platform string pointer holding the file path that WinVerifyTrust opens.
        /// </summary>
        [MarshalAs(UnmanagedType.LPTStr)]   public string                           pcwszFilePath;
                                            public System.IntPtr                    hFile;
                                            public System.IntPtr                    pgKnownSubject;

        /// <summary>
        /// Builds the descriptor for one path. A struct constructor must assign every field, and
        /// both pointers are left zero so the file is identified by its path alone.
        /// </summary>
        public WINTRUST_FILE_INFO(string FileName)
        {
            this.cbStruct       = (uint)Marshal.SizeOf(typeof(WINTRUST_FILE_INFO));
            this.hFile          = IntPtr.Zero;
            this.pgKnownSubject = IntPtr.Zero;
            this.pcwszFilePath  = FileName;
        }
    }

    //------------------------------------------------------------------------------------
    internal class SWLicensingAuthenticode
    {
        /// <summary>
        /// Raw WinTrust entry point taking unmanaged pointers; the private string overload below
        /// builds those pointers and passes a zero window handle.
        /// </summary>
        [DllImport("WinTrust.dll", EntryPoint = "WinVerifyTrust")]
        private static extern uint WinVerifyTrust(
            IntPtr hWnd, 
            IntPtr pgActionID, 
            IntPtr pWinTrustData);

        /// <summary>
        /// Returns the native verification status for one file path; e starts at 0 and is
        /// overwritten by the value WinVerifyTrust returns.
        /// </summary>
        private static uint WinVerifyTrust(string File)
        {
            uint e = 0;
            try
            {
                // The action GUID tells WinVerifyTrust which verification policy to apply. It and
                // the trust data are copied into unmanaged memory because the native call takes
                // raw pointers.
                Guid                                policyGUID  = new Guid("{00AAC56B-CD44-11d0-8CC2-00C04FC295EE}");
                WINTRUST_FILE_INFO                  fileInfo    = new WINTRUST_FILE_INFO(File);
                WINTRUST_DATA                       trustData   = new WINTRUST_DATA(fileInfo);

                // Allocate memory
                IntPtr pGUID = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Guid)));
                // fDeleteOld is false because the freshly allocated block holds no earlier
                // structure to release.
                Marshal.StructureToPtr(policyGUID, pGUID, false);
                // The trust-data block is sized from WINTRUST_DATA's marshaled size and stays
                // allocated until the native call has returned.
                IntPtr pWINTRUST_DATA = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WINTRUST_DATA)));
                Marshal.StructureToPtr(trustData, pWINTRUST_DATA, false);

                // Call the function
                e = SWLicensingAuthenticode.WinVerifyTrust(System.IntPtr.Zero, pGUID, pWINTRUST_DATA);

                // Free memory
                if (pGUID != IntPtr.Zero)
                {
                    // Both unmanaged blocks are released only after WinVerifyTrust returns, since
                    // it reads through them during the call; each pointer is reset to zero once
                    // freed.
                    Marshal.FreeHGlobal(pGUID);
                    pGUID = IntPtr.Zero;
                }
                if (pWINTRUST_DATA != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pWINTRUST_DATA);
                    pWINTRUST_DATA = IntPtr.Zero;
                }
            }
            catch (Exception)
            {
            }
            // A zero status from WinVerifyTrust means the signature verified under the chosen
            // policy.
            return e;
        }

        // Note: This function expects a full pathname to a file on disk
        public static bool IsSigned(string File)
        {
            uint e = SWLicensingAuthenticode.WinVerifyTrust(File);
            // Accepts exactly two statuses: zero and one further nonzero code, compared as
            // unsigned values. Any other status gives false.
            return (e == 0) || (e == 0x800b0101);
        }
    }

    //------------------------------------------------------------------------------------
    public class SWLicensingSerial
    {
        /// <summary>
        /// Stays empty when the object is built by the parameterless constructor.
        /// </summary>
        private string         _SerialNumber    = string.Empty;
        /// <summary>
        /// Bit set from the native serial lookup; each public bool property tests one bit of it.
        /// </summary>
        private SerialFlags    _SerialFlags;

        /// <summary>
        /// The Flags attribute lets several editions combine in one value. For example, 1 | 64 = 65
        /// marks a serial as both commercial and standalone.
        /// </summary>
        [FlagsAttribute]
        private enum SerialFlags
        {
            SerialFlag_Commercial        = 1,
            SerialFlag_OEM               = 2,
            SerialFlag_Evaluation        = 4,
            SerialFlag_EducationEdition  = 8,
            SerialFlag_StudentEdition    = 16,
            SerialFlag_SNL               = 32,
            SerialFlag_Standalone        = 64,
            SerialFlag_3DX               = 128
        }

        public SWLicensingSerial()
        {
            _SerialNumber   = string.Empty;
            // Zero sets no bits, so every edition property reads false.
            _SerialFlags    = 0;
        }

        public SWLicensingSerial(string serialnumber, long flags)
        {
            _SerialNumber   = serialnumber;
            // The raw long is cast straight into the enum without checking it for bits that have
            // no named member.
            _SerialFlags    =(SerialFlags)flags;
        }

        public string SerialNumber
        {
            get
            {
                return _SerialNumber;
            }
        }

        public bool Commercial
        {
            get
            {
                return isSerialFlagSet(SerialFlags.SerialFlag_Commercial);
            }
        }
        
        public bool EducationEdition
        {
            get
            {
                return isSerialFlagSet(SerialFlags.SerialFlag_EducationEdition);
            }
        }
        
        public bool StudentEdition
        {
            get
            {
                return isSerialFlagSet(SerialFlags.SerialFlag_StudentEdition);
            }
        }

        public bool Evaluation
        {
            get
            {
                return isSerialFlagSet(SerialFlags.SerialFlag_Evaluation);
            }
        }

        public bool SNL
        {
            get
            {
                return isSerialFlagSet(SerialFlags.SerialFlag_SNL);
            }
        }

        public bool Standalone
        {
            get
            {
                return isSerialFlagSet(SerialFlags.SerialFlag_Standalone);
            }
        }

        public bool OEM
        {
            get
            {
                return isSerialFlagSet(SerialFlags.SerialFlag_OEM);
            }
        }

        private bool isSerialFlagSet(SerialFlags flag)
        {
            // True only when every bit of flag is set. With _SerialFlags = 65, (65 & 64) == 64
            // makes Standalone true, while (65 & 2) == 0 makes OEM false.
            return ((_SerialFlags & flag) == flag);
        }
    }

    //------------------------------------------------------------------------------------
    // Class for SOLIDWORKS Network License wrapper methods
    public class SWLicensing
    {
        /// <summary>
        /// One interop instance per wrapper, created in the constructor and used by every
        /// forwarding method.
        /// </summary>
        private SWLicensingInterop _SWLicensingInterop;
        /// <summary>
        /// Written only by InitializeEx and Terminate. Most methods return a default value without
        /// calling native code while this is false.
        /// </summary>
        private bool             _Inited   = false;
        private string           _AppDir   = string.Empty;
        /// <summary>
        /// Filled from the native side after a successful initialize; RunActWiz inserts it into the
        /// wizard command line.
        /// </summary>
        private string           _PrimaryProductName = string.Empty;

        private enum method_e
        {
            METHOD_UNSET    = 0,
            METHOD_ACT      = 1,
            METHOD_SNL      = 2,
            METHOD_LICFILE  = 3
        }

        public enum ActWizMode
        {
            ActWizMode_Activate = 0,
            ActWizMode_Transfer = 1,
            ActWizMode_Default  = 2
        }

        /// <summary>
        /// RunActWiz casts the native integer result straight into this enum, so integers with no
        /// named member pass through as unnamed values.
        /// </summary>
        public enum ActWizExitCode
        {
            ActWizExitCode_Success  = 0,      
            ActWizExitCode_Failure  = 1,        
            ActWizExitCode_Cancel   = 2
        }

        /// <summary>
        /// Filled by casting the integer reported by OnlineHeartBeat.
        /// </summary>
        public enum HeartBeatMessage_e
        {
            HeartBeatMessage_None       = 0,
            HeartBeatMessage_Warning    = 1,
            HeartBeatMessage_Error      = 2
        }

        /// <summary>
        /// Filled by casting the integer reported by OnlineHeartBeatEx or HeartBeat.
        /// </summary>
        public enum HeartBeatAction_e
        {
            HeartBeatAction_None        = 0,
            HeartBeatAction_CloseApp    = 1
        }

        /// <summary>
        /// Passed to GetCheckOutInfoEx as its integer value to select which checkout field the
        /// native side reads.
        /// </summary>
        public enum CheckOutInfo_e
        {
            CheckOutInfo_FeatureName       = 0,
            CheckOutInfo_StartDate         = 1,
            CheckOutInfo_ExpirationDate    = 2,
            CheckoutInfo_Sign              = 3
        }

        //------------------------------------------------------------------------------------
        public SWLicensing(string AppDir)
        {
            // The directory goes only to the interop constructor; nothing native is initialized
            // until InitializeEx runs.
            _AppDir = AppDir;
            _SWLicensingInterop = new SWLicensingInterop(_AppDir);
        }

        //------------------------------------------------------------------------------------
        public bool Initialize(int PrimaryProductId, ref int ErrorId)
        {
            // Enables both generic network licensing and activation.
            return InitializeEx(PrimaryProductId, ref ErrorId, true, true);
        }

        //------------------------------------------------------------------------------------
        public bool InitializeEx(int PrimaryProductId, ref int ErrorId, bool EnableGenericNetLic, bool EnableActivation)
        {
            // Once initialization has succeeded, further calls return true without calling native
            // code again. After a failed attempt, a later call tries again.
            if (_Inited == false)
            {
                _Inited = _SWLicensingInterop.InitializeEx(PrimaryProductId, ref ErrorId, EnableGenericNetLic, EnableActivation);
                if (_Inited == true)
                {
                    // The product name is cached only on success, so RunActWiz sees an empty name
                    // before then.
                    _SWLicensingInterop.GetPrimProdStr(ref _PrimaryProductName);
                }
            }
            return _Inited;
        }

        //------------------------------------------------------------------------------------
        public bool Terminate(ref int ErrorId)
        {
            if (_Inited == true)
            {
                // _Inited takes whatever the native terminate call returns, and that same value is
                // what this method returns.
                _Inited = _SWLicensingInterop.Terminate(ref ErrorId);
            }
            return _Inited;
        }

        //------------------------------------------------------------------------------------
        public bool CheckOut(int ItemId, string VersionString, ref int DaysBeforeExpiry, ref string ErrorString, ref int ErrorId, bool RunActivationWizard)
        {
            // Supplies a throwaway date and discards the maintenance end date that CheckOutEx
            // computes.
            DateTime maintEndDate = new DateTime();
            return CheckOutEx(ItemId, VersionString, ref DaysBeforeExpiry, ref ErrorString, ref ErrorId, RunActivationWizard, ref maintEndDate);
        }

        //------------------------------------------------------------------------------------
        public bool CheckOutEx(int ItemId, string VersionString, ref int  DaysBeforeExpiry, ref string ErrorString, ref int ErrorId, bool RunActivationWizard, ref DateTime maintEndDate)
        {
            bool   e = false;
            int    flags = 0;
            long   timestamp = 0;
            long   checkedinitid = 0;
            // The native call takes the opposite sense: a flag that suppresses the wizard rather
            // than one that runs it.
            bool   noactwiz = !RunActivationWizard;

            // When the wrapper is not initialized, e stays false and maintEndDate keeps the value
            // the caller passed in.
            if (_Inited == true)
            {
                // flags and checkedinitid are filled by the native call but are not passed back to
                // the caller.
                e = _SWLicensingInterop.CheckOutLicEx4(ItemId, VersionString, noactwiz, ref DaysBeforeExpiry, ref flags, ref ErrorString, ref ErrorId, ref timestamp, ref checkedinitid);
                // timestamp is read as seconds since 1970-01-01 UTC. For example, 86400 gives
                // 1970-01-02 00:00 UTC, which is then converted to local time. This runs whether
                // or not the checkout succeeded, and a zero timestamp yields the epoch in local
                // time.
                maintEndDate = new DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
                maintEndDate = maintEndDate.AddSeconds(timestamp);
                maintEndDate = System.TimeZoneInfo.ConvertTimeFromUtc(maintEndDate, System.TimeZoneInfo.Local);
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool IsNetworkLicense(ref int ErrorId)
        {
            bool e = false;

            if (_Inited == true)
            {
                e = _SWLicensingInterop.IsNetLicEnabled(ref ErrorId);
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool CheckIn(int ItemId, ref int ErrorId)
        {
            bool e = false;

            if (_Inited == true)
            {
                e = _SWLicensingInterop.CheckInLic(ItemId, ref ErrorId);
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public string GetVersion()
        {
            string e = string.Empty;

            if (_Inited == true)
            {
                // GetVerStr writes into e by reference; before initialization the empty string is
                // returned.
                _SWLicensingInterop.GetVerStr(ref e);
            }
            return e;
        }


        //------------------------------------------------------------------------------------
        public bool Query(int ItemId, ref int ErrorId)
        {
            bool e = false;

            if (_Inited == true)
            {
                string Sign = string.Empty;
                // The signature string the native query fills is discarded; only the boolean
                // result reaches the caller.
                e = _SWLicensingInterop.QueryLicEx(ItemId, ref Sign, ref ErrorId);
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool GetSerialNumber(ref string SerialNumber, ref int ErrorId)
        {
            bool e = false;

            if (_Inited == true)
            {
                e = _SWLicensingInterop.GetSerialNumber(ref SerialNumber, ref ErrorId);
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool GetSerialNumberEx(System.Int64 prodid, ref SWLicensingSerial serial)
        {
            bool e = false;

            if (_Inited == true)
            {
                string number = string.Empty;
                long flags = 0;

                e = _SWLicensingInterop.GetSerialNumberEx(prodid, ref number, ref flags);
                // serial is replaced only when the lookup succeeds, so on failure the caller's
                // object is left as it was.
                if (e == true)
                    serial = new SWLicensingSerial(number, flags);
            }

            return e;
        }

        //------------------------------------------------------------------------------------
        public bool GetProductDisplay(int ItemId, ref string ProductDisplay)
        {
            bool e = false;

            if (_Inited == true)
            {
                e = _SWLicensingInterop.GetProductDisplayStr(ItemId, ref ProductDisplay);
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public ActWizExitCode RunActWiz(ActWizMode mode, string[] additionalargs)
        {
            // Failure is the starting value and is returned unchanged when the wrapper is not
            // initialized, although the argument string below is still built.
            ActWizExitCode e = ActWizExitCode.ActWizExitCode_Failure;
            string methodarg = string.Empty;

            // Determine the mode from the enumeration
            switch (mode)
            {
                case ActWizMode.ActWizMode_Activate: methodarg = "act";     break;
                case ActWizMode.ActWizMode_Transfer: methodarg = "trans";   break;
                // Default adds no /initDialog switch to the command line.
                case ActWizMode.ActWizMode_Default:  methodarg = string.Empty; break;
            }

            // Construct arguments
            string args = string.Format("/auto /primprod:{0} /defaultSelections:{0}", _PrimaryProductName);
            // Both placeholders take the cached product name. For example, Transfer mode with name
            // P and extra args {"/silent"} builds "/auto /primprod:P /defaultSelections:P
            // /initDialog:trans /silent".
            if (methodarg != string.Empty)
                args += string.Format(" /initDialog:{0}", methodarg);
            // Extra arguments are appended in order, each after one space and without quoting, so
            // callers quote values that contain spaces themselves, as RunActWizSilent does for the
            // log path.
            for (int i = 0; i < additionalargs.Length; i++)
                args += string.Format(" {0}", additionalargs[i]);

            // Run the native module
            if (_Inited == true)
            {
                // The native integer result is cast to ActWizExitCode without a range check.
                e = (ActWizExitCode)_SWLicensingInterop.RunSwActWiz(args, true);
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public ActWizExitCode RunActWiz(ActWizMode mode)
        {
            // An empty array makes the append loop in the main overload add nothing.
            return RunActWiz(mode, new string[0]);
        }

        //------------------------------------------------------------------------------------
        public ActWizExitCode RunActWizSilent(ActWizMode mode, string emailaddress, ref string ErrorMessage, ref SWLicensingActivationEventLog.Feature[] Features)
        {
            // Cleared first so callers see an empty message unless the log reports a failure.
            ErrorMessage = string.Empty;

            // GetTempFileName creates an empty file on disk. The wizard's /log switch points at
            // it, and the path is quoted because it may contain spaces.
            string tempfile = Path.GetTempFileName();
            List<string> args = new List<string>() { "/silent", "/force", "xmllog", string.Format("/log:\"{0}\"",tempfile) };
            // The email switch is added only for a non-empty address.
            if (emailaddress != string.Empty)
                args.Add("/email:"+emailaddress);

            // Run the activation wizard
            ActWizExitCode e = RunActWiz(mode, args.ToArray());
            // After a cancel no log is read. Otherwise an existing log is deserialized: Success
            // fills Features from it and Failure fills ErrorMessage.
            if (e != ActWizExitCode.ActWizExitCode_Cancel && File.Exists(tempfile) == true)
            {
                // An exception while reading or parsing the log is swallowed, leaving Features and
                // ErrorMessage as they were, and the wizard's exit code is still returned.
                try
                {
                    // Deserialize the temp XML log file which contains all of the info about what happened when we ran the tool
                    XmlSerializer ser   = new XmlSerializer(typeof(SWLicensingActivationEventLog.EventLog));
                    StreamReader reader = new StreamReader(tempfile);
                    SWLicensingActivationEventLog.EventLog Log = (SWLicensingActivationEventLog.EventLog)ser.Deserialize(reader);
                    reader.Close();
                    switch (e)
                    {
                        case ActWizExitCode.ActWizExitCode_Success:
                            Features = Log.GetActivatedFeatures();
                            break;
                        case ActWizExitCode.ActWizExitCode_Failure:
                            ErrorMessage = Log.GetLastErrorMessage();
                            break;
                    }
                }
                catch( Exception )
                {
                }
                finally
                {
                    // Deletes the temp log in this branch whether or not deserialization
                    // succeeded.
                    File.Delete(tempfile);
                }
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool RunSwLmWiz()
        {
            // Calls native code without checking _Inited, unlike most methods in this class.
            return _SWLicensingInterop.RunSwLmWiz();
        }

        //------------------------------------------------------------------------------------
        public bool IsShowActivate()
        {
            // Same pattern as the methods that follow: false when not initialized, otherwise the
            // native answer.
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.IsShowActivate();
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool IsShowDeactivate()
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.IsShowDeactivate();
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool IsShowSNLManager()
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.IsShowSNLManager();
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool IsShowLogin()
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.IsShowLogin();
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool IsShowLogoff()
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.IsShowLogoff();
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool IsShowTakeLicenseOffline()
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.OnlineIsShowTakeLicenseOffline();
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool OnlineHeartBeat(ref string message, ref HeartBeatMessage_e messagetype)
        {
            bool e = false;
            if (_Inited == true)
            {
                // The native call reports the message kind as an integer, which is cast to
                // HeartBeatMessage_e; messagetype is untouched when the wrapper is not
                // initialized.
                int etemp = 0;
                e = _SWLicensingInterop.OnlineHeartBeat(ref message, ref etemp);
                messagetype = (HeartBeatMessage_e)etemp;
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool OnlineHeartBeatEx(ref HeartBeatAction_e actiontype)
        {
            bool e = false;
            if (_Inited == true)
            {
                // The integer action is cast to HeartBeatAction_e; actiontype is untouched when
                // the wrapper is not initialized.
                int etemp = 0;
                e = _SWLicensingInterop.OnlineHeartBeatEx(ref etemp);
                actiontype = (HeartBeatAction_e)etemp;
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool OnlineHeartBeatWarningShown()
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.OnlineHeartBeatWarningShown();
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool OnlineHeartBeatErrorShown()
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.OnlineHeartBeatErrorShown();
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool OnlineIsEnabled()
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.OnlineIsEnabled();
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool OnlineIsOffline()
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.OnlineIsOffline();
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool OnlineLogin()
        {
            // The native message is discarded; only the success flag is returned. The
            // parameterless logoff and online/offline switch methods below follow the same
            // pattern.
            string unused = string.Empty;
            return OnlineLogin(ref unused);
        }

        //------------------------------------------------------------------------------------
        public bool OnlineLogin(ref string message)
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.OnlineLogin(ref message);
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool OnlineLogoff()
        {
            string unused = string.Empty;
            return OnlineLogoff(ref unused);
        }

        //------------------------------------------------------------------------------------
        public bool OnlineLogoff(ref string message)
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.OnlineLogoff(ref message);
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool OnlineToOffline()
        {
            string unused = string.Empty;
            return OnlineToOffline(ref unused);
        }

        //------------------------------------------------------------------------------------
        public bool OnlineToOffline(ref string message)
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.OnlineToOffline(ref message);
            }
            return e;
        }


        //------------------------------------------------------------------------------------
        public bool OfflineToOnline()
        {
            string unused = string.Empty;
            return OfflineToOnline(ref unused);
        }

        //------------------------------------------------------------------------------------
        public bool OfflineToOnline(ref string message)
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.OfflineToOnline(ref message);
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool SetLicFileOrServLlist(string LicFileOrServList)
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.SetLicFileOrServList(LicFileOrServList);
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool SetUserOverride(string User)
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.SetUserOverride(User);
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool SetComputerNameOverride(string ComputerName)
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.SetComputerNameOverride(ComputerName);
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool EPDMConsolidateLic()
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.EPDMConsolidateLic();
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public int EPDMCheckOutLic(int ItemId, string UserName, string LicenseServers, string VaultName)
        {
            // Unlike the boolean methods, this returns an integer code that starts at 1, which is
            // what callers get when the wrapper is not initialized; native codes pass through
            // unchanged.
            int e = 1;

            if (_Inited == true)
            {
                e = _SWLicensingInterop.EPDM_CheckOutLic(ItemId, UserName, LicenseServers, VaultName);
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool ValidateSNLServers(string Servers, ref string InvalidServers)
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.ValidateSNLServers(Servers, ref InvalidServers);
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool IsShowCheckForUpdates()
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.IsShowCheckForUpdates();
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool CheckForUpdates(ref int ErrorCode)
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.CheckForUpdates(ref ErrorCode);
            }
            return e;
        }
        //------------------------------------------------------------------------------------
        public void AppActivity()
        {
            if (_Inited == true)
            {
                _SWLicensingInterop.AppActivity();
            }
        }

        //------------------------------------------------------------------------------------
        public bool HeartBeat(ref HeartBeatAction_e actiontype)
        {
            bool e = false;
            if (_Inited == true)
            {
                int action = 0;
                // Same int-to-enum cast as OnlineHeartBeatEx, but made through the HeartBeat
                // native call.
                e          = _SWLicensingInterop.HeartBeat(ref action);
                actiontype = (HeartBeatAction_e)action;
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool Is3DX()
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.Is3DX();
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool StartIEFClient(int PrimaryProduct)
        {
            // StartIEFClient, SetApplicationMode, GetStartAppCommandLine and
            // Get3DXPackageVersionLong all call through without the _Inited check, so the wrapper
            // does not stop them running before initialization.
            return _SWLicensingInterop.StartIEFClient(PrimaryProduct);
        }

        

        //------------------------------------------------------------------------------------
        public bool SetApplicationMode(int PrimaryProduct)
        {
            return _SWLicensingInterop.SetApplicationMode(PrimaryProduct);
        }

        //------------------------------------------------------------------------------------
        public bool GetStartAppCommandLine(string app, string args, ref string outapp, ref string outargs)
        {
            return _SWLicensingInterop.GetStartAppCommandLine(app, args, ref outapp, ref outargs);
        }

        //------------------------------------------------------------------------------------
        public bool Get3DXPackageVersionLong(ref string PackageVersion)
        {
            return _SWLicensingInterop.Get3DXPackageVersionLong(ref PackageVersion);
        }

        //------------------------------------------------------------------------------------
        public bool Get3DXIsOffline()
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.Get3DXIsOffline();
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool Get3DXIsPlatformOffline()
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.Get3DXIsPlatformOffline();
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool Get3DXIsLicenseOffline()
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.Get3DXIsLicenseOffline();
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool Switch3DXOffline()
        {
            // Sets the offline period to 30 days by default.
            return Switch3DXOffline(30);
        }

        //------------------------------------------------------------------------------------
        public bool Switch3DXOffline(int days)
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.Switch3DXOffline(days);
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool Switch3DXOnline()
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.Switch3DXOnline();
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public int Get3DXOfflineDays()
        {
            // -1 is returned when the wrapper is not initialized, as in the other three day-count
            // getters; otherwise the native value passes through.
            int e = -1;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.Get3DXOfflineDays();
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public int Get3DXOfflineDaysMax()
        {
            int e = -1;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.Get3DXOfflineDaysMax();
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public int Get3DXOfflineDaysMin()
        {
            int e = -1;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.Get3DXOfflineDaysMin();
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public int Get3DXOfflineDaysDefault()
        {
            int e = -1;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.Get3DXOfflineDaysDefault();
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool GetCheckOutInfoEx(int ItemId, CheckOutInfo_e Id, ref string Value)
        {
            bool e = false;
            if (_Inited == true)
            {
                // The enum is passed as its integer, so CheckOutInfo_ExpirationDate becomes 2.
                e = _SWLicensingInterop.GetCheckOutInfoEx(ItemId, (int)Id, ref Value);
            }
            return e;
        }
    }
}
