using System.Security.Principal;
using System.Security.Cryptography.X509Certificates;
using System;
using System.Runtime.InteropServices;


namespace SWLicensing
{
    /// <summary>
    /// A Verify call leaves provider state open until a later call with Close on the same data
    /// releases it.
    /// </summary>
    enum StateAction
    {
        Ignore = 0x00000000, // Default action
        Verify = 0x00000001, // Verify the trust
        Close = 0x00000002, // Close the trust (this is the "logoff" value)
        AutoCache = 0x00000003, // Auto cache with IE semantics  
        AutoCacheFlush = 0x00000004 // Auto cache but flush the cached value
    }
    /// <summary>
    /// Each value is a distinct bit, meant to be combined with |. With no Flags attribute, ToString
    /// of a combination prints the number.
    /// </summary>
    enum TrustProviderFlags
    {
        UseIE4Trust = 0x00000001, // only considered for software trust. If set user-interface / authenticode certificate chain checking done
        NoIE4Chain = 0x00000002, // only considered for software trust, if set does not do authenticode certificate chain checking.
        NoPolicyUsage = 0x00000004, // indicates that that the UI should not populate the pds->psPfPolicy with the enhkey usages of the signer

        RevocationCheckNone = 0x00000010, // do not do revocation checking
        RevocationCheckEndCert = 0x00000020, // check the signing cert for revocation
        RevocationCheckChain = 0x00000040, // check the entire chain for revocation
        RecovationCheckChainExcludeRoot = 0x00000080, // check the entire chain but exclude the root for revocation

        Safer = 0x00000100, // indicates that the trust provider is being called to do a safer verification check, and that
                            // the UI information is contained in the SAFER_UIINFO struct which is passed in by the WinVerifyTrust
                            // caller, but only if hten UIContext input parm is set to context install.

        HashOnly = 0x00000200, // causes the default provider to stop after the hashing step
        UseDefaultOSVerCheck = 0x00000400, // use the OS version for doing the WTD_UICONTEXT_EXECUTE check
        LifetimeSigning = 0x00000800 // indicates to the trust provider that lifetime signing checks should be performed
    }
    enum UIContext
    {
        Execute = 0,
        Install = 1
    }
    /// <summary>
    /// Starts at 1, so the default 0 is not a valid choice; UnionChoice below does the same.
    /// </summary>
    enum UiChoice
    {
        All = 1,
        NoUI = 2,
        NoBad = 3,
        NoGood = 4
    }

    enum UnionChoice
    {
        File = 1,
        Catalog = 2,
        Blob = 3,
        Signer = 4,
        Cert = 5
    }

    enum RevocationCheckFlags
    {
        None = 0,
        WholeChain = 1
    }

    /// <summary>
    /// Memory must be freed by the matching Marshal routine, FreeHGlobal or FreeCoTaskMem.
    /// </summary>
    enum AllocMethod { HGlobal, CoTaskMem };

    /// <summary>
    /// The trust data WinVerifyTrust reads, in its native field order; the file info is copied into
    /// unmanaged memory that pInfoStruct points at.
    /// </summary>
    internal struct WINTRUST_DATA
    {
        public uint                 cbStruct;
        public IntPtr               pPolicyCallbackData;
        public IntPtr               pSIPClientData;
        public UiChoice             dwUIChoice;
        public RevocationCheckFlags fdwRevocationChecks;
        public UnionChoice          dwUnionChoice;
        public IntPtr               pInfoStruct;
        public StateAction          dwStateAction;
        public IntPtr               hWVTStateData;
        public IntPtr               pwszURLReference;
        public TrustProviderFlags   dwProvFlags;
        public UIContext            dwUIContext;

        public WINTRUST_DATA(WINTRUST_FILE_INFO fileInfo)
        {
            this.cbStruct            = (uint)Marshal.SizeOf(typeof(WINTRUST_DATA));
            this.pPolicyCallbackData = IntPtr.Zero;
            this.pSIPClientData      = IntPtr.Zero;
            this.dwUIChoice          = UiChoice.NoUI;
            this.fdwRevocationChecks = RevocationCheckFlags.None;
            this.dwUnionChoice       = UnionChoice.File;
            this.pInfoStruct         = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WINTRUST_FILE_INFO)));
            Marshal.StructureToPtr(fileInfo, this.pInfoStruct, false);
            this.dwStateAction       = StateAction.Ignore;
            this.hWVTStateData       = IntPtr.Zero;
            this.pwszURLReference    = IntPtr.Zero;
            this.dwProvFlags         = TrustProviderFlags.Safer;
            this.dwUIContext         = UIContext.Execute;
        }
    }
}
