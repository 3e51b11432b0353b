/*
 * A plain settings holder for routing options: library and template paths, on/off switches, a few
 * numeric values and a unit choice, each kept in a private field behind a get/set property with no
 * checks. RoutingOptionMainUI creates one instance and hands that same reference to both its
 * file-locations control and its settings control. It later saves the instance through
 * RoutingOptionUtility. On a successful save, the eleven string values and iCurSelUnit are read
 * back out of it into a caller's instance. The other switches and numbers are not read back there.
 */
namespace MelmeTia.RoutingOption
{
    public class RoutingOptionData
    {
        private string m_strRTLibPath;

        private string m_strRTLibConnectedBookmarkTitle; //Connected document bookmark title

        private string m_strRTTempPath;

        private string m_strStandTubePath;

        private string m_strPipeCovePath;

        private string m_strPipeTagPath;

        private string m_strStandCablePath;

        private string m_strComplibPath;

        private string m_strCableWirePath;

        private string m_strElecCovePath;

        private string m_strInterconnectsLibPath;

        /// <summary>
        /// The switches below are never set in the constructor, so they start as false until a
        /// property setter or a loader assigns them.
        /// </summary>
        private bool m_bDropFlange;
        private bool m_bDropClip;
        private bool m_bDefaultDocForRoute;
        private bool m_bAutoCreateFillet;
        private bool m_bAutoAddDimForStub;
        private bool m_bEnableErrCheck;
        private bool m_bDisplayErrBalloon;
        private bool m_bCoveringInBOM;
        private bool m_bSaveAssExt;
        private bool m_bSavePartExt;
        private bool m_bAutoNameForPart;
        private bool m_bUseTriad;
        private bool m_bUseCenterLineDim;

        /// <summary>
        /// These numbers start at 0 or 0.0 and have no range checks here. Any limit on the degree
        /// step or text size must be enforced by whoever sets them.
        /// </summary>
        private int m_iDegreeIncrement;
        private double m_dTextSize;
        private bool m_bCreateCustomFitting;
        private bool m_bCreatePipe;

        /// <summary>
        /// These two are ints rather than bools. Nothing here restricts them to 0 or 1.
        /// </summary>
        private int m_iEnableMBRCable;
        private int m_iEnableMBRWire;
        /// <summary>
        /// Kept as raw text and never parsed in this class. Unlike the path fields, the constructor
        /// does not set it, so it stays null until strSlackPer is assigned.
        /// </summary>
        private string m_strSlackPer;
        /// <summary>
        /// Holds the unit as an int. RoutingOptionMainUI compares it with the cast value of
        /// LibraryManagerUnit's current unit and passes it to ResetCurrentUnit when they differ.
        /// The default is 0.
        /// </summary>
        private int m_iCurSelUnit;

        /// <summary>
        /// Only the eleven string path and title fields are set to the empty string, so readers of
        /// those fields see "" rather than null on a fresh instance. The switches, numbers,
        /// strSlackPer and the unit keep their type defaults.
        /// </summary>
        public RoutingOptionData()
        {
            this.m_strRTLibPath = "";

            this.m_strRTLibConnectedBookmarkTitle = "";

            this.m_strRTTempPath = "";

            this.m_strStandTubePath = "";

            this.m_strPipeCovePath = "";

            this.m_strPipeTagPath = "";

            this.m_strStandCablePath = "";

            this.m_strComplibPath = "";

            this.m_strCableWirePath = "";

            this.m_strElecCovePath = "";

            this.m_strInterconnectsLibPath = "";
        }

        /// <summary>
        /// Like every property in this class, the setter stores whatever it gets, null included.
        /// Assigning null replaces the empty-string default that the constructor set.
        /// </summary>
        public string RTLibPath
        {
            get
            { 
                return m_strRTLibPath;
            }
            set
            {
                m_strRTLibPath = value;
            }
        }

        /// <summary>
        /// Copied back to the caller together with the paths in
        /// RoutingOptionMainUI.SaveRoutingFileLocSettings, even though it is not a path.
        /// </summary>
        public string RTLibConnectedBookmarkTitle
        {
            get
            {
                return m_strRTLibConnectedBookmarkTitle;
            }
            set
            {
                m_strRTLibConnectedBookmarkTitle = value;
            }
        }

        public string RTTempPath
        {
            get
            {
                return m_strRTTempPath;
            }
            set
            {
                m_strRTTempPath = value;
            }
        }

        public string StandTubePath
        {
            get
            {
                return m_strStandTubePath;
            }
            set
            {
                m_strStandTubePath = value;
            }
        }

        public string PipeCovePath
        {
            get
            {
                return m_strPipeCovePath;
            }
            set
            {
                m_strPipeCovePath = value;
            }
        }

        public string PipeTagPath
        {
            get
            {
                return m_strPipeTagPath;
            }
            set
            {
                m_strPipeTagPath = value;
            }
        }

        public string StandCablePath
        {
            get
            {
                return m_strStandCablePath;
            }
            set
            {
                m_strStandCablePath = value;
            }
        }

        public string ComplibPath
        {
            get
            {
                return m_strComplibPath;
            }
            set
            {
                m_strComplibPath = value;
            }
        }

        public string CableWirePath
        {
            get
            {
                return m_strCableWirePath;
            }
            set
            {
                m_strCableWirePath = value;
            }
        }

        public string ElecCovePath
        {
            get
            {
                return m_strElecCovePath;
            }
            set
            {
                m_strElecCovePath = value;
            }
        }

        public bool bDropFlange
        {
            get 
            {
                return m_bDropFlange;
            }
            set
            {
                m_bDropFlange = value;
            }
        }

        public bool bDropClip
        {
            get
            {
                return m_bDropClip;
            }
            set
            {
                m_bDropClip = value;
            }
        }

        public bool bDefaultDocForRoute
        {
            get
            {
                return m_bDefaultDocForRoute;
            }
            set
            {
                m_bDefaultDocForRoute = value;
            }
        }

        public  bool bAutoCreateFillet
        {
            get
            {
                return m_bAutoCreateFillet;
            }
            set
            {
                m_bAutoCreateFillet = value;
            }
        }

        public bool bAutoAddDimForStub
        {
            get
            {
                return m_bAutoAddDimForStub;
            }
            set
            {
                m_bAutoAddDimForStub = value;
            }
        }

        public bool bEnableErrCheck
        {
            get
            {
                return m_bEnableErrCheck;
            }
            set
            {
                m_bEnableErrCheck = value;
            }
        }

        public bool bDisplayErrBalloon
        {
            get
            {
                return m_bDisplayErrBalloon;
            }
            set
            {
                m_bDisplayErrBalloon = value;
            }
        }

        public bool bCoveringInBOM
        {
            get
            {
                return m_bCoveringInBOM;
            }
            set
            {
                m_bCoveringInBOM = value;
            }
        }

        public bool bSaveAssExt
        {
            get
            {
                return m_bSaveAssExt;
            }
            set
            {
                m_bSaveAssExt = value;
            }
        }

        public bool bSavePartExt
        {
            get
            {
                return m_bSavePartExt;
            }
            set
            {
                m_bSavePartExt = value;
            }
        }

        public bool bAutoNameForPart
        {
            get 
            {
                return m_bAutoNameForPart;
            }
            set
            {
                m_bAutoNameForPart = value;
            }
        }

        public bool bUseTriad
        {
            get
            {
                return m_bUseTriad;
            }
            set
            {
                m_bUseTriad = value;
            }
        }

        /// <summary>
        /// No clamping is done. A value of 0 or a negative value is stored as given.
        /// </summary>
        public int iDegreeIncrement
        {
            get
            {
                return m_iDegreeIncrement;
            }
            set
            {
                m_iDegreeIncrement = value;
            }
        }
       
        public double dTextSize
        {
            get
            {
                return m_dTextSize;
            }
            set
            {
                m_dTextSize = value;
            }
        }

        public bool bCreateCustomFitting
        {
            get
            {
                return m_bCreateCustomFitting;
            }
            set
            {
                m_bCreateCustomFitting = value;
            }
        }

        public bool bCreatePipe
        {
            get
            {
                return m_bCreatePipe;
            }
            set
            {
                m_bCreatePipe = value;
            }
        }

        /// <summary>
        /// Reads and writes the raw int. Any meaning given to values other than 0 and 1 is left to
        /// callers.
        /// </summary>
        public int iEnableMBRCable
        {
            get
            {
                return m_iEnableMBRCable;
            }
            set
            {
                m_iEnableMBRCable = value;
            }
        }
        public int iEnableMBRWire
        {
            get
            {
                return m_iEnableMBRWire;
            }
            set
            {
                m_iEnableMBRWire = value;
            }
        }

        /// <summary>
        /// Returns null on a new instance, because the constructor does not initialise this field.
        /// </summary>
        public string strSlackPer
        {
            get
            {
                return m_strSlackPer;
            }
            set
            {
                m_strSlackPer = value;
            }
        }

        public bool bUseCenterLineDim
        {
            get
            {
                return m_bUseCenterLineDim;
            }
            set
            {
                m_bUseCenterLineDim = value;
            }
        }

        /// <summary>
        /// Read by RoutingOptionMainUI both after OK and after a save, to decide whether the
        /// library manager's current unit must be reset and written to the registry.
        /// </summary>
        public int iCurSelUnit
        {
            get
            {
                return m_iCurSelUnit;
            }
            set
            {
                m_iCurSelUnit = value;
            }
        }
        /// <summary>
        /// Exposes m_strInterconnectsLibPath under this spelling. RoutingOptionMainUI uses this
        /// exact name when it copies the value out after a save.
        /// </summary>
        public string InterconnectslibPath
        {
            get
            {
                return m_strInterconnectsLibPath;
            }
            set
            {
                m_strInterconnectsLibPath = value;
            }
        }
    }
}
