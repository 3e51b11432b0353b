/*
 * Shows a fixed-size dialog for choosing or typing an attribute column name and applying it to a
 * ManageLibraryDB, either by adding it as a new data grid column or by mapping a UI column onto
 * it. Before showing the window, callers must pass in the database object, set IsAddNewColumn (and
 * CurrentColumnName when mapping), and fill the combo box. Picking an existing attribute enables
 * Delete and disables OK, and a new one does the reverse. Once its checks pass, OK performs the
 * add or the mapping and then closes the window.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Input;
using MelmeTia.AdminTool;
using MelmeTia.Utility;
using MelmeTia.Resources;
using MelmeTia.Properties;
using System.Data.SQLite;


namespace MelmeTia
{
    /// <summary>
	/// AttributeWindow.xaml
	/// </summary>
	public partial class AttributeWindow : Window
	{
		public AttributeWindow()
		{
			this.InitializeComponent();
            // A single border with no resizing keeps the dialog at its XAML size.
            this.WindowStyle = System.Windows.WindowStyle.SingleBorderWindow;
            this.ResizeMode = System.Windows.ResizeMode.NoResize;
            this.btnDelete.Content = RTCSResource.LoadResource("CMM_String_Delete");
            this.btnOK.Content = MelmeTia.Utility.SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_OK"));
            this.btnCancel.Content = MelmeTia.Utility.SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Cancel"));
            this.lbInfor.Content = RTCSResource.LoadResource("ADMIN_AttributeWin_Infor");
            this.Topmost = false;
            this.Title = RTCSResource.ADMIN_AttributeWin_Title_1;           

		}

        public string CurrentTitle
        {
            get
            {
                // Reads the same resource used for the title in the constructor, not the window's
                // current Title, so later changes to Title do not affect it.
                return RTCSResource.ADMIN_AttributeWin_Title_1;               
            }
        }

        private ManageLibraryDB m_manageLibraryDB;
        bool m_bIsAddNewColumn; //if not, then it is Mapping
        /// <summary>
        /// Stored by SetWindType.
        /// </summary>
        EnumUtility.AttributeWindType_e m_eWindType;

        public bool IsAddNewColumn
        {
            // Write-only; buttonOK_Click reads the field to choose between adding and mapping.
            set { m_bIsAddNewColumn = value; }
        }

        public void SetManageLibraryDB(ManageLibraryDB manageLibDB)
        {
            m_manageLibraryDB = manageLibDB;
        }

        public string CurrentColumnName { get; set; }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            //delete 
            string strColumnName = comboBox.SelectedItem as string;
            // Either nothing is selected or the item is not a string, so there is nothing to
            // delete.
            if (strColumnName == null)
            {
                return;
            }

            m_manageLibraryDB.DeleteColumn(strColumnName);
            // After deletion the name no longer exists, so the buttons switch to the same state
            // comboBox_SelectionChanged gives a missing attribute.
            btnOK.IsEnabled = true;
            btnDelete.IsEnabled = false;
        }

        /// <summary>
        /// Appends without clearing, so calling this twice duplicates the entries.
        /// </summary>
        public void AddComboBoxItem(List<string> arrItems)
        {
            foreach (string strItem in arrItems)
            {
                comboBox.Items.Add(strItem);
            }
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            MelmeTia.Utility.SWApiUtility.SetWaitCursor();
            // Text is read rather than SelectedItem, so a name typed into an editable combo box is
            // used too.
            string strCurrentColunName = this.comboBox.Text;
            if (strCurrentColunName == null || strCurrentColunName == "")
            {
                return;
            }
            if (this.m_manageLibraryDB == null)
            {
                return;
            }

            if (m_bIsAddNewColumn)
            {
                // The buttons switch only on success, matching the state for an existing
                // attribute; the window closes either way.
                bool bSuccess = this.m_manageLibraryDB.AddNewDataGridColumn(strCurrentColunName);
                if (bSuccess == true)
                {
                    this.btnOK.IsEnabled = false;
                    this.btnDelete.IsEnabled = true;
                }
            }
            else //mapping
            {
                string strUIName = this.CurrentColumnName;
                // The database name is derived from the chosen display name, while
                // CurrentColumnName supplies the UI column being mapped.
                string strItemNameLocal = AdminToolUtility.GetDataBaseNameFromDisplay(strCurrentColunName);
                this.m_manageLibraryDB.MappingColumn(strUIName, strItemNameLocal, strCurrentColunName);                                          
            }           
            MelmeTia.Utility.SWApiUtility.SetNormalCursor();
            this.Close();
        }

        public void SetComboBoxEditable(bool bEdit)
        {
            comboBox.IsEditable = bEdit;
        }


        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void comboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBox.SelectedIndex == -1)
            {
                return;
            }
            // SelectedIndex is not -1 at this point, so SelectedValue is set; with plain string
            // items it is the name itself.
            string strColumnName = comboBox.SelectedValue.ToString();
            if (strColumnName != "")
            {
                // Once a non-empty name is picked, typing is blocked, so the text stays that name.
                comboBox.IsReadOnly = true;
              
            }
            if (this.m_manageLibraryDB == null)
            {
                return;
            }
            // For example, choosing a name that IsAttributeExisted reports as present leaves only
            // Delete usable.
            bool bExisted = this.m_manageLibraryDB.IsAttributeExisted(strColumnName);
            if (bExisted)
            {
                btnOK.IsEnabled = false;
                btnDelete.IsEnabled = true;
            }
            else
            {
                btnOK.IsEnabled = true;
                btnDelete.IsEnabled = false;
            }

        }


        public void SetWindType(EnumUtility.AttributeWindType_e bWindType)
        {
            this.m_eWindType = bWindType;
            // Every window type hides Delete; the type value itself is only stored.
            this.btnDelete.Visibility = System.Windows.Visibility.Hidden;
        }

        private void theAttribute_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Escape closes the window like Cancel, without touching the database.
            if (e.Key == Key.Escape)
                this.Close();
        }



		
	}
}
