/*
 * Holds static settings that locate the routing library SQLite database and builds its full file
 * path. GetDataBasePathName starts from a default under the application base directory. It then
 * prefers the registered routing library folder if that folder exists, and otherwise the settable
 * RoutingLibraryPath if that exists.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace MelmeTia.AdminTool
{
    public class PipingDBUtility
    {
        private static string m_strDatabaseName = "RoutingLib.db";
        /// <summary>
        /// Empty by default; Directory.Exists returns false for an empty string, so this fallback
        /// is ignored until a caller sets it.
        /// </summary>
        private static string m_strRoutingLibraryPath = "";
        public static string DatabaseName
        {
            get { return m_strDatabaseName; }
        }
        public static string RoutingLibraryPath
        {
            get { return m_strRoutingLibraryPath; }
            set { m_strRoutingLibraryPath = value; }
        }
        public static string DatabaseRegisterPath
        {
            get
            {
                return "SOFTWARE\\SolidWorks\\SOLIDWORKS 2026\\Routing";
            }
        }

        public static string DatabaseRegisterKeyName
        {
            get
            {
                return "Routing Piping Library Database Name";
            }
        }

        public static string RoutingLibraryRegisterPath
        {
            get
            {
                return Utility.RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath;
            }
        }

        public static string RoutingLibraryRegisterKeyName
        {
            get
            {
                return "Routing Library Path Name";
            }
        }

        public static string GetDataBasePathName()
        {
            //Initially,we search installed path
            string strDBFilePath = AppDomain.CurrentDomain.BaseDirectory + "data\\design library\\routing\\" + m_strDatabaseName;

            //secondly, we search "RoutingLibraryPath" registery
            string strRegisteredRoutingLibPath = Utility.FileApiUtility.GetRoutingLibraryPath();
            // Only the folder is checked, not the file, so the returned path can name a
            // RoutingLib.db that does not exist. Example: a registered folder C:\Lib yields
            // C:\Lib\RoutingLib.db.
            if (Directory.Exists(strRegisteredRoutingLibPath))
            {
                strDBFilePath = strRegisteredRoutingLibPath + "\\" + m_strDatabaseName;
            }
            //finally we check this path 
            else if (Directory.Exists(m_strRoutingLibraryPath))
            {
                // Reached only when the registered folder is missing; a set RoutingLibraryPath
                // never overrides an existing registered folder.
                strDBFilePath = m_strRoutingLibraryPath + "\\" + m_strDatabaseName;
            }
            return strDBFilePath;
        }

        /// <summary>
        /// Returns the registered folder itself, with neither the file name nor the fallbacks of
        /// GetDataBasePathName.
        /// </summary>
        public static string GetDataBasePath()
        {
            return Utility.FileApiUtility.GetRoutingLibraryPath();
        }
    }
}
