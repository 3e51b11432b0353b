/*
 * Drives an options page for routing file locations and general routing settings, keeping every
 * value in one RoutingOptionData object that the handlers share. LoadInitFileLocation fills that
 * object and the boxes. Sub-files inside the routing library folder are shown relative to it, and
 * each box's TextChanged handler rebuilds the full path, so the library path must be stored before
 * sub-file boxes are redrawn. Other buttons browse for files, restore defaults, or save and reload
 * all values as key = value lines in a text file. The upload button sends library files to a
 * connected platform, then opens a modal import window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.Linq; 
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using SolidWorks.Interop.SWRoutingLib;
using MelmeTia.RoutingToolBox;
using MelmeTia.Utility;
using MelmeTia.Resources;

namespace MelmeTia.RoutingOption
{
    /// <summary>
    /// RoutingFileLocations.xaml 的交互逻辑
    /// </summary>
    public partial class RoutingFileLocations : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Owner window for the folder browser dialog and for the modal progress window opened by
        /// AutoStartImport.
        /// </summary>
        private MainWindow parentWind;
        /// <summary>
        /// Working copy of every option on this page. Text box, combo box and button handlers write
        /// into it, and GetCurrentFileLocationSettingsData and CheckCurrentFileLocationContents
        /// read from it. Its RTLibPath is the base against which every shortened sub-file path is
        /// resolved.
        /// </summary>
        private RoutingOptionData m_RoutingOPData;
        /// <summary>
        /// Raised by OnRequestClose with empty event args.
        /// </summary>
        public event EventHandler RequestClose;

        public RoutingFileLocations(MainWindow pwin)
        {
            InitializeComponent();
            this.parentWind = pwin;
            // An empty options object is assigned after InitializeComponent. Handlers then have an
            // object to write to until SetRoutingOPData or LoadInitFileLocation fill it.
            this.m_RoutingOPData = new RoutingOptionData();
        }

        private void OnRequestClose()
        {
            // The null test skips the call when no handler is attached.
            if (RequestClose != null)
                RequestClose(this, EventArgs.Empty);
        }

        // “文件位置”页获取到的选项数据
        public void SetRoutingOPData(RoutingOptionData rtopData)
        {
            // Replaces the working object, so later edits on this page go into the object passed
            // here. LoadInitFileLocation writes into whichever object is held at the time it runs.
            this.m_RoutingOPData = rtopData;
        }

        // 从注册表获取数据
        public bool LoadInitFileLocation()
        {
            // Fills the page from the current settings. It returns false only when
            // CheckAllFilesPath finds the main paths empty and SolidWorks or the routing add-in
            // missing; in that case the unit, general settings and platform button are left as
            // they were. The library path is read first because InitilizeOtherPath needs it to
            // shorten the sub-file paths.
            string strOriginalRTPath = "";
            // 获取库路径
            RoutingOptionUtility.GetRoutingLibraryPath(out strOriginalRTPath);

            // 去掉坐标最后面多余的\
            int len = strOriginalRTPath.Length;
            // Strips one trailing backslash, so E:\Lib\ becomes E:\Lib. Removing the library's
            // length from E:\Lib\coverings.xml then leaves \coverings.xml with its leading
            // backslash.
            if (len - 1 >= 0)
            {
                if (strOriginalRTPath[len - 1].Equals('\\'))
                {
                    strOriginalRTPath = strOriginalRTPath.Remove(len - 1);
                }
            }
            // 复制选项数据
            this.m_RoutingOPData.RTLibPath = strOriginalRTPath.Trim();
            // Setting the text also fires txtRTlib_TextChanged, which stores the same trimmed
            // value while the box has no keyboard focus.
            this.txtRTlib.Text = strOriginalRTPath;

            // 获取装配体模板
            string strOriginalRTTemp = "";
            RoutingOptionUtility.GetRoutingAssemblyTemplate(out strOriginalRTTemp);
            // 复制选项数据
            this.m_RoutingOPData.RTTempPath = strOriginalRTTemp.Trim();
            // The template is kept as a full path. Setting the box fires txtRTTemp_TextChanged,
            // which writes the trimmed text into RTTempPath again.
            this.txtRTTemp.Text = strOriginalRTTemp;

            // 初始化其他路径
            InitilizeOtherPath(strOriginalRTPath);

            // 判断当前路径中的文件是否都已经找到了，没有的话则弹出提示框提示
            if (!this.CheckAllFilesPath())
            {
                // Returns before the general settings, the unit and the platform button are set
                // up, so a caller that gets false holds an object with only the paths filled.
                return false;
            }

            // 获取路由设置数据
            if (SWApiUtility.GetSWAppObject() != null)
            {
                // General routing settings are read only when a SolidWorks application object is
                // available; otherwise the object keeps what it already had.
                RoutingOptionUtility.GetRoutingSettingData(this.m_RoutingOPData);
            }

            // 把当前的单位序号复制一份
            this.m_RoutingOPData.iCurSelUnit = (int)LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnit();
            // The unit index comes from the library manager. Setting SelectedIndex also fires
            // combUnit_SelectionChanged, which writes the same index back.
            this.combUnit.SelectedIndex = this.m_RoutingOPData.iCurSelUnit;

            // Check if routing is installed or not for SP1
            if (SWApiUtility.IsRoutingOn() != true)
            {
                // Without routing, the three pipe-related boxes are emptied and they and their
                // browse buttons are disabled. Clearing each box fires its TextChanged handler,
                // which rewrites the matching path in the object from the new text.
                this.txtPipeTag.Text = string.Empty;
                this.txtPipeCove.Text = string.Empty;
                this.txtStandTube.Text = string.Empty;

                this.txtPipeTag.IsEnabled = false;
                this.txtPipeCove.IsEnabled = false;
                this.txtStandTube.IsEnabled = false;

                this.btnPipeCove.IsEnabled = false;
                this.btnPipeTag.IsEnabled = false;
                this.btnStandTube.IsEnabled = false;
            }

            // Same rule as UserControl_Loaded. When connected, the button is visible and enabled
            // but disabled in offline mode; otherwise it is collapsed.
            if (SWApiUtility.IsSWConnectedOrUES(false))
            {
                btnLoadToPlatform.Visibility = Visibility.Visible;
                btnLoadToPlatform.IsEnabled = true;
                btnLoadToPlatform.Content = RTCSResource.LoadResource("CMM_Batch_Save_To_3DExperience");
                if (SWApiUtility.IsSWConnectedInOfflineMode())
                {
                    btnLoadToPlatform.IsEnabled = false;
                }
            }
            else
            {
                btnLoadToPlatform.Visibility = Visibility.Collapsed;
            }

            return true;
        }

        // 返回当前的路径设置数据给调用的地方
        public void GetCurrentFileLocationSettingsData(ref RoutingOptionData routingFileLocData)
        {
            // Copies the ten file paths and the unit index into the caller's object; general
            // settings are not copied. Nothing happens when either object is null, and the ref
            // parameter itself is never reassigned, only its fields.
            if (routingFileLocData != null && this.m_RoutingOPData != null)
            {
                routingFileLocData.RTLibPath = this.m_RoutingOPData.RTLibPath;
                routingFileLocData.RTTempPath = this.m_RoutingOPData.RTTempPath;
                routingFileLocData.StandTubePath = this.m_RoutingOPData.StandTubePath;
                routingFileLocData.PipeCovePath = this.m_RoutingOPData.PipeCovePath;
                routingFileLocData.PipeTagPath = this.m_RoutingOPData.PipeTagPath;
                routingFileLocData.CableWirePath = this.m_RoutingOPData.CableWirePath;
                routingFileLocData.ComplibPath = this.m_RoutingOPData.ComplibPath;
                routingFileLocData.StandCablePath = this.m_RoutingOPData.StandCablePath;
                routingFileLocData.ElecCovePath = this.m_RoutingOPData.ElecCovePath;
                routingFileLocData.InterconnectslibPath = this.m_RoutingOPData.InterconnectslibPath;
                routingFileLocData.iCurSelUnit = this.m_RoutingOPData.iCurSelUnit;
            }
        }

        // 点击确定按钮时，判断是否真的修改了任何东西，是的话才刷新，否则就不刷新
        public bool CheckCurrentFileLocationContents(RoutingOptionData orgRoutingOptValues)
        {
            // Returns true when any of the ten paths differs from the original ignoring case, so
            // E:\Lib and e:\lib count as equal, or when the unit index differs. Any exception is
            // caught and gives false, meaning no change. Examples are a null path in the working
            // object or a null argument.
            try
            {
                if (!this.m_RoutingOPData.RTLibPath.Equals(orgRoutingOptValues.RTLibPath, StringComparison.InvariantCultureIgnoreCase)
                || !this.m_RoutingOPData.RTTempPath.Equals(orgRoutingOptValues.RTTempPath, StringComparison.InvariantCultureIgnoreCase)
                || !this.m_RoutingOPData.StandTubePath.Equals(orgRoutingOptValues.StandTubePath, StringComparison.InvariantCultureIgnoreCase)
                || !this.m_RoutingOPData.PipeCovePath.Equals(orgRoutingOptValues.PipeCovePath, StringComparison.InvariantCultureIgnoreCase)
                || !this.m_RoutingOPData.PipeTagPath.Equals(orgRoutingOptValues.PipeTagPath, StringComparison.InvariantCultureIgnoreCase)
                || !this.m_RoutingOPData.CableWirePath.Equals(orgRoutingOptValues.CableWirePath, StringComparison.InvariantCultureIgnoreCase)
                || !this.m_RoutingOPData.ComplibPath.Equals(orgRoutingOptValues.ComplibPath, StringComparison.InvariantCultureIgnoreCase)
                || !this.m_RoutingOPData.StandCablePath.Equals(orgRoutingOptValues.StandCablePath, StringComparison.InvariantCultureIgnoreCase)
                || !this.m_RoutingOPData.ElecCovePath.Equals(orgRoutingOptValues.ElecCovePath, StringComparison.InvariantCultureIgnoreCase)
                || !this.m_RoutingOPData.InterconnectslibPath.Equals(orgRoutingOptValues.InterconnectslibPath, StringComparison.InvariantCultureIgnoreCase)
                || this.m_RoutingOPData.iCurSelUnit != orgRoutingOptValues.iCurSelUnit)
                {
                    return true;
                }
            }
            catch
            { }
            return false;
        }

        // 所有路径都为空时，检查SW及装配路线附加模块并弹出提示
        private bool CheckAllFilesPath()
        {
            // Only six paths are tested: library, template, standard cable, standard tube, tag and
            // pipe covering. A path counts as missing when null or empty. If any of the six is
            // set, the result is true with no message. When all six are missing, the result is
            // false only if SolidWorks is not running or the routing add-in is not loaded;
            // otherwise it stays true.
            bool bIsAllFound = true;
            if ((this.m_RoutingOPData.RTLibPath == null || "" == this.m_RoutingOPData.RTLibPath)
                && (this.m_RoutingOPData.RTTempPath == null || "" == this.m_RoutingOPData.RTTempPath)
                && (this.m_RoutingOPData.StandCablePath == null || "" == this.m_RoutingOPData.StandCablePath)
                && (this.m_RoutingOPData.StandTubePath == null || "" == this.m_RoutingOPData.StandTubePath)
                && (this.m_RoutingOPData.PipeTagPath == null || "" == this.m_RoutingOPData.PipeTagPath)
                && (this.m_RoutingOPData.PipeCovePath == null || "" == this.m_RoutingOPData.PipeCovePath))
            {
                // 检测SW是否被打开了
                if (SWApiUtility.GetSWAppObject() == null)
                {
                    // 表示没有打开SW，那么路径找不到为正常，直接弹出提示信息
                    string strMsg = RTCSResource.LoadResource("CMM_RoutingLibPath_NotFindSolidworks");
                    string strBoxCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    System.Windows.MessageBox.Show(strMsg, strBoxCaption,
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                    bIsAllFound = false;
                }
                else if (!MelmeTia.Utility.SWApiUtility.IsRoutingAddinLoaded_New())
                {
                    // 表示没有找到装配路线附加模块的标志，那么也直接提示退出
                    string strMsg = RTCSResource.LoadResource("CMM_RoutingLibPath_NotFindAddin");
                    string strBoxCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    System.Windows.MessageBox.Show(strMsg, strBoxCaption,
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                    bIsAllFound = false;
                }
            }
            return bIsAllFound;
        }

        // 初始默认的路由库存放文件路径，也就是默认路由库的上一层
        private void InitilizeOtherPath(string strRoutingPath)
        {
            // Reads the eight sub-file paths from RoutingOptionUtility in turn and stores each
            // full path in the object. A path under strRoutingPath is shown shortened: library
            // E:\Lib and E:\Lib\coverings.xml show as \coverings.xml. Other paths show in full.
            // Each box assignment fires its TextChanged handler, which rebuilds the same full path
            // from the text.
            string strSubFilePath = "";
            RoutingOptionUtility.GetRoutingStandartTubePath(out strSubFilePath);
            m_RoutingOPData.StandTubePath = strSubFilePath;
            // IsSubPath takes the longer path first; this call asks whether strSubFilePath lies
            // under strRoutingPath.
            if (IsSubPath(strSubFilePath, strRoutingPath))
            {
                // Remove drops exactly the library's character count. Because IsSubPath compares
                // case-insensitively, E:\LIB\x.xml with library E:\Lib still leaves \x.xml.
                this.txtStandTube.Text = strSubFilePath.Remove(0, strRoutingPath.Length);
            }
            else
            {
                this.txtStandTube.Text = strSubFilePath;
            }

            RoutingOptionUtility.GetRoutingRouteCoverLibPath(out strSubFilePath);
            m_RoutingOPData.PipeCovePath = strSubFilePath;
            if (IsSubPath(strSubFilePath, strRoutingPath))
            {
                this.txtPipeCove.Text = strSubFilePath.Remove(0, strRoutingPath.Length);
            }
            else
            {
                this.txtPipeCove.Text = strSubFilePath;
            }

            RoutingOptionUtility.GetRoutingRouteTagLibPath(out strSubFilePath);
            m_RoutingOPData.PipeTagPath = strSubFilePath;
            if (IsSubPath(strSubFilePath, strRoutingPath))
            {
                this.txtPipeTag.Text = strSubFilePath.Remove(0, strRoutingPath.Length);
            }
            else
            {
                this.txtPipeTag.Text = strSubFilePath;
            }

            RoutingOptionUtility.GetRoutingStandardCablePath(out strSubFilePath);
            m_RoutingOPData.StandCablePath = strSubFilePath;
            if (IsSubPath(strSubFilePath, strRoutingPath))
            {
                this.txtStandCable.Text = strSubFilePath.Remove(0, strRoutingPath.Length);
            }
            else
            {
                this.txtStandCable.Text = strSubFilePath;
            }

            RoutingOptionUtility.GetRoutingCompLibPath(out strSubFilePath);
            m_RoutingOPData.ComplibPath = strSubFilePath;
            if (IsSubPath(strSubFilePath, strRoutingPath))
            {
                this.txtComplib.Text = strSubFilePath.Remove(0, strRoutingPath.Length);
            }
            else
            {
                this.txtComplib.Text = strSubFilePath;
            }

            RoutingOptionUtility.GetRoutingElecCabeWireLibPath(out strSubFilePath);
            m_RoutingOPData.CableWirePath = strSubFilePath;
            if (IsSubPath(strSubFilePath, strRoutingPath))
            {
                this.txtCableWire.Text = strSubFilePath.Remove(0, strRoutingPath.Length);
            }
            else
            {
                this.txtCableWire.Text = strSubFilePath;
            }

            RoutingOptionUtility.GetRoutingElectricalCoverLibPath(out strSubFilePath);
            m_RoutingOPData.ElecCovePath = strSubFilePath;
            if (IsSubPath(strSubFilePath, strRoutingPath))
            {
                this.txtElecCove.Text = strSubFilePath.Remove(0, strRoutingPath.Length);
            }
            else
            {
                this.txtElecCove.Text = strSubFilePath;
            }

            RoutingOptionUtility.GetRoutingInterconnectsLibPath(out strSubFilePath);
            m_RoutingOPData.InterconnectslibPath = strSubFilePath;
            if (IsSubPath(strSubFilePath, strRoutingPath))
            {
                this.txtInterconnectslib.Text = strSubFilePath.Remove(0, strRoutingPath.Length);
            }
            else
            {
                this.txtInterconnectslib.Text = strSubFilePath;
            }
        }

        // 装载默认的路由库下的项目文件路径，这里并不已经取得注册表中的路由库信息，而是自己手动定义路由库下默认项目文件路径
        private void LoadDefaultOtherPath()
        {
            // Builds default sub-file paths under the library folder held in the object and
            // returns at once when that path is empty. Each full path joins the library, after one
            // trailing backslash is removed, with a fixed relative name. The box shows the same
            // name with a leading backslash, which its TextChanged handler joins back to the same
            // full path.
            string strRoutingLibPath = m_RoutingOPData.RTLibPath;
            if (strRoutingLibPath.Equals(""))
            {
                return;
            }

            // The tube, pipe covering and tag defaults are set only when routing is on; otherwise
            // those three paths keep their earlier values.
            if (SWApiUtility.IsRoutingOn() == true)
            {
                // Example: library E:\Lib gives E:\Lib\Standard Tubes.xls, and the box shows
                // \Standard Tubes.xls.
                m_RoutingOPData.StandTubePath = Path.Combine(GetPrePathString(strRoutingLibPath), "Standard Tubes.xls");
                this.txtStandTube.Text = @"\Standard Tubes.xls";

                m_RoutingOPData.PipeCovePath = Path.Combine(GetPrePathString(strRoutingLibPath), @"coverings.xml");
                this.txtPipeCove.Text = @"\coverings.xml";

                m_RoutingOPData.PipeTagPath = Path.Combine(GetPrePathString(strRoutingLibPath), @"tag schemes.xml");
                this.txtPipeTag.Text = @"\tag schemes.xml";
            }

            m_RoutingOPData.StandCablePath = Path.Combine(GetPrePathString(strRoutingLibPath), @"Standard Cables.xls");
            this.txtStandCable.Text = @"\Standard Cables.xls";

            // The electrical files sit in an electrical subfolder: library E:\Lib gives
            // E:\Lib\electrical\components.xml.
            m_RoutingOPData.ComplibPath = Path.Combine(GetPrePathString(strRoutingLibPath), @"electrical\components.xml");
            this.txtComplib.Text = @"\electrical\components.xml";

            m_RoutingOPData.CableWirePath = Path.Combine(GetPrePathString(strRoutingLibPath), @"electrical\cable.xml");
            this.txtCableWire.Text = @"\electrical\cable.xml";

            m_RoutingOPData.ElecCovePath = Path.Combine(GetPrePathString(strRoutingLibPath), @"electrical\coverings-electrical.xml");
            this.txtElecCove.Text = @"\electrical\coverings-electrical.xml";

            m_RoutingOPData.InterconnectslibPath = Path.Combine(GetPrePathString(strRoutingLibPath), @"electrical\interconnectsandaccessorieslibrary.xml");
            this.txtInterconnectslib.Text = @"\electrical\interconnectsandaccessorieslibrary.xml";
        }

        // 更新界面上的所有其他内容
        private void UpdateAllPath()
        {
            // Redraws every sub-file box against the stored library path. A null or empty library
            // path shows a warning and leaves the boxes as they are. Otherwise the trimmed library
            // path goes to the overload below.
            if (this.m_RoutingOPData.RTLibPath != null
                && this.m_RoutingOPData.RTLibPath.Length > 0)
            {
                UpdateAllPath(this.m_RoutingOPData.RTLibPath.Trim());
            }
            else
            {
                // 弹出友好信息提示
                string strMsg = RTCSResource.LoadResource("CMM_RoutingLibPath_Invalid");
                string strMsgBoxCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                System.Windows.MessageBox.Show(strMsg, strMsgBoxCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        // 更新界面上的所有其他内容
        private void UpdateAllPath(string strRoutingPath)
        {
            // For each of the eight sub-files, first shows the full stored path and then, if it
            // lies under strRoutingPath, the shortened form. Each assignment fires the box's
            // TextChanged handler, which resolves the text against RTLibPath, so RTLibPath must
            // already hold the new library. A path outside the new library stays shown in full.
            // Every stored path must be non-null, since Trim or Split on null throws.
            string strStandTube = this.m_RoutingOPData.StandTubePath.Trim();
            this.txtStandTube.Text = strStandTube;
            if (IsSubPath(strStandTube, strRoutingPath))
            {
                this.txtStandTube.Text = strStandTube.Remove(0, strRoutingPath.Length);
            }

            string strPipeCove = this.m_RoutingOPData.PipeCovePath.Trim();
            this.txtPipeCove.Text = strPipeCove;
            if (IsSubPath(strPipeCove, strRoutingPath))
            {
                this.txtPipeCove.Text = strPipeCove.Remove(0, strRoutingPath.Length);
            }

            string strPipeTag = this.m_RoutingOPData.PipeTagPath.Trim();
            this.txtPipeTag.Text = strPipeTag;
            if (IsSubPath(strPipeTag, strRoutingPath))
            {
                this.txtPipeTag.Text = strPipeTag.Remove(0, strRoutingPath.Length);
            }

            // The five electrical paths are used as stored, without Trim, unlike the three pipe
            // paths above.
            string strCableWire = this.m_RoutingOPData.CableWirePath;
            this.txtCableWire.Text = strCableWire;
            if (IsSubPath(strCableWire, strRoutingPath))
            { 
                this.txtCableWire.Text = strCableWire.Remove(0, strRoutingPath.Length);
            }

            string strComplib = this.m_RoutingOPData.ComplibPath;
            this.txtComplib.Text = strComplib;
            if (IsSubPath(strComplib, strRoutingPath))
            {
                this.txtComplib.Text = strComplib.Remove(0, strRoutingPath.Length);
            }

            string strStandCable = this.m_RoutingOPData.StandCablePath;
            this.txtStandCable.Text = strStandCable;
            if (IsSubPath(strStandCable, strRoutingPath))
            {
                this.txtStandCable.Text = strStandCable.Remove(0, strRoutingPath.Length);
            }

            string strElecCove = this.m_RoutingOPData.ElecCovePath;
            this.txtElecCove.Text = strElecCove;
            if (IsSubPath(strElecCove, strRoutingPath))
            {
                this.txtElecCove.Text = strElecCove.Remove(0, strRoutingPath.Length);
            }

            string strInterconnectslib = this.m_RoutingOPData.InterconnectslibPath;
            this.txtInterconnectslib.Text = strInterconnectslib;
            if (IsSubPath(strInterconnectslib, strRoutingPath))
            {
                this.txtInterconnectslib.Text = strInterconnectslib.Remove(0, strRoutingPath.Length);
            }
        }

        // 去掉路径末尾多余的\，如E:\ab\cd\返回E:\ab\cd
        private string GetPrePathString(string pathString)
        {
            // Trims whitespace, then removes at most one trailing backslash, so E:\a\\ becomes
            // E:\a\. Used on the library path before Path.Combine when building sub-file paths.
            pathString = pathString.Trim();
            int nLen = pathString.Length;
            if (nLen > 0)
            {
                if (pathString[nLen - 1].Equals('\\'))
                {
                    pathString = pathString.Remove(nLen - 1);
                }
            }
            return pathString;
        }

        // 去掉路径开头的\，如\mn返回mn
        private string GetLastPathString(string pathString)
        {
            // Removes at most one leading backslash after trimming. Path.Combine returns its
            // second argument alone when it is rooted, and text such as \coverings.xml counts as
            // rooted. Stripping the backslash lets the TextChanged handlers join the name onto the
            // library folder.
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

        // 判断路径是否是另一个的子路径，如E:\库\abc是E:\库的子路径
        private bool IsSubPath(string parentPath, string childPath)
        {
            // Returns true when childPath is a prefix of parentPath by whole backslash-separated
            // segments, compared in lower case; callers pass the longer path first. Empty segments
            // of childPath are skipped, so a trailing backslash is ignored and an empty childPath
            // matches any path.
            bool bIsSubPath = true;

            string[] arrParentPath = parentPath.Split('\\');
            string[] arrChildPath = childPath.Split('\\');

            List<string> retParentList = new List<string>();
            List<string> retChildList = new List<string>();

            foreach (var parentPathItem in arrParentPath)
            {
                retParentList.Add(parentPathItem.ToLower());
            }

            foreach (var childPathPathItem in arrChildPath)
            {
                retChildList.Add(childPathPathItem.ToLower());
            }

            // A prefix cannot have more segments than the full path. This test also keeps the
            // index used below within retParentList.
            if (retChildList.Count > retParentList.Count)
            {
                return false;
            }

            int nIndex = 0;
            // Example: parentPath E:\Lib\electrical\cable.xml and childPath e:\lib split into [e:,
            // lib, electrical, cable.xml] and [e:, lib]. Both child segments match at indexes 0
            // and 1, so the result is true. With childPath E:\Libs the second segment differs and
            // the result is false.
            foreach (var childPathPathItem in retChildList)
            {
                // An empty segment still advances the index so later segments stay aligned;
                // childPath E:\Lib\ splits into [e:, lib, ""] and its last entry is skipped.
                if (childPathPathItem.Equals(""))
                {
                    nIndex++;
                    continue;
                }

                if (!(retParentList[nIndex]).Equals(childPathPathItem))
                {
                    bIsSubPath = false;
                    break;
                }
                nIndex++;
            }

            return bIsSubPath;
        }

        // 获取相对路径
        private string GetRelativePath(string fullPath)
        {
            // Removes the library path's characters from the front of a path that lies under the
            // library, so E:\Lib\tag schemes.xml becomes \tag schemes.xml. Any other path comes
            // back unchanged, which is how a file accepted from outside the library is shown in
            // full.
            string absPath = fullPath;

            if (IsSubPath(fullPath, this.m_RoutingOPData.RTLibPath))
            {
                absPath = fullPath.Remove(0, this.m_RoutingOPData.RTLibPath.Length);
            }

            return absPath;
        }

        // 恢复默认初始设置
        private void LoadDefaultSettings()
        {
            // Resets every general setting to fixed values. All switches are on except stub
            // dimensions, auto naming, default template, saving parts externally, triad and
            // centerline dimensions. Both bend radius checks become 2, rotation increment 15,
            // slack "0" and text size 7.0. Paths and unit are not touched; btnDefaulSet_Click sets
            // those first.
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

        // 装载选项数据
        private void LoadRoutingOptionData(string strSelPath)
        {
            // 读取文件指定行[Read text file contents]
            string[] databuffer = File.ReadAllLines(strSelPath, Encoding.UTF8);
            // Reads a file written by SaveRoutingOptionData and tests each line against every
            // known key with Contains. Lines may come in any order, header lines are ignored, and
            // a missing key leaves its setting unchanged. The value starts at index key length
            // minus one and is then trimmed. For "Custom fitting = 1" the key is 17 characters,
            // Substring(16) is " 1" and Trim gives "1". This assumes the key begins the line.
            for (int i = 0; i < databuffer.Length; i++)
            {
                string subStrFile = "Cable library = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    // Only the object is set here; btnLoadSet_Click redraws the sub-file boxes
                    // afterwards through UpdateAllPath.
                    this.m_RoutingOPData.CableWirePath = databuffer[i].Substring(subStrFile.Length - 1).Trim();
                }
                subStrFile = "Route default library = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    this.m_RoutingOPData.RTLibPath = databuffer[i].Substring(subStrFile.Length - 1).Trim();
                    // The box text is set together with the object, and txtRTlib_TextChanged
                    // stores the same value when the box lacks keyboard focus.
                    this.txtRTlib.Text = databuffer[i].Substring(subStrFile.Length - 1).Trim();
                }
                subStrFile = "Template library = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    // Only the box is set; txtRTTemp_TextChanged copies the text into RTTempPath.
                    this.txtRTTemp.Text = databuffer[i].Substring(subStrFile.Length - 1).Trim();
                }
                subStrFile = "Component library = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    this.m_RoutingOPData.ComplibPath = databuffer[i].Substring(subStrFile.Length - 1).Trim();
                }
                subStrFile = "Standard tube file = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    this.m_RoutingOPData.StandTubePath = databuffer[i].Substring(subStrFile.Length - 1).Trim();
                }
                subStrFile = "Standard cable file = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    this.m_RoutingOPData.StandCablePath = databuffer[i].Substring(subStrFile.Length - 1).Trim();
                }
                subStrFile = "Standard piping or tubing covering library file = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    this.m_RoutingOPData.PipeCovePath = databuffer[i].Substring(subStrFile.Length - 1).Trim();
                }
                subStrFile = "Standard piping tag schemes library file = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    this.m_RoutingOPData.PipeTagPath = databuffer[i].Substring(subStrFile.Length - 1).Trim();
                }
                subStrFile = "Standard electrical covering library file = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    this.m_RoutingOPData.ElecCovePath = databuffer[i].Substring(subStrFile.Length - 1).Trim();
                }
                subStrFile = "InterconnectsAndAccessories library = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    this.m_RoutingOPData.InterconnectslibPath = databuffer[i].Substring(subStrFile.Length - 1).Trim();
                }
                subStrFile = "Custom fitting = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    string CustomFit = (databuffer[i].Substring(subStrFile.Length - 1).Trim());
                    // A flag is true only for the exact text "1"; "0", "true" or anything else
                    // gives false.
                    this.m_RoutingOPData.bCreateCustomFitting = (CustomFit.Equals("1")) ? true : false;
                }
                subStrFile = "Pipes on open segments = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    string OpenSegment = (databuffer[i].Substring(subStrFile.Length - 1).Trim());
                    this.m_RoutingOPData.bCreatePipe = (OpenSegment.Equals("1")) ? true : false;
                }
                subStrFile = "Auto sketch fillet = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    string AutoFillet = (databuffer[i].Substring(subStrFile.Length - 1).Trim());
                    this.m_RoutingOPData.bAutoCreateFillet = (AutoFillet.Equals("1")) ? true : false;
                }
                subStrFile = "Auto route on drop of flanges = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    string DropFlanges = (databuffer[i].Substring(subStrFile.Length - 1).Trim());
                    this.m_RoutingOPData.bDropFlange = (DropFlanges.Equals("1")) ? true : false;
                }
                subStrFile = "Auto route on drop of clips = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    string DropClips = (databuffer[i].Substring(subStrFile.Length - 1).Trim());
                    this.m_RoutingOPData.bDropClip = (DropClips.Equals("1")) ? true : false;
                }
                subStrFile = "Minimum bend radius check for cables = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    // A value that is not an integer is dropped by the empty catch, keeping the
                    // previous setting. The wire check, rotation increment and text size below are
                    // handled the same way.
                    try
                    {
                        string MinBendRadCab = databuffer[i].Substring(subStrFile.Length - 1).Trim();
                        this.m_RoutingOPData.iEnableMBRCable = Convert.ToInt32(MinBendRadCab);
                    }
                    catch
                    { }
                }
                subStrFile = "Minimum bend radius check for wires = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    try
                    {
                        string MinBendRadWire = databuffer[i].Substring(subStrFile.Length - 1).Trim();
                        this.m_RoutingOPData.iEnableMBRWire = Convert.ToInt32(MinBendRadWire);
                    }
                    catch
                    { }
                }
                subStrFile = "Auto add dimensions = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    string AutoAddDem = (databuffer[i].Substring(subStrFile.Length - 1).Trim());
                    this.m_RoutingOPData.bAutoAddDimForStub = (AutoAddDem.Equals("1")) ? true : false;
                }
                subStrFile = "Auto name template = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    string AutoAddName = (databuffer[i].Substring(subStrFile.Length - 1).Trim());
                    this.m_RoutingOPData.bAutoNameForPart = (AutoAddName.Equals("1")) ? true : false;
                }
                subStrFile = "Use default template = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    string UsedefaultTemplate = (databuffer[i].Substring(subStrFile.Length - 1).Trim());
                    this.m_RoutingOPData.bDefaultDocForRoute = (UsedefaultTemplate.Equals("1")) ? true : false;
                }
                subStrFile = "Component rotation increment = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    try
                    {
                        string iDegreeIncre = databuffer[i].Substring(subStrFile.Length - 1).Trim();
                        this.m_RoutingOPData.iDegreeIncrement = Convert.ToInt32(iDegreeIncre);
                    }
                    catch
                    { }
                }
                subStrFile = "Route slack percentage = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    string strValue = databuffer[i].Substring(subStrFile.Length - 1).Trim();
                    // The slack percentage is kept as text with no number check.
                    this.m_RoutingOPData.strSlackPer = strValue;
                }
                subStrFile = "Connection/Route point text size = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    try
                    {
                        string textSizeStr = databuffer[i].Substring(subStrFile.Length - 1).Trim();
                        this.m_RoutingOPData.dTextSize = Convert.ToDouble(textSizeStr);
                    }
                    catch
                    { }
                }
                subStrFile = "Save route assembly externally = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    string AssFileExt = (databuffer[i].Substring(subStrFile.Length - 1).Trim());
                    this.m_RoutingOPData.bSaveAssExt = (AssFileExt.Equals("1")) ? true : false;
                }
                subStrFile = "Save route parts externally = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    string FileExt = (databuffer[i].Substring(subStrFile.Length - 1).Trim());
                    this.m_RoutingOPData.bSavePartExt = (FileExt.Equals("1")) ? true : false;
                }
                subStrFile = "Show coverings in the Bill of Materials = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    string strBillofMaterial = (databuffer[i].Substring(subStrFile.Length - 1).Trim());
                    this.m_RoutingOPData.bCoveringInBOM = (strBillofMaterial.Equals("1")) ? true : false;
                }
                subStrFile = "Enable route error checking = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    string strEnableErrCheck = (databuffer[i].Substring(subStrFile.Length - 1).Trim());
                    this.m_RoutingOPData.bEnableErrCheck = (strEnableErrCheck.Equals("1")) ? true : false;
                }
                subStrFile = "Display error balloons = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    string strErrBalloon = (databuffer[i].Substring(subStrFile.Length - 1).Trim());
                    this.m_RoutingOPData.bDisplayErrBalloon = (strErrBalloon.Equals("1")) ? true : false;
                }
                subStrFile = "Use triad to position and orient components = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    string strUseTriad = (databuffer[i].Substring(subStrFile.Length - 1).Trim());
                    this.m_RoutingOPData.bUseTriad = (strUseTriad.Equals("1")) ? true : false;
                }
                subStrFile = "Use route centerline dimension = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    string strUseCenterDim = (databuffer[i].Substring(subStrFile.Length - 1).Trim());
                    this.m_RoutingOPData.bUseCenterLineDim = (strUseCenterDim.Equals("1")) ? true : false;
                }
                subStrFile = "Routing library manager units index = ";
                if (databuffer[i].Contains(subStrFile))
                {
                    string strUnitIndex = (databuffer[i].Substring(subStrFile.Length - 1).Trim());
                    // This key is parsed without a try block, so a non-integer value throws out of
                    // the method and skips any later lines. Setting SelectedIndex also fires
                    // combUnit_SelectionChanged.
                    this.m_RoutingOPData.iCurSelUnit = Convert.ToInt32(strUnitIndex);
                    this.combUnit.SelectedIndex = Convert.ToInt32(strUnitIndex);
                }
            }
        }

        // 保存选项数据
        private void SaveRoutingOptionData(string strSelPath)
        {
            // Writes every option as a "key = value" line under two header blocks, then overwrites
            // the file in UTF-8. Each key must stay spelled exactly as in LoadRoutingOptionData or
            // its value is not read back. Flags are written as 1 or 0, which the loader turns back
            // into true or false.
            List<string> saveStrArr = new List<string>();
            saveStrArr.Add("---------------------------------------------------------");
            saveStrArr.Add("Routing - File Locations");
            saveStrArr.Add("---------------------------------------------------------");
            saveStrArr.Add("Route default library = " + this.m_RoutingOPData.RTLibPath);
            saveStrArr.Add("Template library = " + this.m_RoutingOPData.RTTempPath);
            saveStrArr.Add("Standard tube file = " + this.m_RoutingOPData.StandTubePath);
            saveStrArr.Add("Standard piping or tubing covering library file = " + this.m_RoutingOPData.PipeCovePath);
            saveStrArr.Add("Standard piping tag schemes library file = " + this.m_RoutingOPData.PipeTagPath);
            saveStrArr.Add("Cable library = " + this.m_RoutingOPData.CableWirePath);
            saveStrArr.Add("Component library = " + this.m_RoutingOPData.ComplibPath);
            saveStrArr.Add("Standard cable file = " + this.m_RoutingOPData.StandCablePath);
            saveStrArr.Add("Standard electrical covering library file = " + this.m_RoutingOPData.ElecCovePath);
            saveStrArr.Add("Routing library manager units index = " + this.m_RoutingOPData.iCurSelUnit.ToString());
            // The selected unit's display text is written after its index, but the loader reads
            // only the index line. SelectedValue must be a ComboBoxItem, since the cast and the
            // Content access fail otherwise.
            System.Windows.Controls.ComboBoxItem cbi = (System.Windows.Controls.ComboBoxItem)combUnit.SelectedValue;
            saveStrArr.Add("Routing library manager units value = " + cbi.Content.ToString());
            saveStrArr.Add("InterconnectsAndAccessories library = " + this.m_RoutingOPData.InterconnectslibPath);

            saveStrArr.Add("---------------------------------------------------------");
            saveStrArr.Add("Routing - General Settings");
            saveStrArr.Add("---------------------------------------------------------");
            saveStrArr.Add("Custom fitting = " + ((m_RoutingOPData.bCreateCustomFitting) ? "1" : "0"));
            saveStrArr.Add("Pipes on open segments = " + ((m_RoutingOPData.bCreatePipe) ? "1" : "0"));
            saveStrArr.Add("Auto sketch fillet = " + ((m_RoutingOPData.bAutoCreateFillet) ? "1" : "0"));
            saveStrArr.Add("Auto route on drop of flanges = " + ((m_RoutingOPData.bDropFlange) ? "1" : "0"));
            saveStrArr.Add("Auto route on drop of clips = " + ((m_RoutingOPData.bDropClip) ? "1" : "0"));
            saveStrArr.Add("Minimum bend radius check for cables = " + this.m_RoutingOPData.iEnableMBRCable.ToString());
            saveStrArr.Add("Minimum bend radius check for wires = " + this.m_RoutingOPData.iEnableMBRWire.ToString());
            saveStrArr.Add("Auto add dimensions = " + ((m_RoutingOPData.bAutoAddDimForStub) ? "1" : "0"));
            saveStrArr.Add("Auto name template = " + ((m_RoutingOPData.bAutoNameForPart) ? "1" : "0"));
            saveStrArr.Add("Use default template = " + ((m_RoutingOPData.bDefaultDocForRoute) ? "1" : "0"));
            saveStrArr.Add("Component rotation increment = " + this.m_RoutingOPData.iDegreeIncrement.ToString());
            saveStrArr.Add("Route slack percentage = " + this.m_RoutingOPData.strSlackPer);
            saveStrArr.Add("Connection/Route point text size = " + this.m_RoutingOPData.dTextSize.ToString());
            saveStrArr.Add("Save route assembly externally = " + ((m_RoutingOPData.bSaveAssExt) ? "1" : "0"));
            saveStrArr.Add("Save route parts externally = " + ((m_RoutingOPData.bSavePartExt) ? "1" : "0"));
            saveStrArr.Add("Show coverings in the Bill of Materials = " + ((m_RoutingOPData.bCoveringInBOM) ? "1" : "0"));
            saveStrArr.Add("Enable route error checking = " + ((m_RoutingOPData.bEnableErrCheck) ? "1" : "0"));
            saveStrArr.Add("Display error balloons = " + ((m_RoutingOPData.bDisplayErrBalloon) ? "1" : "0"));
            saveStrArr.Add("Use triad to position and orient components = " + ((m_RoutingOPData.bUseTriad) ? "1" : "0"));
            saveStrArr.Add("Use route centerline dimension = " + ((m_RoutingOPData.bUseCenterLineDim) ? "1" : "0"));

            File.WriteAllLines(strSelPath, saveStrArr.ToArray(), Encoding.UTF8);
        }

        // Routing路径点击
        private void btnRTlib_Click(object sender, RoutedEventArgs e)
        {
            // Tries the SolidWorks folder browser first; a result of -1 falls back to the
            // FileApiUtility browser. Both start from the current box text. Results 1 and 0 are
            // both taken as a chosen folder. UpdateAllPath runs even when no folder is chosen,
            // then just redrawing the boxes against the current text.
            string strFolderSelPath = "";
            int iSelResult = -1; 
            
            // 判断SW得到打开了
            iSelResult = SWApiUtility.OpenFolderBrowserDialog(this.parentWind, txtRTlib.Text, out strFolderSelPath);
            if( -1 == iSelResult)
            {
                // 没有得到SW实例，则用Windows的原生方式去打开文件夹浏览器
                iSelResult = FileApiUtility.OpenFolderBrowserDialog(this.parentWind, txtRTlib.Text, out strFolderSelPath);
            }

            // 单击确定返回极端
            if (1 == iSelResult || 0 == iSelResult)
            {
                if (strFolderSelPath != null)
                {
                    // A null selection keeps the old box text, which is then stored again below.
                    this.txtRTlib.Text = strFolderSelPath.Trim();
                }
                this.m_RoutingOPData.RTLibPath = this.txtRTlib.Text.Trim();
            }

            // The store above must come first, because each sub-file box's TextChanged handler
            // resolves its text against RTLibPath.
            this.UpdateAllPath(this.txtRTlib.Text);
        }

        // Templete路径点击
        private void btnRTTemp_Click(object sender, RoutedEventArgs e)
        {
            // Splits the current template text at its last backslash to seed the dialog.
            // C:\T\route.asmdot gives file name route.asmdot and directory C:\T\, keeping the
            // backslash. Text with no backslash becomes the file name with an empty directory. A
            // result of 0 counts as a chosen file, which goes into the box and, through
            // txtRTTemp_TextChanged, into RTTempPath.
            string strPathSelected;

            string strFileName = "";
            string strDirectory = "";

            if (!txtRTTemp.Text.Trim().Equals(""))
            {
                string strContent = txtRTTemp.Text.Trim();
                int nIndex = strContent.LastIndexOf(@"\");

                strFileName = strContent.Substring(nIndex + 1);
                strDirectory = strContent.Substring(0, strContent.Length - strFileName.Length);
            }

            string strFilter = RTCSResource.LoadResource("CMM_FILTER_ASMDOT");
            string strDialogTitle = RTCSResource.LoadResource("CMM_TITLE_Open");


            if (FileApiUtility.OpenFileDialog(strFileName, strDirectory, strFilter, strDialogTitle, false, out strPathSelected) == 0)
            {
                this.txtRTTemp.Text = strPathSelected;
            }
        }

        // Pipe and tube standard file路径点击
        private void btnStandTube_Click(object sender, RoutedEventArgs e)
        {
            // Seeds the dialog from the stored full path, not from the box, which may hold a
            // shortened form. The split works as in btnRTTemp_Click. A chosen file outside the
            // library needs confirmation: OK keeps it shown in full, Cancel drops it. A file
            // inside is shown shortened, such as \Standard Tubes.xls, and txtStandTube_TextChanged
            // rebuilds the full path.
            string strPathSelected;

            string strFileName = "";
            string strDirectory = "";

            if (!m_RoutingOPData.StandTubePath.Trim().Equals(""))
            {
                string strContent = m_RoutingOPData.StandTubePath.Trim();
                int nIndex = strContent.LastIndexOf(@"\");

                strFileName = strContent.Substring(nIndex + 1);
                strDirectory = strContent.Substring(0, strContent.Length - strFileName.Length);
            }

            string strFilter = RTCSResource.LoadResource("CMM_FILTER_XLS");
            string strDialogTitle = RTCSResource.LoadResource("CMM_TITLE_Open");


            if (FileApiUtility.OpenFileDialog(strFileName, strDirectory, strFilter, strDialogTitle, false, out strPathSelected) == 0)
            {
                // The chosen path goes first, so this asks whether it lies under the library.
                // While the library path is empty, every file matches and no warning appears.
                if (!IsSubPath(strPathSelected, this.m_RoutingOPData.RTLibPath))
                {
                    string strMsg = RTCSResource.LoadResource("RTOP_RTSETTING_CheckPath");
                    string strBoxCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    if (MessageBoxResult.OK == System.Windows.MessageBox.Show(strMsg, strBoxCaption,
                        MessageBoxButton.OKCancel, MessageBoxImage.Warning))
                    {
                        // GetRelativePath returns an outside path unchanged. The box then holds
                        // the full path, and the TextChanged handler stores it as is because
                        // Path.Combine returns a rooted second argument.
                        this.txtStandTube.Text = GetRelativePath(strPathSelected);
                    }
                }
                else
                {
                    txtStandTube.Text = GetRelativePath(strPathSelected);
                }
            }
        }

        // Pipe covering library file路径点击
        private void btnPipeCove_Click(object sender, RoutedEventArgs e)
        {
            // Same steps as btnStandTube_Click for the pipe covering file, using the XML filter
            // and PipeCovePath as the start.
            string strPathSelected;

            string strFileName = "";
            string strDirectory = "";

            if (!m_RoutingOPData.PipeCovePath.Trim().Equals(""))
            {
                string strContent = m_RoutingOPData.PipeCovePath.Trim();
                int nIndex = strContent.LastIndexOf(@"\");

                strFileName = strContent.Substring(nIndex + 1);
                strDirectory = strContent.Substring(0, strContent.Length - strFileName.Length);
            }

            string strFilter = RTCSResource.LoadResource("CMM_FILTER_XML");
            string strDialogTitle = RTCSResource.LoadResource("CMM_TITLE_Open");


            if (FileApiUtility.OpenFileDialog(strFileName, strDirectory, strFilter, strDialogTitle, false, out strPathSelected) == 0)
            {
                if (!IsSubPath(strPathSelected, this.m_RoutingOPData.RTLibPath))
                {
                    string strMsg = RTCSResource.LoadResource("RTOP_RTSETTING_CheckPath");
                    string strBoxCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    if (MessageBoxResult.OK == System.Windows.MessageBox.Show(strMsg, strBoxCaption,
                        MessageBoxButton.OKCancel, MessageBoxImage.Warning))
                    {
                        this.txtPipeCove.Text = GetRelativePath(strPathSelected);
                    }
                }
                else
                {
                    this.txtPipeCove.Text = GetRelativePath(strPathSelected);
                }
            }
        }

        // Pipe tag schemes library file路径点击
        private void btnPipeTag_Click(object sender, RoutedEventArgs e)
        {
            // Same steps as btnStandTube_Click for the tag schemes file, using the XML filter.
            // This button is disabled when routing is off.
            string strPathSelected;

            string strFileName = "";
            string strDirectory = "";

            if (!m_RoutingOPData.PipeTagPath.Trim().Equals(""))
            {
                string strContent = m_RoutingOPData.PipeTagPath.Trim();
                int nIndex = strContent.LastIndexOf(@"\");

                strFileName = strContent.Substring(nIndex + 1);
                strDirectory = strContent.Substring(0, strContent.Length - strFileName.Length);
            }

            string strFilter = RTCSResource.LoadResource("CMM_FILTER_XML");
            string strDialogTitle = RTCSResource.LoadResource("CMM_TITLE_Open");


            if (FileApiUtility.OpenFileDialog(strFileName, strDirectory, strFilter, strDialogTitle, false, out strPathSelected) == 0)
            {
                if (!IsSubPath(strPathSelected, this.m_RoutingOPData.RTLibPath))
                {
                    string strMsg = RTCSResource.LoadResource("RTOP_RTSETTING_CheckPath");
                    string strBoxCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    if (MessageBoxResult.OK == System.Windows.MessageBox.Show(strMsg, strBoxCaption,
                        MessageBoxButton.OKCancel, MessageBoxImage.Warning))
                    {
                        this.txtPipeTag.Text = GetRelativePath(strPathSelected);
                    }
                }
                else
                {
                    this.txtPipeTag.Text = GetRelativePath(strPathSelected);
                }
            }
        }

        // Cable And Wires library file路径点击
        private void btnCableWire_Click(object sender, RoutedEventArgs e)
        {
            // Same steps as btnStandTube_Click for the cable and wire library, seeded from
            // CableWirePath with the XML filter.
            string strPathSelected;

            string strFileName = "";
            string strDirectory = "";

            if (!m_RoutingOPData.CableWirePath.Trim().Equals(""))
            {
                string strContent = m_RoutingOPData.CableWirePath.Trim();
                int nIndex = strContent.LastIndexOf(@"\");

                strFileName = strContent.Substring(nIndex + 1);
                strDirectory = strContent.Substring(0, strContent.Length - strFileName.Length);
            }

            string strFilter = RTCSResource.LoadResource("CMM_FILTER_XML");
            string strDialogTitle = RTCSResource.LoadResource("CMM_TITLE_Open");

            if (FileApiUtility.OpenFileDialog(strFileName, strDirectory, strFilter, strDialogTitle, false, out strPathSelected) == 0)
            {
                if (!IsSubPath(strPathSelected, this.m_RoutingOPData.RTLibPath))
                {
                    string strMsg = RTCSResource.LoadResource("RTOP_RTSETTING_CheckPath");
                    string strBoxCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    if (MessageBoxResult.OK == System.Windows.MessageBox.Show(strMsg, strBoxCaption,
                        MessageBoxButton.OKCancel, MessageBoxImage.Warning))
                    {
                        this.txtCableWire.Text = GetRelativePath(strPathSelected);
                    }
                }
                else
                {
                    this.txtCableWire.Text = GetRelativePath(strPathSelected);
                }
            }
        } 

        // Electical and cable component library file路径点击
        private void btnComplib_Click(object sender, RoutedEventArgs e)
        {
            // Same steps as btnStandTube_Click for the component library, seeded from ComplibPath
            // with the XML filter.
            string strPathSelected;

            string strFileName = "";
            string strDirectory = "";

            if (!m_RoutingOPData.ComplibPath.Trim().Equals(""))
            {
                string strContent = m_RoutingOPData.ComplibPath.Trim();
                int nIndex = strContent.LastIndexOf(@"\");

                strFileName = strContent.Substring(nIndex + 1);
                strDirectory = strContent.Substring(0, strContent.Length - strFileName.Length);
            }

            string strFilter = RTCSResource.LoadResource("CMM_FILTER_XML");
            string strDialogTitle = RTCSResource.LoadResource("CMM_TITLE_Open");


            if (FileApiUtility.OpenFileDialog(strFileName, strDirectory, strFilter, strDialogTitle, false, out strPathSelected) == 0)
            {
                if (!IsSubPath(strPathSelected, this.m_RoutingOPData.RTLibPath))
                {
                    string strMsg = RTCSResource.LoadResource("RTOP_RTSETTING_CheckPath");
                    string strBoxCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    if (MessageBoxResult.OK == System.Windows.MessageBox.Show(strMsg, strBoxCaption,
                        MessageBoxButton.OKCancel, MessageBoxImage.Warning))
                    {
                        this.txtComplib.Text = GetRelativePath(strPathSelected);
                    }
                }
                else
                {
                    this.txtComplib.Text = GetRelativePath(strPathSelected);
                }
            }
        }

        // Electical standard cable file路径点击
        private void btnStandCable_Click(object sender, RoutedEventArgs e)
        {
            // Same steps as btnStandTube_Click for the standard cable file, which uses the XLS
            // filter like the tube file.
            string strPathSelected;

            string strFileName = "";
            string strDirectory = "";

            if (!m_RoutingOPData.StandCablePath.Trim().Equals(""))
            {
                string strContent = m_RoutingOPData.StandCablePath.Trim();
                int nIndex = strContent.LastIndexOf(@"\");

                strFileName = strContent.Substring(nIndex + 1);
                strDirectory = strContent.Substring(0, strContent.Length - strFileName.Length);
            }

            string strFilter = RTCSResource.LoadResource("CMM_FILTER_XLS");
            string strDialogTitle = RTCSResource.LoadResource("CMM_TITLE_Open");

            if (FileApiUtility.OpenFileDialog(strFileName, strDirectory, strFilter, strDialogTitle, false, out strPathSelected) == 0)
            {
                if (!IsSubPath(strPathSelected, this.m_RoutingOPData.RTLibPath))
                {
                    string strMsg = RTCSResource.LoadResource("RTOP_RTSETTING_CheckPath");
                    string strBoxCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    if (MessageBoxResult.OK == System.Windows.MessageBox.Show(strMsg, strBoxCaption,
                        MessageBoxButton.OKCancel, MessageBoxImage.Warning))
                    {
                        this.txtStandCable.Text = GetRelativePath(strPathSelected);
                    }
                }
                else
                {
                    this.txtStandCable.Text = GetRelativePath(strPathSelected);
                }
            }
        }

        // Electical covering library file路径点击
        private void btnElecCove_Click(object sender, RoutedEventArgs e)
        {
            // Same steps as btnStandTube_Click for the electrical covering library, seeded from
            // ElecCovePath.
            string strPathSelected;

            string strFileName = "";
            string strDirectory = "";

            if (!m_RoutingOPData.ElecCovePath.Trim().Equals(""))
            {
                string strContent = m_RoutingOPData.ElecCovePath.Trim();
                int nIndex = strContent.LastIndexOf(@"\");

                strFileName = strContent.Substring(nIndex + 1);
                strDirectory = strContent.Substring(0, strContent.Length - strFileName.Length);
            }

            string strFilter = RTCSResource.LoadResource("CMM_FILTER_XML");
            string strDialogTitle = RTCSResource.LoadResource("CMM_TITLE_Open");


            if (FileApiUtility.OpenFileDialog(strFileName, strDirectory, strFilter, strDialogTitle, false, out strPathSelected) == 0)
            {
                if (!IsSubPath(strPathSelected, this.m_RoutingOPData.RTLibPath))
                {
                    string strMsg = RTCSResource.LoadResource("RTOP_RTSETTING_CheckPath");
                    string strBoxCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    if (MessageBoxResult.OK == System.Windows.MessageBox.Show(strMsg, strBoxCaption,
                        MessageBoxButton.OKCancel, MessageBoxImage.Warning))
                    {
                        this.txtElecCove.Text = GetRelativePath(strPathSelected);
                    }
                }
                else
                {
                    this.txtElecCove.Text = GetRelativePath(strPathSelected);
                }
            }
        }
        
        // Electical Interconnects And Accessories library file路径点击
        private void btnInterconnectslib_Click(object sender, RoutedEventArgs e)
        {
            // Same steps as btnStandTube_Click for the interconnects and accessories library,
            // seeded from InterconnectslibPath.
            string strPathSelected;

            string strFileName = "";
            string strDirectory = "";

            if (!m_RoutingOPData.InterconnectslibPath.Trim().Equals(""))
            {
                string strContent = m_RoutingOPData.InterconnectslibPath.Trim();
                int nIndex = strContent.LastIndexOf(@"\");

                strFileName = strContent.Substring(nIndex + 1);
                strDirectory = strContent.Substring(0, strContent.Length - strFileName.Length);
            }

            string strFilter = RTCSResource.LoadResource("CMM_FILTER_XML");
            string strDialogTitle = RTCSResource.LoadResource("CMM_TITLE_Open");


            if (FileApiUtility.OpenFileDialog(strFileName, strDirectory, strFilter, strDialogTitle, false, out strPathSelected) == 0)
            {
                if (!IsSubPath(strPathSelected, this.m_RoutingOPData.RTLibPath))
                {
                    string strMsg = RTCSResource.LoadResource("RTOP_RTSETTING_CheckPath");
                    string strBoxCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    if (MessageBoxResult.OK == System.Windows.MessageBox.Show(strMsg, strBoxCaption,
                        MessageBoxButton.OKCancel, MessageBoxImage.Warning))
                    {
                        this.txtInterconnectslib.Text = GetRelativePath(strPathSelected);
                    }
                }
                else
                {
                    this.txtInterconnectslib.Text = GetRelativePath(strPathSelected);
                }
            }
        }

        // 保存设置
        private void btnSaveSet_Click(object sender, RoutedEventArgs e)
        {
            // Offers a save dialog seeded with a default name from resources and an empty
            // directory. On a result of 0, the whole working object is written by
            // SaveRoutingOptionData and a success message is shown.
            string strFileName = RTCSResource.LoadResource("CMM_Default_SqyName");
            string strDirectory = "";

            string strFilter = RTCSResource.LoadResource("CMM_FILTER_SqyFile");
            string strDialogTitle = RTCSResource.LoadResource("CMM_TITLE_SaveSqyFile");
            string strPathSelected;
            int nFilterIdx = 1;

            if (FileApiUtility.SaveFileDialog(strFileName, strDirectory, strFilter, strDialogTitle, out strPathSelected, out nFilterIdx) == 0)
            {
                SaveRoutingOptionData(strPathSelected);
                string strMsg = RTCSResource.LoadResource("CMM_SaveSuccessMsg");
                string strBoxCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                System.Windows.MessageBox.Show(strMsg, strBoxCaption, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        // 上图库
        private void btnLoadToPlatform_Click(object sender, RoutedEventArgs e)
        {

            // 弹出提示框，确认各方面准备妥当没有
            string strMsgBoxCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            // The warning is a resource format string filled with the button's label and a line
            // break.
            string strMsg = string.Format(RTCSResource.LoadResource("CMM_UPLOADTOPLATFORM_WARNING"), RTCSResource.LoadResource("CMM_Batch_Save_To_3DExperience"), Environment.NewLine);
            // The connection is checked again at click time. When it fails, the button is disabled
            // and nothing else happens.
            if(SWApiUtility.IsSWConnectedOrUES(true))
            {
                btnLoadToPlatform.IsEnabled = true;
            }
            else
            {
                btnLoadToPlatform.IsEnabled = false;
                return;
            }
            // Answering No stops here; only Yes goes on.
            if (MessageBoxResult.No == System.Windows.MessageBox.Show(strMsg, strMsgBoxCaption, MessageBoxButton.YesNo, MessageBoxImage.Warning))
            {
                return;
            }

            // A SolidWorks application object is needed before either upload path below is tried.
            SldWorks swApp = SWApiUtility.GetSWAppObject();
            // 关闭的时候检测swApp变量是否有，没有则不进行后续关闭操作
            if (swApp == null)
            {
                System.Windows.MessageBox.Show(RTCSResource.CMM_3dX_RUNSOLID_ERROR, strMsgBoxCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }


            // With bEnableConnectedDesignLib set, the SolidWorks batch save dialog uploads the
            // library folder and its results drive the import. Otherwise the library folder is
            // scanned for part and assembly files, which go straight to AutoStartImport.
            if (SWApiUtility.bEnableConnectedDesignLib)
            {
                SldWorks mySwApp = SWApiUtility.GetSldWorks();
                if (mySwApp != null)
                {
                    // 最小化所有窗口
                    RLMMainWindowMinMax.MinimizeRLMWindow();

                    //弹出窗口收集文件
                    string strFolderSelPath;
                    RoutingOptionUtility.GetRoutingLibraryPath(out strFolderSelPath);
                    // The library path is read again from RoutingOptionUtility rather than from
                    // this page. RemoveReadOnlyAttribute runs only for a non-empty path, since
                    // DirectoryInfo rejects an empty string.
                    if (!string.IsNullOrEmpty(strFolderSelPath))
                    {
                        FileApiUtility.RemoveReadOnlyAttribute(new DirectoryInfo(strFolderSelPath));
                    }

                    // A return value of 1 is taken as confirmation; any other value ends the
                    // method with no message.
                    int retVal = mySwApp.ShowBatchSaveTo3DExperienceDlg(strFolderSelPath, 1);

                    System.Threading.Thread.Sleep(1000);
                    if (retVal == 1)   // 返回1单击确定上传3DX成功，则继续执行后面的。。。。。。
                    {
                        // The flag is set for the batch save run and cleared after the library
                        // files have been sent to the platform.
                        SWApiUtility.bUploadFilesByBatchSave = true;                    // SW 加入该变量，批量保存标志：20140320
                        mySwApp.RunBatchSaveProcess();
                        System.Threading.Thread.Sleep(1000);
                        object uploadSucceededFilesNames;
                        object uploadFailedFilesNames;
                        object uploadFailedErr;
                        mySwApp.GetBatchUploadedFilesInfo(out uploadSucceededFilesNames, out uploadFailedFilesNames, out uploadFailedErr);
                        if (uploadSucceededFilesNames != null)
                        {
                            // The succeeded names come back as a COM object, which is enumerated
                            // with each item turned into a string.
                            string[] uploadedFiles = ((System.Collections.IEnumerable)uploadSucceededFilesNames).Cast<object>().Select(x => x.ToString()).ToArray();
                            List<string> newUploadedFilesPath = new List<string>();
                            for (int i = 0; i < uploadedFiles.Length; i++ )
                            {
                                newUploadedFilesPath.Add(uploadedFiles[i]);
                            }
                            // 处理未上1001图库的文件处理
                            AutoStartImport(newUploadedFilesPath);
                            // 上传数据库路由库文件及组件库文件到3DX平台
                            List<string> upToPlatformFilesName = new List<string>();
                            // Only names ending in routinglib.db or components.xml, compared in
                            // lower case, are sent on; C:\Lib\electrical\Components.XML is kept.
                            foreach (var item in newUploadedFilesPath)
                            {
                                if (item.ToLower().EndsWith("routinglib.db") || item.ToLower().EndsWith("components.xml"))
                                {
                                    upToPlatformFilesName.Add(item);
                                }
                            }
                            if (upToPlatformFilesName.Count > 0)
                            {
                                SWApiUtility.SaveUpdatedLibFilesToPlatform(ref upToPlatformFilesName);
                            }

                            SWApiUtility.bUploadFilesByBatchSave = false;                   // SW 加入该变量，批量保存标志(完成由SW创建的3DX连接，供下面RTLIB代码使用)：20140320

                            // 弹出保存失败文件列下记录
                            if (uploadFailedFilesNames != null)
                            {
                                // Failures are listed one per line after a blank line: names a and
                                // b give the resource text, then \r\n\r\na\r\nb.
                                string[] failedFiles = ((System.Collections.IEnumerable)uploadFailedFilesNames).Cast<object>().Select(x => x.ToString()).ToArray();
                                if (failedFiles.Count() > 0)
                                {
                                    string strMessage = RTCSResource.FILE_UPLOADTOPLATFORM_ERROR;
                                    string tmp = "\r\n";
                                    strMessage += tmp;
                                    for (int i = 0; i < failedFiles.Count(); i++)
                                    {
                                        strMessage += tmp;
                                        strMessage += failedFiles[i];
                                    }
                                    System.Windows.MessageBox.Show(strMessage, strMsgBoxCaption, MessageBoxButton.OK, MessageBoxImage.Error);
                                }
                            }

                            return;
                        }
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                // 获取当前文件路径库中所有SLDPRT和SLDASM文件路径，并加入到filesToBeUploaded中
                List<string> filesFailed = new List<string>();
                List<string> filesToBeUploaded = new List<string>();
                // Scans the page's RTLibPath, unlike the branch above, which reads the library
                // path from RoutingOptionUtility.
                BrowseFilesFromDirectory(this.m_RoutingOPData.RTLibPath, ref filesFailed, ref filesToBeUploaded);

                // 处理未上1001图库的文件处理
                AutoStartImport(filesToBeUploaded);
                // 弹出保存失败文件列下记录
                if (filesFailed.Count() > 0)
                {
                    string strMessage = RTCSResource.FILE_UPLOADTOPLATFORM_ERROR;
                    string tmp = "\r\n";
                    strMessage += tmp;
                    for (int i = 0; i < filesFailed.Count(); i++)
                    {
                        strMessage += tmp;
                        strMessage += filesFailed[i];
                    }
                    System.Windows.MessageBox.Show(strMessage, strMsgBoxCaption, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            
        }

        private void BrowseFilesFromDirectory(string PathToSearch, ref List<string> filesFailed, ref List<string> filesToBeUploaded)
        {
            // Search for SLDASM and SLDPRT
            string[] SLDPRTFileNameArrays = Directory.GetFiles(PathToSearch, "*.sldprt");
            // Walks PathToSearch and all its subfolders depth first, adding parts before
            // assemblies in each folder. A file whose name before the last dot ends in a space,
            // such as "pipe .sldprt", goes into filesFailed as a bare name. Every other match goes
            // into filesToBeUploaded as a full path. Both lists are only appended to across the
            // recursion.
            string[] SLDASMFileNameArrays = Directory.GetFiles(PathToSearch, "*.sldasm");
            string[] SubFolderArrays = Directory.GetDirectories(PathToSearch);
            

            // SLDPRT文件
            for (int i = 0; i < SLDPRTFileNameArrays.Count(); i++)
            {
                int iLen = SLDPRTFileNameArrays[i].LastIndexOf(@"\");
                string strCurFileName = SLDPRTFileNameArrays[i].Substring(iLen + 1);
                int filenameLen = strCurFileName.LastIndexOf(".");
                string pureFileName = strCurFileName.Substring(0, filenameLen);
                if (pureFileName.EndsWith(" "))               // 文件名结尾是空格的话，上传平台的时候会报错
                {
                    filesFailed.Add(strCurFileName);
                    continue;
                }
                else
                {
                    filesToBeUploaded.Add(SLDPRTFileNameArrays[i]);
                }
            }

            // SLDASM文件
            for (int i = 0; i < (SLDASMFileNameArrays.Count()); i++)
            {
                int iLen = SLDASMFileNameArrays[i].LastIndexOf(@"\");
                string strCurFileName = SLDASMFileNameArrays[i].Substring(iLen + 1);
                int filenameLen = strCurFileName.LastIndexOf(".");
                string pureFileName = strCurFileName.Substring(0, filenameLen);
                if (pureFileName.EndsWith(" "))               // 文件名结尾是空格的话，上传平台的时候会报错
                {
                    filesFailed.Add(strCurFileName);
                    continue;
                }
                else
                {
                    filesToBeUploaded.Add(SLDASMFileNameArrays[i]);
                }
            }
            

            // Recursion for all SLD Files
            for (int i = 0; i < SubFolderArrays.Count(); i++)
            {
                string subPathToSearch = SubFolderArrays[i];
                BrowseFilesFromDirectory(subPathToSearch, ref filesFailed, ref filesToBeUploaded);
            } 
        }

        // 未上平台处理部分
        public int AutoStartImport(List<string> arrExistTypeComponent)
        {
            // Opens the progress window modally, owned by the main window, with IsAutoLoad set and
            // the given file list. Returns 0 when it closes, whatever happened inside. The cast of
            // DataContext to ManageLibraryDBModel throws for any other type, while a null
            // DataContext passes it.
            ManageLibraryDBModel libraryModel = (ManageLibraryDBModel)this.DataContext;
            SwProgressbarWin.ProgressbarWin win = new SwProgressbarWin.ProgressbarWin();
            win.parentUserControlModel = this.DataContext as ManageLibraryDBModel;
            win.IsAutoLoad = true;
            win.arrExistTypeComponent = arrExistTypeComponent;
            win.Owner = this.parentWind;
            win.ShowDialog();
            return 0;
        }

        // 加载设置
        private void btnLoadSet_Click(object sender, RoutedEventArgs e)
        {
            // Lets the user pick a settings file. On a result of 0, the file is read into the
            // working object, and the no-argument UpdateAllPath redraws the sub-file boxes against
            // the library or warns when the library path is empty.
            string strFileName = RTCSResource.LoadResource("CMM_Default_SqyName");
            string strDirectory = "";

            string strFilter = RTCSResource.LoadResource("CMM_FILTER_SqyFile");
            string strDialogTitle = RTCSResource.LoadResource("CMM_TITLE_Open");
            string strPathSelected;

            if (FileApiUtility.OpenFileDialog(strFileName, strDirectory, strFilter, strDialogTitle, false, out strPathSelected) == 0)
            {
                this.LoadRoutingOptionData(strPathSelected);
                this.UpdateAllPath();
            }
        }

        // 恢复默认设置
        private void btnDefaulSet_Click(object sender, RoutedEventArgs e)
        {
            // Shows the wait cursor, which is restored on both exits below.
            SWApiUtility.SetWaitCursor();
            // 读取注册表默认路由库路径目录
            string strRegedit = "";
            RoutingOptionUtility.GetRoutingLibraryDefaultPath(out strRegedit);

            // The default location may hold several folders separated by semicolons, and only the
            // first is used: C:\A;C:\B gives C:\A.
            if (strRegedit.Contains(';'))
            {
                strRegedit = strRegedit.Split(';')[0];
            }

            // A missing folder stops the reset with an error before any setting has changed.
            if (!Directory.Exists(strRegedit))
            {
                string strMsg = RTCSResource.LoadResource("CMM_ROUTINGDEFAULTPATH_NON");
                string strBoxCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                System.Windows.MessageBox.Show(strMsg, strBoxCaption,
                    MessageBoxButton.OK, MessageBoxImage.Error);
                SWApiUtility.SetNormalCursor();
                return;
            }

            // One trailing backslash is removed, as in LoadInitFileLocation, so sub-file paths
            // shorten to a form with a leading backslash.
            int len = strRegedit.Length;
            if (strRegedit.Length > 0)
            {
                if (strRegedit[len - 1].Equals('\\'))
                {
                    strRegedit = strRegedit.Remove(len - 1);
                }
            }
            // 复制选项数据
            this.m_RoutingOPData.RTLibPath = strRegedit;
                    // RTLibPath is set before LoadDefaultOtherPath, which builds every default
                    // sub-file path from it.
                    this.txtRTlib.Text = strRegedit;

            // 默认查找这下面的模板路径
            string strAssDefaultTemplate = "";
            RoutingOptionUtility.GetRoutingAssemblyDefaultTemplate(out strAssDefaultTemplate);
            // 复制选项数据
            this.m_RoutingOPData.RTTempPath = strAssDefaultTemplate;
            this.txtRTTemp.Text = strAssDefaultTemplate;

            // 默认单位选第一项
            string strDefaultUnit = "0";
                    // Unit index 0 selects the first entry, and SelectedIndex also fires
                    // combUnit_SelectionChanged.
                    this.m_RoutingOPData.iCurSelUnit = Convert.ToInt32(strDefaultUnit);
                    this.combUnit.SelectedIndex = Convert.ToInt32(strDefaultUnit);

            LoadDefaultOtherPath();

            // Paths are set first, then the general settings; LoadDefaultSettings does not touch
            // any path.
            LoadDefaultSettings();

            SWApiUtility.SetNormalCursor();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs each time the control loads and repeats the platform button rule of
            // LoadInitFileLocation, so the button follows the connection state whenever the page
            // is shown.
            if (SWApiUtility.IsSWConnectedOrUES(false))
            {
                btnLoadToPlatform.Visibility = Visibility.Visible;
                btnLoadToPlatform.IsEnabled = true;
                btnLoadToPlatform.Content = RTCSResource.LoadResource("CMM_Batch_Save_To_3DExperience");
                if (SWApiUtility.IsSWConnectedInOfflineMode())
                {
                    btnLoadToPlatform.IsEnabled = false;
                }
            }
            else
            {
                btnLoadToPlatform.Visibility = Visibility.Collapsed;
            }
        }

        // 设置路径发生变化时的修改值
        private void txtRTlib_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Text set from code is taken at once; text typed by the user is taken only after
            // LostFocus has checked the folder.
            if (!this.txtRTlib.IsKeyboardFocusWithin)
            {
                this.m_RoutingOPData.RTLibPath = this.txtRTlib.Text.Trim();
            }
        }

        private void txtRTTemp_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // The template path is stored trimmed as typed, with no conversion between shortened
            // and full form.
            string strContent = this.txtRTTemp.Text.Trim();
            this.m_RoutingOPData.RTTempPath = strContent;
        }

        private void txtStandTube_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Turns the box text back into a full path. Text already under the library is stored
            // as is. Other text loses one leading backslash and is joined to the library, so
            // \Standard Tubes.xls with library E:\Lib gives E:\Lib\Standard Tubes.xls. A full path
            // outside the library, such as D:\x.xls, is rooted, so Path.Combine returns it
            // unchanged.
            string strContent = this.txtStandTube.Text.Trim();
            // Shortened text such as \coverings.xml splits into an empty segment and the name. The
            // empty first segment never equals the library's drive segment, so this text takes the
            // joining branch.
            if (IsSubPath(strContent, this.m_RoutingOPData.RTLibPath))
            {
                this.m_RoutingOPData.StandTubePath = strContent;
                return;
            }
            else
            {
                this.m_RoutingOPData.StandTubePath = Path.Combine(GetPrePathString(this.m_RoutingOPData.RTLibPath), GetLastPathString(strContent));
                return;
            }
        }

        private void txtPipeCove_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same conversion as txtStandTube_TextChanged, writing PipeCovePath.
            string strContent = this.txtPipeCove.Text.Trim();
            if (IsSubPath(strContent, this.m_RoutingOPData.RTLibPath))
            {
                this.m_RoutingOPData.PipeCovePath = strContent;
                return;
            }
            else
            {
                this.m_RoutingOPData.PipeCovePath = Path.Combine(GetPrePathString(this.m_RoutingOPData.RTLibPath), GetLastPathString(strContent));
                return;
            }
        }

        private void txtPipeTag_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same conversion as txtStandTube_TextChanged, writing PipeTagPath. While the library
            // path is empty, IsSubPath matches any text and it is stored as typed.
            string strContent = this.txtPipeTag.Text.Trim();
            if (IsSubPath(strContent, this.m_RoutingOPData.RTLibPath))
            {
                this.m_RoutingOPData.PipeTagPath = strContent;
                return;
            }
            else
            {
                this.m_RoutingOPData.PipeTagPath = Path.Combine(GetPrePathString(this.m_RoutingOPData.RTLibPath), GetLastPathString(strContent));
                return;
            }
        }

        private void txtCableWire_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same conversion as txtStandTube_TextChanged, writing CableWirePath.
            string strContent = this.txtCableWire.Text.Trim();
            if (IsSubPath(strContent, this.m_RoutingOPData.RTLibPath))
            {
                this.m_RoutingOPData.CableWirePath = strContent;
                return;
            }
            else
            {
                this.m_RoutingOPData.CableWirePath = Path.Combine(GetPrePathString(this.m_RoutingOPData.RTLibPath), GetLastPathString(strContent));
                return;
            }
        }

        private void txtComplib_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same conversion, writing ComplibPath. A shortened text such as
            // \electrical\components.xml keeps its subfolder after the join.
            string strContent = this.txtComplib.Text.Trim();
            if (IsSubPath(strContent, this.m_RoutingOPData.RTLibPath))
            {
                this.m_RoutingOPData.ComplibPath = strContent;
                return;
            }
            else
            {
                this.m_RoutingOPData.ComplibPath = Path.Combine(GetPrePathString(this.m_RoutingOPData.RTLibPath), GetLastPathString(strContent));
                return;
            }
        }

        private void txtStandCable_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same conversion as txtStandTube_TextChanged, writing StandCablePath.
            string strContent = this.txtStandCable.Text.Trim();
            if (IsSubPath(strContent, this.m_RoutingOPData.RTLibPath))
            {
                this.m_RoutingOPData.StandCablePath = strContent;
                return;
            }
            else
            {
                this.m_RoutingOPData.StandCablePath = Path.Combine(GetPrePathString(this.m_RoutingOPData.RTLibPath), GetLastPathString(strContent));
                return;
            }
        }

        private void txtElecCove_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same conversion as txtStandTube_TextChanged, writing ElecCovePath.
            string strContent = this.txtElecCove.Text.Trim();
            if (IsSubPath(strContent, this.m_RoutingOPData.RTLibPath))
            {
                this.m_RoutingOPData.ElecCovePath = strContent;
                return;
            }
            else
            {
                this.m_RoutingOPData.ElecCovePath = Path.Combine(GetPrePathString(this.m_RoutingOPData.RTLibPath), GetLastPathString(strContent));
                return;
            }
        }

        private void txtInterconnectslib_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same conversion as txtStandTube_TextChanged, writing InterconnectslibPath.
            string strContent = this.txtInterconnectslib.Text.Trim();
            if (IsSubPath(strContent, this.m_RoutingOPData.RTLibPath))
            {
                this.m_RoutingOPData.InterconnectslibPath = strContent;
                return;
            }
            else
            {
                this.m_RoutingOPData.InterconnectslibPath = Path.Combine(GetPrePathString(this.m_RoutingOPData.RTLibPath), GetLastPathString(strContent));
                return;
            }
        }

        // 添加失去焦点事件
        private void txtRTlib_LostFocus(object sender, RoutedEventArgs e)
        {
            // Validates typed library text when focus leaves the box. A folder that does not
            // exist, including empty text, shows a warning and restores the last accepted path,
            // which txtRTlib_TextChanged left alone while the box had focus. An existing folder is
            // stored, and every sub-file box is redrawn against it.
            TextBox txB = sender as TextBox;
            if (txB != null)
            {
                if (!System.IO.Directory.Exists(txB.Text))
                {
                    string strMsg = RTCSResource.LoadResource("RTOP_RTSETTING_WrongRoutingPath");
                    string strBoxCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    System.Windows.MessageBox.Show(strMsg, strBoxCaption,
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                    txB.Text = this.m_RoutingOPData.RTLibPath;
                }
                else
                {
                    this.m_RoutingOPData.RTLibPath = txB.Text.Trim();
                    // 更新其他路径
                    this.UpdateAllPath(this.m_RoutingOPData.RTLibPath);
                }
            }
        }

        // 单位选择改变
        private void combUnit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The null test covers calls that arrive before the constructor assigns the object,
            // such as during InitializeComponent if the XAML sets a selection. The stored value is
            // the combo box position, the same index that LoadInitFileLocation and the settings
            // file use.
            if (this.m_RoutingOPData != null)
            {
                this.m_RoutingOPData.iCurSelUnit = this.combUnit.SelectedIndex;
            }
        }
    }
}
