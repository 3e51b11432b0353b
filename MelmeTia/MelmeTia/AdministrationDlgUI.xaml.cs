/*
 * Provides a library administration panel that raises RequestClose for OK and Cancel and leaves
 * the actual closing to whoever handles that event. Browse buttons fill the destination folder and
 * export path text boxes from a folder dialog and a save dialog. The copy button combines that
 * folder with the copy combo box to copy one library XML file out of the routing folder under the
 * application's base directory. ConcatFileName is a markup extension that attaches a converter to
 * a binding, so an image path is built from a fixed resource prefix plus a file name.
 */
using MelmeTia.AdminTool;
using MelmeTia.Resources;
using MelmeTia.Utility;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Data.SQLite;
using Microsoft.Win32;
using System.Windows.Data;
using System.Windows.Markup;

namespace MelmeTia
{
    public partial class AdministrationDlgUI : UserControl
    {
        /// <summary>
        /// Raised with empty arguments by OK and Cancel alike; the control never closes itself, so
        /// the host must subscribe for those buttons to have any effect.
        /// </summary>
        public event EventHandler RequestClose;

        public AdministrationDlgUI()
        {            
            // InitializeComponent must run first because it creates the combo boxes and buttons
            // from the XAML that the lines below fill in.
            InitializeComponent();
            // All three combo boxes get the same four library entries, so their indexes line up
            // with the branches in m_btnCopy_Click.
            InitComboBoxItem(m_comboBoxLibraryCopy);
            InitComboBoxItem(m_comboBoxLibraryExport);
            InitComboBoxItem(this.m_comboBoxLibrarySet);
            // Button captions come from the localized resource table and are passed through
            // GetDispContent before display.
            btnOK.Content = MelmeTia.Utility.SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_OK"));
            btnCancel.Content = MelmeTia.Utility.SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Cancel"));
            btnHelp.Content = MelmeTia.Utility.SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Help"));
            
        }

        void OnRequestClose()
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a call through null.
            EventHandler handler = RequestClose;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// OK and Cancel behave the same here: neither saves nor discards anything, and both only
        /// raise RequestClose.
        /// </summary>
        void btnOK_Click(object sender, RoutedEventArgs e)
        {
            OnRequestClose();
        }

        void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            OnRequestClose();
        }

        void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            LibraryManagerTool.LauchSWHelpFile(e_LibraryManagerType.e_tabAdminTool);
        }

        private void m_btnDesLocation_Click(object sender, RoutedEventArgs e)
        {
            string strFolderPath = "";
            // If the dialog is cancelled, the text box keeps its previous value.
            bool bGet = GetFolderBrowserPath(out strFolderPath);
            if (bGet == true)
            {
                this.m_textboxDestination.Text = strFolderPath;
            }
        }

        bool GetFolderBrowserPath(out string strFolderPath)
        {
            strFolderPath = "";
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            // The dialog starts at the desktop and offers no New Folder button, so only an
            // existing folder can be picked.
            folderBrowserDialog.ShowNewFolderButton = false;
            folderBrowserDialog.RootFolder = Environment.SpecialFolder.DesktopDirectory;
            System.Windows.Forms.DialogResult dresult = folderBrowserDialog.ShowDialog();
            if (dresult == System.Windows.Forms.DialogResult.OK)
            {
                strFolderPath = folderBrowserDialog.SelectedPath;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns 0 on success and 1 on any exception; File.Copy without overwrite throws when the
        /// destination already exists, so a second copy to the same folder yields 1 and leaves the
        /// existing file as it is.
        /// </summary>
        public int CopyFile(string strSrcFile, string strDestFile)
        {
            int nErr = 0;
            try
            {
                System.IO.File.Copy(strSrcFile, strDestFile);
            }
            catch
            {
                nErr = 1;
            }
            return nErr;
        }

        private void m_btnCopy_Click(object sender, RoutedEventArgs e)
        {
            string strDestFolder = this.m_textboxDestination.Text;
            // Each failed check below returns silently, with no message to the user.
            if (strDestFolder == "")
            {
                return;
            }
            int nComboChooseIndex = this.m_comboBoxLibraryCopy.SelectedIndex;
            if (nComboChooseIndex == -1)
            {
                return;
            }
            string strRouting = "";
            // GetRoutingFolderPath always yields a non-empty path, so this check only matters if
            // that method changes.
            this.GetRoutingFolderPath(out strRouting);
            if (strRouting == "")
            {
                return;
            }
            // Indexes follow the order of the entries added in InitComboBoxItem; for example,
            // index 0 copies routing\electrical\components.xml into the destination folder as
            // components.xml, while indexes 2 and 3 copy nothing.
            if (nComboChooseIndex == 0)//Component
            {
                string strSrcFile = "";
                strSrcFile += strRouting;
                strSrcFile += "\\electrical\\components.xml";
                if (!System.IO.File.Exists(strSrcFile))
                {
                    return;
                }
                string strDestFile = strDestFolder;
                strDestFile += "\\components.xml";
                // The destination folder is checked only after the source file, and it is not
                // created when it is missing.
                if (!System.IO.Directory.Exists(strDestFolder))
                {
                    return;
                }
                this.CopyFile(strSrcFile, strDestFile);
            }
            else if (nComboChooseIndex == 1)//Cable
            {
                string strSrcFile = "";
                strSrcFile += strRouting;
                strSrcFile += "\\electrical\\cable.xml.xml";
                if (!System.IO.File.Exists(strSrcFile))
                {
                    return;
                }
                string strDestFile = strDestFolder;
                strDestFile += "\\cable.xml.xml";
                if (!System.IO.Directory.Exists(strDestFolder))
                {
                    return;
                }
                this.CopyFile(strSrcFile, strDestFile);
            }
            else if (nComboChooseIndex == 2)//Covering
            {
                return;
            }
        }

        void GetRoutingFolderPath(out string strRouting)
        {
            strRouting = "";
            // The routing folder is fixed relative to the application's base directory, not the
            // current working directory.
            string strApp = System.AppDomain.CurrentDomain.BaseDirectory;
            strRouting = strApp + "\\data\\design library\\routing";
        }

        void InitComboBoxItem(ComboBox cmbLibrary)
        {
            // Clearing first keeps the list at exactly four entries even if this is called again
            // on the same box.
            cmbLibrary.Items.Clear();
            cmbLibrary.Items.Add("Route Component Library");
            cmbLibrary.Items.Add("Route Cable Library");
            cmbLibrary.Items.Add("Route Covering Library");
            cmbLibrary.Items.Add("Route Piping Library");
        }

        private void m_btnDesLocationExport_Click(object sender, RoutedEventArgs e)
        {
            string strSavePath = "";
            this.GetSaveFilePath(out strSavePath);
            // An empty result means the dialog was cancelled, so the text box keeps its old value.
            if (strSavePath != "")
            {
                this.m_textBoxExport.Text = strSavePath;
            }
        }

        void GetSaveFilePath(out string strSavePath)
        {
            strSavePath = "";
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "XML files (*.xml)|*.xml|Excel files (*.xls)|*.xls";
            // FilterIndex is one-based, so 2 preselects the Excel (*.xls) entry rather than XML.
            saveFileDialog.FilterIndex = 2;
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            saveFileDialog.RestoreDirectory = true;

            if (saveFileDialog.ShowDialog() == true)
            {
                strSavePath = saveFileDialog.FileName;
            }
            else
            {
                return;
            }
        }
    }

    public class ConcatFileName : MarkupExtension
    {
        public Binding BindTo { get; set; }
        public string AttachString { get; set; }
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // BindTo must be set in markup; any converter already on it is replaced by one that
            // carries AttachString as the file name.
            BindTo.Converter = new ConcatString() { InitString = AttachString };
            // Delegating to the binding's own ProvideValue makes the result act as a normal
            // binding expression on the target property.
            return BindTo.ProvideValue(serviceProvider);
        }
        class ConcatString : System.Windows.Data.IValueConverter
        {
            public string InitString { get; set; }
            /// <summary>
            /// Always true here, so the BlueResources prefix is the one used.
            /// </summary>
            bool showBlueIcons = true;
            /// <summary>
            /// The bound value is ignored. With InitString "copy.png" the result is
            /// "/MelmeTia;component/BlueResources/copy.png".
            /// </summary>
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                if (showBlueIcons == false)
                {
                    value = "/MelmeTia;component/Resources/";
                }
                else
                {
                    value = "/MelmeTia;component/BlueResources/";
                }
                return value.ToString() + InitString;
            }

            /// <summary>
            /// Conversion is one-way only: turning an image path back into a source value throws.
            /// </summary>
            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
