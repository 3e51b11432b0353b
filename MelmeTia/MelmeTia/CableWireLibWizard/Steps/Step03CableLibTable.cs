/*
 * Shows and edits the cable, core, wire and ribbon-cable library tables of a wizard step in four
 * WPF DataGrids. Each table is read from CableWizardData as a LibraryTableBase, and its DataTable
 * is exposed through a property; ShowDataGridTableData raises PropertyChanged for those properties
 * so the grids rebind. The core grid is reloaded with the child core table of the selected cable
 * row, so cable selection, row inserts and column edits on cores are kept in step across every
 * cable's core table. Searching filters a working copy: m_NewGridTable holds the full rows, and
 * m_bIsTableDataModified tells the property getters to fetch again from CableWizardData. Saving to
 * XML or to an xls/xlsx workbook converts values to meters first and back to the display unit
 * afterwards, and IsTableDataModified compares the live tables with the *Org copies taken on load
 * and after a save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.ComponentModel;
using System.IO;
using System.Globalization;
using System.Threading;

using MelmeTia.Properties;
using MelmeTia.Utility;
using MelmeTia.RoutingOption;
using MelmeTia.CableWireLibWizard.StepsModel;
using MelmeTia.Resources;
using MelmeTia.CableWireLibWizard;


namespace MelmeTia.CableWireLibWizard.Steps
{
    /// <summary>
    /// Cable Library Table UI Control
    /// </summary>
    public partial class Step03CableLibTable : System.Windows.Controls.UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Layout offsets, in WPF device-independent units, that UserControl_LayoutUpdated uses to
        /// stack the core label under the cable grid. The label's top margin is CableGrid.Height
        /// plus 10, so a cable grid 185 high puts the label at 195.
        /// </summary>
        private const double WIN_CORE_LABEL_LEFTPOS = 10;
        private const double WIN_CORE_LABEL_GRIDHEIGHT_LABELPOS_ADD = 10;
        /// <summary>
        /// Matching offsets for the core grid. Its top margin is CableGrid.Height plus 40, which
        /// leaves 30 units between label and grid; with a cable grid 185 high the core grid starts
        /// at 225.
        /// </summary>
        private const double WIN_CORE_GRID_LEFTPOS = 10;
        private const double WIN_CORE_GRID_GRIDHEIGHT_GRIDPPOS_ADD = 40;

        /// <summary>
        /// When true, the four table property getters drop their cached DataTable and fetch it
        /// again from CableWizardData. Callers set it just before ShowDataGridTableData raises
        /// PropertyChanged and clear it afterwards. CableWizardData.DeleteRowFromTable and
        /// UpdateModifiedRowData also set it through ref to report that they applied a change.
        /// </summary>
        private bool m_bIsTableDataModified;
        /// <summary>
        /// Non-null while a search filter is in use. After each search keystroke it holds the full,
        /// unfiltered rows of the visible grid, while the grid's own field (for example
        /// m_CableGridTable) holds only the matching rows. Edits, inserts and deletions test it to
        /// decide whether to write through CableWizardData and then refresh it with
        /// GetModifiedDataTable.
        /// </summary>
        private DataTable m_NewGridTable;

        /// <summary>
        /// Cable Grid DataTable (parent table)
        /// </summary>
        private DataTable m_CableGridTable;
        /// <summary>
        /// Cable Grid DataTable (parent table)
        /// Copy of original table
        /// </summary>
        private DataTable m_CableGridTableOrg;
        /// <summary>
        /// Core Grid DataTable (child table)
        /// </summary>
        private DataTable m_CoreGridTable;
        /// <summary>
        /// Core Grid DataTable (child table)
        /// Copy of original table
        /// </summary>
        private DataTable m_CoreGridTableOrg;
        /// <summary>
        /// Wire Grid DataTable
        /// </summary>
        private DataTable m_WireGridTable;
        /// <summary>
        /// Wire Grid DataTable
        /// Copy of original table
        /// </summary>
        private DataTable m_WireGridTableOrg;
        /// <summary>
        /// Ribcable Grid DataTable
        /// </summary>
        private DataTable m_RibcableGridTable;
        /// <summary>
        /// Ribcable Grid DataTable
        /// Copy of original table
        /// </summary>
        private DataTable m_RibcableGridTableOrg;

        /// <summary>
        /// Step model taken from DataContext in UserControl_Loaded. It carries wizardData (select
        /// type, file path, table unit) and is null until then, which is why the unit-conversion
        /// helpers test it before use.
        /// </summary>
        private Step03CableLibTableModel m_tablStepModel;
        /// <summary>
        /// Static, so one counter is shared by every instance and is never reset while the process
        /// runs. Each inserted column takes the next number, giving the new-column prefix followed
        /// by 1, then 2, then 3, which keeps added names distinct across all four grids.
        /// </summary>
        private static int m_iColumnAddNum;

        /// <summary>
        /// Window size last read in UserControl_LayoutUpdated; -1 until the first layout pass. The
        /// width sets every grid to the window width minus 280, and the height chooses a height
        /// band for the cable view.
        /// </summary>
        private double mainWinHeight = -1;
        private double mainWinWidth = -1;
        /// <summary>
        /// Helper whose RestrictGridHeight is handed a grid and a row count in
        /// UserControl_LayoutUpdated.
        /// </summary>
        private ManageTableHeights objTblHeight;

        /// <summary>
        /// Current margins of the core label and core grid. The constructor seeds them from the
        /// XAML values, and UserControl_LayoutUpdated rebuilds them from the cable grid height plus
        /// the offset constants above.
        /// </summary>
        private Thickness marginCoreLable;
        private Thickness marginCoreGrid;

        
        /// <summary>
        /// Set by TextBoxTextChanged whenever the editing text changes and cleared at the end of
        /// GridcellEditEventMessageHandling. It lets the end-of-edit check tell a cell the user
        /// typed in from one merely opened, which decides between silently keeping focus and
        /// showing the wrong-unit message.
        /// </summary>
        private bool valChanged ;
        /// <summary>
        /// Set by validateMassColumn once it has marked a mass cell red. While true,
        /// UserControl_LayoutUpdated skips its full validation pass. BrowseCableFile_Click clears
        /// it after a new file loads so the new values are checked.
        /// </summary>
        private bool gridTableFilled ;

        /// <summary>
        /// Text of the cell when editing began, captured in the BeginningEdit handlers, and the
        /// text when editing ended. ModifyDataTableAfterEdit writes to CableWizardData only when
        /// the two differ, and GridcellEditEventMessageHandling shows its wrong-unit message only
        /// for text that has not just been reported.
        /// </summary>
        private String CellValBeforeEdit = String.Empty;
        private String CellValAfterEdit = String.Empty;
        /// <summary>
        /// Cable row index whose core table UserControl_LayoutUpdated validated last. A different
        /// cable selection triggers one more validation of the core grid; -1 forces that check
        /// after a new file has loaded.
        /// </summary>
        private int previousSelectedCableRow = -1;

        /// <summary>
        /// Builds the controls and sets starting sizes only; no data is read here but in
        /// UserControl_Loaded, once DataContext carries the step model.
        /// </summary>
        public Step03CableLibTable()
        {
            InitializeComponent();
            // Cable is selected here rather than in the XAML, so that its handler finds the controls
            // named after the list.
            TableList.SelectedIndex = 0;
            // Each grid starts 65 high; UserControl_LayoutUpdated later sizes the visible grids
            // from the window height and the row counts.
            CableGrid.Height = 65;
            CoreGrid.Height = 65;
            WireGrid.Height = 65;
            RibcableGrid.Height = 65;

            // The XAML margins are kept so both fields hold valid values before the first layout
            // pass replaces them.
            marginCoreLable = CoreLable.Margin;
            marginCoreGrid  = CoreGrid.Margin;

            objTblHeight = new ManageTableHeights();
            // The wait cursor set right after this stays on until UserControl_Loaded has built the
            // columns and selected the first rows; the normal cursor is restored at the end of
            // that handler.
            SaveFile.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Save"));
            /*Set the wait cursor for this WPF window.*/
            SWApiUtility.SetWaitCursor(); 
        }

        /// <summary>
        /// Table Grid DataTable
        /// </summary>
        public DataTable CableGridTable
        {
            get
            {
                // The cached table is reused unless none has been fetched yet or
                // m_bIsTableDataModified asks for a fresh read, as happens when a search filter is
                // dropped and the full rows must come back from CableWizardData.
                if (m_CableGridTable == null || m_bIsTableDataModified)
                {
                    LibraryTableBase libraryTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
                    m_CableGridTable = libraryTable.CableLibWizardTable;
                    // With this handler attached, a row removed from the fetched table, as
                    // rowmenudel_Click does, lets the cable library table react through
                    // ResetDataGridRowIndex.
                    m_CableGridTable.RowDeleted += m_CableGridTable_RowDeleted;
                }
                return m_CableGridTable;
            }
        }

        /// <summary>
        /// Core Grid DataTable
        /// </summary>
        public DataTable CoreGridTable
        {
            get
            {
                if (m_CoreGridTable == null || m_bIsTableDataModified)
                {
                    // Only the first cable's child table is read here. It is the initial core
                    // table and the column template for the core grid, since the column edit
                    // methods give every core table the same columns.
                    LibraryTableBase pCableLibTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
                    LibraryTableBase pCoreLibTable = pCableLibTable.GetOneChildByRowIndex(0);
                    m_CoreGridTable = pCoreLibTable.CableLibWizardTable;
                }
                return m_CoreGridTable;
            }
            set
            {
                // Assigning the table already held changes nothing, which also keeps its
                // RowDeleted handler from being attached twice.
                if (m_CoreGridTable == value)
                    return;

                if (m_CoreGridTable != value)
                {
                    // A table must already be held: its RowDeleted handler is removed before the
                    // new table is hooked, so only the core table being shown reports deletions.
                    m_CoreGridTable.RowDeleted -= m_CoreGridTable_RowDeleted;
                }

                m_CoreGridTable = value;
                m_CoreGridTable.RowDeleted += m_CoreGridTable_RowDeleted;
            }
        }

        /// <summary>
        /// Wire Grid DataTable
        /// </summary>
        public DataTable WireGridTable
        {
            get
            {
                // Same refetch rule as CableGridTable, reading the wire library table and hooking
                // its RowDeleted event.
                if (m_WireGridTable == null || m_bIsTableDataModified)
                {
                    LibraryTableBase libraryTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Wire);
                    m_WireGridTable = libraryTable.CableLibWizardTable;
                    m_WireGridTable.RowDeleted += m_WireGridTable_RowDeleted;
                }
                return m_WireGridTable;
            }
        }


        /// <summary>
        /// Ribcable Grid DataTable
        /// </summary>
        public DataTable RibcableGridTable
        {
            get
            {
                // Same refetch rule as CableGridTable, reading the ribbon-cable library table and
                // hooking its RowDeleted event.
                if (m_RibcableGridTable == null || m_bIsTableDataModified)
                {
                    LibraryTableBase libraryTable = CableWizardData.GetLibTableByType((int)LibraryItemType.RibbonCable);
                    m_RibcableGridTable = libraryTable.CableLibWizardTable;
                    m_RibcableGridTable.RowDeleted += m_RibcableGridTable_RowDeleted;
                }
                return m_RibcableGridTable;
            }
        }

        /// <summary>
        /// Delete row events for table to reset the row index
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_CableGridTable_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            // Raised by the DataTable after a cable row is removed; ResetDataGridRowIndex passes
            // the deletion on to the cable library table.
            ResetDataGridRowIndex(LibraryItemType.Cable);
        }

        /// <summary>
        /// Delete row events for table to reset the row index
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_CoreGridTable_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            // For cores, the cable row selected in CableGrid at the time of the call decides which
            // child table is notified, so that selection must still point at the owning cable.
            ResetDataGridRowIndex(LibraryItemType.Core);
        }

        /// <summary>
        /// Delete row events for table to reset the row index
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_WireGridTable_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            ResetDataGridRowIndex(LibraryItemType.Wire);
        }

        /// <summary>
        /// Delete row events for table to reset the row index
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_RibcableGridTable_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            ResetDataGridRowIndex(LibraryItemType.RibbonCable);
        }

        /// <summary>
        /// The parent class set the unit combobox index to this class
        /// </summary>
        public int SetMassComboIndex
        {
            // Index chosen in the mass-unit combo of the column header.
            // GridcellEditEventMessageHandling and TextBoxTextChanged pass it to
            // GetCurrentUnitTextForMassPerUnitLength to get the unit text appended to plain
            // numbers; index 0 is the entry for which MassUnitComboBox_SelectionChanged hides the
            // combo and clears the unit label.
            get
            {
                return massIndex;
            }
            set
            {
                massIndex = value;
            }
        }
        //Set Index
        private int massIndex;
        /// <summary>
        /// Runs when the control is loaded: links the step model to this control, fills in or loads
        /// the file data, builds all grid columns, selects the first rows, and only then takes the
        /// *Org snapshots, so the snapshots hold the data as loaded and already converted to the
        /// display unit.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            //Load the Settings of Threads & More from the Data Context
            m_tablStepModel = (Step03CableLibTableModel)this.DataContext;
            if (m_tablStepModel != null)
            {
                // The model gets a reference back to this control through Step03Control.
                m_tablStepModel.Step03Control = this;
                // For an opened XML library this loads the file and converts it to the current
                // unit; for new or imported data it only shows the file path.
                EnableButton();

                // Only an opened XML library lets the user pick another file; new and imported
                // data keep the path box and browse button disabled.
                if (m_tablStepModel.wizardData.selectType == (int)SelectType.OPEN_XML)
                {
                    FilePath.IsEnabled = true;
                    BrowseCableFile.IsEnabled = true;
                }
                else if ((m_tablStepModel.wizardData.selectType == (int)SelectType.CREATE_NEW) ||
                         m_tablStepModel.wizardData.selectType == (int)SelectType.IMPORT_XLS)
                {
                    FilePath.IsEnabled = false;
                    BrowseCableFile.IsEnabled = false;
                }
            }

            // Initialize builds the columns of all four grids. LoadDataFromXmlFile may already
            // have called it through EnableButton; InitOneTableDataGridColumn clears each grid's
            // columns first, so a second call rebuilds rather than adds.
            Initialize();
            // Selects row 0 in every grid, so the first cable and its cores are current when the
            // snapshots below are taken.
            SelectedDataGridRow(0, 0, 0, 0);

            // A snapshot is taken only while none exists, so a later Loaded event keeps the first
            // copy. A field still null, because no binding has read its property yet, gets no
            // snapshot and is then skipped by IsTableDataModified.
            if (m_CableGridTableOrg == null && m_CableGridTable != null)
            {
                m_CableGridTableOrg = new DataTable();
                m_CableGridTableOrg = m_CableGridTable.Copy();
            }
            if (m_CoreGridTableOrg == null && m_CoreGridTable != null)
            {
                m_CoreGridTableOrg = new DataTable();
                m_CoreGridTableOrg = m_CoreGridTable.Copy();
            }
            if (m_WireGridTableOrg == null && m_WireGridTable != null)
            {
                m_WireGridTableOrg = new DataTable();
                m_WireGridTableOrg = m_WireGridTable.Copy();
            }
            if (m_RibcableGridTableOrg == null && m_RibcableGridTable != null)
            {
                m_RibcableGridTableOrg = new DataTable();
                m_RibcableGridTableOrg = m_RibcableGridTable.Copy();
            }
            // The search box is hidden only when the cable, wire and ribbon tables are all empty,
            // since there is then nothing to filter.
            if ((m_CableGridTable.Rows.Count == 0) && (m_WireGridTable.Rows.Count == 0) && (m_RibcableGridTable.Rows.Count == 0))
            {
                CableLibWizardSearchBoxBorder.Visibility = Visibility.Hidden;
            }
            //Restore the normal cursor for this WPF window.
            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// show core data
        /// </summary>
        private void ShowCoreData_Checked(object sender, RoutedEventArgs e)
        {
            // CoreGrid is still null if the checkbox raises Checked while InitializeComponent is
            // building the controls.
            if (CoreGrid == null)
                return;
            CoreGrid.Visibility = Visibility.Visible;
            CoreLable.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Hide core data
        /// </summary>
        private void ShowCoreData_Unchecked(object sender, RoutedEventArgs e)
        {
            // Hidden keeps the grid's layout slot; UserControl_LayoutUpdated reads
            // CoreGrid.IsVisible, sets the core height to 0 and lets the cable grid take more
            // rows.
            CoreLable.Visibility = Visibility.Hidden;
            CoreGrid.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Cable Grid data changed, show core data
        /// </summary>
        private void TableList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The index follows e_CaleLibWizardComboList: cable, wire or ribbon cable, compared
            // below through Convert.ToInt32 of the enum values.
            int nIndex = ((ComboBox)sender).SelectedIndex;
            UpDataLabelTitle(nIndex);

            if (nIndex == 0)
            {
                // Only the cable view has cores, so the show-cores checkbox appears for index 0
                // alone.
                ShowCheckbox(true);
            }
            else
            {
                ShowCheckbox(false);
            }
            
            // Clearing a typed search raises the box's TextChanged before the reload below runs;
            // the placeholder text is put back at the end through UpdateSearchboxText.
            if (CableLibWizardSearchBoxBorder.IsVisible)
            {
                if (!String.IsNullOrEmpty(CableLibWizardSearchBox.Text))
                {
                    CableLibWizardSearchBox.Clear();
                    CableLibWizardClearTextImage.Visibility = Visibility.Hidden;
                }
            }

            // A filter is active. The grid still visible at this point is the one that was
            // filtered, because the visibility switch comes further down. Setting
            // m_bIsTableDataModified makes the getters read the full table from CableWizardData
            // when ShowDataGridTableData raises PropertyChanged.
            if (m_NewGridTable != null)
            {
                //Reloading the original/unfiltered data, before changing the grid type
                m_bIsTableDataModified = true;

                if (CableGrid.IsVisible)
                {
                    ReLoadCoreDataGridFromDataTable(0); //parent is cable, always selecting first row if reloading data because cores gird is not refreshed
                    ShowDataGridTableData(true, true, false, false);
                }
                else
                    if (WireGrid.IsVisible)
                    {
                        ShowDataGridTableData(false, false, true, false);
                    }
                    else
                        if (RibcableGrid.IsVisible)
                        {
                            ShowDataGridTableData(false, false, false, true);
                        }
                // With the full rows shown again the filter state is dropped, so the next search
                // starts from a fresh copy of the newly visible table.
                m_NewGridTable = null;
                m_bIsTableDataModified = false;
            }

            // Cable view: the wire and ribbon grids get height 0 as well as Hidden so they take no
            // space under the cable grid, and the core grid returns only when its checkbox is
            // ticked.
            if (nIndex == Convert.ToInt32(e_CaleLibWizardComboList.swCable))
            {
                WireGrid.Visibility = Visibility.Hidden;
                WireGrid.Height = 0;
                RibcableGrid.Visibility = Visibility.Hidden;
                RibcableGrid.Height = 0;

                CableGrid.Visibility = Visibility.Visible;
                if (true == ShowCoreData.IsChecked)
                {
                    CoreGrid.Visibility = Visibility.Visible;
                    CoreLable.Visibility = Visibility.Visible;
                }
            }
            else if (nIndex == Convert.ToInt32(e_CaleLibWizardComboList.swWire))
            {
                CableGrid.Visibility = Visibility.Hidden;
                CoreGrid.Visibility = Visibility.Hidden;
                CoreLable.Visibility = Visibility.Hidden;
                RibcableGrid.Visibility = Visibility.Hidden;

                WireGrid.Visibility = Visibility.Visible;
                // MinHeight takes precedence over Height in WPF layout, so the height 0 set when
                // Cable was chosen cannot keep the wire grid collapsed.
                WireGrid.MinHeight = 80;

            }
            else
                if (nIndex == Convert.ToInt32(e_CaleLibWizardComboList.swRibbon))
                {
                    CableGrid.Visibility = Visibility.Hidden;
                    CoreGrid.Visibility = Visibility.Hidden;
                    CoreLable.Visibility = Visibility.Hidden;
                    WireGrid.Visibility = Visibility.Hidden;

                    RibcableGrid.Visibility = Visibility.Visible;
                    // Same MinHeight rule as for the wire grid.
                    RibcableGrid.MinHeight = 80;
                }

            // Puts the placeholder text for the grid now visible into the search box, in grey
            // italics.
            UpdateSearchboxText();
        }

        /// <summary>
        /// Resolve Cable Grid Row Index, reload the core data
        /// </summary>
        private void CableGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // While a cell holds an invalid value the selection change is ignored, so the core
                // grid is not swapped under the pending edit.
                if (CableWizardData.m_IsInvalidValInDataGridCell)
                    return;

                object objCurrentCell = null;
                if (CableGrid.SelectedCells.Count > 0)
                {
                    // Only the first selected cell is read. The ToString test passes real rows and
                    // leaves out the grid's blank entry row, whose item is not a DataRowView.
                    DataGridCellInfo celInfo = CableGrid.SelectedCells[0];
                    object objRow = celInfo.Item;
                    if (objRow.ToString() == "System.Data.DataRowView")
                    {
                        System.Data.DataRowView drw = (System.Data.DataRowView)objRow;
                        objCurrentCell = drw.Row.ItemArray[0];
                    }
                }

                if (objCurrentCell != null)
                {
                    // Column 0 holds the 1-based row number, which is turned into a cable index: a
                    // number of 3 selects the child core table at index 2.
                    int row = (Convert.ToInt32(objCurrentCell) - 1);
                    ReLoadCoreDataGridFromDataTable(row);
                }
                else
                {
                    // Nothing usable is selected; with index -1 ReLoadCoreDataGridFromDataTable
                    // puts an empty table with the same columns in the core grid.
                    ReLoadCoreDataGridFromDataTable(-1);
                }
            }
            catch
            {
            }
            // Runs even when an exception was swallowed above: it raises PropertyChanged for
            // CoreGridTable and selects the first core row if there is one.
            ShowDataGridTableData(false, true, false, false);
        }

        /// <summary>
        /// add a new row if select the blank row
        /// </summary>
        private void CableGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // -1 means no row was added. Any failure below, including an edit not started from a
            // TextBlock (the cast then gives null), leaves it at -1 and the edit goes ahead
            // normally.
            int RowIndex = -1;
            try
            {
                //Get the value of the cell before editing begins
                CellValBeforeEdit = (e.EditingEventArgs.Source as System.Windows.Controls.TextBlock).Text.Trim();

                DataGridRow drow = e.Row;
                if (drow != null)
                {
                    Object sItem = null;
                    // The first cell is the row number. A new row being edited has no number yet,
                    // so Convert.ToInt32 throws, and that exception is what triggers appending a
                    // real row.
                    sItem = (drow.Item as DataRowView).Row.ItemArray[0];
                    if (sItem != null)
                    {
                        try
                        {
                            Convert.ToInt32(sItem);

                        }
                        catch
                        {
                            // AddOneNewRowForGrid appends a row copied from the last one and
                            // reports its index.
                            AddOneNewRowForGrid(LibraryItemType.Cable, out RowIndex);
                        }
                    }
                }
            }
            catch
            {
                RowIndex = -1;
            }

            // The edit of the blank row is cancelled and the appended row is selected in its
            // place.
            if (RowIndex != -1)
            {
                e.Cancel = true;
                SelectedDataGridRow(RowIndex, 0, -1, -1);
            }
        }

        /// <summary>
        /// add a new row if select the blank row
        /// </summary>
        private void CoreGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            int RowIndex = -1;
            try
            {
                //Get the value of the cell before editing begins
                CellValBeforeEdit = (e.EditingEventArgs.Source as System.Windows.Controls.TextBlock).Text.Trim();

                // Cores belong to a cable, so editing the core grid is refused, with a message,
                // until a cable row is selected in CableGrid.
                int iCurCableRowIndex = GetCurSelectedRowIndex(CableGrid);
                if (iCurCableRowIndex == -1)
                {
                    e.Cancel = true;

                    MessageBox.Show(RTCSResource.LoadResource("CWLW_CreateCableFirst"), RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                                    MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                DataGridRow drow = e.Row;
                if (drow != null)
                {
                    Object sItem = null;
                    sItem = (drow.Item as DataRowView).Row.ItemArray[0];
                    if (sItem != null)
                    {
                        try
                        {
                            Convert.ToInt32(sItem);

                        }
                        catch
                        {
                            AddOneNewRowForGrid(LibraryItemType.Core, out RowIndex);
                        }
                    }
                }
            }
            catch
            {
                RowIndex = -1;
            }

            if (RowIndex != -1)
            {
                e.Cancel = true;
                SelectedDataGridRow(-1, RowIndex, -1, -1);
            }
        }

        /// <summary>
        /// add a new row if select the blank row
        /// </summary>
        private void WireGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Same blank-row test as CableGrid_BeginningEdit, appending a wire row when the first
            // cell is not a number.
            int RowIndex = -1;
            try
            {
                //Get the value of the cell before editing begins
                CellValBeforeEdit = (e.EditingEventArgs.Source as System.Windows.Controls.TextBlock).Text.Trim();

                DataGridRow drow = e.Row;
                if (drow != null)
                {
                    Object sItem = null;
                    sItem = (drow.Item as DataRowView).Row.ItemArray[0];
                    if (sItem != null)
                    {
                        try
                        {
                            Convert.ToInt32(sItem);

                        }
                        catch
                        {
                            AddOneNewRowForGrid(LibraryItemType.Wire, out RowIndex);
                        }
                    }
                }
            }
            catch
            {
            }

            if (RowIndex != -1)
            {
                e.Cancel = true;
                SelectedDataGridRow(RowIndex, 0, -1, -1);
            }
        }

        /// <summary>
        /// add a new row if select the blank row
        /// </summary>
        private void RibcableGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Same blank-row test as CableGrid_BeginningEdit, appending a ribbon-cable row when
            // the first cell is not a number.
            int RowIndex = -1;
            try
            {
                DataGridRow drow = e.Row;
                if (drow != null)
                {
                    Object sItem = null;
                    sItem = (drow.Item as DataRowView).Row.ItemArray[0];
                    if (sItem != null)
                    {
                        try
                        {
                            Convert.ToInt32(sItem);

                        }
                        catch
                        {
                            AddOneNewRowForGrid(LibraryItemType.RibbonCable, out RowIndex);
                        }
                    }
                }
            }
            catch
            {
            }

            if (RowIndex != -1)
            {
                e.Cancel = true;
                SelectedDataGridRow(RowIndex, 0, -1, -1);
            }
        }

        private void SWColorColumn_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the user pick a colour for the selected row of the visible cable, wire or
            // ribbon table; nothing happens unless the dialog returns Success.
            System.Drawing.Color color;
            if (MelmeTia.Utility.SWApiUtility.ShowColorDialog(out color) == (int)MelmeTia.Utility.e_ErrorCode.Success)
            {
                int nIndex = TableList.SelectedIndex;
                DataGrid dataGrid = null;
                LibraryTableBase tableBase = null;
                int iRowIndex = -1;

                // An index other than the three list entries leaves tableBase null, and the chosen
                // colour is not written.
                switch (nIndex)
                {
                    case (int)MelmeTia.Utility.e_CaleLibWizardComboList.swCable:
                        dataGrid = CableGrid;
                        // The row index is the selected row's number minus 1, or -1 when no data
                        // row is selected.
                        iRowIndex = GetCurSelectedRowIndex(dataGrid);

                        tableBase = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
                        break;

                    case (int)MelmeTia.Utility.e_CaleLibWizardComboList.swWire:
                        dataGrid = WireGrid;
                        iRowIndex = GetCurSelectedRowIndex(dataGrid);
                        tableBase = CableWizardData.GetLibTableByType((int)LibraryItemType.Wire);
                        break;

                    case (int)MelmeTia.Utility.e_CaleLibWizardComboList.swRibbon:
                        dataGrid = RibcableGrid;
                        iRowIndex = GetCurSelectedRowIndex(dataGrid);
                        tableBase = CableWizardData.GetLibTableByType((int)LibraryItemType.RibbonCable);
                        break;
                }

                if (tableBase != null)
                {
                    // The colour goes to the library table both as a hex string and as its
                    // System.Drawing name. null is passed where the double-click handlers pass the
                    // filtered table during a search.
                    string sHex = MelmeTia.Utility.SWApiUtility.ToHexColor(color);
                    tableBase.EditColorColumnValues(iRowIndex, sHex, color.Name,null);
                }
            }
        }
        
        
        private void CableGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            int ccllinfoRowDisplayindex = -1;
            try
            {
                // Row index from the selected row's number; with the blank entry row selected the
                // cast or the conversion throws and the handler returns.
                ccllinfoRowDisplayindex = Convert.ToInt32(((System.Data.DataRowView)(CableGrid.SelectedItem)).Row.ItemArray[0]) - 1;
            }
            catch
            {
                //The CableGrid. SelectedItem is not a DataRow.
                return;
            }
            DataGridCellInfo cellInfo = CableGrid.CurrentCell;

            // A double-click outside any cell leaves CurrentCell without a column.
            if (cellInfo.Column == null)
                return;

            String strColumnName = CableGrid.CurrentCell.Column.Header.ToString();
            GetCurSelectedRowIndex(CableGrid);
            LibraryTableBase cableTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
            System.Drawing.Color color;
            // The dialog opens only when the clicked column's header equals the cable table's
            // colour column name; cableTable is tested first because && stops at the first false
            // operand.
            if (cableTable != null && ccllinfoRowDisplayindex != -1 && cableTable.GetSWColorColumnName().Equals(strColumnName)
                && SWApiUtility.ShowColorDialog(out color) == (int)e_ErrorCode.Success)
            {
                string sHex = SWApiUtility.ToHexColor(color);
                // During a search the position in the filtered grid and the filtered
                // m_CableGridTable are passed, the cable and core grids are rebound, and
                // GetModifiedDataTable copies the library table into m_NewGridTable so the full
                // rows carry the new colour. Without a search the row number minus 1 is the index.
                if (m_NewGridTable != null)
                {
                    m_bIsTableDataModified = false;
                    cableTable.EditColorColumnValues(CableGrid.SelectedIndex, sHex, color.Name, m_CableGridTable);
                    ShowDataGridTableData(true, true, false, false);
                    GetModifiedDataTable();
                }
                else
                    cableTable.EditColorColumnValues(ccllinfoRowDisplayindex, sHex, color.Name, null);
            }
        }

        private void CoreGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            int ccllinfoRowDisplayindex = -1;
            try
            {
                // Same row lookup as CableGrid_MouseDoubleClick, on the core grid.
                ccllinfoRowDisplayindex = Convert.ToInt32(((System.Data.DataRowView)(CoreGrid.SelectedItem)).Row.ItemArray[0]) - 1;
            }
            catch
            {
                //The CoreGrid. SelectedItem is not a DataRow.
                return;
            }
            DataGridCellInfo cellInfo = CoreGrid.CurrentCell;

            if (cellInfo.Column == null)
                return;

            String strColumnName = CoreGrid.CurrentCell.Column.Header.ToString();
            // The core table edited is the child of the cable row selected in CableGrid.
            int iCurCableRowIndex = GetCurSelectedRowIndex(CableGrid);
            LibraryTableBase cableTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
            if (cableTable != null && ccllinfoRowDisplayindex != -1)
            {
                // The colour column name is read from that core table, since cores have their own
                // columns.
                LibraryTableBase coreTable = cableTable.GetOneChildByRowIndex(iCurCableRowIndex);
                System.Drawing.Color color;
                if (coreTable != null && coreTable.GetSWColorColumnName().Equals(strColumnName)
                    && SWApiUtility.ShowColorDialog(out color) == (int)e_ErrorCode.Success)
                {
                    string sHex = SWApiUtility.ToHexColor(color);
                    coreTable.EditColorColumnValues(ccllinfoRowDisplayindex, sHex, color.Name,null);
                }
            }
        }

        private void WireGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            int ccllinfoRowDisplayindex = -1;
            try
            {
                // Wire variant: same row lookup, colour-column test and search/no-search split as
                // CableGrid_MouseDoubleClick, rebinding only the wire grid.
                ccllinfoRowDisplayindex = Convert.ToInt32(((System.Data.DataRowView)(WireGrid.SelectedItem)).Row.ItemArray[0]) - 1;
            }
            catch
            {
                //The WireGrid.SelectedItem is not a DataRow.
                return;
            }
            DataGridCellInfo cellInfo = WireGrid.CurrentCell;

            if (cellInfo.Column == null)
                return;

            String strColumnName = WireGrid.CurrentCell.Column.Header.ToString();
            LibraryTableBase wireTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Wire);
            System.Drawing.Color color;
            if (wireTable != null && ccllinfoRowDisplayindex != -1 && wireTable.GetSWColorColumnName().Equals(strColumnName)
                && SWApiUtility.ShowColorDialog(out color) == (int)e_ErrorCode.Success)
            {
                string sHex = SWApiUtility.ToHexColor(color);
                if (m_NewGridTable != null)
                {
                    m_bIsTableDataModified = false;
                    wireTable.EditColorColumnValues(WireGrid.SelectedIndex, sHex, color.Name, m_WireGridTable);
                    ShowDataGridTableData(false, false, true,false );
                    GetModifiedDataTable();
                }
                else
                    wireTable.EditColorColumnValues(ccllinfoRowDisplayindex, sHex, color.Name,null);
            }
        }

        private void RibcableGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            int ccllinfoRowDisplayindex = -1;
            try
            {
                // Ribbon-cable variant of the same double-click colour edit, rebinding only the
                // ribbon grid.
                ccllinfoRowDisplayindex = Convert.ToInt32(((System.Data.DataRowView)(RibcableGrid.SelectedItem)).Row.ItemArray[0]) - 1;
            }
            catch
            {
                //The RibcableGrid.SelectedItem is not a DataRow.
                return;
            }
            DataGridCellInfo cellInfo = RibcableGrid.CurrentCell;

            if (cellInfo.Column == null)
                return;

            String strColumnName = RibcableGrid.CurrentCell.Column.Header.ToString();
            LibraryTableBase ribcableTable = CableWizardData.GetLibTableByType((int)LibraryItemType.RibbonCable);
            System.Drawing.Color color;
            if (ribcableTable != null && ccllinfoRowDisplayindex != -1 && ribcableTable.GetSWColorColumnName().Equals(strColumnName)
                && SWApiUtility.ShowColorDialog(out color) == (int)e_ErrorCode.Success)
            {
                string sHex = SWApiUtility.ToHexColor(color);
                if (m_NewGridTable != null)
                {
                    m_bIsTableDataModified = false;
                    ribcableTable.EditColorColumnValues(RibcableGrid.SelectedIndex, sHex, color.Name, m_RibcableGridTable );
                    ShowDataGridTableData(false, false, false, true);
                    GetModifiedDataTable();
                }
                else
                    ribcableTable.EditColorColumnValues(ccllinfoRowDisplayindex, sHex, color.Name,null);
            }
        }

        private void SaveFile_Click(object sender, RoutedEventArgs e)
        {
            // Saves to the file recorded in wizardData, choosing the format from its extension.
            // For new or opened data without an existing file, SaveDataAsFile asks for a location
            // instead.
            int type = m_tablStepModel.wizardData.selectType;
            switch (type)
            {
                case (int)SelectType.CREATE_NEW:
                case (int)SelectType.OPEN_XML:
                    {
                        String strCablePath = m_tablStepModel.wizardData.CableWireFilePath;
                        if (File.Exists(strCablePath))
                        {
                            // The extension is the text after the last dot: for a path ending in
                            // lib.xlsx, Substring returns xlsx and SaveExcelData is used; any
                            // other text saves XML. With no dot, LastIndexOf gives -1 and the
                            // whole path is compared.
                            int findIndex = strCablePath.LastIndexOf('.');
                            string fileExt = strCablePath.Substring(findIndex + 1);
                            if (fileExt.Equals("xls") || fileExt.Equals("xlsx"))
                            {
                                SaveExcelData(strCablePath);
                            }
                            else
                            {
                                SaveXmlData(strCablePath);
                                // After an XML save the routing options receive the path and the
                                // file's new last-write time.
                                MelmeTia.RoutingOption.RoutingOptionUtility.UpdateCableLibPath(strCablePath, File.GetLastWriteTime(strCablePath));
                            }
                        }
                        else
                        {    
                            SaveDataAsFile();
                        }
                    }
                    break;
                case (int)SelectType.IMPORT_XLS:
                    {

                        // Imported data is written back to its own path by the same extension
                        // rule, without an existence test or the routing-option update.
                        int findIndex = m_tablStepModel.wizardData.CableWireFilePath.LastIndexOf('.');
                        string fileExt = m_tablStepModel.wizardData.CableWireFilePath.Substring(findIndex + 1);
                        if (fileExt.Equals("xls") || fileExt.Equals("xlsx"))
                        {
                            SaveExcelData(m_tablStepModel.wizardData.CableWireFilePath);
                        }
                        else
                        {
                            SaveXmlData(m_tablStepModel.wizardData.CableWireFilePath);
                        }
                    }
                    break;
            }

        }

        /// <summary>
        /// Do Chang by users
        /// </summary>
        private void SaveAsFile_Click(object sender, RoutedEventArgs e)
        {
            SaveDataAsFile();
        }

        /// <summary>
        /// Delete One Row, need to do DataTable Reset Good Row Index
        /// </summary>
        /// <param name="iTableType"></param>
        /// <returns></returns>
        private bool ResetDataGridRowIndex(LibraryItemType iTableType)
        {
            // Maps the item type to its library table and calls DataTableRowDeletedNotify on it.
            // Returns false when the lookup gives null, true otherwise.
            LibraryTableBase libTable = null;
            switch (iTableType)
            {
                case LibraryItemType.Cable:
                    libTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
                    break;
                case LibraryItemType.Core:
                    {
                        // A core table is found through the cable row selected in CableGrid, and
                        // that cable row's child-count column is reset as well.
                        int iCurCableLibRow = GetCurSelectedRowIndex(CableGrid);
                        LibraryTableBase cableTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
                        libTable = cableTable.GetOneChildByRowIndex(iCurCableLibRow);
                        cableTable.ResetChildNumberColumnValue(iCurCableLibRow);
                        break;
                    }
                case LibraryItemType.Wire:
                    libTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Wire);
                    break;
                case LibraryItemType.RibbonCable:
                    libTable = CableWizardData.GetLibTableByType((int)LibraryItemType.RibbonCable);
                    break;
            }
            if (libTable == null)
                return false;
            libTable.DataTableRowDeletedNotify();

            return true;
        }


        /// <summary>Get the current selected grid index used to rely the library table.</summary>
        /// <param name="dg">the DataGrid object</param>
        /// <returns>the index, -1 that means not found</returns>
        private int GetCurSelectedRowIndex(DataGrid dg)
        {
            // Returns the selected row's number minus 1, so a first cell of 5 gives 4. It returns
            // -1 when nothing is selected, when the selection is the blank entry row (not a
            // DataRowView) or when the number cannot be converted; several handlers use it to find
            // the selected cable's core table.
            int iCurCableRowIndex = -1;
            try
            {
                object objCurrentCell = null;
                if (dg.SelectedCells.Count > 0)
                {
                    DataGridCellInfo dgCurrentCell = dg.SelectedCells[0];
                    object objCurrentRow = dgCurrentCell.Item;
                    if (objCurrentRow.ToString() == "System.Data.DataRowView")
                    {
                        System.Data.DataRowView selectRowView = (System.Data.DataRowView)objCurrentRow;
                        objCurrentCell = selectRowView.Row.ItemArray[0];
                    }
                }

                if (objCurrentCell != null)
                {
                    iCurCableRowIndex = Convert.ToInt32(objCurrentCell);
                    iCurCableRowIndex--;
                }
            }
            catch
            {
            }
            return iCurCableRowIndex;
        }

        private void ImageSetting_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Shows the mass-unit combo of the column header in place of the settings image.
            // Marking the event handled keeps the click from travelling on to the column header.
            e.Handled = true;
            DependencyObject dp = (DependencyObject)e.OriginalSource;
            // The combo, unit label and image are named parts of the header template, reached
            // through GetControlObject.
            Object objComboBox = GetControlObject(dp, "MassUnitComboBox");
            Object objTextBlock = GetControlObject(dp, "Units");
            Image img = (Image)GetControlObject(dp, "ImageSetting");

            if (objComboBox != null)
            {
                var combox = objComboBox as ComboBox;
                TextBlock tb = (TextBlock)objTextBlock;
                if (combox != null)
                {

                    tb.Visibility = Visibility.Visible;
                    combox.Visibility = Visibility.Visible;
                    img.Visibility = Visibility.Hidden;


                    // The drop-down opens at once, so one click is enough to choose a unit; the
                    // tooltip is removed.
                    combox.IsDropDownOpen = true;
                    combox.ToolTip = null;

                }
            }
        }

        private void MassUnitComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Records the chosen mass unit and converts every mass value of the visible cable
            // table, with all its core tables, or of the wire table into it.
            DependencyObject dp = (DependencyObject)e.OriginalSource;
            TextBlock unitText = (TextBlock)GetControlObject(dp, "Units");
            ComboBox selectCombo = (ComboBox)sender;
            Image img = (Image)GetControlObject(dp, "ImageSetting");
            if (selectCombo == null)
                return;
            // Index 0 hides the combo again, shows the image and clears the unit label; no values
            // are converted.
            if (selectCombo.SelectedIndex == 0)
            {
                selectCombo.Visibility = Visibility.Hidden;
                if (img != null)
                    img.Visibility = Visibility.Visible;
                unitText.Text = "";
            }

            string strUnit = "";
            // The index is stored even when it is 0, so later edits know that no unit was chosen.
            SetMassComboIndex = selectCombo.SelectedIndex;
            if (selectCombo.SelectedIndex != 0 && selectCombo.SelectedItem != null && unitText != null)
            {
                string strSelectedItem = selectCombo.SelectedItem.ToString();
                unitText.Visibility = Visibility.Visible;
                selectCombo.Visibility = Visibility.Hidden;
                img.Visibility = Visibility.Visible;
                // The item text is split on spaces and its second word becomes the unit: an item
                // reading A B shows (B) and converts values to B. An item with a single word makes
                // itemParts[1] throw.
                string[] itemParts = strSelectedItem.Split(' ');
                unitText.Text = "(" + itemParts[1] + ")";
                strUnit = itemParts[1];
            }

            // For cables the cable table and every child core table are converted, not only the
            // core table on screen.
            if (TableList.SelectedIndex == Convert.ToInt32(e_CaleLibWizardComboList.swCable))
            {
                LibraryTableBase cableTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);

                List<LibraryTableBase> coreTables = new List<LibraryTableBase>();
                // GetChildTables fills the list, through ref, with the core tables of the cable
                // library table.
                cableTable.GetChildTables(ref coreTables);
                if (selectCombo.SelectedIndex != 0)
                {
                    changingMassUnitsFromCombo(cableTable.CableLibWizardTable,
                                        CableGrid, strUnit);
                    for (int iChildIndex = 0; iChildIndex < coreTables.Count; iChildIndex++)
                    {
                        LibraryTableBase coreTable = coreTables[iChildIndex];
                        changingMassUnitsFromCombo(coreTable.CableLibWizardTable,
                                                CoreGrid, strUnit);
                    }
                    return;
                }
            }
            else if (TableList.SelectedIndex == Convert.ToInt32(e_CaleLibWizardComboList.swWire))
            {
                // Wire view converts only the wire table; the ribbon view converts nothing.
                LibraryTableBase wireTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Wire);
                
                if (selectCombo.SelectedIndex != 0)
                {
                    changingMassUnitsFromCombo(wireTable.CableLibWizardTable,
                                WireGrid, strUnit);
                }
            }
        }

        /// <summary>
        /// If changed mass unit drop down list, please calculate all the values to target unit , called by column' change textbox event,
        /// so please run according to valueChanged order
        /// </summary>
        /// <param name="table"></param>
        /// <param name="grid"></param>
        /// <param name="unit">the target mass unit</param>
        private void changingMassUnitsFromCombo(DataTable table,
                           DataGrid grid, string unit)
        {
            // Converts every value of the mass column in place into the given unit with
            // FileApiUtility.convertMassStringToCurrentComboUnit. Contains tests the column name,
            // while the loop below matches the column by Caption.
            String strComboUnits = RTCSResource.LoadResource("CLIB_Column_Mass");

            if (table.Columns.Contains(strComboUnits))
            {
                int column = -1;
                for (int iii = 0; iii < table.Columns.Count; iii++)
                {
                    if (table.Columns[iii].Caption.Equals(strComboUnits))
                    {
                        column = iii;
                        break;
                    }
                }

                // Each row's mass text is read as a string and replaced by the converted text, so
                // the stored values stay strings, now in the target unit.
                for (int rowIndex = 0; rowIndex < table.Rows.Count; rowIndex++)
                {
                    DataRow row = table.Rows[rowIndex];
                    int rowSortedIndex = Convert.ToInt32(row[0]);
                    string mass = row[column].ToString();
                    if (column > -1)
                    {
                        string result = "";
                        result = FileApiUtility.convertMassStringToCurrentComboUnit(mass, unit);
                        row[column] = result;
                    }
                }
            }

        }

        private void MassUnitComboBox_DropDownClosed(object sender, EventArgs e)
        {
            // The image is found from the combo itself, by climbing to the header's
            // ContentPresenter.
            DependencyObject PP = (DependencyObject)sender;
            var comboBox = (ComboBox)sender;
            var image = (Image)GetControlObject(PP, "ImageSetting");

            // When the list is closed the combo is hidden again and the image shown.
            if (!comboBox.IsDropDownOpen)
            {
                comboBox.Visibility = Visibility.Hidden;
                image.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Insert one new row into the grid
        /// </summary>
        private bool InsertOneNewRowForGrid(LibraryItemType iTableType, int iNewRowIndex)
        {
            // Inserts a row at iNewRowIndex, pushing the rows from that position down. Values come
            // from the grid row now at that position, from grid column 1 on because column 0 is
            // the row number; a new cable also gets a copy of that cable's core table.
            LibraryTableBase dataTable = null;
            LibraryTableBase coreLibTable = null;

            string strName = "";
            List<object> defRowList = new List<object>();
            switch (iTableType)
            {
                case LibraryItemType.Cable:
                    {
                        DataTable cableDataTable = m_CableGridTable;
                        // A fresh core table for the new cable; it stays empty unless the source
                        // cable's core table can be copied below.
                        coreLibTable = new CoreLibTable();

                        dataTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);

                        strName = RTCSResource.LoadResource("CWLW_DefaultRowName_Cable");

                        if (dataTable != null)
                        {
                            // The grid item at the insertion position is the row the new one is
                            // copied from.
                            System.Data.DataRowView rowView = CableGrid.Items[iNewRowIndex] as System.Data.DataRowView;
                            if (rowView != null)
                            {
                                for (int iColumnIndex = 1; iColumnIndex < CableGrid.Columns.Count; ++iColumnIndex)
                                {
                                    defRowList.Add(rowView[iColumnIndex]);
                                }
                            }
                            try
                            {
                                // The source row's number minus 1 is its cable index, so a source
                                // numbered 4 supplies a copy of the core table at index 3. Any
                                // failure leaves the new cable with the empty core table.
                                int Row = Convert.ToInt32(rowView[0]);

                                coreLibTable.CableLibWizardTable = dataTable.GetOneChildByRowIndex(Convert.ToInt32(Row - 1)).CableLibWizardTable.Copy();
                            }
                            catch
                            {
                            }
                        }
                    }
                    break;

                case LibraryItemType.Core:
                    {
                        DataTable coreDataTable = m_CoreGridTable;
                        // A new core belongs to the cable selected in CableGrid; that cable's
                        // child-count column is raised by 1 before the row is added.
                        int iCurCableRowIndex = GetCurSelectedRowIndex(CableGrid);
                        LibraryTableBase cableTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
                        if (cableTable != null)
                        {
                            cableTable.ChildNumberColumnPlusNumber(1, iCurCableRowIndex);
                            System.Data.DataRowView rowView = CoreGrid.Items[iNewRowIndex] as System.Data.DataRowView;
                            if (rowView != null)
                            {
                                for (int iColumnIndex = 1; iColumnIndex < CoreGrid.Columns.Count; ++iColumnIndex)
                                {
                                    defRowList.Add(rowView[iColumnIndex]);
                                }
                            }
                        }
                        // The core library table that receives the row is looked up by the same
                        // cable index.
                        dataTable = CableWizardData.GetCoreLibTableByCableRowIndex(iCurCableRowIndex);
                        strName = RTCSResource.LoadResource("CWLW_DefaultRowName_Core");
                    }
                    break;

                case LibraryItemType.Wire:
                    {
                        DataTable wireDataTable = m_WireGridTable;
                        dataTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Wire);

                        strName = RTCSResource.LoadResource("CWLW_DefaultRowName_Wire");

                        // Wire rows are copied from the grid item at the insertion position, like
                        // cable rows, without a child table.
                        System.Data.DataRowView rowView = WireGrid.Items[iNewRowIndex] as System.Data.DataRowView;
                        if (rowView != null)
                        {
                            for (int iColumnIndex = 1; iColumnIndex < WireGrid.Columns.Count; ++iColumnIndex)
                            {
                                defRowList.Add(rowView[iColumnIndex]);
                            }
                        }
                    }
                    break;

                case LibraryItemType.RibbonCable:
                    {
                        DataTable ribDataTable = m_RibcableGridTable;
                        dataTable = CableWizardData.GetLibTableByType((int)LibraryItemType.RibbonCable);

                        strName = RTCSResource.LoadResource("CWLW_DefaultRowName_Ribbon");

                        System.Data.DataRowView rowView = RibcableGrid.Items[iNewRowIndex] as System.Data.DataRowView;
                        if (rowView != null)
                        {
                            for (int iColumnIndex = 1; iColumnIndex < RibcableGrid.Columns.Count; ++iColumnIndex)
                            {
                                defRowList.Add(rowView[iColumnIndex]);
                            }
                        }
                    }
                    break;
            }

            // No library table was found, so nothing is inserted.
            if (dataTable == null)
                return false;

            // Column positions in the library table, used to build defaults when there was no row
            // to copy. These indexes count column 0, while the value list starts at column 1.
            int NoOfColumnIndex = dataTable.GetNoOfColumnIndex();
            int ColumnCount = dataTable.GetColumnCount();
            int iNameColumnIndex = dataTable.GetNameColumnIndex();
            int swColorColumn = dataTable.GetSWColorColumnIndex();
            int swColorName = dataTable.GetColorColumnIndex();
            int iODColumnIndex = dataTable.GetODColumnIndex();
            int iMBRColumnIndex = dataTable.GetMBRColumnIndex();
            // recordCount is the row count before the insert, so the default name ends in the new
            // row's number: with 4 rows the name is the type's default name followed by 5.
            int recordCount = (dataTable.CableLibWizardTable).Rows.Count;

            // No source row: every column from 1 on gets a default chosen by its role.
            if (defRowList.Count == 0)
            {
                for (int iColumnIndex = 1; iColumnIndex < ColumnCount; ++iColumnIndex)
                {
                    // Count, outer-diameter and bend-radius columns start at 0, a plain number
                    // without unit text in this method.
                    if (NoOfColumnIndex == iColumnIndex
                        || iODColumnIndex == iColumnIndex
                        || iMBRColumnIndex == iColumnIndex)
                    {
                        defRowList.Add("0");
                    }
                    else
                    if (iColumnIndex == iNameColumnIndex)
                    {
                        strName = strName + (recordCount + 1);
                        defRowList.Add(strName);
                    }
                    else
                    if (iColumnIndex == swColorColumn)
                    {
                        // The colour column holds a Brush, matching the ColorCellTemplate column,
                        // which binds its Background to this value.
                        System.Windows.Media.Brush blackBrush = System.Windows.Media.Brushes.Black;
                        defRowList.Add(blackBrush);
                    }
                    else
                    if (iColumnIndex == swColorName)
                    {
                        // The colour-name column gets the name of System.Drawing.Color.Black,
                        // which is Black.
                        string sOut = System.Drawing.Color.Black.Name;
                        defRowList.Add(sOut);
                    }
                    else
                    {
                        // Any other column gets the resource placeholder for new values, which
                        // validateMassColumn skips.
                        defRowList.Add(RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                    }
                }
            }
            else
            {
                // A copied row keeps its values but gets a fresh name; the list starts at column
                // 1, so a name column at index 2 is list item 1.
                defRowList[(iNameColumnIndex - 1)] = strName + (recordCount + 1);
            }
            // During a search the library table receives the row together with the grid's filtered
            // DataTable (none for cores), and GetModifiedDataTable then copies the library table
            // into m_NewGridTable. m_bIsTableDataModified stays true afterwards, so the next read
            // of a table property fetches from CableWizardData.
            if (m_NewGridTable != null)
            {
                if (defRowList.Count > 0)
                {
                    m_bIsTableDataModified = true;
                }
                switch (iTableType)
                {
                    case LibraryItemType.Cable:
                        dataTable.InsertOneRowData(iNewRowIndex, defRowList, m_CableGridTable);
                        break;
                    case LibraryItemType.Core:
                        dataTable.InsertOneRowData(iNewRowIndex, defRowList, null);
                        break;
                    case LibraryItemType.Wire:
                        dataTable.InsertOneRowData(iNewRowIndex, defRowList, m_WireGridTable);
                        break;
                    case LibraryItemType.RibbonCable:
                        dataTable.InsertOneRowData(iNewRowIndex, defRowList, m_RibcableGridTable);
                        break;

                }

                //Show Last Data to Grid. See LastChange Method for details.
                if (m_bIsTableDataModified)
                {
                    GetModifiedDataTable();
                }
            }
            else
            {
                // Without a search the library table alone receives the row.
                dataTable.InsertOneRowData(iNewRowIndex, defRowList, null);
            }

            // Only the cable case creates coreLibTable. The new child table is stored at the new
            // row's index, and the CoreGridTable setter binds the core grid to it and moves the
            // RowDeleted hook.
            if (coreLibTable != null)
            {
                dataTable.InsertOneChildTable(iNewRowIndex, coreLibTable);
                CoreGridTable = coreLibTable.CableLibWizardTable;
            }

            DataTable table = dataTable.CableLibWizardTable;

            return true;
        }

        /// <summary>
        /// Insert FROM THE BLANK ROW one new row into the grid
        /// </summary>
        public bool AddOneNewRowForGrid(LibraryItemType iTableType, out int iNewRowIndex)
        {
            // Appends a row after the last one and returns its index through iNewRowIndex, which
            // stays -1 if no type matched. The BeginningEdit handlers call it when the blank entry
            // row is edited, and InsertRowToDataGrid when the selection lies past the data rows.
            // The new row copies the last row's values.
            iNewRowIndex = -1;
            LibraryTableBase dataTable = null;
            LibraryTableBase coreLibTable = null;

            string strName = "";

            List<object> defRowList = new List<object>();

            switch (iTableType)
            {
                case LibraryItemType.Cable:
                    {
                        // The new index equals the current row count: with 3 rows the new row gets
                        // index 3 and is copied from grid item 2.
                        iNewRowIndex = m_CableGridTable.Rows.Count;
                        DataTable cableDataTable = m_CableGridTable;
                        coreLibTable = new CoreLibTable();

                        dataTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
                        if (dataTable != null)
                        {
                            // The new core table first takes the column names of the first cable's
                            // core table, so it has core columns even when there is no earlier
                            // cable to copy from.
                            LibraryTableBase firstCore = dataTable.GetOneChildByRowIndex(0);
                            coreLibTable.CopyColumnNameFrom(firstCore);

                            if (iNewRowIndex > 0)
                            {
                                // The previous last row supplies both the values and, through its
                                // number minus 1, the core table copied for the new cable.
                                System.Data.DataRowView rowView = CableGrid.Items[iNewRowIndex - 1] as System.Data.DataRowView;
                                if (rowView != null)
                                {
                                    for (int iColumnIndex = 1; iColumnIndex < CableGrid.Columns.Count; ++iColumnIndex)
                                    {
                                        defRowList.Add(rowView[iColumnIndex]);
                                    }
                                }
                                try
                                {
                                    int Row = Convert.ToInt32(rowView[0]);

                                    coreLibTable.CableLibWizardTable = dataTable.GetOneChildByRowIndex(Convert.ToInt32(Row - 1)).CableLibWizardTable.Copy();
                                }
                                catch
                                {
                                }
                            }
                        }

                        strName = RTCSResource.LoadResource("CWLW_DefaultRowName_Cable");
                    }
                    break;

                case LibraryItemType.Core:
                    {
                        // For a core the new index is the row count of the core table now shown.
                        iNewRowIndex = m_CoreGridTable.Rows.Count;
                        DataTable coreDataTable = m_CoreGridTable;
                        int iCurCableRowIndex = GetCurSelectedRowIndex(CableGrid);

                        LibraryTableBase cableTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
                        if (cableTable != null)
                        {
                            // The selected cable's child-count column goes up by one for the added
                            // core.
                            cableTable.ChildNumberColumnPlusNumber(1, iCurCableRowIndex);
                        }
                        dataTable = CableWizardData.GetCoreLibTableByCableRowIndex(iCurCableRowIndex);

                        strName = RTCSResource.LoadResource("CWLW_DefaultRowName_Core");

                        // Core values are copied from the last core row only when a cable table
                        // exists and the core table already has a row.
                        if (cableTable != null && iNewRowIndex > 0)
                        {
                            System.Data.DataRowView rowView = CoreGrid.Items[iNewRowIndex - 1] as System.Data.DataRowView;
                            if (rowView != null)
                            {
                                for (int iColumnIndex = 1; iColumnIndex < CoreGrid.Columns.Count; ++iColumnIndex)
                                {
                                    defRowList.Add(rowView[iColumnIndex]);
                                }
                            }
                        }
                    }
                    break;

                case LibraryItemType.Wire:
                    {
                        // Wire rows are appended after the last wire row and copied from it when
                        // there is one.
                        iNewRowIndex = m_WireGridTable.Rows.Count;
                        DataTable wireDataTable = m_WireGridTable;
                        dataTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Wire);

                        strName = RTCSResource.LoadResource("CWLW_DefaultRowName_Wire");

                        if (iNewRowIndex > 0)
                        {
                            System.Data.DataRowView rowView = WireGrid.Items[iNewRowIndex - 1] as System.Data.DataRowView;
                            if (rowView != null)
                            {
                                for (int iColumnIndex = 1; iColumnIndex < WireGrid.Columns.Count; ++iColumnIndex)
                                {
                                    defRowList.Add(rowView[iColumnIndex]);
                                }
                            }
                        }
                    }
                    break;

                case LibraryItemType.RibbonCable:
                    {
                        iNewRowIndex = m_RibcableGridTable.Rows.Count;
                        DataTable ribDataTable = m_RibcableGridTable;
                        dataTable = CableWizardData.GetLibTableByType((int)LibraryItemType.RibbonCable);

                        strName = RTCSResource.LoadResource("CWLW_DefaultRowName_Ribbon");
                        if (iNewRowIndex > 0)
                        {
                            System.Data.DataRowView rowView = RibcableGrid.Items[iNewRowIndex - 1] as System.Data.DataRowView;
                            if (rowView != null)
                            {
                                for (int iColumnIndex = 1; iColumnIndex < RibcableGrid.Columns.Count; ++iColumnIndex)
                                {
                                    defRowList.Add(rowView[iColumnIndex]);
                                }
                            }
                        }
                    }
                    break;
            }

            if (dataTable == null)
                return false;



            int NoOfColumnIndex = dataTable.GetNoOfColumnIndex();
            int ColumnCount = dataTable.GetColumnCount();
            int iNameColumnIndex = dataTable.GetNameColumnIndex();
            int swColorColumn = dataTable.GetSWColorColumnIndex();
            int swColorName = dataTable.GetColorColumnIndex();
            int iODColumnIndex = dataTable.GetODColumnIndex();
            int iMBRColumnIndex = dataTable.GetMBRColumnIndex();
            int recordCount = (dataTable.CableLibWizardTable).Rows.Count;

            // Defaults when there is no row to copy, as for the first row of an empty table.
            if (defRowList.Count == 0)
            {
                for (int iColumnIndex = 1; iColumnIndex < ColumnCount; ++iColumnIndex)
                {
                    if (NoOfColumnIndex == iColumnIndex)
                    {
                        // The count column starts at 0.
                        defRowList.Add("0");
                    }
                    else
                        if (iODColumnIndex == iColumnIndex
                        || iMBRColumnIndex == iColumnIndex)
                        {
                            // Outer diameter and bend radius start at 0 followed by the current
                            // unit text from LibraryManagerUnit, the same form
                            // GridcellEditEventMessageHandling writes for an empty value.
                            LibraryManagerUnit manager = LibraryManagerUnit.GetLibraryManagerUnit();
                            String sBreak_Value = "0" + manager.GetCurrentUnitText1();
                            defRowList.Add(sBreak_Value);
                        }
                        else
                            if (iColumnIndex == iNameColumnIndex)
                            {
                                // Default name plus the new row's number: an empty table gives the
                                // default name followed by 1.
                                strName = strName + (recordCount + 1);
                                defRowList.Add(strName);
                            }
                            else
                                if (iColumnIndex == swColorColumn)
                                {
                                    System.Windows.Media.Brush blackBrush = System.Windows.Media.Brushes.Black;
                                    defRowList.Add(blackBrush);
                                }
                                else
                                    if (iColumnIndex == swColorName)
                                    {
                                        string sOut = System.Drawing.Color.Black.Name;
                                        defRowList.Add(sOut);
                                    }
                                    else
                                    {
                                        defRowList.Add(RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                                    }
                }
            }
            else
            {
                // A copied row gets a fresh name in place of the copied one.
                defRowList[(iNameColumnIndex - 1)] = strName + (recordCount + 1);
            }
            // Same search/no-search insert as InsertOneNewRowForGrid, leaving
            // m_bIsTableDataModified set during a search.
            if (m_NewGridTable != null)
            {
                if (defRowList.Count > 0)
                {
                    m_bIsTableDataModified = true;
                }
                switch (iTableType)
                {
                    case LibraryItemType.Cable:
                        dataTable.InsertOneRowData(iNewRowIndex, defRowList, m_CableGridTable);
                        break;
                    case LibraryItemType.Core:
                        dataTable.InsertOneRowData(iNewRowIndex, defRowList, null);
                        break;
                    case LibraryItemType.Wire:
                        dataTable.InsertOneRowData(iNewRowIndex, defRowList, m_WireGridTable);
                        break;
                    case LibraryItemType.RibbonCable:
                        dataTable.InsertOneRowData(iNewRowIndex, defRowList, m_RibcableGridTable);
                        break;
                }

                //Show Last Data to Grid. See LastChange Method for details.
                if (m_bIsTableDataModified)
                {
                    GetModifiedDataTable();
                }
            }
            else
            {
                dataTable.InsertOneRowData(iNewRowIndex, defRowList, null);
            }

            // A new cable gets its own core table at the same index, and the core grid is bound to
            // it.
            if (coreLibTable != null)
            {
                dataTable.InsertOneChildTable(iNewRowIndex, coreLibTable);
                CoreGridTable = coreLibTable.CableLibWizardTable;
            }

            DataTable table = dataTable.CableLibWizardTable;

            return true;
        }

        /// <summary>
        /// Load data from xml file
        /// </summary>
        private bool LoadDataFromXmlFile(string strXmlPath)
        {
            // Returns false, without touching the grids, when the file is missing, cannot be
            // loaded, or any step throws.
            try
            {
                if (!File.Exists(strXmlPath))
                {
                    return false;
                }

                // The XML interface reads the file; only after LoadData succeeds is the path
                // recorded and shown.
                CableWizardXmlInterface cableXmlClass = new CableWizardXmlInterface(strXmlPath);
                if (!cableXmlClass.LoadData())
                {
                    return false;
                }

                // The path is stored in wizardData, where SaveFile_Click reads it to write back to
                // the same file.
                m_tablStepModel.wizardData.CableWireFilePath = strXmlPath;

                FilePath.Text = strXmlPath;
                FilePath.ToolTip = strXmlPath;
                FilePathBorder.ToolTip = strXmlPath;

                // Columns are rebuilt, since the loaded file may define other columns.
                Initialize();
            }
            catch
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// validate the Mass Column , if the input text file is wrong , set the column color to red , otherwise set to normal
        /// </summary>
        /// <param name="table"></param>
        /// <param name="grid"></param>
        private void validateMassColumn(DataTable table, DataGrid grid)
        {
            //returning if the grid is not bind with datasource , or the current nb of rows rows not equals the items inside the grid
            if (table.Rows.Count != (grid.Items.Count - 1))// -1 because grid contains one extra null row
            {
                // The grid's items include the blank entry row, so a table of 4 rows matches a
                // grid of 5 items. Any other count means the grid has not caught up with the
                // table, and the check is left to a later layout pass.
                return;
            }

            //getting the index of column which is StrComboUnits Value(Mass) 
            String strComboUnits = RTCSResource.LoadResource("CLIB_Column_Mass");
            if (table.Columns.Contains(strComboUnits))
            {
                int massColumn = -1;
                // The mass column is found by Caption, and its index is used as the grid column
                // index too, which holds because InitOneTableDataGridColumn creates grid columns
                // in table column order.
                for (int iii = 0; iii < table.Columns.Count; iii++)
                {
                    if (table.Columns[iii].Caption.Equals(strComboUnits))
                    {
                        massColumn = iii;
                        break;
                    }
                }

                for (int rowIndex = 0; rowIndex < table.Rows.Count; rowIndex++)
                {
                    if (massColumn > -1)
                    {
                        DataGridCellInfo gridCell = new DataGridCellInfo(grid.Items[rowIndex], grid.Columns[massColumn]);

                        // GetCellContent returns null for rows the grid has not generated, such as
                        // rows scrolled out of view, so those are skipped.
                        FrameworkElement element = gridCell.Column.GetCellContent(gridCell.Item);
                        if (element != null)
                        {
                            DataGridCell cellIngrid = (DataGridCell)element.Parent;
                            if (cellIngrid != null)
                            {
                                string nCellValue = "";
                                // While a cell is being edited its text is left empty here, so
                                // that cell is not checked.
                                if (!cellIngrid.IsEditing)
                                {
                                    TextBlock textContent = (TextBlock)element;
                                    if (textContent != null)
                                    {
                                        nCellValue = textContent.Text;
                                    }
                                }

                                string sResult = "";
                                // Placeholder and empty cells are not validated; any other text
                                // that does not convert to an English-decimal mass turns the cell
                                // red.
                                if (!nCellValue.Equals(RTCSResource.LoadResource("CMM_AddRow_NewValue")) && !nCellValue.Equals(""))
                                {
                                    FileApiUtility.convertMassDecimalValueWithUNITSToEnglishLanguageDecimalValue(nCellValue,
                                                                                                                    out sResult, false);
                                    // A red cell sets gridTableFilled, which stops the full pass
                                    // in UserControl_LayoutUpdated;
                                    // GridcellEditEventMessageHandling later treats the red
                                    // foreground as an invalid value.
                                    if (sResult.Equals(""))
                                    {
                                        cellIngrid.Foreground = Brushes.Red;
                                        gridTableFilled = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Init the current table, be different from LoadFromFile , Only to init DataGrid Columns
        /// </summary>
        private void Initialize()
        {
            //Current unit
            this.UnitText.Text = RTCSResource.LoadResource("CMM_Current_Units") + "=" + LibraryManagerUnit.
                                                                                GetLibraryManagerUnit().GetCurrentUnitText();
            //Set to Tool tip
            this.UnitText.ToolTip = RTCSResource.CMM_ChangeUnit_Tooltip_1;

            // The cable and wire library tables get this control as m_parentCtl, from which
            // CreateDataGridColumn loads the mass header templates.
            LibraryTableBase cableDataTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
            if (cableDataTable != null)
            {

                cableDataTable.m_parentCtl = this;
                InitOneTableDataGridColumn(cableDataTable);
            }

            // The core grid's columns come from the first cable's core table; the column edit
            // methods keep every core table's columns identical.
            LibraryTableBase coreTable = cableDataTable.GetOneChildByRowIndex(0);
            if (coreTable != null)
            {
                InitOneTableDataGridColumn(coreTable);
            }

            LibraryTableBase wireDataTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Wire);
            if (wireDataTable != null)
            {
                wireDataTable.m_parentCtl = this;
                InitOneTableDataGridColumn(wireDataTable);
            }

            // The ribbon-cable table gets no m_parentCtl here; CreateDataGridColumn has no mass
            // header template for the ribbon grid.
            LibraryTableBase ribDataTable = CableWizardData.GetLibTableByType((int)LibraryItemType.RibbonCable);
            if (ribDataTable != null)
            {
                InitOneTableDataGridColumn(ribDataTable);
            }
        }

        /// <summary>
        /// Init one grid from library table define
        /// </summary>
        /// <param name="libTable"></param>
        private int InitOneTableDataGridColumn(
            LibraryTableBase libTable)
        {
            // Rebuilds one grid's columns from its library table. Returns -1 when the table type
            // matches none of the four grids, 0 otherwise.
            int iTableType = libTable.LibTableType;
            DataGrid curDataGrid = null;

            switch (iTableType)
            {
                case (int)LibraryItemType.Cable:
                    curDataGrid = CableGrid;
                    break;
                case (int)LibraryItemType.Core:
                    curDataGrid = CoreGrid;
                    break;
                case (int)LibraryItemType.Wire:
                    curDataGrid = WireGrid;
                    break;
                case (int)LibraryItemType.RibbonCable:
                    curDataGrid = RibcableGrid;
                    break;
            }

            if (curDataGrid == null)
                return -1;

            //Cable Type
            curDataGrid.Columns.Clear();

            // Header texts and binding names are parallel lists: entry kk of the first is the
            // header, entry kk of the second the DataTable column the cells bind to, so both must
            // have the same count and order.
            List<string> columnNames = libTable.GetAllColumnName();
            List<string> bindingColumns = libTable.GetAllDataTableColumnName();

            // Indexes of the special columns; a role the table lacks gives -1, which no kk
            // matches.
            int iSWColorColumnIndex = libTable.GetSWColorColumnIndex();
            int iColorColumnIndex = libTable.GetColorColumnIndex();
            int iNoOfColumnIndex = libTable.GetNoOfColumnIndex();
            int iODColumnIndex = libTable.GetODColumnIndex();
            int iMBRColumnIndex = libTable.GetMBRColumnIndex();
            int iMassColumnIndex = libTable.GetMassColumnIndex();

            //Binding name must same as the table column name
            //TextBoxTemplate binding

            for (int kk = 0; kk < columnNames.Count; ++kk)
            {
                if (kk == 0)
                {
                    // Column 0 is the row number: narrow and read-only, since that number is the
                    // row's key for selection, core lookup, copy and paste.
                    CreateDataGridColumn(curDataGrid, AddColumnType.TextBox, columnNames[kk], bindingColumns[kk], 50, true);
                }
                else if (kk == iSWColorColumnIndex)
                {
                    // The colour column is a template column that paints the cell background from
                    // the bound Brush instead of showing text.
                    CreateDataGridColumn(curDataGrid, AddColumnType.ColorCellTemplate, columnNames[kk], bindingColumns[kk], 100, false);
                }
                else if (kk == iColorColumnIndex)
                {
                    CreateDataGridColumn(curDataGrid, AddColumnType.TextBox, columnNames[kk], bindingColumns[kk], 100, false);
                }
                else if (kk == iNoOfColumnIndex)
                {
                    // The count column is editable only when its header is the
                    // number-of-conductors text; any other count column is read-only.
                    if (columnNames[kk].Equals(RTCSResource.LoadResource("CLIB_Column_NoOfConductors")))
                    {
                        CreateDataGridColumn(curDataGrid, AddColumnType.TextBox, columnNames[kk], bindingColumns[kk], 100, false);
                    }
                    else
                    {
                        CreateDataGridColumn(curDataGrid, AddColumnType.TextBox, columnNames[kk], bindingColumns[kk], 100, true);
                    }
                }
                else if (kk == iMassColumnIndex)
                {
                    // The mass column is 220 wide, room for its header template with the unit
                    // combo.
                    CreateDataGridColumn(curDataGrid, AddColumnType.TextBox, columnNames[kk], bindingColumns[kk], 220, false);
                }
                else
                {
                    CreateDataGridColumn(curDataGrid, AddColumnType.TextBox, columnNames[kk], bindingColumns[kk], 100, false);
                }
            }

            // The grid's DataContext is this control, whose table properties are announced by
            // ShowDataGridTableData.
            curDataGrid.DataContext = this;

            return 0;
        }
        /// <summary>
        /// Remove one column from Datagrid
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <param name="iRemoveCoIndex"></param>
        /// <returns></returns>
        private int RemoveColumnFromDataGrid(DataGrid dataGrid, int iRemoveCoIndex)
        {
            // An index past the last column is ignored; the return value is 0 in every case.
            if (dataGrid.Columns.Count > iRemoveCoIndex)
            {
                dataGrid.Columns.RemoveAt(iRemoveCoIndex);
            }

            return 0;
        }

        private int InsertDataGridColumn(DataGrid dataGrid, AddColumnType coType, int iCoIndex,
                                     string strCoHeader, string strBindCo, int iWidth, bool bReadOnly)
        {
            // Inserts a column at a given position; InsertDataGridColumnHeader uses the TextBox
            // case for user-added columns, and the Button case adds nothing.
            switch (coType)
            {
                case AddColumnType.TextBox:
                    DataGridTextColumn coCoulumn = new DataGridTextColumn();
                    coCoulumn.Header = strCoHeader;
                    coCoulumn.Width = iWidth;
                    if (bReadOnly)
                    {
                        coCoulumn.IsReadOnly = true;
                    }
                    // The binding path is the DataTable column name, which for added columns
                    // equals the header text.
                    coCoulumn.Binding = new System.Windows.Data.Binding(strBindCo);
                    dataGrid.Columns.Insert(iCoIndex, coCoulumn);
                    break;

                case AddColumnType.BrowseCellTemplate:
                    // FindResource throws when no resource has the key browseTemplate.
                    DataTemplate browseTemplate = this.FindResource("browseTemplate") as DataTemplate;
                    DataGridTemplateColumn templateColumn = new DataGridTemplateColumn();
                    templateColumn.Header = strCoHeader;
                    templateColumn.Width = iWidth;
                    templateColumn.CellTemplate = browseTemplate;
                    dataGrid.Columns.Insert(iCoIndex, templateColumn);
                    break;

                case AddColumnType.Button:
                    break;
            }

            return 0;
        }

        private int CreateDataGridColumn(DataGrid dataGrid, AddColumnType coType, string strCoHeader, string strBindCo, int iWidth, bool bReadOnly)
        {
            // Appends a column of the given kind. Mass text columns also get a header template;
            // colour columns use a DataTemplate assembled as XAML text; Button and
            // BrowseCellTemplate add nothing.
            switch (coType)
            {
                case AddColumnType.TextBox:
                    DataGridTextColumn coCoulumn = new DataGridTextColumn();
                    coCoulumn.Header = strCoHeader;
                    coCoulumn.Width = iWidth;
                    if (bReadOnly)
                    {
                        coCoulumn.IsReadOnly = true;
                    }
                    coCoulumn.Binding = new System.Windows.Data.Binding(strBindCo);
                    dataGrid.Columns.Add(coCoulumn);
                    
                       // The mass header on the cable grid uses the ColumnHeaderMassTemp template,
                       // looked up through the library table's m_parentCtl, which is set to this
                       // control when still empty.
                       if (dataGrid == CableGrid && strCoHeader == RTCSResource.LoadResource("CLIB_Column_Mass"))
                       {
                           LibraryTableBase libraryTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
                           if (libraryTable.m_parentCtl == null)
                           {
                               libraryTable.m_parentCtl = this;
                           }
                          coCoulumn.HeaderTemplate = libraryTable.m_parentCtl.FindResource("ColumnHeaderMassTemp") as DataTemplate;
                       }
                       // The core grid's mass header takes ColumnHeaderCoreTemp instead.
                       if (dataGrid == CoreGrid && strCoHeader == RTCSResource.LoadResource("CLIB_Column_Mass"))
                       {
                           LibraryTableBase coreTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Core);

                           if (coreTable.m_parentCtl == null)
                           {
                               coreTable.m_parentCtl = this;
                           }
                           coCoulumn.HeaderTemplate = coreTable.m_parentCtl.FindResource("ColumnHeaderCoreTemp") as DataTemplate;
                       }
                       // The wire grid's mass header uses ColumnHeaderMassTemp, like the cable
                       // grid.
                       if (dataGrid == WireGrid && strCoHeader == RTCSResource.LoadResource("CLIB_Column_Mass"))
                       {
                           LibraryTableBase wireTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Wire);
                           if (wireTable.m_parentCtl == null)
                           {
                               wireTable.m_parentCtl = this;
                           }
                           coCoulumn.HeaderTemplate = wireTable.m_parentCtl.FindResource("ColumnHeaderMassTemp") as DataTemplate;
                       }
                    break;



                case AddColumnType.ColorCellTemplate:
                    // The template is written as XAML: a TextBlock whose Background binds to the
                    // column, so a binding name ColA gives {Binding Path=ColA}, wrapped in a
                    // DataTemplate in the WPF presentation namespace.
                    XNamespace dttNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
                    XElement txtBlock = new XElement(dttNamespace + "TextBlock", new XAttribute("Background", "{Binding Path=" + strBindCo + "}"));
                    XElement swcolorDummy = new XElement(dttNamespace + "DataTemplate", new XAttribute("xmlns", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"), txtBlock);
                    // XamlReader.Load parses the element into a DataTemplate, so each cell shows
                    // the bound Brush as its background.
                    DataTemplate swColorTemplate = XamlReader.Load(swcolorDummy.CreateReader()) as DataTemplate;
                    DataGridTemplateColumn tmpColumnColor = new DataGridTemplateColumn();
                    tmpColumnColor.Header = strCoHeader;
                    tmpColumnColor.Width = iWidth;
                    tmpColumnColor.CellTemplate = swColorTemplate;
                    dataGrid.Columns.Add(tmpColumnColor);
                    break;

                case AddColumnType.Button:
                    break;

                case AddColumnType.BrowseCellTemplate:
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Remove old core DataTable and Load new core table from cable row index
        /// </summary>
        private bool ReLoadCoreDataGridFromDataTable(int iCableGridRowIndex)
        {
            // Points the core grid at the child table of the given cable index, rebuilding its
            // columns first. Returns false and leaves an empty core table when that cable has no
            // child table, as for index -1; returns true otherwise, including when there is no
            // cable table.
            LibraryTableBase cableTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
            if (cableTable != null)
            {
                LibraryTableBase coreTable = cableTable.GetOneChildByRowIndex(iCableGridRowIndex);
                if (coreTable != null)
                {
                    InitOneTableDataGridColumn(coreTable);
                    CoreGridTable = coreTable.CableLibWizardTable;
                }
                else
                {
                    // The empty table copies the current core column names, all typed as string,
                    // so the grid keeps its columns and shows no rows.
                    DataTable coreNewData = new DataTable();
                    for (int iColumnIndex = 0; iColumnIndex < m_CoreGridTable.Columns.Count; ++iColumnIndex)
                    {
                        string strColName = m_CoreGridTable.Columns[iColumnIndex].ColumnName;
                        DataColumn addColumn = new DataColumn(strColName, typeof(String));
                        coreNewData.Columns.Add(addColumn);
                    }
                    // Assigned to the field directly rather than through the CoreGridTable setter,
                    // so no RowDeleted handler is attached to this empty table.
                    m_CoreGridTable = coreNewData;

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Change the DataGrid visual column
        /// </summary>
        public int SelectedDataGridRow(int iCableRowIndex, int iCoreRowIndex, int iWireRowIndex, int iRibRowIndex)
        {
            // -1 leaves that grid's selection as it is, so a caller can move the selection in one
            // grid only.
            if (iCableRowIndex != -1)
                CableGrid.SelectedIndex = iCableRowIndex;
            if (iCoreRowIndex != -1)
                CoreGrid.SelectedIndex = iCoreRowIndex;
            if (iWireRowIndex != -1)
                WireGrid.SelectedIndex = iWireRowIndex;
            if (iRibRowIndex != -1)
                RibcableGrid.SelectedIndex = iRibRowIndex;

            return 0;
        }

        /// <summary>
        /// Change the cable row&Load Core&Init
        /// </summary>
        private int LoadDataFromTable(int iCableTableCurRowIndex)
        {
            // Loads the given cable's cores into the core grid, then rebinds all four grids.
            LibraryTableBase cableDataTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
            if (cableDataTable != null)
            {
                LibraryTableBase coreDataTable = cableDataTable.GetOneChildByRowIndex(iCableTableCurRowIndex);
                if (coreDataTable != null)
                {
                    InitOneTableDataGridColumn(coreDataTable);
                    CoreGridTable = coreDataTable.CableLibWizardTable;
                }
            }

            ShowDataGridTableData(true, true, true, true);

            return 0;
        }

        /// <summary>
        /// Notify to Change the Grid Data, after change Grid Data for TableGrid, must change CoreGridTable
        /// or LoadDataFromTable.
        /// </summary>
        public int ShowDataGridTableData(bool bShowCable, bool bShowCore, bool bShowWire, bool bShowRib)
        {
            // Raising PropertyChanged lets the bound grid read CableGridTable again; when
            // m_bIsTableDataModified is set, the getter fetches from CableWizardData, so the field
            // read below may already be the new table.
            if (bShowCable)
            {
                //Notify the CableLibTable to change DataGrid DataTable
                OnPropertyChanged("CableGridTable");

                // Selects the first row when the table has one.
                if (m_CableGridTable.Rows.Count != 0)
                {
                    CableGrid.SelectedIndex = 0;
                }
            }
            // The core refresh reads m_CoreGridTable, which must be non-null by this point.
            if (bShowCore)
            {
                OnPropertyChanged("CoreGridTable");

                if (m_CoreGridTable.Rows.Count != 0)
                {
                    CoreGrid.SelectedIndex = 0;
                }
            }

            if (bShowWire)
            {
                OnPropertyChanged("WireGridTable");

                if (m_WireGridTable.Rows.Count != 0)
                {
                    WireGrid.SelectedIndex = 0;
                }
            }

            if (bShowRib)
            {
                OnPropertyChanged("RibcableGridTable");

                if (m_RibcableGridTable.Rows.Count != 0)
                {
                    RibcableGrid.SelectedIndex = 0;
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns the XML-only filter, or the save-as filter that also lists workbook formats when
        /// KillExcelProcess.IsExcelInstalled reports true; SaveDataAsFile compares with the latter
        /// to choose the format.
        /// </summary>
        private string GetFilterStringBySelectType()
        {
            //*.xml|*.xml
            String stringBySelectType = RTCSResource.LoadResource("CMM_FILTER_XML");

            if (KillExcelProcess.IsExcelInstalled())
                stringBySelectType = RTCSResource.LoadResource("CLBW_SaveAs_Filter");

            return stringBySelectType;
        }

        /// <summary>
        /// True for an existing file whose text from the last dot on contains xml: lib.xml gives
        /// .xml, which passes. The test is case-sensitive.
        /// </summary>
        private bool isXmlFileValid(string strCablePath)
        {
            if (File.Exists(strCablePath))
            {
                int findIndex = strCablePath.LastIndexOf(".");
                if (strCablePath.Substring(findIndex).Contains(@"xml"))
                {
                    return true;
                }
            }
            return false;
        }


        private void EnableButton()
        {
            // Sets up the file path for the step by selection type; new and imported data only
            // show the path held in wizardData.
            int type = m_tablStepModel.wizardData.selectType;
            switch (type)
            {
                case (int)SelectType.CREATE_NEW:
                    FilePath.Text = m_tablStepModel.wizardData.CableWireFilePath;
                    FilePath.ToolTip = m_tablStepModel.wizardData.CableWireFilePath;
                    FilePathBorder.ToolTip = m_tablStepModel.wizardData.CableWireFilePath;
                    break;
                case (int)SelectType.IMPORT_XLS:
                    FilePath.Text = m_tablStepModel.wizardData.CableWireFilePath;
                    FilePath.ToolTip = m_tablStepModel.wizardData.CableWireFilePath;
                    FilePathBorder.ToolTip = m_tablStepModel.wizardData.CableWireFilePath;
                    break;
                // An opened library is read from the path stored in the routing options; loading
                // also rebuilds the columns.
                case (int)SelectType.OPEN_XML:
                    {
                        string strCablePath = "";
                        RoutingOptionUtility.GetRoutingElecCabeWireLibPath(out strCablePath);
                        MelmeTia.Utility.SWApiUtility.SetWaitCursor();
                        LoadDataFromXmlFile(strCablePath);
                        if (m_tablStepModel != null)
                        {
                            e_UnitType type1 = LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnit();
                            // Loaded values are in meters and are converted to the current unit
                            // for display; CurTableUnit records that unit so a save can convert
                            // back.
                            m_tablStepModel.wizardData.TransformByUnit(e_UnitType.e_Meter, type1);
                            m_tablStepModel.wizardData.CurTableUnit = type1;//To store Table Units to xml. 
                        }
                        MelmeTia.Utility.SWApiUtility.SetNormalCursor();
                        break;
                    }
            }
        }

        /// <summary>
        /// Wire shows the wire-list title, cable and ribbon cable share the cable-list title, and
        /// any other index leaves the label as it was.
        /// </summary>
        private void UpDataLabelTitle(int nIndex)
        {
            if (nIndex == Convert.ToInt32(e_CaleLibWizardComboList.swWire))
            {
                LabelCable.Content = RTCSResource.LoadResource("CWLB_String_WireList");
            }
            else if (nIndex == Convert.ToInt32(e_CaleLibWizardComboList.swRibbon) || nIndex == Convert.ToInt32(e_CaleLibWizardComboList.swCable))
            {
                LabelCable.Content = RTCSResource.LoadResource("CWLB_String_CableList");
            }
        }

        /// <summary>
        /// Hidden, not Collapsed, so the checkbox keeps its place in the layout.
        /// </summary>
        private void ShowCheckbox(bool bShow)
        {
            if (bShow)
            {
                ShowCoreData.Visibility = Visibility.Visible;
            }
            else
            {
                ShowCoreData.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Delete Column Need to delete Table Column and DataGrid Column
        /// </summary>
        private bool DeleteDataGridColumnHeader(DataGridColumnHeader header)
        {
            // Deletes the column under a header from the library table and the grid. The owning
            // grid is found by climbing the visual tree, and its x:Name chooses the library table.
            // The column index comes from the table by header name and is used for the grid too,
            // so table and grid columns must be in the same order.
            if (header == null)
                return false;

            DependencyObject parent = (DependencyObject)header;
            while (parent != null && !(parent is DataGrid))
                parent = VisualTreeHelper.GetParent(parent);

            DataGrid dg = (DataGrid)parent;
            if (dg == null)
                return false;

            string strHeader = header.Column.Header.ToString();
            string strGridName = dg.Name;
            LibraryTableBase curTable = null;
            int iCoColumnIndex = -1;
            switch (strGridName)
            {
                case "CableGrid":
                    curTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
                    // -1 means the header is not a column of this table, and nothing is removed.
                    iCoColumnIndex = curTable.GetColumnIndexByColumnName(strHeader);
                    if (iCoColumnIndex != -1)
                    {
                        // Order: the name list, the table column, the grid column, then
                        // ResetDataTable rebuilds the DataTable, which is stored and announced for
                        // rebinding.
                        curTable.RemoveOneColumnName(strHeader);
                        curTable.RemoveColumnFromTable(iCoColumnIndex);
                        RemoveColumnFromDataGrid(dg, iCoColumnIndex);
                        curTable.ResetDataTable();
                        m_CableGridTable = curTable.CableLibWizardTable;
                        OnPropertyChanged("CableGridTable");
                    }

                    break;

                case "CoreGrid":
                    // Core columns are removed from every child core table, starting with the
                    // first cable's, which supplies the index, so all cables keep the same core
                    // columns.
                    LibraryTableBase cableTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
                    curTable = cableTable.GetOneChildByRowIndex(0);
                    iCoColumnIndex = curTable.GetColumnIndexByColumnName(strHeader);
                    if (iCoColumnIndex != -1)
                    {
                        curTable.RemoveOneColumnName(strHeader);
                        curTable.RemoveColumnFromTable(iCoColumnIndex);
                        for (int iChildCount = 1; iChildCount < cableTable.GetChildCount(); ++iChildCount)
                        {
                            curTable = cableTable.GetOneChildByRowIndex(iChildCount);
                            curTable.RemoveOneColumnName(strHeader);
                            curTable.RemoveColumnFromTable(iCoColumnIndex);
                        }
                        // The grid column is removed once; then the selected cable's core table is
                        // rebuilt and rebound. With no cable selected the method stops after the
                        // removal without rebinding.
                        RemoveColumnFromDataGrid(dg, iCoColumnIndex);
                        int iCurSelCableRow = GetCurSelectedRowIndex(CableGrid);
                        if (iCurSelCableRow == -1)
                            break;
                        curTable = cableTable.GetOneChildByRowIndex(iCurSelCableRow);
                        curTable.ResetDataTable();
                        m_CoreGridTable = curTable.CableLibWizardTable;
                        OnPropertyChanged("CoreGridTable");
                    }

                    break;

                case "WireGrid":
                    curTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Wire);
                    iCoColumnIndex = curTable.GetColumnIndexByColumnName(strHeader);
                    if (iCoColumnIndex != -1)
                    {
                        curTable.RemoveOneColumnName(strHeader);
                        curTable.RemoveColumnFromTable(iCoColumnIndex);
                        RemoveColumnFromDataGrid(dg, iCoColumnIndex);
                        curTable.ResetDataTable();
                        m_WireGridTable = curTable.CableLibWizardTable;
                        OnPropertyChanged("WireGridTable");
                    }
                    break;

                case "RibcableGrid":
                    curTable = CableWizardData.GetLibTableByType((int)LibraryItemType.RibbonCable);
                    iCoColumnIndex = curTable.GetColumnIndexByColumnName(strHeader);
                    if (iCoColumnIndex != -1)
                    {
                        curTable.RemoveOneColumnName(strHeader);
                        curTable.RemoveColumnFromTable(iCoColumnIndex);
                        RemoveColumnFromDataGrid(dg, iCoColumnIndex);
                        curTable.ResetDataTable();
                        m_RibcableGridTable = curTable.CableLibWizardTable;
                        OnPropertyChanged("RibcableGridTable");
                    }

                    break;
            }

            return true;
        }

        /// <summary>
        /// Change Column Need to change Table Column and DataGrid Column's head
        /// </summary>
        private bool ChangeDataGridColumnHeader(DataGridColumnHeader header, string strNewHeader)
        {
            // Renames a column in the library table after checking, ignoring case, that no column
            // already has the new name. When the clash is with the column's own name it returns
            // true at once without calling ChangeOneColumnName; any other clash shows the
            // already-exists message and returns false.
            DependencyObject parent = (DependencyObject)header;
            while (parent != null && !(parent is DataGrid))
                parent = VisualTreeHelper.GetParent(parent);

            DataGrid dg = (DataGrid)parent;
            if (dg == null)
                return false;

            // The users may choose the header name the same with old one.
            string strHeader = header.Column.Header.ToString().Trim();
            string strGridName = dg.Name.Trim();
            LibraryTableBase curTable = null;
            switch (strGridName)
            {
                case "CableGrid":
                    curTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
                    List<string> columnNames = curTable.GetAllColumnName();
                    int i = 0;
                    for (; i < columnNames.Count; ++i)
                    {
                        // Existing names are trimmed and upper-cased before comparing;
                        // strNewHeader is compared as passed, already trimmed by
                        // okborder_MouseLeftButtonDown.
                        if (columnNames[i].Trim().ToUpper().Equals(strNewHeader.ToUpper()))
                        {
                            // The users may choose the header name the same with old one.
                            if (strNewHeader.ToUpper().Equals(strHeader.ToUpper()))
                                return true;
                            MessageBox.Show(string.
                                    Format(RTCSResource.LoadResource("CLBW_String_ColumnExists"), strNewHeader),
                                        RTCSResource.LoadResource("CMM_MessageBox_Caption"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Stop);

                            return false;
                        }
                    }
                    // ChangeOneColumnName takes the new name first and the old name second.
                    curTable.ChangeOneColumnName(strNewHeader, strHeader);
                    break;

                case "CoreGrid":
                    LibraryTableBase cableTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
                    curTable = cableTable.GetOneChildByRowIndex(0);
                    List<string> allColumnNames = curTable.GetAllColumnName();
                    int i1 = 0;
                    for (; i1 < allColumnNames.Count; ++i1)
                    {
                        if (allColumnNames[i1].Trim().ToUpper().Equals(strNewHeader.ToUpper()))
                        {
                            // The users may choose the header name the same with old one.
                            if (strNewHeader.ToUpper().Equals(strHeader.ToUpper()))
                                return true;
                            MessageBox.Show(string.
                                    Format(RTCSResource.LoadResource("CLBW_String_ColumnExists"), strNewHeader),
                                        RTCSResource.LoadResource("CMM_MessageBox_Caption"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Stop);
                            return false;
                        }
                    }
                    // The rename is applied to the core table of every cable, so all core tables
                    // keep identical column names.
                    for (int iChildCount = 0; iChildCount < cableTable.GetChildCount(); ++iChildCount)
                    {
                        curTable = cableTable.GetOneChildByRowIndex(iChildCount);
                        curTable.ChangeOneColumnName(strNewHeader, strHeader);
                    }
                    break;

                case "WireGrid":
                    curTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Wire);
                    List<string> names = curTable.GetAllColumnName();
                    int i2 = 0;
                    for (; i2 < names.Count; ++i2)
                    {
                        if (names[i2].Trim().ToUpper().Equals(strNewHeader.ToUpper()))
                        {
                            // The users may choose the header name the same with old one.
                            if (strNewHeader.ToUpper().Equals(strHeader.ToUpper()))
                                return true;
                            MessageBox.Show(string.
                                    Format(RTCSResource.LoadResource("CLBW_String_ColumnExists"), strNewHeader),
                                        RTCSResource.LoadResource("CMM_MessageBox_Caption"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Stop);
                            return false;
                        }
                    }
                    curTable.ChangeOneColumnName(strNewHeader, strHeader);
                    break;

                case "RibcableGrid":
                    curTable = CableWizardData.GetLibTableByType((int)LibraryItemType.RibbonCable);
                    List<string> names1 = curTable.GetAllColumnName();
	                int i3 = 0;
	                for (; i3 < names1.Count; ++i3)
	                {
	                    if (names1[i3].Trim().ToUpper().Equals(strNewHeader.ToUpper()))
	                    {
	                        // The users may choose the header name the same with old one.
	                        if (strNewHeader.ToUpper().Equals(strHeader.ToUpper()))
	                            return true;
	                        MessageBox.Show(string.
	                                Format(RTCSResource.LoadResource("CLBW_String_ColumnExists"), strNewHeader),
	                                    RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Stop);
	                        return false;
	                    }
	                }
	                curTable.ChangeOneColumnName(strNewHeader, strHeader);
                    break;
            }

            return true;
        }


        /// <summary>
        /// Insert Column Need to change Table Column and DataGrid Column's head
        /// </summary>
        private bool InsertDataGridColumnHeader(DataGridColumnHeader header, bool bLeft)
        {
            // Adds a new text column beside the clicked header, to its left when bLeft and
            // otherwise to its right, in both the library table and the grid. The position is the
            // header's display index, plus 1 for the right side: a header at display index 3 gives
            // 3 on the left or 4 on the right.
            if (header == null)
                return false;

            DependencyObject parent = (DependencyObject)header;
            while (parent != null && !(parent is DataGrid))
                parent = VisualTreeHelper.GetParent(parent);

            DataGrid dg = (DataGrid)parent;
            if (dg == null)
                return false;

            string strHeader = header.Column.Header.ToString();
            string strGridName = dg.Name;
            LibraryTableBase curTable = null;
            switch (strGridName)
            {
                case "CableGrid":
                    curTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
                    // -1 when no grid column has that header; nothing is added then.
                    int iCurVisibleDisplayIndex = GetGridColumnDisplayIndex(strHeader, ref dg);
                    if (iCurVisibleDisplayIndex == -1)
                        break;
                    if (!bLeft)
                    {
                        ++iCurVisibleDisplayIndex;
                    }
                    // The shared counter makes the name unique: with the counter at 6 the new
                    // column is the new-column prefix followed by 7.
                    ++m_iColumnAddNum;
                    string strColumnAdd = RTCSResource.LoadResource("CMM_AddColumn_NewName") + m_iColumnAddNum;
                    // The name enters the table's list, every existing row gets the new-value
                    // placeholder in that column, and then a grid column 150 wide bound to the
                    // same name is inserted.
                    curTable.AddOneColumnName(strColumnAdd, iCurVisibleDisplayIndex);
                    curTable.InitNewColumnRowValue(strColumnAdd, iCurVisibleDisplayIndex,
                                                        RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                    InsertDataGridColumn(dg, AddColumnType.TextBox, iCurVisibleDisplayIndex,
                                            strColumnAdd, strColumnAdd, 150, false);
                    break;

                case "CoreGrid":
                    LibraryTableBase cableTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
                    curTable = cableTable.GetOneChildByRowIndex(0);
                    int iCurCoreVisibleDisplayIndex = GetGridColumnDisplayIndex(strHeader, ref dg);
                    if (iCurCoreVisibleDisplayIndex == -1)
                        break;
                    if (!bLeft)
                    {
                        ++iCurCoreVisibleDisplayIndex;
                    }
                    ++m_iColumnAddNum;
                    string strCoreColumnAdd = RTCSResource.LoadResource("CMM_AddColumn_NewName") + m_iColumnAddNum;
                    curTable.AddOneColumnName(strCoreColumnAdd, iCurCoreVisibleDisplayIndex);
                    curTable.InitNewColumnRowValue(strCoreColumnAdd, iCurCoreVisibleDisplayIndex,
                                                        RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                    // The same column and placeholder go into every other cable's core table, so
                    // the core grid shows matching columns whichever cable is selected.
                    for (int iChildCount = 1; iChildCount < cableTable.GetChildCount(); ++iChildCount)
                    {
                        curTable = cableTable.GetOneChildByRowIndex(iChildCount);
                        //For child table ,  just add its Column and default cell value, do not add column title.
                        curTable.AddOneColumnName(strCoreColumnAdd, iCurCoreVisibleDisplayIndex);
                        curTable.InitNewColumnRowValue(strCoreColumnAdd, iCurCoreVisibleDisplayIndex,
                                                            RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                    }
                    InsertDataGridColumn(dg, AddColumnType.TextBox, iCurCoreVisibleDisplayIndex,
                                            strCoreColumnAdd, strCoreColumnAdd, 150, false);
                    break;

                case "WireGrid":
                    curTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Wire);
                    int iCurWireVisibleDisplayIndex = GetGridColumnDisplayIndex(strHeader, ref dg);
                    if (iCurWireVisibleDisplayIndex == -1)
                        break;
                    if (!bLeft)
                    {
                        ++iCurWireVisibleDisplayIndex;
                    }
                    ++m_iColumnAddNum;
                    string strWireColumnAdd = RTCSResource.LoadResource("CMM_AddColumn_NewName") + m_iColumnAddNum;
                    curTable.AddOneColumnName(strWireColumnAdd, iCurWireVisibleDisplayIndex);
                    curTable.InitNewColumnRowValue(strWireColumnAdd, iCurWireVisibleDisplayIndex,
                                                        RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                    InsertDataGridColumn(dg, AddColumnType.TextBox, iCurWireVisibleDisplayIndex,
                                            strWireColumnAdd, strWireColumnAdd, 150, false);
                    break;

                case "RibcableGrid":
                    curTable = CableWizardData.GetLibTableByType((int)LibraryItemType.RibbonCable);
                    int iCurRibVisibleDisplayIndex = GetGridColumnDisplayIndex(strHeader, ref dg);
                    if (iCurRibVisibleDisplayIndex != -1)
                    {
                        if (!bLeft)
                        {
                            ++iCurRibVisibleDisplayIndex;
                        }
                        ++m_iColumnAddNum;
                        string strRibColumnAdd = RTCSResource.LoadResource("CMM_AddColumn_NewName") + m_iColumnAddNum;
                        curTable.AddOneColumnName(strRibColumnAdd, iCurRibVisibleDisplayIndex);
                        curTable.InitNewColumnRowValue(strRibColumnAdd, iCurRibVisibleDisplayIndex,
                                                            RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                        InsertDataGridColumn(dg, AddColumnType.TextBox, iCurRibVisibleDisplayIndex,
                                                strRibColumnAdd, strRibColumnAdd, 150, false);
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Get current grid DataTalbe
        /// </summary>
        private DataTable GetDataTableByGridName(string strGridName)
        {
            // Maps a grid's x:Name to the DataTable field it shows; an unknown name gives null.
            // During a search these fields hold only the filtered rows.
            DataTable result = null;
            switch (strGridName)
            {
                case "CableGrid":
                    result = m_CableGridTable;
                    break;

                case "CoreGrid":
                    result = m_CoreGridTable;
                    break;

                case "WireGrid":
                    result = m_WireGridTable;
                    break;

                case "RibcableGrid":
                    result = m_RibcableGridTable;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Get current grid item type
        /// </summary>
        private LibraryItemType GetCurLibraryItemTypeByGridName(string strGridName)
        {
            // Unknown names give NotDefine, which InsertRowToDataGrid treats as nothing to do.
            LibraryItemType result = LibraryItemType.NotDefine;
            switch (strGridName)
            {
                case "CableGrid":
                    result = LibraryItemType.Cable;
                    break;

                case "CoreGrid":
                    result = LibraryItemType.Core;
                    break;

                case "WireGrid":
                    result = LibraryItemType.Wire;
                    break;

                case "RibcableGrid":
                    result = LibraryItemType.RibbonCable;
                    break;
            }
            return result;
        }

        private object GetControlObject(DependencyObject dep, String strCompName)
        {
            // Climbs from dep to the nearest ContentPresenter and looks the name up in that
            // presenter's template, which is how the header handlers reach parts of a header
            // template. dep must sit inside such a presenter; FindName returns null when the
            // template has no element of that name.
            while (dep != null && !(dep is ContentPresenter))
                dep = VisualTreeHelper.GetParent(dep);

            ContentPresenter cp = (ContentPresenter)dep;

            //FindName
            return  cp.ContentTemplate.FindName(strCompName, cp);
        }

        /// <summary>
        /// Save data as file
        /// </summary>
        public bool SaveDataAsFile()
        {
            bool bResult = false;
            /*initial directory for the save file dialog*/
            string initDir = "";
            string dirFilename = "";

            // Lets the user choose a location and format, saves, and on success records the new
            // path in the path box and in wizardData. Returns false when the dialog does not
            // return Success or the save fails.
            string stringBySelectType = GetFilterStringBySelectType();
            string title = RTCSResource.LoadResource("CMM_String_SaveAs");
            string outputPath;
            int iFilterIndex = 1;
            if (FileApiUtility.SaveFileDialog(dirFilename,initDir, stringBySelectType, title, out outputPath, out iFilterIndex) == (int)e_ErrorCode.Success)
            {
                // Entries 1 and 2 of the combined filter are saved as a workbook; any other entry,
                // or the XML-only filter, saves XML.
                if (stringBySelectType.Equals(RTCSResource.LoadResource("CLBW_SaveAs_Filter"))
                    && (iFilterIndex == 1 ||iFilterIndex == 2))
                {
                    bResult = SaveExcelData(outputPath);
                }
                else
                {
                    bResult = SaveXmlData(outputPath);
                }

                // The path box and wizardData change only after a successful save.
                if (bResult)
                {
                    FilePath.Text = outputPath;
                    FilePath.ToolTip = outputPath;
                    FilePathBorder.ToolTip = outputPath;
                    m_tablStepModel.wizardData.CableWireFilePath = outputPath;
                }
            }
            return bResult;
        }

        private int ConvertTableUnit(MelmeTia.Utility.e_UnitType from, MelmeTia.Utility.e_UnitType to)
        {
            // Converts all wizard table values from one unit to the other through wizardData;
            // without a step model nothing happens. It returns 0 in every case.
            if (m_tablStepModel != null)
            {
                m_tablStepModel.wizardData.TransformByUnit(from, to);
            }
            return 0;
        }
        /// <summary>
        /// Save Cable Grid DataTable to Xml File
        /// </summary>
        public bool SaveXmlData(string xmlPath)
        {
            //Set the wait cursor for this WPF window.
            SWApiUtility.SetWaitCursor();
            // Values are converted to meters for the file and back to CurTableUnit afterwards, on
            // the failure path as well as on success, so the grids keep showing the display unit.
            if (m_tablStepModel != null)
            {
                ConvertTableUnit(m_tablStepModel.wizardData.CurTableUnit, e_UnitType.e_Meter);
            }
            // The interface is built without a path; SaveToXmlData receives the target path.
            CableWizardXmlInterface cableXmlClass = new CableWizardXmlInterface();
            if (!cableXmlClass.SaveToXmlData(xmlPath))
            {
                string message = RTCSResource.LoadResource("CMM_SaveXmlFail");
                string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Asterisk);

                if (m_tablStepModel != null)
                {
                    ConvertTableUnit(e_UnitType.e_Meter, m_tablStepModel.wizardData.CurTableUnit);
                }
               SWApiUtility.SetNormalCursor();
                return false;
            }

            // After a successful write, units are restored and CableWizardData.SaveToOldLibTable
            // runs before the success message.
            if (m_tablStepModel != null)
            {
                ConvertTableUnit(e_UnitType.e_Meter, m_tablStepModel.wizardData.CurTableUnit);
            }

            //Update the table,save _compcablewireinfo data
            CableWizardData.SaveToOldLibTable();

            //Restore the normal cursor for this WPF window.
            SWApiUtility.SetNormalCursor();

            string message1 = RTCSResource.LoadResource("CMM_SaveSuccessMsg");
            string caption1 = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            MessageBox.Show(message1, caption1, MessageBoxButton.OK, MessageBoxImage.Asterisk);

            // The *Org snapshots are refreshed only for the view selected in TableList (cable with
            // its current core table, wire or ribbon cable), so IsTableDataModified then compares
            // that view with what was saved.
            if (TableList.SelectedIndex == Convert.ToInt32(e_CaleLibWizardComboList.swCable))
            {
                if (m_CableGridTableOrg != null)
                {
                    m_CableGridTableOrg.Clear();
                    m_CableGridTableOrg.Columns.Clear();
                    m_CableGridTableOrg = m_CableGridTable.Copy();
                }
                if (m_CoreGridTableOrg != null)
                {
                    m_CoreGridTableOrg.Clear();
                    m_CoreGridTableOrg.Columns.Clear();
                    m_CoreGridTableOrg = m_CoreGridTable.Copy();
                }
            }
            else
                if (TableList.SelectedIndex == Convert.ToInt32(e_CaleLibWizardComboList.swWire))
                {
                    if (m_WireGridTableOrg != null)
                    {
                        m_WireGridTableOrg.Clear();
                        m_WireGridTableOrg.Columns.Clear();
                        m_WireGridTableOrg = m_WireGridTable.Copy();
                    }
                }
                else
                    if (TableList.SelectedIndex == Convert.ToInt32(e_CaleLibWizardComboList.swRibbon))
                    {
                        if (m_RibcableGridTableOrg != null)
                        {
                            m_RibcableGridTableOrg.Clear();
                            m_RibcableGridTableOrg.Columns.Clear();
                            m_RibcableGridTableOrg = m_RibcableGridTable.Copy();
                        }
                    }

            return true;
        }

        /// <summary>
        /// Save Cable Grid DataTable to Excel File
        /// </summary>
        public bool SaveExcelData(string excelPath)
        {
            // Saves every library table into one workbook: cable tables with their cores, wire and
            // ribbon-cable tables each through its own call. Values go out in meters and are
            // converted back to the display unit on every return path.
            ExcelCableLibInterface excelObj = new ExcelCableLibInterface(excelPath);

            //Set the wait cursor for this WPF window.
            SWApiUtility.SetWaitCursor();
            if (m_tablStepModel != null)
            {
                ConvertTableUnit(m_tablStepModel.wizardData.CurTableUnit, e_UnitType.e_Meter);
            }

            //To check for exisiting file
            bool bOpenExisitingFile = File.Exists(excelPath);

            // startApplication opens the existing file when there is one; on failure the
            // missing-application message is shown and false returned after units and cursor are
            // restored.
            if (!excelObj.startApplication(bOpenExisitingFile))
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_EXCEL_MISSING"));
                if (m_tablStepModel != null)
                {
                    ConvertTableUnit(e_UnitType.e_Meter, m_tablStepModel.wizardData.CurTableUnit);
                }
                SWApiUtility.SetNormalCursor();
                return false;
            }

            //save cable and core in sheets of one excel file
            bool bResult = false;
            List<LibraryTableBase> allTables;
            CableWizardData.GetAllLibTable(out allTables);
            List<LibraryTableBase> cableTables = new List<LibraryTableBase>();
            // bResult takes the result of each save in turn, so the message shown reflects the
            // last table written.
            for (int iTableIndex = 0; iTableIndex < allTables.Count; ++iTableIndex)
            {
                //save the data into the output file
                if (allTables[iTableIndex].GetTableType() == (int)LibraryItemType.Cable)
                    bResult = excelObj.SaveCableCoreToExcelData(allTables[iTableIndex], excelPath);
                if (allTables[iTableIndex].GetTableType() == (int)LibraryItemType.Wire)
                    bResult = excelObj.SaveWireToExcelData(allTables[iTableIndex], excelPath);
                if (allTables[iTableIndex].GetTableType() == (int)LibraryItemType.RibbonCable)
                    bResult = excelObj.SaveRibbonCableToExcelData(allTables[iTableIndex], excelPath);
            }

            // The application is ended before units are converted back.
            excelObj.EndApplication();
            if (m_tablStepModel != null)
            {
                ConvertTableUnit(e_UnitType.e_Meter, m_tablStepModel.wizardData.CurTableUnit);
            }
            //Restore the normal cursor for this WPF window.
            SWApiUtility.SetNormalCursor();
            if (bResult)
            {
                string message = RTCSResource.LoadResource("CMM_SaveSuccessMsg");
                string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                string message = RTCSResource.LoadResource("CMM_SaveExcelFail");
                string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }

            return bResult;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler list is copied to a local first, so a handler removed between the null
            // test and the call cannot lead to calling null.
            PropertyChangedEventHandler eh = PropertyChanged;
            if (eh != null)
            {
                eh(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        private void rowmenudel_Click(object sender, RoutedEventArgs e)
        {
            SWApiUtility.SetWaitCursor();
            // Deletes the selected row of the grid whose row-header menu was used: the ContextMenu
            // is found above the clicked item, and its PlacementTarget leads to the row header and
            // from there to the grid.
            DependencyObject parent = (DependencyObject)e.OriginalSource;
            while (parent != null && !(parent is ContextMenu))
                parent = VisualTreeHelper.GetParent(parent);

            if (parent != null)
            {
                ContextMenu conMenu = (ContextMenu)parent;

                //Deleting the rows from grid
                if (conMenu.PlacementTarget is DataGridRowHeader)
                {
                    parent = conMenu.PlacementTarget as DataGridRowHeader;
                    while (parent != null && !(parent is DataGrid))
                        parent = VisualTreeHelper.GetParent(parent);

                    DataGrid dg = (DataGrid)parent;
                    if (dg == null)
                        return;

                    // The DataTable is the field for that grid, which during a search is the
                    // filtered one.
                    DataTable dataTable = GetDataTableByGridName(dg.Name);
                    if (dataTable == null)
                        return;

                    int rowIndex = dg.SelectedIndex;


                    if (rowIndex != -1)
                    {

                        // With the blank entry row selected (index equal to the row count) nothing
                        // is deleted, but the reselection below still runs.
                        if (rowIndex < (dataTable.Rows.Count))
                        {
                            // During a search non-core rows are also deleted from the library
                            // table by their number, and m_NewGridTable is refreshed when
                            // CableWizardData reports a change, so the deletion reaches the full
                            // rows. Core rows only take the plain removal below.
                            if (m_NewGridTable != null)
                            {
                                // Remove the records in database too
                                if (!(dg.Name.Equals("CoreGrid")))
                                {
                                    if (m_NewGridTable != null)
                                    {
                                        m_bIsTableDataModified = false;
                                        int key = Convert.ToInt32((dataTable.Rows[rowIndex].ItemArray[0]));
                                        // A row number of 0 is not passed to CableWizardData.
                                        if (key != 0)
                                        {
                                            if (dg.Name.Equals("CableGrid"))
                                                CableWizardData.DeleteRowFromTable((int)LibraryItemType.Cable, ref m_bIsTableDataModified, key);
                                            else
                                                if (dg.Name.Equals("WireGrid"))
                                                CableWizardData.DeleteRowFromTable((int)LibraryItemType.Wire, ref m_bIsTableDataModified, key);
                                            else
                                                    if (dg.Name.Equals("RibcableGrid"))
                                                CableWizardData.DeleteRowFromTable((int)LibraryItemType.RibbonCable, ref m_bIsTableDataModified, key);

                                            //Show Last Data to Grid. See LastChange Method for details.
                                            if (m_bIsTableDataModified)
                                            {
                                                GetModifiedDataTable();
                                            }
                                        }
                                    }
                                }
                            }
                            // Removing the row raises RowDeleted; for a table hooked by the
                            // property getters this calls ResetDataGridRowIndex for its type.
                            dataTable.Rows.RemoveAt(rowIndex);
                            
                        }

                        // Reselects the same index if a row is still there, the new last row when
                        // the deleted row was last, and row 0 otherwise: with 3 rows, deleting
                        // index 2 leaves 2 rows and selects index 1.
                        if (rowIndex < (dataTable.Rows.Count))
                        {
                            dg.SelectedIndex = rowIndex;
                        }
                        else if (dataTable.Rows.Count == rowIndex && dataTable.Rows.Count != 0)
                        {
                            dg.SelectedIndex = rowIndex - 1;
                        }
                        else
                        {
                            dg.SelectedIndex = 0;
                        }
                    }
                }
            }
                // The clipboard is cleared, so ContextMenu_Opened disables Paste until another row
                // is copied.
                System.Windows.Clipboard.Clear();
            
            SWApiUtility.SetNormalCursor();
        }

        private void rowmenuinsert_Click(object sender, RoutedEventArgs e)
        {
            // Same menu and grid lookup as rowmenudel_Click; InsertRowToDataGrid does the work.
            SWApiUtility.SetWaitCursor();
            DependencyObject parent = (DependencyObject)e.OriginalSource;
            while (parent != null && !(parent is ContextMenu))
                parent = VisualTreeHelper.GetParent(parent);

            if (parent != null)
            {
                ContextMenu conMenu = (ContextMenu)parent;

                //Inserting the rows to grid
                if (conMenu.PlacementTarget is DataGridRowHeader)
                {
                    parent = conMenu.PlacementTarget as DataGridRowHeader;
                    while (parent != null && !(parent is DataGrid))
                        parent = VisualTreeHelper.GetParent(parent);

                    DataGrid dg = (DataGrid)parent;
                    if (dg == null)
                        return;

                    InsertRowToDataGrid(dg);
                }
            }
            System.Windows.Clipboard.Clear();

            SWApiUtility.SetNormalCursor();
        }

        private int InsertRowToDataGrid(DataGrid dgCur)
        {
            // Inserts a row at the selected data row, or appends one when the selection lies past
            // the data rows; cores need a selected cable. With no selection nothing is added.
            LibraryItemType ltype = GetCurLibraryItemTypeByGridName(dgCur.Name);
            if (ltype == LibraryItemType.NotDefine)
                return 0;

            if (ltype == LibraryItemType.Core && GetCurSelectedRowIndex(CableGrid) == -1)
            {
                MessageBox.Show(RTCSResource.LoadResource("CWLW_CreateCableFirst"), RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                                MessageBoxButton.OK, MessageBoxImage.Information);
                return 0;
            }

            DataTable curDatatable = GetDataTableByGridName(dgCur.Name);

            int outRow = 0;

            // A grid without a table gets an appended row.
            if (curDatatable == null)
            {
                AddOneNewRowForGrid(ltype, out outRow);
            }
            else
            {
                int iSeletedIndex = dgCur.SelectedIndex;
                if (iSeletedIndex != -1)
                {
                    // Inside the data rows the new row takes the selected position and the
                    // selected row moves down; past them the row is appended.
                    if (iSeletedIndex < (curDatatable.Rows.Count))
                    {
                        InsertOneNewRowForGrid(ltype, iSeletedIndex);
                        outRow = iSeletedIndex;
                    }
                    else
                    {
                        AddOneNewRowForGrid(ltype, out outRow);
                    }
                }
            }

            // Only the cable grid's selection is moved to the new row.
            if (ltype == LibraryItemType.Cable)
            {
                SelectedDataGridRow(outRow, -1, -1, -1);
            }

            return 0;
        }

        /// <summary>
        /// Column-header menu entry that inserts a column to the left of the header the menu was
        /// opened on.
        /// </summary>
        private void menuleft_Click(object sender, RoutedEventArgs e)
        {
            SWApiUtility.SetWaitCursor();
            DependencyObject parent = (DependencyObject)e.OriginalSource;
            while (parent != null && !(parent is ContextMenu))
                parent = VisualTreeHelper.GetParent(parent);

            if (parent != null)
            {
                ContextMenu conMenu = (ContextMenu)parent;

                if (conMenu.PlacementTarget is DataGridColumnHeader)
                {
                    DataGridColumnHeader header = conMenu.PlacementTarget as DataGridColumnHeader;
                    InsertDataGridColumnHeader(header, true);
                }
            }
            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// Column-header menu entry that inserts a column to the right of the header the menu was
        /// opened on.
        /// </summary>
        private void menuright_Click(object sender, RoutedEventArgs e)
        {
            SWApiUtility.SetWaitCursor();
            DependencyObject parent = (DependencyObject)e.OriginalSource;
            while (parent != null && !(parent is ContextMenu))
                parent = VisualTreeHelper.GetParent(parent);

            if (parent != null)
            {
                ContextMenu conMenu = (ContextMenu)parent;

                if (conMenu.PlacementTarget is DataGridColumnHeader)
                {
                    DataGridColumnHeader header = conMenu.PlacementTarget as DataGridColumnHeader;
                    InsertDataGridColumnHeader(header, false);
                }
            }
            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// Column-header menu entry that deletes the column of the header the menu was opened on.
        /// </summary>
        private void menudelete_Click(object sender, RoutedEventArgs e)
        {
            SWApiUtility.SetWaitCursor();
            DependencyObject parent = (DependencyObject)e.OriginalSource;
            while (parent != null && !(parent is ContextMenu))
                parent = VisualTreeHelper.GetParent(parent);

            if (parent != null)
            {
                ContextMenu conMenu = (ContextMenu)parent;

                if (conMenu.PlacementTarget is DataGridColumnHeader)
                {
                    DataGridColumnHeader header = conMenu.PlacementTarget as DataGridColumnHeader;
                    DeleteDataGridColumnHeader(header);
                }
            }
            SWApiUtility.SetNormalCursor();
        }

        private void okborder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Applies the name typed in the header's edit box. childGrid is the edit panel and
            // childGrid1 the normal panel of the header template; both are found through
            // GetControlObject.
            DependencyObject dependencyObject = (DependencyObject)e.OriginalSource;
            object theObject = GetControlObject(dependencyObject, "childGrid");

            Grid tmpGrid = (Grid)theObject;
            if (tmpGrid != null)
            {
                // get the header
                DependencyObject parent = (DependencyObject)e.OriginalSource;
                while (parent != null && !(parent is DataGridColumnHeader))
                    parent = VisualTreeHelper.GetParent(parent);

                DataGridColumnHeader header = (DataGridColumnHeader)parent;
                if (header == null)
                    return;

                theObject = GetControlObject((DependencyObject)e.OriginalSource, "txtbox_HeaderTmp");
                // A blank name is ignored and the edit panel stays open.
                string strNewHeader = ((TextBox)theObject).Text.Trim();

                // The header name cannot be empty. 
                if (strNewHeader.Trim().Equals(""))
                    return;

                // The grid header changes only when ChangeDataGridColumnHeader returns true; on a
                // clash the message is shown and the edit panel stays open.
                if (ChangeDataGridColumnHeader(header, strNewHeader))
                {
                    header.Column.Header = strNewHeader;

                    theObject = GetControlObject((DependencyObject)e.OriginalSource, "childGrid1");
                    if (theObject != null)
                    {
                        ((Grid)theObject).Visibility = Visibility.Visible;
                    }
                    tmpGrid.Visibility = Visibility.Hidden;
                }
            }
        }

        private void cancelborder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Discards the typed name: the edit box is reset to the current header text and the
            // normal panel comes back.
            DependencyObject dependencyObject = (DependencyObject)e.OriginalSource;
            object theObject = GetControlObject(dependencyObject, "childGrid");

            Grid tmpGrid = (Grid)theObject;
            if (tmpGrid != null)
            {
                // get the header
                DependencyObject parent = (DependencyObject)e.OriginalSource;
                while (parent != null && !(parent is DataGridColumnHeader))
                    parent = VisualTreeHelper.GetParent(parent);

                DataGridColumnHeader header = (DataGridColumnHeader)parent;
                if (header == null)
                    return;

                theObject = GetControlObject((DependencyObject)e.OriginalSource, "txtbox_HeaderTmp");
                ((TextBox)theObject).Text = header.Column.Header.ToString();

                theObject = GetControlObject((DependencyObject)e.OriginalSource, "childGrid1");
                if (theObject != null)
                {
                    ((Grid)theObject).Visibility = Visibility.Visible;
                }
                tmpGrid.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Opens the header's edit panel in place of the normal panel.
        /// </summary>
        private void editborder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DependencyObject dependencyObject = (DependencyObject)e.OriginalSource;
            object theObject = GetControlObject(dependencyObject, "childGrid");

            Grid tmpGrid = (Grid)theObject;
            if (tmpGrid != null)
            {
                // get the header
                DependencyObject parent = (DependencyObject)e.OriginalSource;
                while (parent != null && !(parent is DataGridColumnHeader))
                    parent = VisualTreeHelper.GetParent(parent);

                DataGridColumnHeader header = (DataGridColumnHeader)parent;
                if (header == null)
                    return;

                theObject = GetControlObject((DependencyObject)e.OriginalSource, "childGrid1");
                if (theObject != null)
                {
                    ((Grid)theObject).Visibility = Visibility.Hidden;
                }
                tmpGrid.Visibility = Visibility.Visible;

                // use this to reset the row values cause the bug where all data were corrupted
                if (TableList.SelectedIndex == Convert.ToInt32(e_CaleLibWizardComboList.swCable))
                {
                    // The current cell is moved to the first column of the first item in each grid
                    // of the selected view before the header is edited.
                    CableGrid.CurrentCell = new DataGridCellInfo(CableGrid.Items[0], CableGrid.Columns[0]);
                    CoreGrid.CurrentCell = new DataGridCellInfo(CoreGrid.Items[0], CoreGrid.Columns[0]);
                }
                else
                    if (TableList.SelectedIndex == Convert.ToInt32(e_CaleLibWizardComboList.swWire))
                {
                    WireGrid.CurrentCell = new DataGridCellInfo(WireGrid.Items[0], WireGrid.Columns[0]);
                }
                else
                {
                    RibcableGrid.CurrentCell = new DataGridCellInfo(RibcableGrid.Items[0], RibcableGrid.Columns[0]);
                }
            }
        }

        /// <summary>
        /// this enable the drag and drop mechanism
        /// </summary>
        private void FilePath_PreviewDragEnter(object sender, DragEventArgs e)
        {
            // Accepting every effect in the preview handlers lets a file be dropped onto the path
            // box.
            e.Effects = DragDropEffects.All;
            e.Handled = true;
        }


        private void FilePath_PreviewDrop(object sender, DragEventArgs e)
        {
            // Loads the first dropped file when its extension is xml in any letter case; other
            // files and drops without files are ignored.
            Object filescollection = e.Data.GetData(DataFormats.FileDrop);

            if (filescollection == null)
                return;

            TextBox textboxUI = sender as TextBox;
            if (textboxUI != null)
            {
                // Only the first of several dropped files is used.
                string path = string.Format("{0}", ((string[])filescollection)[0]);

                int findIndex = path.LastIndexOf(".");

                // ToLower makes LIB.XML count as xml.
                if (path.Substring(findIndex + 1).ToLower().Equals("xml"))
                {
                    textboxUI.Text = path;

                    //Set the wait cursor for this WPF window.
                    SWApiUtility.SetWaitCursor();
                    // A failed load drops every cached table and snapshot, so the property getters
                    // fetch again on their next read and no stale comparison remains.
                    if (!LoadDataFromXmlFile(path))
                    {
                        // Can not get the file.
                        // Reset the Table
                        m_CableGridTable = null;
                        m_CableGridTableOrg = null;
                        m_CoreGridTable = null;
                        m_CoreGridTableOrg = null;
                        m_WireGridTable = null;
                        m_WireGridTableOrg = null;
                        m_RibcableGridTable = null;
                        m_RibcableGridTableOrg = null;

                        SWApiUtility.SetNormalCursor();
                        return;
                    }
                    // As on the Open path, the values loaded in meters are shown in the current
                    // unit, which CurTableUnit records so that saving converts them back.
                    e_UnitType curUnit = LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnit();
                    m_tablStepModel.wizardData.TransformByUnit(e_UnitType.e_Meter, curUnit);
                    m_tablStepModel.wizardData.CurTableUnit = curUnit;

                    // Each snapshot is replaced only where both snapshot and table exist, so
                    // IsTableDataModified starts from the newly loaded data.
                    if (m_CableGridTableOrg != null && m_CableGridTable != null)
                    {
                        m_CableGridTableOrg.Clear();
                        m_CableGridTableOrg.Columns.Clear();
                        m_CableGridTableOrg = m_CableGridTable.Copy();
                    }

                    if (m_CoreGridTableOrg != null && m_CoreGridTable != null)
                    {
                        m_CoreGridTableOrg.Clear();
                        m_CoreGridTableOrg.Columns.Clear();
                        m_CoreGridTableOrg = m_CoreGridTable.Copy();
                    }
                    if (m_WireGridTableOrg != null && m_WireGridTable != null)
                    {
                        m_WireGridTableOrg.Clear();
                        m_WireGridTableOrg.Columns.Clear();
                        m_WireGridTableOrg = m_WireGridTable.Copy();
                    }

                    if (m_RibcableGridTableOrg != null && m_RibcableGridTable != null)
                    {
                        m_RibcableGridTableOrg.Clear();
                        m_RibcableGridTableOrg.Columns.Clear();
                        m_RibcableGridTableOrg = m_RibcableGridTable.Copy();
                    }

                    // Selects the first row of every grid.
                    SelectedDataGridRow(0, 0, 0, 0);

                    //Restore the normal cursor for this WPF window.
                    SWApiUtility.SetNormalCursor();
                }

            }
        }

        /// Keeps the backspace key from editing the blank row of the grid
        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Backspace on a row whose first cell is not a number is swallowed, and so is
            // Backspace when the test itself throws; numbered rows and non-row items take it
            // normally.
            if (e.Key == Key.Back)
            {

                try
                {
                    DataGrid dataGrid = (DataGrid)sender;
                    //if the row is dataset need to insert new row else no need to bother
                    if (dataGrid.CurrentItem != null && dataGrid.CurrentItem is DataRowView)
                    {
                        Object currentRowItemArray = null;
                        currentRowItemArray = (dataGrid.CurrentItem as DataRowView).Row.ItemArray[0];
                        if (currentRowItemArray != null)
                        {
                            try
                            {
                                Convert.ToInt32(currentRowItemArray);

                            }
                            catch
                            {
                                e.Handled = true;
                            }
                        }
                    }
                    else
                        e.Handled = false;
                }
                catch
                {
                    e.Handled = true;
                }
            }
            else
                if (e.Key == Key.Delete)
                {
                    // Delete clears the clipboard, which disables Paste until another copy.
                    System.Windows.Clipboard.Clear();
                }
        }

        /// <summary>
        /// changing the menu options
        /// </summary>
        private void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            // Enables the copy and paste entries of a grid's row menu. The clipboard text is split
            // on tabs into the parts written by CopyOneRowFromGrid: DataGridName@ with the grid
            // name, ID@ with the row number, and for cores the source cable index.
            string[] Getvalues = System.Windows.Forms.Clipboard.GetText().Split(new string[] { "\t" }, StringSplitOptions.None);

            ContextMenu item = sender as ContextMenu;
            DataGrid selectedGrid = item.PlacementTarget as DataGrid;

            foreach (MenuItem i in item.Items)
            {
                // for copy
                if (i.Name == "RibcableGridMenuCopy" || i.Name == "WireGridMenuCopy" || i.Name == "CoreGridMenuCopy" || i.Name == "CableGridMenuCopy")
                {
                    // Copy needs a selected DataRowView; no grid, or the blank entry row, disables
                    // it.
                    i.IsEnabled = true;
                    //copy is disabled if no data row is selected
                    if (selectedGrid == null)
                    {
                        i.IsEnabled = false;
                    }

                    else if (!(selectedGrid.SelectedItem is DataRowView))
                    {
                        i.IsEnabled = false;
                    }
                }

                //for paste
                if (i.Name == "CableGridMenuPaste" || i.Name == "CoreGridMenuPaste" || i.Name == "WireGridMenuPaste" || i.Name == "RibcableGridMenuPaste")
                {
                    i.IsEnabled = true;
                    // Paste needs clipboard text with at least two parts, a first part containing
                    // DataGridName@, a grid name equal to this grid's name, and a second part
                    // containing ID@.
                    if (!System.Windows.Clipboard.ContainsText() || Getvalues.Length < 2)
                    {
                        i.IsEnabled = false;
                    }
                    else
                    {
                        //get the name of datagrid who copied it
                        if (Getvalues[0].IndexOf("DataGridName@") == -1)
                        {
                            i.IsEnabled = false;
                        }
                        else
                        {
                            // Removing the prefix leaves the source grid name, so text copied from
                            // WireGrid can be pasted only into WireGrid.
                            string CheckCopiedGrid = Getvalues[0].Remove(0, "DataGridName@".Length);

                            if (selectedGrid == null)
                            {
                                i.IsEnabled = false;
                            }
                            //Paste in the same row from which was copied
                            else if (selectedGrid.Name != CheckCopiedGrid)
                            {
                                i.IsEnabled = false;
                            }
                            else
                            {
                                // With a data row selected Paste is disabled, since indexing any
                                // DataRowView by the ID column gives a non-null value; it stays
                                // enabled while the selected item is not a DataRowView, such as
                                // the blank entry row.
                                DataRowView drview = selectedGrid.SelectedItem as DataRowView;
                                if (drview == null)
                                    i.IsEnabled = true;
                                else
                                if (drview[RTCSResource.LoadResource("CLIB_Column_ID")] != null)
                                {
                                    i.IsEnabled = false;
                                }
                            }
                        }
                        if (Getvalues.Length > 1 && Getvalues[1].IndexOf("ID@") == -1)
                        {
                            i.IsEnabled = false;
                        }
                    }
                }
            }
        }

        private void ContextMenu_Click(object sender, RoutedEventArgs e)
        {
            // Runs the copy or paste entry by its x:Name; the 0 passed to PasteToNewRowForGrid is
            // replaced by the number read from the clipboard, and the grid selection is put back
            // after a paste.
            int currIndex = 0;
            switch ((sender as MenuItem).Name)
            {
                case "CableGridMenuCopy":
                    CopyOneRowFromGrid(CableGrid);
                    break;
                case "CableGridMenuPaste":
                    currIndex = CableGrid.SelectedIndex;
                    PasteToNewRowForGrid(LibraryItemType.Cable, 0);
                    CableGrid.SelectedIndex = currIndex;
                    break;
                case "CoreGridMenuCopy":
                    CopyOneRowFromGrid(CoreGrid);
                    break;
                case "CoreGridMenuPaste":
                    currIndex = CoreGrid.SelectedIndex;
                    PasteToNewRowForGrid(LibraryItemType.Core, 0);
                    CoreGrid.SelectedIndex = currIndex;
                    break;
                case "WireGridMenuCopy":
                    CopyOneRowFromGrid(WireGrid);
                    break;
                case "WireGridMenuPaste":
                    currIndex = WireGrid.SelectedIndex;
                    PasteToNewRowForGrid(LibraryItemType.Wire, 0);
                    WireGrid.SelectedIndex = currIndex;
                    break;
                case "RibcableGridMenuCopy":
                    CopyOneRowFromGrid(RibcableGrid);
                    break;
                case "RibcableGridMenuPaste":
                    currIndex = RibcableGrid.SelectedIndex;
                    PasteToNewRowForGrid(LibraryItemType.RibbonCable, 0);
                    RibcableGrid.SelectedIndex = currIndex;
                    break;
                default:
                    break;
            }
        }

        private bool CopyOneRowFromGrid(DataGrid datagrid)
        {
            // Puts a reference to the selected row on the clipboard, not its values: for row 7 of
            // WireGrid the text is DataGridName@WireGrid, a tab, ID@7 and a tab. Core rows add the
            // selected cable index and a tab, so the paste can find the source cable. Returns
            // false with the clipboard untouched when no data row is selected.
            String sOut = string.Empty;
            sOut = sOut + "DataGridName@" + datagrid.Name;
            sOut += "\t";
            //copying the id for the specific row
            var rowview = datagrid.SelectedItem as DataRowView;
            if (rowview == null)
            {
                return false;
            }
            int iCol = datagrid.Columns.Count;
            for (int iColumnIndex = 0; iColumnIndex < iCol; ++iColumnIndex)
            {
                // The number is read from the grid column whose header is the ID column text,
                // using that column's index on the row view.
                if (datagrid.Columns[iColumnIndex].Header.ToString().Equals(RTCSResource.LoadResource("CLIB_Column_ID")))
                {
                    sOut = sOut + "ID@" + rowview[iColumnIndex];
                    sOut += "\t";
                    break;
                }
            }
            //To copy the core selected grid id because core grid data changes along with cable grid
            if (datagrid.Name == "CoreGrid")
            {
                sOut += GetCurSelectedRowIndex(CableGrid).ToString();
                sOut += "\t";
            }
            System.Windows.Forms.Clipboard.Clear();
            System.Windows.Forms.Clipboard.SetText(sOut);
            return true;
        }

        private bool PasteToNewRowForGrid(LibraryItemType iTableType, int iNewRowIndex)
        {
            LibraryTableBase dataTable = null;
            LibraryTableBase coreLibTable = null;

            string strName = "";
            List<object> defRowList = new List<object>();
            int rowCount = 0;

            //Get text has improper format
            string[] Getvalues = System.Windows.Forms.Clipboard.GetText().Split(new string[] { "\t" }, StringSplitOptions.None);
            // Pastes a copy of the row referenced on the clipboard. The ID@ number is read back,
            // and a missing or malformed part gives 0. The number also serves as the insert
            // position: a row numbered 3 sits at index 2, so its copy lands at index 3, right
            // below it.
            try
            {
                iNewRowIndex = Convert.ToInt32(Getvalues[1].Remove(0, "ID@".Length));
            }
            catch
            {
                iNewRowIndex = 0;
            }

            switch (iTableType)
            {
                case LibraryItemType.Cable:
                    {
                        rowCount = m_CableGridTable.Rows.Count;
                        DataTable cableDataTable = m_CableGridTable;
                        coreLibTable = new CoreLibTable();

                        dataTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
                        if (dataTable != null)
                        {
                            //to copy the Column Name for the intermediate blank row
                            LibraryTableBase firstCore = dataTable.GetOneChildByRowIndex(0);
                            // Column names come from the first cable's core table, so the new
                            // cable has core columns even when no core table can be copied.
                            coreLibTable.CopyColumnNameFrom(firstCore);

                            //Check to copy the table
                            if (iNewRowIndex >= 0)
                            {
                                // The source row is found by comparing each row's ID column with
                                // the number; during a search only the filtered rows are searched.
                                for (int iGridRow = 0; iGridRow < m_CableGridTable.Rows.Count; ++iGridRow)
                                {
                                    if (Convert.ToInt32(m_CableGridTable.Rows[iGridRow][RTCSResource.LoadResource("CLIB_Column_ID")]) == iNewRowIndex)
                                    {
                                        for (int iColumnIndex = 1; iColumnIndex < m_CableGridTable.Columns.Count; ++iColumnIndex)
                                        {
                                            string value = m_CableGridTable.Rows[iGridRow][iColumnIndex].ToString();
                                            string valueAtIndex = m_CableGridTable.Columns[iColumnIndex].Caption;
                                            // Outer diameter and bend radius are normalised to
                                            // English decimal text before reuse.
                                            if (valueAtIndex.Equals(RTCSResource.LoadResource("CLIB_Column_OuterDia")) || valueAtIndex.Equals(RTCSResource.LoadResource("CLIB_Column_MinBendRadius")))
                                            {
                                                value = FileApiUtility.convertDecimalValueToEnglishLanguageDecimalValue(value.ToString());
                                            }
                                            defRowList.Add(value);
                                        }
                                        break;
                                    }
                                }
                                // The source cable's core table, at the number minus 1, is copied
                                // for the new cable.
                                int Row = Convert.ToInt32(iNewRowIndex);
                                LibraryTableBase coreTable = dataTable.GetOneChildByRowIndex(Convert.ToInt32(Row - 1));
                                if (coreTable != null && coreTable.CableLibWizardTable != null)
                                {
                                    coreLibTable.CableLibWizardTable = coreTable.CableLibWizardTable.Copy();
                                }
                            }
                        }
                        strName = RTCSResource.LoadResource("CWLW_DefaultRowName_Cable");       //getting default name from the resx file
                    }
                    break;

                case LibraryItemType.Core:
                    {
                        strName = RTCSResource.LoadResource("CWLW_DefaultRowName_Core");        //getting default name from the resx file

                        rowCount = m_CoreGridTable.Rows.Count;
                        DataTable coreDataTable = m_CoreGridTable;
                        // A core can be pasted only under a selected cable.
                        int iCurCableRowIndex = GetCurSelectedRowIndex(CableGrid);
                        if (iCurCableRowIndex < 0)
                        {
                            MessageBox.Show(RTCSResource.LoadResource("CWLW_CreateCableFirst"), RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                                            MessageBoxButton.OK, MessageBoxImage.Information);
                            return false;
                        }
                        int iCoreRowIndex = 0;
                        // The third clipboard part is the cable the core was copied under; text
                        // that does not convert falls back to the selected cable, and with fewer
                        // than three parts the index stays 0.
                        if (Getvalues.Length >= 3)
                        {
                            try
                            {
                                iCoreRowIndex = Convert.ToInt32(Getvalues[2]);
                            }
                            catch
                            {
                                iCoreRowIndex = iCurCableRowIndex;
                            }
                        }
                        //setting the child row count of core to 1 
                        LibraryTableBase cableTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
                        if (cableTable != null)
                        {
                            cableTable.ChildNumberColumnPlusNumber(1, iCurCableRowIndex);
                        }
                        // The row goes into the selected cable's cores, while the values are read
                        // from the source cable's cores, so a core can be copied from one cable to
                        // another.
                        dataTable = CableWizardData.GetCoreLibTableByCableRowIndex(iCurCableRowIndex);

                        //get the datatable for the from grid
                        LibraryTableBase coreTable = CableWizardData.GetCoreLibTableByCableRowIndex(iCoreRowIndex);

                        if (cableTable != null && coreTable != null && iNewRowIndex >= 0)
                        {
                            // Every source core row with the matching number adds its values to
                            // the list.
                            for (int iGridRow = 0; iGridRow < coreTable.CableLibWizardTable.Rows.Count; ++iGridRow)
                            {
                                if (Convert.ToInt32(coreTable.CableLibWizardTable.Rows[iGridRow][RTCSResource.LoadResource("CLIB_Column_ID")]) == iNewRowIndex)
                                {
                                    for (int iColumnIndex = 1; iColumnIndex < coreTable.CableLibWizardTable.Columns.Count; ++iColumnIndex)
                                    {
                                        string value = coreTable.CableLibWizardTable.Rows[iGridRow][iColumnIndex].ToString();
                                        string valueAtIndex = coreTable.CableLibWizardTable.Columns[iColumnIndex].Caption;
                                        if (valueAtIndex.Equals(RTCSResource.LoadResource("CLIB_Column_OuterDia")) || valueAtIndex.Equals(RTCSResource.LoadResource("CLIB_Column_MinBendRadius")))
                                        {
                                            value = FileApiUtility.convertDecimalValueToEnglishLanguageDecimalValue(value.ToString());
                                        }
                                        defRowList.Add(value);
                                    }
                                }
                            }
                        }
                    }
                    break;

                case LibraryItemType.Wire:
                    {
                        rowCount = m_WireGridTable.Rows.Count;
                        DataTable wireDataTable = m_WireGridTable;
                        dataTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Wire);

                        strName = RTCSResource.LoadResource("CWLW_DefaultRowName_Wire");       //getting default name from the resx file

                        if (iNewRowIndex >= 0)
                        {
                            for (int iGridRow = 0; iGridRow < m_WireGridTable.Rows.Count; ++iGridRow)
                            {
                                if (Convert.ToInt32(m_WireGridTable.Rows[iGridRow][RTCSResource.LoadResource("CLIB_Column_ID")]) == iNewRowIndex)
                                {
                                    for (int iColumnIndex = 1; iColumnIndex < m_WireGridTable.Columns.Count; ++iColumnIndex)
                                    {
                                        string value = m_WireGridTable.Rows[iGridRow][iColumnIndex].ToString();
                                        string valueAtIndex = m_WireGridTable.Columns[iColumnIndex].Caption;
                                        if (valueAtIndex.Equals(RTCSResource.LoadResource("CLIB_Column_OuterDia")) || valueAtIndex.Equals(RTCSResource.LoadResource("CLIB_Column_MinBendRadius")))
                                        {
                                            value = FileApiUtility.convertDecimalValueToEnglishLanguageDecimalValue(value.ToString());
                                        }
                                        defRowList.Add(value);
                                    }
                                }
                            }
                        }
                    }
                    break;

                case LibraryItemType.RibbonCable:
                    {
                        rowCount = m_RibcableGridTable.Rows.Count;
                        DataTable ribDataTable = m_RibcableGridTable;
                        dataTable = CableWizardData.GetLibTableByType((int)LibraryItemType.RibbonCable);

                        strName = RTCSResource.LoadResource("CWLW_DefaultRowName_Ribbon");       //getting default name from the resx file

                        if (iNewRowIndex >= 0)
                        {
                            for (int iGridRow = 0; iGridRow < m_RibcableGridTable.Rows.Count; ++iGridRow)
                            {
                                if (Convert.ToInt32(m_RibcableGridTable.Rows[iGridRow][RTCSResource.LoadResource("CLIB_Column_ID")]) == iNewRowIndex)
                                {
                                    for (int iColumnIndex = 1; iColumnIndex < m_RibcableGridTable.Columns.Count; ++iColumnIndex)
                                    {
                                        string value = m_RibcableGridTable.Rows[iGridRow][iColumnIndex].ToString();
                                        string valueAtIndex = m_RibcableGridTable.Columns[iColumnIndex].Caption;
                                        // Ribbon cables normalise thickness, width and bend radius
                                        // instead of outer diameter.
                                        if (valueAtIndex.Equals(RTCSResource.LoadResource("CLIB_Column_Thickness")) ||
                                            valueAtIndex.Equals(RTCSResource.LoadResource("CLIB_Column_Width")) ||
                                            valueAtIndex.Equals(RTCSResource.LoadResource("CLIB_Column_MinBendRadius")))
                                        {
                                            value = FileApiUtility.convertDecimalValueToEnglishLanguageDecimalValue(value.ToString());
                                        }
                                        defRowList.Add(value);
                                    }
                                }
                            }
                        }
                    }
                    break;
            }

            if (dataTable == null)
                return false;

            // Defaults and the fresh name follow the same rules as InsertOneNewRowForGrid.
            int NoOfColumnIndex = dataTable.GetNoOfColumnIndex();
            int ColumnCount = dataTable.GetColumnCount();
            int iNameColumnIndex = dataTable.GetNameColumnIndex();
            int swColorColumn = dataTable.GetSWColorColumnIndex();
            int swColorName = dataTable.GetColorColumnIndex();
            int iODColumnIndex = dataTable.GetODColumnIndex();
            int iMBRColumnIndex = dataTable.GetMBRColumnIndex();
            int recordCount = (dataTable.CableLibWizardTable).Rows.Count;

            //paste
            if (defRowList.Count == 0)
            {
                for (int iColumnIndex = 1; iColumnIndex < ColumnCount; ++iColumnIndex)
                {
                    if (NoOfColumnIndex == iColumnIndex
                        || iODColumnIndex == iColumnIndex
                        || iMBRColumnIndex == iColumnIndex)
                    {
                        defRowList.Add("0");
                    }
                    else
                    if (iColumnIndex == iNameColumnIndex)
                    {
                        strName = strName + (recordCount + 1);
                        defRowList.Add(strName);
                    }
                    else
                    if (iColumnIndex == swColorColumn)
                    {
                        System.Windows.Media.Brush blackBrush = Brushes.Black;
                        defRowList.Add(blackBrush);
                    }
                    else
                    if (iColumnIndex == swColorName)
                    {
                        string sOut = System.Drawing.Color.Black.Name;
                        defRowList.Add(sOut);
                    }
                    else
                    {
                        defRowList.Add(RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                    }
                }
            }
            else
            {
                defRowList[(iNameColumnIndex - 1)] = strName + (recordCount + 1);
            }
            if (m_NewGridTable != null)
            {
                if (defRowList.Count > 0)
                {
                    m_bIsTableDataModified = true;
                }
                switch (iTableType)
                {
                    case LibraryItemType.Cable:
                        dataTable.InsertOneRowData(iNewRowIndex, defRowList, m_CableGridTable);
                        break;
                    case LibraryItemType.Core:
                        dataTable.InsertOneRowData(iNewRowIndex, defRowList, null);
                        break;
                    case LibraryItemType.Wire:
                        dataTable.InsertOneRowData(iNewRowIndex, defRowList, m_WireGridTable);
                        break;
                    case LibraryItemType.RibbonCable:
                        dataTable.InsertOneRowData(iNewRowIndex, defRowList, m_RibcableGridTable);
                        break;
                }

                //Show Last Data to Grid. See LastChange Method for details.
                if (m_bIsTableDataModified)
                {
                    GetModifiedDataTable();
                }
            }
            else
            {
                dataTable.InsertOneRowData(iNewRowIndex, defRowList, null);
            }

            // Only a pasted cable gets a child core table, the copy made above.
            if (coreLibTable != null)
            {
                dataTable.InsertOneChildTable(iNewRowIndex, coreLibTable);
                CoreGridTable = coreLibTable.CableLibWizardTable;
            }

            DataTable table = dataTable.CableLibWizardTable;

            return true;
        }

        /// <summary>
        /// Browse the xml path from file open dialog
        /// </summary>
        private void BrowseCableFile_Click(object sender, RoutedEventArgs e)
        {
            // Opens an XML library chosen by the user and reloads every grid from it.
            string strXmlFilePath = "";
            /*initial directory for the open file dialog*/
            string initDir = "";
            string stringBySelectType = RTCSResource.LoadResource("CMM_FILTER_XML");

            string title = RTCSResource.LoadResource("CMM_TITLE_Open");

            // Continues only when the dialog returns Success and the chosen file exists.
            if (FileApiUtility.OpenFileDialog("", initDir, stringBySelectType, title, false, out strXmlFilePath) == (int)e_ErrorCode.Success && System.IO.File.Exists(strXmlFilePath))
            {
                //Set the wait cursor for this WPF window.
                SWApiUtility.SetWaitCursor(); 
                FilePath.Text = strXmlFilePath;
                // On failure every cached table and snapshot is dropped, so later reads fetch
                // again.
                if (!LoadDataFromXmlFile(strXmlFilePath))
                {
                    // Can not get the file.
                    // Reset the Table
                    m_CableGridTable = null;
                    m_CableGridTableOrg = null;
                    m_CoreGridTable = null;
                    m_CoreGridTableOrg = null;
                    m_WireGridTable = null;
                    m_WireGridTableOrg = null;
                    m_RibcableGridTable = null;
                    m_RibcableGridTableOrg = null;

                    SWApiUtility.SetNormalCursor();
                    return;
                }
                // As on the Open path, the values loaded in meters are shown in the current unit,
                // which CurTableUnit records so that saving converts them back.
                e_UnitType curUnit = LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnit();
                m_tablStepModel.wizardData.TransformByUnit(e_UnitType.e_Meter, curUnit);
                m_tablStepModel.wizardData.CurTableUnit = curUnit;

                // If a search was active, the visible grid is rebound to the full, newly loaded
                // table.
                if (m_NewGridTable != null)
                {
                    m_bIsTableDataModified = true;
                    if (CableGrid.IsVisible)
                    {
                        ShowDataGridTableData(true, true, false, false);
                    }
                    else
                        if (WireGrid.IsVisible)
                        {
                            ShowDataGridTableData(false, false, true, false);
                        }
                        else
                            if (RibcableGrid.IsVisible)
                            {
                                ShowDataGridTableData(false, false, false, true);
                            }

                    m_bIsTableDataModified = false;
                }

                // Snapshots are replaced from the loaded data, so the file starts out counted as
                // unchanged.
                if (m_CableGridTableOrg != null && m_CableGridTable != null)
                {
                    m_CableGridTableOrg.Clear();
                    m_CableGridTableOrg.Columns.Clear();
                    m_CableGridTableOrg = m_CableGridTable.Copy();
                }

                if (m_CoreGridTableOrg != null && m_CoreGridTable != null)
                {
                    m_CoreGridTableOrg.Clear();
                    m_CoreGridTableOrg.Columns.Clear();
                    m_CoreGridTableOrg = m_CoreGridTable.Copy();
                }
                if (m_WireGridTableOrg != null && m_WireGridTable != null)
                {
                    m_WireGridTableOrg.Clear();
                    m_WireGridTableOrg.Columns.Clear();
                    m_WireGridTableOrg = m_WireGridTable.Copy();
                }

                if (m_RibcableGridTableOrg != null && m_RibcableGridTable != null)
                {
                    m_RibcableGridTableOrg.Clear();
                    m_RibcableGridTableOrg.Columns.Clear();
                    m_RibcableGridTableOrg = m_RibcableGridTable.Copy();
                }

                SelectedDataGridRow(0, 0, 0, 0);

                //Restore the normal cursor for this WPF window.
                SWApiUtility.SetNormalCursor(); 
                // These resets let UserControl_LayoutUpdated validate the new mass values again
                // and recheck the selected cable's cores.
                gridTableFilled = false;
                previousSelectedCableRow = -1;
            }
        }

        /// <summary>for mass column validation</summary>
        private void UserControl_LayoutUpdated(object sender, EventArgs e)
        {
            // Runs after every layout pass: validates mass cells until an invalid one has been
            // found, revalidates cores when the cable selection changes, then sizes the grids to
            // the window. A size set here can start another pass, which raises this handler again
            // until nothing changes.
            int nIndex = CableGrid.SelectedIndex;


            if (!gridTableFilled)
            {
                LibraryTableBase cableTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
                // Cable, selected cable's cores and wire tables are validated; ribbon cables get
                // no mass check here.
                validateMassColumn(cableTable.CableLibWizardTable, CableGrid);
                if (nIndex > -1)
                {
                    LibraryTableBase coreTable = cableTable.GetOneChildByRowIndex(nIndex);
                    if (coreTable != null)
                        validateMassColumn(coreTable.CableLibWizardTable, CoreGrid);
                }

                LibraryTableBase wireTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Wire);
                validateMassColumn(wireTable.CableLibWizardTable, WireGrid);
            }

            // A new cable selection shows a different core table, which is checked once and its
            // index remembered.
            if (nIndex > -1 && previousSelectedCableRow != nIndex)
            {
                //if there is a core table , the grid will be bound to core table we should check cell below
                LibraryTableBase cableTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
                LibraryTableBase coreTable = cableTable.GetOneChildByRowIndex(nIndex);
                if (coreTable != null)
                    validateMassColumn(coreTable.CableLibWizardTable, CoreGrid);
                previousSelectedCableRow = nIndex;
            }

            mainWinHeight = MainWindow.GetCurrentHeight();
            mainWinWidth = MainWindow.GetCurrentWidth();

            // Each grid is 280 narrower than the window, so a window 1000 wide gives grids 720
            // wide.
            CableGrid.Width = mainWinWidth - 280;
            CoreGrid.Width = mainWinWidth - 280;
            WireGrid.Width = mainWinWidth - 280;
            RibcableGrid.Width = mainWinWidth - 280;

            if (TableList.SelectedIndex == Convert.ToInt32(e_CaleLibWizardComboList.swCable)) //Cable Type
            {
                // Cable view heights depend on the window height band; below 835 the cable and
                // core heights are left as they are.
                if (mainWinHeight >= 835 && mainWinHeight <= 935)
                {
                    // Cores hidden: the core grid takes no height and the cable grid is limited to
                    // 12 rows.
                    if (CoreGrid.IsVisible == false)
                    {
                        CoreGrid.Height = 0;
                        objTblHeight.RestrictGridHeight(ref CableGrid, 12);
                    }
                    else
                    {
                        // Five or more core items: cable grid limited to 6 rows and core grid to
                        // 5, with the core label and grid placed below the cable grid by its
                        // height plus the offsets.
                        if (CoreGrid.Items.Count >= 5)
                        {
                            objTblHeight.RestrictGridHeight(ref CableGrid, 6);
                            marginCoreLable = new Thickness(WIN_CORE_LABEL_LEFTPOS, CableGrid.Height + WIN_CORE_LABEL_GRIDHEIGHT_LABELPOS_ADD /*topOffset*/, 0, 0);
                            CoreLable.Margin = marginCoreLable;
                            marginCoreGrid = new Thickness(WIN_CORE_GRID_LEFTPOS, CableGrid.Height + WIN_CORE_GRID_GRIDHEIGHT_GRIDPPOS_ADD /*topOffset*/, 0, 0);
                            CoreGrid.Margin = marginCoreGrid;
                            objTblHeight.RestrictGridHeight(ref CoreGrid, 5);
                        }
                        else
                        {
                           
                            // Fewer cores: the cable grid is 20 per item plus 50 high, 4 items
                            // giving 130, capped at 185 from 8 items on, where the formula would
                            // give 210.
                            if (CableGrid.Items.Count >= 8)
                            {
                                CableGrid.Height = 185;
                            }
                            else
                            {
                                CableGrid.Height = CableGrid.Items.Count * 20 + 50;
                            }
                            marginCoreLable = new Thickness(WIN_CORE_LABEL_LEFTPOS, CableGrid.Height + WIN_CORE_LABEL_GRIDHEIGHT_LABELPOS_ADD /*topOffset*/, 0, 0);
                            CoreLable.Margin = marginCoreLable;
                            marginCoreGrid = new Thickness(WIN_CORE_GRID_LEFTPOS, CableGrid.Height + WIN_CORE_GRID_GRIDHEIGHT_GRIDPPOS_ADD /*topOffset*/, 0, 0);
                            CoreGrid.Margin = marginCoreGrid;
                            // The core grid is then limited to its own item count.
                            objTblHeight.RestrictGridHeight(ref CoreGrid, CoreGrid.Items.Count);
                        }
                    }
                }
                else if (mainWinHeight > 935 && mainWinHeight <= 1000)
                {
                    // Band above 935 up to 1000: 15 cable rows with cores hidden; with five or
                    // more cores, 10 cable rows and 5 core rows.
                    if (CoreGrid.IsVisible == false)
                    {
                        CoreGrid.Height = 0;
                        objTblHeight.RestrictGridHeight(ref CableGrid, 15);
                    }
                    else
                    {
                        if (CoreGrid.Items.Count >= 5)
                        {
                            objTblHeight.RestrictGridHeight(ref CableGrid, 10);
                            marginCoreLable = new Thickness(WIN_CORE_LABEL_LEFTPOS, CableGrid.Height + WIN_CORE_LABEL_GRIDHEIGHT_LABELPOS_ADD /*topOffset*/, 0, 0);
                            CoreLable.Margin = marginCoreLable;
                            marginCoreGrid = new Thickness(WIN_CORE_GRID_LEFTPOS, CableGrid.Height + WIN_CORE_GRID_GRIDHEIGHT_GRIDPPOS_ADD /*topOffset*/, 0, 0);
                            CoreGrid.Margin = marginCoreGrid;
                            objTblHeight.RestrictGridHeight(ref CoreGrid, 5);
                        }
                        else
                        {
                            // Here the cap is 225 from 10 items on, where the formula would give
                            // 250; 6 items give 170.
                            if (CableGrid.Items.Count >= 10)
                            {
                                CableGrid.Height = 225;
                            }
                            else
                            {
                                CableGrid.Height = CableGrid.Items.Count * 20 + 50;
                            }
                            marginCoreLable = new Thickness(WIN_CORE_LABEL_LEFTPOS, CableGrid.Height + WIN_CORE_LABEL_GRIDHEIGHT_LABELPOS_ADD /*topOffset*/, 0, 0);
                            CoreLable.Margin = marginCoreLable;
                            marginCoreGrid = new Thickness(WIN_CORE_GRID_LEFTPOS, CableGrid.Height + WIN_CORE_GRID_GRIDHEIGHT_GRIDPPOS_ADD /*topOffset*/, 0, 0);
                            CoreGrid.Margin = marginCoreGrid;
                            objTblHeight.RestrictGridHeight(ref CoreGrid, CoreGrid.Items.Count);
                        }
                    }
                }
                else if (mainWinHeight > 1000)
                {
                    // Above 1000: 20 cable rows with cores hidden, otherwise 15 cable rows, with
                    // the core grid limited to 5 rows or to its item count.
                    if (CoreGrid.IsVisible == false)
                    {
                        CoreGrid.Height = 0;
                        objTblHeight.RestrictGridHeight(ref CableGrid, 20);
                    }
                    else
                    {
                        if (CoreGrid.Items.Count >= 5)
                        {
                            objTblHeight.RestrictGridHeight(ref CableGrid, 15);
                            marginCoreLable = new Thickness(WIN_CORE_LABEL_LEFTPOS, CableGrid.Height + WIN_CORE_LABEL_GRIDHEIGHT_LABELPOS_ADD /*topOffset*/, 0, 0);
                            CoreLable.Margin = marginCoreLable;
                            marginCoreGrid = new Thickness(WIN_CORE_GRID_LEFTPOS, CableGrid.Height + WIN_CORE_GRID_GRIDHEIGHT_GRIDPPOS_ADD /*topOffset*/, 0, 0);
                            CoreGrid.Margin = marginCoreGrid;
                            objTblHeight.RestrictGridHeight(ref CoreGrid, 5);
                        }
                        else
                        {
                            objTblHeight.RestrictGridHeight(ref CableGrid, 15);
                            marginCoreLable = new Thickness(WIN_CORE_LABEL_LEFTPOS, CableGrid.Height + WIN_CORE_LABEL_GRIDHEIGHT_LABELPOS_ADD /*topOffset*/, 0, 0);
                            CoreLable.Margin = marginCoreLable;
                            marginCoreGrid = new Thickness(WIN_CORE_GRID_LEFTPOS, CableGrid.Height + WIN_CORE_GRID_GRIDHEIGHT_GRIDPPOS_ADD /*topOffset*/, 0, 0);
                            CoreGrid.Margin = marginCoreGrid;
                            objTblHeight.RestrictGridHeight(ref CoreGrid, CoreGrid.Items.Count);
                        }
                    }
                }
            }
            else if (TableList.SelectedIndex == Convert.ToInt32(e_CaleLibWizardComboList.swWire)) //Wire Type
            {
                // Wire and ribbon views limit their grid to 15 rows at any window height.
                objTblHeight.RestrictGridHeight(ref WireGrid, 15);
            }
            else if (TableList.SelectedIndex == Convert.ToInt32(e_CaleLibWizardComboList.swRibbon)) //Ribcable Type
            {
                objTblHeight.RestrictGridHeight(ref RibcableGrid, 15);
            }
        }

        public bool IsTableDataModified()
        {
            // True when any live table differs from its snapshot in column count, row count or any
            // cell; a table without both live copy and snapshot is skipped, and any exception
            // gives false.
            try
            {
                if (m_CableGridTable != null && m_CableGridTableOrg != null)
                {
                    // The counts are tested first and || stops there, so CompareTableData only
                    // runs on tables of equal shape.
                    if (m_CableGridTable.Columns.Count != m_CableGridTableOrg.Columns.Count ||
                        m_CableGridTable.Rows.Count != m_CableGridTableOrg.Rows.Count ||
                        CompareTableData(m_CableGridTable, m_CableGridTableOrg))
                    {
                        return true;
                    }
                }
                if (m_CoreGridTable != null && m_CoreGridTableOrg != null)
                {
                    if (m_CoreGridTable.Columns.Count != m_CoreGridTableOrg.Columns.Count ||
                        m_CoreGridTable.Rows.Count != m_CoreGridTableOrg.Rows.Count || 
                        CompareTableData(m_CoreGridTable, m_CoreGridTableOrg))
                    {
                        return true;
                    }
                }
                if (m_WireGridTable != null && m_WireGridTableOrg != null)
                {
                    if (m_WireGridTable.Columns.Count != m_WireGridTableOrg.Columns.Count ||
                        m_WireGridTable.Rows.Count != m_WireGridTableOrg.Rows.Count ||
                        CompareTableData(m_WireGridTable, m_WireGridTableOrg))
                    {
                        return true;
                    }
                }

                if (m_RibcableGridTable != null && m_RibcableGridTableOrg != null)
                {
                    if (m_RibcableGridTable.Columns.Count != m_RibcableGridTableOrg.Columns.Count ||
                        m_RibcableGridTable.Rows.Count != m_RibcableGridTableOrg.Rows.Count ||
                        CompareTableData(m_RibcableGridTable, m_RibcableGridTableOrg))
                    {
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }

            return false;
        }

        //compare the table data cell by cell
        private bool CompareTableData( DataTable currentDataTable , DataTable originalDataTable)
        {
            // Compares two tables of equal shape by position: the current table's captions and
            // values are collected per row, then the original is walked cell by cell. Captions and
            // values are compared ignoring case, so Red and red count as equal. Returns true at
            // the first difference.
            List<CableWizardXmlInterface.InterconnectsRow> cableList = new List<CableWizardXmlInterface.InterconnectsRow>();
            int iRowLoop = 0;
            int iColLoopCount = 0;
            foreach (DataRow rowItem in currentDataTable.Rows)
            {
                CableWizardXmlInterface.InterconnectsRow interconnectRow = new CableWizardXmlInterface.InterconnectsRow();
                foreach(DataColumn colItem in currentDataTable.Columns)
                {
                    interconnectRow.m_arrColumnName.Add(colItem.Caption);
                    interconnectRow.m_arrColumnValue.Add(rowItem[colItem].ToString());
                }
                cableList.Add(interconnectRow);
            }
	        iRowLoop = 0;
            foreach (DataRow tempRow in originalDataTable.Rows)
            {
                // Rows are paired by position, so the same rows in another order count as a
                // change.
                CableWizardXmlInterface.InterconnectsRow interconnectRow = cableList[iRowLoop];
                iColLoopCount = 0;
                foreach(DataColumn dataColumn in originalDataTable.Columns)
                {
                    string grabCaption = dataColumn.Caption;
                    string grabValue = tempRow[dataColumn].ToString();
                    if (String.Compare(grabCaption, interconnectRow.m_arrColumnName[iColLoopCount], true) != 0)
                    {
                        cableList.Clear();
                        return true;
                    }
                    else if (String.Compare(grabValue, interconnectRow.m_arrColumnValue[iColLoopCount], true) != 0)
                    {
                        cableList.Clear();
                        return true;
                    }
                    iColLoopCount++;
                }
                iRowLoop++;
            }
            cableList.Clear();
            return false;

        }

        //Get and assign the modified Data Table
        private void GetModifiedDataTable()
        {
            // Copies the full library table of the visible grid into m_NewGridTable, the
            // unfiltered set the search works from, after a change made while filtering. The
            // RowDeleted handler is attached to that library table on each call.
            DataTable dtTemp = null;
            if (CableGrid.IsVisible)
            {
                dtTemp = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable).CableLibWizardTable;
                dtTemp.RowDeleted += m_CableGridTable_RowDeleted;
            }
            else
                if (WireGrid.IsVisible)
                {
                    dtTemp = CableWizardData.GetLibTableByType((int)LibraryItemType.Wire).CableLibWizardTable;
                    dtTemp.RowDeleted += m_WireGridTable_RowDeleted;
                }
                else
                    if (RibcableGrid.IsVisible)
                    {
                        dtTemp = CableWizardData.GetLibTableByType((int)LibraryItemType.RibbonCable).CableLibWizardTable;
                        dtTemp.RowDeleted += m_RibcableGridTable_RowDeleted;
                    }


            // Set the Result 
            if (dtTemp != null)
            {
                // A copy is stored, so later filtering, which deletes rows from m_NewGridTable,
                // leaves the library table untouched.
                m_NewGridTable = dtTemp.Copy();
            }
        }

        //Modify changed values in data Table
        private void ModifyDataTableAfterEdit(DataGridCellEditEndingEventArgs e)
        {
            // Writes one edited cell to CableWizardData while a search is active, as its callers
            // test m_NewGridTable first: the row is given by its number, the column by the cell's
            // display index, the value as typed.
            try
            {
                TextBox textBox = (System.Windows.Controls.TextBox)e.EditingElement;

                DataGridCell cell = textBox.Parent as DataGridCell;
                int RowIndex;
                // Column 0 of the edited row is its number, passed as it is, not minus 1.
                RowIndex = Convert.ToInt32((e.Row.Item as DataRowView).Row.ItemArray[0]);
                CellValAfterEdit = textBox.Text;

                //Only changed cells will be saved
                if (!CellValBeforeEdit.Equals(CellValAfterEdit))
                {
                    // CableWizardData sets m_bIsTableDataModified through ref when it applied the
                    // change, and only then is m_NewGridTable refreshed.
                    m_bIsTableDataModified = false;
                    if (CableGrid.IsVisible)
                    {
                        CableWizardData.UpdateModifiedRowData((int)LibraryItemType.Cable, ref m_bIsTableDataModified, RowIndex, cell.Column.DisplayIndex, CellValAfterEdit);
                    }
                    else
                        if (WireGrid.IsVisible)
                        {
                            CableWizardData.UpdateModifiedRowData((int)LibraryItemType.Wire, ref m_bIsTableDataModified, RowIndex, cell.Column.DisplayIndex, CellValAfterEdit);
                        }
                        else
                            if (RibcableGrid.IsVisible)
                            {
                                CableWizardData.UpdateModifiedRowData((int)LibraryItemType.RibbonCable, ref m_bIsTableDataModified, RowIndex, cell.Column.DisplayIndex, CellValAfterEdit);
                            }

                    // Show modified data
                    if (m_bIsTableDataModified)
                    {
                        GetModifiedDataTable();
                    }

                }
            }
            catch
            {
            }
        }

        //Update search box
        private void UpdateSearchboxText()
        {
            // Shows the placeholder for the visible grid in grey italics.
            // CableLibWizardSearchBox_TextChanged ignores these placeholder texts, and the grey
            // foreground is how CableLibWizardSearchBox_PreviewMouseLeftButtonDown recognises
            // them.
            if (CableGrid.IsVisible)
            {
                CableLibWizardSearchBox.Text = RTCSResource.LoadResource("CWLB_Search_Cable");

            }
            else if (WireGrid.IsVisible)
            {
                CableLibWizardSearchBox.Text = RTCSResource.LoadResource("CWLB_Search_Wire");

            }
            else if (RibcableGrid.IsVisible)
            {

                CableLibWizardSearchBox.Text = RTCSResource.LoadResource("CWLB_Search_RibCable");
            }
            CableLibWizardSearchBox.FontStyle = FontStyles.Italic;
            CableLibWizardSearchBox.Foreground = System.Windows.Media.Brushes.LightGray;
            CableLibWizardClearTextImage.Visibility = Visibility.Hidden;

        }
        /// <summary>
        /// Ask for confirmation to overwrite existing file
        /// </summary>
        public bool AskToOverwriteTableData()
        {
            // Saves the table, asking first when the path box names an existing file: Yes
            // overwrites it in the format of its extension, No saves elsewhere through
            // SaveDataAsFile, Cancel returns false. Without an existing file the save-as dialog
            // opens directly. Returns whether the save succeeded.
            bool bResult = false;
            string strFileName = FilePath.Text.Trim();

            try
            {
                if (System.IO.File.Exists(strFileName))
                {
                    string message = strFileName + " " + RTCSResource.LoadResource("RTCW_Model_Exist");
                    string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    MessageBoxResult result = MessageBox.Show(message, caption, MessageBoxButton.YesNoCancel,
                                    MessageBoxImage.Exclamation);
                    switch (result)
                    {
                        case MessageBoxResult.Yes:
                            int findIndex = strFileName.LastIndexOf('.');
                            string fileExt = strFileName.Substring(findIndex + 1);
                            if (fileExt.Equals("xls") || fileExt.Equals("xlsx"))
                            {
                                bResult = SaveExcelData(strFileName);
                            }
                            else
                            {
                                bResult = SaveXmlData(strFileName);
                                MelmeTia.RoutingOption.RoutingOptionUtility.UpdateCableLibPath(strFileName, File.GetLastWriteTime(strFileName));
                            }
                            break;
                        case MessageBoxResult.No:
                            bResult = SaveDataAsFile();
                            break;
                        default:
                            return bResult;
                    }
                }
                else
                {
                    bResult = SaveDataAsFile();
                }
            }
            catch
            {
                return bResult;
            }
            return bResult;
        }
        // WireGrid_cellEditEvent, CoreGrid_cellEditEvent and CableGrid_cellEditEvent will call this function
        private void GridcellEditEventMessageHandling(object sender, DataGridCellEditEndingEventArgs e)
        {
            //check for column type , if index , read only , set the data type only to decimal , default accept enabled
            String strColumnName = (string)e.Column.Header;

            // Checks and normalises mass, outer-diameter and bend-radius text when an edit ends,
            // cancelling the end of the edit while the value is invalid so the user stays in the
            // cell. Red foreground marks invalid text, set on the cell by validateMassColumn or on
            // the editor by TextBoxTextChanged.
            String massColumn = RTCSResource.LoadResource("CLIB_Column_Mass");
            String odColumn = RTCSResource.LoadResource("CLIB_Column_OuterDia");
            String mbrColumn = RTCSResource.LoadResource("CLIB_Column_MinBendRadius");
            if (strColumnName.Equals(massColumn) || strColumnName.Equals(odColumn) ||
                    strColumnName.Equals(mbrColumn))
            {
                //getting the properties from the editing element of cell
                TextBox textBox = (System.Windows.Controls.TextBox)e.EditingElement;

                if (textBox == null)
                    return;

                DataGridCell cell = textBox.Parent as DataGridCell;
                if (null == cell)
                {
                    return;
                }

                // If the user typed nothing, a cell already marked red by validation, or an empty
                // mass, counts as invalid.
                if (!valChanged && cell.Foreground == System.Windows.Media.Brushes.Red)
                    textBox.Foreground = System.Windows.Media.Brushes.Red;
                if (!valChanged && textBox.Text == "" && strColumnName.Equals(massColumn))
                    textBox.Foreground = System.Windows.Media.Brushes.Red;

                if (textBox.Foreground == System.Windows.Media.Brushes.Red)
                {
                    // The shared flag blocks sorting and cable selection changes while the value
                    // is invalid.
                    CableWizardData.m_IsInvalidValInDataGridCell = true;
                    if (!valChanged)
                    {
                        // Untyped and empty: the method returns without cancelling, and the flag
                        // stays set.
                        if (textBox.Text == "" )
                        {
                            return;
                        }
                        // Untyped but invalid text: the edit is cancelled and the caret placed at
                        // the end, without a message.
                        e.Cancel = true;
                        Keyboard.Focus(textBox);
                        textBox.SelectionStart = textBox.Text.Length;//reset the carat to the end of textbox

                    }
                    else
                    {
                        e.Cancel = true;
                        Keyboard.Focus(textBox);
                        textBox.SelectionStart = textBox.Text.Length;//reset the carat to the end of textbox

                        // Typed invalid text: cancel and refocus, and show a message only once per
                        // distinct text, since CellValBeforeEdit takes the text just reported.
                        CellValAfterEdit = textBox.Text;

                        //Show message box if user tries to edit a value with wrong unit
                        if (!CellValAfterEdit.Equals(CellValBeforeEdit))
                        {
                            string message = "";
                            if (strColumnName.Equals(odColumn) || strColumnName.Equals(mbrColumn))
                            {
                                // Diameter and bend radius use a message formatted with the column
                                // name; mass uses its own message.
                                message = RTCSResource.LoadResource("CLIB_CellIncorrectUnitMessage");
                                message = string.Format(message, strColumnName);
                            }
                            else
                            {
                                 message = RTCSResource.LoadResource("CLIB_CellIncorrectMassUnitMessage");
                            }
                        CellValBeforeEdit = textBox.Text;
                        MessageBox.Show(message, RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }

                        CellValAfterEdit = "";
                    }
                }
                else
                {
                    string sResult = "";
                    string result = textBox.Text;
                    
                    // Valid diameter or bend radius text is rewritten in current-language decimal
                    // form with its unit; an empty result becomes 0 followed by the current unit
                    // text.
                    if (strColumnName.Equals(odColumn) || strColumnName.Equals(mbrColumn))
                    {
                        bool InMMValue = true;
                        FileApiUtility.convertDecimalValueWithUNITSToCurrentLanguageDecimalValue(result.ToString(), out sResult, InMMValue);
                        if (sResult.Length == 0)
                        {
                            LibraryManagerUnit manager = LibraryManagerUnit.GetLibraryManagerUnit();
                            sResult = "0" + manager.GetCurrentUnitText1();
                        }
                    }
                    else
                    {
                        decimal decimalVal;
                        // Mass text is first tried as a plain en-US number; with a unit chosen in
                        // the header combo, the number is followed by that unit's text.
                        System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-US", false);
                        int comboIndex = SetMassComboIndex;
                        String strComboMassUnitInMetric = LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnitTextForMassPerUnitLength(comboIndex);
                        if (decimal.TryParse(result.ToString(),
                                                NumberStyles.Number,
                                                provider, out decimalVal))
                        {
                            if (strComboMassUnitInMetric != "")
                                sResult = decimalVal.ToString() + strComboMassUnitInMetric;
                        }
                        else
                        {

                            // Text that is not a plain number is converted to the chosen unit, or
                            // to English decimal form when no unit is chosen.
                            if (strComboMassUnitInMetric != "")
                            {
                                sResult = FileApiUtility.convertMassStringToCurrentComboUnit(result.ToString(),
                                                                                             strComboMassUnitInMetric);
                            }
                            else
                                FileApiUtility.convertMassDecimalValueWithUNITSToEnglishLanguageDecimalValue(result.ToString(),
                                                                                                         out sResult, false);
                        }
                        // An empty result cancels the edit and turns the editor red; a usable
                        // value clears a red mark left on the cell.
                        if (sResult.Length == 0)
                        {
                            /*cancel the edit so user cannot leave while editing. */
                            e.Cancel = true;
                            Keyboard.Focus(textBox);

                            textBox.SelectionStart = textBox.Text.Length;//reset the carat to the end of textbox

                            textBox.Foreground = System.Windows.Media.Brushes.Red;
                            return;
                        }
                        else if (cell.Foreground == System.Windows.Media.Brushes.Red)
                                cell.Foreground = System.Windows.Media.Brushes.Black;
                    }
                    
                    // The normalised text replaces the typed text before the edit commits, and the
                    // invalid flag is cleared.
                    textBox.Text = sResult;
                    CableWizardData.m_IsInvalidValInDataGridCell = false;
                }
                // Reset so the next edit starts as untyped; the early returns above leave it as it
                // was.
                valChanged = false;
            }
        }
        //Event to handle wire grid cell edit event
        private void WireGrid_cellEditEvent(object sender, DataGridCellEditEndingEventArgs e)
        {
            GridcellEditEventMessageHandling(sender, e);
            // During a search the edit is also written to CableWizardData through
            // ModifyDataTableAfterEdit.
            if (m_NewGridTable != null)
            {
                ModifyDataTableAfterEdit(e);
            }

        }
        //Event to handle core grid cell edit event
        private void CoreGrid_cellEditEvent(object sender, DataGridCellEditEndingEventArgs e)
        {
            // Core edits are only checked here; no CableWizardData update follows.
            GridcellEditEventMessageHandling(sender, e);
        }
        //Event to handle cable grid cell edit event
        private void CableGrid_cellEditEvent(object sender, DataGridCellEditEndingEventArgs e)
        {
            // Same check and search-time update as WireGrid_cellEditEvent, for cable cells.
            GridcellEditEventMessageHandling(sender, e);
            if (m_NewGridTable != null)
            {
                ModifyDataTableAfterEdit(e);
            }
        }
        //Event to handle Ribcable grid cell edit event
        private void RibcableGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // Same check and search-time update as WireGrid_cellEditEvent, for ribbon-cable cells.
            GridcellEditEventMessageHandling(sender, e);
            if (m_NewGridTable != null)
            {
                ModifyDataTableAfterEdit(e);
            }
        }

        //Event triggered during preparing the celll for edit, for mass column validation
        private void Grid_PreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            // Attaches live validation to the editing TextBox of mass, outer-diameter and
            // bend-radius cells.
            String odColumn = RTCSResource.LoadResource("CLIB_Column_OuterDia");
            String mbrColumn = RTCSResource.LoadResource("CLIB_Column_MinBendRadius");

            if (e.Column.Header.Equals(odColumn) || e.Column.Header.Equals(mbrColumn) || e.Column.Header.Equals(RTCSResource.LoadResource("CLIB_Column_Mass")))
            {
                var textBox = e.Column.GetCellContent(e.Row) as TextBox;
                if (textBox != null)
                {
                    // The handler goes onto the TextBox that the column supplies for this edit.
                    textBox.TextChanged += new TextChangedEventHandler(TextBoxTextChanged);
                }
            }
        }

        //Event triggered on text box text change
        void TextBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            // Colours the editor while typing, black for acceptable text and red otherwise, and
            // records that the user typed.
            TextBox textBox = (System.Windows.Controls.TextBox)e.OriginalSource;
            if (null == textBox)
            {
                return;
            }

            DataGridCell cell = textBox.Parent as DataGridCell;
            if (null == cell)
            {
                return;
            }

            string st = "";
            Object scolumnName = cell.Column.Header;
            if (scolumnName.Equals(RTCSResource.LoadResource("CLIB_Column_OuterDia")) ||  scolumnName.Equals(RTCSResource.LoadResource("CLIB_Column_MinBendRadius")))
            {
                // Diameter and bend radius must carry a correct unit, as
                // FileApiUtility.checkUserInputForCorrectUnit decides.
                if (FileApiUtility.checkUserInputForCorrectUnit(textBox.Text))
                    textBox.Foreground = System.Windows.Media.Brushes.Black;
                else
                    textBox.Foreground = System.Windows.Media.Brushes.Red;
            }
            else if (scolumnName.Equals(RTCSResource.LoadResource("CLIB_Column_Mass")))
            {
                decimal decimalVal;
                System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-US", false);
                int comboIndex = SetMassComboIndex;
                String strComboMassUnitInMetric = LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnitTextForMassPerUnitLength(comboIndex);
                FileApiUtility.convertMassDecimalValueWithoutUNITSToUnitsIfIndexOfComboIsProvided(textBox.Text, out st);
                // Mass: a plain en-US number turns black only when a unit is chosen in the combo,
                // so a bare number without a chosen unit keeps its previous colour; otherwise
                // conversion to the chosen unit, or English conversion without a unit, decides.
                if (decimal.TryParse(textBox.Text.ToString(),
                                        NumberStyles.Number,
                                        provider, out decimalVal))
                {
                    if (strComboMassUnitInMetric != "")
                    {
                        st = decimalVal.ToString() + strComboMassUnitInMetric;
                        textBox.Foreground = System.Windows.Media.Brushes.Black;
                    }
                }
                else if (strComboMassUnitInMetric != "")
                {
                    st = FileApiUtility.convertMassStringToCurrentComboUnit(textBox.Text,
                                                                            strComboMassUnitInMetric);
                    textBox.Foreground = System.Windows.Media.Brushes.Black;
                }
                else if (FileApiUtility.convertMassDecimalValueWithUNITSToEnglishLanguageDecimalValue(textBox.Text, out st, false))
                    textBox.Foreground = System.Windows.Media.Brushes.Black;
                else
                    textBox.Foreground = System.Windows.Media.Brushes.Red;
            }
            
            // Read by GridcellEditEventMessageHandling to tell typed edits from untouched ones.
            valChanged = true;
  
        }
        

        //Event triggered when grid cell lost foucs
        private void Grid_LostFocus(object sender, RoutedEventArgs e)
        {
            //get the textbox that is selected 
            object item = e.OriginalSource;
            // Acts only when focus leaves a TextBox, identified by its ToString containing
            // TextBox.
            if (item != null && item.ToString().Contains("TextBox"))
            {
                var txtbox = (TextBox)item;
                if (txtbox != null)
                {
                    //if selected item contains red , focus it back
                    if (txtbox.Foreground == System.Windows.Media.Brushes.Red)
                    {
                        // The refocus is queued with Dispatcher.BeginInvoke, so it runs after the
                        // current focus change has finished.
                        ThreadStart backfocus = new ThreadStart(() =>
                        {
                            txtbox.Focus();
                        });
                        txtbox.SelectionStart = txtbox.Text.Length;//reset the carat to the end of textbox
                        this.Dispatcher.BeginInvoke(backfocus);
                        // Red text keeps the invalid flag set, which blocks sorting and cable
                        // selection changes.
                        CableWizardData.m_IsInvalidValInDataGridCell = true;
                    }
                    else
                    {
                        //get the currently selected column
                        DataGridColumn currentColum = (sender as DataGrid).CurrentColumn;

                        if (currentColum != null)
                        {
                            Object columName = currentColum.Header;

                            DataGridCell cell = txtbox.Parent as DataGridCell;
                            if (null == cell)
                            {
                                return;
                            }

                            //calculation for the losing focus
                            string st = txtbox.Text;

                            //check if String contains the required values 
                            if (columName.Equals(RTCSResource.LoadResource("CLIB_Column_OuterDia")) || columName.Equals(RTCSResource.LoadResource("CLIB_Column_MinBendRadius")))
                            {
                                // Diameter and bend radius are normalised as at the end of an
                                // edit: current-language form with unit, or 0 with the current
                                // unit text when nothing comes back.
                                bool InMMValue = true;
                                FileApiUtility.convertDecimalValueWithUNITSToCurrentLanguageDecimalValue(txtbox.Text, out st, InMMValue);
                                if (st.Length == 0)
                                {
                                    LibraryManagerUnit manager = LibraryManagerUnit.GetLibraryManagerUnit();
                                    st = "0" + manager.GetCurrentUnitText1();
                                }
                            }
                            else if (columName.Equals(RTCSResource.LoadResource("CLIB_Column_Mass")))
                            {
                                // Mass text is normalised to English decimal form; a failure
                                // queues a refocus, and a red mark on the cell is cleared.
                                FileApiUtility.convertMassDecimalValueWithUNITSToEnglishLanguageDecimalValue(txtbox.Text, out st , false);
                                if (st.Length == 0)
                                {
                                    ThreadStart backfocus = new ThreadStart(() =>
                                    {
                                        txtbox.Focus();

                                    });
                                    txtbox.SelectionStart = txtbox.Text.Length;//reset the carat to the end of textbox
                                    this.Dispatcher.BeginInvoke(backfocus);
                                }
                                if (cell.Foreground == System.Windows.Media.Brushes.Red)
                                    cell.Foreground = System.Windows.Media.Brushes.Black;
                            }

                            //assign text
                            txtbox.Text = st;
                            // The normalised text is written back and the invalid flag cleared.
                            CableWizardData.m_IsInvalidValInDataGridCell = false;
                        }
                    }
                }
            }
        }

        private void CableGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            // Sorting is refused while a cell holds an invalid value, so rows do not move under
            // the pending edit.
            if (CableWizardData.m_IsInvalidValInDataGridCell)
                e.Handled = true;
        }
        private void CoreGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            if (CableWizardData.m_IsInvalidValInDataGridCell)
                e.Handled = true;
        }
        private void WireGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            if (CableWizardData.m_IsInvalidValInDataGridCell)
                e.Handled = true;
        }

        /// <summary>Get the display index of thec column in the datagrid by the column name.</summary>
        /// <param name="colName">the column name</param>
        /// <param name="currentDgCtrl">the datagrid</param>
        /// <returns>index of the column</returns>
        private int GetGridColumnDisplayIndex(string colName, ref DataGrid currentDgCtrl)
        {
            // Returns the display index of the first column whose header matches colName ignoring
            // case, or -1; the display index is the visible position, which can differ from the
            // column's place in Columns.
            foreach (var column in currentDgCtrl.Columns)
            {
                if (column.Header.ToString().Equals(colName, StringComparison.CurrentCultureIgnoreCase))
                    return column.DisplayIndex;
            }
            return -1;
        }

        #region cable library search box functionality

        //Method to trigger on search box text change
        private void CableLibWizardSearchBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Filters the visible grid by the search text. The placeholder texts are ignored, so
            // UpdateSearchboxText does not start a search.
            if (CableLibWizardSearchBox.Text.ToLower() == RTCSResource.LoadResource("CWLB_Search_Wire").ToLower()
                || CableLibWizardSearchBox.Text.ToLower() == RTCSResource.LoadResource("CWLB_Search_Cable").ToLower() || CableLibWizardSearchBox.Text.ToLower() == RTCSResource.LoadResource("CWLB_Search_RibCable").ToLower())
            {
                return;
            }   

            if (m_CableGridTable != null)
            {
                // Empty text with no filter yet leaves nothing to undo.
                if (String.IsNullOrEmpty(CableLibWizardSearchBox.Text) && m_NewGridTable == null)
                {
                    return;
                }
                // Cleared so the getters return the fields set here rather than fetching from
                // CableWizardData.
                m_bIsTableDataModified = false;
                DataTable dtTemp;
                if (CableLibWizardSearchBox.Text.Length > 0)
                {
                    CableLibWizardClearTextImage.Visibility = Visibility.Visible;
                }
                else
                {
                    CableLibWizardClearTextImage.Visibility = Visibility.Hidden;
                }
                
                // First search: m_NewGridTable becomes a copy of the full table. Later searches:
                // the grid field is reset to a copy of the full rows, and m_NewGridTable is
                // filtered again.
                if (CableGrid.IsVisible)
                {
                    if (m_NewGridTable == null)
                    {
                        m_NewGridTable = new DataTable();
                        m_NewGridTable = m_CableGridTable.Copy();
                    }
                    else
                    {
                        m_CableGridTable = m_NewGridTable.Copy();
                    }
                }
                else
                    if (WireGrid.IsVisible)
                    {
                        if (m_NewGridTable == null)
                        {
                            m_NewGridTable = new DataTable();
                            m_NewGridTable = m_WireGridTable.Copy();
                        }
                        else
                        {
                            m_WireGridTable = m_NewGridTable.Copy();
                        }

                    }
                    else
                        if (RibcableGrid.IsVisible)
                        {
                            if (m_NewGridTable == null)
                            {
                                m_NewGridTable = new DataTable();
                                m_NewGridTable = m_RibcableGridTable.Copy();
                            }
                            else
                            {
                                m_RibcableGridTable = m_NewGridTable.Copy();
                            }
                        }

                List<int> rowdata = new List<int>();
                // Matching runs over the name, component name, part number and description
                // columns: a row matches when any of them contains the search text ignoring case,
                // and its number from column 0 is recorded once. Empty text keeps every row, since
                // every string contains the empty string.
                for (int t = 0; t < m_NewGridTable.Columns.Count; t++)
                {
                    if (m_NewGridTable.Columns[t].ColumnName.Equals(@RTCSResource.LoadResource("CLIB_Column_CableName")) || m_NewGridTable.Columns[t].ColumnName.Equals(@RTCSResource.LoadResource("CLIB_Column_CompName")) || m_NewGridTable.Columns[t].ColumnName.Equals(@RTCSResource.LoadResource("CLIB_Column_PartNumber")) || m_NewGridTable.Columns[t].ColumnName.Equals(@RTCSResource.LoadResource("CLIB_Column_Description")))
                    {
                        for (int children = 0; children < m_NewGridTable.Rows.Count; children++)
                        {
                            string value = "";
                            if (m_NewGridTable.Columns[t].ColumnName.Equals(@RTCSResource.LoadResource("CLIB_Column_CableName")))
                            {
                                value = m_NewGridTable.Rows[children][t].ToString();
                            }
                            else if (m_NewGridTable.Columns[t].ColumnName.Equals(@RTCSResource.LoadResource("CLIB_Column_PartNumber")))
                            {
                                value = m_NewGridTable.Rows[children][t].ToString();
                            }
                            else if (m_NewGridTable.Columns[t].ColumnName.Equals(@RTCSResource.LoadResource("CLIB_Column_Description")))
                            {
                                value = m_NewGridTable.Rows[children][t].ToString();
                            }
                            else if (m_NewGridTable.Columns[t].ColumnName.Equals(@RTCSResource.LoadResource("CLIB_Column_CompName")))
                            {
                                value = m_NewGridTable.Rows[children][t].ToString();
                            }
                            if (value.ToLower().Contains(CableLibWizardSearchBox.Text.ToLower()))
                            {
                                if (!rowdata.Contains(Convert.ToInt32(m_NewGridTable.Rows[children][0])))
                                    rowdata.Add(Convert.ToInt32(m_NewGridTable.Rows[children][0]));
                            }
                        }
                    }
                }
                // Rows whose number was not recorded are deleted from m_NewGridTable; t steps back
                // after each Delete so that, where the row leaves the collection, the row moving
                // into its slot is not skipped.
                for (int t = 0; t < m_NewGridTable.Rows.Count; t++)
                {
                    if (!rowdata.Contains(Convert.ToInt32(m_NewGridTable.Rows[t][0])))
                    {
                        m_NewGridTable.Rows[t].Delete();
                        t--;
                    }
                }
                // In the cable view the cores of the first match are shown, its number minus 1
                // giving the cable index; with no match the core grid gets an empty table.
                if (CableGrid.IsVisible)
                {
                    if (rowdata.Count>0)
	                {
		                ReLoadCoreDataGridFromDataTable(rowdata[0]-1);//this will reload the coredata.. hence get the data from m_NewGridTable
	                }
                    else
                    {
                        ReLoadCoreDataGridFromDataTable(-1);
                    }
                }
                // Swap: the grid field takes the filtered rows and m_NewGridTable the full rows,
                // so for cables m_CableGridTable ends up filtered and m_NewGridTable unfiltered;
                // ShowDataGridTableData then rebinds the grid.
                dtTemp = new DataTable();

                if (CableGrid.IsVisible)
                {
                    dtTemp = m_CableGridTable.Copy();
                    m_CableGridTable = m_NewGridTable.Copy();
                    m_NewGridTable = dtTemp.Copy();
                    ShowDataGridTableData(true, true, false, false);
                }
                else
                    if (WireGrid.IsVisible)
                    {
                        dtTemp = m_WireGridTable.Copy();
                        m_WireGridTable = m_NewGridTable.Copy();
                        m_NewGridTable = dtTemp.Copy();
                        ShowDataGridTableData(false, false, true, false);
                    }
                    else
                        if (RibcableGrid.IsVisible)
                        {
                            dtTemp = m_RibcableGridTable.Copy();
                            m_RibcableGridTable = m_NewGridTable.Copy();
                            m_NewGridTable = dtTemp.Copy();
                            ShowDataGridTableData(false, false, false, true);
                        }
            }

        }
        //Event to handle search clear 
        private void CableLibWizardClearTextImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clearing the box leaves empty text, which the search keeps as all rows; the
            // placeholder is then put back, and TextChanged ignores it.
            CableLibWizardSearchBox.Clear();
            UpdateSearchboxText();
        }
        //Event to handle search box when consumer on text box
        private void CableLibWizardSearchBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The grey foreground marks placeholder text, which is cleared and given normal black
            // styling before the user types.
            if (this.CableLibWizardSearchBox.Foreground == System.Windows.Media.Brushes.LightGray)
            {
                CableLibWizardSearchBox.Clear();
                CableLibWizardSearchBox.FontStyle = FontStyles.Normal;
                CableLibWizardSearchBox.Foreground = System.Windows.Media.Brushes.Black;
            }
            
            
        }
        //Event to handle search box consumer lost focus
        private void CableLibWizardSearchBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Leaving an empty box shows the placeholder again.
            if (CableLibWizardSearchBox.Text.Length == 0)
                UpdateSearchboxText();

        }
        #endregion

    }
}
