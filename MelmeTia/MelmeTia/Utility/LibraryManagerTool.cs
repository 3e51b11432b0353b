/*
 * Opens the routing help file at the topic for a given library-manager page. LauchSWHelpFile maps
 * each e_LibraryManagerType value to a dialog ID and combines it with the base resource ID. It
 * then asks the host application object to show that topic. When that object is null, it falls
 * back to ShowHelpTopicWithoutSW, which searches for the .chm in the program's lang folders and
 * opens it through WinForms Help by numeric topic ID. A second fallback overload picks an HTML
 * page path for each page type instead of a number. Any exception raised inside the launcher,
 * including one from the fallback, is caught and ignored.
 */
using System.Windows;
using System.IO;

using MelmeTia;

namespace MelmeTia.Utility
{
    /// <summary>
    /// Holds no state; every member is static and is used through the type name.
    /// </summary>
    public class LibraryManagerTool
    {
        //The bass resource id of the help file. It the base number that must be added to all the resource ids, so that SolidWorks knows which help file to open.
        public const int HID_BASE_RESOURCE = 0x00020000;

        //IDs of mannu items that correspond to the help topics in sldpiping.chm counted from the "sldpiping.h" file, that is generated during the EnableHelp task
        public const int IDD_ROUTING_LIB_WIZARD_MAIN_DLG = 9687;

        /// <summary>
        /// Component wizard page IDs. Each one is ORed with HID_BASE_RESOURCE in LauchSWHelpFile
        /// and must equal the topic ID the help file uses for that page, so changing a value sends
        /// that page's help request to a different topic.
        /// </summary>
        public const int IDD_ROUTING_COMPONENT_WIZARD_ROUTETYPE = 9707;
        public const int IDD_ROUTING_COMPONENT_WIZARD_COMPTYPE = 28503;
        public const int IDD_ROUTING_COMPONENT_WIZARD_FUNPOINT = 28509;
        public const int IDD_ROUTING_COMPONENT_WIZARD_GEOMETRY = 28508;
        public const int IDD_ROUTING_COMPONENT_WIZARD_MATEREF = 28507;
        public const int IDD_ROUTING_COMPONENT_WIZARD_VALIDCHECK = 28506;
        public const int IDD_COMPONENT_WIZARD_ATTRIBUTES = 28748;
        public const int IDD_ROUTING_COMPONENT_WIZARD_SAVELIB = 28505;

        /// <summary>
        /// IDs for the library wizard, covering wizard, tag scheme manager, file location options
        /// and admin tool dialogs, used the same way as the component wizard IDs above.
        /// </summary>
        public const int IDD_ROUTING_WIZ_LIB_WELCOME = 54776; 
        public const int IDD_ROUTING_WIZ_LIB_SETTINGS = 54775;
        public const int IDD_ROUTING_WIZ_LIB_ACTUAL = 28533;
        public const int IDD_ROUTING_WIZ_COVERING_LIB_WELCOME = 28749;
        public const int IDD_ROUTING_WIZ_COVERING_LIB_SETTINGS = 28750;
        public const int IDD_ROUTING_WIZ_COVERING_LIBRARY = 28751;
        public const int IDD_TAG_SCHEMA_MGR = 28752;
        public const int IDD_OPTIONS_ROUTING_FILE_LOCATIONS = 15561;
        public const int IDD_PIPING_TUBING_DB = 28753;
        public const int IDD_ROUTING_WIZ_SELECT_COMPONENTS_DIALOG_BOX = 28754;
        public const int IDD_ROUTING_WIZ_IMPORT_DATA_DIALOG_BOX = 28755;
        public const int IDD_ROUTING_WIZ_EXPORT_DATA_DIALOG_BOX = 28756;


        /// <summary>
        /// Shows help through the host application when its object is available and through
        /// ShowHelpTopicWithoutSW otherwise. It returns 0 in every case, so callers cannot tell
        /// whether help was shown.
        /// </summary>
        public static int LauchSWHelpFile( e_LibraryManagerType e_LibType)
        {
            // Exceptions from the ID lookup, the host call or the fallback search all end in the
            // empty catch below.
            try
            {
                // Starts at the base value, and each listed case ORs its dialog ID into it. Every
                // dialog ID above is below 0x20000, so the OR gives the same number that adding
                // the base would.
                int iID = HID_BASE_RESOURCE;

                string strHelpFileName = "sldpiping.chm";

                // A page type with no case here falls to the default fixed ID rather than getting
                // its own topic.
                switch (e_LibType)
                {
                    case e_LibraryManagerType.e_tabWelcomePage:
                        // Example: 0x20000 | 9687 = 131072 + 9687 = 140759.
                        iID = iID | IDD_ROUTING_LIB_WIZARD_MAIN_DLG;
                        break;
                    case e_LibraryManagerType.e_tabRTCompWizardRouteType:
                        iID = iID | IDD_ROUTING_COMPONENT_WIZARD_ROUTETYPE;
                        break;
                    case e_LibraryManagerType.e_tabRTCompWizardCompType:
                        iID = iID | IDD_ROUTING_COMPONENT_WIZARD_COMPTYPE;
                        break;
                    case e_LibraryManagerType.e_tabRTCompWizardFunPoint:
                        iID = iID | IDD_ROUTING_COMPONENT_WIZARD_FUNPOINT;
                        break;
                    case e_LibraryManagerType.e_tabRTCompWizardGeometry:
                        iID = iID | IDD_ROUTING_COMPONENT_WIZARD_GEOMETRY;
                        break;
                    case e_LibraryManagerType.e_tabRTCompWizardMateRef:
                        iID = iID | IDD_ROUTING_COMPONENT_WIZARD_MATEREF;
                        break;
                    case e_LibraryManagerType.e_tabRTCompWizardValidCheck:
                        iID = iID | IDD_ROUTING_COMPONENT_WIZARD_VALIDCHECK;
                        break;
                    case e_LibraryManagerType.e_tabRTCompWizardAttribute:
                        iID = iID | IDD_COMPONENT_WIZARD_ATTRIBUTES;
                        break;
                    case e_LibraryManagerType.e_tabRTCompWizardSaveToLib:
                        iID = iID | IDD_ROUTING_COMPONENT_WIZARD_SAVELIB;
                        break;
                    case e_LibraryManagerType.e_tabLibraryWizardWelcome:
                        iID = iID | IDD_ROUTING_WIZ_LIB_WELCOME;
                        break;
                    case e_LibraryManagerType.e_tabLibraryWizardSetting:
                        iID = iID | IDD_ROUTING_WIZ_LIB_SETTINGS;
                        break;
                    case e_LibraryManagerType.e_tabLibraryWizardActual:
                        iID = iID | IDD_ROUTING_WIZ_LIB_ACTUAL;
                        break;
                    case e_LibraryManagerType.e_tabCoveringLibWizardWelcome:
                        iID = iID | IDD_ROUTING_WIZ_COVERING_LIB_WELCOME;
                        break;
                    case e_LibraryManagerType.e_tabCoveringLibWizardSetting:
                        iID = iID | IDD_ROUTING_WIZ_COVERING_LIB_SETTINGS;
                        break;
                    case e_LibraryManagerType.e_tabCoveringLibWizardActual:
                        iID = iID | IDD_ROUTING_WIZ_COVERING_LIBRARY;
                        break;
                    case e_LibraryManagerType.e_tabTagSkemeMgr:
                        iID = iID | IDD_TAG_SCHEMA_MGR;
                        break;
                    case e_LibraryManagerType.e_tabRouteOption:
                        iID = iID | IDD_OPTIONS_ROUTING_FILE_LOCATIONS;
                        break;
                    case e_LibraryManagerType.e_tabAdminTool:
                        iID = iID | IDD_PIPING_TUBING_DB;
                        break;
                    case e_LibraryManagerType.e_tabAdminTool_SelectComponents:
                        iID = iID | IDD_ROUTING_WIZ_SELECT_COMPONENTS_DIALOG_BOX;
                        break;
                    case e_LibraryManagerType.e_tabAdminTool_Import:
                        iID = iID | IDD_ROUTING_WIZ_IMPORT_DATA_DIALOG_BOX;
                        break;
                    case e_LibraryManagerType.e_tabAdminTool_Export:
                        iID = iID | IDD_ROUTING_WIZ_EXPORT_DATA_DIALOG_BOX;
                        break;
                    default:
                        // Values with no case get this fixed ID, which replaces the base value
                        // instead of being combined with it.
                        iID = 0x00026F75;
                        break;
                }

                // The null result decides the path. With an object, help goes through its ShowHelp
                // with only the bare file name. Without one, the fallback has to build the full
                // path itself.
                if (SWApiUtility.GetSWAppObject() != null)
                {
                    SWApiUtility.GetSWAppObject().ShowHelp(strHelpFileName, iID);
                }
                else
                {
                    //try to find help manually
                    ShowHelpTopicWithoutSW(iID);
                }

            }
            catch
            {
            }

            return 0;
        }

        /// <summary>
        /// Looks for sldpiping.chm under the application's base directory in
        /// lang\&lt;language&gt;\. It tries the language names returned for arguments 0, 1 and 2 in
        /// that order and stops at the first file that exists. If none exists, it returns without
        /// showing anything or reporting the failure.
        /// </summary>
        private static void ShowHelpTopicWithoutSW( int iHelpID )
        {
            // Same file name the launcher passes to the host application.
            string strHelpName = "sldpiping.chm";

            //Show the correct help file based on SW version and language installed.
            string strCurpath = System.AppDomain.CurrentDomain.BaseDirectory;

            string strCurLang = SWApiUtility.GetSwCurLanguage(0);
            // Path shape: base directory + "lang\" + language + "\sldpiping.chm". The base
            // directory is used as is, with no separator inserted before lang.
            string strFileName = strCurpath + "lang\\" + strCurLang + "\\" + strHelpName;

            // File.Exists also returns false for a path it cannot access, so that case likewise
            // moves on to the next language.
            if (!File.Exists(strFileName))
            {
                // Second attempt, reached only when the first language folder has no help file.
                strCurLang = SWApiUtility.GetSwCurLanguage(1);
                strFileName = strCurpath + "lang\\" + strCurLang + "\\" + strHelpName;

                if (!File.Exists(strFileName))
                {
                    // Last attempt; if this also fails, the method gives up silently.
                    strCurLang = SWApiUtility.GetSwCurLanguage(2);
                    strFileName = strCurpath + "lang\\" + strCurLang + "\\" + strHelpName;

                    if (!File.Exists(strFileName))
                    {
                        return;
                    }
                }
            }

            // Opens the file at the numeric topic, passing the ID as its decimal string; for
            // example, 140759 for the main wizard dialog.
            System.Windows.Forms.Help.ShowHelp(null, strFileName, System.Windows.Forms.HelpNavigator.TopicId, iHelpID.ToString());
        }

        /// <summary>
        /// Uses the same three-step language folder search as the int overload, but opens an HTML
        /// page inside the help file, chosen from the page type, instead of a numeric topic ID.
        /// </summary>
        private static void ShowHelpTopicWithoutSW(e_LibraryManagerType e_LibType)
        {
            //Show the correct help file based on SW version and language installed.
            string strCurpath = System.AppDomain.CurrentDomain.BaseDirectory;

            string strCurLang = SWApiUtility.GetSwCurLanguage(0);
            string strFileName = strCurpath + "lang\\" + strCurLang + "\\" + "sldpiping.chm";

            if (!File.Exists(strFileName))
            {
                strCurLang = SWApiUtility.GetSwCurLanguage(1);
                strFileName = strCurpath + "lang\\" + strCurLang + "\\" + "sldpiping.chm";

                if (!File.Exists(strFileName))
                {
                    strCurLang = SWApiUtility.GetSwCurLanguage(2);
                    strFileName = strCurpath + "lang\\" + strCurLang + "\\" + "sldpiping.chm";

                    if (!File.Exists(strFileName))
                    {
                        return;
                    }
                }
            }

            // Preset to the main wizard page. Any page type missing from the switch below keeps
            // this page, since the switch has no default case.
            string strHelpFile = "/AllContent/SolidWorks/NonCore/SWRouting/HIDD_ROUTING_LIB_WIZARD_MAIN_DLG.htm";

            switch (e_LibType)
            {
                case e_LibraryManagerType.e_tabWelcomePage:
                    strHelpFile = "/AllContent/SolidWorks/NonCore/SWRouting/HIDD_ROUTING_LIB_WIZARD_MAIN_DLG.htm";
                    break;
                case e_LibraryManagerType.e_tabRTCompWizardRouteType:
                    strHelpFile = "/AllContent/SolidWorks/NonCore/SWRouting/HIDD_COMPONENT_WIZARD_WELCOME.htm";
                    break;
                case e_LibraryManagerType.e_tabRTCompWizardCompType:
                    strHelpFile = "/AllContent/SolidWorks/NonCore/SWRouting/HIDD_COMPONENT_WIZARD_TYPE.htm";
                    break;
                case e_LibraryManagerType.e_tabRTCompWizardFunPoint:
                    strHelpFile = "/AllContent/SolidWorks/NonCore/SWRouting/HIDD_COMPONENT_WIZARD_POINTS.htm";
                    break;
                case e_LibraryManagerType.e_tabRTCompWizardGeometry:
                    strHelpFile = "/AllContent/SolidWorks/NonCore/SWRouting/HIDD_COMPONENT_WIZARD_GEOM.htm";
                    break;
                case e_LibraryManagerType.e_tabRTCompWizardMateRef:
                    strHelpFile = "/AllContent/SolidWorks/NonCore/SWRouting/HIDD_COMPONENT_WIZARD_MATES.htm";
                    break;
                case e_LibraryManagerType.e_tabRTCompWizardValidCheck:
                    strHelpFile = "/AllContent/SolidWorks/NonCore/SWRouting/HIDD_COMPONENT_WIZARD_CHECK.htm";
                    break;
                case e_LibraryManagerType.e_tabRTCompWizardAttribute:
                    strHelpFile = "/AllContent/SolidWorks/NonCore/SWRouting/HIDD_COMPONENT_WIZARD_ATTRIBUTES.htm";
                    break;
                case e_LibraryManagerType.e_tabRTCompWizardSaveToLib:
                    strHelpFile = "/AllContent/SolidWorks/NonCore/SWRouting/HIDD_COMPONENT_WIZARD_LIBRARY.htm";
                    break;
                case e_LibraryManagerType.e_tabLibraryWizardWelcome:
                    strHelpFile = "/AllContent/SolidWorks/NonCore/SWRouting/HIDD_ROUTING_WIZ_LIB_WELCOME.htm";
                    break;
                case e_LibraryManagerType.e_tabLibraryWizardSetting:
                    strHelpFile = "/AllContent/SolidWorks/NonCore/SWRouting/HIDD_ROUTING_WIZ_LIB_SETTINGS.htm";
                    break;
                case e_LibraryManagerType.e_tabLibraryWizardActual:
                    strHelpFile = "/AllContent/SolidWorks/NonCore/SWRouting/HIDD_ELEC_LIBRARY3.htm";
                    break;
                case e_LibraryManagerType.e_tabCoveringLibWizardWelcome:
                    strHelpFile = "/AllContent/SolidWorks/NonCore/SWRouting/HIDD_ROUTING_WIZ_COVERING_LIB_WELCOME.htm";
                    break;
                case e_LibraryManagerType.e_tabCoveringLibWizardSetting:
                    strHelpFile = "/AllContent/SolidWorks/NonCore/SWRouting/HIDD_ROUTING_WIZ_COVERING_LIB_SETTINGS.htm";
                    break;
                case e_LibraryManagerType.e_tabCoveringLibWizardActual:
                    strHelpFile = "/AllContent/SolidWorks/NonCore/SWRouting/HIDD_ROUTING_WIZ_COVERING_LIBRARY.htm";
                    break;
                case e_LibraryManagerType.e_tabTagSkemeMgr:
                    strHelpFile = "/AllContent/SolidWorks/NonCore/SWRouting/HIDD_TAG_SCHEMA_MGR.htm";
                    break;
                case e_LibraryManagerType.e_tabRouteOption:
                    strHelpFile = "/AllContent/SolidWorks/NonCore/SWRouting/HIDD_OPTIONS_ROUTING_FILE_LOCATIONS.htm";
                    break;
                case e_LibraryManagerType.e_tabAdminTool:
                    strHelpFile = "/AllContent/SolidWorks/NonCore/SWRouting/HIDD_PIPING_TUBING_DB.htm";
                    break;
                case e_LibraryManagerType.e_tabAdminTool_SelectComponents:
                    strHelpFile = "/AllContent/SolidWorks/NonCore/SWRouting/HIDD_ROUTING_WIZ_SELECT_COMPONENTS_DIALOG_BOX.htm";
                    break;
                case e_LibraryManagerType.e_tabAdminTool_Import:
                    strHelpFile = "/AllContent/SolidWorks/NonCore/SWRouting/HIDD_ROUTING_WIZ_IMPORT_DATA_DIALOG_BOX.htm";
                    break;
                case e_LibraryManagerType.e_tabAdminTool_Export:
                    strHelpFile = "/AllContent/SolidWorks/NonCore/SWRouting/HIDD_ROUTING_WIZ_EXPORT_DATA_DIALOG_BOX.htm";
                    break;
            }

            // Passes the page path as the keyword argument of WinForms Help.ShowHelp, with no
            // owner control.
            System.Windows.Forms.Help.ShowHelp(null, strFileName, strHelpFile);
        }
    }
}
