/*
 * Shows an editable component library table (complibGrid) and, for connectors, the pin list of the
 * selected row (PinGrid). Both grids are backed by the shared CompWizardData tables and
 * connectorDataList, and are loaded from and saved to XML or Excel files. Radio buttons and type
 * combos switch between connectors and interconnect or accessory types; each switch offers to save
 * unsaved edits, which are found by comparing the live tables with snapshot copies, then rebuilds
 * the columns and reloads the file. Pin edits are written back into the selected ConnectorData and
 * joined with commas into the connector row's summary cells. Connector indexes are a row's ID
 * minus one. UserControl_Loaded must run first, because it sets m_tablStepModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;
using MelmeTia.ComponentLibWizard.StepsModel;
using MelmeTia.Resources;
using MelmeTia.RoutingOption;
using MelmeTia.Utility;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace MelmeTia.ComponentLibWizard.Steps
{
    /// <summary>
    /// Step03.xaml 的交互逻辑
    /// </summary>
    public partial class Step03CompLibTable : System.Windows.Controls.UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Non-null only while the search box filters the component list. After each filter pass it
        /// holds the unfiltered rows, and m_complibTable holds the filtered copy shown in the grid.
        /// Row handlers switch to grid positions and to the CompWizardData overloads that take
        /// m_complibTable while it is set. OnComponentTypeSelectionChanged and
        /// connectorsRadioButton_Checked set it back to null.
        /// </summary>
        DataTable m_NewGridTable;
        /// <summary>
        /// The component rows the grid edits. Outside a search it is the same object as
        /// CompWizardData.m_complibtable.CompWizardDataTable, so grid edits land in the shared data
        /// directly; during a search it is a separate copy.
        /// </summary>
        DataTable m_complibTable;
        /// <summary>
        /// Snapshot copy of m_complibTable, taken after loads, type switches, search passes and
        /// successful XML saves. IsTableDataModified compares against it to decide whether to ask
        /// about saving.
        /// </summary>
        DataTable m_complibTableOrg;

        /// <summary>
        /// Pin rows for the connector selected in complibGrid, rebuilt from that connector's
        /// PinDataList by ReLoadPinGridFromDataTable.
        /// </summary>
        DataTable m_pinlibTable;
        /// <summary>
        /// Snapshot of the pin rows as last loaded. HandlePinTableDataModification compares the
        /// live pin rows with it to decide whether to copy edits back into connectorDataList. It is
        /// refreshed at the end of every successful ReLoadPinGridFromDataTable.
        /// </summary>
        DataTable m_pinlibTableOrg;

        /// <summary>
        /// View model taken from DataContext in UserControl_Loaded. Its wizardData.selectType picks
        /// among the three modes labelled in SaveFile_Click, and its CompFilePath receives the
        /// loaded or saved path.
        /// </summary>
        MelmeTia.ComponentLibWizard.StepsModel.Step03CompLibTableModel m_tablStepModel;
        /// <summary>
        /// Set through ref by CompWizardData.DeleteRowFromTable and UpdateModifiedRowData when a
        /// change made in the filtered view reached the shared table. It is also set directly after
        /// filtered inserts and pastes. While true, the pinlibTable getter and the type or mode
        /// handlers re-read the shared tables instead of reusing the cached ones.
        /// </summary>
        private bool m_bIsTabledataModified;
        /// <summary>
        /// While true, SaveXmlData saves under the combo index remembered from the previous
        /// selection rather than the one just chosen. When the save-before-switch prompt runs, the
        /// grid still holds the previous type's rows.
        /// </summary>
        private bool bUseLastCompSelection;
        /// <summary>
        /// ComponentType index whose rows are loaded; stored at the end of
        /// OnComponentTypeSelectionChanged.
        /// </summary>
        private int iLastComponentSelection = -1;
        /// <summary>
        /// connectorDataList index (row ID minus one) whose pins PinGrid shows, or -1.
        /// HandlePinTableDataModification writes pin edits back to this index, so it may only
        /// change after the pins of the previous selection were flushed.
        /// </summary>
        private int iLastComponentRowSelection = -1;
        /// <summary>
        /// ComponentTypeForNewLibrary index whose rows are loaded; stored at the end of
        /// OnComponentTypeForNewLibrarySelectionChanged.
        /// </summary>
        private int lastSelIndexOfNewCompType = -1;
        /// <summary>
        /// Static, so shared by every instance of this step. These are suffix counters for
        /// generated column names and default row names, and they only ever increase.
        /// </summary>
        private static int m_iColumnAddNum;
        private static int m_iRowAddNum;
        /// <summary>
        /// Number of standard pin columns (pin number, terminal, plug, seal, miscellaneous) that
        /// ReLoadPinGridFromDataTable fills for every pin. Columns past this count are user-added
        /// properties.
        /// </summary>
        private const int defaultPinListColCount = 5;
        /// <summary>
        /// Number of built-in interconnect types (Terminals, Seals, Plugs, Misc) added to the type
        /// combos. Combo items and XML root children from this index on are custom types.
        /// </summary>
        private const int defaultInterConnAccTypeCount = 4;
        /// <summary>
        /// Pin column renames: the key is the name a column had before its first rename, the value
        /// its current header. ReLoadPinGridFromDataTable maps additionalProperty names found among
        /// the values back to their keys. HandlePinTableDataModification maps table captions found
        /// among the keys forward to their values.
        /// </summary>
        private Dictionary<string, string> arrOldAndNewColNames = new Dictionary<string, string>();
        /// <summary>
        /// Last file loaded or saved in connectors mode; reused when the connectors radio is
        /// checked without an explicit path.
        /// </summary>
        private string lastUsedFilePathForComp = "";
        /// <summary>
        /// Last file loaded or saved for interconnect and accessory types; reused by the type
        /// handlers when no explicit path is given.
        /// </summary>
        private string lastUsedFilePathForOthers = "";
        /// <summary>
        /// Main window size, read on each layout pass; -1 until the first pass.
        /// </summary>
        private double mainWinHeight = -1;
        private double mainWinWidth = -1;
        /// <summary>
        /// Helper that sizes a grid through RestrictGridHeight from a row count.
        /// </summary>
        ManageTableHeights objTblHeight;
        /// <summary>
        /// Margins of the pin list label and grid. They start from the values set on the controls
        /// and are recomputed in UserControl_LayoutUpdated so both sit below complibGrid.
        /// </summary>
        Thickness marginLabelPinList;
        Thickness marginPinGrid;
        /// <summary>
        /// Singular type name of the loaded rows ("component", "Terminal", "Seal", ...);
        /// UpdateSearchTextBox picks its placeholder from it.
        /// </summary>
        private string m_strCompType;
        /// <summary>
        /// Pin cell edit tracking. PinGrid_CellEditEnding records that a value changed, in which
        /// row and in which standard column; PinGrid_CurrentCellChanged consumes the record to
        /// rebuild the connector's summary cells.
        /// </summary>
        private bool isPinListCellChanged;
        private DataRowView rowBeingEdited;
        /// <summary>
        /// Resource text of the mode whose rows are in the table, set at the end of each radio
        /// handler. It changes only after the handler's save prompt, so SaveXmlData writes the rows
        /// in the format they were loaded in.
        /// </summary>
        private string lastRadioBtnSelected = string.Empty;
        /// <summary>
        /// Trimmed cell text at the start of a pin edit; an edit that ends with the same text is
        /// ignored.
        /// </summary>
        private string pinListCellValBeforeEdit = string.Empty;
        private string columnBeingEdited = string.Empty;

        /// <summary>
        /// Builds the controls, shows the pin list, labels the Save button and leaves the add-type
        /// button disabled until text is typed. The wait cursor set here is restored at the end of
        /// UserControl_Loaded.
        /// </summary>
        public Step03CompLibTable()
        {
            InitializeComponent();
            // The grid source is assigned here only when the SOLIDWORKS UI language is German. It
            // reads the complibTable getter, which pulls the shared table.
            if (SWApiUtility.GetSwCurLanguage(0).ToLower().Equals("german"))
            {
                complibGrid.ItemsSource = complibTable.DefaultView;
            }

            btnDisplayPinList.IsChecked = true;
            SaveFile.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Save"));
            // NewInterconnectAndAccessoriesType_TextChanged enables the button once the box holds
            // non-blank text.
            AddNewInterconnectAndAccessoriesType.IsEnabled = false;

            // The designed margins are kept before any resize recomputes them.
            marginLabelPinList = LabelPinList.Margin;
            marginPinGrid = PinGrid.Margin;
            objTblHeight = new ManageTableHeights();
            // The tooltip text is a format string filled with the Add New button caption.
            NewInterconnectAndAccessoriesType.ToolTip = string.Format(RTCSResource.LoadResource("CLBW_TextBox_Tooltip_NewInterconnectAndAccessoriesType"),RTCSResource.LoadResource("Button_RouteProperties_AddNew"));

            SWApiUtility.SetWaitCursor();
        }

        /// <summary>
        /// Returns the table the grid should show. With no filter active, a never-loaded or empty
        /// table is replaced by the shared CompWizardData table, and the row-deleted handler is
        /// attached to it. During a search the filtered copy is returned unchanged.
        /// </summary>
        public DataTable complibTable
        {
            get
            {
                if (m_NewGridTable == null)
                {
                    // An empty cached table also triggers a re-read, so a table emptied by a type
                    // switch is replaced with the current shared one.
                    if (m_complibTable == null || m_complibTable.Rows.Count == 0)
                    {
                        m_complibTable = CompWizardData.m_complibtable.CompWizardDataTable;
                        m_complibTable.RowDeleted += m_complibTable_RowDeleted;
                    }
                }
                return m_complibTable;
            }
        }

        /// <summary>
        /// Pin rows for binding. They are re-read from CompWizardData when the cache is null or a
        /// filtered edit marked the data modified; the setter lets callers replace the cache.
        /// </summary>
        public DataTable pinlibTable
        {
            get
            {
                if (m_pinlibTable == null || m_bIsTabledataModified)
                {
                    m_pinlibTable = CompWizardData.m_pinlibtable.CompWizardDataTable;
                }
                return m_pinlibTable;
            }
            set
            {
                m_pinlibTable = value;
            }
        }

        /// <summary>
        /// Wraps bUseLastCompSelection. Callers set it true only around the SaveFile_Click call
        /// made from a save-before-switch prompt, and reset it right after.
        /// </summary>
        bool UseLastSelection
        {
            get
            {
                return bUseLastCompSelection;
            }
            set
            {
                bUseLastCompSelection = value;
            }
        }

        /// <summary>
        /// Opens an XML file dialog. A zero result is taken as the dialog being accepted, the
        /// convention every FileApiUtility dialog call in this class follows. After acceptance the
        /// first component row is selected.
        /// </summary>
        private void SelFile_Click(object sender, RoutedEventArgs e)
        {
            string filename,
                   filter = RTCSResource.LoadResource("CMM_ElectricalCmpLib_XmlFilter"),
                   title = RTCSResource.LoadResource("CMM_TITLE_Open");

            int result = FileApiUtility.OpenFileDialog("", "", filter, title, false, out filename);
            if (result == 0)
            {
                SelectedDataGridRow(0);
            }
        }

        /// <summary>
        /// Saves to the path shown in FilePath. The three known selectType values take the same
        /// route; any other value saves nothing, and exceptions are swallowed. Selection-change
        /// handlers call it with a null event argument, which it does not read.
        /// </summary>
        private void SaveFile_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                switch (m_tablStepModel.wizardData.selectType)
                {
                    case 0://new libarary
                        SaveSelectedFile(FilePath.Text);
                        break;
                    case 2://have exsited library
                        SaveSelectedFile(FilePath.Text);
                        break;
                    case 1: //have exsited connector library
                        SaveSelectedFile(FilePath.Text);
                        break;
                    default:
                        break;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Chooses the writer from the text after the last dot, compared case-sensitively.
        /// "parts.xlsx" goes to Excel, while "parts.XLSX" or a name without a dot falls through to
        /// XML. A path that does not exist opens Save As instead. Returns the writer's result.
        /// </summary>
        private bool SaveSelectedFile(string strFilePath)
        {
            bool bRet = false;
            if (File.Exists(strFilePath))
            {
                int dot = strFilePath.LastIndexOf('.');
                string Fileex = strFilePath.Substring(dot + 1);
                if (Fileex.Equals("xls") || Fileex.Equals("xlsx"))
                {
                    bRet = SaveExcelData(strFilePath);
                }
                else
                {
                    bRet = SaveXmlData(strFilePath);
                    // After an XML save, the routing option's component library path is updated
                    // together with the file's last write time.
                    RoutingOptionUtility.UpdateCompLibPath(strFilePath, File.GetLastWriteTime(strFilePath));
                }
            }
            else //create new file
            {
                // A path that does not exist, including empty text, goes to Save As.
                bRet = SaveAsDataToFile();
            }
            return bRet;

        }

        private void SaveAsFile_Click(object sender, RoutedEventArgs e)
        {
            SaveAsDataToFile();
        }

        /// <summary>
        /// Fills the SW document name cell of the selected component row. When
        /// SWApiUtility.IsSWConnectedOrUES(false) is false, the file name comes from a file dialog.
        /// Otherwise the current cell value is resolved into a document name and id through
        /// SWApiUtility, and the id goes into an SWDocID column, which is added first if needed.
        /// </summary>
        private void browseButton_Click(object sender, RoutedEventArgs e)
        {
            SldWorks swApp = SWApiUtility.GetSWAppObject();
            string path = "";

            if (swApp != null)
            {
                // Starting folder for the dialog: the preference string cut after its last
                // backslash, so "C:\lib\part.sldprt" becomes "C:\lib\". A string with no backslash
                // gives an empty folder, because the single segment is the whole string.
                string curOpenDocument = swApp.GetUserPreferenceStringValue((int)(swUserPreferenceStringValue_e)37);
                string[] tempPath = curOpenDocument.Split('\\');
                int lastSegmentLength = tempPath[tempPath.Length - 1].Length;
                path = curOpenDocument.Substring(0, curOpenDocument.Length - lastSegmentLength);
            }

            string filter;
            string title;
            string file;

            filter = RTCSResource.LoadResource("CLBW_SelSldDoc_Filter");
            string asmfilter = RTCSResource.LoadResource("CLBW_SelSldDocAsm_Filter");
            filter = filter + "|" + asmfilter;
            title = RTCSResource.LoadResource("CMM_TITLE_Open");
            if (!SWApiUtility.IsSWConnectedOrUES(false))
            {
                int result = FileApiUtility.OpenFileDialog("", path, filter, title, false, out file);
                if (result == 0)
                {
                    // Only the part after the last backslash is stored: "C:\lib\part.sldprt"
                    // stores "part.sldprt".
                    int index = file.LastIndexOf('\\');
                    string fileName = file.Substring(index + 1);
                    int selectedRowIdx = -1;
                    // The row index is the ID in column 0 minus one. No selection, a non-row item
                    // or a non-numeric ID throws; the exception is swallowed and leaves -1, so
                    // nothing is written.
                    try
                    {
                        object item = ((DataRowView)complibGrid.SelectedItem).Row.ItemArray[0];
                        if (item != null)
                        {
                            selectedRowIdx = Convert.ToInt32(item) - 1;
                        }
                    }
                    catch { }
                    // Nothing is written if the table has no SW document name column.
                    int swNameIdx = CompWizardData.m_complibtable.GetSWDocNameColumnIndex();
                    if (selectedRowIdx != -1 && swNameIdx != -1)
                        CompWizardData.m_complibtable.EditTableOneCellValue(fileName, selectedRowIdx, swNameIdx);
                }
            }
            else
            {
                // When no SOLIDWORKS application object is available, a message is shown and the
                // cell is left as it is.
                if (SWApiUtility.GetSWAppObject() == null)
                {
                    string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    MessageBoxResult result = System.Windows.MessageBox.Show(RTCSResource.CMM_3dX_RUNSOLID_ERROR, caption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                int selectedRowIdx = -1;
                try
                {
                    object item = ((DataRowView)complibGrid.SelectedItem).Row.ItemArray[0];
                    if (item != null)
                    {
                        selectedRowIdx = Convert.ToInt32(item) - 1;
                    }
                }
                catch { }
                int swDocNameIdx = CompWizardData.m_complibtable.GetSWDocNameColumnIndex();
                if (selectedRowIdx != -1 && swDocNameIdx != -1)
                {
                    // The current cell value is read from m_complibTable at the row's ID minus one
                    // and resolved into a document name and id. An empty name leaves the row
                    // unchanged.
                    string fileName = m_complibTable.Rows[selectedRowIdx][swDocNameIdx].ToString();
                    string swDocName = "", swDocId = "";
                    SWApiUtility.GetFileNameAndDocID(fileName, out swDocName, out swDocId);
                    if (swDocName.Length > 0)
                    {
                        CompWizardData.m_complibtable.EditTableOneCellValue(swDocName, selectedRowIdx, swDocNameIdx);
                        // The id is stored only when one was returned.
                        if (swDocId.Length > 0)
                        {
                            string migratedAdn;
                            RoutingOptionUtility.GetRoutingCompLibPath(out migratedAdn);
                            {
                                // If the table lacks an SWDocID column, one is appended after the
                                // last existing column and given an empty value in every row. A
                                // hidden grid column is inserted for it, and only then is the id
                                // written, since the cell write needs the column to exist.
                                int iSWDocIDColumnIndex = CompWizardData.m_complibtable.GetSpecifiedColumnIndex("SWDocID");
                                if (-1 != iSWDocIDColumnIndex)
                                {
                                    CompWizardData.m_complibtable.EditTableOneCellValue(swDocId, selectedRowIdx, iSWDocIDColumnIndex);
                                }
                                else
                                {
                                    List<string> arrOriginalColNames = new List<string>();
                                    CompWizardData.m_complibtable.GetAllColumnNames(out arrOriginalColNames);
                                    int iLastColumnIndex = arrOriginalColNames.Count();
                                    CompWizardData.m_complibtable.AddOneColumnName("SWDocID", iLastColumnIndex);
                                    CompWizardData.m_complibtable.InitNewColumnRowValue("SWDocID", iLastColumnIndex, "");
                                    InsertDataGridColumn(complibGrid, AddColumnType.TextBox, iLastColumnIndex, "SWDocID", "SWDocID", 0, true, Visibility.Hidden);
                                    CompWizardData.m_complibtable.EditTableOneCellValue(swDocId, selectedRowIdx, iLastColumnIndex);
                                }
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Runs once the view model is the DataContext. It stores the model and registers this
        /// control on it, builds the grid columns and sets up the type combos for the mode. It then
        /// selects the first row and snapshots the loaded tables. Most other handlers read
        /// m_tablStepModel and so expect this to have run.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

            m_tablStepModel = (Step03CompLibTableModel)DataContext;
            if (m_tablStepModel != null)
            {
                m_tablStepModel.Step03CompLibControl = this;
                EnableButton();
            }
            this.InitTableDataGridColumn();

            // Existing library: the type combo is shown with the four built-in types. Custom types
            // read from the routing option's interconnects library file follow them.
            if (m_tablStepModel.wizardData.selectType == 2)
            {
                ComponentType.Visibility = Visibility.Visible;
                ComponentTypeForNewLibrary.Visibility = Visibility.Hidden;
                FilePath.IsEnabled = true;
                BrowseCompFile.IsEnabled = true;
                ComponentType.Items.Add("Terminals");
                ComponentType.Items.Add("Seals");
                ComponentType.Items.Add("Plugs");
                ComponentType.Items.Add("Misc");

                string filePath;
                // Custom types come after the four built-in items, so combo indexes from 4 on
                // refer to them.
                RoutingOptionUtility.GetRoutingInterconnectsLibPath(out filePath);

                AddOtherComponentTypesToComboBoxItems(filePath);

                // Cleared before the index is set, so a save prompted by the resulting selection
                // change uses the current combo index.
                UseLastSelection = false;
                this.ComponentType.SelectedIndex = 0;

            }
            else if (m_tablStepModel.wizardData.selectType == 1)
            {
                // Existing connector library: type selection and type adding are hidden, the
                // interconnect radio is disabled and the path cannot be changed.
                ComponentType.Visibility = Visibility.Hidden;
                ComponentTypeForNewLibrary.Visibility = Visibility.Hidden;
                LabelNewInterconnectAndAccessoriesType.Visibility = Visibility.Hidden;
                NewInterconnectAndAccessoriesType.Visibility = Visibility.Hidden;
                AddNewInterconnectAndAccessoriesType.Visibility = Visibility.Hidden;
                interConnRadioButton.IsEnabled = false;
                BrowseCompFile.IsEnabled = false;
                FilePath.IsEnabled = false;
            }
            else
            {
                // New library: the new-library combo is used with only the built-in types, and the
                // first one is selected; the path comes from earlier saves.
                ComponentType.Visibility = Visibility.Hidden;
                ComponentTypeForNewLibrary.Visibility = Visibility.Visible;
                FilePath.IsEnabled = false;
                BrowseCompFile.IsEnabled = false;
                ComponentTypeForNewLibrary.Items.Add("Terminals");
                ComponentTypeForNewLibrary.Items.Add("Seals");
                ComponentTypeForNewLibrary.Items.Add("Plugs");
                ComponentTypeForNewLibrary.Items.Add("Misc");
                ComponentTypeForNewLibrary.SelectedIndex = 0;
            }
            // Connectors mode is the starting mode.
            this.connectorsRadioButton.IsChecked = true;
            this.interConnRadioButton.IsChecked = false;
            this.SelectedDataGridRow(0);
            this.InitUnitText();

            // Snapshots are taken only the first time. Copy gives an independent table, so later
            // grid edits show up as differences in IsTableDataModified.
            if (m_complibTableOrg == null && m_complibTable != null)
            {
                m_complibTableOrg = new DataTable();
                m_complibTableOrg = m_complibTable.Copy();
            }
            if (m_pinlibTableOrg == null && m_pinlibTable != null)
            {
                m_pinlibTableOrg = new DataTable();
                m_pinlibTableOrg = m_pinlibTable.Copy();
            }
            // With no component rows the search box is hidden.
            if (m_complibTable.Rows.Count == 0)
            {
                ComponentLibWizardSearchBoxBorder.Visibility = Visibility.Hidden;
            }

            // Restores the cursor set to waiting in the constructor.
            SWApiUtility.SetNormalCursor();
        }


        /// <summary>
        /// Any row removal from the cached table renumbers the shared rows through
        /// DataTableRowDeletedNotify and refreshes the grid.
        /// </summary>
        private void m_complibTable_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            ResetDataGridRowIndex();
        }

        /// <summary>
        /// A row whose ID cell (column 0) cannot be read as an integer, such as an empty or DBNull
        /// ID, does not enter edit. A new row is appended with AddOneNewRowForGrid, the edit is
        /// cancelled and the new row is selected instead. Rows with a numeric ID edit normally.
        /// </summary>
        private void complibGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            int iNewRowIndex = -1;
            try
            {
                DataGridRow row = e.Row;
                if (row != null)
                {
                    object selItem = null;
                    selItem = ((DataRowView)row.Item).Row.ItemArray[0];
                    if (selItem != null)
                    {
                        try
                        {
                            Convert.ToInt32(selItem);
                        }
                        catch
                        {
                            AddOneNewRowForGrid(out iNewRowIndex);
                        }
                    }
                }
            }
            catch { }
            if (iNewRowIndex != -1)
            {
                e.Cancel = true;
                SelectedDataGridRow(iNewRowIndex);
            }
        }

        /// <summary>
        /// Shows the pins of the newly selected component. The ID of the first selected cell's row,
        /// minus one, indexes connectorDataList, so ID 3 shows connector 2.
        /// ReLoadPinGridFromDataTable runs before iLastComponentRowSelection changes, so pending
        /// pin edits are first written to the connector shown before.
        /// </summary>
        private void ComplibGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                DataTable temp = new DataTable();
                object rowId = null;
                if (complibGrid.SelectedCells.Count > 0)
                {
                    DataGridCellInfo info = complibGrid.SelectedCells[0];
                    object selItem = info.Item;
                    // Comparing the item's type name skips items that are not a DataRowView, such
                    // as the grid's new-item placeholder.
                    if (selItem.ToString() == "System.Data.DataRowView")
                    {
                        rowId = ((DataRowView)selItem).Row.ItemArray[0];
                    }
                }

                if (rowId != null)
                {
                    int nIndex = Convert.ToInt32(rowId) - 1;
                    ReLoadPinGridFromDataTable(nIndex);
                    iLastComponentRowSelection = nIndex;
                }
                else
                {
                    // No data row selected: the pin table is emptied and no connector is tracked.
                    ReLoadPinGridFromDataTable(-1);
                    iLastComponentRowSelection = -1;
                }
                // Selecting the first pin and making its first cell current gives keyboard
                // navigation a starting point in PinGrid.
                if (PinGrid.Items.Count > 0)
                {
                    PinGrid.SelectedIndex = 0;
                    PinGrid.CurrentCell = new DataGridCellInfo(PinGrid.Items[0], PinGrid.Columns[0]);
                }

            }
            catch { }
        }

        /// <summary>
        /// Refills the pin table from connectorDataList[iCompGridRowIndex]; -1 empties it. In new
        /// and existing library modes it first flushes edits of the previous connector through
        /// HandlePinTableDataModification. If connectorDataList is empty, the pin table is left as
        /// it is. Returns false on an exception, in which case the pin snapshot is not refreshed.
        /// </summary>
        private bool ReLoadPinGridFromDataTable(int iCompGridRowIndex)
        {
            try
            {
                if (m_pinlibTableOrg != null)
                {
                    // Pin edits are written back only in new and existing library modes; in
                    // existing connector library mode they are not copied when the selection
                    // moves.
                    if (m_tablStepModel.wizardData.selectType == 2 || m_tablStepModel.wizardData.selectType == 0)
                    {
                        HandlePinTableDataModification();
                    }
                }
                if (CompWizardData.m_complibtable.connectorDataList.Count != 0)
                {
                    ConnectorData connectorData = null;
                    // With -1 no connector is chosen and the rows are only cleared.
                    if (iCompGridRowIndex != -1)
                        connectorData = CompWizardData.m_complibtable.connectorDataList[iCompGridRowIndex];
                    // Rows are cleared before the new connector's pins are inserted by position.
                    CompWizardData.m_pinlibtable.ClearAllRows();
                    if (connectorData != null)
                    {
                        // Each pin becomes one row keyed by the five standard column names, in the
                        // order pin number, terminal, plug, seal, miscellaneous.
                        // HandlePinTableDataModification reads rows beyond the existing pins by
                        // column position 1 to 4 in that order.
                        for (int i = 0; i < connectorData.PinDataList.Count; i++)
                        {
                            int iCurrentColCount = CompWizardData.m_pinlibtable.GetColumnCount();
                            Dictionary<string, string> dicRowData = new Dictionary<string, string>();
                            dicRowData.Add(RTCSResource.LoadResource("CMM_String_PinNumber"), connectorData.PinDataList[i].pinID);
                            dicRowData.Add(RTCSResource.LoadResource("CLIB_Column_Terminal"), connectorData.PinDataList[i].terminalName);
                            dicRowData.Add(RTCSResource.LoadResource("CLIB_Column_Plug"), connectorData.PinDataList[i].plugName);
                            dicRowData.Add(RTCSResource.LoadResource("CLIB_Column_Seal"), connectorData.PinDataList[i].sealName);
                            dicRowData.Add(RTCSResource.LoadResource("CMM_String_Miscellaneous"), connectorData.PinDataList[i].miscName);
                            List<string> arrRemainingColsNames = new List<string>();
                            // Extra values are looked up only when the table has more than the
                            // five standard columns.
                            if (iCurrentColCount - defaultPinListColCount > 0)
                            {
                                var temp = new Dictionary<string, string>(connectorData.PinDataList[i].additionalProperty);
                                var keys = new List<string>(connectorData.PinDataList[i].additionalProperty.Keys);
                                if (temp != null && temp.Count > 0)
                                {
                                    KeyValuePair<string, string> newColNameAndVal = new KeyValuePair<string, string>("", "");
                                    foreach (KeyValuePair<string, string> entry in temp)
                                    {
                                        // An additionalProperty name that is the current name of a
                                        // renamed column is stored under the column's original
                                        // name. With column "A" renamed to "B", a pin property "B"
                                        // = "red" fills cell "A" with "red". Other names are used
                                        // as they are.
                                        if(arrOldAndNewColNames.ContainsValue(entry.Key))
                                        {
                                            foreach (KeyValuePair<string, string> col in arrOldAndNewColNames)
                                            {
                                                if (entry.Key.Equals(col.Value))
                                                {
                                                    string val = entry.Value;
                                                    newColNameAndVal = new KeyValuePair<string, string>(col.Key, val);
                                                    break;
                                                }
                                            }
                                            // An empty key means no rename entry matched, and the
                                            // value is dropped.
                                            if (!newColNameAndVal.Key.Equals(""))
                                            {
                                                dicRowData.Add(newColNameAndVal.Key, newColNameAndVal.Value);
                                            }
                                        }
                                        else
                                        {
                                            dicRowData.Add(entry.Key, entry.Value);
                                        }
                                    }
                                }
                                else
                                {
                                    // A pin with no additional properties gets the add-row default
                                    // text in every extra column.
                                    arrRemainingColsNames = CompWizardData.m_pinlibtable.GetPinListTableAdditionalColumns();
                                    if (arrRemainingColsNames != null)
                                    {
                                        foreach (string col in arrRemainingColsNames)
                                        {
                                            dicRowData.Add(col, RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                                        }
                                    }
                                }



                            }
                            CompWizardData.m_pinlibtable.InsertOneRowData(i, dicRowData);
                        }
                        // Blocks the UI thread for 100 ms after the rows are inserted.
                        System.Threading.Thread.Sleep(100);
                    }
                }
                // New baseline for the next change check: what was just loaded counts as
                // unmodified.
                m_pinlibTableOrg = m_pinlibTable.Copy();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Copies edits made in PinGrid back into the ConnectorData at iLastComponentRowSelection.
        /// It also rewrites that connector row's comma-joined pin, terminal, plug, seal and
        /// miscellaneous cells. Nothing is copied unless the pin table differs from
        /// m_pinlibTableOrg. It returns false on every path.
        /// </summary>
        private bool HandlePinTableDataModification()
        {
            try
            {
                bool isTableModified = false;
                // A changed column or row count counts as a modification without comparing cells.
                if (m_pinlibTable.Columns.Count != m_pinlibTableOrg.Columns.Count
                    || m_pinlibTable.Rows.Count != m_pinlibTableOrg.Rows.Count)
                {
                    isTableModified = true;
                }
                List<CompLibXmlInterface.InterconnectsRow> arrPinTableRowData = new List<CompLibXmlInterface.InterconnectsRow>();
                // Each row becomes parallel name and value lists. Captions found as keys in
                // arrOldAndNewColNames are replaced by the renamed header, so the lists use
                // current names.
                foreach (DataRow row in m_pinlibTable.Rows)
                {
                    CompLibXmlInterface.InterconnectsRow pinData = new CompLibXmlInterface.InterconnectsRow();
                    foreach (DataColumn column in m_pinlibTable.Columns)
                    {
                        bool found = false;
                        if (arrOldAndNewColNames != null && arrOldAndNewColNames.Count > 0)
                        {

                            foreach (KeyValuePair<string, string> col in arrOldAndNewColNames)
                            {
                                if (col.Key.Equals(column.Caption))
                                {
                                    pinData.m_arrColumnName.Add(col.Value);
                                    pinData.m_arrColumnValue.Add(row[column].ToString());
                                    found = true;
                                }
                            }

                            if (!found)
                            {
                                pinData.m_arrColumnName.Add(column.Caption);
                                pinData.m_arrColumnValue.Add(row[column].ToString());
                            }
                        }
                        else
                        {
                            pinData.m_arrColumnName.Add(column.Caption);
                            pinData.m_arrColumnValue.Add(row[column].ToString());
                        }

                    }
                    arrPinTableRowData.Add(pinData);
                }
                // Same-shaped tables are compared cell by cell against the snapshot with
                // case-insensitive String.Compare, so changing only letter case, e.g. "t1" to
                // "T1", is not treated as a modification. A renamed caption differs from the
                // snapshot's caption and marks the table modified.
                if (!isTableModified)
                {
                    int iLineIndex = 0;
                    foreach (DataRow row in m_pinlibTableOrg.Rows)
                    {
                        CompLibXmlInterface.InterconnectsRow pinData = arrPinTableRowData[iLineIndex];
                        int iColumnIndex = 0;

                        foreach (DataColumn column in m_pinlibTableOrg.Columns)
                        {
                            string colName = column.Caption;
                            string val = row[column].ToString();
                            if (String.Compare(colName, pinData.m_arrColumnName[iColumnIndex], true) != 0)
                            {
                                isTableModified = true;
                            }
                            if (String.Compare(val, pinData.m_arrColumnValue[iColumnIndex], true) != 0)
                            {
                                isTableModified = true;
                            }
                            if (isTableModified)
                                break;
                            iColumnIndex++;
                        }
                        if (isTableModified)
                            break;
                        iLineIndex++;
                    }
                }
                string terminalVal = string.Empty, plugVal = string.Empty, sealVal = string.Empty, miscVal = string.Empty, pinVal = string.Empty;
                if (isTableModified)
                {
                    // With no connector tracked (-1), or an empty connector list, the edits are
                    // not copied anywhere.
                    if (-1 != iLastComponentRowSelection)
                    {
                        if (CompWizardData.m_complibtable.connectorDataList.Count() > 0)
                        {
                            ConnectorData connectorData = CompWizardData.m_complibtable.connectorDataList[iLastComponentRowSelection];
                            {
                                for (int i = 0; i < arrPinTableRowData.Count; i++)
                                {

                                    CompLibXmlInterface.InterconnectsRow pinData = arrPinTableRowData[i];
                                    // For rows that already have a PinData, each field is updated
                                    // from the column whose name matches the standard resource
                                    // name. The field is then added to its comma list.
                                    if (connectorData.PinDataList.Count > i)
                                    {
                                        PinData connDataPinData = connectorData.PinDataList[i];
                                        for (int j = 0; j < pinData.m_arrColumnName.Count(); j++)
                                        {
                                            // The standard columns are matched by the same
                                            // resource names that ReLoadPinGridFromDataTable uses.
                                            if (pinData.m_arrColumnName[j].Equals(RTCSResource.LoadResource("CLIB_Column_Terminal")))
                                            {
                                                if (connDataPinData.terminalName != pinData.m_arrColumnValue[j])
                                                {
                                                    connDataPinData.terminalName = pinData.m_arrColumnValue[j];

                                                }
                                            }
                                        }
                                        {
                                            if (i == 0)
                                            {
                                                // The first pin starts the list. Every later value,
                                                // blank or not, follows a comma, which keeps
                                                // positions aligned with the pins.
                                                if (i != 0 && connDataPinData.terminalName == string.Empty)
                                                {
                                                    terminalVal = ",";
                                                }
                                                else
                                                {
                                                    terminalVal = connDataPinData.terminalName;
                                                }
                                            }
                                            else
                                            {
                                                // Terminals "T1", "" and "T3" give "T1,,T3", one
                                                // slot per pin.
                                                terminalVal = terminalVal + "," + connDataPinData.terminalName;
                                            }

                                        }
                                        for (int j = 0; j < pinData.m_arrColumnName.Count(); j++)
                                        {
                                            if (pinData.m_arrColumnName[j].Equals(RTCSResource.LoadResource("CLIB_Column_Plug")))
                                            {
                                                if (connDataPinData.plugName != pinData.m_arrColumnValue[j])
                                                {
                                                    connDataPinData.plugName = pinData.m_arrColumnValue[j];

                                                }
                                            }
                                        }
                                        {
                                            // Plug names are joined the same way as terminals.
                                            if (i == 0)
                                            {
                                                if (i != 0 && connDataPinData.plugName == string.Empty)
                                                {
                                                    plugVal = ",";
                                                }
                                                else
                                                {
                                                    plugVal = connDataPinData.plugName;
                                                }
                                            }
                                            else
                                            {
                                                plugVal = plugVal + "," + connDataPinData.plugName;
                                            }

                                        }
                                        for (int j = 0; j < pinData.m_arrColumnName.Count(); j++)
                                        {
                                            if (pinData.m_arrColumnName[j].Equals(RTCSResource.LoadResource("CLIB_Column_Seal")))
                                            {
                                                if (connDataPinData.sealName != pinData.m_arrColumnValue[j])
                                                {
                                                    connDataPinData.sealName = pinData.m_arrColumnValue[j];

                                                }
                                            }
                                        }
                                        {
                                            // Seal names are joined the same way as terminals.
                                            if (i == 0)
                                            {
                                                if (i != 0 && connDataPinData.sealName == string.Empty)
                                                {
                                                    sealVal = ",";
                                                }
                                                else
                                                {
                                                    sealVal = connDataPinData.sealName;
                                                }
                                            }
                                            else
                                            {
                                                sealVal = sealVal + "," + connDataPinData.sealName;
                                            }

                                        }
                                        for (int j = 0; j < pinData.m_arrColumnName.Count(); j++)
                                        {
                                            if (pinData.m_arrColumnName[j].Equals(RTCSResource.LoadResource("CMM_String_Miscellaneous")))
                                            {
                                                if (connDataPinData.miscName != pinData.m_arrColumnValue[j])
                                                {
                                                    connDataPinData.miscName = pinData.m_arrColumnValue[j];

                                                }
                                            }
                                        }
                                        {
                                            // Miscellaneous names are joined the same way as
                                            // terminals.
                                            if (i == 0)
                                            {
                                                if (i != 0 && connDataPinData.miscName == string.Empty)
                                                {
                                                    miscVal = ",";
                                                }
                                                else
                                                {
                                                    miscVal = connDataPinData.miscName;
                                                }
                                            }
                                            else
                                            {
                                                miscVal = miscVal + "," + connDataPinData.miscName;
                                            }

                                        }
                                        for (int j = 0; j < pinData.m_arrColumnName.Count(); j++)
                                        {
                                            if (pinData.m_arrColumnName[j].Equals(RTCSResource.LoadResource("CMM_String_PinNumber")))
                                            {
                                                if (connDataPinData.pinID != pinData.m_arrColumnValue[j])
                                                {
                                                    connDataPinData.pinID = pinData.m_arrColumnValue[j];

                                                }
                                            }
                                        }
                                        {
                                            // Pin numbers are joined the same way, giving e.g.
                                            // "1,2,3".
                                            if (i == 0)
                                            {
                                                if (i != 0 && connDataPinData.pinID == string.Empty)
                                                {
                                                    pinVal = ",";
                                                }
                                                else
                                                {
                                                    pinVal = connDataPinData.pinID;
                                                }
                                            }
                                            else
                                            {
                                                pinVal = pinVal + "," + connDataPinData.pinID;
                                            }
                                        }

                                        // Additional columns are written back only when the first
                                        // row has more than five columns. Each value goes into the
                                        // pin's additionalProperty under the current column name;
                                        // the Dictionary indexer adds or replaces the entry.
                                        List<string> arrCurAddColNames = new List<string>();
                                        if(arrPinTableRowData.Count>0)
                                        {
                                            if(arrPinTableRowData[0].m_arrColumnName.Count>defaultPinListColCount)
                                            {
                                                arrCurAddColNames =CompWizardData.m_pinlibtable.GetPinListTableAdditionalColumns();
                                            }
                                        }

                                        if (arrCurAddColNames != null && arrCurAddColNames.Count>0)
                                        {
                                            foreach (string colname in arrCurAddColNames)
                                            {
                                                for (int j = 0; j < arrPinTableRowData[i].m_arrColumnName.Count; j++)
                                                {
                                                    if (colname.Equals(arrPinTableRowData[i].m_arrColumnName[j]))
                                                    {
                                                        string val = arrPinTableRowData[i].m_arrColumnValue[j];
                                                        CompWizardData.m_complibtable.connectorDataList[iLastComponentRowSelection].PinDataList[i].additionalProperty[arrPinTableRowData[i].m_arrColumnName[j]] = val;
                                                        break;
                                                    }
                                                }
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // Rows beyond the connector's existing pins become new
                                        // PinData appended to its list. The pin number is the row
                                        // position plus one whatever the cell holds, so the fourth
                                        // row gets "4". The other fields are read by position 1 to
                                        // 4.
                                        PinData pinDataList = new PinData();
                                        pinDataList.pinID = (i + 1).ToString();
                                        pinDataList.terminalName = pinData.m_arrColumnValue[1];
                                        {
                                            if (i == 0)
                                            {
                                                terminalVal = pinDataList.terminalName;
                                            }
                                            else
                                            {
                                                terminalVal = terminalVal + "," + pinDataList.terminalName;
                                            }
                                        }
                                        pinDataList.plugName = pinData.m_arrColumnValue[2];
                                        {
                                            if (i == 0)
                                            {
                                                plugVal = pinDataList.plugName;
                                            }
                                            else
                                            {
                                                plugVal = plugVal + "," + pinDataList.plugName;
                                            }
                                        }
                                        pinDataList.sealName = pinData.m_arrColumnValue[3];
                                        {
                                            if (i == 0)
                                            {
                                                sealVal = pinDataList.sealName;
                                            }
                                            else
                                            {
                                                sealVal = sealVal + "," + pinDataList.sealName;
                                            }
                                        }
                                        pinDataList.miscName = pinData.m_arrColumnValue[4];
                                        {
                                            if (i == 0)
                                            {
                                                miscVal = pinDataList.miscName;
                                            }
                                            else
                                            {
                                                miscVal = miscVal + "," + pinDataList.miscName;
                                            }
                                        }

                                        // Here an empty list, not the row index, decides whether a
                                        // comma is needed.
                                        if (pinVal == string.Empty)
                                        {
                                            pinVal = pinDataList.pinID;
                                        }
                                        else
                                        {
                                            pinVal = pinVal + "," + pinDataList.pinID;
                                        }

                                        connectorData.PinDataList.Add(pinDataList);
                                    }

                                }

                                // Locates the connector table's summary columns by their resource
                                // names; a missing column stays -1.
                                int pinColumnIndex = -1, terminalColumnIndex = -1, plugColumnIndex = -1, sealColumnIndex = -1, miscColumnIndex = -1;

                                string pinsColumnName = RTCSResource.LoadResource("CLIB_Column_Pins");
                                string terminalsColumnName = RTCSResource.LoadResource("CLIB_Column_Terminals");
                                string plugsColumnName = RTCSResource.LoadResource("CLIB_Column_Pins_Plugs");
                                string sealsColumnName = RTCSResource.LoadResource("CLIB_Column_Pins_Seals");
                                string miscsColumnName = RTCSResource.LoadResource("CLIB_Column_Pins_Miscs");

                                // A detached NewRow stands in only when the component table is
                                // empty; otherwise the row at iLastComponentRowSelection is
                                // edited.
                                DataRow editRow = m_complibTable.NewRow();
                                if (m_complibTable.Rows.Count > 0)
                                    editRow = m_complibTable.Rows[iLastComponentRowSelection];

                                for (int i = 0; i < m_complibTable.Columns.Count; i++)
                                {
                                    if (m_complibTable.Columns[i].ColumnName == terminalsColumnName)
                                    {
                                        terminalColumnIndex = i;
                                    }
                                    else if (m_complibTable.Columns[i].ColumnName == pinsColumnName)
                                    {
                                        pinColumnIndex = i;
                                    }
                                    else if (m_complibTable.Columns[i].ColumnName == plugsColumnName)
                                    {
                                        plugColumnIndex = i;
                                    }
                                    else if (m_complibTable.Columns[i].ColumnName == sealsColumnName)
                                    {
                                        sealColumnIndex = i;
                                    }
                                    else if (m_complibTable.Columns[i].ColumnName == miscsColumnName)
                                    {
                                        miscColumnIndex = i;
                                    }
                                }

                                // A list is written only if its length exceeds the pin count minus
                                // one. With 3 pins, "1,2,3" (length 5, more than 2) is written.
                                // Three blank terminals give ",," (length 2, not more than 2), so
                                // the terminal cell is set to an empty string instead.
                                if (-1 != pinColumnIndex && pinVal.Length > connectorData.PinDataList.Count - 1)
                                {
                                    editRow[pinColumnIndex] = pinVal;
                                }
                                if (-1 != terminalColumnIndex && terminalVal.Length > connectorData.PinDataList.Count - 1)
                                {
                                    editRow[terminalColumnIndex] = terminalVal;
                                }
                                else
                                {
                                    editRow[terminalColumnIndex] = string.Empty;
                                }

                                if (-1 != plugColumnIndex && plugVal.Length > connectorData.PinDataList.Count - 1)
                                {
                                    editRow[plugColumnIndex] = plugVal;
                                }
                                else
                                {
                                    editRow[plugColumnIndex] = string.Empty;
                                }
                                if (-1 != sealColumnIndex && sealVal.Length > connectorData.PinDataList.Count - 1)
                                {
                                    editRow[sealColumnIndex] = sealVal;
                                }
                                else
                                {
                                    editRow[sealColumnIndex] = string.Empty;
                                }
                                if (-1 != miscColumnIndex && miscVal.Length > connectorData.PinDataList.Count - 1)
                                {
                                    editRow[miscColumnIndex] = miscVal;
                                }
                                else
                                {
                                    editRow[miscColumnIndex] = string.Empty;
                                }

                            }

                        }
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Inserts a new column to the left of the column whose header opened the context menu. The
        /// menu is found by walking up from the clicked item, and its PlacementTarget gives the
        /// header. A second walk from the header finds the DataGrid, whose Name picks the pin table
        /// or the component table.
        /// </summary>
        private void menuleft_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SWApiUtility.SetWaitCursor();
                DependencyObject obj = (DependencyObject)e.OriginalSource;
                while (obj != null && !(obj is ContextMenu))
                {
                    obj = VisualTreeHelper.GetParent(obj);
                }
                if (obj != null)
                {
                    ContextMenu cm = (ContextMenu)obj;
                    if (cm.PlacementTarget is DataGridColumnHeader)
                    {
                        DataGridColumnHeader header = cm.PlacementTarget as DataGridColumnHeader;
                        string strCurCoHeaderDisName = header.Column.Header.ToString();

                        int iAddDisplayIndex = -1;
                        string strNewColHeader = "";

                        obj = (DependencyObject)header;
                        while (obj != null && !(obj is DataGrid))
                        {
                            obj = VisualTreeHelper.GetParent(obj);
                        }
                        DataGrid currentDgCtrl = (DataGrid)obj;

                        if (currentDgCtrl == null)
                            return;

                        if (currentDgCtrl.Name == "PinGrid")
                        {
                            // The new column takes the clicked column's DisplayIndex, which pushes
                            // the clicked column one place right.
                            iAddDisplayIndex = GetGridColumnDisplayIndex(strCurCoHeaderDisName, ref currentDgCtrl);
                            if (-1 != iAddDisplayIndex)
                            {
                                m_iColumnAddNum++;
                                // The name is the add-column resource text plus the static
                                // counter, with spaces turned into hyphens; a text "A B" with
                                // counter 3 gives "A-B3".
                                strNewColHeader = RTCSResource.LoadResource("CMM_AddColumn_NewName") + m_iColumnAddNum;
                                if (strNewColHeader.Contains(' '))
                                {
                                    strNewColHeader = strNewColHeader.Replace(' ', '-');
                                }
                                List<string> arrOriginalColNames = null;
                                CompWizardData.m_pinlibtable.GetAllColumnNames(out arrOriginalColNames);
                                if (arrOriginalColNames != null)
                                {

                                    // Bumps the counter until the name is unused. With n existing
                                    // names the loop checks n candidates; if all of them collide
                                    // they are exactly the n names, so the next candidate is free.
                                    // With names "X1" and "X2" and the counter at 1, "X1" and "X2"
                                    // clash and "X3" is used.
                                    for (int i = 0; i < arrOriginalColNames.Count; i++)
                                    {
                                        if (!arrOriginalColNames.Contains(strNewColHeader))
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            m_iColumnAddNum++;
                                            strNewColHeader = RTCSResource.LoadResource("CMM_AddColumn_NewName") + m_iColumnAddNum;
                                            if (strNewColHeader.Contains(' '))
                                            {
                                                strNewColHeader = strNewColHeader.Replace(' ', '-');
                                            }
                                        }
                                    }

                                    // The column is added to the shared name list and filled with
                                    // the default text in every row before the grid column is
                                    // bound to it by name.
                                    CompWizardData.m_pinlibtable.AddOneColumnName(strNewColHeader, iAddDisplayIndex);
                                    CompWizardData.m_pinlibtable.InitNewColumnRowValue(strNewColHeader, iAddDisplayIndex, RTCSResource.LoadResource("CMM_AddRow_NewValue"));

                                    InsertDataGridColumn(PinGrid, AddColumnType.TextBox, iAddDisplayIndex, strNewColHeader, strNewColHeader, 150, false, Visibility.Visible);
                                    // Every pin of every connector, not only the one shown, gets
                                    // the new property, so ReLoadPinGridFromDataTable finds a
                                    // value for the column when another connector is selected.
                                    for (int i = 0; i < CompWizardData.m_complibtable.connectorDataList.Count; i++)
                                    {
                                        for (int j = 0; j < CompWizardData.m_complibtable.connectorDataList[i].PinDataList.Count; j++)
                                        {
                                            if (!CompWizardData.m_complibtable.connectorDataList[i].PinDataList[j].additionalProperty.ContainsKey(strNewColHeader))
                                            {
                                                CompWizardData.m_complibtable.connectorDataList[i].PinDataList[j].additionalProperty.Add(strNewColHeader, RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                                            }

                                        }
                                    }

                                }
                            }

                        }
                        else
                        {
                            // Component table: the same naming and insertion, with no pin data to
                            // update.
                            iAddDisplayIndex = GetGridColumnDisplayIndex(strCurCoHeaderDisName, ref currentDgCtrl);
                            if (-1 != iAddDisplayIndex)
                            {
                                m_iColumnAddNum++;
                                strNewColHeader = RTCSResource.LoadResource("CMM_AddColumn_NewName") + m_iColumnAddNum;
                                if (strNewColHeader.Contains(' '))
                                {
                                    strNewColHeader = strNewColHeader.Replace(' ', '-');
                                }
                                List<string> arrOriginalColNames = null;
                                CompWizardData.m_complibtable.GetAllColumnNames(out arrOriginalColNames);
                                if (arrOriginalColNames != null)
                                {
                                    for (int i = 0; i < arrOriginalColNames.Count; i++)
                                    {
                                        if (!arrOriginalColNames.Contains(strNewColHeader))
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            m_iColumnAddNum++;
                                            strNewColHeader = RTCSResource.LoadResource("CMM_AddColumn_NewName") + m_iColumnAddNum;
                                            if (strNewColHeader.Contains(' '))
                                            {
                                                strNewColHeader = strNewColHeader.Replace(' ', '-');
                                            }
                                        }
                                    }
                                }
                                CompWizardData.m_complibtable.AddOneColumnName(strNewColHeader, iAddDisplayIndex);
                                CompWizardData.m_complibtable.InitNewColumnRowValue(strNewColHeader, iAddDisplayIndex, RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                                InsertDataGridColumn(complibGrid, AddColumnType.TextBox, iAddDisplayIndex, strNewColHeader, strNewColHeader, 150, false, Visibility.Visible);
                            }
                        }
                    }
                }
                SWApiUtility.SetNormalCursor();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same as menuleft_Click, but the new column goes to the right of the clicked one.
        /// </summary>
        private void menuright_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SWApiUtility.SetWaitCursor();
                DependencyObject obj = (DependencyObject)e.OriginalSource;
                while (obj != null && !(obj is ContextMenu))
                {
                    obj = VisualTreeHelper.GetParent(obj);
                }
                if (obj != null)
                {
                    ContextMenu cm = (ContextMenu)obj;
                    if (cm.PlacementTarget is DataGridColumnHeader)
                    {
                        DataGridColumnHeader header = cm.PlacementTarget as DataGridColumnHeader;
                        string strCurCoHeaderDisName = header.Column.Header.ToString();

                        int iAddDisplayIndex = -1;
                        string strNewColHeader = "";

                        obj = (DependencyObject)header;
                        while (obj != null && !(obj is DataGrid))
                        {
                            obj = VisualTreeHelper.GetParent(obj);
                        }
                        DataGrid currentDgCtrl = (DataGrid)obj;

                        if (currentDgCtrl == null)
                            return;

                        if (currentDgCtrl.Name == "PinGrid")
                        {
                            iAddDisplayIndex = GetGridColumnDisplayIndex(strCurCoHeaderDisName, ref currentDgCtrl);
                            if (-1 != iAddDisplayIndex)
                            {
                                // One past the clicked DisplayIndex places the new column to its
                                // right.
                                iAddDisplayIndex++;
                                m_iColumnAddNum++;
                                strNewColHeader = RTCSResource.LoadResource("CMM_AddColumn_NewName") + m_iColumnAddNum;
                                if (strNewColHeader.Contains(' '))
                                {
                                    strNewColHeader = strNewColHeader.Replace(' ', '-');
                                }
                                List<string> arrOriginalColNames = null;
                                CompWizardData.m_pinlibtable.GetAllColumnNames(out arrOriginalColNames);
                                if (arrOriginalColNames != null)
                                {
                                    for (int i = 0; i < arrOriginalColNames.Count; i++)
                                    {
                                        if (!arrOriginalColNames.Contains(strNewColHeader))
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            m_iColumnAddNum++;
                                            strNewColHeader = RTCSResource.LoadResource("CMM_AddColumn_NewName") + m_iColumnAddNum;
                                            if (strNewColHeader.Contains(' '))
                                            {
                                                strNewColHeader = strNewColHeader.Replace(' ', '-');
                                            }
                                        }
                                    }
                                }
                                CompWizardData.m_pinlibtable.AddOneColumnName(strNewColHeader, iAddDisplayIndex);
                                CompWizardData.m_pinlibtable.InitNewColumnRowValue(strNewColHeader, iAddDisplayIndex, RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                                InsertDataGridColumn(PinGrid, AddColumnType.TextBox, iAddDisplayIndex, strNewColHeader, strNewColHeader, 150, false, Visibility.Visible);

                                // As with a left insert, every pin of every connector gains the
                                // new property with the default text.
                                for (int i = 0; i < CompWizardData.m_complibtable.connectorDataList.Count; i++)
                                {
                                    for (int j = 0; j < CompWizardData.m_complibtable.connectorDataList[i].PinDataList.Count; j++)
                                    {
                                        if (!CompWizardData.m_complibtable.connectorDataList[i].PinDataList[j].additionalProperty.ContainsKey(strNewColHeader))
                                        {
                                            CompWizardData.m_complibtable.connectorDataList[i].PinDataList[j].additionalProperty.Add(strNewColHeader, RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                                        }

                                    }
                                }
                            }
                        }
                        else
                        {
                            iAddDisplayIndex = GetGridColumnDisplayIndex(strCurCoHeaderDisName, ref currentDgCtrl);
                            if (-1 != iAddDisplayIndex)
                            {
                                iAddDisplayIndex++;
                                m_iColumnAddNum++;
                                strNewColHeader = RTCSResource.LoadResource("CMM_AddColumn_NewName") + m_iColumnAddNum;
                                if (strNewColHeader.Contains(' '))
                                {
                                    strNewColHeader = strNewColHeader.Replace(' ', '-');
                                }
                                List<string> arrOriginalColNames = null;
                                CompWizardData.m_complibtable.GetAllColumnNames(out arrOriginalColNames);
                                if (arrOriginalColNames != null)
                                {
                                    for (int i = 0; i < arrOriginalColNames.Count; i++)
                                    {
                                        if (!arrOriginalColNames.Contains(strNewColHeader))
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            m_iColumnAddNum++;
                                            strNewColHeader = RTCSResource.LoadResource("CMM_AddColumn_NewName") + m_iColumnAddNum;
                                            if (strNewColHeader.Contains(' '))
                                            {
                                                strNewColHeader = strNewColHeader.Replace(' ', '-');
                                            }
                                        }
                                    }
                                }
                                CompWizardData.m_complibtable.AddOneColumnName(strNewColHeader, iAddDisplayIndex);
                                CompWizardData.m_complibtable.InitNewColumnRowValue(strNewColHeader, iAddDisplayIndex, RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                                InsertDataGridColumn(complibGrid, AddColumnType.TextBox, iAddDisplayIndex, strNewColHeader, strNewColHeader, 150, false, Visibility.Visible);
                            }
                        }
                    }
                }
                SWApiUtility.SetNormalCursor();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Removes the column whose header opened the context menu from the name list, the
        /// DataTable and the grid, then rebuilds and rebinds the table. For a pin column it also
        /// removes that property from every pin of every connector and drops the rename entry that
        /// points to it.
        /// </summary>
        private void menudelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SWApiUtility.SetWaitCursor();
                DependencyObject obj = (DependencyObject)e.OriginalSource;
                while (obj != null && !(obj is ContextMenu))
                {
                    obj = VisualTreeHelper.GetParent(obj);
                }
                if (obj != null)
                {
                    ContextMenu cm = (ContextMenu)obj;
                    if (cm.PlacementTarget is DataGridColumnHeader)
                    {
                        DataGridColumnHeader header = cm.PlacementTarget as DataGridColumnHeader;
                        string strCurCoHeaderDisName = header.Column.Header.ToString();

                        int iDelIndex = -1;

                        obj = (DependencyObject)header;
                        while (obj != null && !(obj is DataGrid))
                        {
                            obj = VisualTreeHelper.GetParent(obj);
                        }
                        DataGrid currentDgCtrl = (DataGrid)obj;

                        if (currentDgCtrl == null)
                            return;

                        if (currentDgCtrl.Name == "PinGrid")
                        {
                            // The column is located by header text among the table's column names;
                            // -1 means no match, and nothing is removed.
                            iDelIndex = CompWizardData.m_pinlibtable.GetColumnIndexByColumnName(strCurCoHeaderDisName);
                            if (-1 != iDelIndex)
                            {
                                CompWizardData.m_pinlibtable.RemoveOneColumnName(strCurCoHeaderDisName);
                                CompWizardData.m_pinlibtable.RemoveColumnFromTable(iDelIndex);
                                // The grid column is removed at the table's column index, so grid
                                // columns must be in table order.
                                if (PinGrid.Columns.Count > iDelIndex)
                                {
                                    PinGrid.Columns.RemoveAt(iDelIndex);
                                }
                                // ResetDataTable rebuilds the shared pin table. The cache is
                                // re-read, and PropertyChanged lets bindings to pinlibTable pick
                                // up the new object.
                                CompWizardData.m_pinlibtable.ResetDataTable();
                                m_pinlibTable = CompWizardData.m_pinlibtable.CompWizardDataTable;
                                OnPropertyChanged("pinlibTable");

                                for (int i = 0; i < CompWizardData.m_complibtable.connectorDataList.Count; i++)
                                {
                                    for (int j = 0; j < CompWizardData.m_complibtable.connectorDataList[i].PinDataList.Count; j++)
                                    {
                                        if (CompWizardData.m_complibtable.connectorDataList[i].PinDataList[j].additionalProperty.ContainsKey(strCurCoHeaderDisName))
                                        {
                                            CompWizardData.m_complibtable.connectorDataList[i].PinDataList[j].additionalProperty.Remove(strCurCoHeaderDisName);
                                        }
                                    }
                                }

                                if (arrOldAndNewColNames != null && arrOldAndNewColNames.Count > 0)
                                {
                                    // The keys are copied to a list first, because removing from a
                                    // Dictionary while enumerating its Keys throws
                                    // InvalidOperationException.
                                    foreach (string key in arrOldAndNewColNames.Keys.ToList())
                                    {
                                        if (arrOldAndNewColNames[key].Equals(strCurCoHeaderDisName))
                                        {
                                            arrOldAndNewColNames.Remove(key);
                                        }

                                    }
                                }
                                if (PinGrid.Items.Count > 0)
                                {
                                    PinGrid.SelectedIndex = 0;
                                }
                            }
                        }
                        else
                        {
                            // Component columns are removed from names, table and grid the same
                            // way, with no pin data to update.
                            iDelIndex = CompWizardData.m_complibtable.GetColumnIndexByColumnName(strCurCoHeaderDisName);
                            if (-1 != iDelIndex)
                            {
                                CompWizardData.m_complibtable.RemoveOneColumnName(strCurCoHeaderDisName);
                                CompWizardData.m_complibtable.RemoveColumnFromTable(iDelIndex);
                                if (complibGrid.Columns.Count > iDelIndex)
                                {
                                    complibGrid.Columns.RemoveAt(iDelIndex);
                                }
                                CompWizardData.m_complibtable.ResetDataTable();
                                m_complibTable = CompWizardData.m_complibtable.CompWizardDataTable;
                                OnPropertyChanged("complibTable");
                                if (complibGrid.Items.Count > 0)
                                {
                                    complibGrid.SelectedIndex = 0;
                                }
                            }
                        }
                    }
                }
                SWApiUtility.SetNormalCursor();
            }
            catch
            {

            }
        }

        /// <summary>
        /// True when either table differs from its snapshot in column count, row count, a column
        /// caption or a cell value (ignoring case). False when no pin snapshot exists yet, or when
        /// the comparison throws, e.g. because m_complibTableOrg is null.
        /// </summary>
        public bool IsTableDataModified()
        {
            try
            {
                if (m_pinlibTableOrg == null)
                {
                    return false;
                }
                // Counts are checked first, because CompareTableData indexes by position and needs
                // tables of equal shape.
                if (m_complibTable.Columns.Count != m_complibTableOrg.Columns.Count)
                {
                    return true;
                }
                if (m_pinlibTable.Columns.Count != m_pinlibTableOrg.Columns.Count)
                {
                    return true;
                }
                if (m_complibTable.Rows.Count != m_complibTableOrg.Rows.Count)
                {
                    return true;
                }
                if (m_pinlibTable.Rows.Count != m_pinlibTableOrg.Rows.Count)
                {
                    return true;
                }
                if (CompareTableData(m_complibTable, m_complibTableOrg))
                {
                    return true;
                }
                if(CompareTableData(m_pinlibTable, m_pinlibTableOrg))
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
            return false;
        }


        /// <summary>
        /// Returns true when the tables differ. The current table is flattened into name and value
        /// lists per row, then the original is walked row by row and column by column. The first
        /// caption or value that differs under case-insensitive String.Compare returns true, so
        /// "Plug" against "plug" counts as equal.
        /// </summary>
        private bool CompareTableData(DataTable currentDataTable, DataTable originalDataTable)
        {
            List<CompLibXmlInterface.InterconnectsRow> arrCompTableRowData = new List<CompLibXmlInterface.InterconnectsRow>();
            int iLineIndex = 0;
            int iColumnIndex = 0;
            foreach (DataRow row in currentDataTable.Rows)
            {
                CompLibXmlInterface.InterconnectsRow complibData = new CompLibXmlInterface.InterconnectsRow();
                foreach (DataColumn column in currentDataTable.Columns)
                {
                    complibData.m_arrColumnName.Add(column.Caption);
                    complibData.m_arrColumnValue.Add(row[column].ToString());
                }
                arrCompTableRowData.Add(complibData);
            }
            iLineIndex = 0;
            iColumnIndex = 0;
            foreach (DataRow row in originalDataTable.Rows)
            {
                CompLibXmlInterface.InterconnectsRow complibData = arrCompTableRowData[iLineIndex];
                iColumnIndex = 0;

                foreach (DataColumn column in originalDataTable.Columns)
                {
                    string colName = column.Caption;
                    string val = row[column].ToString();
                    if (String.Compare(colName, complibData.m_arrColumnName[iColumnIndex], true) != 0)
                    {
                        arrCompTableRowData.Clear();
                        return true;
                    }
                    if (String.Compare(val, complibData.m_arrColumnValue[iColumnIndex], true) != 0)
                    {
                        arrCompTableRowData.Clear();
                        return true;
                    }
                    iColumnIndex++;
                }
                iLineIndex++;
            }
            arrCompTableRowData.Clear();
            return false;
        }

        /// <summary>
        /// Loads the chosen interconnect or accessory type into complibGrid. The combo calls it,
        /// and so do the browse and drop handlers, with a Button or TextBox sender. It clears any
        /// search, offers to save edits of the previous type, picks the file, resets the shared
        /// data for the type, rebuilds the columns, loads the XML and takes a new snapshot.
        /// Exceptions end it silently.
        /// </summary>
        private void OnComponentTypeSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            Type invokerType;
            try
            {
                // Switching type drops the search filter.
                if (m_NewGridTable != null)
                {
                    m_NewGridTable = null;
                }
                this.ComponentLibWizardSearchBox.Clear();
                complibGrid.RowHeight = 20;

                invokerType = sender.GetType();
                // Filtered edits changed the shared table, so the cached table is replaced by it
                // before comparing.
                if (m_bIsTabledataModified)
                {
                    m_complibTable = CompWizardData.m_complibtable.CompWizardDataTable;
                    m_complibTable.RowDeleted += m_complibTable_RowDeleted;
                }

                if (m_complibTableOrg != null)
                {
                    if (this.IsTableDataModified())
                    {
                        string caption = RTCSResource.LoadResource("CMM_Waring_DataModified");
                        string title = RTCSResource.LoadResource("CMM_MessageBox_Caption");

                        if (MessageBoxResult.Yes == System.Windows.MessageBox.Show(caption, title, MessageBoxButton.YesNo, MessageBoxImage.Warning))
                        {
                            // UseLastSelection makes SaveXmlData save under
                            // iLastComponentSelection, the type still held in the grid, rather
                            // than the newly selected index.
                            this.UseLastSelection = true;
                            this.SaveFile_Click(this, null);
                            this.UseLastSelection = false;
                        }
                        
                    }
                }

                string selectedText, path;
                selectedText = path = string.Empty;
                int selectedIndex = ComponentType.SelectedIndex;

                // With no selection the index is -1 and this throws, which ends the handler in the
                // catch.
                selectedText = ComponentType.Items[selectedIndex].ToString();

                // A Button or TextBox caller means the path was just set in FilePath. A combo
                // change reuses the last interconnect file or falls back to the routing option's
                // interconnects library path.
                if (invokerType.FullName.Equals("System.Windows.Controls.Button") || invokerType.FullName.Equals("System.Windows.Controls.TextBox"))
                {
                    path = FilePath.Text;
                }
                else if (lastUsedFilePathForOthers != "")
                {
                    path = lastUsedFilePathForOthers;
                }
                else
                    RoutingOptionUtility.GetRoutingInterconnectsLibPath(out path);

                // The control is hidden while the grid is rebuilt and shown again at the end; the
                // pin list controls are hidden in this mode.
                this.Visibility = Visibility.Hidden;
                iLastComponentRowSelection = -1;

                if (PinGrid.Visibility == Visibility.Visible)
                {
                    PinGrid.Visibility = Visibility.Hidden;
                }
                if (LabelPinList.Visibility == Visibility.Visible)
                {
                    LabelPinList.Visibility = Visibility.Hidden;
                }
                if (btnDisplayPinList.Visibility == Visibility.Visible)
                {
                    btnDisplayPinList.Visibility = Visibility.Hidden;
                }

                // Built-in types map the plural combo text to the singular name passed to
                // InitTerminalData and LoadData, so "Seals" becomes "Seal". Each branch empties
                // the cached table before the shared data is reset.
                if (selectedText.Equals("Terminals", StringComparison.InvariantCultureIgnoreCase))
                {
                    selectedText = "Terminal";
                    LabelCompLib.Content = RTCSResource.LoadResource("CLBW_TerminalList_Lable");
                    if (m_complibTable != null)
                    {
                        m_complibTable.Clear();
                        m_complibTable.Columns.Clear();
                    }
                    // Terminal rows get a taller row height when the interconnect radio is
                    // checked; other types keep the height of 20 set above.
                    if ((bool)interConnRadioButton.IsChecked)
                    {
                        complibGrid.RowHeight = 25;
                    }

                    // InitTerminalData resets the shared data for the type before
                    // InitTableDataGridColumn reads its column names, so the grid columns match
                    // the new type.
                    CompWizardData.InitTerminalData(selectedText);

                    this.InitTableDataGridColumn();
                    SWApiUtility.SetWaitCursor();
                    // Only a successful load records the path and selects the first row when
                    // nothing is selected.
                    if (this.LoadDataFromXmlFile(path, selectedText))
                    {
                        lastUsedFilePathForOthers = path;
                        if (complibGrid.SelectedIndex == -1 && complibGrid.Items.Count != 0)
                        {
                            complibGrid.SelectedIndex = 0;
                        }
                    }
                }
                else if (selectedText.Equals("Seals", StringComparison.InvariantCultureIgnoreCase))
                {
                    selectedText = "Seal";
                    LabelCompLib.Content = RTCSResource.LoadResource("CLBW_SealList_Lable");
                    if (m_complibTable != null)
                    {
                        m_complibTable.Clear();
                        m_complibTable.Columns.Clear();
                    }

                    CompWizardData.InitTerminalData(selectedText);
                    
                    this.InitTableDataGridColumn();
                    SWApiUtility.SetWaitCursor();
                    if (this.LoadDataFromXmlFile(path, selectedText))
                    {
                        lastUsedFilePathForOthers = path;
                        if (complibGrid.SelectedIndex == -1 && complibGrid.Items.Count != 0)
                        {
                            complibGrid.SelectedIndex = 0;
                        }
                    }
                }
                else if (selectedText.Equals("Plugs", StringComparison.InvariantCultureIgnoreCase))
                {
                    selectedText = "Plug";
                    LabelCompLib.Content = RTCSResource.LoadResource("CLBW_PlugList_Lable");
                    if (m_complibTable != null)
                    {
                        m_complibTable.Clear();
                        m_complibTable.Columns.Clear();
                    }

                    CompWizardData.InitTerminalData(selectedText);

                    this.InitTableDataGridColumn();
                    SWApiUtility.SetWaitCursor();
                    if (this.LoadDataFromXmlFile(path, selectedText))
                    {
                        lastUsedFilePathForOthers = path;
                        if (complibGrid.SelectedIndex == -1 && complibGrid.Items.Count != 0)
                        {
                            complibGrid.SelectedIndex = 0;
                        }
                    }
                }
                else if (selectedText.Equals("Misc", StringComparison.InvariantCultureIgnoreCase))
                {
                    selectedText = "Misc";
                    LabelCompLib.Content = RTCSResource.LoadResource("CLBW_MiscCompList_Lable");
                    if (m_complibTable != null)
                    {
                        m_complibTable.Clear();
                        m_complibTable.Columns.Clear();
                    }

                    CompWizardData.InitTerminalData(selectedText);

                    this.InitTableDataGridColumn();
                    SWApiUtility.SetWaitCursor();
                    if (this.LoadDataFromXmlFile(path, selectedText))
                    {
                        lastUsedFilePathForOthers = path;
                        if (complibGrid.SelectedIndex == -1 && complibGrid.Items.Count != 0)
                        {
                            complibGrid.SelectedIndex = 0;
                        }
                    }
                }
                else if (selectedText.Equals("Splices", StringComparison.InvariantCultureIgnoreCase))
                {
                    selectedText = "Splice";
                    LabelCompLib.Content = RTCSResource.LoadResource("CLBW_SpliceCompList_Lable");
                    if (m_complibTable != null)
                    {
                        m_complibTable.Clear();
                        m_complibTable.Columns.Clear();
                    }

                    CompWizardData.InitTerminalData(selectedText);
                    this.InitTableDataGridColumn();
                    SWApiUtility.SetWaitCursor();
                    if (this.LoadDataFromXmlFile(path, selectedText))
                    {
                        lastUsedFilePathForOthers = path;
                        if (complibGrid.SelectedIndex == -1 && complibGrid.Items.Count != 0)
                        {
                            complibGrid.SelectedIndex = 0;
                        }
                    }
                }
                else if (ComponentType.Items.Count > defaultInterConnAccTypeCount)
                {
                    selectedIndex = ComponentType.SelectedIndex;
                    if (selectedIndex >= 0)
                    {
                        selectedText = ComponentType.Items[selectedIndex].ToString();
                    }
                    else
                        selectedText = "Terminal";
                    LabelCompLib.Content = selectedText + " " + RTCSResource.LoadResource("CLBW_List_Lable");
                    if (m_complibTable != null)
                    {
                        m_complibTable.Clear();
                        m_complibTable.Columns.Clear();
                    }
                    CompWizardData.InitTerminalData(selectedText);
                    // Custom types also rebuild the shared table's columns before the grid columns
                    // are created.
                    CompWizardData.m_complibtable.InitDataTableColumns();
                    this.InitTableDataGridColumn();
                    SWApiUtility.SetWaitCursor();
                    if (this.LoadDataFromXmlFile(path, selectedText))
                    {
                        lastUsedFilePathForOthers = path;
                        if (complibGrid.SelectedIndex == -1 && complibGrid.Items.Count != 0)
                        {
                            complibGrid.SelectedIndex = 0;
                        }
                    }
                }
                // Refreshes the grid, then replaces the component snapshot with the rows just
                // loaded so the switch itself is not seen as an edit.
                ShowDataGridTableData(true);
                if (m_complibTableOrg != null)
                {
                    m_complibTableOrg.Clear();
                    m_complibTableOrg.Columns.Clear();
                }
                else
                {
                    m_complibTableOrg = new DataTable();
                }
                this.m_complibTableOrg = m_complibTable.Copy();
                iLastComponentSelection = selectedIndex;
                this.m_strCompType = selectedText;
                // Indexes above four get a placeholder built from the type name; lower indexes get
                // the type-specific text chosen from m_strCompType.
                if (ComponentType.SelectedIndex > defaultInterConnAccTypeCount)
                {
                    String StrSearchPlaceholder = RTCSResource.LoadResource("CWLB_Search") + " " + ComponentType.Items[ComponentType.SelectedIndex].ToString();
                    UpdateSearchTextBox(StrSearchPlaceholder);
                }
                else
                {
                    UpdateSearchTextBox("");
                }
                SWApiUtility.SetNormalCursor();
                this.Visibility = Visibility.Visible;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Joins the current-units label and the library manager's current unit text with "=".
        /// </summary>
        private void InitUnitText()
        {
            string unitText = RTCSResource.LoadResource("CMM_Current_Units")
                              + "=" + LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnitText();
            UnitText.Text = unitText;
            UnitText.ToolTip = RTCSResource.CMM_ChangeUnit_Tooltip_1;
        }

        /// <summary>
        /// True when the file exists and the text from the last dot on contains "xml", compared
        /// case-sensitively: "a.xml" passes and "a.XML" does not.
        /// </summary>
        private bool isXmlFileValid(string strCablePath)
        {
            if (File.Exists(strCablePath))
            {
                int dotindex = strCablePath.LastIndexOf(".");
                if (strCablePath.Substring(dotindex).Contains("xml"))
                {
                    return true;
                }
                else
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Mode-specific setup. A new library hides the pin list, an existing connector library
        /// shows the path stored in the model, and an existing library shows the pin list toggle.
        /// </summary>
        private void EnableButton()
        {
            switch (m_tablStepModel.wizardData.selectType)
            {
                case 0://new libarary
                    btnDisplayPinList.Visibility = Visibility.Hidden;
                    PinGrid.Visibility = Visibility.Hidden;
                    LabelPinList.Visibility = Visibility.Hidden;
                    break;
                case 1: //have exsited connector library
                    FilePath.Text = m_tablStepModel.wizardData.CompFilePath;
                    FilePath.ToolTip = m_tablStepModel.wizardData.CompFilePath;
                    FilePathBorder.ToolTip = m_tablStepModel.wizardData.CompFilePath;
                    break;
                case 2://have exsited library
                    btnDisplayPinList.Visibility = Visibility.Visible;
                    string filePath;
                    RoutingOptionUtility.GetRoutingCompLibPath(out filePath);

                    SWApiUtility.SetWaitCursor();
                    SWApiUtility.SetNormalCursor();
                    break;

            }
        }

        /// <summary>
        /// Renumbers the shared rows after a deletion and refreshes the grid; returns true.
        /// </summary>
        private bool ResetDataGridRowIndex()
        {
            CompWizardData.m_complibtable.DataTableRowDeletedNotify();
            this.ShowDataGridTableData(true);
            return true;
        }

        /// <summary>
        /// Appends a component row at the end and returns its index; column 0, the ID, is left out
        /// of the values. If rows exist, the previous grid item's values are copied and only the
        /// name column gets a new default name. An empty table gets the add-row default in every
        /// column. With m_iRowAddNum at 2, both branches name the row with suffix "3" and leave the
        /// counter at 3.
        /// </summary>
        private bool AddOneNewRowForGrid(out int iNewRowIndex)
        {
            iNewRowIndex = m_complibTable.Rows.Count;
            int count = CompWizardData.m_complibtable.GetColumnCount();
            int iNameColumnIndex = CompWizardData.m_complibtable.GetCompNameColumnIndex();
            List<string> arrRow = new List<string>();
            if (iNewRowIndex >= 1)
            {
                // The previous row is taken from the grid's items; if that item is not a
                // DataRowView, no values are collected and an empty list is inserted.
                DataRowView editRow = complibGrid.Items[iNewRowIndex - 1] as DataRowView;
                if (editRow != null)
                {
                    for (int i = 1; i < count; i++)
                    {
                        if (i == iNameColumnIndex)
                        {
                            arrRow.Add(RTCSResource.LoadResource("CLBW_DefaultRowName") + (++m_iRowAddNum));
                        }
                        else
                        {
                            arrRow.Add(editRow[i].ToString());
                        }
                    }
                }
            }
            else
            {
                for (int i = 1; i < count; i++)
                {
                    string strDefValue = RTCSResource.LoadResource("CMM_AddRow_NewValue");
                    if (i == iNameColumnIndex)
                    {
                        strDefValue = RTCSResource.LoadResource("CLBW_DefaultRowName") + (m_iRowAddNum + 1);
                        m_iRowAddNum++;
                    }
                    arrRow.Add(strDefValue);
                }
            }
            CompWizardData.m_complibtable.InsertOneRowData(iNewRowIndex, arrRow);
            // The cache is re-read from the shared table after the insert.
            m_complibTable = CompWizardData.m_complibtable.CompWizardDataTable;
            return true;
        }

        /// <summary>
        /// Loads rows of compType from an XML file into both grids. A missing file returns false
        /// without changing anything. Otherwise the path is shown first, the connector list is
        /// emptied so connectors from a previous file do not remain, and
        /// CompLibXmlInterface.LoadData fills the grids. Only a successful load stores the path in
        /// the model; exceptions return false.
        /// </summary>
        private bool LoadDataFromXmlFile(string strXmlPath, string compType)
        {
            try
            {
                if (!File.Exists(strXmlPath))
                {
                    return false;
                }
                CompLibXmlInterface xmlInterface = new CompLibXmlInterface(strXmlPath);
                this.FilePath.Text = strXmlPath;
                this.FilePath.ToolTip = strXmlPath;
                this.FilePathBorder.ToolTip = strXmlPath;
                if (CompWizardData.m_complibtable.connectorDataList != null)
                {
                    CompWizardData.m_complibtable.connectorDataList.Clear();
                }
                if (xmlInterface.LoadData(compType, ref complibGrid, ref PinGrid))
                {
                    m_tablStepModel.wizardData.CompFilePath = strXmlPath;
                }
                else
                {
                    return false;
                }



            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds complibGrid's columns from the shared column names, then resets the pin table
        /// and rebuilds PinGrid's columns from the pin column names. Column 0 is read-only, the SW
        /// document name column uses the browse template, and the termination type column uses the
        /// combo template. The five pin summary columns are read-only because they are derived from
        /// the pin list. Returns 0.
        /// </summary>
        private int InitTableDataGridColumn()
        {
            int iPinColumnName = 90;
            this.complibGrid.Columns.Clear();
            List<string> arrCompLibCol = CompWizardData.m_complibtable.GetAllColumnName();
            int iSWDocNameIndex = CompWizardData.m_complibtable.GetSWDocNameColumnIndex();
            int iTermTypeIndex = CompWizardData.m_complibtable.GetTerminationTypeColumnIndex();
            int iDefColWidth = 80;
            string pinsPlugsColName = RTCSResource.LoadResource("CLIB_Column_Pins_Plugs");
            string pinsSealsColName = RTCSResource.LoadResource("CLIB_Column_Pins_Seals");
            string pinsMiscsColName = RTCSResource.LoadResource("CLIB_Column_Pins_Miscs");
            string terminalsColName = RTCSResource.LoadResource("CLIB_Column_Terminals");
            string pinsColName = RTCSResource.LoadResource("CLIB_Column_Pins");
            for (int i = 0; i < arrCompLibCol.Count; i++)
            {
                // The width carries over to later columns. Once a TerminalName or PartNumber
                // column is seen, the following plain columns are 100 wide, unless SealName or
                // SpliceName columns exist, which set 165 or 129 for every plain column.
                if (arrCompLibCol[i].Equals("TerminalName") || arrCompLibCol[i].Equals("PartNumber"))
                {
                    iDefColWidth = 100;
                }

                if (i == 0)
                {
                    // Column 0 is the ID, 50 wide and read-only.
                    this.CreateDataGridColumn(this.complibGrid, AddColumnType.TextBox, arrCompLibCol[i], arrCompLibCol[i], 50, true);
                }
                else if (i == iSWDocNameIndex)
                {
                    if (arrCompLibCol.Contains("SpliceName"))
                    {
                        iDefColWidth = 142;
                    }
                    this.CreateDataGridColumn(this.complibGrid, AddColumnType.BrowseCellTemplate, arrCompLibCol[i], arrCompLibCol[i], iDefColWidth, true);
                }
                else if (i == iTermTypeIndex)
                {
                    // The termination type column binds only its sort path by name; its templates
                    // supply the displayed and edited value.
                    this.CreateDataGridColumn(this.complibGrid, AddColumnType.ComboBox, arrCompLibCol[i], "TerminationType", 120, true);
                }
                else if (string.Compare(pinsPlugsColName, arrCompLibCol[i],true)==0 ||
                   string.Compare(pinsSealsColName, arrCompLibCol[i], true) == 0 ||
                   string.Compare(pinsMiscsColName, arrCompLibCol[i], true) == 0 ||
                   string.Compare(terminalsColName, arrCompLibCol[i], true) == 0 ||
                   string.Compare(pinsColName, arrCompLibCol[i]) == 0)
                {
                    // Plug, seal, misc and terminals names match ignoring case; the pins name
                    // matches exactly.
                    this.CreateDataGridColumn(this.complibGrid, AddColumnType.TextBox, arrCompLibCol[i], arrCompLibCol[i], 80, true);
                }
                else
                {
                    if (arrCompLibCol.Contains("SealName"))
                    {
                        iDefColWidth = 165;
                    }
                    else if (arrCompLibCol.Contains("SpliceName"))
                    {
                        iDefColWidth = 129;
                    }
                    this.CreateDataGridColumn(this.complibGrid, AddColumnType.TextBox, arrCompLibCol[i], arrCompLibCol[i], iDefColWidth, false);
                }
            }
            complibGrid.DataContext = this;
            // The pin table is rebuilt with fresh column names, and pinlibTable is announced so
            // bindings pick up the new table before its grid columns are created.
            CompWizardData.m_pinlibtable.ResetDataTable();
            m_pinlibTable = CompWizardData.m_pinlibtable.CompWizardDataTable;
            OnPropertyChanged("pinlibTable");
            CompWizardData.m_pinlibtable.InitColumnNames();
            CompWizardData.m_pinlibtable.InitDataTableColumns();
            this.PinGrid.Columns.Clear();
            List<string> arrDisplayColNames = CompWizardData.m_pinlibtable.GetAllColumnName();
            for (int i = 0; i < arrDisplayColNames.Count; i++)
            {
                this.CreateDataGridColumn(this.PinGrid, AddColumnType.TextBox, arrDisplayColNames[i], arrDisplayColNames[i], iPinColumnName, false);
            }
            PinGrid.DataContext = this;
            
            return 0;
        }

        /// <summary>
        /// Like CreateDataGridColumn, but inserts at a collection index and sets the column's
        /// visibility; used for columns added at runtime. Binding to the column name works because
        /// rows are DataRowView items that expose columns by name. The browse template column gets
        /// only a minimum width, and the ComboBox and Button kinds insert nothing. Returns 0.
        /// </summary>
        private int InsertDataGridColumn(DataGrid dataGrid, AddColumnType coType, int iCoIndex, string strCoHeader, string strBindCo, int iWidth, bool bReadOnly, Visibility ColumnVisibility = Visibility.Visible)
        {
            switch (coType)
            {
                case AddColumnType.TextBox:
                    DataGridTextColumn textColumn = new DataGridTextColumn();
                    textColumn.Header = strCoHeader;
                    textColumn.Width = iWidth;
                    textColumn.Visibility = ColumnVisibility;
                    if (bReadOnly)
                    {
                        textColumn.IsReadOnly = true;
                    }
                    textColumn.Binding = new Binding(strBindCo);
                    dataGrid.Columns.Insert(iCoIndex, textColumn);
                    break;
                case AddColumnType.BrowseCellTemplate:
                    DataTemplate CellEditingTemplate = this.FindResource("browseTemplate") as DataTemplate;
                    DataTemplate CellTemplate = this.FindResource("txtblockTemplate") as DataTemplate;
                    DataGridTemplateColumn TemplateColumn = new DataGridTemplateColumn();
                    TemplateColumn.Header = strCoHeader;
                    TemplateColumn.MinWidth = iWidth;
                    TemplateColumn.CellTemplate = CellTemplate;
                    TemplateColumn.CellEditingTemplate = CellEditingTemplate;
                    dataGrid.Columns.Insert(iCoIndex, TemplateColumn);
                    break;
                case AddColumnType.Button:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Appends a column of the given kind. Text columns bind to strBindCo. Template columns
        /// take their cell and editing templates from this control's resources, and the ComboBox
        /// kind uses strBindCo only as its sort path. Button adds nothing. Returns 0.
        /// </summary>
        private int CreateDataGridColumn(DataGrid dataGrid, AddColumnType coType, string strCoHeader, string strBindCo, int iWidth, bool bReadOnly)
        {
            switch (coType)
            {
                case AddColumnType.TextBox:
                    DataGridTextColumn textColumn = new DataGridTextColumn();
                    textColumn.Header = strCoHeader;
                    textColumn.Width = iWidth;
                    if (bReadOnly)
                    {
                        textColumn.IsReadOnly = true;
                    }
                    textColumn.Binding = new Binding(strBindCo);
                    dataGrid.Columns.Add(textColumn);
                    break;
                case AddColumnType.BrowseCellTemplate:
                    DataTemplate CellEditingTemplate = this.FindResource("browseTemplate") as DataTemplate;
                    DataTemplate CellTemplate = this.FindResource("txtblockTemplate") as DataTemplate;
                    DataGridTemplateColumn TemplateColumn = new DataGridTemplateColumn();
                    TemplateColumn.Header = strCoHeader;
                    TemplateColumn.Width = iWidth;
                    TemplateColumn.CellTemplate = CellTemplate;
                    TemplateColumn.CellEditingTemplate = CellEditingTemplate;
                    dataGrid.Columns.Add(TemplateColumn);
                    break;
                case AddColumnType.ComboBox:
                    DataTemplate CellTerminationTypeEditingTemplate = this.FindResource("CellTerminationTypeEditingTemp") as DataTemplate;
                    DataTemplate CellTerminationTypeTemplate = this.FindResource("txtblockTerminationTypeTemplate") as DataTemplate;
                    DataGridTemplateColumn TemplateColumnTerminationType = new DataGridTemplateColumn();
                    TemplateColumnTerminationType.Header = strCoHeader;
                    TemplateColumnTerminationType.Width = iWidth;
                    TemplateColumnTerminationType.SortMemberPath = strBindCo;
                    TemplateColumnTerminationType.CellTemplate = CellTerminationTypeTemplate;
                    TemplateColumnTerminationType.CellEditingTemplate = CellTerminationTypeEditingTemplate;
                    dataGrid.Columns.Add(TemplateColumnTerminationType);
                    break;
                case AddColumnType.Button:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// After a filtered edit reached the shared table, the shared table gets the row-deleted
        /// handler and is copied into m_NewGridTable. That copy becomes the unfiltered source of
        /// the next search pass.
        /// </summary>
        private void GetModifiedDataTable()
        {
            DataTable curTable = null;
            curTable = CompWizardData.m_complibtable.CompWizardDataTable;
            curTable.RowDeleted += m_complibTable_RowDeleted;
            if (curTable != null)
            {
                m_NewGridTable = curTable.Copy();
            }
        }

        /// <summary>
        /// Puts a grey italic placeholder in the search box and hides the clear icon. With no text
        /// given, the placeholder comes from m_strCompType; the checks run in order and the last
        /// match wins, so a type name containing both "Terminal" and "Seal" gets the seal text. The
        /// click handler uses the grey foreground to recognise the placeholder.
        /// </summary>
        private void UpdateSearchTextBox(String strSearch = "")
        {
            ComponentLibWizardSearchBox.Clear();
            if (String.IsNullOrEmpty(strSearch))
            {
                if (this.m_strCompType.Contains("component"))
                {
                    ComponentLibWizardSearchBox.Text = RTCSResource.LoadResource("CLBW_Search_Component");
                }
                if (this.m_strCompType.Contains("Terminal"))
                {
                    ComponentLibWizardSearchBox.Text = RTCSResource.LoadResource("CLBW_Search_Terminal");
                }
                if (this.m_strCompType.Contains("Seal"))
                {
                    ComponentLibWizardSearchBox.Text = RTCSResource.LoadResource("CLBW_Search_Seal");
                }
                if (this.m_strCompType.Contains("Plug"))
                {
                    ComponentLibWizardSearchBox.Text = RTCSResource.LoadResource("CLBW_Search_Plug");
                }
                if (this.m_strCompType.Contains("Misc"))
                {
                    ComponentLibWizardSearchBox.Text = RTCSResource.LoadResource("CLBW_Search_Misc");
                }
                if (this.m_strCompType.Contains("Splice"))
                {
                    ComponentLibWizardSearchBox.Text = RTCSResource.LoadResource("CLBW_Search_Splice");
                }
            }
            else
            {
                ComponentLibWizardSearchBox.Text = strSearch;
            }
            ComponentLibWizardSearchBox.FontStyle = FontStyles.Italic;
            ComponentLibWizardSearchBox.Foreground = Brushes.LightGray;
            ComponentLibWizardClearTextImage.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Validates and applies a header rename in the shared column names. A new name equal,
        /// ignoring case, to an existing column is refused with a message, unless that column is
        /// the one being renamed. Renaming "abc" to "ABC" returns true without changing the stored
        /// name. For pin columns the value also moves in every pin's additionalProperty, and
        /// arrOldAndNewColNames is updated. Returns false on refusal or exception.
        /// </summary>
        private bool ChangeDataGridColumnHeader(DataGridColumnHeader header, string strNewHeader, string currentDgName)
        {
            try
            {
                string strOldHeader = header.Column.Header.ToString().Trim();
                if (currentDgName == "PinGrid")
                {
                    List<string> arrGridCol = CompWizardData.m_pinlibtable.GetAllColumnName();
                    for (int i = 0; i < arrGridCol.Count; i++)
                    {
                        if (arrGridCol[i].Trim().ToUpper().Equals(strNewHeader.ToUpper()))
                        {
                            if (strNewHeader.ToUpper().Equals(strOldHeader.ToUpper()))
                            {
                                return true;
                            }
                            System.Windows.MessageBox.Show(string.Format(RTCSResource.LoadResource("CLBW_String_ColumnExists"), strNewHeader)
                                            , RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK
                                            , MessageBoxImage.Error);

                            return false;
                        }
                    }
                    CompWizardData.m_pinlibtable.ChangeOneColumnName(strNewHeader, strOldHeader);

                    for (int i = 0; i < CompWizardData.m_complibtable.connectorDataList.Count; i++)
                    {
                        for (int j = 0; j < CompWizardData.m_complibtable.connectorDataList[i].PinDataList.Count; j++)
                        {
                            if (CompWizardData.m_complibtable.connectorDataList[i].PinDataList[j].additionalProperty.ContainsKey(strOldHeader))
                            {
                                string val = CompWizardData.m_complibtable.connectorDataList[i].PinDataList[j].additionalProperty[strOldHeader];
                                CompWizardData.m_complibtable.connectorDataList[i].PinDataList[j].additionalProperty.Remove(strOldHeader);
                                CompWizardData.m_complibtable.connectorDataList[i].PinDataList[j].additionalProperty.Add(strNewHeader, val);
                            }
                        }
                    }

                    // An existing entry whose value is the old header is pointed at the new one,
                    // so chained renames keep the first name as key. Renaming "A" to "B" and then
                    // "B" to "C" leaves {"A": "C"}. A column renamed for the first time adds a new
                    // entry.
                    if(arrOldAndNewColNames.Count > 0)
                    {
                        bool found = false;
                        foreach (string key in arrOldAndNewColNames.Keys.ToList())
                        {
                            if (arrOldAndNewColNames[key].Equals(strOldHeader))
                            {
                                arrOldAndNewColNames[key] = strNewHeader;
                                found = true;
                                break;
                            }
                        }

                        if(!found)
                        {
                            arrOldAndNewColNames.Add(strOldHeader, strNewHeader);
                        }
                    }
                    else
                    {
                        arrOldAndNewColNames.Add(strOldHeader, strNewHeader);
                    }
                }
                else
                {
                    List<string> arrGridCol = CompWizardData.m_complibtable.GetAllColumnName();
                    for (int i = 0; i < arrGridCol.Count; i++)
                    {
                        if (arrGridCol[i].Trim().ToUpper().Equals(strNewHeader.ToUpper()))
                        {
                            if (strNewHeader.ToUpper().Equals(strOldHeader.ToUpper()))
                            {
                                return true;
                            }
                            System.Windows.MessageBox.Show(string.Format(RTCSResource.LoadResource("CLBW_String_ColumnExists"), strNewHeader)
                                            , RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK
                                            , MessageBoxImage.Error);

                            return false;
                        }
                    }
                    // Component columns only change their stored name; they have no per-pin data
                    // to move.
                    CompWizardData.m_complibtable.ChangeOneColumnName(strNewHeader, strOldHeader);
                }
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Selects the component row at iCompIndex; -1 leaves the selection alone. Returns 0.
        /// </summary>
        public int SelectedDataGridRow(int iCompIndex)
        {
            if (iCompIndex != -1)
            {
                complibGrid.SelectedIndex = iCompIndex;
            }
            return 0;
        }

        /// <summary>
        /// With true, announces complibTable so bindings re-read it, selects the first component
        /// row and, if the pin grid is visible, the first pin row. With false it does nothing.
        /// Returns 0.
        /// </summary>
        public int ShowDataGridTableData(bool bShowComp)
        {
            if (bShowComp)
            {
                this.OnPropertyChanged("complibTable");
                if (complibGrid.Items.Count != 0)
                {
                    complibGrid.SelectedIndex = 0;
                }

                if (PinGrid.IsVisible)
                {
                    if (PinGrid.Items.Count != 0)
                    {
                        PinGrid.SelectedIndex = 0;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Finds the named element inside the data template of the nearest ContentPresenter above
        /// dep, such as parts of a column header template. Returns null when no presenter is found
        /// or the name is absent.
        /// </summary>
        private object GetControlObject(DependencyObject dep, string strCompName)
        {
            while (dep != null && !(dep is ContentPresenter))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }
            object obj = null;
            if (dep != null)
            {
                ContentPresenter cp = (ContentPresenter)dep;
                obj = cp.ContentTemplate.FindName(strCompName, cp);
            }
            return obj;
        }

        /// <summary>
        /// Writes the shared component data to an Excel file through ExcelCompLibInterface, clears
        /// the data-changed flag and reports success or failure in a message. Returns the writer's
        /// result.
        /// </summary>
        public bool SaveExcelData(string excelPath)
        {
            SWApiUtility.SetWaitCursor();
            ExcelCompLibInterface excelInterface = new ExcelCompLibInterface();
            bool bRet = excelInterface.SaveToExcelData(CompWizardData.m_complibtable, excelPath);
            CompWizardData.m_complibtable.IsDataChanged = false;
            SWApiUtility.SetNormalCursor();
            if (bRet)
            {
                string caption = RTCSResource.LoadResource("CMM_SaveSuccessMsg");
                string title = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                System.Windows.MessageBox.Show(caption, title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                string caption = RTCSResource.LoadResource("CMM_SaveExcelFail");
                string title = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                System.Windows.MessageBox.Show(caption, title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            return bRet;
        }

        /// <summary>
        /// Writes the current rows to an XML file in the format given by lastRadioBtnSelected, the
        /// mode the rows were loaded in. Connector rows go through SaveToXmlData, and interconnect
        /// rows through SaveInterconnectsXmlData with the type name, the combo index and
        /// prevXmlPath when given. On success it clears the data-changed flag, shows a message and
        /// re-snapshots the component table.
        /// </summary>
        public bool SaveXmlData(string selectedXmlPath, string prevXmlPath = null)
        {
            try
            {
                SWApiUtility.SetWaitCursor();
                CompLibXmlInterface xmlInterface = new CompLibXmlInterface();
                bool bRet = false;
                int comboSelectedIndex = -1;
                string path = string.Empty;
                if ((bool)connectorsRadioButton.IsChecked)
                {
                    // Pending pin edits are copied into connectorDataList before an
                    // existing-library connector save.
                    if (m_pinlibTableOrg != null && m_tablStepModel.wizardData.selectType == 2)
                    {
                        HandlePinTableDataModification();
                    }

                    // Switching from interconnects to connectors checks the connectors radio
                    // first, but lastRadioBtnSelected still names interconnects, so the old rows
                    // are saved as interconnects.
                    if (lastRadioBtnSelected.Equals(RTCSResource.LoadResource("CLBW_ConnectorsLibrary")))
                    {
                        bRet = xmlInterface.SaveToXmlData(CompWizardData.m_complibtable, selectedXmlPath);
                        lastUsedFilePathForComp = selectedXmlPath;
                    }
                    else if (lastRadioBtnSelected.Equals(RTCSResource.LoadResource("CLBW_InterconnectAndAccessoriesLibrary")))
                    {
                        if (m_tablStepModel.wizardData.selectType == 2)
                        {
                            if (UseLastSelection)
                            {
                                comboSelectedIndex = iLastComponentSelection;
                            }
                            else
                            {
                                comboSelectedIndex = ComponentType.SelectedIndex;
                            }
                            // path holds the type name taken from the combo, not a file path.
                            path = ComponentType.Items[comboSelectedIndex].ToString();
                        }
                        else if (m_tablStepModel.wizardData.selectType == 0)
                        {
                            if (UseLastSelection)
                            {
                                comboSelectedIndex = lastSelIndexOfNewCompType;
                            }
                            else
                            {
                                comboSelectedIndex = ComponentTypeForNewLibrary.SelectedIndex;
                            }
                            path = ComponentTypeForNewLibrary.Items[comboSelectedIndex].ToString();
                        }
                        // Save As passes the path previously shown in FilePath as prevXmlPath.
                        if (prevXmlPath != null)
                            bRet = xmlInterface.SaveInterconnectsXmlData(CompWizardData.m_complibtable, selectedXmlPath, path, comboSelectedIndex, ComponentType.Items, prevXmlPath);
                        else
                            bRet = xmlInterface.SaveInterconnectsXmlData(CompWizardData.m_complibtable, selectedXmlPath, path, comboSelectedIndex, ComponentType.Items);
                        lastUsedFilePathForOthers = selectedXmlPath;
                    }

                }
                else if ((bool)interConnRadioButton.IsChecked)
                {
                    // With the interconnect radio checked, existing-library mode takes the type
                    // from ComponentType and new-library mode from ComponentTypeForNewLibrary;
                    // lastRadioBtnSelected still decides which writer runs.
                    if (m_tablStepModel.wizardData.selectType == 2)
                    {
                        if (UseLastSelection)
                        {
                            comboSelectedIndex = iLastComponentSelection;
                        }
                        else
                        {
                            comboSelectedIndex = ComponentType.SelectedIndex;
                        }
                        path = ComponentType.Items[comboSelectedIndex].ToString();
                        if (lastRadioBtnSelected.Equals(RTCSResource.LoadResource("CLBW_ConnectorsLibrary")))
                        {
                            bRet = xmlInterface.SaveToXmlData(CompWizardData.m_complibtable, selectedXmlPath);
                            lastUsedFilePathForComp = selectedXmlPath;
                        }
                        else if (lastRadioBtnSelected.Equals(RTCSResource.LoadResource("CLBW_InterconnectAndAccessoriesLibrary")))
                        {
                            if (prevXmlPath != null)
                                bRet = xmlInterface.SaveInterconnectsXmlData(CompWizardData.m_complibtable, selectedXmlPath, path, comboSelectedIndex, ComponentType.Items, prevXmlPath);
                            else
                                bRet = xmlInterface.SaveInterconnectsXmlData(CompWizardData.m_complibtable, selectedXmlPath, path, comboSelectedIndex, ComponentType.Items);
                            lastUsedFilePathForOthers = selectedXmlPath;
                        }
                        
                    }
                    else if (m_tablStepModel.wizardData.selectType == 0)
                    {
                        if (UseLastSelection)
                        {
                            comboSelectedIndex = lastSelIndexOfNewCompType;
                        }
                        else
                        {
                            comboSelectedIndex = ComponentTypeForNewLibrary.SelectedIndex;
                        }
                        path = ComponentTypeForNewLibrary.Items[comboSelectedIndex].ToString();
                        if (lastRadioBtnSelected.Equals(RTCSResource.LoadResource("CLBW_ConnectorsLibrary")))
                        {
                            bRet = xmlInterface.SaveToXmlData(CompWizardData.m_complibtable, selectedXmlPath);
                            lastUsedFilePathForComp = selectedXmlPath;
                        }
                        else if (lastRadioBtnSelected.Equals(RTCSResource.LoadResource("CLBW_InterconnectAndAccessoriesLibrary")))
                        {
                            if (prevXmlPath != null)
                                bRet = xmlInterface.SaveInterconnectsXmlData(CompWizardData.m_complibtable, selectedXmlPath, path, comboSelectedIndex, ComponentTypeForNewLibrary.Items, prevXmlPath);
                            else
                                bRet = xmlInterface.SaveInterconnectsXmlData(CompWizardData.m_complibtable, selectedXmlPath, path, comboSelectedIndex, ComponentTypeForNewLibrary.Items);
                            lastUsedFilePathForOthers = selectedXmlPath; 
                        }
                    }
                }
                // A failure shows a message and returns false without touching the snapshot.
                if (!bRet)
                {
                    string caption = RTCSResource.LoadResource("CMM_SaveXmlFail");
                    string title = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    System.Windows.MessageBox.Show(caption, title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    SWApiUtility.SetNormalCursor();
                    return false;
                }
                CompWizardData.m_complibtable.IsDataChanged = false;
                SWApiUtility.SetNormalCursor();
                string capt = RTCSResource.LoadResource("CMM_SaveSuccessMsg");
                string tit = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                System.Windows.MessageBox.Show(capt, tit, MessageBoxButton.OK, MessageBoxImage.Asterisk);

                // The component snapshot is replaced so the saved rows no longer count as
                // modified; the pin snapshot is not touched here.
                if(m_complibTableOrg != null)
                {
                    m_complibTableOrg.Clear();
                    m_complibTableOrg.Columns.Clear();
                    m_complibTableOrg = m_complibTable.Copy();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Asks for a target file and saves to it. Interconnect mode uses its own filter, and
        /// connectors mode offers Excel types only when Excel is installed. A successful save shows
        /// the new path and stores it in the model; a cancelled dialog or an exception returns
        /// false.
        /// </summary>
        public bool SaveAsDataToFile()
        {
            bool bRet = false;
            string initDir = "";
            string initFileName = "";
            string filter = RTCSResource.LoadResource("CMM_FILTER_XML");
            string uRet = "";
            string tooltip = "";
            int iSelFileType = -1;

            try
            {
                if ((bool)interConnRadioButton.IsChecked)
                {
                    filter = RTCSResource.LoadResource("CLBW_Interconnects_SaveAs_Filter");
                }
                else
                {
                    if (KillExcelProcess.IsExcelInstalled())
                    {
                        filter = RTCSResource.LoadResource("CLBW_SaveAs_Filter");
                    }
                    else
                    {
                        filter = RTCSResource.LoadResource("CMM_FILTER_XML");
                    }
                }
                tooltip = RTCSResource.LoadResource("CMM_String_SaveAs");
                int result = FileApiUtility.SaveFileDialog(initFileName, initDir, filter, tooltip, out uRet, out iSelFileType);
                if (result == 0)
                {
                    if ((bool)connectorsRadioButton.IsChecked)
                    {
                        // With the Excel-capable filter, file types 1 and 2 go to Excel and any
                        // other type to XML; the XML-only filter always saves XML.
                        if (filter.Equals(RTCSResource.LoadResource("CLBW_SaveAs_Filter")))
                        {
                            if (iSelFileType == 1 || iSelFileType == 2) //Save as excel
                            {
                                bRet = this.SaveExcelData(uRet);
                            }
                            else
                            {
                                bRet = this.SaveXmlData(uRet);
                            }
                        }
                        else
                        {
                            bRet = this.SaveXmlData(uRet);
                        }
                        
                    }
                    else
                    {
                        // Interconnect saves also pass the path shown before Save As.
                        string prevXmlPath = FilePath.Text;
                        bRet = this.SaveXmlData(uRet, prevXmlPath);
                    }

                    if (bRet)
                    {
                        FilePath.Text = uRet;
                        FilePath.ToolTip = uRet;
                        FilePathBorder.ToolTip = uRet;
                        m_tablStepModel.wizardData.CompFilePath = uRet;
                    }
                }
                return bRet;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Asks what to do when the shown file exists. Yes overwrites it, No saves elsewhere and
        /// Cancel returns false. A missing file goes straight to Save As. Returns the save result.
        /// </summary>
        public bool AskToOverwriteTableData()
        {
            bool bRet = false;
            string curSelFilePath = FilePath.Text.Trim();
            try
            {
                if (File.Exists(curSelFilePath))
                {
                    string caption = curSelFilePath + " " + RTCSResource.LoadResource("RTCW_Model_Exist");
                    string title = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    MessageBoxResult rSel = System.Windows.MessageBox.Show(caption, title, MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
                    if (rSel == MessageBoxResult.Yes)
                    {
                        bRet = SaveSelectedFile(FilePath.Text);
                    }
                    else if (rSel == MessageBoxResult.No)
                    {
                        bRet = SaveAsDataToFile();
                    }
                    else
                    {
                        return bRet;
                    }
                }
                else
                {
                    bRet = SaveAsDataToFile();
                }
            }
            catch { return bRet; }
            return bRet;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied first, so a subscriber removed on another thread between the
            // check and the call cannot cause a call on null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Deletes the row whose row header opened the context menu. In connectors mode, a pin row
        /// is removed from the pin table and the connector's PinDataList, and later numeric pin
        /// numbers shift down. A component row is removed from the shown table and from
        /// connectorDataList. In interconnect mode only the component row is removed.
        /// </summary>
        private void rowmenudel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SWApiUtility.SetWaitCursor();
                int iIndex = -1;
                int rowIdx = -1;
                int comboSelIndex = ComponentType.SelectedIndex;
                if ((bool)connectorsRadioButton.IsChecked)
                {
                    DependencyObject obj = (DependencyObject)e.OriginalSource;
                    while (obj != null && !(obj is ContextMenu))
                    {
                        obj = VisualTreeHelper.GetParent(obj);
                    }
                    if (obj != null)
                    {
                        ContextMenu cm = (ContextMenu)obj;
                        if (cm.PlacementTarget is DataGridRowHeader)
                        {
                            obj = cm.PlacementTarget as DataGridRowHeader;
                            while (obj != null && !(obj is DataGrid))
                            {
                                obj = VisualTreeHelper.GetParent(obj);
                            }
                            DataGrid currentDgCtrl = (DataGrid)obj;
                            if (currentDgCtrl == null)
                                return;

                            if (currentDgCtrl.Name == "PinGrid")
                            {
                                // The selected pin row's position is the index into both the pin
                                // table and PinDataList.
                                iIndex = Convert.ToInt32(PinGrid.SelectedIndex);
                                if (-1 != iIndex && iIndex < m_pinlibTable.Rows.Count)
                                {
                                    m_pinlibTable.Rows.RemoveAt(iIndex);

                                    // Rows after the removed one shift their pin number down by
                                    // one when it is numeric; other values are kept. Pins 1, 2, 3
                                    // with the second removed leave 1 and 3, and 3 becomes 2. The
                                    // value is written into column 0.
                                    if (m_pinlibTable.Rows.Count > 0)
                                    {
                                        DataRow nextRow = null;
                                        int pinNoColIndex = -1;
                                        for (int colIndex = 0; colIndex < m_pinlibTable.Columns.Count; colIndex++)
                                        {
                                            if (m_pinlibTable.Columns[colIndex].Caption.Equals(RTCSResource.LoadResource("CMM_String_PinNumber")))
                                            {
                                                m_pinlibTable.Columns[colIndex].ReadOnly = false;
                                                pinNoColIndex = colIndex;
                                                break;
                                            }
                                        }
                                        for (int i = iIndex; i < m_pinlibTable.Rows.Count; i++)
                                        {
                                            nextRow = m_pinlibTable.Rows[i];
                                            string pinCurVal = (m_pinlibTable.Rows[i][pinNoColIndex]).ToString();
                                            if(int.TryParse(pinCurVal,out rowIdx))
                                            { 
                                                nextRow[0] = (Convert.ToString(rowIdx - 1));
                                            }
                                            else
                                            {
                                                nextRow[0] = pinCurVal;
                                            }
                                        }
                                        if (-1 != pinNoColIndex)
                                        {
                                            m_pinlibTable.Columns[pinNoColIndex].ReadOnly = false;
                                        }
                                    }

                                    // The connector is the selected component row's ID minus one.
                                    int cmbSelectedIndex = GetCurSelectedRowIndex(complibGrid);


                                    // The same removal and renumbering is applied to PinDataList,
                                    // so the pin list and the connector data stay aligned by
                                    // position.
                                    CompWizardData.m_complibtable.connectorDataList[cmbSelectedIndex].PinDataList.RemoveAt(iIndex);
                                    if (CompWizardData.m_complibtable.connectorDataList[cmbSelectedIndex].PinDataList.Count > 0)
                                    {
                                        string val = string.Empty;
                                        rowIdx = -1;
                                        for (int i = CompWizardData.m_complibtable.connectorDataList[cmbSelectedIndex].PinDataList.Count, j = iIndex; j < i; j++)
                                        {
                                            val = CompWizardData.m_complibtable.connectorDataList[cmbSelectedIndex].PinDataList[j].pinID;
                                            if (int.TryParse(val, out rowIdx))
                                            {
                                                CompWizardData.m_complibtable.connectorDataList[cmbSelectedIndex].PinDataList[j].pinID = (rowIdx - 1).ToString();
                                            }
                                        }
                                    }

                                    // Rebuilds the connector's five summary cells from the
                                    // remaining pin rows, then reloads the pin grid from the
                                    // updated data.
                                    this.UpdateConnectorTableForPinListColumns(cmbSelectedIndex, string.Empty);

                                    ReLoadPinGridFromDataTable(cmbSelectedIndex);
                                }
                            }
                            else
                            {
                                // For a component row the index is normally ID-based; during a
                                // search the grid position is used, since the filtered table holds
                                // only some rows.
                                iIndex = GetCurSelectedRowIndex(complibGrid);
                                if (m_NewGridTable != null)
                                {
                                    iIndex = Convert.ToInt32(complibGrid.SelectedIndex);
                                }
                                if (-1 != iIndex && iIndex < m_complibTable.Rows.Count)
                                {
                                    // During a search the row is deleted from the shared data by
                                    // its ID, and if that succeeded, the unfiltered copy is
                                    // refreshed.
                                    if (m_NewGridTable != null)
                                    {
                                        m_bIsTabledataModified = false;
                                        int iRowID = Convert.ToInt32(m_complibTable.Rows[iIndex].ItemArray[0]);
                                        if (iRowID != 0)
                                        {
                                            CompWizardData.DeleteRowFromTable(ref m_bIsTabledataModified, iRowID);
                                            if (m_bIsTabledataModified)
                                            {
                                                GetModifiedDataTable();
                                            }
                                        }
                                    }

                                    // The ID is read before RemoveAt, since the row's values are
                                    // gone after the removal.
                                    int iConnIndex = Convert.ToInt32(m_complibTable.Rows[iIndex].ItemArray[0]) - 1;
                                    m_complibTable.Rows.RemoveAt(iIndex);
                                    // connectorDataList is indexed by row ID minus one, which a
                                    // filtered grid position need not match. Every removal from
                                    // the table must be matched there, or later rows would show
                                    // another connector's pins.
                                    CompWizardData.m_complibtable.connectorDataList.RemoveAt(iConnIndex);
                                    m_complibTable = CompWizardData.m_complibtable.CompWizardDataTable;
                                    // The selection stays at the same position, moves to the new
                                    // last row if the removed row was last, or falls back to 0.
                                    if (iIndex < m_complibTable.Rows.Count)
                                        complibGrid.SelectedIndex = iIndex;
                                    else if (m_complibTable.Rows.Count == iIndex && m_complibTable.Rows.Count != 0)
                                        complibGrid.SelectedIndex = iIndex - 1;
                                    else
                                        complibGrid.SelectedIndex = 0;
                                }
                            }
                        }

                    }
                }
                else if ((bool)interConnRadioButton.IsChecked)
                {
                    // Interconnect rows have no connector data, so only the table row, plus the
                    // shared row during a search, is removed.
                    iIndex = GetCurSelectedRowIndex(complibGrid);
                    if (-1 != iIndex && iIndex < m_complibTable.Rows.Count)
                    {
                        if (m_NewGridTable != null)
                        {
                            m_bIsTabledataModified = false;
                            int iRowID = Convert.ToInt32(m_complibTable.Rows[iIndex].ItemArray[0]);
                            if (iRowID != 0)
                            {
                                CompWizardData.DeleteRowFromTable(ref m_bIsTabledataModified, iRowID);
                                if (m_bIsTabledataModified)
                                {
                                    GetModifiedDataTable();
                                }
                            }
                        }

                        m_complibTable.Rows.RemoveAt(iIndex);
                    }
                }

                // Clearing the clipboard disables Paste, whose row reference may point at a row
                // that has changed.
                System.Windows.Clipboard.Clear();
                SWApiUtility.SetNormalCursor();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Inserts a row from the row header context menu. In connectors mode it goes into the pin
        /// list or the component table depending on the grid; in interconnect mode into the
        /// component table.
        /// </summary>
        private void rowmenuinsert_Click(object sender, RoutedEventArgs e)
        {
            int iNewRowIndex = -1;
            try
            {
                SWApiUtility.SetWaitCursor();
                if ((bool)connectorsRadioButton.IsChecked)
                {
                    DependencyObject obj = (DependencyObject)e.OriginalSource;
                    while (obj != null && !(obj is ContextMenu))
                    {
                        obj = VisualTreeHelper.GetParent(obj);
                    }
                    if (obj != null)
                    {
                        ContextMenu cm = (ContextMenu)obj;
                        if (cm.PlacementTarget is DataGridRowHeader)
                        {
                            obj = cm.PlacementTarget as DataGridRowHeader;
                            while (obj != null && !(obj is DataGrid))
                            {
                                obj = VisualTreeHelper.GetParent(obj);
                            }
                            DataGrid currentDgCtrl = (DataGrid)obj;
                            if (currentDgCtrl == null)
                                return;
                            if (currentDgCtrl.Name == "PinGrid")
                            {
                                AddRowToPinListTable(out iNewRowIndex);
                            }
                            else
                            {
                                AddRowToSelectedCompTypeTable();
                            }
                        }
                    }
                }
                else if ((bool)interConnRadioButton.IsChecked)
                {
                    AddRowToSelectedCompTypeTable();
                }
                SWApiUtility.SetNormalCursor();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Inserts a pin row above the selected pin row, copying its values and giving it the pin
        /// number selIndex + 1, then adds the matching PinData. With row 2 selected, the new row
        /// goes to position 2 with pin number "3". A message is shown if no component is selected,
        /// and nothing happens without a pin selection. iNewRowIndex returns the row count before
        /// the insert.
        /// </summary>
        private void AddRowToPinListTable(out int iNewRowIndex)
        {
            try
            {
                iNewRowIndex = m_pinlibTable.Rows.Count;
                if (GetCurSelectedRowIndex(complibGrid) == -1)
                {
                    System.Windows.MessageBox.Show(RTCSResource.LoadResource("PPLW_CreateCompFirst"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                int selIndex = PinGrid.SelectedIndex;
                if (-1 != selIndex)
                {
                    int count = CompWizardData.m_pinlibtable.GetColumnCount();
                    List<string> selRow = new List<string>();
                    List<KeyValuePair<string, string>> arrPinTblColNameAndVal = new List<KeyValuePair<string, string>>();

                    DataColumnCollection columns = null;
                    DataRowView editRow = null;

                    // When the selection is one past the last row, e.g. on the grid's new-item
                    // row, the last data row is used as the template.
                    if (m_pinlibTable.Rows.Count != 0 && selIndex == m_pinlibTable.Rows.Count)
                    {
                        editRow = PinGrid.Items[selIndex - 1] as DataRowView;
                    }
                    else
                    {
                        editRow = PinGrid.Items[selIndex] as DataRowView;
                    }
                    if (editRow != null)
                    {
                        columns = editRow.Row.Table.Columns;

                        for (int i = 0; i < columns.Count; i++)
                        {
                            if (columns[i].Caption.Equals(RTCSResource.LoadResource("CMM_String_PinNumber")))
                            {
                                arrPinTblColNameAndVal.Add(new KeyValuePair<string, string>(columns[i].ToString(), (selIndex + 1).ToString()));
                            }
                            else
                            {
                                arrPinTblColNameAndVal.Add(new KeyValuePair<string, string>(columns[i].ToString(), editRow[i].ToString()));
                            }

                        }
                        for (int k = 0; k < arrPinTblColNameAndVal.Count; k++)
                        {
                            selRow.Add(arrPinTblColNameAndVal[k].Value);
                        }

                    }
                    else
                    {
                        // Without a template row the new row has only its pin number and empty
                        // cells. The name and value list stays empty, so UpdateConnectorDataList
                        // takes the pin number from the first value.
                        for (int i = 0; i < count; i++)
                        {
                            if (i == 0)
                            {
                                selRow.Add((selIndex + 1).ToString());
                            }
                            else
                            {
                                selRow.Add("");
                            }
                        }
                    }

                    // The row goes into the shared pin table at selIndex and the cache is re-read;
                    // the PinData insert uses the same index, so both lists stay aligned.
                    CompWizardData.m_pinlibtable.InsertOneRowData(selIndex, selRow);
                    m_pinlibTable = CompWizardData.m_pinlibtable.CompWizardDataTable;
                    if (selRow.Count != 0)
                        UpdateConnectorDataList(selIndex, selRow, arrPinTblColNameAndVal);


                    PinGrid.SelectedIndex = selIndex;
                }
                System.Windows.Clipboard.Clear();
            }
            catch
            {
                // On an exception the out value is still assigned, as the row count or -1.
                if (m_pinlibTable != null)
                {
                    iNewRowIndex = m_pinlibTable.Rows.Count;
                }
                else
                    iNewRowIndex = -1;
            }
        }

        /// <summary>
        /// Builds a PinData for a newly inserted pin row and inserts it at iRowIndex in the
        /// selected connector's PinDataList, then renumbers the pins and refreshes the connector's
        /// summary cells. Only the five standard fields are set from the row; added columns are not
        /// copied into additionalProperty.
        /// </summary>
        private void UpdateConnectorDataList(int iRowIndex, List<string> arrRowData, List<KeyValuePair<string, string>> pinTblColNameAndVal)
        {
            try
            {
                PinData pinDataList = new PinData();
                if (pinTblColNameAndVal.Count != 0)
                {
                    for (int j = 0; j < arrRowData.Count; j++)
                    {
                        if (pinTblColNameAndVal[j].Key.Equals(RTCSResource.LoadResource("CMM_String_PinNumber")))
                        {
                            pinDataList.pinID = pinTblColNameAndVal[j].Value;
                        }
                        if (pinTblColNameAndVal[j].Key.Equals(RTCSResource.LoadResource("CLIB_Column_Terminal")))
                        {
                            pinDataList.terminalName = pinTblColNameAndVal[j].Value;
                        }
                        if (pinTblColNameAndVal[j].Key.Equals(RTCSResource.LoadResource("CLIB_Column_Seal")))
                        {
                            pinDataList.sealName = pinTblColNameAndVal[j].Value;
                        }
                        if (pinTblColNameAndVal[j].Key.Equals(RTCSResource.LoadResource("CLIB_Column_Plug")))
                        {
                            pinDataList.plugName = pinTblColNameAndVal[j].Value;
                        }
                        if (pinTblColNameAndVal[j].Key.Equals(RTCSResource.LoadResource("CMM_String_Miscellaneous")))
                        {
                            pinDataList.miscName = pinTblColNameAndVal[j].Value;
                        }
                    }
                }
                else
                {
                    pinDataList.pinID = arrRowData[0];
                    pinDataList.terminalName = "";
                    pinDataList.sealName = "";
                    pinDataList.plugName = "";
                    pinDataList.miscName = "";
                }

                // The connector is found from the selected component row, as in
                // AddRowToPinListTable.
                int cmbSelectedIndex = GetCurSelectedRowIndex(complibGrid);
                // When appending at the end, any pin number that is not an integer is replaced by
                // the smallest positive integer not yet in the list: pins "1", "A", "2" become
                // "1", "3", "2".
                if (iRowIndex == CompWizardData.m_complibtable.connectorDataList[cmbSelectedIndex].PinDataList.Count())
                {
                    CompWizardData.m_complibtable.connectorDataList[cmbSelectedIndex].PinDataList.Insert(iRowIndex, pinDataList);

                    List<string> arrPinNoList = new List<string>();
                    for (int k = 0; k < CompWizardData.m_complibtable.connectorDataList[cmbSelectedIndex].PinDataList.Count; k++)
                    {

                        arrPinNoList.Add(CompWizardData.m_complibtable.connectorDataList[cmbSelectedIndex].PinDataList[k].pinID);
                    }

                    if (arrPinNoList != null && arrPinNoList.Count != 0)
                    {
                        int result = -1;
                        int replaceIndex = -1;
                        for (int i = 0; i < arrPinNoList.Count; i++)
                        {
                            if (!int.TryParse(arrPinNoList[i], out result))
                            {
                                replaceIndex = 1;
                                while (arrPinNoList.Contains(replaceIndex.ToString()))
                                {
                                    replaceIndex++;
                                }
                                arrPinNoList[i] = replaceIndex.ToString();
                            }
                        }
                    }

                    for (int k = 0; k < CompWizardData.m_complibtable.connectorDataList[cmbSelectedIndex].PinDataList.Count; k++)
                    {
                        CompWizardData.m_complibtable.connectorDataList[cmbSelectedIndex].PinDataList[k].pinID = arrPinNoList[k];
                    }
                }
                else
                {
                    // When inserting in the middle, every numeric pin number after the new one is
                    // raised by one, so pins 1, 2, 3 with a new "2" at index 1 become 1, 2, 3, 4.
                    CompWizardData.m_complibtable.connectorDataList[cmbSelectedIndex].PinDataList.Insert(iRowIndex, pinDataList);
                    if (CompWizardData.m_complibtable.connectorDataList[cmbSelectedIndex].PinDataList.Count > 1)
                    {

                        string replaceVal = string.Empty;
                        int result = -1;
                        for (int i = iRowIndex + 1; i < CompWizardData.m_complibtable.connectorDataList[cmbSelectedIndex].PinDataList.Count; i++)
                        {
                            string val = CompWizardData.m_complibtable.connectorDataList[cmbSelectedIndex].PinDataList[i].pinID;
                            if (int.TryParse(val.Trim(), out result))
                            {
                                replaceVal = Convert.ToString(result + 1);
                            }
                            else
                            {
                                replaceVal = val;
                            }
                            CompWizardData.m_complibtable.connectorDataList[cmbSelectedIndex].PinDataList[i].pinID = replaceVal.ToString();
                        }
                    }
                }

                UpdateConnectorTableForPinListColumns(cmbSelectedIndex, string.Empty);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns the selected row's ID (column 0) minus one, the index used for
        /// connectorDataList, so ID 5 gives 4. Returns -1 when nothing is selected, the item is not
        /// a row or the ID is not numeric.
        /// </summary>
        private int GetCurSelectedRowIndex(System.Windows.Controls.DataGrid dg)
        {
            int iSelectedIndex = -1;
            try
            {
                object rowId = null;
                if (dg.SelectedCells.Count > 0)
                {
                    DataGridCellInfo info = dg.SelectedCells[0];
                    object selItem = info.Item;
                    if (selItem.ToString() == "System.Data.DataRowView")
                    {
                        rowId = ((DataRowView)selItem).Row.ItemArray[0];
                    }
                }

                if (rowId != null)
                {
                    iSelectedIndex = Convert.ToInt32(rowId) - 1;
                }
            }
            catch
            {

            }
            return iSelectedIndex;
        }

        /// <summary>
        /// Refreshes the connector row's summary cells from the pin table. An empty column name
        /// refreshes all five; a standard pin column name refreshes only its counterpart, e.g. the
        /// terminal column updates the terminals list. Other names and out-of-range indexes change
        /// nothing.
        /// </summary>
        private void UpdateConnectorTableForPinListColumns(int iConnTblRowIndex, string pinListTblcolName)
        {
            try
            {
                if (iConnTblRowIndex < m_complibTable.Rows.Count && -1 != iConnTblRowIndex)
                {
                    DataRow editRow = null;

                    editRow = m_complibTable.Rows[iConnTblRowIndex];

                    if (!pinListTblcolName.Equals(string.Empty))
                    {
                        if (pinListTblcolName.Equals(RTCSResource.LoadResource("CMM_String_PinNumber")))
                        {
                            UpdateSpecifiedColInConnectorTable(iConnTblRowIndex, pinListTblcolName, RTCSResource.LoadResource("CLIB_Column_Pins"), ref editRow);
                        }
                        else if (pinListTblcolName.Equals(RTCSResource.LoadResource("CLIB_Column_Terminal")))
                        {
                            UpdateSpecifiedColInConnectorTable(iConnTblRowIndex, pinListTblcolName, RTCSResource.LoadResource("CLIB_Column_Terminals"), ref editRow);
                        }
                        else if (pinListTblcolName.Equals(RTCSResource.LoadResource("CLIB_Column_Seal")))
                        {
                            UpdateSpecifiedColInConnectorTable(iConnTblRowIndex, pinListTblcolName, RTCSResource.LoadResource("CLIB_Column_Pins_Seals"), ref editRow);
                        }
                        else if (pinListTblcolName.Equals(RTCSResource.LoadResource("CLIB_Column_Plug")))
                        {
                            UpdateSpecifiedColInConnectorTable(iConnTblRowIndex, pinListTblcolName, RTCSResource.LoadResource("CLIB_Column_Pins_Plugs"), ref editRow);
                        }
                        else if (pinListTblcolName.Equals(RTCSResource.LoadResource("CMM_String_Miscellaneous")))
                        {
                            UpdateSpecifiedColInConnectorTable(iConnTblRowIndex, pinListTblcolName, RTCSResource.LoadResource("CLIB_Column_Pins_Miscs"), ref editRow);
                        }
                    }
                    else
                    {
                        editRow = m_complibTable.Rows[iConnTblRowIndex];
                        UpdateSpecifiedColInConnectorTable(iConnTblRowIndex,RTCSResource.LoadResource("CMM_String_PinNumber"),RTCSResource.LoadResource("CLIB_Column_Pins"), ref editRow);
                        UpdateSpecifiedColInConnectorTable(iConnTblRowIndex, RTCSResource.LoadResource("CLIB_Column_Terminal"), RTCSResource.LoadResource("CLIB_Column_Terminals"), ref editRow);
                        UpdateSpecifiedColInConnectorTable(iConnTblRowIndex, RTCSResource.LoadResource("CLIB_Column_Seal"), RTCSResource.LoadResource("CLIB_Column_Pins_Seals"), ref editRow);
                        UpdateSpecifiedColInConnectorTable(iConnTblRowIndex, RTCSResource.LoadResource("CLIB_Column_Plug"), RTCSResource.LoadResource("CLIB_Column_Pins_Plugs"), ref editRow);
                        UpdateSpecifiedColInConnectorTable(iConnTblRowIndex, RTCSResource.LoadResource("CMM_String_Miscellaneous"), RTCSResource.LoadResource("CLIB_Column_Pins_Miscs"), ref editRow);
                    }
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Joins the trimmed values of pinListTblColName from every pin row with commas and writes
        /// the result into connTblColName of editRow, so " T1", "T2" and "" give "T1,T2,". Nothing
        /// is written when there are no pin rows or the connector column is absent.
        /// </summary>
        private void UpdateSpecifiedColInConnectorTable(int iConnTblRowIndex, string pinListTblColName, string connTblColName, ref DataRow editRow)
        {
            List<string> arrVals = new List<string>();
            int connColIndex = -1;
            string valToBeUpdated = string.Empty;
            string currentTblColVal = string.Empty;
            connColIndex = CompWizardData.m_complibtable.GetSpecifiedColumnIndex(connTblColName.Trim());
            foreach (DataRow row in m_pinlibTable.Rows)
            {
                currentTblColVal = row[pinListTblColName].ToString().Trim();
                arrVals.Add(currentTblColVal);
            }
            if (arrVals != null && arrVals.Count > 0)
            {
                valToBeUpdated = string.Join(",", arrVals.ToArray());
                if (editRow != null && -1 != connColIndex)
                {
                    editRow[connColIndex] = valToBeUpdated;
                }
            }
        }

        /// <summary>
        /// Inserts a component row above the selected one, copying its values except the ID, or
        /// default values if the selected item is not a data row. An index not below the row count
        /// appends through AddOneNewRowForGrid. During a search the insert goes into the shown
        /// table and the unfiltered copy is refreshed.
        /// </summary>
        private void AddRowToSelectedCompTypeTable()
        {
            try
            {
                int iNewRowIndex = GetCurSelectedRowIndex(complibGrid);
                if (m_NewGridTable != null)
                {
                    iNewRowIndex = Convert.ToInt32(complibGrid.SelectedIndex);
                }
                // With no selection the last grid item's index is used: with 4 grid items it
                // becomes 3.
                if (iNewRowIndex == -1)
                {
                    iNewRowIndex = complibGrid.Items.Count - 1;
                }

                if (-1 != iNewRowIndex)
                {
                    if (iNewRowIndex < m_complibTable.Rows.Count)
                    {
                        int count = CompWizardData.m_complibtable.GetColumnCount();
                        List<string> arrEditRow = new List<string>();
                        DataRowView iSelectRow = complibGrid.Items[iNewRowIndex] as DataRowView;
                        if (iSelectRow != null)
                        {
                            //ID Column is hide
                            for (int i = 1; i < count; i++)
                            {
                                arrEditRow.Add(iSelectRow[i].ToString());
                            }
                        }
                        else
                        {
                            int iNameColIndex = CompWizardData.m_complibtable.GetCompNameColumnIndex();
                            for (int i = 1; i < count; i++)
                            {
                                string strDefVal = RTCSResource.LoadResource("CMM_AddRow_NewValue");
                                if (i == iNameColIndex)
                                {
                                    strDefVal = RTCSResource.LoadResource("CLBW_DefaultRowName") + (m_iRowAddNum + 1);
                                    m_iRowAddNum++;
                                }
                                arrEditRow.Add(strDefVal);
                            }
                        }
                        if (m_NewGridTable != null)
                        {
                            CompWizardData.m_complibtable.InsertOneRowData(iNewRowIndex, arrEditRow, m_complibTable);
                            this.GetModifiedDataTable();
                            m_bIsTabledataModified = true;
                        }
                        else
                        {
                            CompWizardData.m_complibtable.InsertOneRowData(iNewRowIndex, arrEditRow);
                            m_complibTable = CompWizardData.m_complibtable.CompWizardDataTable;
                        }
                    }
                    else
                    {
                        AddOneNewRowForGrid(out iNewRowIndex);
                    }
                    // The new row ends up at the insert position and is selected.
                    complibGrid.SelectedIndex = iNewRowIndex;
                }
                System.Windows.Clipboard.Clear();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Opens the header rename editor: within the header template, the element named childGrid
        /// is shown and childGrid1 is hidden. Clicks outside a column header do nothing.
        /// </summary>
        private void editborder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DependencyObject obj = (DependencyObject)e.OriginalSource;
            object edit = GetControlObject(obj, "childGrid");
            Grid grid = (Grid)edit;
            if (grid != null)
            {
                while (obj != null && !(obj is DataGridColumnHeader))
                {
                    obj = VisualTreeHelper.GetParent(obj);
                }
                DataGridColumnHeader header = (DataGridColumnHeader)obj;
                if (header == null)
                    return;
                edit = GetControlObject((DependencyObject)e.OriginalSource, "childGrid1");
                if (edit != null)
                {
                    ((Grid)edit).Visibility = Visibility.Hidden;
                }
                grid.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Applies a header rename. The new text is trimmed, and blank text is ignored.
        /// ChangeDataGridColumnHeader uses the owning grid's name to pick the table to rename; only
        /// when it succeeds does the header show the new text and the template switch back.
        /// </summary>
        private void okborder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DependencyObject obj = (DependencyObject)e.OriginalSource;
            object edit = GetControlObject(obj, "childGrid");
            Grid grid = (Grid)edit;
            if (grid != null)
            {

                DependencyObject objDataGrid = obj;

                while (objDataGrid != null && !(objDataGrid is DataGrid))
                {
                    objDataGrid = VisualTreeHelper.GetParent(objDataGrid);
                }
                DataGrid currentDgCtrl = (DataGrid)objDataGrid;
                if (currentDgCtrl == null)
                    return;
                while (obj != null && !(obj is DataGridColumnHeader))
                {
                    obj = VisualTreeHelper.GetParent(obj);
                }
                DataGridColumnHeader header = (DataGridColumnHeader)obj;
                if (header == null)
                    return;
                edit = GetControlObject((DependencyObject)e.OriginalSource, "txtbox_HeaderTmp");
                string strNewHeader = "";
                if (edit != null)
                {
                    strNewHeader = ((TextBox)edit).Text.Trim();
                }

                if (strNewHeader.Trim().Equals(""))
                {
                    return;
                }

                if (this.ChangeDataGridColumnHeader(header, strNewHeader, currentDgCtrl.Name.Trim()))
                {
                    header.Column.Header = strNewHeader;
                    edit = GetControlObject((DependencyObject)e.OriginalSource, "childGrid1");
                    if (edit != null)
                    {
                        ((Grid)edit).Visibility = Visibility.Visible;
                    }
                    grid.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Cancels a header rename: the text box gets the current header back and the template
        /// switches back.
        /// </summary>
        private void cancelborder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DependencyObject obj = (DependencyObject)e.OriginalSource;
            object edit = GetControlObject(obj, "childGrid");
            Grid grid = (Grid)edit;
            if (grid != null)
            {
                while (obj != null && !(obj is DataGridColumnHeader))
                {
                    obj = VisualTreeHelper.GetParent(obj);
                }
                DataGridColumnHeader header = (DataGridColumnHeader)obj;
                if (header == null)
                    return;
                edit = GetControlObject((DependencyObject)e.OriginalSource, "txtbox_HeaderTmp");
                ((TextBox)edit).Text = header.Column.Header.ToString();
                edit = GetControlObject((DependencyObject)e.OriginalSource, "childGrid1");
                if (edit != null)
                {
                    ((Grid)edit).Visibility = Visibility.Visible;
                }
                grid.Visibility = Visibility.Hidden;
            }
        }

        #region Drag And Drop File
        /// <summary>
        /// Accepts any drag effect over the path box and marks the event handled.
        /// </summary>
        private void FilePath_PreviewDragEnter(object sender, System.Windows.DragEventArgs e)
        {
            e.Effects = DragDropEffects.All;
            e.Handled = true;
        }

        /// <summary>
        /// Takes the first dropped file. A file whose lowercased extension is "xml" becomes the
        /// path and is loaded by the handler for the checked mode, called with the TextBox as
        /// sender so that handler reads the path from FilePath. Other files are ignored.
        /// </summary>
        private void FilePath_PreviewDrop(object sender, System.Windows.DragEventArgs e)
        {
            object swFileArray = e.Data.GetData(DataFormats.FileDrop);
            if (null == swFileArray)
            {
                return;
            }
            TextBox txtBox = sender as TextBox;
            if (txtBox != null)
            {
                string xlsPath = string.Format("{0}", ((string[])swFileArray)[0]);
                int dotIndex = xlsPath.LastIndexOf(".");
                String fileType = xlsPath.Substring(dotIndex + 1).ToLower();
                if (fileType.Equals("xml"))
                {
                    txtBox.Text = xlsPath;
                    SWApiUtility.SetWaitCursor();
                    if ((bool)interConnRadioButton.IsChecked)
                    {
                        this.OnComponentTypeSelectionChanged(txtBox, null);
                    }
                    else if ((bool)connectorsRadioButton.IsChecked)
                    {
                        this.connectorsRadioButton_Checked(txtBox, null);
                    }
                    SWApiUtility.SetNormalCursor();
                }
            }
        }
        #endregion
        /// <summary>
        /// For Backspace, e.Handled is set to false on each path and never to true, so the key
        /// keeps its normal grid behaviour. Delete clears the clipboard, which disables Paste.
        /// </summary>
        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Back)
            {
                try
                {
                    DataGrid data = (DataGrid)sender;
                    if (data.CurrentItem != null)
                    {
                        if (data.CurrentItem is DataRowView)
                        {
                            object rowId = null;
                            rowId = ((DataRowView)data.CurrentItem).Row.ItemArray[0];
                            if (rowId != null)
                            {
                                try
                                {
                                    int pinId = Convert.ToInt32(rowId);
                                }
                                catch
                                {
                                    e.Handled = false;
                                }
                            }
                            return;
                        }
                    }
                    e.Handled = false;
                }
                catch
                {
                    e.Handled = false;
                }
            }
            else if (e.Key == Key.Delete)
                System.Windows.Clipboard.Clear();
        }

        /// <summary>
        /// Enables Copy and Paste on the row context menu. The clipboard text is split at tabs;
        /// Paste needs at least two parts, the first "DataGridName@" plus this grid's name and the
        /// second containing "ID@", as CopyOneRowFromGrid writes them. Copy needs a selected
        /// DataRowView.
        /// </summary>
        private void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            string[] strCopyData = System.Windows.Forms.Clipboard.GetText().Split('\t');
            ContextMenu copyContext = sender as ContextMenu;
            System.Windows.Controls.DataGrid currentGrid = copyContext.PlacementTarget as System.Windows.Controls.DataGrid;
            foreach (MenuItem menu in copyContext.Items)
            {
                if (menu.Name == "complibGridMenuCopy")
                {
                    menu.IsEnabled = true;
                    if (currentGrid == null)
                    {
                        menu.IsEnabled = false;
                    }
                    else
                    {
                        if (!(currentGrid.SelectedItem is DataRowView))
                        {
                            menu.IsEnabled = false;
                        }
                    }
                }
                else if (menu.Name == "complibGridMenuPaste")
                {
                    if (!System.Windows.Clipboard.ContainsText() || strCopyData.Length < 2)
                    {
                        menu.IsEnabled = false;
                    }
                    else
                    {
                        if (strCopyData[0].IndexOf("DataGridName@") == -1)
                        {
                            menu.IsEnabled = false;
                        }
                        else
                        {
                            string strCopyDgName = strCopyData[0].Remove(0, "DataGridName@".Length);
                            if (currentGrid == null)
                            {
                                menu.IsEnabled = false;
                            }
                            else
                            {
                                if (currentGrid.Name != strCopyDgName)
                                {
                                    menu.IsEnabled = false;
                                }
                                else
                                {
                                    // With no data row selected Paste stays enabled; with one
                                    // selected it is disabled whenever the row's ID value is
                                    // non-null.
                                    DataRowView rowView = currentGrid.SelectedItem as DataRowView;
                                    if (rowView == null)
                                    {
                                        menu.IsEnabled = true;
                                    }
                                    else
                                    {
                                        if (rowView[RTCSResource.LoadResource("CLIB_Column_ID")] != null)
                                        {
                                            menu.IsEnabled = false;
                                        }
                                    }
                                }
                            }
                        }
                        if (strCopyData.Length > 1)
                        {
                            if (strCopyData[1].IndexOf("ID@") == -1)
                            {
                                menu.IsEnabled = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copy stores a reference to the selected component row; Paste inserts a copy of that row
        /// at the selection and keeps the selected index.
        /// </summary>
        private void ContextMenu_Click(object sender, RoutedEventArgs e)
        {
            int selectedIndx = 0;
            MenuItem it = sender as MenuItem;
            if (it.Name == "complibGridMenuCopy")
            {
                this.CopyOneRowFromGrid(complibGrid);
                return;
            }
            else if (it.Name == "complibGridMenuPaste")
            {
                selectedIndx = complibGrid.SelectedIndex;
                this.PasteToNewRowForGrid(LibraryItemType.Cable, 0);
                complibGrid.SelectedIndex = selectedIndx;
                return;
            }
        }

        /// <summary>
        /// Writes a reference to the selected row, not its values: "DataGridName@" plus the grid
        /// name, a tab, "ID@" plus the ID column's value and another tab, e.g.
        /// "DataGridName@complibGrid\tID@7\t". Returns false without a data row.
        /// </summary>
        private bool CopyOneRowFromGrid(DataGrid datagrid)
        {
            string strCopyData = string.Empty;
            strCopyData = strCopyData + "DataGridName@" + datagrid.Name;
            strCopyData = strCopyData + "\t";

            DataRowView rowView = datagrid.SelectedItem as DataRowView;
            if (rowView == null)
                return false;
            int count = datagrid.Columns.Count;
            for (int i = 0; i < count; i++)
            {
                if (datagrid.Columns[i].Header.ToString().Equals(RTCSResource.LoadResource("CLIB_Column_ID")))
                {
                    strCopyData = strCopyData + "ID@" + rowView[i]?.ToString();
                    strCopyData = strCopyData + "\t";
                    break;
                }
            }

            System.Windows.Forms.Clipboard.Clear();
            System.Windows.Forms.Clipboard.SetText(strCopyData);
            return true;
        }

        /// <summary>
        /// Inserts a copy of the row whose ID is on the clipboard. Columns after the ID are copied
        /// from the first table row with that ID, and an ID that is not found inserts an empty
        /// value list. The row goes at the selected index or at the end; pasteRow is replaced by
        /// the grid selection.
        /// </summary>
        private bool PasteToNewRowForGrid(LibraryItemType type, int pasteRow)
        {
            string[] strCopyData = System.Windows.Forms.Clipboard.GetText().Split('\t');
            int id = complibGrid.SelectedIndex - 1;
            try
            {
                // The ID follows "ID@" in the second clipboard part. A missing part or non-numeric
                // text gives -1, which inserts a default row named with the next row counter.
                id = Convert.ToInt32(strCopyData[1].Remove(0, "ID@".Length));
            }
            catch
            {
                id = -1;
            }

            int count = CompWizardData.m_complibtable.GetColumnCount();
            int iNameColumnIndex = CompWizardData.m_complibtable.GetCompNameColumnIndex();
            List<string> arrRow = new List<string>();

            if (id != -1)
            {
                for (int i = 0; i < m_complibTable.Rows.Count; i++)
                {
                    if (Convert.ToInt32(m_complibTable.Rows[i][RTCSResource.LoadResource("CLIB_Column_ID")]) == id)
                    {
                        for (int j = 1; j < m_complibTable.Columns.Count; j++)
                        {
                            arrRow.Add(m_complibTable.Rows[i][j].ToString());
                        }
                        break;
                    }
                }
            }
            else
            {
                for (int i = 1; i < count; i++)
                {
                    string strDefValue = RTCSResource.LoadResource("CMM_AddRow_NewValue");
                    if (i == iNameColumnIndex)
                    {
                        strDefValue = RTCSResource.LoadResource("CLBW_DefaultRowName") + (m_iRowAddNum + 1);
                        m_iRowAddNum++;
                    }
                    arrRow.Add(strDefValue);
                }
            }

            pasteRow = complibGrid.SelectedIndex;
            if (pasteRow == -1)
                pasteRow = complibGrid.Items.Count;
            // During a search the row is inserted into the shown table and the unfiltered copy
            // refreshed, as in AddRowToSelectedCompTypeTable.
            if (m_NewGridTable != null)
            {
                CompWizardData.m_complibtable.InsertOneRowData(pasteRow, arrRow, m_complibTable);
                this.GetModifiedDataTable();
                m_bIsTabledataModified = true;
            }
            else
            {
                CompWizardData.m_complibtable.InsertOneRowData(pasteRow, arrRow);
                m_complibTable = CompWizardData.m_complibtable.CompWizardDataTable;
            }
            return true;
        }

        /// <summary>
        /// The toggle shows or hides the pin list label and grid.
        /// </summary>
        private void DisplayPinList_Checked(object sender, RoutedEventArgs e)
        {
            LabelPinList.Visibility = Visibility.Visible;
            PinGrid.Visibility = Visibility.Visible;
        }

        private void DisplayPinList_Unchecked(object sender, RoutedEventArgs e)
        {
            LabelPinList.Visibility = Visibility.Hidden;
            PinGrid.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Picks a library file and reloads the current mode from it. If a type other than the
        /// first was selected, custom types are read from the new file, the path is remembered for
        /// interconnects and the item at index 1 is selected. With index 0, the path is remembered
        /// for connectors.
        /// </summary>
        private void BrowseCompFile_Click(object sender, RoutedEventArgs e)
        {
            string path = "";
            string initDir = "";
            int selectedIndx = -1;
            int itemsCount = 0;

            List<string> lstItems = new List<string>();

            string filter = RTCSResource.LoadResource("CMM_FILTER_XML");
            string title = RTCSResource.LoadResource("CMM_TITLE_Open");
            int result = FileApiUtility.OpenFileDialog("", initDir, filter, title, false, out path);
            if (result == 0)
            {
                if (File.Exists(path))
                {
                    SWApiUtility.SetWaitCursor();
                    FilePath.Text = path;
                    selectedIndx = ComponentType.SelectedIndex;
                    itemsCount = ComponentType.Items.Count;
                    // Items from index 4 on are the previous file's custom types. They are
                    // collected before removal, because removing while indexing would shift
                    // positions.
                    if (itemsCount > defaultInterConnAccTypeCount)
                    {
                        for (int i = defaultInterConnAccTypeCount; i < itemsCount; i++)
                        {
                            lstItems.Add(ComponentType.Items[i].ToString());
                        }

                        for (int i = 0; i < lstItems.Count; i++)
                        {
                            ComponentType.Items.Remove(lstItems[i]);
                        }
                    }
                    if (selectedIndx > 0)
                    {
                        this.AddOtherComponentTypesToComboBoxItems(path);
                        lastUsedFilePathForOthers = path;
                        this.ComponentType.SelectedIndex = 1;
                    }
                    else if (selectedIndx == 0)
                    {
                        lastUsedFilePathForComp = path;
                    }

                    // The mode's handler is called with the Button as sender, so it loads the text
                    // in FilePath.
                    if ((bool)interConnRadioButton.IsChecked)
                    {
                        this.OnComponentTypeSelectionChanged(sender,null);
                    }
                    else if ((bool)connectorsRadioButton.IsChecked)
                    {
                        this.connectorsRadioButton_Checked(sender, null);
                    }

                    // After a search, the cache is pointed back at the shared table and the
                    // modified flag is cleared.
                    if (m_NewGridTable != null)
                    {
                        m_complibTable = CompWizardData.m_complibtable.CompWizardDataTable;
                        m_complibTable.RowDeleted += m_complibTable_RowDeleted;
                        ShowDataGridTableData(true);
                        m_bIsTabledataModified = false;
                    }

                    SWApiUtility.SetNormalCursor();
                }
            }
        }

        /// <summary>
        /// True when the name holds only ASCII letters, digits, hyphens and underscores; an empty
        /// string also matches. "Cable_2" passes and "Cable 2" fails.
        /// </summary>
        public static bool hasSpecialChararacter(string accessoryTypeName)
        {
            Regex regexItem = new Regex("^[a-zA-Z0-9-_]*$");
            return regexItem.IsMatch(accessoryTypeName);
        }

        /// <summary>
        /// Adds a custom interconnect type name to whichever type combo is visible and selects it.
        /// The trimmed name must start with a letter or underscore, pass hasSpecialChararacter and
        /// not match an existing item ignoring case. Char.IsLetter also accepts non-ASCII letters,
        /// so "Äb" passes the first check and is refused by the second.
        /// </summary>
        private void AddNewInterconnectAndAccessoriesType_Click(object sender, RoutedEventArgs e)
        {
            string accessoryTypeName = NewInterconnectAndAccessoriesType.Text.Trim();
            if (!accessoryTypeName.Equals(""))
            {
                bool result = false;
                if (Char.IsLetter(accessoryTypeName, 0) || accessoryTypeName[0].Equals('_'))
                {
                    result = true;
                }
                if (!result)
                {
                    System.Windows.MessageBox.Show(RTCSResource.LoadResource("CLBW_String_SpecialCharactersNotAllowed")
                                    , RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK
                                    , MessageBoxImage.Hand);
                    return;
                }
                if (!hasSpecialChararacter(accessoryTypeName))
                {
                    System.Windows.MessageBox.Show(RTCSResource.LoadResource("CLBW_String_SpecialCharactersNotAllowed")
                                    , RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK
                                    , MessageBoxImage.Hand);
                    return;
                }
                // The visible combo decides which list is checked and extended.
                if (ComponentType.IsVisible)
                {
                    for (int i = 0; i < ComponentType.Items.Count; i++)
                    {
                        if (ComponentType.Items[i].ToString().ToUpper().Equals(accessoryTypeName.ToUpper()))
                        {
                            System.Windows.MessageBox.Show(string.Format(RTCSResource.LoadResource("CLBW_String_InterconnectAndAccessoriesTypeExists"), accessoryTypeName)
                                            , RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK
                                            , MessageBoxImage.Hand);

                            return;
                        }
                    }

                    if (accessoryTypeName.Contains(' '))
                    {
                        System.Windows.MessageBox.Show(RTCSResource.LoadResource("CLBW_String_SpacesNotAllowed")
                                        , RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK
                                        , MessageBoxImage.Hand);
                        return;
                    }
                    ComponentType.Items.Add(accessoryTypeName);
                    ComponentType.SelectedItem = accessoryTypeName;
                    NewInterconnectAndAccessoriesType.Clear();
                }
                else
                {
                    for (int i = 0; i < ComponentTypeForNewLibrary.Items.Count; i++)
                    {
                        if (ComponentTypeForNewLibrary.Items[i].ToString().ToUpper().Equals(accessoryTypeName.ToUpper()))
                        {
                            System.Windows.MessageBox.Show(string.Format(RTCSResource.LoadResource("CLBW_String_InterconnectAndAccessoriesTypeExists"), accessoryTypeName)
                                            , RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK
                                            , MessageBoxImage.Hand);

                            return;
                        }
                    }

                    if (accessoryTypeName.Contains(' '))
                    {
                        System.Windows.MessageBox.Show(RTCSResource.LoadResource("CLBW_String_SpacesNotAllowed")
                                        , RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK
                                        , MessageBoxImage.Hand);
                        return;
                    }
                    ComponentTypeForNewLibrary.Items.Add(accessoryTypeName);
                    ComponentTypeForNewLibrary.SelectedItem = accessoryTypeName;
                    NewInterconnectAndAccessoriesType.Clear();
                }
            }
        }

        /// <summary>
        /// The add button is enabled only while the box holds non-blank text.
        /// </summary>
        private void NewInterconnectAndAccessoriesType_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!NewInterconnectAndAccessoriesType.Text.Trim().Equals(""))
            {
                AddNewInterconnectAndAccessoriesType.IsEnabled = true;
            }
            else
            {
                AddNewInterconnectAndAccessoriesType.IsEnabled = false;
            }
        }

        /// <summary>
        /// Adds custom types from an interconnects XML file. Every root child after the first four
        /// becomes a combo item with "_Parent" removed from its name, so "Clips_Parent" gives
        /// "Clips". A load or parse error shows a message, and a missing file adds nothing.
        /// </summary>
        private void AddOtherComponentTypesToComboBoxItems(string interconnAndAccFilePath)
        {
            XmlDocument xmlDoc = new XmlDocument();
            if (File.Exists(interconnAndAccFilePath))
            {
                try
                {
                    xmlDoc.Load(interconnAndAccFilePath);
                    XmlNodeList rootNodes = xmlDoc.DocumentElement.ChildNodes;
                    if (rootNodes.Count > defaultInterConnAccTypeCount)
                    {
                        for (int i = defaultInterConnAccTypeCount; i < rootNodes.Count; i++)
                        {
                            this.ComponentType.Items.Add(rootNodes[i].Name.ToString().Replace("_Parent", ""));
                        }
                    }
                }
                catch
                {
                    System.Windows.MessageBox.Show(RTCSResource.LoadResource("CLBW_String_InvalidData") + " " + interconnAndAccFilePath + ".", RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK
                            , MessageBoxImage.Hand);
                }
            }
        }

        /// <summary>
        /// New-library counterpart of OnComponentTypeSelectionChanged. It offers to save edits of
        /// the previous type, resets the shared data and grid columns for the chosen type and loads
        /// lastUsedFilePathForOthers if that file exists. It then hides the pin list and takes a
        /// new snapshot. It does not clear a search filter.
        /// </summary>
        private void OnComponentTypeForNewLibrarySelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                this.complibGrid.RowHeight = 20;
                String selectText = string.Empty;
                int cmbIndex = ComponentTypeForNewLibrary.SelectedIndex;
                // A -1 index throws here and ends the handler in the catch.
                selectText = ComponentTypeForNewLibrary.Items[cmbIndex].ToString();
                if (m_complibTableOrg != null)
                {
                    if (this.IsTableDataModified())
                    {
                        string caption = RTCSResource.LoadResource("CMM_Waring_DataModified");
                        string title = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                        if (MessageBoxResult.Yes == System.Windows.MessageBox.Show(caption, title, MessageBoxButton.YesNo, MessageBoxImage.Warning))
                        {
                            // UseLastSelection makes SaveXmlData use lastSelIndexOfNewCompType,
                            // the type still in the grid.
                            this.UseLastSelection = true;
                            this.SaveFile_Click(this, null);
                            this.UseLastSelection = false;
                        }
                        
                    }
                }

                // The interconnect path is shown; an empty or missing file leaves the new type
                // with no rows loaded.
                FilePath.Clear();
                FilePath.Text = lastUsedFilePathForOthers;

                if (selectText.Equals("Terminals",StringComparison.InvariantCultureIgnoreCase))
                {
                    selectText = "Terminal";
                    LabelCompLib.Content = RTCSResource.LoadResource("CLBW_TerminalList_Lable");
                    if (m_complibTable != null)
                    {
                        m_complibTable.Clear();
                        m_complibTable.Columns.Clear();
                    }
                    if ((bool)interConnRadioButton.IsChecked)
                    {
                        complibGrid.RowHeight = 25;
                    }

                    CompWizardData.InitTerminalData(selectText);
                    CompWizardData.m_complibtable.InitDataTableColumns();
                    this.InitTableDataGridColumn();
                    if (File.Exists(FilePath.Text))
                    {
                        SWApiUtility.SetWaitCursor();

                        this.LoadDataFromXmlFile(FilePath.Text, selectText);

                        SWApiUtility.SetNormalCursor();
                    }

                }
                else if (selectText.Equals("Seals",StringComparison.InvariantCultureIgnoreCase))
                {
                    selectText = "Seal";
                    LabelCompLib.Content = RTCSResource.LoadResource("CLBW_SealList_Lable");
                    if (m_complibTable != null)
                    {
                        m_complibTable.Clear();
                        m_complibTable.Columns.Clear();
                    }

                    CompWizardData.InitTerminalData(selectText);
                    CompWizardData.m_complibtable.InitDataTableColumns();
                    this.InitTableDataGridColumn();
                    if (File.Exists(FilePath.Text))
                    {
                        SWApiUtility.SetWaitCursor();

                        this.LoadDataFromXmlFile(FilePath.Text, selectText);

                        SWApiUtility.SetNormalCursor();
                    }

                }
                else if (selectText.Equals("Plugs",StringComparison.InvariantCultureIgnoreCase))
                {
                    selectText = "Plug";
                    LabelCompLib.Content = RTCSResource.LoadResource("CLBW_PlugList_Lable");
                    if (m_complibTable != null)
                    {
                        m_complibTable.Clear();
                        m_complibTable.Columns.Clear();
                    }

                    CompWizardData.InitTerminalData(selectText);
                    CompWizardData.m_complibtable.InitDataTableColumns();
                    this.InitTableDataGridColumn();
                    if (File.Exists(FilePath.Text))
                    {
                        SWApiUtility.SetWaitCursor();

                        this.LoadDataFromXmlFile(FilePath.Text, selectText);

                        SWApiUtility.SetNormalCursor();
                    }

                }
                else if (selectText.Equals("Misc",StringComparison.InvariantCultureIgnoreCase))
                {
                    selectText = "Misc";
                    LabelCompLib.Content = RTCSResource.LoadResource("CLBW_MiscCompList_Lable");
                    if (m_complibTable != null)
                    {
                        m_complibTable.Clear();
                        m_complibTable.Columns.Clear();
                    }

                    CompWizardData.InitTerminalData(selectText);
                    CompWizardData.m_complibtable.InitDataTableColumns();
                    this.InitTableDataGridColumn();
                    if (File.Exists(FilePath.Text))
                    {
                        SWApiUtility.SetWaitCursor();

                        this.LoadDataFromXmlFile(FilePath.Text, selectText);

                        SWApiUtility.SetNormalCursor();
                    }

                }
                else if (ComponentTypeForNewLibrary.Items.Count > defaultInterConnAccTypeCount)
                {
                    cmbIndex = ComponentTypeForNewLibrary.SelectedIndex;
                    if (cmbIndex >= 0)
                    {
                        selectText = ComponentTypeForNewLibrary.Items[cmbIndex].ToString();
                    }
                    else
                        selectText = "Terminal";
                    LabelCompLib.Content = selectText + " " + RTCSResource.LoadResource("CLBW_List_Lable");
                    if (m_complibTable != null)
                    {
                        m_complibTable.Clear();
                        m_complibTable.Columns.Clear();
                    }
                    CompWizardData.InitTerminalData(selectText);
                    CompWizardData.m_complibtable.InitDataTableColumns();
                    this.InitTableDataGridColumn();
                    if (File.Exists(FilePath.Text))
                    {
                        SWApiUtility.SetWaitCursor();

                        this.LoadDataFromXmlFile(FilePath.Text, selectText);

                        SWApiUtility.SetNormalCursor();
                    }

                }

                if (PinGrid.Visibility == Visibility.Visible)
                {
                    PinGrid.Visibility = Visibility.Hidden;
                }
                if (LabelPinList.Visibility == Visibility.Visible)
                {
                    LabelPinList.Visibility = Visibility.Hidden;
                }
                if (btnDisplayPinList.Visibility == Visibility.Visible)
                {
                    btnDisplayPinList.Visibility = Visibility.Hidden;
                }

                if (m_complibTableOrg != null)
                {
                    m_complibTableOrg.Clear();
                    m_complibTableOrg.Columns.Clear();
                }
                else
                {
                    m_complibTableOrg = new DataTable();
                }
                this.m_complibTableOrg = m_complibTable.Copy();
                // Remembers which new-library type the grid now holds, for the next
                // save-before-switch.
                lastSelIndexOfNewCompType = cmbIndex;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Runs before a pin cell is edited. Without a selected component row the edit is refused
        /// with a message. Otherwise the cell's current text is recorded for
        /// PinGrid_CellEditEnding. For a row whose first cell is empty, a pin row is added instead,
        /// the edit is cancelled and the new row is selected.
        /// </summary>
        private void PinGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            int iNewRowIndex = -1;
            try
            {
                if (GetCurSelectedRowIndex(complibGrid) == -1)
                {
                    System.Windows.MessageBox.Show(RTCSResource.LoadResource("PPLW_CreateCompFirst"),  RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    e.Cancel = true;
                    return;
                }
                TextBlock cellText = e.Column.GetCellContent(e.Row) as TextBlock;
                // The displayed TextBlock holds the value before editing; cells with other content
                // record an empty string.
                pinListCellValBeforeEdit = cellText != null ? cellText.Text.Trim() : string.Empty;

                DataGridRow row = e.Row;
                if (row != null)
                {
                    object selItem = null;
                    selItem = ((DataRowView)row.Item).Row.ItemArray[0];
                    if (selItem != null)
                    {
                        // DBNull and empty strings both give an empty ToString, so a row without a
                        // pin number triggers the insert.
                        if (string.IsNullOrEmpty(selItem.ToString()))
                        {
                            AddRowToPinListTable(out iNewRowIndex);
                        }
                        if (iNewRowIndex != -1)
                        {
                            e.Cancel = true;
                            PinGrid.SelectedIndex = iNewRowIndex;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Sizes both grids on every layout pass. Widths follow the main window width minus 280.
        /// Heights depend on the window height band (835 to 935, up to 1000, above 1000) and on
        /// whether the pin list is visible; below 835 heights are not changed. The pin label is
        /// placed 10 and the pin grid 40 below complibGrid's height.
        /// </summary>
        private void UserControl_LayoutUpdated(object sender, EventArgs e)
        {

            mainWinHeight = MainWindow.GetCurrentHeight();
            mainWinWidth = MainWindow.GetCurrentWidth();
            complibGrid.Width = mainWinWidth - 280;
            PinGrid.MaxWidth = mainWinWidth - 280;
            if (mainWinHeight >= 835 && mainWinHeight <= 935)
            {
                if (!PinGrid.IsVisible)
                {
                    objTblHeight.RestrictGridHeight(ref complibGrid, 12);
                    PinGrid.Height = 0;
                }
                else
                {
                    if (PinGrid.Items.Count >= 5)
                    {
                        objTblHeight.RestrictGridHeight(ref complibGrid, 5);
                        marginLabelPinList = new Thickness(10, complibGrid.Height + 10, 0, 0);
                        LabelPinList.Margin = marginLabelPinList;
                        marginPinGrid = new Thickness(10, complibGrid.Height + 40, 0, 0);
                        PinGrid.Margin = marginPinGrid;
                        objTblHeight.RestrictGridHeight(ref PinGrid, 4);
                    }
                    else
                    {
                        if (complibGrid.Items.Count >= 5)
                        {
                            // 5 or more component rows are capped at a height of 125.
                            complibGrid.Height = 125;
                        }
                        else
                        {
                            // 3 components give 3 * 20 + 50 = 110, placing the label at 120 and
                            // the pin grid at 150.
                            complibGrid.Height = complibGrid.Items.Count * 20 + 50;
                        }

                        marginLabelPinList = new Thickness(10, complibGrid.Height + 10, 0, 0);
                        LabelPinList.Margin = marginLabelPinList;
                        marginPinGrid = new Thickness(10, complibGrid.Height + 40, 0, 0);
                        PinGrid.Margin = marginPinGrid;
                        objTblHeight.RestrictGridHeight(ref PinGrid, PinGrid.Items.Count);
                    }
                }
            }
            else if (mainWinHeight > 935 && mainWinHeight <= 1000)
            {
                if (!PinGrid.IsVisible)
                {
                    objTblHeight.RestrictGridHeight(ref complibGrid, 15);
                    PinGrid.Height = 0;
                }
                else
                {
                    if (PinGrid.Items.Count >= 5)
                    {
                        objTblHeight.RestrictGridHeight(ref complibGrid, 9);
                        marginLabelPinList = new Thickness(10, complibGrid.Height + 10, 0, 0);
                        LabelPinList.Margin = marginLabelPinList;
                        marginPinGrid = new Thickness(10, complibGrid.Height + 40, 0, 0);
                        PinGrid.Margin = marginPinGrid;
                        objTblHeight.RestrictGridHeight(ref PinGrid, 5);
                    }
                    else
                    {
                        if (complibGrid.Items.Count >= 8)
                        {
                            complibGrid.Height = 185;
                        }
                        else
                        {
                            // Fewer than 8 components use the same row formula; 8 or more get 185.
                            complibGrid.Height = complibGrid.Items.Count * 20 + 50;
                        }

                        marginLabelPinList = new Thickness(10, complibGrid.Height + 10, 0, 0);
                        LabelPinList.Margin = marginLabelPinList;
                        marginPinGrid = new Thickness(10, complibGrid.Height + 40, 0, 0);
                        PinGrid.Margin = marginPinGrid;
                        objTblHeight.RestrictGridHeight(ref PinGrid, PinGrid.Items.Count);
                    }
                }
            }
            else if (mainWinHeight > 1000)
            {
                if (!PinGrid.IsVisible)
                {
                    objTblHeight.RestrictGridHeight(ref complibGrid, 20);
                    PinGrid.Height = 0;
                }
                else
                {
                    if (PinGrid.Items.Count >= 5)
                    {
                        objTblHeight.RestrictGridHeight(ref complibGrid, 13);
                        marginLabelPinList = new Thickness(10, complibGrid.Height + 10, 0, 0);
                        LabelPinList.Margin = marginLabelPinList;
                        marginPinGrid = new Thickness(10, complibGrid.Height + 40, 0, 0);
                        PinGrid.Margin = marginPinGrid;
                        objTblHeight.RestrictGridHeight(ref PinGrid, 5);
                    }
                    else
                    {
                        objTblHeight.RestrictGridHeight(ref complibGrid, 14);
                        marginLabelPinList = new Thickness(10, complibGrid.Height + 10, 0, 0);
                        LabelPinList.Margin = marginLabelPinList;
                        marginPinGrid = new Thickness(10, complibGrid.Height + 40, 0, 0);
                        PinGrid.Margin = marginPinGrid;
                        objTblHeight.RestrictGridHeight(ref PinGrid, PinGrid.Items.Count);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the connector library into complibGrid and its pins into PinGrid; the radio calls
        /// it, and so do the browse and drop handlers with a Button or TextBox sender. In existing
        /// library mode it flushes pin edits, offers to save, clears both tables and loads the
        /// file, then adds pin columns for additional properties and takes snapshots. In new
        /// library mode it loads the last connector file if it exists.
        /// </summary>
        private void connectorsRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Switching mode drops any search filter.
                if (m_NewGridTable != null)
                {
                    m_NewGridTable = null;
                }

                UpdateSearchTextBox(RTCSResource.LoadResource("CLBW_Search_Component"));

                if (m_bIsTabledataModified)
                {
                    m_complibTable = CompWizardData.m_complibtable.CompWizardDataTable;
                    m_complibTable.RowDeleted += m_complibTable_RowDeleted;
                }
                
                LabelNewInterconnectAndAccessoriesType.Visibility = Visibility.Hidden;
                ComponentType.Visibility = Visibility.Hidden;
                ComponentTypeForNewLibrary.Visibility = Visibility.Hidden;
                NewInterconnectAndAccessoriesType.Visibility = Visibility.Hidden;
                NewInterconnectAndAccessoriesTypeBorder.BorderThickness = new Thickness(0, 0, 0, 0);
                NewInterconnectAndAccessoriesTypeBorder.Visibility = Visibility.Hidden;
                AddNewInterconnectAndAccessoriesType.Visibility = Visibility.Hidden;

                if (m_tablStepModel.wizardData.selectType == 2)
                {
                    if (m_complibTableOrg != null)
                    {
                        if (m_tablStepModel.wizardData.selectType == 2)
                        {
                            HandlePinTableDataModification();
                        }
                        if (this.IsTableDataModified())
                        {
                            string caption = RTCSResource.LoadResource("CMM_Waring_DataModified");
                            string title = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                            if (MessageBoxResult.Yes == System.Windows.MessageBox.Show(caption, title, MessageBoxButton.YesNo, MessageBoxImage.Warning))
                            {
                                this.UseLastSelection = true;
                                this.SaveFile_Click(this, null);
                                this.UseLastSelection = false;
                            }
                            
                        }
                    }
                    string path, selectText;
                    selectText = path = string.Empty;
                    Type invokerType = sender.GetType();

                    // The path is FilePath's text for Button or TextBox callers, else the last
                    // connector file, else the routing option's component library path.
                    if (invokerType.FullName.Equals("System.Windows.Controls.Button") || invokerType.FullName.Equals("System.Windows.Controls.TextBox"))
                    {
                        path = FilePath.Text;
                    }
                    else if (lastUsedFilePathForComp != "")
                    {
                        path = lastUsedFilePathForComp;
                    }
                    else
                        RoutingOptionUtility.GetRoutingCompLibPath(out path);

                    selectText = "component";
                    LabelCompLib.Content = RTCSResource.LoadResource("CLBW_CompList_Lable");

                    m_strCompType = selectText;
                    if (m_complibTable != null)
                    {
                        m_complibTable.Clear();
                        m_complibTable.Columns.Clear();
                    }

                    if (m_pinlibTable != null)
                    {
                        m_pinlibTable.Clear();
                        m_pinlibTable.Columns.Clear();
                    }
                    // InitComponentData resets the shared data for connectors before the columns
                    // are rebuilt and the file is loaded.
                    CompWizardData.InitComponentData();
                    this.InitTableDataGridColumn();
                    SWApiUtility.SetWaitCursor();
                    ShowDataGridTableData(true);

                    if (this.LoadDataFromXmlFile(path, selectText))
                    {
                        // Additional pin columns are taken from the first connector that has pins.
                        // Each property key not yet a pin column is added after the five standard
                        // columns, with "PinsAdditionalProperty_" removed from its name and that
                        // pin's value in every row, then inserted into PinGrid. Two such
                        // properties become columns 5 and 6.
                        Dictionary<string, string> arrAdditionalColNames = null;
                        if (CompWizardData.m_complibtable.connectorDataList != null && CompWizardData.m_complibtable.connectorDataList.Count > 0)
                        {
                            for (int i = 0; i < CompWizardData.m_complibtable.connectorDataList.Count; i++)
                            {
                                if (CompWizardData.m_complibtable.connectorDataList[i].PinDataList != null && CompWizardData.m_complibtable.connectorDataList[i].PinDataList.Count > 0)
                                {

                                    arrAdditionalColNames = CompWizardData.m_complibtable.connectorDataList[i].PinDataList[0].additionalProperty;
                                    break;
                                }

                            }
                        }

                        if (arrAdditionalColNames != null && arrAdditionalColNames.Count > 0)
                        {
                            int iInsertColIndex = defaultPinListColCount;

                            List<string> arrOrgColNames = null;
                            foreach (KeyValuePair<string, string> col in arrAdditionalColNames)
                            {
                                CompWizardData.m_pinlibtable.GetAllColumnNames(out arrOrgColNames);
                                if (!arrOrgColNames.Contains(col.Key))
                                {
                                    string colName = col.Key.Replace("PinsAdditionalProperty_", "");
                                    CompWizardData.m_pinlibtable.AddOneColumnName(colName, iInsertColIndex);
                                    CompWizardData.m_pinlibtable.InitNewColumnRowValue(colName, iInsertColIndex, col.Value);

                                    InsertDataGridColumn(PinGrid, AddColumnType.TextBox, iInsertColIndex, colName, colName, 150, false, Visibility.Visible);
                                    iInsertColIndex++;
                                }
                            }
                        }
                        lastUsedFilePathForComp = path;
                        // The first row is selected when nothing is selected or the last item is.
                        if (complibGrid.SelectedIndex == -1 || complibGrid.SelectedIndex == complibGrid.Items.Count - 1)
                        {
                            if (complibGrid.Items.Count != 0)
                            {

                                this.complibGrid.SelectedIndex = 0;
                                if (this.PinGrid.Items.Count != 0)
                                {
                                    this.PinGrid.SelectedIndex = 0;
                                }
                            }
                        }
                    }
                    // connectorDataListOrg gets a new list holding the same elements as
                    // connectorDataList after the load.
                    CompWizardData.connectorDataListOrg = new List<ConnectorData>(CompWizardData.m_complibtable.connectorDataList);

                    btnDisplayPinList.Visibility = Visibility.Visible;
                    if ((bool)btnDisplayPinList.IsChecked)
                    {
                        PinGrid.Visibility = Visibility.Visible;
                        LabelPinList.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        PinGrid.Visibility = Visibility.Hidden;
                        LabelPinList.Visibility = Visibility.Hidden;
                    }
                    if (m_complibTableOrg != null)
                    {
                        m_complibTableOrg.Clear();
                        m_complibTableOrg.Columns.Clear();
                    }
                    else
                    {
                        m_complibTableOrg = new DataTable();
                    }
                    this.m_complibTableOrg = m_complibTable.Copy();
                    SWApiUtility.SetNormalCursor();
                }
                else if (m_tablStepModel.wizardData.selectType == 0)
                {
                    string selectText = "";
                    if (m_complibTableOrg != null)
                    {
                        if (this.IsTableDataModified())
                        {
                            string caption = RTCSResource.LoadResource("CMM_Waring_DataModified");
                            string title = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                            if (MessageBoxResult.Yes == System.Windows.MessageBox.Show(caption, title, MessageBoxButton.YesNo, MessageBoxImage.Warning))
                            {
                                this.UseLastSelection = true;
                                this.SaveFile_Click(this, null);
                                this.UseLastSelection = false;
                            }
                            
                        }
                    }
                    // New library: the last connector file is shown and loaded if it exists.
                    FilePath.Clear();
                    FilePath.Text = lastUsedFilePathForComp;

                    selectText = "component";
                    LabelCompLib.Content = RTCSResource.LoadResource("CLBW_CompList_Lable");

                    if (m_complibTable != null)
                    {
                        m_complibTable.Clear();
                        m_complibTable.Columns.Clear();
                    }

                    CompWizardData.InitComponentData();
                    CompWizardData.m_complibtable.InitDataTableColumns();
                    this.InitTableDataGridColumn();
                    if (File.Exists(FilePath.Text))
                    {
                        SWApiUtility.SetWaitCursor();
                        this.LoadDataFromXmlFile(FilePath.Text, selectText);
                        SWApiUtility.SetNormalCursor();
                    }

                    btnDisplayPinList.Visibility = Visibility.Visible;
                    if ((bool)btnDisplayPinList.IsChecked)
                    {
                        PinGrid.Visibility = Visibility.Visible;
                        LabelPinList.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        PinGrid.Visibility = Visibility.Hidden;
                        LabelPinList.Visibility = Visibility.Hidden;
                    }
                    if (m_complibTableOrg != null)
                    {
                        m_complibTableOrg.Clear();
                        m_complibTableOrg.Columns.Clear();
                    }
                    else
                    {
                        m_complibTableOrg = new DataTable();
                    }
                    this.m_complibTableOrg = m_complibTable.Copy();
                }
                // Set only after any save-before-switch has run, so that save used the previous
                // mode.
                lastRadioBtnSelected = RTCSResource.LoadResource("CLBW_ConnectorsLibrary");
            }
            catch
            {

            }
        }

        /// <summary>
        /// Shows the custom-type controls and loads the selected type through the combo handler of
        /// the current mode. lastRadioBtnSelected is set afterwards, for the same reason as in
        /// connectorsRadioButton_Checked.
        /// </summary>
        private void interConnRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            LabelNewInterconnectAndAccessoriesType.Visibility = Visibility.Visible;
            NewInterconnectAndAccessoriesType.Visibility = Visibility.Visible;
            NewInterconnectAndAccessoriesTypeBorder.BorderThickness = new Thickness(0.5, 0.5, 0.5, 0.5);
            NewInterconnectAndAccessoriesTypeBorder.Visibility = Visibility.Visible;
            AddNewInterconnectAndAccessoriesType.Visibility = Visibility.Visible;

            if (m_tablStepModel.wizardData.selectType == 2)
            {
                ComponentType.Visibility = Visibility.Visible;
                ComponentTypeForNewLibrary.Visibility = Visibility.Hidden;
                OnComponentTypeSelectionChanged(sender, null);
            }
            else if (m_tablStepModel.wizardData.selectType == 0)
            {
                ComponentType.Visibility = Visibility.Hidden;
                ComponentTypeForNewLibrary.Visibility = Visibility.Visible;
                OnComponentTypeForNewLibrarySelectionChanged(sender, null);
            }
            lastRadioBtnSelected = RTCSResource.LoadResource("CLBW_InterconnectAndAccessoriesLibrary");
        }

        /// <summary>
        /// Double-clicking one of the five read-only summary columns shows a message that points to
        /// the pin list, whose rows these values are built from.
        /// </summary>
        private void complibGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DataGrid dgSource = (DataGrid)e.Source;
                if (dgSource != null && dgSource.CurrentColumn != null && dgSource.CurrentColumn.Header != null)
                {
                    if (dgSource.CurrentColumn.Header.Equals(RTCSResource.LoadResource("CLIB_Column_Pins")) ||
                        dgSource.CurrentColumn.Header.Equals(RTCSResource.LoadResource("CLIB_Column_Terminals")) ||
                        dgSource.CurrentColumn.Header.Equals(RTCSResource.LoadResource("CLIB_Column_Pins_Plugs")) ||
                        dgSource.CurrentColumn.Header.Equals(RTCSResource.LoadResource("CLIB_Column_Pins_Seals")) ||
                        dgSource.CurrentColumn.Header.Equals(RTCSResource.LoadResource("CLIB_Column_Pins_Miscs")))
                    {
                        string title = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                        System.Windows.MessageBox.Show(RTCSResource.LoadResource("CLBW_ADD_PIN_DATA"), title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// When a pin cell edit ends with changed text, records the row and column for
        /// PinGrid_CurrentCellChanged. A new pin number is refused when empty or when another row
        /// already has it: with pins 1, 2, 3, changing 3 to 2 is refused. The old text is put back,
        /// the edit cancelled and a message shown. Added columns do not set columnBeingEdited;
        /// while it is empty, all five summary cells are refreshed later.
        /// </summary>
        private void PinGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                string val = string.Empty;
                val = (((System.Windows.Controls.TextBox)e.EditingElement).Text).Trim();
                int i = -1;
                if (!val.Equals(pinListCellValBeforeEdit))
                {
                    isPinListCellChanged = true;
                    rowBeingEdited = e.Row.Item as DataRowView;
                    if (e.Column.Header.ToString().Equals(RTCSResource.LoadResource("CMM_String_PinNumber")))
                    {
                        bool duplicate = false;
                        if (m_pinlibTable != null && m_pinlibTable.Columns.Count > 0 && m_pinlibTable.Rows.Count > 0)
                        {
                            for (int col = 0; col < m_pinlibTable.Columns.Count; col++)
                            {
                                if (m_pinlibTable.Columns[col].Caption.Equals(RTCSResource.LoadResource("CMM_String_PinNumber")))
                                {
                                    i = col;
                                    break;
                                }
                            }

                            if (i != -1)
                            {
                                string strDuplicateError = string.Empty;
                                string title = RTCSResource.LoadResource("CMM_MessageBox_Caption");

                                if (string.IsNullOrEmpty(val))
                                {
                                    duplicate = true;
                                    strDuplicateError = RTCSResource.CLBW_DuplicateOrEmpty_PinNo;
                                }
                                else
                                {
                                    List<string> arrCurColVals = new List<string>();

                                    for (int j = 0; j < m_pinlibTable.Rows.Count; j++)
                                    {
                                        arrCurColVals.Add(m_pinlibTable.Rows[j][i].ToString());
                                    }

                                    foreach (string colVal in arrCurColVals)
                                    {

                                        // The edited row's old value equals
                                        // pinListCellValBeforeEdit, which the changed text differs
                                        // from, so that row does not match itself.
                                        if (val.Equals(colVal.Trim()) && !val.Equals(pinListCellValBeforeEdit))
                                        {
                                            duplicate = true;
                                            strDuplicateError = RTCSResource.CLBW_PinNo_Exists + " " + RTCSResource.CLBW_DuplicateOrEmpty_PinNo;
                                            strDuplicateError = string.Format(strDuplicateError, val);
                                            break;
                                        }
                                    }
                                }

                                if (duplicate)
                                {
                                    e.Cancel = true;
                                    (((System.Windows.Controls.TextBox)e.EditingElement).Text) = pinListCellValBeforeEdit;
                                    ((System.Windows.Controls.DataGrid)(sender)).CancelEdit(DataGridEditingUnit.Cell);
                                    System.Windows.MessageBox.Show(strDuplicateError, title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                    isPinListCellChanged = false;
                                    rowBeingEdited = null;
                                    return;
                                }
                                else
                                {
                                    columnBeingEdited = RTCSResource.LoadResource("CMM_String_PinNumber");
                                }
                            }
                        }
                    }
                    else if (e.Column.Header.ToString().Equals(RTCSResource.LoadResource("CLIB_Column_Terminal")))
                    {
                        columnBeingEdited = RTCSResource.LoadResource("CLIB_Column_Terminal");
                    }
                    else if (e.Column.Header.ToString().Equals(RTCSResource.LoadResource("CLIB_Column_Seal")))
                    {
                        columnBeingEdited = RTCSResource.LoadResource("CLIB_Column_Seal");
                    }
                    else if (e.Column.Header.ToString().Equals(RTCSResource.LoadResource("CLIB_Column_Plug")))
                    {
                        columnBeingEdited = RTCSResource.LoadResource("CLIB_Column_Plug");
                    }
                    else if (e.Column.Header.ToString().Equals(RTCSResource.LoadResource("CMM_String_Miscellaneous")))
                    {
                        columnBeingEdited = RTCSResource.LoadResource("CMM_String_Miscellaneous");
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Once focus leaves the edited pin cell, EndEdit commits the row, so the pin table holds
        /// the new text before the connector's summary cells are rebuilt from it.
        /// </summary>
        private void PinGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            if (rowBeingEdited != null && isPinListCellChanged)
            {
                rowBeingEdited.EndEdit();
                int cmbSelectedIndex = GetCurSelectedRowIndex(complibGrid);
                this.UpdateConnectorTableForPinListColumns(cmbSelectedIndex, columnBeingEdited);
                rowBeingEdited = null;
                columnBeingEdited = string.Empty;
            }
        }

        /// <summary>
        /// Fills each termination type editor combo with the types from
        /// FileApiUtility.GetUserTerminationTypesFromReg when the combo is initialised.
        /// </summary>
        private void Combobox_TerminationType_Initialized(object sender, EventArgs e)
        {
            ComboBox combobox = sender as ComboBox;
            if (combobox != null)
            {
                List<string> terminationTypes = new List<string>();
                FileApiUtility.GetUserTerminationTypesFromReg(out terminationTypes);
                foreach (string item in terminationTypes)
                {
                    combobox.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Returns the DisplayIndex of the first column whose header matches colName ignoring case,
        /// or -1.
        /// </summary>
        private int GetGridColumnDisplayIndex(string colName, ref DataGrid currentDgCtrl)
        {
            foreach (DataGridColumn gridCol in currentDgCtrl.Columns)
            {
                if (gridCol.Header.ToString().Equals(colName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return gridCol.DisplayIndex;
                }
            }
            return -1;
        }

        /// <summary>
        /// Clears the search text and restores the placeholder.
        /// </summary>
        private void ComponentLibWizardClearTextImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ComponentLibWizardSearchBox.Clear();
            UpdateSearchTextBox("");
        }

        /// <summary>
        /// The grey foreground marks the placeholder; the first click removes it and switches to
        /// normal black text.
        /// </summary>
        private void ComponentLibWizardSearchBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (ComponentLibWizardSearchBox.Foreground == Brushes.LightGray)
            {
                ComponentLibWizardSearchBox.Clear();
                ComponentLibWizardSearchBox.FontStyle = FontStyles.Normal;
                ComponentLibWizardSearchBox.Foreground = Brushes.Black;
            }
        }

        /// <summary>
        /// An empty box gets its placeholder back, chosen the same way as after a type change.
        /// </summary>
        private void ComponentLibWizardSearchBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (ComponentLibWizardSearchBox.Text.Length == 0)
            {
                if (ComponentType.SelectedIndex > defaultInterConnAccTypeCount)
                {
                    String StrSearchPlaceholder = RTCSResource.LoadResource("CWLB_Search") + " " + ComponentType.Items[ComponentType.SelectedIndex].ToString();
                    UpdateSearchTextBox(StrSearchPlaceholder);
                }
                else
                {
                    UpdateSearchTextBox("");
                }
            }
        }

        /// <summary>
        /// Filters the component rows by the search text. The unfiltered rows are kept in
        /// m_NewGridTable, the filtered copy becomes m_complibTable, and each pass starts again
        /// from the unfiltered rows. A row stays when any of the name, SW document, description,
        /// part number or type name columns contains the text ignoring case, so "ab" matches
        /// "CAB-1".
        /// </summary>
        private void ComponentLibWizardSearchBox_TextChanged(object sender, TextChangedEventArgs e)
        {

            // Placeholder text built around the search resource is not treated as a query.
            if (ComponentLibWizardSearchBox.Text.Contains(RTCSResource.LoadResource("CWLB_Search")))
            {
                return;
            }

            if (m_complibTable != null)
            {
                // An empty box with no filter active has nothing to undo.
                if (string.IsNullOrEmpty(ComponentLibWizardSearchBox.Text) && m_NewGridTable == null)
                {
                    return;
                }
                m_bIsTabledataModified = false;
                if (ComponentLibWizardSearchBox.Text.Length > 0)
                {
                    ComponentLibWizardClearTextImage.Visibility = Visibility.Visible;
                }
                else
                {
                    ComponentLibWizardClearTextImage.Visibility = Visibility.Hidden;
                }

                // First pass: the current table is copied as the unfiltered source. Later passes
                // restore the shown table from that source before filtering.
                if (m_NewGridTable == null)
                {
                    m_NewGridTable = new DataTable();
                    m_NewGridTable = m_complibTable.Copy();
                }
                else
                {
                    m_complibTable = m_NewGridTable.Copy();
                }
                // The IDs (column 0) of matching rows are collected, each once.
                List<int> arrValidRowIds = new List<int>();
                for (int i = 0; i < m_NewGridTable.Columns.Count; i++)
                {
                    if (m_NewGridTable.Columns[i].ColumnName.Equals(RTCSResource.LoadResource("CLIB_Column_CompName"))
                        || m_NewGridTable.Columns[i].ColumnName.Equals("SWDocName")
                        || m_NewGridTable.Columns[i].ColumnName.Equals("TerminalName")
                        || m_NewGridTable.Columns[i].ColumnName.Equals("SealName")
                        || m_NewGridTable.Columns[i].ColumnName.Equals("PlugName")
                        || m_NewGridTable.Columns[i].ColumnName.Equals("MiscName")
                        || m_NewGridTable.Columns[i].ColumnName.Equals("SpliceName")
                        || m_NewGridTable.Columns[i].ColumnName.Equals("PartNumber")
                        || m_NewGridTable.Columns[i].ColumnName.Equals(RTCSResource.LoadResource("CLIB_Column_Description")))
                    {

                        for (int j = 0; j < m_NewGridTable.Rows.Count; j++)
                        {
                            string strContent = "";
                            if (m_NewGridTable.Columns[i].ColumnName.Equals(RTCSResource.LoadResource("CLIB_Column_CompName")))
                            {
                                strContent = m_NewGridTable.Rows[j][i].ToString();
                            }
                            else if (m_NewGridTable.Columns[i].ColumnName.Equals("SWDocName"))
                            {
                                strContent = m_NewGridTable.Rows[j][i].ToString();
                            }
                            else if (m_NewGridTable.Columns[i].ColumnName.Equals(RTCSResource.LoadResource("CLIB_Column_Description")))
                            {
                                strContent = m_NewGridTable.Rows[j][i].ToString();
                            }
                            else if (m_NewGridTable.Columns[i].ColumnName.Equals("TerminalName"))
                            {
                                strContent = m_NewGridTable.Rows[j][i].ToString();
                            }
                            else if (m_NewGridTable.Columns[i].ColumnName.Equals("SealName"))
                            {
                                strContent = m_NewGridTable.Rows[j][i].ToString();
                            }
                            else if (m_NewGridTable.Columns[i].ColumnName.Equals("PlugName"))
                            {
                                strContent = m_NewGridTable.Rows[j][i].ToString();
                            }
                            else if (m_NewGridTable.Columns[i].ColumnName.Equals("MiscName"))
                            {
                                strContent = m_NewGridTable.Rows[j][i].ToString();
                            }
                            else if (m_NewGridTable.Columns[i].ColumnName.Equals("SpliceName"))
                            {
                                strContent = m_NewGridTable.Rows[j][i].ToString();
                            }
                            else if (m_NewGridTable.Columns[i].ColumnName.Equals("PartNumber"))
                            {
                                strContent = m_NewGridTable.Rows[j][i].ToString();
                            }
                            if (strContent.ToLower().Contains(ComponentLibWizardSearchBox.Text.ToLower()))
                            {
                                if (!arrValidRowIds.Contains(Convert.ToInt32(m_NewGridTable.Rows[j][0])))
                                {
                                    arrValidRowIds.Add(Convert.ToInt32(m_NewGridTable.Rows[j][0]));
                                }
                            }
                        }
                    }
                }
                // Rows whose ID was not collected are deleted; i is stepped back after each Delete
                // for the row that takes the removed row's place.
                for (int i = 0; i < m_NewGridTable.Rows.Count; i++)
                {
                    if (!arrValidRowIds.Contains(Convert.ToInt32(m_NewGridTable.Rows[i][0])))
                    {
                        m_NewGridTable.Rows[i].Delete();
                        i--;
                    }
                }
                // The pin grid follows the first match, whose ID minus one indexes
                // connectorDataList; no match empties it.
                if (PinGrid.IsVisible)
                {
                    if (arrValidRowIds.Count > 0)
                    {
                        ReLoadPinGridFromDataTable(arrValidRowIds[0] - 1);
                    }
                    else
                    {
                        ReLoadPinGridFromDataTable(-1);
                    }
                }

                // Swap: m_complibTable becomes the filtered rows and m_NewGridTable the unfiltered
                // ones. The snapshot is set to the filtered rows, so filtering alone is not
                // reported as an unsaved change.
                DataTable remTable = new DataTable();
                remTable = m_complibTable.Copy();
                m_complibTable = m_NewGridTable.Copy();
                m_complibTableOrg = m_complibTable.Copy();
                m_NewGridTable = remTable.Copy();
                ShowDataGridTableData(true);
            }
        }

        /// <summary>
        /// During a search, grid edits go to a separate copy, so each finished edit is pushed into
        /// the shared data through CompWizardData.UpdateModifiedRowData. Outside a search the grid
        /// edits the shared table directly, and nothing is done here. If the shared data changed,
        /// the unfiltered copy is refreshed.
        /// </summary>
        private void complibGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                if (m_NewGridTable != null)
                {
                    Type invokeType = e.Column.GetType();
                    object selItem = e.Row.Item;
                    string objType = selItem.ToString();
                    DataRow row = null;

                    if (objType == "System.Data.DataRowView")
                    {
                        row = ((DataRowView)selItem).Row;
                    }

                    // Template columns (browse and termination type) pass index -1 and an empty
                    // value, leaving UpdateModifiedRowData to take the values from the row itself.
                    if (invokeType.Name.Equals("DataGridTemplateColumn"))
                    {
                        m_bIsTabledataModified = false;
                        CompWizardData.UpdateModifiedRowData(ref m_bIsTabledataModified, -1, row, "");
                        if (m_bIsTabledataModified)
                        {
                            this.GetModifiedDataTable();
                        }
                    }
                    else
                    {
                        // The editing TextBox sits in a DataGridCell, whose column's DisplayIndex
                        // is passed on with the new text; this assumes display order matches table
                        // column order.
                        TextBox modifyCell = (TextBox)e.EditingElement;
                        DataGridCell celEdit = modifyCell.Parent as DataGridCell;
                        string modifyVal = modifyCell.Text;
                        m_bIsTabledataModified = false;
                        CompWizardData.UpdateModifiedRowData(ref m_bIsTabledataModified, celEdit.Column.DisplayIndex, row, modifyVal);
                        if (m_bIsTabledataModified)
                        {
                            this.GetModifiedDataTable();
                        }
                    }
                }
            }
            catch
            {

            }
        }
    }
}
