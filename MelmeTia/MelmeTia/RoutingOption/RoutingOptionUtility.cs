/*
 * Reads and writes routing file locations and routing option values, and keeps a small XML record
 * of library locations with timestamps. Each path getter asks the live routing settings first,
 * otherwise falls back to a value stored under a key name, and if the result is empty builds a
 * default from the application's routing root plus a fixed relative file name. Each path setter
 * checks the path, then writes it to both stores. The option getters and setters wrap single
 * toggles, integers or doubles, swallow exceptions and fall back to defaults.
 * GetRoutingSettingData, SetRoutingSettingData and SaveRoutingOptionData move whole
 * RoutingOptionData objects, and SaveRoutingOptionData validates with CheckFileLocation before
 * writing anything. The XML part shares one file, rtlibrarysetting.xml in the temp folder:
 * CreateSettingFile seeds it from the current getters, the Update* methods rewrite one entry's
 * path and timestamp, and the *FromXml methods read a path back.
 */
using System;
using System.Windows;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.IO;
using MelmeTia.Resources;
using MelmeTia.Utility;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.SWRoutingLib;
using SolidWorks.Interop.swconst;

using System.Xml;
using XmlNode = System.Xml.XmlNode;

namespace MelmeTia.RoutingOption
{
	/// <summary>
	/// Static helper class with no instance state; its only field, m_strTimeFormat, is never
	/// reassigned. Each settings accessor calls FileApiUtility.getSWRoutingSettings on every call
	/// instead of caching the object, so a call made while that returns null takes the fallback
	/// branch rather than failing.
	/// </summary>
	public class RoutingOptionUtility
	{
        /// <summary>
        /// Get Routing Electric/Cable/Wire Library Path
        /// </summary>
        /// <param name="strRtFilePath">Output: Routing Electric/Cable/Wire Library Path</param>
        /// <returns>the return value is always zero</returns>
		public static int GetRoutingElecCabeWireLibPath(out string strRtFilePath)
		{
            // The out parameter is assigned first so it is definitely assigned on every path, and
            // so the empty check below starts from a known value.
            strRtFilePath = "";

            // The two sources are alternatives, not merged: whenever a settings object exists its
            // value wins and the stored key value is never read, even if the settings value is
            // empty.
            IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
            if (null != osinfo)
            {
                strRtFilePath = osinfo.GetRoutingUserPreferenceStringValue(Convert.ToInt32(swUserPreferenceRoutingFileLocations_e.swRoutingElecCableWireFolder), false);
            }
            else
            {
                strRtFilePath = MelmeTia.Utility.FileApiUtility.GetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingElecCabeWireLibPathKeyName);
            }

            // An empty result from either source selects the built-in default. For example, if
            // GetDefaultRoutingPathFromApp returns R, the result is R + "\electrical\cable.xml";
            // prefixing strRtFilePath adds nothing because it is empty at this point.
            if (strRtFilePath.Equals(""))
            {
                strRtFilePath = strRtFilePath + MelmeTia.Utility.FileApiUtility.GetDefaultRoutingPathFromApp() + @"\electrical\cable.xml";
            }

            return 0;
		}

        /// <summary>
        /// Get Routing Electric Component Library Path
        /// </summary>
        /// <param name="strRtFilePath">Output: Routing Electric Component Library Path</param>
        /// <returns>the return value is always zero</returns>
        public static int GetRoutingCompLibPath(out string strRtFilePath)
        {
            // Resolves the electrical component library file in the same three steps as
            // GetRoutingElecCabeWireLibPath, and uses the same key name as SetRoutingCompLibPath
            // for its fallback.
            strRtFilePath = "";

            IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
            if (null != osinfo)
            {
                strRtFilePath = osinfo.GetRoutingUserPreferenceStringValue(Convert.ToInt32(swUserPreferenceRoutingFileLocations_e.swRoutingElecComponentFile), false);
            }
            else
            {
                strRtFilePath = MelmeTia.Utility.FileApiUtility.GetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingCompLibPathKeyName);
            }

            // The default lives in the same electrical subfolder as the cable library: root R
            // gives R + "\electrical\components.xml".
            if (strRtFilePath.Equals(""))
            {
                strRtFilePath = strRtFilePath + MelmeTia.Utility.FileApiUtility.GetDefaultRoutingPathFromApp() + @"\electrical\components.xml";
            }

            return 0;
        }

        /// <summary>
        /// Get Routing Route Covering Library Path
        /// </summary>
        /// <param name="strRtFilePath">Output: Routing Route Covering Library Path</param>
        /// <returns>the return value is always zero</returns>
        public static int GetRoutingRouteCoverLibPath(out string strRtFilePath)
        {
            // The fallback reads the pipe covering key, the same key SetRoutingRouteCoverLibPath
            // writes, so the two stay paired even though the method names say "route cover".
            strRtFilePath = "";

            IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
            if (null != osinfo)
            {
                strRtFilePath = osinfo.GetRoutingUserPreferenceStringValue(Convert.ToInt32(swUserPreferenceRoutingFileLocations_e.swRoutingCoveringFile), false);
            }
            else
            {
                strRtFilePath = MelmeTia.Utility.FileApiUtility.GetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingPipeCoveringPathKeyName);
            }

            if (strRtFilePath.Equals(""))
            {
                // Unlike the electrical libraries, this default sits directly under the routing
                // root: R gives R + "\coverings.xml".
                strRtFilePath = strRtFilePath + MelmeTia.Utility.FileApiUtility.GetDefaultRoutingPathFromApp() + @"\coverings.xml";
            }

            return 0;
        }

        /// <summary>
        /// Get Routing Route Tag Library Path
        /// </summary>
        /// <param name="strRtFilePath">Output: Routing Route Tag Library Path</param>
        /// <returns>the return value is always zero</returns>
        public static int GetRoutingRouteTagLibPath(out string strRtFilePath)
        {
            // Resolves the tag schemes file. Its fallback key is s_RoutingTagSchemasPathKeyName,
            // the same key SetRoutingRouteTagLibPath writes.
            strRtFilePath = "";

            IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
            if (null != osinfo)
            {
                strRtFilePath = osinfo.GetRoutingUserPreferenceStringValue(Convert.ToInt32(swUserPreferenceRoutingFileLocations_e.swRoutingTagSchemesFile), false);
            }
            else
            {
                strRtFilePath = MelmeTia.Utility.FileApiUtility.GetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingTagSchemasPathKeyName);
            }

            if (strRtFilePath.Equals(""))
            {
                // The default file name contains a space, so root R gives R + "\tag schemes.xml";
                // callers that split or quote paths must allow for it.
                strRtFilePath = strRtFilePath + MelmeTia.Utility.FileApiUtility.GetDefaultRoutingPathFromApp() + @"\tag schemes.xml";
            }

            return 0;
        }

        /// <summary>
        /// Get Routing Library Path
        /// </summary>
        /// <param name="strRtFilePath">Output: Routing Library Path</param>
        /// <returns>the return value is always zero</returns>
        public static int GetRoutingLibraryPath(out string strRtFilePath)
        {
            // Returns a folder rather than a file. CreateSettingFile treats a ';' in this result
            // as a list separator and keeps only the first entry.
            strRtFilePath = "";

            IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
            if (null != osinfo)
            {
                strRtFilePath = osinfo.GetRoutingUserPreferenceStringValue(Convert.ToInt32(swUserPreferenceRoutingFileLocations_e.swRoutingLibraryFolder), false);
            }            
            else
            {
                strRtFilePath = MelmeTia.Utility.FileApiUtility.GetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingLibraryPathKeyName);
            }

            if (strRtFilePath.Equals(""))
            {
                // An empty result falls back to the bare routing root with nothing appended,
                // unlike the file getters, which append a file name.
                strRtFilePath = MelmeTia.Utility.FileApiUtility.GetDefaultRoutingPathFromApp();
            }

            return 0;
        }

        
        
        /// <summary>
        /// Get Routing Library Default Path
        /// </summary>
        /// <param name="strRtDefaultPath">Output: Routing Library Default Path</param>
        /// <returns>the return value is always zero</returns>
        public static int GetRoutingLibraryDefaultPath(out string strRtDefaultPath)
        {
            // Queries the same library-folder preference as GetRoutingLibraryPath but passes true
            // as the second argument where that method passes false. No stored-key fallback is
            // used, so with no settings object the result is the application default root.
            strRtDefaultPath = "";

            IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
            if (null != osinfo)
            {
                strRtDefaultPath = osinfo.GetRoutingUserPreferenceStringValue(Convert.ToInt32(swUserPreferenceRoutingFileLocations_e.swRoutingLibraryFolder), true);
            }

            if (strRtDefaultPath.Equals(""))
            {
                strRtDefaultPath = MelmeTia.Utility.FileApiUtility.GetDefaultRoutingPathFromApp();
            }

            return 0;
        }


        /// <summary>
        /// Get Routing Assembly Template
        /// </summary>
        /// <param name="strAssemTempPath">Output: Routing Assembly Template</param>
        /// <returns>the return value is always zero</returns>
        public static int GetRoutingAssemblyTemplate(out string strAssemTempPath)
        {
            // Resolution order: live settings (second argument false), else the stored template
            // key, and if still empty, GetRoutingAssemblyDefaultTemplate.
            strAssemTempPath = "";
            IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
            if (null != osinfo)
            {
                strAssemTempPath = osinfo.GetRoutingUserPreferenceStringValue(Convert.ToInt32(swUserPreferenceRoutingFileLocations_e.swRoutingAssemblyTemplate), false);
            } 
            else
            {
                strAssemTempPath = MelmeTia.Utility.FileApiUtility.GetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingAssemblyTemplateKeyName);
            }

            if (strAssemTempPath.Equals(""))
            {
                // The delegate runs its own chain: it queries the settings again with true as the
                // second argument and, if that is empty or unavailable, uses
                // GetDefaultRoutingAssemblyPathFromApp. An empty template therefore passes through
                // up to two more lookups.
                GetRoutingAssemblyDefaultTemplate(out strAssemTempPath);
            }

            return 0;
        }


        /// <summary>
        /// Get Routing Assembly Default Template
        /// </summary>
        /// <param name="strAssemTempPath">Output: Routing Assembly Default Template</param>
        /// <returns>the return value is always zero</returns>
        public static int GetRoutingAssemblyDefaultTemplate(out string strAssemTempPath)
        {
            strAssemTempPath = "";
            IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
            if (null != osinfo)
            {
                strAssemTempPath = osinfo.GetRoutingUserPreferenceStringValue(Convert.ToInt32(swUserPreferenceRoutingFileLocations_e.swRoutingAssemblyTemplate), true);
            }

            if (strAssemTempPath.Equals(""))
            {
                strAssemTempPath = MelmeTia.Utility.FileApiUtility.GetDefaultRoutingAssemblyPathFromApp();
            }

            return 0;
        }


        /// <summary>
        /// Get Routing Standart Tube Library Path
        /// </summary>
        /// <param name="strRtFilePath">Output: Routing Standart Tube Library Path</param>
        /// <returns>the return value is always zero</returns>
        public static int GetRoutingStandartTubePath(out string strRtFilePath)
        {
            // Resolves the standard tube table through the pipe standard size preference, or
            // through the standard tube key when no settings object is available.
            strRtFilePath = "";
            IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
            if (null != osinfo)
            {
                strRtFilePath = osinfo.GetRoutingUserPreferenceStringValue(Convert.ToInt32(swUserPreferenceRoutingFileLocations_e.swRoutingPipeStandardSizeFile), false);
            }
            else
            {
                strRtFilePath = MelmeTia.Utility.FileApiUtility.GetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingStandartTubePathKeyName);
            }

            if (strRtFilePath.Equals(""))
            {
                // The default here is a spreadsheet, not an XML library: root R gives R +
                // "\Standard Tubes.xls".
                strRtFilePath = MelmeTia.Utility.FileApiUtility.GetDefaultRoutingPathFromApp() + @"\Standard Tubes.xls";
            }

            return 0;
        }


        /// <summary>
        /// Get Routing Electrical Covering Library Path
        /// </summary>
        /// <param name="strRtFilePath">Output: Routing Electrical Covering Library Path</param>
        /// <returns>the return value is always zero</returns>
        public static int GetRoutingElectricalCoverLibPath(out string strRtFilePath)
        {
            // Resolves the electrical coverings file. It uses a different preference and key from
            // the route covering getter, so the two covering libraries can point to different
            // files.
            strRtFilePath = "";

            IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
            if (null != osinfo)
            {
                strRtFilePath = osinfo.GetRoutingUserPreferenceStringValue(Convert.ToInt32(swUserPreferenceRoutingFileLocations_e.swRoutingElecCoveringFile), false);
            }
            else
            {
                strRtFilePath = MelmeTia.Utility.FileApiUtility.GetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingElectricalCoverLibPathKeyName);
            }

            if (strRtFilePath.Equals(""))
            {
                // Root R gives R + "\electrical\coverings-electrical.xml", next to the other
                // electrical libraries.
                strRtFilePath = MelmeTia.Utility.FileApiUtility.GetDefaultRoutingPathFromApp() +
                    @"\electrical\coverings-electrical.xml";
            }

            return 0;
        }


        /// <summary>
        /// Get Routing Standard Cable Library Path
        /// </summary>
        /// <param name="strRtFilePath">Output: Routing Standard Cable Library Path</param>
        /// <returns>the return value is always zero</returns>
        public static int GetRoutingStandardCablePath(out string strRtFilePath)
        {
            // Resolves the standard cable size table through the cable sizes preference or the
            // standard cable key.
            strRtFilePath = "";

            IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
            if (null != osinfo)
            {
                strRtFilePath = osinfo.GetRoutingUserPreferenceStringValue(Convert.ToInt32(swUserPreferenceRoutingFileLocations_e.swRoutingCableSizesFile), false);
            }
            else
            {
                strRtFilePath = MelmeTia.Utility.FileApiUtility.GetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingStandardCablePathKeyName);
            }

            if (strRtFilePath.Equals(""))
            {
                // Root R gives R + "\Standard Cables.xls", a spreadsheet file beside the standard
                // tube table.
                strRtFilePath = MelmeTia.Utility.FileApiUtility.GetDefaultRoutingPathFromApp() + @"\Standard Cables.xls";
            }

            return 0;
        }        


        /// <summary>
        /// Get Routing Electrical Interconnects Library Path
        /// </summary>
        /// <param name="strRtFilePath">Output: Routing Electrical Interconnects Library Path</param>
        /// <returns>the return value is always zero</returns>
        public static int GetRoutingInterconnectsLibPath(out string strRtFilePath)
        {
            strRtFilePath = "";

            IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
            if (null != osinfo)
            {
                // The interconnects preference is addressed by the literal 10 rather than an enum
                // member. SetRoutingInterconnectsLibPath uses the same literal, so the two must
                // change together.
                strRtFilePath = osinfo.GetRoutingUserPreferenceStringValue(10, false);
            }
            else
            {
                strRtFilePath = MelmeTia.Utility.FileApiUtility.GetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingInterconnectsLibPathKeyName);
            }

            if (strRtFilePath.Equals(""))
            {
                // Root R gives R + "\electrical\interconnectsandaccessorieslibrary.xml".
                strRtFilePath = strRtFilePath + MelmeTia.Utility.FileApiUtility.GetDefaultRoutingPathFromApp() + @"\electrical\interconnectsandaccessorieslibrary.xml";
            }

            return 0;
        }


        /// <summary>
        /// Set Routing Electric/Cable/Wire Library To New Path
        /// </summary>
        /// <param name="strRtFilePath">Input: New Routing Electric/Cable/Wire Library Path</param>
        /// <returns>the return value is always zero</returns>
        public static int SetRoutingElecCabeWireLibPath(string strRtFilePath)
        {
            // A path that does not name an existing file, including a folder path or an empty
            // string, is dropped silently and still returns 0. The caller cannot tell a rejected
            // path from a stored one.
            if (!File.Exists(strRtFilePath))
            {
                return 0;
            }

            IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
            if (null != osinfo)
            {
                osinfo.SetRoutingUserPreferenceStringValue(Convert.ToInt32(swUserPreferenceRoutingFileLocations_e.swRoutingElecCableWireFolder), strRtFilePath);
            }

            // The key write happens even when the settings object exists, so the getter's
            // key-based fallback stays in step with the live setting.
            FileApiUtility.SetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingElecCabeWireLibPathKeyName, strRtFilePath);

            return 0;
        }


        /// <summary>
        /// Set Routing Electric Component Library To New Path
        /// </summary>
        /// <param name="strRtFilePath">Input: New Routing Electric Component Library Path</param>
        /// <returns>the return value is always zero</returns>
        public static int SetRoutingCompLibPath(string strRtFilePath)
        {
            // Writes the component library to both stores, but only when the file already exists;
            // otherwise nothing changes.
            if (!File.Exists(strRtFilePath))
            {
                return 0;
            }

            IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
            if (null != osinfo)
            {
                osinfo.SetRoutingUserPreferenceStringValue(Convert.ToInt32(swUserPreferenceRoutingFileLocations_e.swRoutingElecComponentFile), strRtFilePath);
            }

            // Keeps the component key in step with the live preference so GetRoutingCompLibPath
            // returns the same file without a settings object.
            FileApiUtility.SetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingCompLibPathKeyName, strRtFilePath);

            return 0;
        }


        /// <summary>
        /// Set Routing Route Covering Library Path To New Path
        /// </summary>
        /// <param name="strRtFilePath">Input: New Routing Route Covering Library Path</param>
        /// <returns>the return value is always zero</returns>
        public static int SetRoutingRouteCoverLibPath(string strRtFilePath)
        {
            // Only an existing file is accepted. It is stored under the covering preference and
            // the pipe covering key, matching GetRoutingRouteCoverLibPath.
            if (!File.Exists(strRtFilePath))
            {
                return 0;
            }

            IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
            if (null != osinfo)
            {
                osinfo.SetRoutingUserPreferenceStringValue(Convert.ToInt32(swUserPreferenceRoutingFileLocations_e.swRoutingCoveringFile), strRtFilePath);
            }

            FileApiUtility.SetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingPipeCoveringPathKeyName, strRtFilePath);

            return 0;
        }


        /// <summary>
        /// Set Routing Route Tag Library Path To New Path
        /// </summary>
        /// <param name="strRtFilePath">Input: New Routing Route Tag Library Path</param>
        /// <returns>the return value is always zero</returns>
        public static int SetRoutingRouteTagLibPath(string strRtFilePath)
        {
            // Only an existing file is accepted, and it is stored under the tag schemes preference
            // and key read by GetRoutingRouteTagLibPath.
            if (!File.Exists(strRtFilePath))
            {
                return 0;
            }

            IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
            if (null != osinfo)
            {
                osinfo.SetRoutingUserPreferenceStringValue(Convert.ToInt32(swUserPreferenceRoutingFileLocations_e.swRoutingTagSchemesFile), strRtFilePath);
            }

            FileApiUtility.SetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingTagSchemasPathKeyName, strRtFilePath);

            return 0;
        }


        /// <summary>
        /// Set Routing Library To New Path
        /// </summary>
        /// <param name="strRtFilePath">Input: New Routing Library Path</param>
        /// <returns>the return value is always zero</returns>
        public static int SetRoutingLibraryPath(string strRtFilePath)
        {
            // The library location is a folder, so this check uses Directory.Exists; a path to a
            // file is rejected here, while the file setters reject folders.
            if (!System.IO.Directory.Exists(strRtFilePath))
            {
                return 0;
            }

            IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
            if (null != osinfo)
            {
                osinfo.SetRoutingUserPreferenceStringValue(Convert.ToInt32(swUserPreferenceRoutingFileLocations_e.swRoutingLibraryFolder), strRtFilePath);
            }
                        
            // Written to the key even when the live preference was set, so both sources agree.
            FileApiUtility.SetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingLibraryPathKeyName, strRtFilePath);

            return 0;
        }


        /// <summary>
        /// Set Routing Assembly Template To New Path
        /// </summary>
        /// <param name="strAssemTempPath">Input: New Routing Assembly Template</param>
        /// <returns>the return value is always zero</returns>
        public static int SetRoutingAssemblyTemplate(string strAssemTempPath)
        {
            // This setter has no existence check, unlike the others: any string, including an
            // empty one, is written to both stores. Writing "" makes GetRoutingAssemblyTemplate
            // fall through to the default template on its next call.
            IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
            if (null != osinfo)
            {
                osinfo.SetRoutingUserPreferenceStringValue(Convert.ToInt32(swUserPreferenceRoutingFileLocations_e.swRoutingAssemblyTemplate), strAssemTempPath);
            }

            FileApiUtility.SetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingAssemblyTemplateKeyName, strAssemTempPath);

            return 0;
        }


        /// <summary>
        /// Set Routing Standart Tube Library To New Path
        /// </summary>
        /// <param name="strRtFilePath">Input: New Routing Standart Tube Library</param>
        /// <returns>the return value is always zero</returns>
        public static int SetRoutingStandartTubePath(string strRtFilePath)
        {
            // Accepts only an existing file and stores it under the pipe standard size preference
            // and the standard tube key.
            if (!File.Exists(strRtFilePath))
            {
                return 0;
            }

            IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
            if (null != osinfo)
            {
                osinfo.SetRoutingUserPreferenceStringValue(Convert.ToInt32(swUserPreferenceRoutingFileLocations_e.swRoutingPipeStandardSizeFile), strRtFilePath);
            }

            FileApiUtility.SetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingStandartTubePathKeyName, strRtFilePath);

            return 0;
        }


        /// <summary>
        /// Set Routing Electrical Covering Library Path To New Path
        /// </summary>
        /// <param name="strRtFilePath">Input: New Routing Electrical Covering Library</param>
        /// <returns>the return value is always zero</returns>
        public static int SetRoutingElectricalCoverLibPath(string strRtFilePath)
        {
            // Accepts only an existing file and stores it as the electrical covering library in
            // both stores.
            if (!File.Exists(strRtFilePath))
            {
                return 0;
            }

            IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
            if (null != osinfo)
            {
                osinfo.SetRoutingUserPreferenceStringValue(Convert.ToInt32(swUserPreferenceRoutingFileLocations_e.swRoutingElecCoveringFile), strRtFilePath);
            }

            FileApiUtility.SetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingElectricalCoverLibPathKeyName, strRtFilePath);

            return 0;
        }


        /// <summary>
        /// Set Routing Standard Cable Library Path To New Path
        /// </summary>
        /// <param name="strRtFilePath">Input: New Routing Standard Cable Library Path</param>
        /// <returns>the return value is always zero</returns>
        public static int SetRoutingStandardCablePath(string strRtFilePath)
        {
            // Accepts only an existing file and stores it as the cable size table in both stores.
            if (!File.Exists(strRtFilePath))
            {
                return 0;
            }

            IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
            if (null != osinfo)
            {
                osinfo.SetRoutingUserPreferenceStringValue(Convert.ToInt32(swUserPreferenceRoutingFileLocations_e.swRoutingCableSizesFile), strRtFilePath);
            }

            FileApiUtility.SetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingStandardCablePathKeyName, strRtFilePath);

            return 0;
        }


        /// <summary>
        /// Set Routing Electrical Interconnects Library To New Path
        /// </summary>
        /// <param name="strRtFilePath">Input: New Routing Electrical Interconnects Library Path</param>
        /// <returns>the return value is always zero</returns>
        public static int SetRoutingInterconnectsLibPath(string strRtFilePath)
        {
            if (!File.Exists(strRtFilePath))
            {
                return 0;
            }

            IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
            if (null != osinfo)
            {
                // Uses the same literal preference index 10 as GetRoutingInterconnectsLibPath; the
                // key write below still runs when the settings object is missing.
                osinfo.SetRoutingUserPreferenceStringValue(10, strRtFilePath);
            }

            FileApiUtility.SetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingInterconnectsLibPathKeyName, strRtFilePath);

            return 0;
        }


        //  Routing Option data get function
        public static bool get_AutoRouteOnDropOfFlangeConnectors()
        {
            // The starting value is what the caller gets when there is no settings object or the
            // call throws. The empty catch therefore turns both cases into false,
            // indistinguishable from the option being off.
            bool bChecked = false;
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    bChecked = osinfo.GetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swAutoRouteFlng));
                }
            }
            catch
            {
            }

            return bChecked;
        }
        /// <summary>
        /// Reads the clip auto-route toggle in the same way; false when unavailable or on any
        /// exception.
        /// </summary>
        public static bool get_AutomaticallyRouteOnDropOfClips()
        {
            bool bChecked = false;
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    bChecked = osinfo.GetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swAutoRouteClip));
                }
            }
            catch
            {
            }

            return bChecked;
        }

        /// <summary>
        /// Reads the default document template toggle; set_AlawaysUseDefaultDocTemplateForRoutes
        /// and the bool overload of this name both write the same toggle.
        /// </summary>
        public static bool get_AlwaysUseDefaultDocumentTemplate()
        {
            bool bChecked = false;
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    bChecked = osinfo.GetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swTemplateDefaultDoc));
                }
            }
            catch
            {
            }

            return bChecked;
        }

        /// <summary>
        /// Reads the sketch fillet toggle; false is also the result when the settings object cannot
        /// be obtained.
        /// </summary>
        public static bool get_AutomaticallyCreateSketchFillets()
        {
            bool bChecked = false;
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    bChecked = osinfo.GetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swFillets));
                }
            }
            catch
            {
            }

            return bChecked;
        }

        /// <summary>
        /// Reads the route stub dimension toggle; exceptions are swallowed so a settings failure
        /// never reaches the dialog code.
        /// </summary>
        public static bool get_AutoAddDimensionToRouteStubs()
        {
            bool bChecked = false;
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    bChecked = osinfo.GetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swRouteStub));
                }
            }
            catch
            {
            }

            return bChecked;
        }

        /// <summary>
        /// Reads the route error checking toggle, returning false on failure.
        /// </summary>
        public static bool get_EnableRouteErrorChecking()
        {
            bool bChecked = false;
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    bChecked = osinfo.GetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swRouteErrorChecking));
                }
            }
            catch
            {
            }

            return bChecked;
        }

        /// <summary>
        /// Reads the error balloon toggle, returning false on failure.
        /// </summary>
        public static bool get_DisplayErrorBalloons()
        {
            bool bChecked = false;
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    bChecked = osinfo.GetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swRouteErrorBalloons));
                }
            }
            catch
            {
            }

            return bChecked;
        }

        /// <summary>
        /// Reads whether coverings are included in the bill of materials; false on failure.
        /// </summary>
        public static bool get_IncludeCoveringsInBOM()
        {
            bool bChecked = false;
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    bChecked = osinfo.GetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swCoveringsInBom));
                }
            }
            catch
            {
            }

            return bChecked;
        }

        /// <summary>
        /// Reads the external assembly save toggle; false on failure.
        /// </summary>
        public static bool get_SaveRouteAssemblyExternally()
        {
            bool bChecked = false;
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    bChecked = osinfo.GetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swAssemblyExt));
                }
            }
            catch
            {
            }

            return bChecked;
        }

        /// <summary>
        /// Reads the external part save toggle; false on failure.
        /// </summary>
        public static bool get_SaveRoutePartsExternally()
        {
            bool bChecked = false;
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    bChecked = osinfo.GetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swPartsExt));
                }
            }
            catch
            {
            }

            return bChecked;
        }

        /// <summary>
        /// Reads the toggle behind swAutoSerialNumber, which this method exposes as automatic
        /// naming; false on failure.
        /// </summary>
        public static bool get_UseAutomaticNamingForRouteParts()
        {
            bool bChecked = false;
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    bChecked = osinfo.GetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swAutoSerialNumber));
                }
            }
            catch
            {
            }

            return bChecked;
        }

        /// <summary>
        /// Reads the triad toggle; false on failure.
        /// </summary>
        public static bool get_UseTriadToPosAndOrientComp()
        {
            bool bChecked = false;
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    bChecked = osinfo.GetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swTriad));
                }
            }
            catch
            {
            }

            return bChecked;
        }

        /// <summary>
        /// Reads the centerline dimension toggle; false on failure.
        /// </summary>
        public static bool get_UseCenterLineDimension()
        {
            bool bChecked = false;
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    bChecked = osinfo.GetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swCenterLineDim));
                }
            }
            catch
            {
            }

            return bChecked;
        }


        /// <summary>
        /// Reads the custom fittings toggle; false on failure.
        /// </summary>
        public static bool get_CreateCustomFittings()
        {
            bool bChecked = false;
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    bChecked = osinfo.GetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swCreateCustomFittings));
                }
            }
            catch
            {
            }

            return bChecked;
        }

        /// <summary>
        /// Reads the toggle behind swCreatePipesOn2PointLines, exposed here as pipes on open line
        /// segments; false on failure.
        /// </summary>
        public static bool get_CreatePipesOnOpenLineSegments()
        {
            bool bChecked = false;
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    bChecked = osinfo.GetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swCreatePipesOn2PointLines));
                }
            }
            catch
            {
            }

            return bChecked;
        }

        public static int get_EnableMinimumBendRadiusCheckForCables()
        {
            // Integer preferences default to 0 here when the settings are unavailable or the call
            // throws.
            int iValue = 0;
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    iValue = osinfo.GetRoutingUserPreferenceIntegerValue((int)(swUserPreferenceRoutingInteger_e.swElectricalCableMBR));
                }
            }
            catch
            {
            }

            return iValue;
        }

        public static int get_EnableMinimumBendRadiusCheckForWires()
        {
            // Returns the integer setting read below, or 0 when the settings are unavailable or
            // the call throws.
            int iValue = 0;
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    iValue = osinfo.GetRoutingUserPreferenceIntegerValue((int)(swUserPreferenceRoutingInteger_e.swElectricalCableMBR));
                }
            }
            catch
            {
            }

            return iValue;
        }

        public static int get_ComponentRotationIncrementDegrees()
        {
            // Unlike the other integer getter, this one falls back to 1 rather than 0 when the
            // settings cannot be read.
            int iValue = 1;
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    iValue = osinfo.GetRoutingUserPreferenceIntegerValue(Convert.ToInt32(swUserPreferenceRoutingInteger_e.swElecDefaultRotationAngleDegrees));
                }
            }
            catch
            {
            }

            return iValue;
        }

        public static double get_TextSizeForConnectionAndRoutePoints()
        {
            // Double getters fall back to 1 when the settings cannot be read, so a caller sees 1
            // rather than 0 for an unavailable text size.
            double dValue = 1;
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    dValue = osinfo.GetRoutingUserPreferenceDoubleValue(Convert.ToInt32(swUserPreferenceRoutingDouble_e.swRouteSettingTextSize));
                }
            }
            catch
            {
            }

            return dValue;
        }

        public static double get_SlackPercentage()
        {
            // Also falls back to 1; GetRoutingSettingData turns this number into text for
            // RoutingOptionData.
            double dValue = 1;
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    dValue = osinfo.GetRoutingUserPreferenceDoubleValue(Convert.ToInt32(swUserPreferenceRoutingDouble_e.swRouteSlackPercentage));
                }
            }
            catch
            {
            }

            return dValue;
        }


        /// <summary>
        /// Fills opData field by field from the individual getters, each fetching the settings
        /// anew. Any single failure only leaves that field at its getter's default, and the method
        /// returns 0 in every case.
        /// </summary>
        public static int GetRoutingSettingData(RoutingOptionData opData)
        {
            opData.bDropFlange = get_AutoRouteOnDropOfFlangeConnectors();
            opData.bDropClip = get_AutomaticallyRouteOnDropOfClips();
            opData.bDefaultDocForRoute = get_AlwaysUseDefaultDocumentTemplate();
            opData.bAutoCreateFillet = get_AutomaticallyCreateSketchFillets();
            opData.bAutoAddDimForStub = get_AutoAddDimensionToRouteStubs();
            opData.bEnableErrCheck = get_EnableRouteErrorChecking();
            opData.bDisplayErrBalloon = get_DisplayErrorBalloons();
            opData.bCoveringInBOM = get_IncludeCoveringsInBOM();
            opData.bSaveAssExt = get_SaveRouteAssemblyExternally();
            opData.bSavePartExt = get_SaveRoutePartsExternally();
            opData.bAutoNameForPart = get_UseAutomaticNamingForRouteParts();
            opData.bUseTriad = get_UseTriadToPosAndOrientComp();
            opData.bUseCenterLineDim = get_UseCenterLineDimension();
            opData.bCreateCustomFitting = get_CreateCustomFittings();
            opData.bCreatePipe = get_CreatePipesOnOpenLineSegments();
            opData.iEnableMBRCable = get_EnableMinimumBendRadiusCheckForCables();
            opData.iEnableMBRWire = get_EnableMinimumBendRadiusCheckForWires();
            opData.iDegreeIncrement = get_ComponentRotationIncrementDegrees();
            opData.dTextSize = get_TextSizeForConnectionAndRoutePoints();
            opData.strSlackPer = get_SlackPercentage().ToString();
            
            return 0;
        }


        /// <summary>
        /// Reads a general application toggle through the SldWorks object instead of the routing
        /// settings. It is not part of GetRoutingSettingData and has its own setter below.
        /// </summary>
        public static bool get_SearchExternalRefeDocFileLocationState()
        {
            bool bChecked = false;
            try
            {
                SldWorks pswApp = SWApiUtility.GetSWAppObject();
                if (null != pswApp)
                {
                    bChecked = pswApp.GetUserPreferenceToggle((int)swUserPreferenceToggle_e.swExternalReferenceSearchLocation);
                }
            }
            catch
            {
            }

            return bChecked;
        }

        //  Routing Option data set function
        public static int SetRoutingSettingData(RoutingOptionData opData)
        {
            // Writes every option in opData through its own setter. Each setter swallows its own
            // exceptions, so one failing write does not stop the rest, and the order differs from
            // GetRoutingSettingData without effect because the setters are independent.
            set_AutoAddDimensionToRouteStubs(opData.bAutoAddDimForStub);
            set_AutomaticallyCreateSketchFillets(opData.bAutoCreateFillet);
            set_AutomaticallyRouteOnDropOfClips(opData.bDropClip);
            set_AutoRouteOnDropOfFlangeConnectors(opData.bDropFlange);         
            set_ComponentRotationIncrementDegrees(opData.iDegreeIncrement);            
            set_CreateCustomFittings(opData.bCreateCustomFitting);
            set_CreatePipesOnOpenLineSegments(opData.bCreatePipe);
            set_DisplayErrorBalloons(opData.bDisplayErrBalloon);
            set_EnableMinimumBendRadiusCheckForCables(opData.iEnableMBRCable);
            set_EnableMinimumBendRadiusCheckForWires(opData.iEnableMBRWire);
            set_EnableRouteErrorChecking(opData.bEnableErrCheck);
            set_IncludeCoveringsInBOM(opData.bCoveringInBOM);
            set_SaveRouteAssemblyExternally(opData.bSaveAssExt);
            set_SaveRoutePartsExternally(opData.bSavePartExt);
            if (string.Empty == opData.strSlackPer)
            {
                opData.strSlackPer = "0";
            }
            set_SlackPercentage(Convert.ToDouble(opData.strSlackPer));
            set_TextSizeForConnectionAndRoutePoints(opData.dTextSize);
            set_UseAutomaticNamingForRouteParts(opData.bAutoNameForPart);
            set_UseTriadToPosAndOrientComp(opData.bUseTriad);
            set_UseCenterLineDimension(opData.bUseCenterLineDim);  
            // Writes the same swTemplateDefaultDoc toggle that
            // get_AlwaysUseDefaultDocumentTemplate reads.
            set_AlawaysUseDefaultDocTemplateForRoutes(opData.bDefaultDocForRoute);

            return 0;
        }
        
        /// <summary>
        /// Setter pattern for every option below: fetch the settings, write only if present, and
        /// swallow any exception, with no result returned to the caller.
        /// </summary>
        public static void set_AutoRouteOnDropOfFlangeConnectors(bool bChecked)
        {
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    osinfo.SetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swAutoRouteFlng), bChecked);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Writes the clip auto-route toggle; silently does nothing without a settings object.
        /// </summary>
        public static void set_AutomaticallyRouteOnDropOfClips(bool bChecked)
        {
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    osinfo.SetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swAutoRouteClip), bChecked);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Despite the get_ prefix, this overload writes: it sets swTemplateDefaultDoc exactly as
        /// set_AlawaysUseDefaultDocTemplateForRoutes does.
        /// </summary>
        public static void get_AlwaysUseDefaultDocumentTemplate(bool bChecked)
        {
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    osinfo.SetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swTemplateDefaultDoc), bChecked);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the sketch fillet toggle; failures are swallowed.
        /// </summary>
        public static void set_AutomaticallyCreateSketchFillets(bool bChecked)
        {
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    osinfo.SetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swFillets), bChecked);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the route stub dimension toggle; failures are swallowed.
        /// </summary>
        public static void set_AutoAddDimensionToRouteStubs(bool bChecked)
        {
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    osinfo.SetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swRouteStub), bChecked);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the route error checking toggle; failures are swallowed.
        /// </summary>
        public static void set_EnableRouteErrorChecking(bool bChecked)
        {
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    osinfo.SetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swRouteErrorChecking), bChecked);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the error balloon toggle; failures are swallowed.
        /// </summary>
        public static void set_DisplayErrorBalloons(bool bChecked)
        {
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    osinfo.SetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swRouteErrorBalloons), bChecked);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the bill-of-materials coverings toggle; failures are swallowed.
        /// </summary>
        public static void set_IncludeCoveringsInBOM(bool bChecked)
        {
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    osinfo.SetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swCoveringsInBom), bChecked);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the external assembly save toggle; failures are swallowed.
        /// </summary>
        public static void set_SaveRouteAssemblyExternally(bool bChecked)
        {
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    osinfo.SetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swAssemblyExt), bChecked);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the external part save toggle; failures are swallowed.
        /// </summary>
        public static void set_SaveRoutePartsExternally(bool bChecked)
        {
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    osinfo.SetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swPartsExt), bChecked);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the swAutoSerialNumber toggle read by get_UseAutomaticNamingForRouteParts.
        /// </summary>
        public static void set_UseAutomaticNamingForRouteParts(bool bChecked)
        {
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    osinfo.SetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swAutoSerialNumber), bChecked);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the triad toggle; failures are swallowed.
        /// </summary>
        public static void set_UseTriadToPosAndOrientComp(bool bChecked)
        {
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    osinfo.SetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swTriad), bChecked);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the centerline dimension toggle; failures are swallowed.
        /// </summary>
        public static void set_UseCenterLineDimension(bool bChecked)
        {
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    osinfo.SetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swCenterLineDim), bChecked);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the custom fittings toggle; failures are swallowed.
        /// </summary>
        public static void set_CreateCustomFittings(bool bChecked)
        {
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    osinfo.SetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swCreateCustomFittings), bChecked);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the swCreatePipesOn2PointLines toggle; failures are swallowed.
        /// </summary>
        public static void set_CreatePipesOnOpenLineSegments(bool bChecked)
        {
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    osinfo.SetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swCreatePipesOn2PointLines), bChecked);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Integer setter; the value is passed through unchanged, with no range check.
        /// </summary>
        public static void set_EnableMinimumBendRadiusCheckForCables(int iMBRCable)
        {
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    osinfo.SetRoutingUserPreferenceIntegerValue((int)(swUserPreferenceRoutingInteger_e.swElectricalCableMBR), iMBRCable);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the integer preference read back by the getter of the same name; the value is not
        /// range-checked.
        /// </summary>
        public static void set_EnableMinimumBendRadiusCheckForWires(int iMBRWire)
        {
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    osinfo.SetRoutingUserPreferenceIntegerValue((int)(swUserPreferenceRoutingInteger_e.swElectricalCableMBR), iMBRWire);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the rotation increment as given; no range check, so 0 or negative values are
        /// passed on unchanged.
        /// </summary>
        public static void set_ComponentRotationIncrementDegrees(int iDegree)
        {
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    osinfo.SetRoutingUserPreferenceIntegerValue(Convert.ToInt32(swUserPreferenceRoutingInteger_e.swElecDefaultRotationAngleDegrees), iDegree);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the text size as given, with no range check.
        /// </summary>
        public static void set_TextSizeForConnectionAndRoutePoints(double dTextSize)
        {
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    osinfo.SetRoutingUserPreferenceDoubleValue(Convert.ToInt32(swUserPreferenceRoutingDouble_e.swRouteSettingTextSize), dTextSize);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Receives the number already parsed by SetRoutingSettingData and writes it unchanged.
        /// </summary>
        public static void set_SlackPercentage(double dSlackPer)
        {
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    osinfo.SetRoutingUserPreferenceDoubleValue(Convert.ToInt32(swUserPreferenceRoutingDouble_e.swRouteSlackPercentage), dSlackPer);
                }
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Writes the default document template toggle, the same preference the bool overload of
        /// get_AlwaysUseDefaultDocumentTemplate writes.
        /// </summary>
        public static void set_AlawaysUseDefaultDocTemplateForRoutes(bool bChecked)
        {
            try
            {
                IRoutingSettings osinfo = FileApiUtility.getSWRoutingSettings();
                if (null != osinfo)
                {
                    osinfo.SetRoutingUserPreferenceToggle(Convert.ToInt32(swUserPreferenceRoutingToggle_e.swTemplateDefaultDoc), bChecked);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Counterpart of get_SearchExternalRefeDocFileLocationState; it writes through the
        /// application object, not the routing settings.
        /// </summary>
        public static void set_SearchExternalRefeDocFileLocationState(bool bChecked)
        {
            try
            {
                SldWorks pswApp = SWApiUtility.GetSWAppObject();
                if (null != pswApp)
                {
                    pswApp.SetUserPreferenceToggle((int)swUserPreferenceToggle_e.swExternalReferenceSearchLocation, bChecked);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks each location in opData, stopping at the first one that does not exist. It shows
        /// a warning box whose text is the loaded resource message followed by the offending path,
        /// then returns false. It returns true only when every checked location exists.
        /// </summary>
        public static bool CheckFileLocation(RoutingOptionData opData)
        {
            const string strMessageCaption = "CMM_MessageBox_Caption";

            // All three resources are loaded up front, even when every path turns out to be valid.
            string strInvalidPath_Folder = RTCSResource.LoadResource("RTOP_InvalidPath_Folder");
            string strInvalidPath_File = RTCSResource.LoadResource("RTOP_InvalidPath_File");
            string strCaption = RTCSResource.LoadResource(strMessageCaption);

            // The routing library must be an existing folder; every other entry checked here must
            // be an existing file.
            if (!System.IO.Directory.Exists(opData.RTLibPath))
            {
                System.Windows.MessageBox.Show(strInvalidPath_Folder + opData.RTLibPath, strCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            // The tube, pipe covering and tag files are checked only when IsRoutingOn returns
            // true. The electrical files below are checked in every case.
            if (true == MelmeTia.Utility.SWApiUtility.IsRoutingOn())
            {
                if (!System.IO.File.Exists(opData.StandTubePath))
                {
                    System.Windows.MessageBox.Show(strInvalidPath_File + opData.StandTubePath, strCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }

                if (!System.IO.File.Exists(opData.PipeCovePath))
                {
                    System.Windows.MessageBox.Show(strInvalidPath_File + opData.PipeCovePath, strCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }

                if (!System.IO.File.Exists(opData.PipeTagPath))
                {
                    System.Windows.MessageBox.Show(strInvalidPath_File + opData.PipeTagPath, strCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
            }

            if (!System.IO.File.Exists(opData.CableWirePath))
            {
                System.Windows.MessageBox.Show(strInvalidPath_File + opData.CableWirePath, strCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            if (!System.IO.File.Exists(opData.ComplibPath))
            {
                System.Windows.MessageBox.Show(strInvalidPath_File + opData.ComplibPath, strCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            } 
            
            if (!System.IO.File.Exists(opData.StandCablePath))
            {
                System.Windows.MessageBox.Show(strInvalidPath_File + opData.StandCablePath, strCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            } 
            
            if (!System.IO.File.Exists(opData.ElecCovePath))
            {
                System.Windows.MessageBox.Show(strInvalidPath_File + opData.ElecCovePath, strCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            if (!System.IO.File.Exists(opData.InterconnectslibPath))
            {
                System.Windows.MessageBox.Show(strInvalidPath_File + opData.InterconnectslibPath, strCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            return true;
        }
       
        /// <summary>
        /// Validation runs before any write, so a single bad path leaves every stored setting
        /// unchanged and returns false.
        /// </summary>
        public static bool SaveRoutingOptionData(RoutingOptionData opData)
        {
            if (!CheckFileLocation(opData))
            {
                return false;
            }

            // Because CheckFileLocation already passed, the existence checks inside these setters
            // normally succeed; the assembly template setter performs no check of its own.
            RoutingOptionUtility.SetRoutingAssemblyTemplate(opData.RTTempPath);
            RoutingOptionUtility.SetRoutingElecCabeWireLibPath(opData.CableWirePath);
            RoutingOptionUtility.SetRoutingCompLibPath(opData.ComplibPath);
            RoutingOptionUtility.SetRoutingElectricalCoverLibPath(opData.ElecCovePath);
            RoutingOptionUtility.SetRoutingLibraryPath(opData.RTLibPath);
            // The bookmark title is stored next to the library path under its own key name,
            // through FileApiUtility rather than the routing settings.
            MelmeTia.Utility.FileApiUtility.SetRoutingLibraryBookmarkTitle(RoutingFilePathRegKeyName.s_RoutingLibraryBookmarkTitleKeyName,
                                                        opData.RTLibConnectedBookmarkTitle);
            RoutingOptionUtility.SetRoutingStandartTubePath(opData.StandTubePath);
            RoutingOptionUtility.SetRoutingRouteCoverLibPath(opData.PipeCovePath);
            RoutingOptionUtility.SetRoutingRouteTagLibPath(opData.PipeTagPath);
            RoutingOptionUtility.SetRoutingStandardCablePath(opData.StandCablePath);
            RoutingOptionUtility.SetRoutingInterconnectsLibPath(opData.InterconnectslibPath);

            
            // Option values are written last, after all locations, and their result is ignored.
            RoutingOptionUtility.SetRoutingSettingData(opData);

            return true;
        }
        

        //  Set routing library path used file save fuction
        private static int CreateSettingFile()
        {
            // Builds the temp settings file from the current getter results. Nothing is saved when
            // the library path comes back empty, so callers must check again whether the file
            // exists afterwards.
            System.Xml.XmlElement root = null;
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();

            //  Set XML version
            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            // The declaration must be appended before the root element for it to be written at the
            // top of the saved document.
            xmlDoc.AppendChild(xmldecl);

            //  Create Root element
            root = xmlDoc.CreateElement("RoutingFileLocation", "http://www.solidworks.com/RoutingFileLocation");
            xmlDoc.AppendChild(root);


            string strOldPath = "";
            GetRoutingLibraryPath(out strOldPath);
            // Only the first folder of a ';'-separated list is recorded. For example, "A;B" is
            // stored as "A".
            if(strOldPath.Contains(";"))
                strOldPath = strOldPath.Split(';')[0];
            // GetRoutingLibraryPath already falls back to the application root, so this branch is
            // skipped only when that root is empty as well.
            if (!strOldPath.Equals(""))
            {
                System.Xml.XmlElement elem = CreateOneElement(xmlDoc, root, "RouteDefaultLib", null, null);
                CreateOneElement(xmlDoc, elem, "path", "value", strOldPath);
                // Timestamps start empty; the Update* methods fill them in later in
                // m_strTimeFormat.
                CreateOneElement(xmlDoc, elem, "timestamp", "value", "");


                string strTemp = "";
                RoutingOptionUtility.GetRoutingAssemblyTemplate(out strTemp);
                System.Xml.XmlElement elemAssemblyTemp = CreateOneElement(xmlDoc, root, "TemplateLibrary", null, null);
                CreateOneElement(xmlDoc, elemAssemblyTemp, "path", "value", strTemp);
                CreateOneElement(xmlDoc, elemAssemblyTemp, "timestamp", "value", "");


                string strCableLib = "";
                RoutingOptionUtility.GetRoutingElecCabeWireLibPath(out strCableLib);
                System.Xml.XmlElement elemCable = CreateOneElement(xmlDoc, root, "CableLib", null, null);
                CreateOneElement(xmlDoc, elemCable, "path", "value", strCableLib);
                CreateOneElement(xmlDoc, elemCable, "timestamp", "value", "");


                string strCompLib = "";
                RoutingOptionUtility.GetRoutingCompLibPath(out strCompLib);
                System.Xml.XmlElement elemCompLib = CreateOneElement(xmlDoc, root, "CompLib", null, null);
                CreateOneElement(xmlDoc, elemCompLib, "path", "value", strCompLib);
                CreateOneElement(xmlDoc, elemCompLib, "timestamp", "value", "");


                string strStandardCable = "";
                RoutingOptionUtility.GetRoutingStandardCablePath(out strStandardCable);
                System.Xml.XmlElement elemStandardCable = CreateOneElement(xmlDoc, root, "StandardCable", null, null);
                CreateOneElement(xmlDoc, elemStandardCable, "path", "value", strStandardCable);
                CreateOneElement(xmlDoc, elemStandardCable, "timestamp", "value", "");


                string strStandardPipeCovering = "";
                RoutingOptionUtility.GetRoutingRouteCoverLibPath(out strStandardPipeCovering);
                System.Xml.XmlElement elemStandarPipeCoveringLib = CreateOneElement(xmlDoc, root, "StandardPipeCovering", null, null);
                CreateOneElement(xmlDoc, elemStandarPipeCoveringLib, "path", "value", strStandardPipeCovering);
                CreateOneElement(xmlDoc, elemStandarPipeCoveringLib, "timestamp", "value", "");


                string strStandardPipeTag = "";
                RoutingOptionUtility.GetRoutingRouteTagLibPath(out strStandardPipeTag);
                System.Xml.XmlElement elemStandarPipeTagLib = CreateOneElement(xmlDoc, root, "StandardPipeTag",  null, null);
                CreateOneElement(xmlDoc, elemStandarPipeTagLib, "path", "value", strStandardPipeTag);
                CreateOneElement(xmlDoc, elemStandarPipeTagLib, "timestamp", "value", "");


                string strStandardTube = "";
                RoutingOptionUtility.GetRoutingStandartTubePath(out strStandardTube);
                System.Xml.XmlElement elemStandardTube = CreateOneElement(xmlDoc, root, "StandardTube", null, null);
                CreateOneElement(xmlDoc, elemStandardTube, "path", "value", strStandardTube);
                CreateOneElement(xmlDoc, elemStandardTube, "timestamp", "value", "");


                string strStandardElecCove = "";
                RoutingOptionUtility.GetRoutingElectricalCoverLibPath(out strStandardElecCove);
                System.Xml.XmlElement elemStandardElecCove = CreateOneElement(xmlDoc, root, "StandardElecCovering", null, null);
                CreateOneElement(xmlDoc, elemStandardElecCove, "path", "value", strStandardElecCove);
                CreateOneElement(xmlDoc, elemStandardElecCove, "timestamp", "value", "");


                string strInterconnectsLib = "";
                RoutingOptionUtility.GetRoutingInterconnectsLibPath(out strInterconnectsLib);
                System.Xml.XmlElement elemInterconnectsLib = CreateOneElement(xmlDoc, root, "InterconnectsLib", null, null);
                CreateOneElement(xmlDoc, elemInterconnectsLib, "path", "value", strInterconnectsLib);
                CreateOneElement(xmlDoc, elemInterconnectsLib, "timestamp", "value", "");


                // Save xml setting file
                string strXmlName = System.IO.Path.GetTempPath() + "rtlibrarysetting.xml";
                // Path.GetTempPath returns a path ending in a separator, so plain concatenation
                // gives a full file name; every Update* method builds the same name.
                xmlDoc.Save(strXmlName);
            }

            return 0;
        }

        private static XmlElement CreateOneElement(XmlDocument xmlDoc, XmlElement xmlParent, string strNodeName, string strAttriName, string strAttriValue)
        {
            // Each child takes its parent's namespace, so the whole tree stays in the root's
            // namespace. Without this, XmlDocument would write xmlns="" on every child element.
            string strNameSpace = xmlParent.NamespaceURI;
            System.Xml.XmlElement oElement = xmlDoc.CreateElement(strNodeName, strNameSpace);
            // Container elements pass a null attribute name and get no attribute; leaf elements
            // get a single "value" attribute.
            if (null != strAttriName)
            {
                oElement.SetAttribute(strAttriName, strAttriValue);
            }

            xmlParent.AppendChild(oElement);

            return oElement;
        }

        /// <summary>
        /// Writes the same layout as CreateSettingFile to a caller-chosen path, taking paths from
        /// opData instead of the getters and filling each timestamp with that path's last write
        /// time. It overwrites any existing file and returns 0.
        /// </summary>
        public static int SaveAsSettingFile(string strFilePath, RoutingOptionData opData)
        {
            System.Xml.XmlElement root = null;
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();

            //  Set XML version
            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmlDoc.AppendChild(xmldecl);

            //  Create Root element
            root = xmlDoc.CreateElement("RoutingFileLocation", "http://www.solidworks.com/RoutingFileLocation");
            xmlDoc.AppendChild(root);

            // HH gives a 24-hour clock, and in .NET custom formats "/" is replaced by the
            // culture's date separator, so the saved text can vary between machines. An afternoon
            // time of 2:05:09 begins "14/05/09" under a "/" culture.
            string strTimeFormat = "HH/mm/ss-dd/MM/yyyy";
            // GetLastWriteTime accepts folders as well as files, and for a path that does not
            // exist it returns a fixed early date rather than throwing, so missing files still get
            // a timestamp.
            DateTime tm = System.IO.File.GetLastWriteTime(opData.RTLibPath);
            string strTime = tm.ToString(strTimeFormat);
            System.Xml.XmlElement elem = CreateOneElement(xmlDoc, root, "RouteDefaultLib", null, null);
            CreateOneElement(xmlDoc, elem, "path", "value", opData.RTLibPath);
            CreateOneElement(xmlDoc, elem, "timestamp", "value", strTime);

            tm = System.IO.File.GetLastWriteTime(opData.RTTempPath);
            strTime = tm.ToString(strTimeFormat);
            System.Xml.XmlElement elemAssemblyTemp = CreateOneElement(xmlDoc, root, "TemplateLibrary", null, null);
            CreateOneElement(xmlDoc, elemAssemblyTemp, "path", "value", opData.RTTempPath);
            CreateOneElement(xmlDoc, elemAssemblyTemp, "timestamp", "value", strTime);

            tm = System.IO.File.GetLastWriteTime(opData.CableWirePath);
            strTime = tm.ToString(strTimeFormat);
            System.Xml.XmlElement elemCable = CreateOneElement(xmlDoc, root, "CableLib", null, null);
            CreateOneElement(xmlDoc, elemCable, "path", "value", opData.CableWirePath);
            CreateOneElement(xmlDoc, elemCable, "timestamp", "value", strTime);

            tm = System.IO.File.GetLastWriteTime(opData.ComplibPath);
            strTime = tm.ToString(strTimeFormat);
            System.Xml.XmlElement elemCompLib = CreateOneElement(xmlDoc, root, "CompLib", null, null);
            CreateOneElement(xmlDoc, elemCompLib, "path", "value", opData.ComplibPath);
            CreateOneElement(xmlDoc, elemCompLib, "timestamp", "value", strTime);

            
            tm = System.IO.File.GetLastWriteTime(opData.StandCablePath);
            strTime = tm.ToString(strTimeFormat);
            System.Xml.XmlElement elemStandardCable = CreateOneElement(xmlDoc, root, "StandardCable", null, null);
            CreateOneElement(xmlDoc, elemStandardCable, "path", "value", opData.StandCablePath);
            CreateOneElement(xmlDoc, elemStandardCable, "timestamp", "value", strTime);
                

            tm = System.IO.File.GetLastWriteTime(opData.PipeCovePath);
            strTime = tm.ToString(strTimeFormat);
            System.Xml.XmlElement elemStandarPipeCoveringLib = CreateOneElement(xmlDoc, root, "StandardPipeCovering", null, null);
            CreateOneElement(xmlDoc, elemStandarPipeCoveringLib, "path", "value", opData.PipeCovePath);
            CreateOneElement(xmlDoc, elemStandarPipeCoveringLib, "timestamp", "value", strTime);
                

            tm = System.IO.File.GetLastWriteTime(opData.PipeTagPath);
            strTime = tm.ToString(strTimeFormat);
            System.Xml.XmlElement elemStandarPipeTagLib = CreateOneElement(xmlDoc, root, "StandardPipeTag", null, null);
            CreateOneElement(xmlDoc, elemStandarPipeTagLib, "path", "value", opData.PipeTagPath);
            CreateOneElement(xmlDoc, elemStandarPipeTagLib, "timestamp", "value", strTime);
                

            tm = System.IO.File.GetLastWriteTime(opData.StandTubePath);
            strTime = tm.ToString(strTimeFormat);
            System.Xml.XmlElement elemStandardTube = CreateOneElement(xmlDoc, root, "StandardTube", null, null);
            CreateOneElement(xmlDoc, elemStandardTube, "path", "value", opData.StandTubePath);
            CreateOneElement(xmlDoc, elemStandardTube, "timestamp", "value", strTime);

            tm = System.IO.File.GetLastWriteTime(opData.ElecCovePath);
            strTime = tm.ToString(strTimeFormat);
            System.Xml.XmlElement elemStandardElecCove = CreateOneElement(xmlDoc, root, "StandardElecCovering", null, null);
            CreateOneElement(xmlDoc, elemStandardElecCove, "path", "value", opData.ElecCovePath);
            CreateOneElement(xmlDoc, elemStandardElecCove, "timestamp", "value", strTime);

            // Save xml setting file
            xmlDoc.Save(strFilePath);

            return 0;
        }
        public static int UpdateRoutingDefaultlibPath(string strPath, DateTime timestamp)
        {
            // Every Update* method edits this same temp file; the file name is repeated in each
            // method and in CreateSettingFile.
            const string XML_File = "rtlibrarysetting.xml";

            // XML File name
            string strXmlName = System.IO.Path.GetTempPath() + XML_File;
            if (!System.IO.File.Exists(strXmlName))
            {
                // Seeds the file from the current settings when it is missing.
                CreateSettingFile();
            }

            XmlDocument xmlDoc = new XmlDocument();      
            // Checked again because CreateSettingFile saves nothing when the library path is
            // empty; in that case this method changes nothing and still returns 0.
            if (System.IO.File.Exists(strXmlName))
            {
                xmlDoc.Load(strXmlName);

                // Takes the first RouteDefaultLib element. The elements carry no prefix, so the
                // tag-name match works even though they sit in the root's namespace.
                XmlNodeList xnodelist = xmlDoc.GetElementsByTagName("RouteDefaultLib")[0].ChildNodes;
                string strTime = timestamp.ToString(m_strTimeFormat);
                for (int i = 0; i < xnodelist.Count; i ++)
                {
                    XmlNode xmlNode = xnodelist[i];
                    if (xmlNode.Name.Equals("path")) 
                    {
                        // A null path leaves the stored path as it is while the timestamp below is
                        // still refreshed. UpdateRoutingDefaultlibPath(null, t) therefore only
                        // restamps the entry.
                        if (null != strPath)
                            xmlNode.Attributes.GetNamedItem("value").Value = strPath;
                    }
                    if (xmlNode.Name.Equals("timestamp"))
                    {
                        xmlNode.Attributes.GetNamedItem("value").Value = strTime;
                    }
                }

                // The whole document is written back over the temp file.
                xmlDoc.Save(strXmlName);
            }

            return 0;
        }
        /// <summary>
        /// Reads from any file the caller names, returning the value of the first "path" child of
        /// the first RouteDefaultLib element, or null when there is no such child.
        /// </summary>
        public static string GetRoutingDefaultlibPathFromXml(string strXmlFile)
        {
            XmlDocument xmlDoc = new XmlDocument();
            if (System.IO.File.Exists(strXmlFile))
            {
                xmlDoc.Load(strXmlFile);
                XmlNodeList xnodelist = xmlDoc.GetElementsByTagName("RouteDefaultLib")[0].ChildNodes;
                for (int i=0; i < xnodelist.Count; i ++)
                {
                    XmlNode xmlNode = xnodelist[i];
                    if (xmlNode.Name.Equals("path"))
                    {
                        return xmlNode.Attributes.GetNamedItem("value").Value;
                    }
                }
            }
            else
            {
                // When the named file is missing, the temp settings file is generated as a side
                // effect and null is returned. The file created is the temp one, not strXmlFile.
                CreateSettingFile();
            }
            return null;
        }

        /// <summary>
        /// Same update flow as UpdateRoutingDefaultlibPath, applied to the TemplateLibrary entry.
        /// </summary>
        public static int UpdateRoutingTemplibPath(string strPath, DateTime timestamp)
        {
            const string XML_File = "rtlibrarysetting.xml";

            // XML File name
            string strXmlName = System.IO.Path.GetTempPath() + XML_File;
            if (!System.IO.File.Exists(strXmlName))
            {
                CreateSettingFile();
            }

            XmlDocument xmlDoc = new XmlDocument();           
            if (System.IO.File.Exists(strXmlName))
            {
                xmlDoc.Load(strXmlName);

                XmlNodeList xnodelist = xmlDoc.GetElementsByTagName("TemplateLibrary")[0].ChildNodes;
                string strTime = timestamp.ToString(m_strTimeFormat);
                for (int i = 0; i < xnodelist.Count; i++)
                {
                    XmlNode xmlNode = xnodelist[i];
                    if (xmlNode.Name.Equals("path"))
                    {
                        // A null path keeps the stored template path and only refreshes its
                        // timestamp.
                        if (null != strPath)
                            xmlNode.Attributes.GetNamedItem("value").Value = strPath;
                    }
                    if (xmlNode.Name.Equals("timestamp"))
                    {
                        xmlNode.Attributes.GetNamedItem("value").Value = strTime;
                    }
                }

                xmlDoc.Save(strXmlName);
            }

            return 0;
        }
        /// <summary>
        /// Returns the TemplateLibrary path from the named file, or null; a missing file triggers
        /// CreateSettingFile on the temp file.
        /// </summary>
        public static string GetRoutingTemplibPathFromXml(string strXmlFile)
        {
            XmlDocument xmlDoc = new XmlDocument();
            if (System.IO.File.Exists(strXmlFile))
            {
                xmlDoc.Load(strXmlFile);
                XmlNodeList xnodelist = xmlDoc.GetElementsByTagName("TemplateLibrary")[0].ChildNodes;
                for (int i = 0; i < xnodelist.Count; i++)
                {
                    XmlNode xmlNode = xnodelist[i];
                    if (xmlNode.Name.Equals("path"))
                    {
                        return xmlNode.Attributes.GetNamedItem("value").Value;
                    }
                }
            }
            else
            {
                CreateSettingFile();
            }
            return null;
        }

        /// <summary>
        /// Cable library variant of the update flow, and the only Update* method that tolerates a
        /// missing entry.
        /// </summary>
        public static int UpdateCableLibPath(string strPath, DateTime timestamp)
        {
            const string XML_File = "rtlibrarysetting.xml";

            // XML File name
            string strXmlName = System.IO.Path.GetTempPath() + XML_File;
            if (!System.IO.File.Exists(strXmlName))
            {
                CreateSettingFile();
            }

            XmlDocument xmlDoc = new XmlDocument();
            if (System.IO.File.Exists(strXmlName))
            {
                xmlDoc.Load(strXmlName);

                XmlNodeList xnodelist = xmlDoc.GetElementsByTagName("CableLib");

                // With no CableLib element, the file is saved back unchanged and 0 is returned, so
                // a file without this entry passes through without error.
                if ((null == xnodelist) || (0 == xnodelist.Count))
                {
                    xmlDoc.Save(strXmlName);
                    return 0;
                }

                xnodelist = xnodelist[0].ChildNodes;

                if (null == xnodelist)
                {
                    xmlDoc.Save(strXmlName);
                    return 0;
                }

                string strTime = timestamp.ToString(m_strTimeFormat);

                for (int i = 0; i < xnodelist.Count; i++)
                {
                    XmlNode xmlNode = xnodelist[i];

                    // Skips null entries before reading their names, as part of this method's
                    // extra guarding.
                    if (null == xmlNode)
                    {
                        continue;
                    }

                    if (xmlNode.Name.Equals("path"))
                    {
                        if (null != strPath)
                            xmlNode.Attributes.GetNamedItem("value").Value = strPath;
                    }
                    if (xmlNode.Name.Equals("timestamp"))
                    {
                        xmlNode.Attributes.GetNamedItem("value").Value = strTime;
                    }
                }

                xmlDoc.Save(strXmlName);
            }

            return 0;
        }
        /// <summary>
        /// Returns the CableLib path from the named file, or null; unlike UpdateCableLibPath, it
        /// indexes the first match directly.
        /// </summary>
        public static string GetCableLibPathFromXml(string strXmlFile)
        {
            XmlDocument xmlDoc = new XmlDocument();
            if (System.IO.File.Exists(strXmlFile))
            {
                xmlDoc.Load(strXmlFile);
                XmlNodeList xnodelist = xmlDoc.GetElementsByTagName("CableLib")[0].ChildNodes;
                for (int i = 0; i < xnodelist.Count; i++)
                {
                    XmlNode xmlNode = xnodelist[i];
                    if (xmlNode.Name.Equals("path"))
                    {
                        return xmlNode.Attributes.GetNamedItem("value").Value;
                    }
                }
            }
            else
            {
                CreateSettingFile();
            }
            return null;
        }

        /// <summary>
        /// Component library variant of the update flow, editing the CompLib entry.
        /// </summary>
        public static int UpdateCompLibPath(string strPath, DateTime timestamp)
        {
            const string XML_File = "rtlibrarysetting.xml";

            // XML File name
            string strXmlName = System.IO.Path.GetTempPath() + XML_File;
            if (!System.IO.File.Exists(strXmlName))
            {
                CreateSettingFile();
            }

            XmlDocument xmlDoc = new XmlDocument();
            if (System.IO.File.Exists(strXmlName))
            {
                xmlDoc.Load(strXmlName);

                XmlNodeList xnodelist = xmlDoc.GetElementsByTagName("CompLib")[0].ChildNodes;
                string strTime = timestamp.ToString(m_strTimeFormat);
                for (int i = 0; i < xnodelist.Count; i++)
                {
                    XmlNode xmlNode = xnodelist[i];
                    if (xmlNode.Name.Equals("path"))
                    {
                        if (null != strPath)
                            xmlNode.Attributes.GetNamedItem("value").Value = strPath;
                    }
                    if (xmlNode.Name.Equals("timestamp"))
                    {
                        xmlNode.Attributes.GetNamedItem("value").Value = strTime;
                    }
                }

                xmlDoc.Save(strXmlName);
            }

            return 0;
        }
        /// <summary>
        /// Returns the CompLib path from the named file, or null.
        /// </summary>
        public static string GetCompLibPathFromXml(string strXmlFile)
        {
            XmlDocument xmlDoc = new XmlDocument();
            if (System.IO.File.Exists(strXmlFile))
            {
                xmlDoc.Load(strXmlFile);
                XmlNodeList xnodelist = xmlDoc.GetElementsByTagName("CompLib")[0].ChildNodes;
                for (int i = 0; i < xnodelist.Count; i++)
                {
                    XmlNode xmlNode = xnodelist[i];
                    if (xmlNode.Name.Equals("path"))
                    {
                        return xmlNode.Attributes.GetNamedItem("value").Value;
                    }
                }
            }
            else
            {
                CreateSettingFile();
            }
            return null;
        }

        /// <summary>
        /// Updates the StandardCable entry's path and timestamp in the temp file.
        /// </summary>
        public static int UpdateStandardCablePath(string strPath, DateTime timestamp)
        {
            const string XML_File = "rtlibrarysetting.xml";

            // XML File name
            string strXmlName = System.IO.Path.GetTempPath() + XML_File;
            if (!System.IO.File.Exists(strXmlName))
            {
                CreateSettingFile();
            }

            XmlDocument xmlDoc = new XmlDocument();
            if (System.IO.File.Exists(strXmlName))
            {
                xmlDoc.Load(strXmlName);

                XmlNodeList xnodelist = xmlDoc.GetElementsByTagName("StandardCable")[0].ChildNodes;
                string strTime = timestamp.ToString(m_strTimeFormat);
                for (int i = 0; i < xnodelist.Count; i++)
                {
                    XmlNode xmlNode = xnodelist[i];
                    if (xmlNode.Name.Equals("path"))
                    {
                        if (null != strPath)
                            xmlNode.Attributes.GetNamedItem("value").Value = strPath;
                    }
                    if (xmlNode.Name.Equals("timestamp"))
                    {
                        xmlNode.Attributes.GetNamedItem("value").Value = strTime;
                    }
                }

                xmlDoc.Save(strXmlName);
            }

            return 0;
        }
        /// <summary>
        /// Returns the StandardCable path from the named file, or null.
        /// </summary>
        public static string GetStandardCablePathFromXml(string strXmlFile)
        {
            XmlDocument xmlDoc = new XmlDocument();
            if (System.IO.File.Exists(strXmlFile))
            {
                xmlDoc.Load(strXmlFile);
                XmlNodeList xnodelist = xmlDoc.GetElementsByTagName("StandardCable")[0].ChildNodes;
                for (int i = 0; i < xnodelist.Count; i++)
                {
                    XmlNode xmlNode = xnodelist[i];
                    if (xmlNode.Name.Equals("path"))
                    {
                        return xmlNode.Attributes.GetNamedItem("value").Value;
                    }
                }
            }
            else
            {
                CreateSettingFile();
            }
            return null;
        }

        /// <summary>
        /// Updates the StandardPipeCovering entry, the value GetRoutingRouteCoverLibPath produced
        /// when the file was seeded.
        /// </summary>
        public static int UpdateStandardPipeCoveringPath(string strPath, DateTime timestamp)
        {
            const string XML_File = "rtlibrarysetting.xml";

            // XML File name
            string strXmlName = System.IO.Path.GetTempPath() + XML_File;
            if (!System.IO.File.Exists(strXmlName))
            {
                CreateSettingFile();
            }

            XmlDocument xmlDoc = new XmlDocument();
            if (System.IO.File.Exists(strXmlName))
            {
                xmlDoc.Load(strXmlName);

                XmlNodeList xnodelist = xmlDoc.GetElementsByTagName("StandardPipeCovering")[0].ChildNodes;
                string strTime = timestamp.ToString(m_strTimeFormat);
                for (int i = 0; i < xnodelist.Count; i++)
                {
                    XmlNode xmlNode = xnodelist[i];
                    if (xmlNode.Name.Equals("path"))
                    {
                        if (null != strPath)
                            xmlNode.Attributes.GetNamedItem("value").Value = strPath;
                    }
                    if (xmlNode.Name.Equals("timestamp"))
                    {
                        xmlNode.Attributes.GetNamedItem("value").Value = strTime;
                    }
                }

                xmlDoc.Save(strXmlName);
            }

            return 0;
        }
        /// <summary>
        /// Returns the StandardPipeCovering path from the named file, or null.
        /// </summary>
        public static string GetStandardPipeCoveringPathFromXml(string strXmlFile)
        {
            XmlDocument xmlDoc = new XmlDocument();
            if (System.IO.File.Exists(strXmlFile))
            {
                xmlDoc.Load(strXmlFile);
                XmlNodeList xnodelist = xmlDoc.GetElementsByTagName("StandardPipeCovering")[0].ChildNodes;
                for (int i = 0; i < xnodelist.Count; i++)
                {
                    XmlNode xmlNode = xnodelist[i];
                    if (xmlNode.Name.Equals("path"))
                    {
                        return xmlNode.Attributes.GetNamedItem("value").Value;
                    }
                }
            }
            else
            {
                CreateSettingFile();
            }
            return null;
        }

        /// <summary>
        /// Updates the StandardPipeTag entry, which holds the tag schemes file.
        /// </summary>
        public static int UpdateStandardPipeTagPath(string strPath, DateTime timestamp)
        {
            const string XML_File = "rtlibrarysetting.xml";

            // XML File name
            string strXmlName = System.IO.Path.GetTempPath() + XML_File;
            if (!System.IO.File.Exists(strXmlName))
            {
                CreateSettingFile();
            }

            XmlDocument xmlDoc = new XmlDocument();
            if (System.IO.File.Exists(strXmlName))
            {
                xmlDoc.Load(strXmlName);

                XmlNodeList xnodelist = xmlDoc.GetElementsByTagName("StandardPipeTag")[0].ChildNodes;
                string strTime = timestamp.ToString(m_strTimeFormat);
                for (int i = 0; i < xnodelist.Count; i++)
                {
                    XmlNode xmlNode = xnodelist[i];
                    if (xmlNode.Name.Equals("path"))
                    {
                        if (null != strPath)
                            xmlNode.Attributes.GetNamedItem("value").Value = strPath;
                    }
                    if (xmlNode.Name.Equals("timestamp"))
                    {
                        xmlNode.Attributes.GetNamedItem("value").Value = strTime;
                    }
                }

                xmlDoc.Save(strXmlName);
            }

            return 0;
        }
        /// <summary>
        /// Returns the StandardPipeTag path from the named file, or null.
        /// </summary>
        public static string GetStandardPipeTagPathFromXml(string strXmlFile)
        {
            XmlDocument xmlDoc = new XmlDocument();
            if (System.IO.File.Exists(strXmlFile))
            {
                xmlDoc.Load(strXmlFile);
                XmlNodeList xnodelist = xmlDoc.GetElementsByTagName("StandardPipeTag")[0].ChildNodes;
                for (int i = 0; i < xnodelist.Count; i++)
                {
                    XmlNode xmlNode = xnodelist[i];
                    if (xmlNode.Name.Equals("path"))
                    {
                        return xmlNode.Attributes.GetNamedItem("value").Value;
                    }
                }
            }
            else
            {
                CreateSettingFile();
            }
            return null;
        }

        /// <summary>
        /// Updates the StandardTube entry, which holds the tube spreadsheet path.
        /// </summary>
        public static int UpdateStandardTubePath(string strPath, DateTime timestamp)
        {
            const string XML_File = "rtlibrarysetting.xml";

            // XML File name
            string strXmlName = System.IO.Path.GetTempPath() + XML_File;
            if (!System.IO.File.Exists(strXmlName))
            {
                CreateSettingFile();
            }

            XmlDocument xmlDoc = new XmlDocument();
            if (System.IO.File.Exists(strXmlName))
            {
                xmlDoc.Load(strXmlName);

                XmlNodeList xnodelist = xmlDoc.GetElementsByTagName("StandardTube")[0].ChildNodes;
                string strTime = timestamp.ToString(m_strTimeFormat);
                for (int i = 0; i < xnodelist.Count; i++)
                {
                    XmlNode xmlNode = xnodelist[i];
                    if (xmlNode.Name.Equals("path"))
                    {
                        if (null != strPath)
                            xmlNode.Attributes.GetNamedItem("value").Value = strPath;
                    }
                    if (xmlNode.Name.Equals("timestamp"))
                    {
                        xmlNode.Attributes.GetNamedItem("value").Value = strTime;
                    }
                }

                xmlDoc.Save(strXmlName);
            }

            return 0;
        }
        /// <summary>
        /// Returns the StandardTube path from the named file, or null.
        /// </summary>
        public static string GetStandardTubePathFromXml(string strXmlFile)
        {
            XmlDocument xmlDoc = new XmlDocument();
            if (System.IO.File.Exists(strXmlFile))
            {
                xmlDoc.Load(strXmlFile);
                XmlNodeList xnodelist = xmlDoc.GetElementsByTagName("StandardTube")[0].ChildNodes;
                for (int i = 0; i < xnodelist.Count; i++)
                {
                    XmlNode xmlNode = xnodelist[i];
                    if (xmlNode.Name.Equals("path"))
                    {
                        return xmlNode.Attributes.GetNamedItem("value").Value;
                    }
                }
            }
            else
            {
                CreateSettingFile();
            }
            return null;
        }
        
        /// <summary>
        /// Updates the StandardElecCovering entry, the electrical coverings file.
        /// </summary>
        public static int UpdateStandardElecCoveringPath(string strPath, DateTime timestamp)
        {
            const string XML_File = "rtlibrarysetting.xml";

            // XML File name
            string strXmlName = System.IO.Path.GetTempPath() + XML_File;
            if (!System.IO.File.Exists(strXmlName))
            {
                CreateSettingFile();
            }

            XmlDocument xmlDoc = new XmlDocument();
            if (System.IO.File.Exists(strXmlName))
            {
                xmlDoc.Load(strXmlName);

                XmlNodeList xnodelist = xmlDoc.GetElementsByTagName("StandardElecCovering")[0].ChildNodes;
                string strTime = timestamp.ToString(m_strTimeFormat);
                for (int i = 0; i < xnodelist.Count; i++)
                {
                    XmlNode xmlNode = xnodelist[i];
                    if (xmlNode.Name.Equals("path"))
                    {
                        if (null != strPath)
                            xmlNode.Attributes.GetNamedItem("value").Value = strPath;
                    }
                    if (xmlNode.Name.Equals("timestamp"))
                    {
                        xmlNode.Attributes.GetNamedItem("value").Value = strTime;
                    }
                }

                xmlDoc.Save(strXmlName);
            }

            return 0;
        }

        /// <summary>
        /// Returns the StandardElecCovering path from the named file, or null; a missing file
        /// triggers CreateSettingFile.
        /// </summary>
        public static string GetStandardElecCoveringPathFromXml(string strXmlFile)
        {
            XmlDocument xmlDoc = new XmlDocument();
            if (System.IO.File.Exists(strXmlFile))
            {
                xmlDoc.Load(strXmlFile);
                XmlNodeList xnodelist = xmlDoc.GetElementsByTagName("StandardElecCovering")[0].ChildNodes;
                for (int i = 0; i < xnodelist.Count; i++)
                {
                    XmlNode xmlNode = xnodelist[i];
                    if (xmlNode.Name.Equals("path"))
                    {
                        return xmlNode.Attributes.GetNamedItem("value").Value;
                    }
                }
            }
            else
            {
                CreateSettingFile();
            }
            return null;
        }
        
        /// <summary>
        /// Timestamp pattern used by every Update* method; SaveAsSettingFile holds its own copy of
        /// the same pattern, so changing one without the other makes the two writers disagree.
        /// </summary>
        private static string m_strTimeFormat = "HH/mm/ss-dd/MM/yyyy";
	}
}
