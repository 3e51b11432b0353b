using Microsoft.Win32;
using MelmeTia.RTComponentWizard.StepsModel;
using MelmeTia.Resources;
using MelmeTia.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using MelmeTia.RTComponentWizard.StepsModel;

namespace MelmeTia.RTComponentWizard.Steps
{
    /// <summary>
    /// defines the logical function associated with RTWiz Component Attribute tab
    /// </summary>
    public partial class StepCompAttributes : UserControl, INotifyPropertyChanged
    {
        #region / / / Member Variables

        /// <summary>
        /// The excel application
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application m_ExcelApp;

        /// <summary>
        /// The excel work sheet
        /// </summary>
        private Microsoft.Office.Interop.Excel.Worksheet m_ExcelWorkSheet;

        /// <summary>
        /// The excel work book
        /// </summary>
        private Microsoft.Office.Interop.Excel.Workbook m_ExcelWorkBook;

        /// <summary>
        /// The design table
        /// </summary>
        private SolidWorks.Interop.sldworks.DesignTable m_DesignTable;

        /// <summary>
        /// The design table interface
        /// </summary>
        private SwDesignTableInterface m_DesignTableInterface;

        /// <summary>
        /// The part property grid table
        /// </summary>
        private DataTable m_partPropGridTable;

        /// <summary>
        /// The configuration grid table
        /// </summary>
        private DataTable m_configGridTable;

        /// <summary>
        /// The UI synchronization context
        /// </summary>
        private SynchronizationContext m_uiSyncContext;

        /// <summary>
        /// The index of the row currently edited
        /// </summary>
        private int m_iCurrentEditRowIndex = -1;

        #endregion

        #region / / / Member Function

        /// <summary>
        /// Initializes a new instance of the <see cref="StepCompAttributes"/> class.
        /// </summary>
        public StepCompAttributes()
        {
            this.InitializeComponent();

            // Captured while the constructor runs on the UI thread. It is null if no context is
            // installed at that point.
            m_uiSyncContext = SynchronizationContext.Current;
            // Both grids bind ItemsSource to this control's table properties, so their DataContext
            // must be this control and not the inherited step model.
            this.InitGridView();
        }

        /// <summary>
        /// Gets the configuration property table.
        /// </summary>
        public DataTable configGridTable
        {
            get
            {
                // Loaded from the shared attribute table on first read. Later reads return the
                // cached table until ConfigComboBox_SelectionChanged or freshConfigGridTable
                // replaces it.
                if (m_configGridTable == null)
                {
                    PropertyTableBase tmpConfigTable =
                        ComponentAttributesTable.GetComponentAttributeTable().
                        GetPropertyTableByType(e_PropertyTableType.e_ConfigPropertyTable);

                    m_configGridTable = tmpConfigTable.PropertyDataTable;
                }

                return m_configGridTable;
            }
        }

        /// <summary>
        /// Gets the part property table.
        /// </summary>
        public DataTable partPropGridTable
        {
            get
            {
                // Loaded once on first read; nothing in this class replaces it afterwards.
                if (m_partPropGridTable == null)
                {
                    PropertyTableBase tmpPartTable =
                               ComponentAttributesTable.GetComponentAttributeTable().
                               GetPropertyTableByType(e_PropertyTableType.e_PartPropertyTable);

                    m_partPropGridTable = tmpPartTable.PropertyDataTable;
                }

                return m_partPropGridTable;
            }
        }

        /// <summary>
        /// Handles the SelectionChanged event of the ConfigComboBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void ConfigComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ConfigComboBox.SelectedValue != null)
            {
                bool bconfigexist = false;
                string curConfigName = ConfigComboBox.SelectedValue.ToString();
                List<PropertyTableBase> arrPropertyTable = ComponentAttributesTable.GetComponentAttributeTable().ArrPropertyTable;

                PropertyTableBase newConfigTable = null;
                // The first table whose strConfigName equals the selection exactly wins.
                foreach (PropertyTableBase curConfigTable in arrPropertyTable)
                {
                    if (curConfigTable.strConfigName.Equals(curConfigName))
                    {
                        bconfigexist = true;
                        newConfigTable = curConfigTable;
                        break;
                    }
                }

                if (!bconfigexist)//New configuration.
                {
                    // For a configuration with no table yet, one is created through the wizard
                    // proxy and then looked up by name. If that lookup is still null, the grid
                    // keeps its previous table.
                    StepCompAttributesModel model = (StepCompAttributesModel)this.DataContext;
                    ComponentWizardProxy.InitCompAttributeTable(curConfigName, model.ComponentWizard);

                    newConfigTable =
                    ComponentAttributesTable.GetComponentAttributeTable().GetPropertyTableByConfigName(curConfigName);
                }

                if (newConfigTable != null)
                {
                    m_configGridTable = newConfigTable.PropertyDataTable;
                    // The field is set directly, bypassing the lazy getter, so this event makes
                    // the configGrid binding read configGridTable again.
                    OnPropertyChanged("configGridTable");
                }
            }
        }

        /// <summary>
        /// Handles the Loaded event of the UserControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            StepCompAttributesModel model = (StepCompAttributesModel)this.DataContext;
            // Gives the model a back reference to this view. DataContext must already be a
            // StepCompAttributesModel here or the cast throws.
            model.StepCompAttribute = this;

            string strassemfittingtype = RTCSResource.CMM_String_AssemblyFitting;
            // Assigning Text directly replaces the OneWay binding on CompTypeTextBox, so later
            // ComponentType changes no longer reach it. Both comparisons are ordinal and must
            // match exactly.
            if ((string.Compare(model.ComponentWizard.RouteType, "ElectricalRouting") == 0) &&
                (string.Compare(model.ComponentWizard.ComponentType, strassemfittingtype) == 0))
            {
                //Set the component type as "Assembly Connector".
                CompTypeTextBox.Text = RTCSResource.LoadResource("CMM_String_AssemblyConnector");
            }
        }

        /// <summary>
        /// Refreshes the configuration grid when the workbook closes.
        /// </summary>
        /// <param name="state">The state.</param>
        private void WorkbookBeforeClose(object state)
        {
            // Reloads the selected configuration's table from the shared store once the workbook
            // is closing, then asks for the main window.
            this.freshConfigGridTable();
        }

        /// <summary>
        /// Handles the PreviewTextInput event of the txtbNumValue control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TextCompositionEventArgs"/> instance containing the event data.</param>
        private void txtbNumValue_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true stops the TextBox from inserting the typed text.
            e.Handled = !AreAllValidNumericChars(e.Text);
            base.OnPreviewTextInput(e);
        }

        /// <summary>
        /// Handles the TextChanged event of the txtb_NumberValue control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TextChangedEventArgs"/> instance containing the event data.</param>
        private void txtb_NumberValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox sourceTxtBox = (TextBox)sender;
            // Catches text that bypasses PreviewTextInput, such as a paste. Invalid text is
            // cleared entirely, not trimmed, so "12a" becomes "". The resulting "" passes the
            // check, so this handler does not loop.
            if (!AreAllValidNumericChars(sourceTxtBox.Text))
                sourceTxtBox.Text = "";
        }

        /// <summary>
        /// Handles the LostFocus event of the txtb_Name control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void txtb_Name_LostFocus(object sender, RoutedEventArgs e)
        {
            DataGrid curdataGrid = null;

            TextBox sourceTxtBox = (TextBox)sender;
            if (sourceTxtBox != null)
            {
                string sourceTxtName = sourceTxtBox.Name;

                // The TextBox's x:Name from the cell template selects which grid to check; any
                // other name returns without checking.
                switch (sourceTxtName)
                {
                    case "txtb_PartName":

                        curdataGrid = this.partPropGrid;

                        break;

                    case "txtb_ConfigName":

                        curdataGrid = this.configGrid;

                        break;
                }

                if (curdataGrid == null)
                {
                    return;
                }

                string strvalue = sourceTxtBox.Text;
                bool bnameexsit = false;
                // Skips m_iCurrentEditRowIndex, the row last hovered by the mouse, so a name is
                // not compared with its own row; at -1 no row is skipped. Matching is on column 0,
                // exact and case-sensitive.
                for (int iindex = 0; iindex < curdataGrid.Items.Count; ++iindex)
                {
                    if (iindex != m_iCurrentEditRowIndex)
                    {
                        DataRowView curview = curdataGrid.Items.GetItemAt(iindex) as DataRowView;
                        if (curview != null)
                        {
                            DataRow curdatarow = curview.Row;
                            if (curdatarow != null)
                            {
                                if (strvalue.Equals(curdatarow[0].ToString()))
                                {
                                    bnameexsit = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Blank or whitespace names never trigger the warning, even when repeated.
                if (bnameexsit && !strvalue.Trim().Equals(""))
                {
                    string strmessage = "'" + strvalue + "' " + RTCSResource.LoadResource("RTCW_CompAttri_InvalidPropName");
                    string strcaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    MessageBox.Show(strmessage, strcaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);

                    //Invalid input;
                    sourceTxtBox.Text = "";
                }
            }
        }

        /// <summary>
        /// Handles the MouseEnter event of the txtb_Name control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void txtb_Name_MouseEnter(object sender, MouseEventArgs e)
        {
            DependencyObject dep = (DependencyObject)e.OriginalSource;

            // Walks up from the element under the mouse to its cell, then to its row, and stops
            // silently if either is missing.
            while (dep != null && !(dep is DataGridCell))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }

            if (dep == null)
                return;

            if (dep is DataGridCell)
            {
                while (dep != null && !(dep is DataGridRow))
                {
                    dep = VisualTreeHelper.GetParent(dep);
                }

                if (dep == null)
                    return;

                // This index is the row's position in Items, the same index the loop in
                // txtb_Name_LostFocus compares against.
                this.m_iCurrentEditRowIndex = this.FindRowIndex(dep as DataGridRow);
            }
        }

        /// <summary>
        /// Handles the Click event of the menudel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void menudel_Click(object sender, RoutedEventArgs e)
        {
            // The context menu is a shared resource shown in a popup, outside either grid's visual
            // tree, so the grid is found through the menu's PlacementTarget and not by walking up
            // from the clicked item.
            DataGrid curdataGrid = this.FindDataGrid((DependencyObject)e.OriginalSource);
            if (curdataGrid == null)
            {
                return;
            }

            string strgridName = curdataGrid.Name;
            DataTable deletetable = null;
            string propchanged = "";
            switch (strgridName)
            {
                case "configGrid":
                    {
                        // Reads the fields, not the properties, so a table that no grid has read
                        // yet stays null and the action does nothing.
                        deletetable = this.m_configGridTable;
                        propchanged = "configGridTable";
                        break;
                    }

                case "partPropGrid":
                    {
                        deletetable = this.m_partPropGridTable;
                        propchanged = "partPropGridTable";
                        break;
                    }
            }

            if (deletetable == null)
                return;

            // SelectedIndex is used as an index into Rows, which matches only while the grid shows
            // the table's rows in their stored order.
            int icurrindex = curdataGrid.SelectedIndex;

            if (icurrindex != -1 && icurrindex < deletetable.Rows.Count)
            {
                string propname = deletetable.Rows[icurrindex]["Name"].ToString();
                StepCompAttributesModel curmodel = (StepCompAttributesModel)this.DataContext;
                // Names in arrLockedPropertyName are controlled by the design table, so deleting
                // one is refused. The name is read from the "Name" column.
                if (curmodel.arrLockedPropertyName.Contains(propname))
                {
                    string strmessage = RTCSResource.LoadResource("RTCW_Warning_LockedInDesignTable");
                    string strcaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");

                    MessageBox.Show(strmessage, strcaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);

                    return;
                }
                // RemoveAt deletes and accepts the row in one step, so no row in the Deleted state
                // is left behind.
                deletetable.Rows.RemoveAt(icurrindex);

                this.OnPropertyChanged(propchanged);
            }
        }

        /// <summary>
        /// Handles the Click event of the menuinsert control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void menuinsert_Click(object sender, RoutedEventArgs e)
        {
            DataGrid curdataGrid = this.FindDataGrid((DependencyObject)e.OriginalSource);
            if (curdataGrid == null)
            {
                return;
            }

            string strgridName = curdataGrid.Name;
            string propchanged = "";
            DataTable instesttable = null;
            switch (strgridName)
            {
                case "configGrid":
                    {
                        instesttable = this.m_configGridTable;
                        propchanged = "configGridTable";
                        break;
                    }

                case "partPropGrid":
                    {
                        instesttable = this.m_partPropGridTable;
                        propchanged = "partPropGridTable";
                        break;
                    }
            }

            if (instesttable == null)
            {
                return;
            }

            // A new row goes above the selected row. When SelectedIndex equals Rows.Count the row
            // is appended; -1 or a larger index does nothing.
            int icurrindex = curdataGrid.SelectedIndex;

            if (icurrindex != -1)
            {
                if (icurrindex < instesttable.Rows.Count)
                {
                    DataRow newrow1 = instesttable.NewRow();
                    // Only column 0 is filled; the other columns take their column defaults.
                    newrow1[0] = RTCSResource.LoadResource("CMM_AddRow_NewValue") + s_addedrowindex.ToString();
                    // s_addedrowindex is static, so suffixes keep rising across both grids and
                    // every instance of this step for the process lifetime: the first insert gets
                    // suffix 1, the next 2, whichever grid it lands in.
                    s_addedrowindex++;

                    instesttable.Rows.InsertAt(newrow1, icurrindex);

                    this.OnPropertyChanged(propchanged);
                }
                else
                {
                    if (icurrindex == instesttable.Rows.Count)
                    {
                        DataRow newrow1 = instesttable.NewRow();
                        newrow1[0] = RTCSResource.LoadResource("CMM_AddRow_NewValue") + s_addedrowindex.ToString();
                        s_addedrowindex++;
                        instesttable.Rows.Add(newrow1);

                        this.OnPropertyChanged(propchanged);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the PreviewTextInput event of the txtRemainSkey control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TextCompositionEventArgs"/> instance containing the event data.</param>
        private void txtRemainSkey_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Once the box holds 2 characters all input is blocked, including typing over selected
            // text. The limit is checked against the current length, not the length after the
            // keystroke.
            if (this.txtRemainSkey.Text != null && this.txtRemainSkey.Text.Length >= 2)
            {
                e.Handled = true;
                base.OnPreviewTextInput(e);
                return;
            }

            e.Handled = !AreAllValidCharacters(e.Text);
            base.OnPreviewTextInput(e);
        }

        /// <summary>
        /// Handles the BeginningEdit event of the configGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridBeginningEditEventArgs"/> instance containing the event data.</param>
        private void configGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // The check uses the grid's SelectedItem, not the row being edited, and reads the name
            // from column 0.
            DataGrid tmpconfiggrid = (DataGrid)sender;
            DataRowView selectview = tmpconfiggrid.SelectedItem as DataRowView;
            if (selectview != null)
            {
                string selectpropname = selectview[0] as string;
                StepCompAttributesModel model = (StepCompAttributesModel)this.DataContext;
                if (model.arrLockedPropertyName.Contains(selectpropname))
                {
                    string strmessage = RTCSResource.LoadResource("RTCW_Warning_LockedInDesignTable");
                    string strcaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");

                    MessageBox.Show(strmessage, strcaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);

                    // Cancelling keeps the cell out of edit mode. Only configGrid wires this
                    // handler, so partPropGrid rows can still be edited even when their names are
                    // locked; menudel_Click checks locks for both grids.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Handles the MouseDoubleClick event of the configGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void configGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Creates the design table.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        public void CreateTable_Click(object sender, RoutedEventArgs e)
        {
            StepCompAttributesModel model = (StepCompAttributesModel)this.DataContext;
            model.CreateDesignTable();
        }

        #endregion

        #region / / / Member Function

        /// <summary>
        /// Finds the data grid.
        /// </summary>
        /// <param name="dep">The dep.</param>
        /// <returns></returns>
        private DataGrid FindDataGrid(DependencyObject dep)
        {
            // Climbs from the clicked item to its ContextMenu. Only a menu opened from a
            // DataGridRowHeader yields a grid; any other placement returns null.
            while (dep != null && !(dep is ContextMenu))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }

            DataGrid tmpdatagrid = null;
            if (dep != null)
            {
                ContextMenu menu = (ContextMenu)dep;
                if (menu.PlacementTarget is DataGridRowHeader)
                {
                    dep = menu.PlacementTarget as DataGridRowHeader;

                    while (dep != null && !(dep is DataGrid))
                    {
                        dep = VisualTreeHelper.GetParent(dep);
                    }

                    tmpdatagrid = (DataGrid)dep;
                }
            }

            return tmpdatagrid;
        }

        /// <summary>
        /// Finds the index of the row.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        private int FindRowIndex(DataGridRow row)
        {
            // Expects a row generated by a DataGrid, otherwise dataGrid is null.
            // IndexFromContainer returns -1 for a row it does not own.
            DataGrid dataGrid = ItemsControl.ItemsControlFromItemContainer(row) as DataGrid;
            int index = dataGrid.ItemContainerGenerator.IndexFromContainer(row);
            return index;
        }

        /// <summary>
        /// Ares all valid numeric chars.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <returns></returns>
        private bool AreAllValidNumericChars(string str)
        {
            bool ret = true;

            // A string equal to exactly one culture symbol is accepted whole. Anything else must
            // be all digits, so "12" and "-" pass but "-3" fails.
            if (str == NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator ||
                str == NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator ||
                str == NumberFormatInfo.CurrentInfo.CurrencySymbol ||
                str == NumberFormatInfo.CurrentInfo.NegativeSign ||
                str == NumberFormatInfo.CurrentInfo.NegativeInfinitySymbol ||
                str == NumberFormatInfo.CurrentInfo.NumberDecimalSeparator ||
                str == NumberFormatInfo.CurrentInfo.NumberGroupSeparator ||
                str == NumberFormatInfo.CurrentInfo.PercentDecimalSeparator ||
                str == NumberFormatInfo.CurrentInfo.PercentGroupSeparator ||
                str == NumberFormatInfo.CurrentInfo.PercentSymbol ||
                str == NumberFormatInfo.CurrentInfo.PerMilleSymbol ||
                str == NumberFormatInfo.CurrentInfo.PositiveInfinitySymbol ||
                str == NumberFormatInfo.CurrentInfo.PositiveSign)
                return ret;

            // An empty string returns true because the loop never runs. char.IsDigit accepts
            // Unicode decimal digits from any script, not only 0-9.
            int strlength = str.Length;
            for (int iindex = 0; iindex < strlength; iindex++)
            {
                char singlechar = str[iindex];
                ret &= char.IsDigit(singlechar);
            }
            return ret;
        }

        /// <summary>
        /// Ares all valid characters.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <returns></returns>
        private bool AreAllValidCharacters(string str)
        {
            bool ret = true;

            // Uses the same symbol exemption as the numeric check, so a lone "." or "-" is
            // accepted here although it is not a letter.
            if (str == NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator ||
                str == NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator ||
                str == NumberFormatInfo.CurrentInfo.CurrencySymbol ||
                str == NumberFormatInfo.CurrentInfo.NegativeSign ||
                str == NumberFormatInfo.CurrentInfo.NegativeInfinitySymbol ||
                str == NumberFormatInfo.CurrentInfo.NumberDecimalSeparator ||
                str == NumberFormatInfo.CurrentInfo.NumberGroupSeparator ||
                str == NumberFormatInfo.CurrentInfo.PercentDecimalSeparator ||
                str == NumberFormatInfo.CurrentInfo.PercentGroupSeparator ||
                str == NumberFormatInfo.CurrentInfo.PercentSymbol ||
                str == NumberFormatInfo.CurrentInfo.PerMilleSymbol ||
                str == NumberFormatInfo.CurrentInfo.PositiveInfinitySymbol ||
                str == NumberFormatInfo.CurrentInfo.PositiveSign)
                return ret;

            // An empty string returns true. char.IsLetter accepts any Unicode letter, not only
            // A-Z.
            int strlength = str.Length;
            for (int iindex = 0; iindex < strlength; iindex++)
            {
                char singlechar = str[iindex];
                ret &= char.IsLetter(singlechar);
            }
            return ret;
        }

        /// <summary>
        /// Inits the grid view.
        /// </summary>
        private void InitGridView()
        {
            this.partPropGrid.DataContext = this;
            this.configGrid.DataContext = this;
        }

        /// <summary>
        /// Checks the type of the date.
        /// </summary>
        /// <param name="iRowIndex">Index of the i row.</param>
        /// <param name="iCoIndex">Index of the i co.</param>
        /// <returns></returns>
        private bool CheckDateType(int iRowIndex, int iCoIndex)
        {
            return true;
        }

        /// <summary>
        /// Checks the same name of the property.
        /// </summary>
        /// <param name="iRowIndex">Index of the i row.</param>
        /// <param name="iCoIndex">Index of the i co.</param>
        /// <returns></returns>
        private bool CheckSamePropertyName(int iRowIndex, int iCoIndex)
        {
            return false;
        }

        #endregion

        #region / / / Member Events

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying to a local prevents a null call if the last handler unsubscribes between the
            // check and the call.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        /// <summary>
        /// Frshes the config grid table.
        /// </summary>
        public void freshConfigGridTable()
        {
            // With no configuration selected the grid keeps its table, but the main-window request
            // below still runs.
            if (this.ConfigComboBox.SelectedValue != null)
            {
                string curConfigName = ConfigComboBox.SelectedValue.ToString();

                PropertyTableBase newConfigTable = ComponentAttributesTable.GetComponentAttributeTable().
                                    GetPropertyTableByConfigName(curConfigName);
                if (newConfigTable != null)
                {
                    m_configGridTable = newConfigTable.PropertyDataTable;
                    OnPropertyChanged("configGridTable");
                }

            }

            StepCompAttributesModel step3model = (StepCompAttributesModel)this.DataContext;
            step3model.OnRequestShowMainWnd();
        }

        /// <summary>
        /// The add row index
        /// </summary>
        private static int s_addedrowindex = 1;

        /// <summary>
        /// Forwards the workbook close notification.
        /// </summary>
        /// <param name="state">The state.</param>
        private void OnWorkbookBeforeClose(object state)
        {
            this.WorkbookBeforeClose(state);
        }
    }
}
