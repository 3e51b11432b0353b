/*
 * Static helpers for a routing-library tool: registry settings, library folder lookup, file and
 * folder dialogs, and conversion of numbers with units between stored and displayed forms.
 * Registry access goes through four primitives; readers usually try the current-user hive before
 * the machine-wide one, and writers create a value before they set it. GetRoutingLibraryPath
 * prefers routing settings cached in a static field by setSWRoutingSettings, so that call must
 * come first for the application preference to apply. A second static map gathers bookmark paths
 * and titles from the registry. The converters keep numbers in en-US form for storage and in the
 * current culture for display, and rescale them to the current unit or to a chosen unit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Documents;
using Microsoft.Win32;
using System.Diagnostics;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using MelmeTia.Resources;

namespace MelmeTia.Utility
{
    /// <summary>
    /// Every member is static, and the two static fields at the end of the class are its only
    /// state, so all callers share one routing-settings cache and one bookmark map.
    /// </summary>
    public class FileApiUtility
    {
        public FileApiUtility()
        {
        }

        #region SWApp

        /// <summary>
        /// Set Routing Settings
        /// </summary>
        public static void setSWRoutingSettings()
        {
            // Caches the running application's routing settings in pSetting, which
            // GetRoutingLibraryPath reads. When no application object is found, the field is reset
            // to null so that settings from an earlier call are not reused.
            SldWorks swApp = SWApiUtility.GetSWAppObject();
            if (swApp != null)
            {
                pSetting = swApp.GetRoutingSettings();
            }
            else
            {
                pSetting = null;
            }
        }

        /// <summary>
        /// Get Routing Settings
        /// </summary>
        /// <returns></returns>
        public static IRoutingSettings getSWRoutingSettings()
        {
            // Returns whatever the last setSWRoutingSettings call stored: null before the first
            // call, or when no application object was found then.
            return pSetting;
        }

        /// <summary>
        /// Get routing library Path from App
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultRoutingPathFromApp()
        {
            string strLLSRoutingPath = "";
            // BaseDirectory is the folder this program was loaded from and ends with a path
            // separator, so relative folder names are appended directly without adding one.
            string strSWInstallPath = AppDomain.CurrentDomain.BaseDirectory;

            strLLSRoutingPath = strSWInstallPath + "design library\\routing";
            if (!Directory.Exists(strLLSRoutingPath))
            {
                // Fallback when the first folder is missing. If the base path contains "i386",
                // everything from that text onward is dropped and a data subfolder path is
                // appended. For example, base "C:\Prog\i386\" gives "C:\Prog\sldworks\data\design
                // library\routing". This path is returned without checking that it exists.
                int i = strSWInstallPath.IndexOf("i386");
                if (-1 != i)
                {
                    strSWInstallPath = strSWInstallPath.Substring(0, i);
                    strLLSRoutingPath = strSWInstallPath + "sldworks\\data\\design library\\routing";
                }
                else
                {
                    // Neither layout applies, so callers get an empty string rather than null.
                    strLLSRoutingPath = string.Empty;
                }
            }

            return strLLSRoutingPath;
        }

        /// <summary>
        /// Get routing Assembly Template Path from App
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultRoutingAssemblyPathFromApp()
        {
            // Only builds the path from the base directory; whether the template file exists is
            // not checked.
            return AppDomain.CurrentDomain.BaseDirectory + "templates\\routeAssembly.asmdot";
        }
        #endregion

        #region Reg
        /// <summary>
        /// Get routing library Path From Reg
        /// </summary>
        /// <returns></returns>
        public static string GetRoutingLibraryPath()
        {
            string strRoutingLibPath = "";
                      
            // Retrieve the routing library path from the SW application preference. 
            if (pSetting != null)
            {
                // Taken when setSWRoutingSettings has cached settings: the library location comes
                // from the application's routing preference. Convert.ToInt32 turns the enum member
                // into the integer argument the call takes.
                strRoutingLibPath = pSetting.GetRoutingUserPreferenceStringValue(Convert.ToInt32(SolidWorks.Interop.SWRoutingLib.swUserPreferenceRoutingFileLocations_e.swRoutingLibrary),false);
            }
            else
            {
                // Without cached settings the path comes from the registry, per-user first and
                // then machine-wide, and is "" when neither holds it.
                strRoutingLibPath = FileApiUtility.GetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingLibraryPathKeyName);
            }

            return strRoutingLibPath;
        }
        
        /// <summary>
        /// Get RoutingLibraryPath For RouteTypeg
        /// </summary>
        /// <param name="routeType"></param>
        /// <returns></returns>
        public static string GetRoutingLibraryPathForRouteType(string routeType)
        {
            string routingLibPath = GetRoutingLibraryPath();

            // Appends a subfolder chosen by route type name. For example, "Tubing" with library
            // "D:\lib" gives "D:\lib\tubing". Unlisted types return the library path unchanged,
            // and an empty library path yields just "\piping", "\tubing" or "\electrical".
            switch (routeType)
            {
                case "Piping":
                case "Miscellaneous":
                    routingLibPath += "\\piping";
                    break;
                case "BentTubing":
                case "Tubing":
                case "FlexibleTubing":
                    routingLibPath += "\\tubing";
                    break;
                case "ElectricalRouting":
                    routingLibPath += "\\electrical";
                    break;
                default:
                    break;
            }
            return routingLibPath;
        }
        
        /// <summary>
        /// Get RoutingLibrary File FullPath
        /// </summary>
        /// <param name="strFileRegKeyName"></param>
        /// <returns></returns>
        public static string GetRoutingLibraryFileFullPath(string strFileRegKeyName)
        {
            string routingLibPath = "";
            try
            {
                string strRegisterPath = RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath;
                // The per-user value wins. The machine-wide value is read only when GetRegKeyValve
                // returns "", which it does both for a missing value and for a stored empty
                // string.
                routingLibPath = GetRegKeyValve(RegOptions_e.Reg_CurrentUser, strRegisterPath, strFileRegKeyName);
                if (routingLibPath == "")
                {
                    routingLibPath = GetRegKeyValve(RegOptions_e.Reg_LocalMachine, strRegisterPath, strFileRegKeyName);
                }
            }
            catch
            {

            }

            // Any exception other than the SecurityException that GetRegKeyValve handles itself is
            // swallowed here and yields "".
            return routingLibPath;
        }

        /// <summary>
        ///  Set Routing Library File FullPath
        /// </summary>
        /// <param name="strFileRegKeyName"></param>
        /// <param name="strFileFullPath"></param>
        /// <returns></returns>        
        public static int SetRoutingLibraryFileFullPath(string strFileRegKeyName, string strFileFullPath)
        {
            try
            {
                string strRegisterPath = RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath;
                // The value is created empty first because SetRegKeyValve returns 2 without
                // writing when the key path is missing, and CreateRegKey builds that path. Only
                // the current-user hive is written.
                if (!IsRegKeyExist(RegOptions_e.Reg_CurrentUser, strRegisterPath, strFileRegKeyName))
                {
                    CreateRegKey(RegOptions_e.Reg_CurrentUser, strRegisterPath, strFileRegKeyName);
                }
                SetRegKeyValve(RegOptions_e.Reg_CurrentUser, strRegisterPath, strFileRegKeyName, strFileFullPath);
            }
            catch
            {

            }

            // Always 0, because failures inside the try are swallowed; the result does not say
            // whether the write happened.
            return 0;
        }

        /// <summary>
        /// Set Routing Library Bookmark Title to Registry
        /// </summary>
        /// <param name="strBookmarkRegKeyName"></param>
        /// <param name="strRTBookmarkTitle"></param>

        public static void SetRoutingLibraryBookmarkTitle(string strBookmarkRegKeyName, string strRTBookmarkTitle)
        {
            try
            {
                string strRegisterPath = RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath;
                // Same create-then-write sequence as SetRoutingLibraryFileFullPath, storing the
                // title under the given value name in the current-user hive; any exception is
                // ignored.
                if (!IsRegKeyExist(RegOptions_e.Reg_CurrentUser, strRegisterPath, strBookmarkRegKeyName))
                {
                    CreateRegKey(RegOptions_e.Reg_CurrentUser, strRegisterPath, strBookmarkRegKeyName);
                }
                SetRegKeyValve(RegOptions_e.Reg_CurrentUser, strRegisterPath, strBookmarkRegKeyName, strRTBookmarkTitle);
            }
            catch
            {

            }
        }


       /// <summary>
       /// Get Database Reg Value if Database is Connected, recreqe database
       /// </summary>
       /// <param name="strFileRegKeyName"></param>
       /// <returns></returns>
        public static double GetDatabaseRegValueforConnected(string strFileRegKeyName)
        {
            string databasePath = "";
            double value = 0;
            try
            {               
                string strRegisterPath = RoutingFilePathRegKeyName.s_RecreateRoutingDB;
                // The per-user value is read first; the machine-wide value is used only when the
                // per-user read gives "".
                databasePath = GetRegKeyValve(RegOptions_e.Reg_CurrentUser, strRegisterPath, strFileRegKeyName);
                if (databasePath == "")
                {
                    databasePath = GetRegKeyValve(RegOptions_e.Reg_LocalMachine, strRegisterPath, strFileRegKeyName);
                }
                // The stored text is parsed with the current culture. An empty or non-numeric
                // value throws, and the catch turns that into 0. For example, a stored "1" returns
                // 1.0, and no value in either hive returns 0.
                value = Convert.ToDouble(databasePath);
            }
            catch
            {

            }

            return value;
        }


        /// <summary>
        /// Set Database Reg Value if Database is Connected, recreqe database
        /// </summary>
        /// <param name="strFileRegKeyName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int SetDatabaseRegValueforConnected(string strFileRegKeyName, Double value)
        {
            try
            {
                string strRegisterPath = RoutingFilePathRegKeyName.s_RecreateRoutingDB;
                // Convert.ToString formats with the current culture, matching the current-culture
                // parse in GetDatabaseRegValueforConnected, so a value reads back the same as long
                // as the culture is unchanged between write and read.
                string strValue = Convert.ToString(value);

                if (!IsRegKeyExist(RegOptions_e.Reg_CurrentUser, strRegisterPath, strFileRegKeyName))
                {
                    CreateRegKey(RegOptions_e.Reg_CurrentUser, strRegisterPath, strFileRegKeyName);
                }
                SetRegKeyValve(RegOptions_e.Reg_CurrentUser, strRegisterPath, strFileRegKeyName, strValue);
            }
            catch
            {

            }

            return 0;
        }

        /// <summary>
        /// Get current SW Version
        /// </summary>
        /// <returns></returns>
        public static string GetSWVersion()
        {
            string strSWYear = string.Empty;
            string strSWNumber = "SolidWorks ";
            int nSWVersion = 0;
            // The major version has two sources: the running process when an application object is
            // available, otherwise the executable in this program's base directory.
            if (SWApiUtility.GetSldWorks() != null)
            {
                try
                {
                    Process[] p = SWApiUtility.GetProcessByName("sldworks");
                    // With no matching process or with several, the process cannot be chosen, so
                    // an empty string is returned instead of a name.
                    if (p.Length > 1 || p.Length == 0)
                    {
                        return strSWYear;
                    }
                    // Reading MainModule can throw for a process this one may not inspect. The
                    // catch then leaves nSWVersion at 0, and the year below works out to 2011 + 0
                    // - 19 = 1992.
                    nSWVersion = p[0].MainModule.FileVersionInfo.FileMajorPart;
                }
                catch
                {

                }
            }
            else
            {
                // GetVersionInfo throws FileNotFoundException when the executable is not in the
                // base directory, and this call is outside any try block, so that exception
                // reaches the caller.
                nSWVersion = FileVersionInfo.GetVersionInfo(AppDomain.CurrentDomain.BaseDirectory + "sldworks.exe").FileMajorPart;
            }

            // Major version 19 maps to 2011, and each later major version adds one year. For
            // example, major part 28 gives 2011 + 28 - 19 = 2020, so the result is "SolidWorks
            // 2020".
            int nYear = 2011 + nSWVersion - 19;

            strSWYear = strSWNumber + nYear.ToString();

            return strSWYear;
        }

        /// <summary>
        /// Get Excluded Folder names
        /// </summary>
        /// <returns></returns>
        public static string[] GetExcludedFolder()
        {
            // Default list, returned when no value is registered or when the registered text is
            // empty.
            string[] arrExcludedFolder = { "assembly fittings", "conduit", "electrical", "miscellaneous fittings" };

            // The machine-wide value is probed with a read-only open (writable false), so users
            // without write rights to that hive still find it. The per-user probe uses the default
            // writable open.
            if (IsRegKeyExist(RegOptions_e.Reg_LocalMachine, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPathKeyName, false))
            {
                string strExcludedFolder = GetRegKeyValve(RegOptions_e.Reg_LocalMachine, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPathKeyName);
                if (!strExcludedFolder.Equals(""))
                {
                    // Entries are split on ';' and kept as written; a trailing ';' produces an
                    // empty last entry, so "conduit;" gives {"conduit", ""}.
                    arrExcludedFolder = strExcludedFolder.Split(';');
                }
            }
            else if (IsRegKeyExist(RegOptions_e.Reg_CurrentUser, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPathKeyName))
            {
                string strExcludedFolder = GetRegKeyValve(RegOptions_e.Reg_CurrentUser, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPathKeyName);
                if (!strExcludedFolder.Equals(""))
                {
                    arrExcludedFolder = strExcludedFolder.Split(';');
                }
            }
            else
            {
                // When neither hive has the value, the default text is stored in both. Writing the
                // machine-wide hive can fail without rights, but those return codes are ignored
                // and the defaults are still returned.
                CreateRegKey(RegOptions_e.Reg_LocalMachine, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPathKeyName);
                string strExcludedFolder = "assembly fittings;conduit;electrical;miscellaneous fittings";
                SetRegKeyValve(RegOptions_e.Reg_LocalMachine, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPathKeyName, strExcludedFolder);

                CreateRegKey(RegOptions_e.Reg_CurrentUser, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPathKeyName);
                SetRegKeyValve(RegOptions_e.Reg_CurrentUser, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPathKeyName, strExcludedFolder);

                arrExcludedFolder = strExcludedFolder.Split(';');
            }


            return arrExcludedFolder;
        }

        /// <summary>
        /// Get SolidWorks Install Path 
        /// </summary>
        /// <returns></returns>
        public static string GetSolidWorksInstallPath()
        {
            string sSwInstallPath = "";
            // The machine-wide location is read first, probed read-only, then the per-user one; ""
            // is returned when neither holds the value.
            if (IsRegKeyExist(RegOptions_e.Reg_LocalMachine, RoutingFilePathRegKeyName.s_SolidWorksSetupRegisterPath, RoutingFilePathRegKeyName.s_SolidWorksSetupLocation, false))
            {
                sSwInstallPath = GetRegKeyValve(RegOptions_e.Reg_LocalMachine, RoutingFilePathRegKeyName.s_SolidWorksSetupRegisterPath, RoutingFilePathRegKeyName.s_SolidWorksSetupLocation);
            }
            else if (IsRegKeyExist(RegOptions_e.Reg_CurrentUser, RoutingFilePathRegKeyName.s_SolidWorksSetupRegisterPath, RoutingFilePathRegKeyName.s_SolidWorksSetupLocation))
            {
                sSwInstallPath = GetRegKeyValve(RegOptions_e.Reg_CurrentUser, RoutingFilePathRegKeyName.s_SolidWorksSetupRegisterPath, RoutingFilePathRegKeyName.s_SolidWorksSetupLocation);
            }

            return sSwInstallPath;
        }
       
        /// <summary>
        /// Get User created Termination Types
        /// </summary>
        /// <param name="listUserTerminationTypes"></param>
        /// <returns></returns>
        public static int GetUserTerminationTypesFromReg(out List<string> listUserTerminationTypes)
        {
            listUserTerminationTypes = new List<string>();
            string sTerminationTypesPath = "";
            string strRegisterPath = RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath;
            string strUserTerminationTypeKeyname = RoutingFilePathRegKeyName.s_RoutingLibraryUserTerminationTypeKeyName;
                    
            try
            {
                // Creating the value empty on first use means the read below always finds the
                // value, so a new user gets an empty list rather than an error.
                if (!IsRegKeyExist(RegOptions_e.Reg_CurrentUser, strRegisterPath, strUserTerminationTypeKeyname))
                {
                    CreateRegKey(RegOptions_e.Reg_CurrentUser, strRegisterPath, strUserTerminationTypeKeyname);
                }

                sTerminationTypesPath = GetRegKeyValve(RegOptions_e.Reg_CurrentUser, strRegisterPath, strUserTerminationTypeKeyname);

                // Whitespace-only text also counts as no types. Otherwise the text is split on
                // ';', so "flange;weld" gives two entries.
                if (!(sTerminationTypesPath.Trim().Equals("")))
                {
                    listUserTerminationTypes = new List<string>(sTerminationTypesPath.Split(';'));
                }

                // Returns 1 on success and 0 when any step throws. The out list is never null,
                // because it is assigned before the try.
                return 1;               
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Set User created Termination Types
        /// </summary>
        /// <param name="listUserTerminationTypes"></param>
        /// <returns></returns>
        public static int SetUserTerminationTypesToReg(List<string> listUserTerminationTypes)
        {
            string strRegisterPath = RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath;
            string strUserTerminationTypeKeyname = RoutingFilePathRegKeyName.s_RoutingLibraryUserTerminationTypeKeyName;
            try
            {
                string sTerminationTypesPath = "";
    
                if (!IsRegKeyExist(RegOptions_e.Reg_CurrentUser, strRegisterPath, strUserTerminationTypeKeyname))
                {
                    CreateRegKey(RegOptions_e.Reg_CurrentUser, strRegisterPath, strUserTerminationTypeKeyname);
                }

                // Joins the items with ';'. The separator is skipped while the text built so far
                // is still empty, so leading empty items vanish: {"", "a"} gives "a", while {"a",
                // "", "b"} gives "a;;b". An empty list writes an empty value.
                if (listUserTerminationTypes.Count > 0)
                {
                    foreach (string str in listUserTerminationTypes)
                    {
                        if (sTerminationTypesPath.Equals(""))
                        {
                            sTerminationTypesPath = str;
                        }
                        else
                        {
                            sTerminationTypesPath = sTerminationTypesPath + ";" + str;
                        }
                    }
                }
                // Returns SetRegKeyValve's code: 0 when written, 1 or 2 when not. A thrown
                // exception, such as from a null list, returns 0 from the catch.
                return SetRegKeyValve(RegOptions_e.Reg_CurrentUser, strRegisterPath, strUserTerminationTypeKeyname, sTerminationTypesPath);
                
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        ///  Get the App size stored in the Registery
        /// </summary>
        /// <param name="height"></param>
        /// <param name="width"></param>
        public static void GetRLMHeightAndWidth(out double height, out double width)
        {
            // Both numbers are kept under the routing-library key in the current-user hive as text
            // formatted with the current culture.
            const string heightStr = "RLM_height";
            const string widthStr = "RLM_width";
            height = width = 0;
            try
            {
                string strRegisterPath = RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath;
                string h = GetRegKeyValve(RegOptions_e.Reg_CurrentUser, strRegisterPath, heightStr);
                height = Convert.ToDouble(h);

                string w = GetRegKeyValve(RegOptions_e.Reg_CurrentUser, strRegisterPath, widthStr);
                width = Convert.ToDouble(w);
            }
            catch (Exception)
            {

                height = width = 0;
            }
        }

         /// <summary>
         /// Writes with the current culture to match GetRLMHeightAndWidth. It does not create the
         /// key first, so when the key path is absent SetRegKeyValve returns 2, nothing is stored,
         /// and that code is ignored.
         /// </summary>
         public static void SetRLMHeightAndWidth(double height, double width)
        {
            const string heightStr = "RLM_height";
            const string widthStr = "RLM_width";          
            try
            {
                string strRegisterPath = RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath;
                string h = Convert.ToString(height);
                SetRegKeyValve(RegOptions_e.Reg_CurrentUser, strRegisterPath, heightStr, h);
    
                string w = Convert.ToString(width);
                SetRegKeyValve(RegOptions_e.Reg_CurrentUser, strRegisterPath, widthStr, w);
            }
            catch (Exception)
            {

                height = width = 0;
            }
        }
        #endregion

        /// <summary>
        /// Copy file
        /// </summary>
        /// <param name="strSrcFile"></param>
        /// <param name="strDestFile"></param>
        /// <returns></returns>
        public static int CopyFile(string strSrcFile, string strDestFile)
        {
            int nRet = 0;
            try
            {
                // File.Copy is called without overwrite, so an existing destination throws and the
                // method returns 1. A missing source or an access failure also returns 1; 0 means
                // the copy succeeded.
                File.Copy(strSrcFile, strDestFile);
            }
            catch
            {
                nRet = 1;
            }

            return nRet;
        }

        /// <summary>
        /// check whether folder is exist or not.
        /// </summary>
        /// <param name="strFolderPath"></param>
        /// <returns></returns>
        public static bool IsFolderExists(string strFolderPath)
        {
            bool isExist = false;
            try
            {
                // Directory.Exists returns false rather than throwing for null, empty or invalid
                // paths and for folders the caller cannot access.
                if (Directory.Exists(strFolderPath))
                {
                    isExist = true;
                }
            }
            catch
            {
                                
            }

            return isExist;
        }

        /// <summary>
        /// Strips a folder prefix from a file path without regard to case and returns the result in
        /// lowercase.
        /// </summary>
        public static string GetRoutingRelativePath(string strFileName, string strFolder)
        {
            // Both inputs are lowercased first, so the result is lowercase even when no prefix
            // matches; a null argument throws here.
            strFileName = strFileName.ToLower();
            strFolder = strFolder.ToLower();
            string strRelativeFileName = strFileName;
            // If either argument is empty, the lowercased file name is returned unchanged.
            if (strFileName.Equals(string.Empty) || strFolder.Equals(string.Empty))
            {
                return strRelativeFileName;
            }

            if (strFileName.StartsWith(strFolder))
            {
                // Replace removes every occurrence of the folder text, not only the leading one.
                // For example, file "C:\Lib\Piping\a.sldprt" with folder "c:\lib" gives
                // "\piping\a.sldprt", and dropping the leading backslash gives "piping\a.sldprt".
                string temp = strFileName.Replace((strFolder), "");  //including split charactor "\"
                if (temp.Length > 0)
                {
                    if (temp[0].Equals('\\'))
                    {
                        temp = temp.Remove(0, 1);  //removing split charactor "\"
                    }
                }
            
                strRelativeFileName = temp;
            }
            
            return strRelativeFileName;
        }

        /// <summary>
        /// Clear exist file attribute to normal.
        /// </summary>
        /// <param name="dir"></param>
        public static void RemoveReadOnlyAttribute(DirectoryInfo dir)
        {
            // Works bottom-up: subfolders first, then this folder's files, then the folder itself.
            // Setting Normal clears every attribute, hidden and system included, not only
            // read-only. Failures on single files or on the folder are ignored, but an exception
            // while listing a folder stops the walk and reaches the caller.
            foreach (DirectoryInfo subdir in dir.GetDirectories())
            {
                RemoveReadOnlyAttribute(subdir);
            }
            foreach (FileInfo file in dir.GetFiles())
            {
                try
                {
                    file.Attributes = FileAttributes.Normal;
                }
                catch
                {
                }
            }

            try
            {
                dir.Attributes = FileAttributes.Normal;
            }
            catch
            {
            }
        }

        /// <summary>
        /// open select filename dialog
        /// </summary>
        /// <param name="strInitDir"></param>
        /// <param name="strFilter"></param>
        /// <param name="strTitle"></param>
        /// <param name="strSelPathName"></param>
        /// <returns></returns>
        public static int OpenFileDialog(string filename, string strInitDir, string strFilter, string strTitle, bool bMultiSel, out string strSelPathName)
        {
            int nRet = 1;
            strSelPathName = "";

            try
            {
                // This dialog's ShowDialog returns a nullable bool, and only true counts as a
                // selection.
                Microsoft.Win32.OpenFileDialog OpenFileDlg = new Microsoft.Win32.OpenFileDialog();

                OpenFileDlg.CheckFileExists = true;
                OpenFileDlg.CheckPathExists = true;
                // Multiselect may be on, but only FileName, the first selected path, is passed
                // back.
                OpenFileDlg.Multiselect = bMultiSel;
                OpenFileDlg.Title = strTitle;
                OpenFileDlg.Filter = strFilter;
                OpenFileDlg.InitialDirectory = strInitDir;
                OpenFileDlg.FilterIndex = 0;
                OpenFileDlg.FileName = filename;

                // Returns 0 with the chosen path when the user confirms, and 1 on cancel or on any
                // exception, with strSelPathName left empty.
                if (OpenFileDlg.ShowDialog() == true)
                {
                    strSelPathName = OpenFileDlg.FileName;
                    nRet = 0;
                }
            }
            catch
            {
                nRet = 1;
            }

            return nRet;
        }


        /// <summary>
        /// save select filename dialog
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="strInitDir"></param>
        /// <param name="strFilter"></param>
        /// <param name="strTitle"></param>
        /// <returns></returns>
        public static int SaveFileDialog(string filename, string strInitDir, string strFilter, string strTitle, out string strSelPathName, out int nFilterIndex)
        {
            int nRet = 1;
            strSelPathName = "";
            // nFilterIndex is the dialog's 1-based filter index and stays 1 on cancel; callers can
            // use it to pick the matching entry of strFilter.
            nFilterIndex = 1;
            try
            {
                Microsoft.Win32.SaveFileDialog SaveFileDlg = new Microsoft.Win32.SaveFileDialog();
                SaveFileDlg.FileName = filename;
                SaveFileDlg.InitialDirectory = strInitDir;
                SaveFileDlg.Filter = strFilter;
                SaveFileDlg.Title = strTitle;

                if (SaveFileDlg.ShowDialog() == true)
                {
                    strSelPathName = SaveFileDlg.FileName;
                    nFilterIndex = SaveFileDlg.FilterIndex;                                                                      
                    nRet = 0;
                }
            }
            catch
            {
                nRet = 1;
            }

            return nRet;
        }

        /// <summary>
        /// Shows the Windows Forms folder picker owned by a WPF window. Returns 0 with the chosen
        /// folder, 1 on cancel with strSelPath reset to strInitPath, and -1 when anything throws.
        /// </summary>
        public static int OpenFolderBrowserDialog(System.Windows.Window curWin ,string strInitPath, out string strSelPath)
        {
            int nRet = 1;
            strSelPath = "";

            try
            {
                FolderBrowserDialog OpenFolderBrowser = new FolderBrowserDialog();
                // The new-folder button is hidden, so only existing folders can be chosen.
                OpenFolderBrowser.ShowNewFolderButton = false;
                OpenFolderBrowser.SelectedPath = strInitPath;

                // The folder dialog needs an IWin32Window owner, so the WPF window's native handle
                // is taken from its HwndSource and wrapped. If the window has no presentation
                // source yet, the cast yields null, the Handle access throws, and the method
                // returns -1.
                IWin32Window win32Wnd = new OldWindow((PresentationSource.FromVisual(curWin) as System.Windows.Interop.HwndSource).Handle);

                if (OpenFolderBrowser.ShowDialog(win32Wnd) == System.Windows.Forms.DialogResult.OK)
                {
                    strSelPath = OpenFolderBrowser.SelectedPath;
                    nRet = 0;
                }
                else
                {
                    strSelPath = strInitPath;                    
                }
            }
            catch
            {
                nRet = -1;
            }

            return nRet;
        }

        /// <summary>
        /// Reads a registry value as text from the chosen hive. An unknown hive option, a missing
        /// key and a missing value all return "", the same as a stored empty string.
        /// </summary>
        public static string GetRegKeyValve(RegOptions_e eType, string strKeyPath, string strKeyName)
        {            
            RegistryKey rk = null;
            if (eType == RegOptions_e.Reg_LocalMachine)
            {
                rk = Microsoft.Win32.Registry.LocalMachine;
            }
            else if (eType == RegOptions_e.Reg_ClassRoot)
            {
                rk = Microsoft.Win32.Registry.ClassesRoot;
            }
            else if (eType == RegOptions_e.Reg_CurrentUser)
            {
                rk = Microsoft.Win32.Registry.CurrentUser;
            }
            else if (eType == RegOptions_e.Reg_User)
            {
                rk = Microsoft.Win32.Registry.Users;
            }

            if (rk == null)
            {
                return "";
            }

            RegistryKey rkey = null;
            try
            {
                // The subkey is opened read-only because only a value is read. A
                // SecurityException returns "" as if the value were absent; other
                // exceptions reach the caller.
                rkey = rk.OpenSubKey(strKeyPath, false);
            }
            catch (System.Security.SecurityException)
            {
                return "";
            }
            if (rkey == null)
            {
                return "";
            }
            
            object obj = rkey.GetValue(strKeyName);
            if (obj == null)
            {
                return "";
            }

            // Values that are not strings come back through ToString, so a DWORD holding 5 yields
            // "5".
            return obj.ToString();
        }

        /// <summary>
        /// Reports whether a named value exists under the key, not merely whether the key exists.
        /// writable defaults to true, which asks for write access; in a hive the caller cannot
        /// write, that open throws SecurityException and this returns false even when the value is
        /// there. The machine-wide probes in this class pass false for that reason.
        /// </summary>
        public static bool IsRegKeyExist(RegOptions_e eType, string strKeyPath, string strKeyName, bool writable = true)
        {
            RegistryKey rk = null;
            if (eType == RegOptions_e.Reg_LocalMachine)
            {
                rk = Microsoft.Win32.Registry.LocalMachine;
            }
            else if (eType == RegOptions_e.Reg_ClassRoot)
            {
                rk = Microsoft.Win32.Registry.ClassesRoot;
            }
            else if (eType == RegOptions_e.Reg_CurrentUser)
            {
                rk = Microsoft.Win32.Registry.CurrentUser;
            }
            else if (eType == RegOptions_e.Reg_User)
            {
                rk = Microsoft.Win32.Registry.Users;
            }

            if (rk == null)
            {
                return false;
            }

            RegistryKey rkey = null;

            try
            {
                rkey = rk.OpenSubKey(strKeyPath, writable);
            }
            catch (System.Security.SecurityException)
            {
                return false;
            }

            if (rkey == null)
            {
                return false;
            }

            // there is returning value.
            if ((rkey.GetValue(strKeyName) == null))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Makes sure the key path exists and sets the named value to an empty string, replacing
        /// any existing content, which is why callers check IsRegKeyExist first. Returns 0 on
        /// success and 1 for an unknown hive or any exception, such as missing rights.
        /// </summary>
        public static int CreateRegKey(RegOptions_e eType, string strKeyPath, string strKeyName)
        {
            RegistryKey rk = null;
            if (eType == RegOptions_e.Reg_LocalMachine)
            {
                rk = Microsoft.Win32.Registry.LocalMachine;
            }
            else if (eType == RegOptions_e.Reg_ClassRoot)
            {
                rk = Microsoft.Win32.Registry.ClassesRoot;
            }
            else if (eType == RegOptions_e.Reg_CurrentUser)
            {
                rk = Microsoft.Win32.Registry.CurrentUser;
            }
            else if (eType == RegOptions_e.Reg_User)
            {
                rk = Microsoft.Win32.Registry.Users;
            }

            if (rk == null)
            {
                return 1;
            }

            try
            {
                // OpenSubKey returns null when the path is missing, and CreateSubKey then builds
                // every missing level. The key is reopened writable afterwards to set the value.
                if (rk.OpenSubKey(strKeyPath, true) == null)
                {
                    rk.CreateSubKey(strKeyPath);
                }
                rk.OpenSubKey(strKeyPath, true).SetValue(strKeyName, "", Microsoft.Win32.RegistryValueKind.String);
            }
            catch
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Writes a string value under a key that must already exist. Returns 0 when written, 1 for
        /// an unknown hive or a SecurityException, and 2 when the key path is missing; it never
        /// creates the key. Other exceptions, such as UnauthorizedAccessException, reach the
        /// caller.
        /// </summary>
        public static int SetRegKeyValve(RegOptions_e eType, string strKeyPath, string strKeyName, string strValue)
        {
            RegistryKey rk = null;
            if (eType == RegOptions_e.Reg_LocalMachine)
            {
                rk = Microsoft.Win32.Registry.LocalMachine;
            }
            else if (eType == RegOptions_e.Reg_ClassRoot)
            {
                rk = Microsoft.Win32.Registry.ClassesRoot;
            }
            else if (eType == RegOptions_e.Reg_CurrentUser)
            {
                rk = Microsoft.Win32.Registry.CurrentUser;
            }
            else if (eType == RegOptions_e.Reg_User)
            {
                rk = Microsoft.Win32.Registry.Users;
            }

            if (rk == null)
            {
                return 1;
            }

            try
            {
                RegistryKey rkey = rk.OpenSubKey(strKeyPath, true);
                if (rkey == null)
                {
                    return 2;
                }
                // The string overload of SetValue stores a plain string, replacing any earlier
                // value of that name whatever its kind.
                rkey.SetValue(strKeyName, strValue);

            }
            catch (System.Security.SecurityException)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Adds to the shared bookmark map only when the path is new, so a later title for the same
        /// path is ignored. Keys are compared case-sensitively, so paths that differ only in case
        /// become separate entries.
        /// </summary>
        public static void SetBookmarkPathAndTitle(string strPath, string strTitle)
        {
            if (!bookmarkPathAndTitle.ContainsKey(strPath))
            {
                bookmarkPathAndTitle.Add(strPath, strTitle);
            }
        }

        /// <summary>
        /// Parses one entry laid out as "&lt;BMKID&gt;id&lt;BMKTITLE&gt;title&lt;BMKFOLD&gt;path",
        /// using the tag lengths 7, 10 and 9 as offsets. For example,
        /// "&lt;BMKID&gt;4&lt;BMKTITLE&gt;Pipes&lt;BMKFOLD&gt;D:\lib" gives ID "4", title "Pipes"
        /// and path "D:\lib". The tags must appear in that order; otherwise a computed length is
        /// negative and Substring throws.
        /// </summary>
        public static void GetBookmarkDetailsFromBookmarkStr(string bmkStrIn,ref string bmkPath, ref string bmkTitle, ref string bmkID)
        {
            // Null or empty input returns at once and leaves the three ref arguments as they were.
            if (string.IsNullOrEmpty(bmkStrIn))
                return;

            int val = 0;
            int len = 0;

            val = bmkStrIn.IndexOf("<BMKFOLD>");
            // The path runs from just after the folder tag to the end of the entry.
            bmkPath = bmkStrIn.Substring(val + 9);

            val = bmkStrIn.IndexOf("<BMKTITLE>");
            len = (bmkStrIn.IndexOf("<BMKFOLD>") - bmkStrIn.IndexOf("<BMKTITLE>"));

            bmkTitle = bmkStrIn.Substring(val + 10, len - 10);

            val = bmkStrIn.IndexOf("<BMKID>");
            len = (bmkStrIn.IndexOf("<BMKTITLE>") - bmkStrIn.IndexOf("<BMKID>"));

            bmkID = bmkStrIn.Substring(val + 7, len - 7);
        }

        /// <summary>
        /// get all bookmarks from registry
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetAllBookmarkPathDetailsFromRegistery()
        {
            try
            {
                // Returns null when the registry value is absent; otherwise returns the shared
                // static map after merging in each parsed entry. The map is never cleared, so
                // entries read earlier or added by SetBookmarkPathAndTitle remain in it.
                string strRegPath = RoutingFilePathRegKeyName.s_SolidWorksContentManagerFolderPath;
                string strRegFolderName = RoutingFilePathRegKeyName.s_SolidWorksContentManagerFolderName;

                string strBMKFOLD = "<BMKFOLD>";
                string strBMKTITLE = "<BMKTITLE>";
                string strBMKID = "<BMKID>";

                //Check for registery.
                if (!IsRegKeyExist(RegOptions_e.Reg_CurrentUser, strRegPath, strRegFolderName, false))
                {
                    return null;
                }

                // The key is opened read-only, matching the read-only probe above.
                Microsoft.Win32.RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(strRegPath, false);
                if (registryKey != null)
                {
                    string bookmarkStr = registryKey.GetValue(strRegFolderName).ToString();
                    if (!string.IsNullOrEmpty(bookmarkStr))
                    {
                        // Entries are separated by ';'. Only segments containing the folder tag
                        // are parsed; all others are skipped.
                        string[] splitString = bookmarkStr.Split(';');
                        if (splitString.Length != 0)
                        {
                            for (int bookmarkIndex = 0; bookmarkIndex < splitString.Length; bookmarkIndex++)
                            {
                                string bookmarkDetailStr = splitString[bookmarkIndex];
                                if (bookmarkDetailStr.Contains(strBMKFOLD))
                                {
                                    string bmkPath = "";
                                    string bmkTitle = "";
                                    string bmkID = "";

                                    GetBookmarkDetailsFromBookmarkStr(bookmarkDetailStr, ref bmkPath, ref bmkTitle, ref bmkID);

                                    // The first title seen for a path wins, as in
                                    // SetBookmarkPathAndTitle.
                                    if (!bookmarkPathAndTitle.ContainsKey(bmkPath))
                                    {
                                        bookmarkPathAndTitle.Add(bmkPath, bmkTitle);
                                    }
                                }

                            }
                        }
                    }
                }
                return bookmarkPathAndTitle;
            }
            catch (Exception)
            {
                // A malformed entry makes the parser throw, and the catch returns the map with
                // whatever was merged before that entry, so later entries in the same value are
                // not read.
                return bookmarkPathAndTitle;
            }
        }

        /// <summary>
        /// Looks up the bookmark title for a routing library path. Both sides are lowercased before
        /// they are compared, so "D:\Lib" matches a stored "d:\lib". The first match's trimmed
        /// title is written and the loop stops; with no match the ref argument keeps its incoming
        /// value.
        /// </summary>
        public static void CheckBookmarkPathDetailsInRegistery(string inStrRoutingPath, ref string outStrRTLibBookmarkTitle)
        {
            //this method compares the routing library path selected from the dialog with the 
            //registry stored bookmark path values.
            try
            {
                // The return value is not needed because the method fills the same static map that
                // is read below. When the registry value is missing, the map is used as it stands.
                FileApiUtility.GetAllBookmarkPathDetailsFromRegistery();

                //if bookmark values are present then loop through it to check the active routing library path with bookmark paths
                if (bookmarkPathAndTitle.Count > 0)
                {
                    foreach (KeyValuePair<string, string> pathItem in bookmarkPathAndTitle)
                    {
                        if (inStrRoutingPath.ToLower().Equals(pathItem.Key.ToLower()))
                        {
                            outStrRTLibBookmarkTitle = pathItem.Value.Trim();
                            break;
                        }
                    }
                }
            }
            catch
            {
               
            }
        }

        public static string GetRoutingLibraryBookmarkTitleFromRegistry()
        {
            string strRoutingLibraryBkmkTitle = "";
            
            try
            {
                // The probe uses the default writable open of the current-user key. "" is returned
                // when the value is missing or when any step throws.
                if (IsRegKeyExist(RegOptions_e.Reg_CurrentUser, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, RoutingFilePathRegKeyName.s_RoutingLibraryBookmarkTitleKeyName))
                {
                    strRoutingLibraryBkmkTitle = GetRegKeyValve(RegOptions_e.Reg_CurrentUser, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, RoutingFilePathRegKeyName.s_RoutingLibraryBookmarkTitleKeyName);
                }
            }
            catch
            {

            }

            return strRoutingLibraryBkmkTitle;
        }

        /// <summary>
        /// Appends four groups to the caller's list, without clearing it first, in a fixed order:
        /// inch (two spellings), millimeter, centimeter, meter.
        /// convertDecimalValueWithUNITSToCurrentLanguageDecimalValue relies on that order because
        /// it casts the group index to e_UnitType. With otherLang true, each group also gets
        /// English abbreviations after the resource strings.
        /// </summary>
        public static void getCurrentLanguageUnitStrings(List<List<string>> unitsList, bool otherLang = false)
        {
            List<string> unit0 = new List<string>();
            List<string> unit1 = new List<string>();
            List<string> unit2 = new List<string>();
            List<string> unit3 = new List<string>();

            unit0.Add(RTCSResource.CMM_Unit_Inch);
            unit0.Add(RTCSResource.CMM_Unit_In);
            unit1.Add(RTCSResource.CMM_Unit_MM);
            unit2.Add(RTCSResource.CMM_Unit_CM);
            unit3.Add(RTCSResource.CMM_Unit_Meter);
            if (otherLang)
            {
                unit0.Add("inch");
                unit0.Add("in");
                unit1.Add("mm");
                unit2.Add("cm");
                unit3.Add("m");
            }
            unitsList.Add(unit0);
            unitsList.Add(unit1);                            
            unitsList.Add(unit2);                      
            unitsList.Add(unit3);
        }

        /// <summary>
        /// Parses text written in en-US form and rewrites it in the current culture.
        /// NumberStyles.Number allows surrounding whitespace, a sign, a '.' decimal point and ','
        /// group separators. Under a German culture, for example, "1,234.5" parses to 1234.5 and is
        /// returned as "1234,5". Returns false with an empty output when the text does not parse.
        /// </summary>
        public static bool convertDecimalValueToCurrentLanguageDecimalValue(String inputString, out string outputString)
        {
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US", false);
            outputString = string.Empty;
            decimal temp;
            if (decimal.TryParse(inputString.ToString(), System.Globalization.NumberStyles.Number, culture, out temp))
            {
                outputString = temp.ToString();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Normalizes a length typed with or without a unit into the current culture and the
        /// library's current unit, then appends that unit's text. Returns false for text that does
        /// not parse and for negative values.
        /// </summary>
        public static bool convertDecimalValueWithUNITSToCurrentLanguageDecimalValue(String inputString, out string outputString, bool checkingUserInput = false)
        {
            inputString.Trim();
            inputString = inputString.ToLower();
            outputString = "";
            bool result = false;
            e_UnitType inType = e_UnitType.e_Meter;

            string outputValue;
            // A bare number is read as en-US first. With checkingUserInput set, the typed text is
            // kept and only the current unit text is appended, with no conversion. Otherwise the
            // number falls through with inType still meter.
            result = convertDecimalValueToCurrentLanguageDecimalValue(inputString, out outputValue);
            if (result && checkingUserInput)
            {
                LibraryManagerUnit curUnitPtr = LibraryManagerUnit.GetLibraryManagerUnit();
                outputString = inputString + curUnitPtr.GetCurrentUnitText1();
                return true;
            }
            else if(!result)
            {
                bool otherLang = true;
                List<List<string>> unitsList = new List<List<string>>();
                // English spellings are included so that a unit typed in English is recognized
                // whatever the current language.
                getCurrentLanguageUnitStrings(unitsList, otherLang);

                for (int i = 0; i < unitsList.Count; i++)
                {
                    bool breakFlag = false;
                    List<string> inputList = unitsList[i];
                    for (int j = 0; j < inputList.Count; j++)
                    {
                        string unitVal = inputList[j];
                        unitVal = unitVal.ToLower();
                        // Groups are tried in order, so millimeter is tested before meter: for
                        // "25mm" the millimeter group matches and the meter group is never
                        // reached. A match counts only when the unit ends the string; "2in" strips
                        // to "2" with the inch group's index.
                        if (inputString.Contains(unitVal))
                        {
                            int indexOfUnitInString = inputString.IndexOf(unitVal);
                            string newInputString = inputString.Remove(indexOfUnitInString, unitVal.Length);

                            if ((indexOfUnitInString + unitVal.Length) == inputString.Length)
                            {
                                result = convertDecimalValueToCurrentLanguageDecimalValue(newInputString, out outputValue);
                                breakFlag = true;
                                // The cast relies on the e_UnitType values matching the group
                                // order built by getCurrentLanguageUnitStrings.
                                inType = (e_UnitType)i;
                                break;
                            }
                        }
                    }
                    if (breakFlag)
                    {
                        break;
                    }
                }
                for (int i = 0; i < unitsList.Count; i++)
                {
                    unitsList[i].Clear();
                }
                unitsList.Clear();
            }

            if (result)
            {
                double orginalValue = Convert.ToDouble(outputValue);
                if (orginalValue < 0)
                {
                    return false;
                }
                LibraryManagerUnit curUnitPtr = LibraryManagerUnit.GetLibraryManagerUnit();
                e_UnitType unit = curUnitPtr.GetCurrentUnit();
                // Converts from the typed unit to the current unit. Passing the double's text
                // through decimal.Parse with NumberStyles.Any turns exponent form such as "1E-05"
                // into plain digits, "0.00001", before the unit text is appended.
                double convertedValue = SWApiUtility.ConvertTo(orginalValue, inType, unit);
                decimal convertTodecimalValue = decimal.Parse(convertedValue.ToString(), System.Globalization.NumberStyles.Any);
                outputString = convertTodecimalValue.ToString() + curUnitPtr.GetCurrentUnitText1();                
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reverse of convertDecimalValueToCurrentLanguageDecimalValue: parses with the current
        /// culture and formats as en-US with "G". Under a German culture, for example, "1234,5"
        /// becomes "1234.5". Text that does not parse is returned unchanged.
        /// </summary>
        public static string convertDecimalValueToEnglishLanguageDecimalValue(String inputString)
        {
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US", false);
            string outputString = inputString;
            decimal temp;
            if (decimal.TryParse(inputString, out temp))
            {
                outputString = temp.ToString("G", culture);
            }
            return outputString;
        }

        /// <summary>
        /// Strips the current unit text, converts the remaining number to en-US, and appends the
        /// unit again; with current unit text "mm" under a German culture, "12,5mm" gives "12.5mm".
        /// The unit text must be present, because otherwise IndexOf returns -1 and Remove throws.
        /// </summary>
        public static string convertDecimalValueWithUNITSToEnglishLanguageDecimalValue(String inputString)
        {
            LibraryManagerUnit curUnitPtr = LibraryManagerUnit.GetLibraryManagerUnit();
            string unit = curUnitPtr.GetCurrentUnitText1();
            int indexOfUnitInString = inputString.IndexOf(unit);
            string newInputString = inputString.Remove(indexOfUnitInString, unit.Length);
            return convertDecimalValueToEnglishLanguageDecimalValue(newInputString) + unit;
        }

        /// <summary>
        /// Eighteen mass-per-length unit texts: sixteen from resources plus two English literals.
        /// The list order is the order in which the mass converters try units, taking the first
        /// that ends the input.
        /// </summary>
        public static List<string> getMassPerUnitLengthFromResource()
        {
            return new List<String>(){
                RTCSResource.CLIB_Unit_MGPERINCH, RTCSResource.CLIB_Unit_MGPERM, RTCSResource.CLIB_Unit_MGPERMM, RTCSResource.CLIB_Unit_MGPERCM,
                RTCSResource.CLIB_Unit_GPERINCH, RTCSResource.CLIB_Unit_GPERM,RTCSResource.CLIB_Unit_GPERMM, RTCSResource.CLIB_Unit_GPERCM,
                RTCSResource.CLIB_Unit_LBPERINCH, RTCSResource.CLIB_Unit_LBPERM, RTCSResource.CLIB_Unit_LBPERMM, RTCSResource.CLIB_Unit_LBPERCM,
                RTCSResource.CLIB_Unit_KGPERINCH, RTCSResource.CLIB_Unit_KGPERM, RTCSResource.CLIB_Unit_KGPERMM, RTCSResource.CLIB_Unit_KGPERCM,
                "kg/km", "lb/ft"
            };
        }

        /// <summary>
        /// Reformats a mass-per-length value whose unit ends the string, changing only the number's
        /// culture and keeping the unit in lowercase. Without UseForWriting it reads en-US and
        /// writes the current culture; with it, it reads the current culture and writes en-US.
        /// Returns false when no listed unit ends the input.
        /// </summary>
        public static bool convertMassDecimalValueWithUNITSToEnglishLanguageDecimalValue(String inputString, out string outputString, bool UseForWriting = false)
        {
            List<string> units = getMassPerUnitLengthFromResource();
            inputString.Trim();
            inputString = inputString.ToLower();
            outputString = "";
            for (int i = 0; i < units.Count; i++)
            {
                string val = units[i];
                val = val.ToLower();
                if (inputString.Contains(val))
                {
                    int index = inputString.IndexOf(val);
                    // index > 0 requires at least one character before the unit, so a unit text on
                    // its own is rejected.
                    if (index > 0)
                    {
                        string newInputString = inputString.Remove(index, val.Length);

                        // If IndexOf finds the unit anywhere other than at the end, this entry is
                        // skipped and the next one in the list is tried.
                        if ((index + val.Length) == inputString.Length)
                        {
                            if (!UseForWriting)
                            {
                                // If the number does not parse, the loop goes on to the next unit
                                // instead of returning.
                                if (convertDecimalValueToCurrentLanguageDecimalValue(newInputString, out outputString))
                                {
                                    outputString = outputString + val;
                                    units.Clear();
                                    return true;
                                }
                            }
                            else
                            {
                                // The number is not validated on this path: text that does not
                                // parse passes through unchanged, and true is still returned.
                                string value = convertDecimalValueToEnglishLanguageDecimalValue(newInputString);
                                string strCurUnit = LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnitText1();
                                outputString = value + val;
                                units.Clear();
                                return true;
                            }
                        }
                    }
                }
            }
            units.Clear();
            return false;
        }

        /// <summary>
        /// Converts a mass-per-length value from its written length unit to the library's current
        /// length unit and keeps the mass unit text. Unit texts are matched as listed, without
        /// lowercasing, against the lowercased input. Returns "" when nothing matches or the number
        /// does not parse.
        /// </summary>
        public static string convertMassStringCurrentLanguage(String inputString)
        {
            string inputStr = inputString.ToLower();
            inputStr = inputStr.Trim();
            List<string> units = getMassPerUnitLengthFromResource();
            int index = 0;
            string outputString = "";
            for (int j = 0; j < units.Count; j++)
            {
                string val = units[j];
                index = inputStr.IndexOf(val);
                if (index > 0 && ((inputStr.Length - index) == units[j].Length))
                {
                    int lengthOfUnits = units[j].Length;
                    string massValue;
                    // The number is read in en-US form and rewritten in the current culture, which
                    // the double.Parse below also uses.
                    if (convertDecimalValueToCurrentLanguageDecimalValue(inputStr.Remove(index, lengthOfUnits), out massValue))
                    {
                        string[] split = val.Split('/');
                        string strLengthUnit = "";
                        if (split.Length >= 2)
                        {
                            strLengthUnit = split[1];
                            //unit for legth in current language setting
                            LibraryManagerUnit curUnitPtr = LibraryManagerUnit.GetLibraryManagerUnit();
                            e_UnitType curUnit = curUnitPtr.GetCurrentUnit();
                            
                            string curUnitText = curUnitPtr.GetCurrentUnitText1();

                            e_UnitType massLengthUnit = e_UnitType.e_Meter;
                            double massValueInDouble = double.Parse(massValue);
                            // Length unit texts not recognized here leave the unit as meter.
                            if (RTCSResource.CMM_Unit_In.Equals(strLengthUnit))
                            {
                                massLengthUnit = e_UnitType.e_Inch;
                            }
                            else if (RTCSResource.CMM_Unit_MM.Equals(strLengthUnit))
                            {
                                massLengthUnit = e_UnitType.e_Millimeter;
                            }
                            else if (RTCSResource.CMM_Unit_CM.Equals(strLengthUnit))
                            {
                                massLengthUnit = e_UnitType.e_Centimeter;
                            }
                            else if (RTCSResource.CMM_Unit_Meter.Equals(strLengthUnit))
                            {
                                massLengthUnit = e_UnitType.e_Meter;
                            }
                            else if (RTCSResource.CMM_Unit_KM.Equals(strLengthUnit))
                            {
                                // Per-kilometer values are divided by 1000 and then handled as per
                                // meter, so "500kg/km" continues as 0.5.
                                massValueInDouble = massValueInDouble / 1000;
                                massLengthUnit = e_UnitType.e_Meter;
                            }

                            double convertUnit = SWApiUtility.ConvertToMeter(1.0, massLengthUnit);
                            convertUnit = (1 / convertUnit) * massValueInDouble;

                            // Scales from per meter to per current unit: times 0.0254 for inch,
                            // divided by 100 for centimeter, divided by 1000 for millimeter; meter
                            // and any other unit are left alone. For example, 10 per meter becomes
                            // 0.1 per centimeter.
                            switch (curUnit)
                            {
                                case e_UnitType.e_Centimeter:
                                    convertUnit = convertUnit / 100;
                                    break;
                                case e_UnitType.e_Inch:
                                    convertUnit = convertUnit * 0.0254;
                                    break;
                                case e_UnitType.e_Millimeter:
                                    convertUnit = convertUnit / 1000;
                                    break;
                                default:
                                    break;
                            }
                            // The output combines the mass part of the matched unit text with the
                            // current unit text, and the decimal round-trip removes any exponent
                            // notation.
                            outputString = decimal.Parse(convertUnit.ToString(), System.Globalization.NumberStyles.Any).ToString() + split[0] + "/" + curUnitText;
                            break;
                        }
                    }
                }
            }
            units.Clear();

            return outputString;
        }

        /// <summary>
        /// Like convertMassStringCurrentLanguage, but both parts are converted to the target given
        /// in str as "mass/length". str must contain '/', or indexing its second part throws. The
        /// output labels are fixed English abbreviations, not resource texts.
        /// </summary>
        public static string convertMassStringToCurrentComboUnit(string inputString, string str)
        {
            string inputStr = inputString.ToLower();
            inputStr = inputStr.Trim();
            List<string> units = getMassPerUnitLengthFromResource();
            int index = 0;
            string outputString = "";
            for (int j = 0; j < units.Count; j++)
            {
                string val = units[j];
                index = inputStr.IndexOf(val);
                if (index > 0 && ((inputStr.Length - index) == units[j].Length))
                {
                    int lengthOfUnits = units[j].Length;
                    string massValue;
                    if (convertDecimalValueToCurrentLanguageDecimalValue(inputStr.Remove(index, lengthOfUnits), out massValue))
                    {
                        string[] split = val.Split('/');
                        string strMassUnit = "";
                        string strLengthUnit = "";
                        if (split.Length >= 2)
                        {
                            strMassUnit = split[0];
                            strLengthUnit = split[1];

                            LibraryManagerUnit curMassAndLengthUnitPtr = LibraryManagerUnit.GetLibraryManagerUnit();
                            e_UnitType curMassUnit = curMassAndLengthUnitPtr.GetCurrentUnit(); 
                            string[] massAndLengthUnitsArray = str.Split('/');
                            string newMassUnit = massAndLengthUnitsArray[0];
                            string newLengthUnit = massAndLengthUnitsArray[1];

                            e_UnitType massLengthUnit = e_UnitType.e_Meter;
                            e_UnitTypeMass massMassUnit = e_UnitTypeMass.e_Gram;
                            double massValueInDouble = double.Parse(massValue);
                            if (RTCSResource.CMM_Unit_In.Equals(strLengthUnit))
                            {
                                massLengthUnit = e_UnitType.e_Inch;
                            }
                            else if (RTCSResource.CMM_Unit_MM.Equals(strLengthUnit))
                            {
                                massLengthUnit = e_UnitType.e_Millimeter;
                            }
                            else if (RTCSResource.CMM_Unit_CM.Equals(strLengthUnit))
                            {
                                massLengthUnit = e_UnitType.e_Centimeter;
                            }
                            else if (RTCSResource.CMM_Unit_Meter.Equals(strLengthUnit))
                            {
                                massLengthUnit = e_UnitType.e_Meter;
                            }
                            else if (RTCSResource.CMM_Unit_KM.Equals(strLengthUnit))
                            {
                                massValueInDouble = massValueInDouble / 1000;
                                massLengthUnit = e_UnitType.e_Meter;
                            }
                           

                            double convertUnit = SWApiUtility.ConvertToMeter(1.0, massLengthUnit);
                            convertUnit = (1 / convertUnit) * massValueInDouble;

                            // The target length defaults to meter. Only inch, millimeter and
                            // centimeter texts change it, using the same per-meter factors as
                            // convertMassStringCurrentLanguage.
                            string curLengthUnit= "m";
                            if (RTCSResource.CMM_Unit_In.Equals(newLengthUnit))
                            {
                                convertUnit = convertUnit * 0.0254;
                                curLengthUnit = "in";
                            }
                            else if (RTCSResource.CMM_Unit_MM.Equals(newLengthUnit))
                            {
                                convertUnit = convertUnit / 1000;
                                curLengthUnit = "mm";
                            }
                            else if (RTCSResource.CMM_Unit_CM.Equals(newLengthUnit))
                            {
                                convertUnit = convertUnit / 100;
                                curLengthUnit = "cm";
                            }
                          

                            if (RTCSResource.CLIB_Unit_MG.Equals(strMassUnit))
                            {
                                massMassUnit = e_UnitTypeMass.e_Miligram;
                            }
                            else if (RTCSResource.CLIB_Unit_GRAM.Equals(strMassUnit))
                            {
                                massMassUnit = e_UnitTypeMass.e_Gram;
                            }
                            else if (RTCSResource.CLIB_Unit_KG.Equals(strMassUnit))
                            {
                                massMassUnit = e_UnitTypeMass.e_Kilogram;
                            }
                            else if (RTCSResource.CLIB_Unit_LB.Equals(strMassUnit))
                            {
                                massMassUnit = e_UnitTypeMass.e_Pounds;
                            }

                            // The value from ConvertToGram is scaled as grams for the target:
                            // times 1000 for milligram, divided by 1000 for kilogram, divided by
                            // 453.592 grams per pound; any other target stays in grams. For
                            // example, 5000 becomes 5 when kilogram is the target.
                            double convertMassUnit = SWApiUtility.ConvertToGram(convertUnit, massMassUnit);
                            string curMassUnits = "g";
                            if (RTCSResource.CLIB_Unit_MG.Equals(newMassUnit))
                            {
                                convertMassUnit = convertMassUnit * 1000;
                                curMassUnits = "mg";
                            }
                            else if (RTCSResource.CLIB_Unit_KG.Equals(newMassUnit))
                            {
                                convertMassUnit = convertMassUnit / 1000;
                                curMassUnits = "kg";
                            }
                            else if (RTCSResource.CLIB_Unit_LB.Equals(newMassUnit))
                            {
                                convertMassUnit = convertMassUnit / 453.592;
                                curMassUnits = "lb";
                            }

                            outputString = decimal.Parse(convertMassUnit.ToString(), System.Globalization.NumberStyles.Any).ToString() + curMassUnits + "/" + curLengthUnit;
                            break;
                        }
                    }
                }
            }
            units.Clear();

            return outputString;
        }

        /// <summary>
        /// Strips a trailing mass-per-length unit and returns only the number, rewritten from en-US
        /// into the current culture. Returns false when no listed unit ends the input or when the
        /// number does not parse.
        /// </summary>
        public static bool convertMassDecimalValueWithoutUNITSToUnitsIfIndexOfComboIsProvided(String inputString, out string outputString)
        {
            List<string> units = getMassPerUnitLengthFromResource();
            inputString.Trim();
            inputString = inputString.ToLower();
            outputString = "";
            for (int i = 0; i < units.Count; i++)
            {
                string val = units[i];
                val = val.ToLower();
                if (inputString.Contains(val))
                {
                    int index = inputString.IndexOf(val);
                    if (index > 0)
                    {
                        string newInputString = inputString.Remove(index, val.Length);

                        if ((index + val.Length) == inputString.Length)
                        {
                            if (convertDecimalValueToCurrentLanguageDecimalValue(newInputString, out outputString))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            units.Clear();
            return false;
        }
        /// <summary>
        /// Sixteen mass-per-volume unit texts, listed in the order the density converters try them.
        /// </summary>
        public static List<string> getDensityUnitFromResource()
        {
            return new List<String>(){
                RTCSResource.CVLW_Unit_MGINCH3, RTCSResource.CVLW_Unit_MGM3, RTCSResource.CVLW_Unit_MGMM3, RTCSResource.CVLW_Unit_MGCM3,
                RTCSResource.CVLW_Unit_GINCH3, RTCSResource.CVLW_Unit_GM3, RTCSResource.CVLW_Unit_GMM3, RTCSResource.CVLW_Unit_GCM3,
                RTCSResource.CVLW_Unit_LBINCH3, RTCSResource.CVLW_Unit_LBM3, RTCSResource.CVLW_Unit_LBMM3, RTCSResource.CVLW_Unit_LBCM3,
                RTCSResource.CVLW_Unit_KGINCH3, RTCSResource.CVLW_Unit_KGM3, RTCSResource.CVLW_Unit_KGMM3, RTCSResource.CVLW_Unit_KGCM3
            };
        }

        /// <summary>
        /// Density counterpart of convertMassDecimalValueWithUNITSToEnglishLanguageDecimalValue,
        /// with the same rules: the unit must end the input with text before it, only the number's
        /// culture changes, and the writing path returns true without validating the number.
        /// </summary>
        public static bool convertDensityDecimalValueWithUNITSToEnglishLanguageDecimalValue(String inputString, out string outputString, bool UseForWriting = false)
        {
            List<string> units = getDensityUnitFromResource();
            inputString.Trim();
            inputString = inputString.ToLower();
            outputString = "";
            for (int i = 0; i < units.Count; i++)
            {
                string val = units[i];
                val = val.ToLower();
                if (inputString.Contains(val))
                {
                    int index = inputString.IndexOf(val);
                    if (index > 0)
                    {
                        string newInputString = inputString.Remove(index, val.Length);

                        if ((index + val.Length) == inputString.Length)
                        {
                            if (!UseForWriting)
                            {
                                if (convertDecimalValueToCurrentLanguageDecimalValue(newInputString, out outputString))
                                {
                                    outputString = outputString + val;
                                    units.Clear();
                                    return true;
                                }
                            }
                            else
                            {
                                string value = convertDecimalValueToEnglishLanguageDecimalValue(newInputString);
                                string strCurUnit = LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnitText1();
                                outputString = value + val;
                                units.Clear();
                                return true;
                            }
                        }
                    }
                }
            }
            units.Clear();
            return false;
        }

        /// <summary>
        /// With IsStrReading false, only the number changes, from the current culture to en-US, and
        /// the unit is put back unchanged. With IsStrReading true, an en-US number is read and the
        /// volume part is converted to the library's current length unit cubed, keeping the mass
        /// unit. Returns false when no listed unit ends the input.
        /// </summary>
        public static bool convertDensityStringCurrentLanguage(String inputString, out string output, bool IsStrReading = false)
        {
            string inputStr = inputString.ToLower();
            inputStr = inputStr.Trim();
            List<string> units = getDensityUnitFromResource();
            int index = 0;
            output = "";
            for (int j = 0; j < units.Count; j++)
            {
                string val = units[j];
                index = inputStr.IndexOf(val);
                if (index > 0 && ((inputStr.Length - index) == units[j].Length))
                {
                    int lengthOfUnits = units[j].Length;
                    string newInputString = inputStr.Remove(index, lengthOfUnits);
                    string densityValue = "";

                    bool bConvertedToDouble = false;
                    if (IsStrReading)
                    {
                        bConvertedToDouble = convertDecimalValueToCurrentLanguageDecimalValue(newInputString, out densityValue);
                    }
                    else
                    {
                        // A unit text without '/' cannot be rebuilt as mass and volume, so the
                        // next entry is tried.
                        string[] arrUnits = val.Split('/');
                        if (arrUnits.Length < 2)
                        {
                            continue;
                        }

                        output = convertDecimalValueToEnglishLanguageDecimalValue(newInputString);
                        output = output + arrUnits[0] + "/" + arrUnits[1];
                        units.Clear();
                        return true;
                    }

                    if (bConvertedToDouble)
                    {
                        string[] split = val.Split('/');
                        string strLengthUnit = "";
                        string lengthUnitCube = "";

                        if (split.Length >= 2)
                        {
                            lengthUnitCube = split[1];
                            // The volume part must have the form "length^3". Without '^', nothing
                            // is returned for this entry and the loop moves on.
                            string[] splitCube = lengthUnitCube.Split('^');

                            if (splitCube.Length >= 2)
                            {
                                strLengthUnit = splitCube[0];
                                e_UnitType curLengthUnit = LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnit();

                                e_UnitType inLengthUnit = e_UnitType.e_Meter;
                                if (RTCSResource.CMM_Unit_In.Equals(strLengthUnit))
                                {
                                    inLengthUnit = e_UnitType.e_Inch;
                                }
                                else if (RTCSResource.CMM_Unit_MM.Equals(strLengthUnit))
                                {
                                    inLengthUnit = e_UnitType.e_Millimeter;
                                }
                                else if (RTCSResource.CMM_Unit_CM.Equals(strLengthUnit))
                                {
                                    inLengthUnit = e_UnitType.e_Centimeter;
                                }
                                else if (RTCSResource.CMM_Unit_Meter.Equals(strLengthUnit))
                                {
                                    inLengthUnit = e_UnitType.e_Meter;
                                }

                                double densityValueInDouble = double.Parse(densityValue);

                                double convertUnit = SWApiUtility.ConvertToCubicMeter(1.0, inLengthUnit);
                                convertUnit = (1 / convertUnit) * densityValueInDouble;
                                string curLengthUnits = "m^3";
                                // The value is handled as per cubic meter and scaled by the cube
                                // of the length factor: divided by 1,000,000 for cm^3, times
                                // 0.0254 cubed for in^3, divided by 1,000,000,000 for mm^3. For
                                // example, 1000 per m^3 with millimeter current gives 0.000001 per
                                // mm^3. Any other current unit keeps m^3.
                                switch (curLengthUnit)
                                {
                                    case e_UnitType.e_Centimeter:
                                        convertUnit = convertUnit / 1000000;
                                        curLengthUnits = "cm^3";
                                        break;
                                    case e_UnitType.e_Inch:
                                        convertUnit = convertUnit * 0.0254 * 0.0254 * 0.0254;
                                        curLengthUnits = "in^3";
                                        break;
                                    case e_UnitType.e_Millimeter:
                                        convertUnit = convertUnit / 1000000000;
                                        curLengthUnits = "mm^3";
                                        break;
                                }
                                // double.ToString would print that example as "1E-06". Parsing it
                                // into decimal with NumberStyles.Any gives "0.000001" instead.
                                decimal outputDensity = decimal.Parse(convertUnit.ToString(), System.Globalization.NumberStyles.Any);
                                output = outputDensity.ToString() + split[0] + "/" + curLengthUnits;
                                units.Clear();
                                return true;
                            }
                        }
                    }
                }
            }
            units.Clear();
            return false;
        }
        /// <summary>
        /// Like convertDensityStringCurrentLanguage, except that the target mass and volume come
        /// from str as "mass/length^3" rather than from the current settings. str must contain '/',
        /// or indexing its second part throws. The output labels are fixed English abbreviations.
        /// </summary>
        public static bool convertDensityStringToCurrentComboUnit(string inputString, out string output, string str, bool IsStrReading = false)
        {
            string inputStr = inputString.ToLower();
            inputStr = inputStr.Trim();
            List<string> units = getDensityUnitFromResource();
            int index = 0;
            output = "";
            for (int j = 0; j < units.Count; j++)
            {
                string val = units[j];
                index = inputStr.IndexOf(val);
                if (index > 0 && ((inputStr.Length - index) == units[j].Length))
                {
                    int lengthOfUnits = units[j].Length;
                    string newInputString = inputStr.Remove(index, lengthOfUnits);
                    string densityValue = "";

                    bool bConvertedToDouble = false;
                    if (IsStrReading)
                    {
                        bConvertedToDouble = convertDecimalValueToCurrentLanguageDecimalValue(newInputString, out densityValue);
                    }
                    else
                    {
                        string[] arrUnits = val.Split('/');
                        if (arrUnits.Length < 2)
                        {
                            continue;
                        }

                        output = convertDecimalValueToEnglishLanguageDecimalValue(newInputString);
                        output = output + arrUnits[0] + "/" + arrUnits[1];
                        units.Clear();
                        return true;
                    }

                    if (bConvertedToDouble)
                    {
                        string[] split = val.Split('/');
                        string strMassUnit = "";
                        string strLengthUnit = "";
                        string lengthUnitCube = "";

                        if (split.Length >= 2)
                        {
                            strMassUnit = split[0];
                            lengthUnitCube = split[1];

                            string[] splitCube = lengthUnitCube.Split('^');
                            if (splitCube.Length >= 2)
                            {
                                strLengthUnit = splitCube[0];
                                
                                string[] massAndVolumeArrayUnits = str.Split('/');
                                string newMassUnit = massAndVolumeArrayUnits[0];
                                string newVolumeUnits = massAndVolumeArrayUnits[1];
                                string newLengthUnits = (newVolumeUnits.Split('^'))[0];

                                e_UnitType inLengthUnit = e_UnitType.e_Meter;
                                e_UnitTypeMass inMassUnit = e_UnitTypeMass.e_Gram;

                                if (RTCSResource.CMM_Unit_In.Equals(strLengthUnit))
                                {
                                    inLengthUnit = e_UnitType.e_Inch;
                                }
                                else if (RTCSResource.CMM_Unit_MM.Equals(strLengthUnit))
                                {
                                    inLengthUnit = e_UnitType.e_Millimeter;
                                }
                                else if (RTCSResource.CMM_Unit_CM.Equals(strLengthUnit))
                                {
                                    inLengthUnit = e_UnitType.e_Centimeter;
                                }
                                else if (RTCSResource.CMM_Unit_Meter.Equals(strLengthUnit))
                                {
                                    inLengthUnit = e_UnitType.e_Meter;
                                }

                                double densityValueInDouble = double.Parse(densityValue);

                                double convertUnit = SWApiUtility.ConvertToCubicMeter(1.0, inLengthUnit);
                                convertUnit = (1 / convertUnit) * densityValueInDouble;
                                string newLengthUnit = "m";


                                // The target length defaults to meter, and inch, millimeter and
                                // centimeter use the cubed factors; for example, 2,000,000 per
                                // cubic meter becomes 2 per cm^3.
                                if (RTCSResource.CMM_Unit_In.Equals(newLengthUnits))
                                {
                                    convertUnit = convertUnit * 0.0254 * 0.0254 * 0.0254;
                                    newLengthUnit = "in";
                                }
                                else if (RTCSResource.CMM_Unit_MM.Equals(newLengthUnits))
                                {
                                    convertUnit = convertUnit / 1000000000;
                                    newLengthUnit = "mm";
                                }
                                else if (RTCSResource.CMM_Unit_CM.Equals(newLengthUnits))
                                {
                                    convertUnit = convertUnit / 1000000;
                                    newLengthUnit = "cm";
                                }

                                
                                if (RTCSResource.CLIB_Unit_MG.Equals(strMassUnit))
                                {
                                    inMassUnit = e_UnitTypeMass.e_Miligram;
                                }
                                else if (RTCSResource.CLIB_Unit_GRAM.Equals(strMassUnit))
                                {
                                    inMassUnit = e_UnitTypeMass.e_Gram;
                                }
                                else if (RTCSResource.CLIB_Unit_KG.Equals(strMassUnit))
                                {
                                    inMassUnit = e_UnitTypeMass.e_Kilogram;
                                }
                                else if (RTCSResource.CLIB_Unit_LB.Equals(strMassUnit))
                                {
                                    inMassUnit = e_UnitTypeMass.e_Pounds;
                                }

                                // The value from ConvertToGram is then scaled as grams: times 1000
                                // for milligram, divided by 1000 for kilogram, divided by 453.592
                                // for pound; other targets stay in grams.
                                double convertMassUnit = SWApiUtility.ConvertToGram(convertUnit, inMassUnit);
                                string newMassUnits = "g";


                                if (RTCSResource.CLIB_Unit_MG.Equals(newMassUnit))
                                {
                                    convertMassUnit = convertMassUnit * 1000;
                                    newMassUnits = "mg";
                                }
                                else if (RTCSResource.CLIB_Unit_KG.Equals(newMassUnit))
                                {
                                    convertMassUnit = convertMassUnit / 1000;
                                    newMassUnits = "kg";
                                }
                                else if (RTCSResource.CLIB_Unit_LB.Equals(newMassUnit))
                                {
                                    convertMassUnit = convertMassUnit / 453.592;
                                    newMassUnits = "lb";
                                }

                                decimal outputDensity = decimal.Parse(convertMassUnit.ToString(), System.Globalization.NumberStyles.Any);
                                // "^3" is appended here because newLengthUnit holds only the
                                // length abbreviation.
                                output = outputDensity.ToString() + newMassUnits + "/" + newLengthUnit + "^3";
                                units.Clear();
                                return true;
                            }
                        }
                    }
                }
            }
            units.Clear();
            return false;
        }
        //it checks whether user input is right i.e mm or in or m
        public static bool checkUserInputForCorrectUnit(String inputString)
        {
            inputString.Trim();
            inputString = inputString.ToLower();

            List<List<string>> unitsList = new List<List<string>>();
            // Uses only the resource unit texts (otherLang false), so the extra English
            // abbreviations are not tried here. Returns true when the text is a valid en-US
            // number, with or without one of those units at its end.
            getCurrentLanguageUnitStrings(unitsList);
            bool result = false;
            string newInputString = "";
            for (int i = 0; i < unitsList.Count; i++)
            {
                List<string> inputList = unitsList[i];
                for (int j = 0; j < inputList.Count; j++)
                {
                    string unitVal = inputList[j];
                    unitVal = unitVal.ToLower();
                    if (inputString.Contains(unitVal))
                    {
                        int indexOfUnitInString = inputString.IndexOf(unitVal);
                        newInputString = inputString.Remove(indexOfUnitInString, unitVal.Length);

                        // A unit found anywhere other than at the end leaves result false. The
                        // whole input, unit text included, is then parsed below and normally
                        // fails.
                        if ((indexOfUnitInString + unitVal.Length) == inputString.Length)
                        {                            
                            result = true;
                        }
                    }
                    if (result)
                    {
                        break;
                    }
                }
                if (result)
                {
                    break;
                }
            }
            bool bConvert = false;
            string value = "";
            if (result)
            {
                // For example, "12.5mm" passes when "mm" is one of the unit texts, while "12.5
                // xyz" fails because the whole text is parsed as a number.
                bConvert = convertDecimalValueToCurrentLanguageDecimalValue(newInputString, out value);
            }
            else
            {
                bConvert = convertDecimalValueToCurrentLanguageDecimalValue(inputString, out value);
            }
            for (int i = 0; i < unitsList.Count; i++)
            {
                unitsList[i].Clear();
            }
            unitsList.Clear();
            return bConvert;
        }

        /// <summary>
        /// Routing settings cached by setSWRoutingSettings. It is null until that call, or when no
        /// application object was available, and null sends GetRoutingLibraryPath to the registry.
        /// </summary>
        private static IRoutingSettings pSetting = null;
        /// <summary>
        /// Bookmark path-to-title map shared by all callers. Entries are only ever added, never
        /// cleared, and keys are compared case-sensitively.
        /// </summary>
        private static Dictionary<string, string> bookmarkPathAndTitle = new Dictionary<string, string>();

    }
}
