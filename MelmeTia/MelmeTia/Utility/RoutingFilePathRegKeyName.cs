/*
 * Holds registry names shared by the routing library code as public static strings: value names,
 * such as the library file and path names, and subkey paths. The empty instance constructor adds
 * nothing, since every member is static and read through the type name. LibraryManagerUnit, for
 * instance, pairs s_RoutingLibraryRegisterPath with its own value name to read and store the unit
 * under both CurrentUser and LocalMachine.
 */
using System.IO;

namespace MelmeTia.Utility
{
    /// <summary>
    /// Summary description for RoutingFilePathRegKeyName.
    /// </summary>
    public class RoutingFilePathRegKeyName
    {
        public RoutingFilePathRegKeyName()
        {
        }
        //key names
        public static string s_RoutingElecCabeWireLibPathKeyName = "Routing Cable Library Name";
        public static string s_RoutingCompLibPathKeyName = "Routing Component Library Name";
        public static string s_RoutingCoverLibPathKeyName = "Routing Covering Library Name";
        public static string s_RoutingElectricalCoverLibPathKeyName = "Routing Electrical Covering Library Name";
        public static string s_RoutingPipeCoveringPathKeyName = "Routing Piping Tubing Covering Library Name";
        public static string s_RoutingLibraryPathKeyName = "Routing Library Path Name";
        public static string s_RoutingLibraryBookmarkTitleKeyName = "Routing Library Bookmark Title";
        public static string s_RoutingAssemblyTemplateKeyName = "Routing Assembly Template name";
        public static string s_RoutingStandartTubePathKeyName = "Routing Standard Tube File";
        public static string s_RoutingStandardCablePathKeyName = "Routing Standard Cable File";
        public static string s_RoutingTagSchemasPathKeyName = "Routing Tag Schemes File";
        public static string s_RoutingLibraryRegisterPathKeyName = "Routing Library Ignore Folder";
        public static string s_RoutingInterconnectsLibPathKeyName = "Routing Interconnects and Accessories Library Name";
        //registry paths
        public static string s_RoutingLibraryRegisterPath = "SOFTWARE\\SolidWorks\\SolidWorks 2026\\Routing";
        /// <summary>
        /// The strings containing backslashes are subkey paths; the others are single value names,
        /// which is how LibraryManagerUnit uses the routing path together with its unit value name.
        /// </summary>
        public static string s_SolidWorksSetupRegisterPath = "SOFTWARE\\SolidWorks\\SolidWorks 2026\\Setup";
        public static string s_SolidWorksSetupLocation = "SolidWorks Location";
        public static string s_RoutingLibraryUserTerminationTypeKeyName = "User Defined Termination Types";
        public static string s_RecreateRoutingDB = "Recreate_routing_database";
        public static string s_SolidWorksContentManagerFolderPath = "SOFTWARE\\SolidWorks\\SolidWorks 2026\\ExtReferences";
        public static string s_SolidWorksContentManagerFolderName = "Content Manager Folders";

    }
}
