/*
 * A WPF user control for editing the routing file-location settings. These are the library folder,
 * the assembly template, eight library files derived from that folder, and the library manager
 * unit, all held in one RoutingOptionData object that every handler reads and writes.
 * LoadInitFileLocation fills that object and the boxes from the registered settings. After that,
 * browse buttons, text-changed handlers and the library box's lost-focus handler keep the object
 * in step with the boxes, and UpdateOtherPaths re-derives the eight file paths whenever the folder
 * changes. The same object, together with a set of general route settings, can be written to a
 * keyed text file, read back, or reset to defaults. One more button uploads the library's part and
 * assembly files, either through the application's batch save dialog or by walking the folder and
 * passing the files to a modal progress window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using MelmeTia.Resources;
using MelmeTia.Utility;
using SolidWorks.Interop.sldworks;
using SwProgressbarWin;

namespace MelmeTia.RoutingOption
{
    /// <summary>
    /// Interaction logic for RoutingFileLocations.xaml
    /// </summary>
    public partial class RoutingFileLocations : UserControl
    {
        /// <summary>
        /// Owner window passed to the folder browser dialogs in btnRTlib_Click and set as the owner
        /// of the progress window that AutoStartImport opens.
        /// </summary>
        MainWindow parentWind = null;

        /// <summary>
        /// RoutingOPData object for recording the data.
        /// </summary>
        private RoutingOptionData m_RoutingOPData = null;

        /// <summary>
        /// Builds the XAML tree first and then a fresh RoutingOptionData, so edits land in this
        /// private object until SetRoutingOPData supplies another. Because the data object is
        /// assigned after InitializeComponent, any control event raised during InitializeComponent
        /// still sees m_RoutingOPData as null.
        /// </summary>
        public RoutingFileLocations(MainWindow pwin)
        {
            InitializeComponent();
            parentWind = pwin;
            m_RoutingOPData = new RoutingOptionData();
        }

        /// <summary>
        /// Delegate the Cancel and OK button's click event to MainWindow
        /// </summary>
        public event EventHandler RequestClose;

        /// <summary>
        /// The null check skips raising the event when no handler has subscribed; subscribers get
        /// this control as sender and empty arguments.
        /// </summary>
        private void OnRequestClose()
        {
            if (RequestClose != null)
            {
                RequestClose(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Set the RoutingOptionData for current using.
        /// </summary>
        /// <param name="rtopData"></param>
        public void SetRoutingOPData(RoutingOptionData rtopData)
        {
            // Keeps the caller's instance, not a copy, so every later load, browse, text change
            // and reset in this control writes into that object. Call it before
            // LoadInitFileLocation if the caller's object should receive the loaded values.
            m_RoutingOPData = rtopData;
        }

        #region private functions
        /// <summary>
        /// Load data for initialize the File Locations window.
        /// </summary>
        /// <returns></returns>
        public bool LoadInitFileLocation()
        {
            // Library folder as registered in the routing settings. One trailing backslash is
            // removed so later comparisons and joins see 'C:\Lib' rather than 'C:\Lib\'. An empty
            // result skips the removal because the length check fails at zero.
            string rIniName = "";
            RoutingOptionUtility.GetRoutingLibraryPath(out rIniName);
            int iRIniNameLength = rIniName.Length;
            if (iRIniNameLength - 1 >= 0)
            {
                if (rIniName[iRIniNameLength - 1].Equals('\\'))
                {
                    rIniName = rIniName.Remove(iRIniNameLength - 1);
                }
            }
            // When connected, the box shows a bookmark title instead of the folder path. It tries
            // the title stored for this exact path first and then the general routing-library
            // title. The real path goes into the tooltip and RTLibPath, and the title into
            // RTLibConnectedBookmarkTitle.
            if (SWApiUtility.IsSWConnectedOrUES(false))
            {
                string strBookmarkTitle = "";
                FileApiUtility.CheckBookmarkPathDetailsInRegistery(rIniName, ref strBookmarkTitle);
                if (string.IsNullOrEmpty(strBookmarkTitle))
                {
                    strBookmarkTitle = FileApiUtility.GetRoutingLibraryBookmarkTitleFromRegistry();
                }
                if (!string.IsNullOrEmpty(strBookmarkTitle))
                {
                    txtRTlib.Text = strBookmarkTitle;
                    txtRTlib.ToolTip = rIniName;
                    m_RoutingOPData.RTLibPath = rIniName.Trim();
                    m_RoutingOPData.RTLibConnectedBookmarkTitle = strBookmarkTitle;
                    // When path and title differ ignoring case, the pair is written back so the
                    // registry maps this path to the title now shown. When they are equal, nothing
                    // is written.
                    if (!rIniName.ToLower().Equals(strBookmarkTitle.ToLower()))
                    {
                        FileApiUtility.SetBookmarkPathAndTitle(rIniName, strBookmarkTitle);
                    }
                }
            }
            // Fallback when not connected or when no title was found. Both data fields get the
            // trimmed folder path and the box and tooltip show the path as read, so title and path
            // agree.
            if (string.IsNullOrEmpty(txtRTlib.Text))
            {
                m_RoutingOPData.RTLibPath = rIniName.Trim();
                m_RoutingOPData.RTLibConnectedBookmarkTitle = rIniName.Trim();
                txtRTlib.Text = rIniName;
                txtRTlib.ToolTip = rIniName;
            }

            // The template path is stored trimmed but displayed as read.
            string strAsmTemplate = "";
            RoutingOptionUtility.GetRoutingAssemblyTemplate(out strAsmTemplate);
            m_RoutingOPData.RTTempPath = strAsmTemplate.Trim();
            txtRTTemp.Text = strAsmTemplate;

            // The eight library file paths are derived from the folder before the check below,
            // because CheckAllFilesPath inspects several of those derived fields as well as the
            // folder and template.
            UpdateOtherPaths(rIniName);
            // A false result means the missing-application or missing-add-in warning has already
            // been shown. Unit selection, piping control states and the upload button setup are
            // then skipped.
            if (!CheckAllFilesPath())
            {
                return false;
            }

            // General route settings are read into the same object only when an application object
            // exists; otherwise the object keeps the values it already had.
            if (SWApiUtility.GetSWAppObject() != null)
            {
                RoutingOptionUtility.GetRoutingSettingData(m_RoutingOPData);
            }
            // The unit comes from the library manager, not from the routing settings. Its enum
            // value is used directly as the combo box index, so the enum order and the combo items
            // have to line up.
            m_RoutingOPData.iCurSelUnit = (int)LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnit();
            combUnit.SelectedIndex = m_RoutingOPData.iCurSelUnit;

            // With routing off, the three piping-only entries are emptied and locked along with
            // their browse buttons, while the electrical entries stay editable.
            if (!SWApiUtility.IsRoutingOn())
            {
                txtPipeTag.Text = string.Empty;
                txtPipeCove.Text = string.Empty;
                txtStandTube.Text = string.Empty;

                txtPipeTag.IsEnabled = false;
                txtPipeCove.IsEnabled = false;
                txtStandTube.IsEnabled = false;

                btnPipeCove.IsEnabled = false;
                btnPipeTag.IsEnabled = false;
                btnStandTube.IsEnabled = false;
            }
            // Shows the upload button only when connected, with a localized caption, and leaves it
            // visible but disabled in offline mode. UserControl_Loaded applies the same rule on
            // every load.
            if (SWApiUtility.IsSWConnectedOrUES(false))
            {
                btnLoadToPlatform.Visibility = System.Windows.Visibility.Visible;
                btnLoadToPlatform.IsEnabled = true;
                btnLoadToPlatform.Content = RTCSResource.LoadResource("CMM_Batch_Save_To_3DExperience");
                if (SWApiUtility.IsSWConnectedInOfflineMode())
                {
                    btnLoadToPlatform.IsEnabled = false;
                }
            }
            else
            {
                btnLoadToPlatform.Visibility = System.Windows.Visibility.Hidden;
            }
            // True is also returned when all checked paths are empty but both the application and
            // the add-in were found.
            return true;
        }

        /// <summary>
        /// Get the current file location settings data.
        /// </summary>
        /// <param name="routingFileLocData"></param>
        /// <returns></returns>
        public void GetCurrentFileLocationSettingsData(ref RoutingOptionData routingFileLocData)
        {
            // Copies the ten path fields and the unit index into the caller's existing object; the
            // bookmark title and the general settings are not copied. Nothing happens if either
            // object is null. The reference itself is never reassigned, so the ref modifier has no
            // effect on the caller's variable.
            if (routingFileLocData != null && m_RoutingOPData != null)
            {
                routingFileLocData.RTLibPath = m_RoutingOPData.RTLibPath;
                routingFileLocData.RTTempPath = m_RoutingOPData.RTTempPath;
                routingFileLocData.StandTubePath = m_RoutingOPData.StandTubePath;
                routingFileLocData.PipeCovePath = m_RoutingOPData.PipeCovePath;
                routingFileLocData.PipeTagPath = m_RoutingOPData.PipeTagPath;
                routingFileLocData.CableWirePath = m_RoutingOPData.CableWirePath;
                routingFileLocData.ComplibPath = m_RoutingOPData.ComplibPath;
                routingFileLocData.StandCablePath = m_RoutingOPData.StandCablePath;
                routingFileLocData.ElecCovePath = m_RoutingOPData.ElecCovePath;
                routingFileLocData.InterconnectslibPath = m_RoutingOPData.InterconnectslibPath;
                routingFileLocData.iCurSelUnit = m_RoutingOPData.iCurSelUnit;
            }
        }

        /// <summary>
        /// Reports whether the file locations differ from a snapshot. The ten paths are compared
        /// ignoring case under the invariant culture, and the unit index is compared exactly. For
        /// example, 'C:\LIB' against 'c:\lib' counts as unchanged.
        /// </summary>
        public bool CheckCurrentFileLocationContents(RoutingOptionData orgRoutingOptValues)
        {
            // Any exception during the comparison is swallowed and read as unchanged, so false
            // comes back. Examples are a null path in this control's data or a null snapshot.
            try
            {
                if ((!m_RoutingOPData.RTLibPath.Equals(orgRoutingOptValues.RTLibPath, StringComparison.InvariantCultureIgnoreCase)) ||
                    (!m_RoutingOPData.RTTempPath.Equals(orgRoutingOptValues.RTTempPath, StringComparison.InvariantCultureIgnoreCase)) ||
                    (!m_RoutingOPData.StandTubePath.Equals(orgRoutingOptValues.StandTubePath, StringComparison.InvariantCultureIgnoreCase)) ||
                    (!m_RoutingOPData.PipeCovePath.Equals(orgRoutingOptValues.PipeCovePath, StringComparison.InvariantCultureIgnoreCase)) ||
                    (!m_RoutingOPData.PipeTagPath.Equals(orgRoutingOptValues.PipeTagPath, StringComparison.InvariantCultureIgnoreCase)) ||
                    (!m_RoutingOPData.CableWirePath.Equals(orgRoutingOptValues.CableWirePath, StringComparison.InvariantCultureIgnoreCase)) ||
                    (!m_RoutingOPData.ComplibPath.Equals(orgRoutingOptValues.ComplibPath, StringComparison.InvariantCultureIgnoreCase)) ||
                    (!m_RoutingOPData.StandCablePath.Equals(orgRoutingOptValues.StandCablePath, StringComparison.InvariantCultureIgnoreCase)) ||
                    (!m_RoutingOPData.ElecCovePath.Equals(orgRoutingOptValues.ElecCovePath, StringComparison.InvariantCultureIgnoreCase)) ||
                    (!m_RoutingOPData.InterconnectslibPath.Equals(orgRoutingOptValues.InterconnectslibPath, StringComparison.InvariantCultureIgnoreCase)) ||
                    (m_RoutingOPData.iCurSelUnit != orgRoutingOptValues.iCurSelUnit))
                {
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Warns only when all six checked fields are null or empty: library, template, standard
        /// cable, standard tube, tag and covering paths. The message names the first failing cause,
        /// checked in order: no application object, then the routing add-in not loaded. If all six
        /// are empty but both checks pass, the result stays true.
        /// </summary>
        private bool CheckAllFilesPath()
        {
            bool result = true;
            if (m_RoutingOPData.RTLibPath == null || "" == m_RoutingOPData.RTLibPath)
            {
                if (m_RoutingOPData.RTTempPath == null || "" == m_RoutingOPData.RTTempPath)
                {
                    if (m_RoutingOPData.StandCablePath == null || "" == m_RoutingOPData.StandCablePath)
                    {
                        if (m_RoutingOPData.StandTubePath == null || "" == m_RoutingOPData.StandTubePath)
                        {
                            if (m_RoutingOPData.PipeTagPath == null || "" == m_RoutingOPData.PipeTagPath)
                            {
                                if (m_RoutingOPData.PipeCovePath == null || "" == m_RoutingOPData.PipeCovePath)
                                {
                                    if (SWApiUtility.GetSWAppObject() == null)
                                    {
                                        string strMessage = RTCSResource.LoadResource("CMM_RoutingLibPath_NotFindSolidworks");
                                        string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                                        MessageBox.Show(strMessage, strCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                                        result = false;
                                    }
                                    else if (!SWApiUtility.IsRoutingAddinLoaded_New())
                                    {
                                        string strMessage = RTCSResource.LoadResource("CMM_RoutingLibPath_NotFindAddin");
                                        string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                                        MessageBox.Show(strMessage, strCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                                        result = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Looks for the standard library file's name under the current folder and returns it
        /// relative to that folder, starting with a backslash. It returns an empty string when an
        /// input is empty, the standard path has no file name, or the file is absent. Example:
        /// folder 'C:\Lib', standard path 'D:\Std\cable.xml' and the electrical flag give
        /// 'C:\Lib\electrical\cable.xml'; if that file exists, the result is
        /// '\electrical\cable.xml'.
        /// </summary>
        private string GetLibrayFilePath(string currentRTLibFolderPath, string standardRTLibFilePath, bool includeElectricalFolder = false)
        {
            string libraryFullFilePath = "";
            if (string.IsNullOrEmpty(currentRTLibFolderPath) || string.IsNullOrEmpty(standardRTLibFilePath))
            {
                return "";
            }

            string libraryFileName = Path.GetFileName(standardRTLibFilePath);
            if (string.IsNullOrEmpty(libraryFileName))
            {
                return "";
            }
            if (includeElectricalFolder)
            {
                libraryFileName = "electrical\\" + libraryFileName;
            }

            // A separator is added only when the folder lacks a trailing one, so 'C:\Lib' and
            // 'C:\Lib\' both produce a single backslash before the file name.
            if (currentRTLibFolderPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                libraryFullFilePath = currentRTLibFolderPath + libraryFileName;
            }
            else
            {
                libraryFullFilePath = currentRTLibFolderPath + Path.DirectorySeparatorChar.ToString() + libraryFileName;
            }
            // The existence test runs on disk on every call. A same-named file missing under the
            // folder yields an empty string, which makes UpdateOtherPaths fall back to the
            // registered full path.
            if (File.Exists(libraryFullFilePath))
            {
                libraryFileName = Path.DirectorySeparatorChar.ToString() + libraryFileName;
                return libraryFileName;
            }
            return "";
        }

        /// <summary>
        /// Update all other paths according to the manin RTLibPath.
        /// </summary>
        private void UpdateOtherPaths(string strRoutingPath, bool updateRoutingOPData = true)
        {
            // One trailing separator is removed because the relative paths returned below start
            // with a backslash. Otherwise 'C:\Lib\' plus '\cable.xml' would produce a doubled
            // separator.
            if (strRoutingPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                strRoutingPath = strRoutingPath.Remove(strRoutingPath.LastIndexOf(Path.DirectorySeparatorChar));
            }

            //StandTubePath
            string fullPath = "";
            // Each of the eight blocks follows one pattern. It reads the registered full path and
            // looks for the same file name under the library folder. On success it shows the
            // relative path, with the joined full path as tooltip; on failure it puts the
            // registered path in the tooltip and leaves the box text as it was. With
            // updateRoutingOPData false only the controls change, which txtRTlib_TextChanged uses
            // to preview a folder before it is committed.
            RoutingOptionUtility.GetRoutingStandartTubePath(out fullPath);
            string relativePath = GetLibrayFilePath(strRoutingPath, fullPath);
            if (!string.IsNullOrEmpty(relativePath))
            {
                if (updateRoutingOPData)
                {
                    // Example: folder 'C:\Lib' and relative '\Standard Tubes.xls' store
                    // 'C:\Lib\Standard Tubes.xls'.
                    m_RoutingOPData.StandTubePath = strRoutingPath + relativePath;
                }
                txtStandTube.Text = relativePath;
                txtStandTube.ToolTip = strRoutingPath + relativePath;
            }
            else
            {
                if(updateRoutingOPData)
                {
                    // The fallback keeps the registered path unchanged, so a library file located
                    // outside the folder is preserved.
                    m_RoutingOPData.StandTubePath = fullPath;
                }
                txtStandTube.ToolTip = fullPath;
            }

            //PipeCovePath
            RoutingOptionUtility.GetRoutingRouteCoverLibPath(out fullPath);
            // Pipe covering file, looked up directly in the library folder like the standard tube
            // file.
            relativePath = GetLibrayFilePath(strRoutingPath, fullPath);
            if (!string.IsNullOrEmpty(relativePath))
            {
                if (updateRoutingOPData)
                {
                    m_RoutingOPData.PipeCovePath = strRoutingPath + relativePath;
                }
                txtPipeCove.Text = relativePath;
                txtPipeCove.ToolTip = strRoutingPath + relativePath;
            }
            else
            {
                if (updateRoutingOPData)
                {
                    m_RoutingOPData.PipeCovePath = fullPath;
                }
                txtPipeCove.ToolTip = fullPath;
            }

            //PipeTagPath
            RoutingOptionUtility.GetRoutingRouteTagLibPath(out fullPath);
            // Tag scheme file, also looked up directly in the library folder.
            relativePath = GetLibrayFilePath(strRoutingPath, fullPath);
            if (!string.IsNullOrEmpty(relativePath))
            {
                if (updateRoutingOPData)
                {
                    m_RoutingOPData.PipeTagPath = strRoutingPath + relativePath;
                }
                txtPipeTag.Text = relativePath;
                txtPipeTag.ToolTip = strRoutingPath + relativePath;
            }
            else
            {
                if(updateRoutingOPData)
                {
                    m_RoutingOPData.PipeTagPath = fullPath;
                }
                txtPipeTag.ToolTip = fullPath;
            }

            //StandCablePath
            RoutingOptionUtility.GetRoutingStandardCablePath(out fullPath);
            // Standard cable file is the last of the four entries found directly in the library
            // folder.
            relativePath = GetLibrayFilePath(strRoutingPath, fullPath);
            if (!string.IsNullOrEmpty(relativePath))
            {
                if (updateRoutingOPData)
                {
                    m_RoutingOPData.StandCablePath = strRoutingPath + relativePath;
                }
                txtStandCable.Text = relativePath;
                txtStandCable.ToolTip = strRoutingPath + relativePath;
            }
            else
            {
                if (updateRoutingOPData)
                {
                    m_RoutingOPData.StandCablePath = fullPath;
                }
                txtStandCable.ToolTip = fullPath;
            }

            //ComplibPath
            RoutingOptionUtility.GetRoutingCompLibPath(out fullPath);
            // The last four libraries are looked up in the folder's electrical subfolder, so their
            // text reads like '\electrical\components.xml'. The first four sit directly in the
            // folder.
            relativePath = GetLibrayFilePath(strRoutingPath, fullPath, true);
            if (!string.IsNullOrEmpty(relativePath))
            {
                if (updateRoutingOPData)
                {
                    m_RoutingOPData.ComplibPath = strRoutingPath + relativePath;
                }
                txtComplib.Text = relativePath;
                txtComplib.ToolTip = strRoutingPath + relativePath;
            }
            else
            {
                if(updateRoutingOPData)
                {
                    m_RoutingOPData.ComplibPath = fullPath;
                }
                txtComplib.ToolTip = fullPath;
            }

            //CableWirePath
            RoutingOptionUtility.GetRoutingElecCabeWireLibPath(out fullPath);
            relativePath = GetLibrayFilePath(strRoutingPath, fullPath, true);
            if (!string.IsNullOrEmpty(relativePath))
            {
                if(updateRoutingOPData)
                {
                    m_RoutingOPData.CableWirePath = strRoutingPath + relativePath;
                }
                txtCableWire.Text = relativePath;
                txtCableWire.ToolTip = strRoutingPath + relativePath;
            }
            else
            {
                if (updateRoutingOPData)
                {
                    m_RoutingOPData.CableWirePath = fullPath;
                }
                txtCableWire.ToolTip = fullPath;
            }

            //ElecCovePath
            RoutingOptionUtility.GetRoutingElectricalCoverLibPath(out fullPath);
            relativePath = GetLibrayFilePath(strRoutingPath, fullPath, true);
            if (!string.IsNullOrEmpty(relativePath))
            {
                if (updateRoutingOPData)
                {
                    m_RoutingOPData.ElecCovePath = strRoutingPath + relativePath;
                }
                txtElecCove.Text = relativePath;
                txtElecCove.ToolTip = strRoutingPath + relativePath;
            }
            else
            {
                if (updateRoutingOPData)
                {
                    m_RoutingOPData.ElecCovePath = fullPath;
                }
                txtElecCove.ToolTip = fullPath;
            }

            //InterconnectslibPath
            RoutingOptionUtility.GetRoutingInterconnectsLibPath(out fullPath);
            // When the library folder is empty, as txtRTlib_TextChanged passes for a wrong path,
            // every lookup returns an empty string and all eight entries fall back to their
            // registered paths.
            relativePath = GetLibrayFilePath(strRoutingPath, fullPath, true);
            if (!string.IsNullOrEmpty(relativePath))
            {
                if (updateRoutingOPData)
                {
                    m_RoutingOPData.InterconnectslibPath = strRoutingPath + relativePath;
                }
                txtInterconnectslib.Text = relativePath;
                txtInterconnectslib.ToolTip = strRoutingPath + relativePath;
            }
            else
            {
                if(updateRoutingOPData)
                {
                    m_RoutingOPData.InterconnectslibPath = fullPath;
                }
                txtInterconnectslib.ToolTip = fullPath;
            }
        }

        /// <summary>
        /// Load default other paths based on the current routing library path.
        /// </summary>
        private void LoadDefaultOtherPath()
        {
            // Rebuilds the eight file paths from fixed default file names under the library folder
            // instead of from the registered settings. An empty folder leaves every field and box
            // as it is.
            string strRoutingPath = m_RoutingOPData.RTLibPath;
            if (strRoutingPath.Equals(""))
            {
                return;
            }

            string strPathTmp = "";
            // The three piping files are reset only when routing is on; otherwise their fields and
            // boxes keep their current values.
            if (SWApiUtility.IsRoutingOn())
            {
                //StandTubePath
                strPathTmp = System.IO.Path.Combine(GetPrePathString(strRoutingPath), "Standard Tubes.xls");
                // GetPrePathString strips one trailing backslash and Path.Combine inserts exactly
                // one, so 'C:\Lib\' gives 'C:\Lib\Standard Tubes.xls'. The box shows the same file
                // relative to the folder.
                m_RoutingOPData.StandTubePath = strPathTmp;
                txtStandTube.ToolTip = strPathTmp;
                txtStandTube.Text = "\\Standard Tubes.xls";

                //PipeCovePath
                strPathTmp = System.IO.Path.Combine(GetPrePathString(strRoutingPath), "coverings.xml");
                m_RoutingOPData.PipeCovePath = strPathTmp;
                txtPipeCove.ToolTip = strPathTmp;
                txtPipeCove.Text = "\\coverings.xml";

                //PipeTagPath
                strPathTmp = System.IO.Path.Combine(GetPrePathString(strRoutingPath), "tag schemes.xml");
                m_RoutingOPData.PipeTagPath = strPathTmp;
                txtPipeTag.ToolTip = strPathTmp;
                txtPipeTag.Text = "\\tag schemes.xml";
            }

            //StandCablePath
            strPathTmp = System.IO.Path.Combine(GetPrePathString(strRoutingPath), "Standard Cables.xls");
            // The electrical entries below pass 'electrical\...' as the second argument. It does
            // not start with a backslash, so Path.Combine appends it beneath the folder instead of
            // replacing it.
            m_RoutingOPData.StandCablePath = strPathTmp;
            txtStandCable.ToolTip = strPathTmp;
            txtStandCable.Text = "\\Standard Cables.xls";

            //ComplibPath
            strPathTmp = System.IO.Path.Combine(GetPrePathString(strRoutingPath), "electrical\\components.xml");
            m_RoutingOPData.ComplibPath = strPathTmp;
            txtComplib.ToolTip = strPathTmp;
            txtComplib.Text = "\\electrical\\components.xml";

            //CableWirePath
            strPathTmp = System.IO.Path.Combine(GetPrePathString(strRoutingPath), "electrical\\cable.xml");
            m_RoutingOPData.CableWirePath = strPathTmp;
            txtCableWire.ToolTip = strPathTmp;
            txtCableWire.Text = "\\electrical\\cable.xml";

            //ElecCovePath
            strPathTmp = System.IO.Path.Combine(GetPrePathString(strRoutingPath), "electrical\\coverings-electrical.xml");
            m_RoutingOPData.ElecCovePath = strPathTmp;
            txtElecCove.ToolTip = strPathTmp;
            txtElecCove.Text = "\\electrical\\coverings-electrical.xml";

            //InterconnectslibPath
            strPathTmp = System.IO.Path.Combine(GetPrePathString(strRoutingPath), "electrical\\interconnectsandaccessorieslibrary.xml");
            m_RoutingOPData.InterconnectslibPath = strPathTmp;
            txtInterconnectslib.ToolTip = strPathTmp;
            txtInterconnectslib.Text = "\\electrical\\interconnectsandaccessorieslibrary.xml";
        }

        /// <summary>
        /// Update Rout Settings Path based on RoutingLibraryPath.
        /// </summary>
        private void UpdateAllPath()
        {
            // Re-derives the eight file paths from the trimmed folder and writes them into the
            // data object. An empty or null folder only shows the invalid-path warning.
            if (m_RoutingOPData.RTLibPath != null && m_RoutingOPData.RTLibPath.Length > 0)
            {
                UpdateOtherPaths(m_RoutingOPData.RTLibPath.Trim(), true);
            }
            else
            {
                string strMessage = RTCSResource.LoadResource("CMM_RoutingLibPath_Invalid");
                string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(strMessage, strCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Trims and removes one trailing backslash: ' C:\Lib\ ' becomes 'C:\Lib'. Only one is
        /// removed, so 'C:\Lib\\' becomes 'C:\Lib\'.
        /// </summary>
        private string GetPrePathString(string pathString)
        {
            pathString = pathString.Trim();
            int iNameLength = pathString.Length;
            if (iNameLength > 0)
            {
                if (pathString[iNameLength - 1].Equals('\\'))
                {
                    pathString = pathString.Remove(iNameLength - 1);
                }
            }
            return pathString;
        }

        /// <summary>
        /// Trims and removes one leading backslash, turning '\electrical\cable.xml' into
        /// 'electrical\cable.xml'. This matters because Path.Combine returns its second argument
        /// alone when that argument is rooted, so '\cable.xml' would drop the library folder.
        /// </summary>
        private string GetLastPathString(string pathString)
        {
            pathString = pathString.Trim();
            if (pathString.Length > 0)
            {
                if (pathString[0].Equals('\\'))
                {
                    pathString = pathString.Remove(0, 1);
                }
            }
            return pathString;
        }

        /// <summary>
        /// Tests whether childPath is a leading, case-insensitive prefix of parentPath, comparing
        /// backslash-separated segments at the same positions. Empty child segments from leading,
        /// doubled or trailing backslashes match anything. Callers pass the picked or typed file
        /// path as parentPath and the library folder as childPath.
        /// </summary>
        private bool IsSubPath(string parentPath, string childPath)
        {
            bool result = true;

            string[] parentDirs = parentPath.Split('\\');
            string[] childDirs = childPath.Split('\\');
            List<string> lstParentDirs = new List<string>();
            List<string> lstChildDirs = new List<string>();
            foreach (string dir in parentDirs)
            {
                lstParentDirs.Add(dir.ToLower());
            }
            foreach (string dir in childDirs)
            {
                lstChildDirs.Add(dir.ToLower());
            }

            // A child with more segments cannot be a prefix. This early return also keeps the
            // index below the parent's segment count in the loop that follows.
            if (lstChildDirs.Count > lstParentDirs.Count)
            {
                return false;
            }

            // Example: parent 'C:\Lib\a.xml' splits into c:, lib, a.xml, and child 'C:\Lib\'
            // splits into c:, lib and an empty segment. The first two match and the empty one is
            // skipped, so the result is true. A child of '' splits into one empty segment and is
            // true for any parent.
            int index = 0;
            foreach (string str in lstChildDirs)
            {
                if (str.Equals(""))
                {
                    ++index;
                    continue;
                }
                if (!lstParentDirs[index].Equals(str))
                {
                    result = false;
                    break;
                }
                ++index;
            }
            return result;
        }

        /// <summary>
        /// Strips the library folder from the front of a path when IsSubPath finds the folder is
        /// its prefix, keeping the leading backslash: 'C:\Lib\a.xml' with folder 'C:\Lib' gives
        /// '\a.xml'. Otherwise the full path is returned unchanged. The removal counts RTLibPath's
        /// characters, so it relies on the prefix having the same length in both strings.
        /// </summary>
        private string GetRelativePath(string fullPath)
        {
            string relativeRTPath = fullPath;
            if (IsSubPath(fullPath, m_RoutingOPData.RTLibPath))
            {
                relativeRTPath = fullPath.Remove(0, m_RoutingOPData.RTLibPath.Length);
            }
            return relativeRTPath;
        }

        /// <summary>
        /// Default general route settings applied by the reset button. They are written to the data
        /// object only; no control in this view shows them.
        /// </summary>
        private void LoadDefaultSettings()
        {
            m_RoutingOPData.bCreateCustomFitting = true;
            m_RoutingOPData.bCreatePipe = true;
            m_RoutingOPData.bAutoCreateFillet = true;
            m_RoutingOPData.bDropFlange = true;
            m_RoutingOPData.bDropClip = true;
            m_RoutingOPData.iEnableMBRCable = 2;
            m_RoutingOPData.iEnableMBRWire = 2;
            m_RoutingOPData.bAutoAddDimForStub = false;
            m_RoutingOPData.bAutoNameForPart = false;
            m_RoutingOPData.bDefaultDocForRoute = false;
            m_RoutingOPData.iDegreeIncrement = 15;
            m_RoutingOPData.strSlackPer = "0";
            m_RoutingOPData.dTextSize = 7.0;
            m_RoutingOPData.bSaveAssExt = true;
            m_RoutingOPData.bSavePartExt = false;
            m_RoutingOPData.bCoveringInBOM = true;
            m_RoutingOPData.bEnableErrCheck = true;
            m_RoutingOPData.bDisplayErrBalloon = true;
            m_RoutingOPData.bUseTriad = false;
            m_RoutingOPData.bUseCenterLineDim = false;
        }

        /// <summary>
        /// Load route settings.
        /// </summary>
        /// <param name="strSelPath"></param>
        private void LoadRoutingOptionData(string strSelPath)
        {
            // Reads a file in the format SaveRoutingOptionData writes, as UTF-8, and tests every
            // line against every key. Line order does not matter, section headers and unknown
            // lines are ignored, and a key repeated later in the file overwrites the earlier
            // value.
            string[] lines = File.ReadAllLines(strSelPath, Encoding.UTF8);
            for (int i = 0; i < lines.Length; ++i)
            {
                // The value is cut at the key length minus one, which lands on the key's trailing
                // space when the line begins with the key; Trim then drops that space. Example:
                // 'Cable library = C:\Lib\electrical\cable.xml' yields
                // 'C:\Lib\electrical\cable.xml'.
                string patternToken = "Cable library = ";
                if (lines[i].Contains(patternToken))
                {
                    m_RoutingOPData.CableWirePath = lines[i].Substring(patternToken.Length - 1).Trim();
                }

                patternToken = "Route default library = ";
                if (lines[i].Contains(patternToken))
                {
                    // The library folder goes to both the data object and the box.
                    m_RoutingOPData.RTLibPath = lines[i].Substring(patternToken.Length - 1).Trim();
                    txtRTlib.Text = lines[i].Substring(patternToken.Length - 1).Trim();
                }

                patternToken = "Template library = ";
                if (lines[i].Contains(patternToken))
                {
                    // The template is written only to its box; RTTempPath is not set in this
                    // method.
                    txtRTTemp.Text = lines[i].Substring(patternToken.Length - 1).Trim();
                }

                patternToken = "Component library = ";
                if (lines[i].Contains(patternToken))
                {
                    m_RoutingOPData.ComplibPath = lines[i].Substring(patternToken.Length - 1).Trim();
                }

                patternToken = "Standard tube file = ";
                if (lines[i].Contains(patternToken))
                {
                    m_RoutingOPData.StandTubePath = lines[i].Substring(patternToken.Length - 1).Trim();
                }

                patternToken = "Standard cable file = ";
                if (lines[i].Contains(patternToken))
                {
                    m_RoutingOPData.StandCablePath = lines[i].Substring(patternToken.Length - 1).Trim();
                }

                patternToken = "Standard piping or tubing covering library file = ";
                if (lines[i].Contains(patternToken))
                {
                    m_RoutingOPData.PipeCovePath = lines[i].Substring(patternToken.Length - 1).Trim();
                }

                patternToken = "Standard piping tag schemes library file = ";
                if (lines[i].Contains(patternToken))
                {
                    m_RoutingOPData.PipeTagPath = lines[i].Substring(patternToken.Length - 1).Trim();
                }

                patternToken = "Standard electrical covering library file = ";
                if (lines[i].Contains(patternToken))
                {
                    m_RoutingOPData.ElecCovePath = lines[i].Substring(patternToken.Length - 1).Trim();
                }

                patternToken = "InterconnectsAndAccessories library = ";
                if (lines[i].Contains(patternToken))
                {
                    m_RoutingOPData.InterconnectslibPath = lines[i].Substring(patternToken.Length - 1).Trim();
                }

                patternToken = "Custom fitting = ";
                if (lines[i].Contains(patternToken))
                {
                    string strValue = lines[i].Substring(patternToken.Length - 1).Trim();
                    // Flags are true only for the exact text '1'. Any other value, including
                    // 'true' or an empty value, reads as false.
                    m_RoutingOPData.bCreateCustomFitting = strValue.Equals("1") ? true : false;
                }

                patternToken = "Pipes on open segments = ";
                if (lines[i].Contains(patternToken))
                {
                    string strValue = lines[i].Substring(patternToken.Length - 1).Trim();
                    m_RoutingOPData.bCreatePipe = strValue.Equals("1") ? true : false;
                }

                patternToken = "Auto sketch fillet = ";
                if (lines[i].Contains(patternToken))
                {
                    string strValue = lines[i].Substring(patternToken.Length - 1).Trim();
                    m_RoutingOPData.bAutoCreateFillet = strValue.Equals("1") ? true : false;
                }

                patternToken = "Auto route on drop of flanges = ";
                if (lines[i].Contains(patternToken))
                {
                    string strValue = lines[i].Substring(patternToken.Length - 1).Trim();
                    m_RoutingOPData.bDropFlange = strValue.Equals("1") ? true : false;
                }

                patternToken = "Auto route on drop of clips = ";
                if (lines[i].Contains(patternToken))
                {
                    string strValue = lines[i].Substring(patternToken.Length - 1).Trim();
                    m_RoutingOPData.bDropClip = strValue.Equals("1") ? true : false;
                }

                patternToken = "Minimum bend radius check for cables = ";
                if (lines[i].Contains(patternToken))
                {
                    string strValue = lines[i].Substring(patternToken.Length - 1).Trim();
                    // Integer and double values that fail to convert are ignored, and the field
                    // keeps the value it had before the file was read.
                    try
                    {
                        m_RoutingOPData.iEnableMBRCable = Convert.ToInt32(strValue);
                    }
                    catch { }
                }

                patternToken = "Minimum bend radius check for wires = ";
                if (lines[i].Contains(patternToken))
                {
                    string strValue = lines[i].Substring(patternToken.Length - 1).Trim();
                    try
                    {
                        m_RoutingOPData.iEnableMBRWire = Convert.ToInt32(strValue);
                    }
                    catch { }
                }

                patternToken = "Auto add dimensions = ";
                if (lines[i].Contains(patternToken))
                {
                    string strValue = lines[i].Substring(patternToken.Length - 1).Trim();
                    m_RoutingOPData.bAutoAddDimForStub = strValue.Equals("1") ? true : false;
                }

                patternToken = "Auto name template = ";
                if (lines[i].Contains(patternToken))
                {
                    string strValue = lines[i].Substring(patternToken.Length - 1).Trim();
                    m_RoutingOPData.bAutoNameForPart = strValue.Equals("1") ? true : false;
                }

                patternToken = "Use default template = ";
                if (lines[i].Contains(patternToken))
                {
                    string strValue = lines[i].Substring(patternToken.Length - 1).Trim();
                    m_RoutingOPData.bDefaultDocForRoute = strValue.Equals("1") ? true : false;
                }

                patternToken = "Component rotation increment = ";
                if (lines[i].Contains(patternToken))
                {
                    string strValue = lines[i].Substring(patternToken.Length - 1).Trim();
                    try
                    {
                        m_RoutingOPData.iDegreeIncrement = Convert.ToInt32(strValue);
                    }
                    catch { }
                }

                patternToken = "Route slack percentage = ";
                if (lines[i].Contains(patternToken))
                {
                    string strValue = lines[i].Substring(patternToken.Length - 1).Trim();
                    // Slack percentage is kept as text without any parsing or range check.
                    m_RoutingOPData.strSlackPer = strValue;
                }

                patternToken = "Connection/Route point text size = ";
                if (lines[i].Contains(patternToken))
                {
                    string strValue = lines[i].Substring(patternToken.Length - 1).Trim();
                    try
                    {
                        m_RoutingOPData.dTextSize = Convert.ToDouble(strValue);
                    }
                    catch { }
                }

                patternToken = "Save route assembly externally = ";
                if (lines[i].Contains(patternToken))
                {
                    string strValue = lines[i].Substring(patternToken.Length - 1).Trim();
                    m_RoutingOPData.bSaveAssExt = strValue.Equals("1") ? true : false;
                }

                patternToken = "Save route parts externally = ";
                if (lines[i].Contains(patternToken))
                {
                    string strValue = lines[i].Substring(patternToken.Length - 1).Trim();
                    m_RoutingOPData.bSavePartExt = strValue.Equals("1") ? true : false;
                }

                patternToken = "Show coverings in the Bill of Materials = ";
                if (lines[i].Contains(patternToken))
                {
                    string strValue = lines[i].Substring(patternToken.Length - 1).Trim();
                    m_RoutingOPData.bCoveringInBOM = strValue.Equals("1") ? true : false;
                }

                patternToken = "Enable route error checking = ";
                if (lines[i].Contains(patternToken))
                {
                    string strValue = lines[i].Substring(patternToken.Length - 1).Trim();
                    m_RoutingOPData.bEnableErrCheck = strValue.Equals("1") ? true : false;
                }

                patternToken = "Display error balloons = ";
                if (lines[i].Contains(patternToken))
                {
                    string strValue = lines[i].Substring(patternToken.Length - 1).Trim();
                    m_RoutingOPData.bDisplayErrBalloon = strValue.Equals("1") ? true : false;
                }

                patternToken = "Use triad to position and orient components = ";
                if (lines[i].Contains(patternToken))
                {
                    string strValue = lines[i].Substring(patternToken.Length - 1).Trim();
                    m_RoutingOPData.bUseTriad = strValue.Equals("1") ? true : false;
                }

                patternToken = "Use route centerline dimension = ";
                if (lines[i].Contains(patternToken))
                {
                    string strValue = lines[i].Substring(patternToken.Length - 1).Trim();
                    m_RoutingOPData.bUseCenterLineDim = strValue.Equals("1") ? true : false;
                }

                patternToken = "Routing library manager units index = ";
                if (lines[i].Contains(patternToken))
                {
                    string strValue = lines[i].Substring(patternToken.Length - 1).Trim();
                    // Unlike the other numbers, the unit index is converted outside a try block,
                    // so a non-numeric value raises an exception out of this method. The same
                    // index also becomes the combo box selection.
                    m_RoutingOPData.iCurSelUnit = Convert.ToInt32(strValue);
                    combUnit.SelectedIndex = Convert.ToInt32(strValue);
                }
            }
        }

        /// <summary>
        /// Save route settings.
        /// </summary>
        /// <param name="strSelPath"></param>
        private void SaveRoutingOptionData(string strSelPath)
        {
            // Writes the settings as 'key = value' lines under two dashed section headers, in
            // UTF-8, replacing any existing file. The keys are exactly those LoadRoutingOptionData
            // searches for, so a key changed on one side must be changed on the other.
            List<string> lines = new List<string>();
            lines.Add("---------------------------------------------------------");
            lines.Add("Routing - File Locations");
            lines.Add("---------------------------------------------------------");

            lines.Add("Route default library = " + m_RoutingOPData.RTLibPath);
            lines.Add("Template library = " + m_RoutingOPData.RTTempPath);
            lines.Add("Standard tube file = " + m_RoutingOPData.StandTubePath);
            lines.Add("Standard piping or tubing covering library file = " + m_RoutingOPData.PipeCovePath);
            lines.Add("Standard piping tag schemes library file = " + m_RoutingOPData.PipeTagPath);
            lines.Add("Cable library = " + m_RoutingOPData.CableWirePath);
            lines.Add("Component library = " + m_RoutingOPData.ComplibPath);
            lines.Add("Standard cable file = " + m_RoutingOPData.StandCablePath);
            lines.Add("Standard electrical covering library file = " + m_RoutingOPData.ElecCovePath);
            lines.Add("Routing library manager units index = " + m_RoutingOPData.iCurSelUnit.ToString());
            // Also writes the selected unit's display text. The loader reads only the index, so
            // this line is informational. The cast requires the selected item to be a
            // ComboBoxItem.
            var typeItem = (ComboBoxItem)combUnit.SelectedValue;
            lines.Add("Routing library manager units value = " + typeItem.Content.ToString());
            lines.Add("InterconnectsAndAccessories library = " + m_RoutingOPData.InterconnectslibPath);

            lines.Add("---------------------------------------------------------");
            lines.Add("Routing - General Settings");
            lines.Add("---------------------------------------------------------");

            // Booleans are written as '1' or '0', the form the loader maps back to true or false.
            lines.Add("Custom fitting = " + (m_RoutingOPData.bCreateCustomFitting ? "1" : "0"));
            lines.Add("Pipes on open segments = " + (m_RoutingOPData.bCreatePipe ? "1" : "0"));
            lines.Add("Auto sketch fillet = " + (m_RoutingOPData.bAutoCreateFillet ? "1" : "0"));
            lines.Add("Auto route on drop of flanges = " + (m_RoutingOPData.bDropFlange ? "1" : "0"));
            lines.Add("Auto route on drop of clips = " + (m_RoutingOPData.bDropClip ? "1" : "0"));
            lines.Add("Minimum bend radius check for cables = " + (m_RoutingOPData.iEnableMBRCable).ToString());
            lines.Add("Minimum bend radius check for wires = " + (m_RoutingOPData.iEnableMBRWire).ToString());
            lines.Add("Auto add dimensions = " + (m_RoutingOPData.bAutoAddDimForStub ? "1" : "0"));
            lines.Add("Auto name template = " + (m_RoutingOPData.bAutoNameForPart ? "1" : "0"));
            lines.Add("Use default template = " + (m_RoutingOPData.bDefaultDocForRoute ? "1" : "0"));
            lines.Add("Component rotation increment = " + (m_RoutingOPData.iDegreeIncrement).ToString());
            lines.Add("Route slack percentage = " + m_RoutingOPData.strSlackPer);
            lines.Add("Connection/Route point text size = " + m_RoutingOPData.dTextSize.ToString());
            lines.Add("Save route assembly externally = " + (m_RoutingOPData.bSaveAssExt ? "1" : "0"));
            lines.Add("Save route parts externally = " + (m_RoutingOPData.bSavePartExt ? "1" : "0"));
            lines.Add("Show coverings in the Bill of Materials = " + (m_RoutingOPData.bCoveringInBOM ? "1" : "0"));
            lines.Add("Enable route error checking = " + (m_RoutingOPData.bEnableErrCheck ? "1" : "0"));
            lines.Add("Display error balloons = " + (m_RoutingOPData.bDisplayErrBalloon ? "1" : "0"));
            lines.Add("Use triad to position and orient components = " + (m_RoutingOPData.bUseTriad ? "1" : "0"));
            lines.Add("Use route centerline dimension = " + (m_RoutingOPData.bUseCenterLineDim ? "1" : "0"));
            File.WriteAllLines(strSelPath, lines.ToArray(), Encoding.UTF8);
        }
        #endregion

        #region control events
        /// <summary>
        /// Lets the user pick the library folder, preferring the application's folder browser,
        /// which can also return a bookmark path. A return of -1 from it switches to the plain
        /// file-system browser, which does not produce a bookmark path. Only levels 0 and 1 count
        /// as a selection.
        /// </summary>
        private void btnRTlib_Click(object sender, RoutedEventArgs e)
        {
            string strNewSelPath;
            string strBookmarkPath;
            int iBookmarkLevel = -1;
            iBookmarkLevel = SWApiUtility.OpenFolderBrowserDialog(parentWind, this.txtRTlib.Text, out strNewSelPath, out strBookmarkPath);
            if (-1 == iBookmarkLevel)
            {
                iBookmarkLevel = FileApiUtility.OpenFolderBrowserDialog(parentWind, this.txtRTlib.Text, out strNewSelPath);
            }
            // The box shows what the dialog returned, a bookmark title or a folder. RTLibPath gets
            // the bookmark's real path when one came back, otherwise the trimmed box text.
            if (1 == iBookmarkLevel || 0 == iBookmarkLevel)
            {
                if (strNewSelPath != null)
                {
                    if (!string.IsNullOrEmpty(strBookmarkPath))
                    {
                        txtRTlib.ToolTip = strBookmarkPath;
                    }
                    txtRTlib.Text = strNewSelPath.Trim();
                    m_RoutingOPData.RTLibConnectedBookmarkTitle = strNewSelPath;
                }
                if (string.IsNullOrEmpty(strBookmarkPath))
                {
                    m_RoutingOPData.RTLibPath = txtRTlib.Text.Trim();
                }
                else
                {
                    m_RoutingOPData.RTLibPath = strBookmarkPath.Trim();
                }
            }

            // The eight file paths are re-derived after every dialog, including a cancelled one.
            // The bookmark path is used when present, otherwise the box text.
            if (string.IsNullOrEmpty(strBookmarkPath))
            {
                UpdateOtherPaths(txtRTlib.Text);
            }
            else
            {
                UpdateOtherPaths(strBookmarkPath);
            }
        }

        private void btnRTTemp_Click(object sender, RoutedEventArgs e)
        {
            string strSelPath;
            string strDefaultName = "";
            string strInitialDir = "";
            // Seeds the dialog with the current template's file name and folder, split at the last
            // backslash: 'C:\T\route.asmdot' gives the name 'route.asmdot' and the folder 'C:\T\'.
            // With no backslash the index is -1, so the whole text becomes the name and the folder
            // is empty.
            if (!this.txtRTTemp.Text.Trim().Equals(""))
            {
                string strCurPath = this.txtRTTemp.Text.Trim();
                int iIndexSlash = strCurPath.LastIndexOf("\\");
                strDefaultName = strCurPath.Substring(iIndexSlash + 1);
                strInitialDir = strCurPath.Substring(0, strCurPath.Length - strDefaultName.Length);
            }

            string strFilter = RTCSResource.LoadResource("CMM_FILTER_ASMDOT");
            string strTitle = RTCSResource.LoadResource("CMM_TITLE_Open");
            // A return of 0 is treated as a confirmed choice and only the box is updated here;
            // RTTempPath is not assigned in this handler.
            if (FileApiUtility.OpenFileDialog(strDefaultName, strInitialDir, strFilter, strTitle, false, out strSelPath) == 0)
            {
                this.txtRTTemp.Text = strSelPath;
            }
        }

        /// <summary>
        /// This and the seven file buttons below share one flow. The dialog is seeded from the
        /// stored full path rather than the box text, which may be relative. After a pick, the user
        /// is warned when the file lies outside the library folder, and the box stays unchanged
        /// unless they press OK.
        /// </summary>
        private void btnStandTube_Click(object sender, RoutedEventArgs e)
        {
            string strSelPath;
            string strDefaultName = "";
            string strInitialDir = "";
            if (!this.m_RoutingOPData.StandTubePath.Trim().Equals(""))
            {
                string strCurPath = this.m_RoutingOPData.StandTubePath.Trim();
                int iIndexSlash = strCurPath.LastIndexOf("\\");
                strDefaultName = strCurPath.Substring(iIndexSlash + 1);
                strInitialDir = strCurPath.Substring(0, strCurPath.Length - strDefaultName.Length);
            }

            string strFilter = RTCSResource.LoadResource("CMM_FILTER_XLS");
            string strTitle = RTCSResource.LoadResource("CMM_TITLE_Open");
            if (FileApiUtility.OpenFileDialog(strDefaultName, strInitialDir, strFilter, strTitle, false, out strSelPath) == 0)
            {
                // IsSubPath gets the picked file as parent and the library folder as child, so it
                // asks whether the folder is a prefix of the file.
                if (!IsSubPath(strSelPath, m_RoutingOPData.RTLibPath))
                {
                    string strMessage = RTCSResource.LoadResource("RTOP_RTSETTING_CheckPath");
                    string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    if (MessageBoxResult.OK == MessageBox.Show(strMessage, strCaption, MessageBoxButton.OKCancel, MessageBoxImage.Warning))
                    {
                        // For a file outside the folder GetRelativePath returns the full path, so
                        // the box then shows an absolute path.
                        this.txtStandTube.Text = GetRelativePath(strSelPath);
                    }
                }
                else
                {
                    txtStandTube.Text = GetRelativePath(strSelPath);
                }
                // The tooltip takes the picked path even when the user cancelled the warning,
                // while the box text keeps its previous value.
                txtStandTube.ToolTip = strSelPath;
            }
        }

        /// <summary>
        /// Pipe covering file, browsed with the XML filter; otherwise the same flow as the standard
        /// tube button.
        /// </summary>
        private void btnPipeCove_Click(object sender, RoutedEventArgs e)
        {
            string strSelPath;
            string strDefaultName = "";
            string strInitialDir = "";
            if (!this.m_RoutingOPData.PipeCovePath.Trim().Equals(""))
            {
                string strCurPath = this.m_RoutingOPData.PipeCovePath.Trim();
                int iIndexSlash = strCurPath.LastIndexOf("\\");
                strDefaultName = strCurPath.Substring(iIndexSlash + 1);
                strInitialDir = strCurPath.Substring(0, strCurPath.Length - strDefaultName.Length);
            }

            string strFilter = RTCSResource.LoadResource("CMM_FILTER_XML");
            string strTitle = RTCSResource.LoadResource("CMM_TITLE_Open");
            if (FileApiUtility.OpenFileDialog(strDefaultName, strInitialDir, strFilter, strTitle, false, out strSelPath) == 0)
            {
                if (!IsSubPath(strSelPath, m_RoutingOPData.RTLibPath))
                {
                    string strMessage = RTCSResource.LoadResource("RTOP_RTSETTING_CheckPath");
                    string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    if (MessageBoxResult.OK == MessageBox.Show(strMessage, strCaption, MessageBoxButton.OKCancel, MessageBoxImage.Warning))
                    {
                        this.txtPipeCove.Text = GetRelativePath(strSelPath);
                    }
                }
                else
                {
                    txtPipeCove.Text = GetRelativePath(strSelPath);
                }
                txtPipeCove.ToolTip = strSelPath;
            }
        }

        /// <summary>
        /// Tag scheme file, browsed with the XML filter through the same flow.
        /// </summary>
        private void btnPipeTag_Click(object sender, RoutedEventArgs e)
        {
            string strSelPath;
            string strDefaultName = "";
            string strInitialDir = "";
            if (!this.m_RoutingOPData.PipeTagPath.Trim().Equals(""))
            {
                string strCurPath = this.m_RoutingOPData.PipeTagPath.Trim();
                int iIndexSlash = strCurPath.LastIndexOf("\\");
                strDefaultName = strCurPath.Substring(iIndexSlash + 1);
                strInitialDir = strCurPath.Substring(0, strCurPath.Length - strDefaultName.Length);
            }

            string strFilter = RTCSResource.LoadResource("CMM_FILTER_XML");
            string strTitle = RTCSResource.LoadResource("CMM_TITLE_Open");
            if (FileApiUtility.OpenFileDialog(strDefaultName, strInitialDir, strFilter, strTitle, false, out strSelPath) == 0)
            {
                if (!IsSubPath(strSelPath, m_RoutingOPData.RTLibPath))
                {
                    string strMessage = RTCSResource.LoadResource("RTOP_RTSETTING_CheckPath");
                    string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    if (MessageBoxResult.OK == MessageBox.Show(strMessage, strCaption, MessageBoxButton.OKCancel, MessageBoxImage.Warning))
                    {
                        this.txtPipeTag.Text = GetRelativePath(strSelPath);
                    }
                }
                else
                {
                    txtPipeTag.Text = GetRelativePath(strSelPath);
                }
                txtPipeTag.ToolTip = strSelPath;
            }
        }

        /// <summary>
        /// Electrical cable library, browsed with the XML filter through the same flow.
        /// </summary>
        private void btnCableWire_Click(object sender, RoutedEventArgs e)
        {
            string strSelPath;
            string strDefaultName = "";
            string strInitialDir = "";
            if (!this.m_RoutingOPData.CableWirePath.Trim().Equals(""))
            {
                string strCurPath = this.m_RoutingOPData.CableWirePath.Trim();
                int iIndexSlash = strCurPath.LastIndexOf("\\");
                strDefaultName = strCurPath.Substring(iIndexSlash + 1);
                strInitialDir = strCurPath.Substring(0, strCurPath.Length - strDefaultName.Length);
            }

            string strFilter = RTCSResource.LoadResource("CMM_FILTER_XML");
            string strTitle = RTCSResource.LoadResource("CMM_TITLE_Open");
            if (FileApiUtility.OpenFileDialog(strDefaultName, strInitialDir, strFilter, strTitle, false, out strSelPath) == 0)
            {
                if (!IsSubPath(strSelPath, m_RoutingOPData.RTLibPath))
                {
                    string strMessage = RTCSResource.LoadResource("RTOP_RTSETTING_CheckPath");
                    string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    if (MessageBoxResult.OK == MessageBox.Show(strMessage, strCaption, MessageBoxButton.OKCancel, MessageBoxImage.Warning))
                    {
                        this.txtCableWire.Text = GetRelativePath(strSelPath);
                    }
                }
                else
                {
                    txtCableWire.Text = GetRelativePath(strSelPath);
                }
                txtCableWire.ToolTip = strSelPath;
            }
        }

        /// <summary>
        /// Electrical component library, browsed with the XML filter through the same flow.
        /// </summary>
        private void btnComplib_Click(object sender, RoutedEventArgs e)
        {
            string strSelPath;
            string strDefaultName = "";
            string strInitialDir = "";
            if (!this.m_RoutingOPData.ComplibPath.Trim().Equals(""))
            {
                string strCurPath = this.m_RoutingOPData.ComplibPath.Trim();
                int iIndexSlash = strCurPath.LastIndexOf("\\");
                strDefaultName = strCurPath.Substring(iIndexSlash + 1);
                strInitialDir = strCurPath.Substring(0, strCurPath.Length - strDefaultName.Length);
            }

            string strFilter = RTCSResource.LoadResource("CMM_FILTER_XML");
            string strTitle = RTCSResource.LoadResource("CMM_TITLE_Open");
            if (FileApiUtility.OpenFileDialog(strDefaultName, strInitialDir, strFilter, strTitle, false, out strSelPath) == 0)
            {
                if (!IsSubPath(strSelPath, m_RoutingOPData.RTLibPath))
                {
                    string strMessage = RTCSResource.LoadResource("RTOP_RTSETTING_CheckPath");
                    string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    if (MessageBoxResult.OK == MessageBox.Show(strMessage, strCaption, MessageBoxButton.OKCancel, MessageBoxImage.Warning))
                    {
                        this.txtComplib.Text = GetRelativePath(strSelPath);
                    }
                }
                else
                {
                    txtComplib.Text = GetRelativePath(strSelPath);
                }
                txtComplib.ToolTip = strSelPath;
            }
        }

        /// <summary>
        /// Standard cable file, browsed with the spreadsheet filter through the same flow.
        /// </summary>
        private void btnStandCable_Click(object sender, RoutedEventArgs e)
        {
            string strSelPath;
            string strDefaultName = "";
            string strInitialDir = "";
            if (!this.m_RoutingOPData.StandCablePath.Trim().Equals(""))
            {
                string strCurPath = this.m_RoutingOPData.StandCablePath.Trim();
                int iIndexSlash = strCurPath.LastIndexOf("\\");
                strDefaultName = strCurPath.Substring(iIndexSlash + 1);
                strInitialDir = strCurPath.Substring(0, strCurPath.Length - strDefaultName.Length);
            }

            string strFilter = RTCSResource.LoadResource("CMM_FILTER_XLS");
            string strTitle = RTCSResource.LoadResource("CMM_TITLE_Open");
            if (FileApiUtility.OpenFileDialog(strDefaultName, strInitialDir, strFilter, strTitle, false, out strSelPath) == 0)
            {
                if (!IsSubPath(strSelPath, m_RoutingOPData.RTLibPath))
                {
                    string strMessage = RTCSResource.LoadResource("RTOP_RTSETTING_CheckPath");
                    string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    if (MessageBoxResult.OK == MessageBox.Show(strMessage, strCaption, MessageBoxButton.OKCancel, MessageBoxImage.Warning))
                    {
                        this.txtStandCable.Text = GetRelativePath(strSelPath);
                    }
                }
                else
                {
                    txtStandCable.Text = GetRelativePath(strSelPath);
                }
                txtStandCable.ToolTip = strSelPath;
            }
        }

        /// <summary>
        /// Electrical covering library, browsed with the XML filter through the same flow.
        /// </summary>
        private void btnElecCove_Click(object sender, RoutedEventArgs e)
        {
            string strSelPath;
            string strDefaultName = "";
            string strInitialDir = "";
            if (!this.m_RoutingOPData.ElecCovePath.Trim().Equals(""))
            {
                string strCurPath = this.m_RoutingOPData.ElecCovePath.Trim();
                int iIndexSlash = strCurPath.LastIndexOf("\\");
                strDefaultName = strCurPath.Substring(iIndexSlash + 1);
                strInitialDir = strCurPath.Substring(0, strCurPath.Length - strDefaultName.Length);
            }

            string strFilter = RTCSResource.LoadResource("CMM_FILTER_XML");
            string strTitle = RTCSResource.LoadResource("CMM_TITLE_Open");
            if (FileApiUtility.OpenFileDialog(strDefaultName, strInitialDir, strFilter, strTitle, false, out strSelPath) == 0)
            {
                if (!IsSubPath(strSelPath, m_RoutingOPData.RTLibPath))
                {
                    string strMessage = RTCSResource.LoadResource("RTOP_RTSETTING_CheckPath");
                    string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    if (MessageBoxResult.OK == MessageBox.Show(strMessage, strCaption, MessageBoxButton.OKCancel, MessageBoxImage.Warning))
                    {
                        this.txtElecCove.Text = GetRelativePath(strSelPath);
                    }
                }
                else
                {
                    txtElecCove.Text = GetRelativePath(strSelPath);
                }
                txtElecCove.ToolTip = strSelPath;
            }
        }

        /// <summary>
        /// Interconnects library, browsed with the XML filter through the same flow.
        /// </summary>
        private void btnInterconnectslib_Click(object sender, RoutedEventArgs e)
        {
            string strSelPath;
            string strDefaultName = "";
            string strInitialDir = "";
            if (!this.m_RoutingOPData.InterconnectslibPath.Trim().Equals(""))
            {
                string strCurPath = this.m_RoutingOPData.InterconnectslibPath.Trim();
                int iIndexSlash = strCurPath.LastIndexOf("\\");
                strDefaultName = strCurPath.Substring(iIndexSlash + 1);
                strInitialDir = strCurPath.Substring(0, strCurPath.Length - strDefaultName.Length);
            }

            string strFilter = RTCSResource.LoadResource("CMM_FILTER_XML");
            string strTitle = RTCSResource.LoadResource("CMM_TITLE_Open");
            if (FileApiUtility.OpenFileDialog(strDefaultName, strInitialDir, strFilter, strTitle, false, out strSelPath) == 0)
            {
                if (!IsSubPath(strSelPath, m_RoutingOPData.RTLibPath))
                {
                    string strMessage = RTCSResource.LoadResource("RTOP_RTSETTING_CheckPath");
                    string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    if (MessageBoxResult.OK == MessageBox.Show(strMessage, strCaption, MessageBoxButton.OKCancel, MessageBoxImage.Warning))
                    {
                        this.txtInterconnectslib.Text = GetRelativePath(strSelPath);
                    }
                }
                else
                {
                    txtInterconnectslib.Text = GetRelativePath(strSelPath);
                }
                txtInterconnectslib.ToolTip = strSelPath;
            }
        }

        /// <summary>
        /// Asks for a target file, prefilled with a localized default name and filter. A return of
        /// 0 writes all current settings through SaveRoutingOptionData and then confirms success.
        /// </summary>
        private void btnSaveSet_Click(object sender, RoutedEventArgs e)
        {
            string strDefaultName = RTCSResource.LoadResource("CMM_Default_SqyName"); ;
            string strInitialDir = "";
            string strFilter = RTCSResource.LoadResource("CMM_FILTER_SqyFile");
            string strTitle = RTCSResource.LoadResource("CMM_TITLE_SaveSqyFile");
            string strNewSelPath;
            int dialogOption = 1; //Solidworks FileSave Model.
            // The value assigned to dialogOption above is passed as an out argument, so the call
            // replaces it.
            if (FileApiUtility.SaveFileDialog(strDefaultName, strInitialDir, strFilter, strTitle, out strNewSelPath, out dialogOption) == 0)
            {
                SaveRoutingOptionData(strNewSelPath);
                string strMessage = RTCSResource.LoadResource("CMM_SaveSuccessMsg");
                string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(strMessage, strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Uploads the library's files. The connection is checked again here with the argument
        /// true. When that check fails, the button is disabled and the method ends before any
        /// prompt.
        /// </summary>
        private void btnLoadToPlatform_Click(object sender, RoutedEventArgs e)
        {
            string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            string strWarningMessage = string.Format(RTCSResource.LoadResource("CMM_UPLOADTOPLATFORM_WARNING"), RTCSResource.LoadResource("CMM_Batch_Save_To_3DExperience"), Environment.NewLine);
            
            if (SWApiUtility.IsSWConnectedOrUES(true))
            {
                btnLoadToPlatform.IsEnabled = true;
            }
            else
            {
                btnLoadToPlatform.IsEnabled = false;
                return;
            }
            // The user must confirm with Yes; No ends the method. The warning text comes from a
            // format resource filled with the button caption and a newline.
            if (MessageBoxResult.No == MessageBox.Show(strWarningMessage, strCaption, MessageBoxButton.YesNo, MessageBoxImage.Warning))
            {
                return;
            }

            // An application object is required for both upload paths below.
            if (SWApiUtility.GetSWAppObject() == null)
            {
                MessageBox.Show(RTCSResource.CMM_3dX_RUNSOLID_ERROR, strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // First path: when the connected-design-library flag is set, the application's batch
            // save dialog handles the upload.
            if (SWApiUtility.bEnableConnectedDesignLib)
            {
                SldWorks swApp = SWApiUtility.GetSldWorks();
                if (swApp != null)
                {
                    // Minimizes the main window before the application's dialog appears. It then
                    // clears read-only attributes under the library folder read from the settings,
                    // not the folder currently shown in this view.
                    RLMMainWindowMinMax.MinimizeRLMWindow();
                    string strRoutingLibDir = "";
                    RoutingOptionUtility.GetRoutingLibraryPath(out strRoutingLibDir);
                    if (!string.IsNullOrEmpty(strRoutingLibDir))
                    {
                        FileApiUtility.RemoveReadOnlyAttribute(new DirectoryInfo(strRoutingLibDir));
                    }
                    // A result of 1 starts the batch process; any other result ends the method
                    // with nothing more done. Each application call here is followed by a
                    // one-second pause.
                    int iRet = swApp.ShowBatchSaveTo3DExperienceDlg(strRoutingLibDir, 1);
                    System.Threading.Thread.Sleep(1000);
                    if (iRet == 1)
                    {
                        // The static flag is set for the length of the batch process and set back
                        // to false on both branches that follow.
                        SWApiUtility.bUploadFilesByBatchSave = true;
                        swApp.RunBatchSaveProcess();
                        System.Threading.Thread.Sleep(1000);
                        object missingFileNames;
                        object filesToBeUploaded;
                        object filesFailed;
                        // The three out values come back as object collections. Only the missing
                        // names and the failed files are used, each converted to a string array.
                        swApp.GetBatchUploadedFilesInfo(out missingFileNames, out filesToBeUploaded, out filesFailed);
                        if (missingFileNames != null)
                        {
                            string[] paths = ((System.Collections.IEnumerable)missingFileNames).Cast<object>()
                                .Select(x => x.ToString())
                                .ToArray();
                            List<String> arrExistTypeComponent = new List<string>();
                            for (int i = 0; i < paths.Length; i++)
                            {
                                arrExistTypeComponent.Add(paths[i]);
                            }
                            // Files the batch process reported as missing are imported through the
                            // modal progress window, which blocks until it is closed.
                            AutoStartImport(arrExistTypeComponent);

                            List<string> arrRDBProxyDetails = new List<string>();
                            foreach (string filePath in arrExistTypeComponent)
                            {
                                // Of those files, only names ending in 'routinglib.db' or
                                // 'components.xml', ignoring case, are passed on to be saved to
                                // the platform.
                                if (filePath.ToLower().EndsWith("routinglib.db") || filePath.ToLower().EndsWith("components.xml"))
                                {
                                    arrRDBProxyDetails.Add(filePath);
                                }
                            }
                            if (arrRDBProxyDetails.Count > 0)
                            {
                                SWApiUtility.SaveUpdatedLibFilesToPlatform(ref arrRDBProxyDetails);
                            }

                            SWApiUtility.bUploadFilesByBatchSave = false;

                            // Failed files are listed one per line after the error text, separated
                            // from it by a blank line, in a stop-icon message box.
                            if (filesFailed != null)
                            {
                                string[] failedFiles = ((System.Collections.IEnumerable)filesFailed).Cast<object>()
                                .Select(x => x.ToString())
                                .ToArray();
                                if (failedFiles.Count() > 0)
                                {
                                    string message = RTCSResource.FILE_UPLOADTOPLATFORM_ERROR;
                                    string feed = "\r\n";
                                    message += feed;
                                    for (int i = 0; i < failedFiles.Count(); i++)
                                    {
                                        message += feed;
                                        message += failedFiles[i];
                                    }
                                    MessageBox.Show(message, strCaption, MessageBoxButton.OK, MessageBoxImage.Stop);
                                }
                            }
                        }
                        else
                        {
                            SWApiUtility.bUploadFilesByBatchSave = false;
                        }
                    }
                }
            }
            else
            {
                // Second path: walks the library folder from this view's RTLibPath, imports every
                // part and assembly whose name passes the check, and lists the rejected names.
                List<string> filesFailed = new List<string>();
                List<string> filesToBeUploaded = new List<string>();

                BrowseFilesFromDirectory(m_RoutingOPData.RTLibPath, ref filesFailed, ref filesToBeUploaded);
                AutoStartImport(filesToBeUploaded);

                if (filesFailed.Count() > 0)
                {
                    string message = RTCSResource.FILE_UPLOADTOPLATFORM_ERROR;
                    string feed = "\r\n";
                    message += feed;
                    for (int i = 0; i < filesFailed.Count(); i++)
                    {
                        message += feed;
                        message += filesFailed[i];
                    }
                    MessageBox.Show(message, strCaption, MessageBoxButton.OK, MessageBoxImage.Stop); 
                }
            }
        }

        /// <summary>
        /// Recursively collects '.sldprt' and '.sldasm' files under a folder into the two lists the
        /// caller passes, handling each folder's files before its subfolders. A file whose name
        /// before the last dot ends in a space is rejected by bare name; all others are added with
        /// full path. Example: 'C:\Lib\valve .sldprt' adds 'valve .sldprt' to filesFailed, while
        /// 'C:\Lib\valve.sldprt' adds the full path to filesToBeUploaded. Directory errors are not
        /// caught here.
        /// </summary>
        private void BrowseFilesFromDirectory(String PathToSearch, ref List<String> filesFailed, ref List<String> filesToBeUploaded)
        {
            String[] partFiles = Directory.GetFiles(PathToSearch, "*.sldprt");
            String[] assyFiles = Directory.GetFiles(PathToSearch, "*.sldasm");
            String[] Subdirs = Directory.GetDirectories(PathToSearch);

            for (int i = 0; i < partFiles.Count(); i++)
            {
                int idx = partFiles[i].LastIndexOf(@"\");
                string file = partFiles[i].Substring(idx + 1);
                int idx1 = file.LastIndexOf(".");
                if (file.Substring(0, idx1).EndsWith(" "))
                {
                    filesFailed.Add(file);                    
                }
                else
                {
                    filesToBeUploaded.Add(partFiles[i]);
                }
            }

            for (int i = 0; i < assyFiles.Count(); i++)
            {
                int idx = assyFiles[i].LastIndexOf(@"\");
                string file = assyFiles[i].Substring(idx + 1);
                int idx1 = file.LastIndexOf(".");
                if (file.Substring(0, idx1).EndsWith(" "))
                {
                    filesFailed.Add(file);
                }
                else
                {
                    filesToBeUploaded.Add(assyFiles[i]);
                }
            }

            // Subfolders are handled depth-first with the same two lists, so results from every
            // level accumulate in them.
            for (int i = 0; i < Subdirs.Count(); i++)
            {
                string folder = Subdirs[i];
                BrowseFilesFromDirectory(folder, ref filesFailed, ref filesToBeUploaded);
            }
        }
        /// <summary>
        /// Opens the progress window modally with the control's DataContext as its model, auto-load
        /// switched on and the given file list. The call blocks until the window closes and always
        /// returns 0.
        /// </summary>
        public int AutoStartImport(List<String> arrExistTypeComponent)
        {
            var mModel = (ManageLibraryDBModel)this.DataContext;
            ProgressbarWin win = new ProgressbarWin();
            win.parentUserControlModel = this.DataContext as ManageLibraryDBModel;
            win.IsAutoLoad = true;
            win.arrExistTypeComponent = arrExistTypeComponent;
            win.Owner = parentWind;
            win.ShowDialog();
            return 0;
        }
        /// <summary>
        /// Loads a settings file and then re-derives the eight file paths from the loaded library
        /// folder. UpdateOtherPaths assigns all eight fields, so the file paths read from the file
        /// are replaced by the derived or registered ones.
        /// </summary>
        private void btnLoadSet_Click(object sender, RoutedEventArgs e)
        {
            string strDefaultName = RTCSResource.LoadResource("CMM_Default_SqyName"); ;
            string strSelPath;
            string strInitialDir = "";
            string strFilter = RTCSResource.LoadResource("CMM_FILTER_SqyFile");
            string strTitle = RTCSResource.LoadResource("CMM_TITLE_Open");
            if (FileApiUtility.OpenFileDialog(strDefaultName, strInitialDir, strFilter, strTitle, false, out strSelPath) == 0)
            {
                LoadRoutingOptionData(strSelPath);
                UpdateAllPath();
            }
        }

        /// <summary>
        /// Resets everything to defaults: the default library folder from the settings, the default
        /// template, unit index 0, default file names under the folder, and default general
        /// settings.
        /// </summary>
        private void btnDefaulSet_Click(object sender, RoutedEventArgs e)
        {
            MelmeTia.Utility.SWApiUtility.SetWaitCursor();
            string strRoutingDefaultLoc = "";
            RoutingOptionUtility.GetRoutingLibraryDefaultPath(out strRoutingDefaultLoc);
            // The default may list several folders separated by semicolons. Only the first is
            // used, so 'C:\A;D:\B' gives 'C:\A'.
            if (strRoutingDefaultLoc.Contains(";"))
            {
                strRoutingDefaultLoc = strRoutingDefaultLoc.Split(';')[0];
            }
            // A missing folder stops the reset before any value changes, and the cursor must be
            // restored on this early exit as well.
            if (!Directory.Exists(strRoutingDefaultLoc))
            {
                string strMessage = RTCSResource.LoadResource("CMM_ROUTINGDEFAULTPATH_NON");
                string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(strMessage, strCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                MelmeTia.Utility.SWApiUtility.SetNormalCursor();
                return;
            }
            // One trailing backslash is removed, matching the form LoadInitFileLocation stores.
            if (strRoutingDefaultLoc.EndsWith("\\"))
            {
                strRoutingDefaultLoc = strRoutingDefaultLoc.Remove(strRoutingDefaultLoc.Length - 1);
            }
            m_RoutingOPData.RTLibPath = strRoutingDefaultLoc;
            m_RoutingOPData.RTLibConnectedBookmarkTitle = strRoutingDefaultLoc;
            txtRTlib.Text = strRoutingDefaultLoc;

            string strAsmDefaultTemplate = "";
            RoutingOptionUtility.GetRoutingAssemblyDefaultTemplate(out strAsmDefaultTemplate);
            m_RoutingOPData.RTTempPath = strAsmDefaultTemplate;
            txtRTTemp.Text = strAsmDefaultTemplate;

            string strDefaultUnit = "0";
            m_RoutingOPData.iCurSelUnit = Convert.ToInt32(strDefaultUnit);
            combUnit.SelectedIndex = Convert.ToInt32(strDefaultUnit);

            LoadDefaultOtherPath();
            LoadDefaultSettings();
            SWApiUtility.SetNormalCursor();
        }
        #endregion

        /// <summary>
        /// Repeats the upload button visibility rule on every load, so the button reflects the
        /// connection state at that moment.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (SWApiUtility.IsSWConnectedOrUES(false))
            {
                btnLoadToPlatform.Visibility = System.Windows.Visibility.Visible;
                btnLoadToPlatform.IsEnabled = true;
                btnLoadToPlatform.Content = RTCSResource.LoadResource("CMM_Batch_Save_To_3DExperience");
                if (SWApiUtility.IsSWConnectedInOfflineMode())
                {
                    btnLoadToPlatform.IsEnabled = false;
                }
            }
            else
            {
                btnLoadToPlatform.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Resolves the library box into a path kept in the tooltip, then previews the eight file
        /// entries without touching the data object. Text containing a separator is treated as a
        /// folder path; text without one is looked up as a bookmark title.
        /// </summary>
        private void txtRTlib_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (txtRTlib.Text.Contains(System.IO.Path.DirectorySeparatorChar))
            {
                // An existing folder becomes the tooltip. Otherwise the tooltip gets the
                // wrong-path message, which the code at the end of this handler compares against.
                if (Directory.Exists(txtRTlib.Text))
                {
                    txtRTlib.ToolTip = txtRTlib.Text;
                }
                else
                {
                    txtRTlib.ToolTip = RTCSResource.LoadResource("RTOP_RTSETTING_WrongRoutingPath");
                }
            }
            else
            {
                // Bookmarks map a path (key) to a title (value). A case-insensitive title match
                // rewrites the text in the stored casing and puts the path in the tooltip. With no
                // bookmarks at all, the tooltip is left as it was.
                Dictionary<string, string> bookmarkDetails = new Dictionary<string, string>();
                bool found = false;
                bookmarkDetails = FileApiUtility.GetAllBookmarkPathDetailsFromRegistery();
                if (bookmarkDetails != null && bookmarkDetails.Count > 0)
                {
                    foreach (KeyValuePair<string, string> entry in bookmarkDetails)
                    {
                        if (txtRTlib.Text.ToLower().Equals(entry.Value.ToLower()))
                        {
                            // Setting Text inside its own TextChanged handler raises the event
                            // again when only the casing differs. The second pass finds the same
                            // bookmark and assigns an identical value, which ends the chain.
                            txtRTlib.Text = entry.Value;
                            txtRTlib.ToolTip = entry.Key;
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        txtRTlib.ToolTip = RTCSResource.LoadResource("RTOP_RTSETTING_WrongRoutingPath");
                    }
                }
            }
            // The tooltip also serves as the resolved path. When it holds the wrong-path message,
            // an empty folder is used, so every entry falls back to its registered path.
            if (txtRTlib.ToolTip.ToString().Equals(RTCSResource.LoadResource("RTOP_RTSETTING_WrongRoutingPath")))
            {
                UpdateOtherPaths("", false);
            }
            else
            {
                UpdateOtherPaths(txtRTlib.ToolTip.ToString(), false);
            }
        }

        /// <summary>
        /// Keeps the template path in the data object, trimmed, in step with every edit of its box.
        /// </summary>
        private void txtRTTemp_TextChanged(object sender, TextChangedEventArgs e)
        {
            string strPath = this.txtRTTemp.Text.Trim();
            m_RoutingOPData.RTTempPath = strPath;
        }

        /// <summary>
        /// Stores the box text unchanged when the library folder is a prefix of it; otherwise the
        /// text is treated as relative to the folder. Example: folder 'C:\Lib' and text '\Standard
        /// Tubes.xls' fail the prefix test ('' against 'c:'), so the stored path becomes
        /// 'C:\Lib\Standard Tubes.xls'. An outside absolute path such as 'D:\Std\x.xml' is rooted,
        /// so Path.Combine returns it unchanged.
        /// </summary>
        private void txtStandTube_TextChanged(object sender, TextChangedEventArgs e)
        {
            string strPath = this.txtStandTube.Text.Trim();
            if (IsSubPath(strPath, m_RoutingOPData.RTLibPath))
            {
                m_RoutingOPData.StandTubePath = strPath;
            }
            else
            {
                m_RoutingOPData.StandTubePath = System.IO.Path.Combine(GetPrePathString(m_RoutingOPData.RTLibPath), GetLastPathString(strPath));
            }
        }

        /// <summary>
        /// Same rule as the standard tube box, applied to the pipe covering path.
        /// </summary>
        private void txtPipeCove_TextChanged(object sender, TextChangedEventArgs e)
        {
            string strPath = this.txtPipeCove.Text.Trim();
            if (IsSubPath(strPath, m_RoutingOPData.RTLibPath))
            {
                m_RoutingOPData.PipeCovePath = strPath;
            }
            else
            {
                m_RoutingOPData.PipeCovePath = System.IO.Path.Combine(GetPrePathString(m_RoutingOPData.RTLibPath), GetLastPathString(strPath));
            }
        }

        /// <summary>
        /// Same rule, applied to the tag scheme path.
        /// </summary>
        private void txtPipeTag_TextChanged(object sender, TextChangedEventArgs e)
        {
            string strPath = this.txtPipeTag.Text.Trim();
            if (IsSubPath(strPath, m_RoutingOPData.RTLibPath))
            {
                m_RoutingOPData.PipeTagPath = strPath;
            }
            else
            {
                m_RoutingOPData.PipeTagPath = System.IO.Path.Combine(GetPrePathString(m_RoutingOPData.RTLibPath), GetLastPathString(strPath));
            }
        }

        /// <summary>
        /// Same rule, applied to the electrical cable path; a relative text such as
        /// '\electrical\cable.xml' becomes 'C:\Lib\electrical\cable.xml' for folder 'C:\Lib'.
        /// </summary>
        private void txtCableWire_TextChanged(object sender, TextChangedEventArgs e)
        {
            string strPath = this.txtCableWire.Text.Trim();
            if (IsSubPath(strPath, m_RoutingOPData.RTLibPath))
            {
                m_RoutingOPData.CableWirePath = strPath;
            }
            else
            {
                m_RoutingOPData.CableWirePath = System.IO.Path.Combine(GetPrePathString(m_RoutingOPData.RTLibPath), GetLastPathString(strPath));
            }
        }

        /// <summary>
        /// Same rule, applied to the component library path.
        /// </summary>
        private void txtComplib_TextChanged(object sender, TextChangedEventArgs e)
        {
            string strPath = this.txtComplib.Text.Trim();
            if (IsSubPath(strPath, m_RoutingOPData.RTLibPath))
            {
                m_RoutingOPData.ComplibPath = strPath;
            }
            else
            {
                m_RoutingOPData.ComplibPath = System.IO.Path.Combine(GetPrePathString(m_RoutingOPData.RTLibPath), GetLastPathString(strPath));
            }
        }

        /// <summary>
        /// Same rule, applied to the standard cable path.
        /// </summary>
        private void txtStandCable_TextChanged(object sender, TextChangedEventArgs e)
        {
            string strPath = this.txtStandCable.Text.Trim();
            if (IsSubPath(strPath, m_RoutingOPData.RTLibPath))
            {
                m_RoutingOPData.StandCablePath = strPath;
            }
            else
            {
                m_RoutingOPData.StandCablePath = System.IO.Path.Combine(GetPrePathString(m_RoutingOPData.RTLibPath), GetLastPathString(strPath));
            }
        }

        /// <summary>
        /// Same rule, applied to the electrical covering path.
        /// </summary>
        private void txtElecCove_TextChanged(object sender, TextChangedEventArgs e)
        {
            string strPath = this.txtElecCove.Text.Trim();
            if (IsSubPath(strPath, m_RoutingOPData.RTLibPath))
            {
                m_RoutingOPData.ElecCovePath = strPath;
            }
            else
            {
                m_RoutingOPData.ElecCovePath = System.IO.Path.Combine(GetPrePathString(m_RoutingOPData.RTLibPath), GetLastPathString(strPath));
            }
        }

        /// <summary>
        /// Same rule, applied to the interconnects library path.
        /// </summary>
        private void txtInterconnectslib_TextChanged(object sender, TextChangedEventArgs e)
        {
            string strPath = this.txtInterconnectslib.Text.Trim();
            if (IsSubPath(strPath, m_RoutingOPData.RTLibPath))
            {
                m_RoutingOPData.InterconnectslibPath = strPath;
            }
            else
            {
                m_RoutingOPData.InterconnectslibPath = System.IO.Path.Combine(GetPrePathString(m_RoutingOPData.RTLibPath), GetLastPathString(strPath));
            }
        }
        /// <summary>
        /// Commits the library box when focus leaves it. If neither the text nor the tooltip names
        /// an existing folder, the user is warned and the text reverts to the stored RTLibPath.
        /// Otherwise RTLibPath takes the tooltip, which holds the resolved path for a bookmark
        /// title, or the text when the tooltip is empty. The eight file paths are then re-derived
        /// into the data object.
        /// </summary>
        private void txtRTlib_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                if (!Directory.Exists(textBox.Text) && !Directory.Exists(textBox.ToolTip.ToString()))
                {
                    string strMessage = RTCSResource.LoadResource("RTOP_RTSETTING_WrongRoutingPath");
                    string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    MessageBox.Show(strMessage, strCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                    textBox.Text = m_RoutingOPData.RTLibPath;
                }
                else
                {
                    if (string.IsNullOrEmpty(textBox.ToolTip.ToString()))
                    {
                        m_RoutingOPData.RTLibPath = textBox.Text.Trim();
                    }
                    else
                    {
                        m_RoutingOPData.RTLibPath = textBox.ToolTip.ToString().Trim();
                    }
                    UpdateOtherPaths(m_RoutingOPData.RTLibPath, true);
                }
            }
        }

        /// <summary>
        /// Mirrors the combo index into the data object. The null check covers selection changes
        /// raised during InitializeComponent, before the constructor assigns the data object.
        /// </summary>
        private void combUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_RoutingOPData != null)
            {
                m_RoutingOPData.iCurSelUnit = combUnit.SelectedIndex;
            }
        }
    }
}
