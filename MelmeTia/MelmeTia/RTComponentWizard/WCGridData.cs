/*
 * Holds the in-memory model of the component wizard's grid tables: cell styles, cell data, rows,
 * column headers and whole tables, plus a factory that puts them together. A caller usually gets a
 * table with columns from c_GridTableHandle.CreateGridDataTable, builds cells with
 * CreateGridItemStyle and CreateGridItemData, wraps them in rows with CreateGridRowData, and
 * appends the rows through InsertOneRowData. Most classes only store values. c_GridItemData also
 * reacts to combo-box and radio-button selections by writing the command type and the chosen index
 * or label into static state on ComponentWizardProxy. The radio-button grid builder later reads
 * that same state to decide which button starts checked.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Controls;
using System;
using MelmeTia.Utility;
using System.Windows.Input;

namespace MelmeTia.RTComponentWizard
{
    /// <summary>
    /// Style values for one cell. Nothing here checks them. Width and height are ints, so
    /// CreateGridItemStyle truncates the doubles it receives (24.9 becomes 24).
    /// </summary>
    public class c_GridItemStyle
    {
        private int m_iItemWidth;
        private int m_iItemHeight;
        private System.Windows.Media.Brush m_iItemBackBrush;
        private System.Windows.Media.Brush m_iItemForeBrush;
        /// <summary>
        /// This is only an on/off flag, not a FontWeight value.
        /// </summary>
        private bool m_bIsFontWeight;
        private int m_iItemFontSize;
        private TextAlignment m_txtAlignment;
        private Thickness m_ItemMargin;
        private bool m_bIsItemAlignmentRight;
        private bool m_bIsFontItalic;
        public c_GridItemStyle() { }
        public Thickness ItemMargin
        {
            get { return m_ItemMargin; }
            set
            {
                m_ItemMargin = value;
            }
        }
        public TextAlignment txtAlignment
        {
            get { return m_txtAlignment; }
            set
            {
                m_txtAlignment = value;
            }
        }
        public int ItemWidth
        {
            get { return m_iItemWidth; }
            set
            {
                m_iItemWidth = value;
            }
        }
        public int ItemHeight
        {
            get { return m_iItemHeight; }
            set
            {
                m_iItemHeight = value;
            }
        }
        public System.Windows.Media.Brush ItemBackBrush
        {
            get { return m_iItemBackBrush; }
            set { m_iItemBackBrush = value; }
        }
        public System.Windows.Media.Brush ItemForeBrush
        {
            get { return m_iItemForeBrush; }
            set { m_iItemForeBrush = value; }
        }
        public bool IsItemFontWeight
        {
            get { return m_bIsFontWeight; }
            set { m_bIsFontWeight = value; }
        }
        public int ItemFontSize
        {
            get { return m_iItemFontSize; }
            set
            {
                m_iItemFontSize = value;
            }
        }
        public bool IsItemAlignmentRight
        {
            get { return m_bIsItemAlignmentRight; }
            set { m_bIsItemAlignmentRight = value; }
        }
        public bool IsFontItalic
        {
            get { return m_bIsFontItalic; }
            set { m_bIsFontItalic = value; }
        }
    }

    /// <summary>
    /// Data for one grid cell: its kind, text and tips, its positions in the table and in the WPF
    /// grid, list and radio-button contents, and a style. Fields the factory does not set keep
    /// their defaults: null references, zero indices and spans, and false flags.
    /// </summary>
    public  class c_GridItemData
    {
        private e_GridItemType m_eItemType;
        private ICommand m_BtnExecute;
        private string m_strItemText;
        private string m_strItemToolTip;
        private string m_strItemTextBlockTip;
        private int m_iItemColumnIndex;
        private int m_iItemRowIndex;
        private int m_iGridRowIndex;
        private int m_iGridCoIndex;
        private int m_iGridRowSpan;
        private int m_iGridCoSpan;
        /// <summary>
        /// Holds the combo box's selected index. selChangeHandler overwrites it on each selection
        /// change.
        /// </summary>
        private int m_ListIndex;
        private bool m_itemState;
        private List<string> m_ListContent;
        private UIElement m_ReferenceElement;
        private c_GridItemStyle m_GridItemStyle;
       
        /// <summary>
        /// Chooses which command family selChangeHandler maps indices to: connection points when
        /// true, mate references when false. The constructor resets it to false.
        /// </summary>
        public bool isCpoint;
        /// <summary>
        /// Labels and tooltips are matched by position. The tooltip list may be shorter than the
        /// label list, or null.
        /// </summary>
        private List<string> m_RadioBtnNames;
        private List<string> m_RadioBtnTips;
        /// <summary>
        /// The sender is cast straight to ComboBox, so this handler only fits a ComboBox
        /// SelectionChanged event. A selected item is expected, because its text becomes the
        /// combo's tooltip.
        /// </summary>
        public void selChangeHandler(object sender, SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ComboBox objCombo = (System.Windows.Controls.ComboBox)sender;
            string selItem = objCombo.SelectedItem.ToString();
            objCombo.ToolTip = selItem;
            // Example: with isCpoint true and index 2, setCmdType becomes swTraceCpoint2 and
            // m_CpointSelectedIndex becomes 2.
            int index = objCombo.SelectedIndex;
            m_ListIndex = index;
            if (isCpoint)
            {
                // Only indices 0 to 3 change setCmdType. Any other index, including -1, leaves the
                // command type as it was.
                switch (index)
                {
                    case 0:
                        ComponentWizardProxy.setCmdType = e_CommandType.swCpoint;
                        break;
                    case 1:
                        ComponentWizardProxy.setCmdType = e_CommandType.swTraceCpoint1;
                        break;
                    case 2:
                        ComponentWizardProxy.setCmdType = e_CommandType.swTraceCpoint2;
                        break;
                    case 3:
                        ComponentWizardProxy.setCmdType = e_CommandType.swTraceCpoint3;
                        break;
                }
                // The index is stored even when no case above matched.
                ComponentWizardProxy.m_CpointSelectedIndex = m_ListIndex;
            }
            else
            {
                // The same four-way mapping, for the mate-reference command family.
                switch (index)
                {
                    case 0:
                        ComponentWizardProxy.setCmdType = e_CommandType.swMateReference;
                        break;
                    case 1:
                        ComponentWizardProxy.setCmdType = e_CommandType.swTraceMateReference1;
                        break;
                    case 2:
                        ComponentWizardProxy.setCmdType = e_CommandType.swTraceMateReference2;
                        break;
                    case 3:
                        ComponentWizardProxy.setCmdType = e_CommandType.swTraceMateReference3;
                        break;
                }
                // The mate index is kept apart from the connection-point index, so each family
                // keeps its own last selection.
                ComponentWizardProxy.m_MateSelectedIndex = m_ListIndex;
            }

        }
        /// <summary>
        /// Only the type and isCpoint are set here. ItemEnabledState stays false unless a caller
        /// sets it, as CreateGridItemData does.
        /// </summary>
        public c_GridItemData(e_GridItemType ItemType)
        {
            m_eItemType = ItemType;
            isCpoint = false;
        }
        /// <summary>
        /// Builds a one-column grid with one fixed-height row per radio label and returns it.
        /// Returns null when there are no labels or when any exception is thrown, so a caller
        /// cannot tell these two cases apart.
        /// </summary>
        public System.Windows.Controls.Grid createChildGridWithRadioButtons()
        {
            try
            {
                if (m_RadioBtnNames != null && m_RadioBtnNames.Count > 0)
                {
                    System.Windows.Controls.Grid ChildGrid = new System.Windows.Controls.Grid();
                    ChildGrid.ColumnDefinitions.Add(new ColumnDefinition());


                    // Every radio row gets this same fixed height of 25 device-independent units.
                    GridLength childgridheigth = new GridLength(25);
                    // Example: labels [A, B] with m_CpointSelType "B" give storedSel "B". If
                    // m_CpointSelType is "X", storedSel takes m_MateSelType instead, which may
                    // match no label at all.
                    string storedSel = m_RadioBtnNames.Contains(ComponentWizardProxy.m_CpointSelType) ? ComponentWizardProxy.m_CpointSelType : ComponentWizardProxy.m_MateSelType;

                    for (int i = 0; i < m_RadioBtnNames.Count; i++)
                    {
                        RowDefinition rwdf = new RowDefinition();
                        rwdf.Height = childgridheigth;
                        ChildGrid.RowDefinitions.Add(rwdf);

                        System.Windows.Controls.RadioButton radioBtn = new System.Windows.Controls.RadioButton();
                        radioBtn.Content = m_RadioBtnNames[i];
                        // When the tooltip list is missing or too short, later buttons simply get
                        // no tooltip.
                        if (m_RadioBtnTips != null && m_RadioBtnTips.Count > i)
                        {
                            radioBtn.ToolTip = m_RadioBtnTips[i];
                        }
                        radioBtn.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        radioBtn.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        // The Tag keeps the button's position in the label list.
                        radioBtn.Tag = i;
                        // The handler is attached before IsChecked is set below. Checking the
                        // initial button therefore runs RdbBtn_Checked and writes the proxy's
                        // command type while the grid is still being built.
                        radioBtn.Checked += new RoutedEventHandler(RdbBtn_Checked);
                        // When a label equals the stored selection text (the connection-point text if a
                        // label equals it, otherwise the mate-reference text), only that button is
                        // checked. The first button is the default when no label equals it.
                        if (m_RadioBtnNames.Contains(storedSel))
                        {
                                if (radioBtn.Content.Equals(storedSel))
                                    {
                                      radioBtn.IsChecked = true;
                                    }
                        }
                        else if (i == 0)
                            {
                               radioBtn.IsChecked = true;
                            }
                        // Button i goes in row i of the single column, next to the row definition
                        // added for it in this same pass.
                        Grid.SetRow(radioBtn, i);
                        Grid.SetColumn(radioBtn, 0);
                        ChildGrid.Children.Add(radioBtn);
                    }
                    return ChildGrid;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                // Swallows the exception and gives the same null result as when there are no
                // labels.
                return null;
            }
        }

        /// <summary>
        /// Compares the checked button's label with resource strings and sets the matching command
        /// type. Connection-point labels update m_CpointSelType and mate-reference labels update
        /// m_MateSelType. A label that matches none of them changes nothing. Two labels map to
        /// swCpoint, and two others map to swTraceCpoint3.
        /// </summary>
        private void RdbBtn_Checked(object sender, RoutedEventArgs e)
        {
            // Cast with 'as', and s is used with no null check, so the sender is expected to be a
            // RadioButton with content.
            System.Windows.Controls.RadioButton s = sender as System.Windows.Controls.RadioButton;
            if (s.Content.ToString().Equals(MelmeTia.Resources.RTCSResource.RLM_MSG_CONNECTION_POINT_BASENAME) || s.Content.ToString().Equals(MelmeTia.Resources.RTCSResource.RLM_IDS_SWE_DEFLT_CPoint))
            {
                ComponentWizardProxy.setCmdType = e_CommandType.swCpoint;
                ComponentWizardProxy.m_CpointSelType = s.Content.ToString();
            }
            else if (s.Content.ToString().Equals(MelmeTia.Resources.RTCSResource.RLM_IDS_SWE_CPOINT_Name))
            {
                ComponentWizardProxy.setCmdType = e_CommandType.swTraceCpoint1;
                ComponentWizardProxy.m_CpointSelType = s.Content.ToString();
            }
            else if (s.Content.ToString().Equals(MelmeTia.Resources.RTCSResource.RLM_IDS_SWE_CPOINT_MF_Name))
            {
                ComponentWizardProxy.setCmdType = e_CommandType.swTraceCpoint2;
                ComponentWizardProxy.m_CpointSelType = s.Content.ToString();
            }
            else if (s.Content.ToString().Equals(MelmeTia.Resources.RTCSResource.RLM_IDS_SWE_CABLE_CPOINT_Name) || s.Content.ToString().Equals(MelmeTia.Resources.RTCSResource.RLM_IDS_SWE_CABLE_CPOINT_EWCABLEPOINT))
            {
                ComponentWizardProxy.setCmdType = e_CommandType.swTraceCpoint3;
                ComponentWizardProxy.m_CpointSelType = s.Content.ToString();
            }
            else if (s.Content.ToString().Equals(MelmeTia.Resources.RTCSResource.RLM_IDS_SW_MATE_REF))
            {
                // From this branch on, only the mate selection text is written, so the
                // connection-point text keeps its last value.
                ComponentWizardProxy.setCmdType = e_CommandType.swMateReference;
                ComponentWizardProxy.m_MateSelType = s.Content.ToString();
            }
            else if (s.Content.ToString().Equals(MelmeTia.Resources.RTCSResource.RLM_IDS_SWE_MATE_REF_TREWRAIL35))
            {
                ComponentWizardProxy.setCmdType = e_CommandType.swTraceMateReference1;
                ComponentWizardProxy.m_MateSelType = s.Content.ToString();
            }
            else if (s.Content.ToString().Equals(MelmeTia.Resources.RTCSResource.RLM_IDS_SWE_MATE_REF_TREWBACK))
            {
                ComponentWizardProxy.setCmdType = e_CommandType.swTraceMateReference2;
                ComponentWizardProxy.m_MateSelType = s.Content.ToString();
            }
            else if (s.Content.ToString().Equals(MelmeTia.Resources.RTCSResource.RLM_IDS_SWE_MATE_REF_TREWDOOR))
            {
                ComponentWizardProxy.setCmdType = e_CommandType.swTraceMateReference3;
                ComponentWizardProxy.m_MateSelType = s.Content.ToString();
            }
        }
        public string ItemToolTip
        {
            get { return m_strItemToolTip; }
            set
            {
                m_strItemToolTip = value;
            }
        }
        public string ItemTextBlockTip
        {
            get { return m_strItemTextBlockTip; }
            set
            {
                m_strItemTextBlockTip = value;
            }
        }
        /// <summary>
        /// This style is shared by reference. CreateTableColumnForItems reads its width and height.
        /// </summary>
        public c_GridItemStyle GridItemStyle
        {
            get { return m_GridItemStyle; }
            set
            {
                m_GridItemStyle = value;
            }
        }

        public e_GridItemType ItemType
        {
            get { return m_eItemType; }
            set
            {
                m_eItemType = value;
            }
        }
        /// <summary>
        /// A button cell's command. CreateGridItemData receives it as a parameter, and title rows
        /// pass null.
        /// </summary>
        public ICommand BtnExecute
        {
            get { return m_BtnExecute; }
            set
            {
                m_BtnExecute = value;
            }
        }

        public string ItemText
        {
            get { return m_strItemText; }
            set
            {
                m_strItemText = value;
            }
        }
        /// <summary>
        /// Table row and column indices are separate from the WPF grid indices below.
        /// CreateGridItemData sets only these table indices.
        /// </summary>
        public int ItemTableColumnIndex
        {
            get { return m_iItemColumnIndex; }
            set
            {
                m_iItemColumnIndex = value;
            }
        }
        public int ItemTableRowInex
        {
            get { return m_iItemRowIndex; }
            set
            {
                m_iItemRowIndex = value;
            }
        }
        public UIElement ReferenceElement
        {
            get { return m_ReferenceElement; }
            set { m_ReferenceElement = value; }
        }
        /// <summary>
        /// The grid row, column and spans are never set by the factory in this file, so they stay 0
        /// unless assigned elsewhere.
        /// </summary>
        public int ItemGridRowIndex
        {
            get { return m_iGridRowIndex; }
            set
            {
                m_iGridRowIndex = value;
            }
        }
        public int ItemGridCoIndex
        {
            get { return m_iGridCoIndex; }
            set
            {
                m_iGridCoIndex = value;
            }
        }
        public int ItemGridRowSpan
        {
            get { return m_iGridRowSpan; }
            set
            {
                m_iGridRowSpan = value;
            }
        }
        public int ItemGridCoSpan
        {
            get { return m_iGridCoSpan; }
            set
            {
                m_iGridCoSpan = value;
            }
        }
        /// <summary>
        /// Holds the item list for a combo-style cell. Its position pairs with ListIndex.
        /// </summary>
        public List<string> ListContent
        {
            get { return m_ListContent; }
            set
            {
                m_ListContent = value;
            }
        }
        /// <summary>
        /// This is the same field that selChangeHandler writes, so reading it returns the latest
        /// combo selection.
        /// </summary>
        public int ListIndex
        {
            get { return m_ListIndex; }
            set
            {
                m_ListIndex = value;
            }
        }

        /// <summary>
        /// createChildGridWithRadioButtons reads this list, and it must hold at least one label to
        /// produce a grid.
        /// </summary>
        public List<string> RadioBtnNameContent
        {
            get { return m_RadioBtnNames; }
            set
            {
                m_RadioBtnNames = value;
            }
        }
        public List<string> RadioBtnToolTipContent
        {
            get { return m_RadioBtnTips; }
            set
            {
                m_RadioBtnTips = value;
            }
        }
        /// <summary>
        /// CreateGridItemData sets this from optArgIsDTPresent, which defaults to true.
        /// </summary>
        public bool ItemEnabledState
        {
            get { return m_itemState; }
            set
            {
                m_itemState = value;
            }
        }
    }

    /// <summary>
    /// One table row: an ordered list of cells, plus flags marking a title row or a message row.
    /// </summary>
    public class c_GridRowData
    {
        private List<c_GridItemData> m_arrItemData;
        /// <summary>
        /// Written by InsertItemsData. This class has no getter for it.
        /// </summary>
        private int m_iRowIndex;
        private bool m_bIsTitleRow;
        private bool m_bIsMsgRow;

        public c_GridRowData()
        {
            m_arrItemData = new List<c_GridItemData>();
        }
        /// <summary>
        /// Appends the given cells rather than replacing them, so repeated calls build up more
        /// cells, and each call overwrites the row index. A null list throws. The result is always
        /// 0.
        /// </summary>
        public int InsertItemsData(int iRowIndex, List<c_GridItemData> ItemDatas)
        {
            m_iRowIndex = iRowIndex;
            for (int i = 0; i < ItemDatas.Count; i++)
            {
                m_arrItemData.Add(ItemDatas[i]);
            }
            return 0;
        }
        /// <summary>
        /// Inserts at a position from 0 to the current count. Any position outside that range
        /// throws ArgumentOutOfRangeException. Always returns 0.
        /// </summary>
        public int InsertOneItemData(int iCoIndex, c_GridItemData ItemData)
        {
            m_arrItemData.Insert(iCoIndex, ItemData);
            return 0;
        }
        /// <summary>
        /// Returns the live list, so changes made through it change this row.
        /// </summary>
        public List<c_GridItemData> GetAllItems()
        {
            return m_arrItemData;
        }

        public bool IsTitleRow
        {
            get
            {
                return m_bIsTitleRow;
            }
            set
            {
                m_bIsTitleRow = value;
            }
        }
        public bool IsMsgRow
        {
            get
            {
                return m_bIsMsgRow;
            }
            set
            {
                m_bIsMsgRow = value;
            }
        }
    }

    /// <summary>
    /// A column header built either from a plain name or from a cell. Whichever constructor is
    /// used, the other source stays null.
    /// </summary>
    public class c_GridColumnName
    {
        private string m_strColumnName;
        /// <summary>
        /// These are stored as doubles even though both constructors take ints.
        /// </summary>
        private double m_iColumnHeight;
        private double m_iColumnWidth;
        private c_GridItemData m_arrItem;
        public c_GridColumnName(string strColumnName, int iColumnWidth, int iColumnHeight)
        {
            m_strColumnName = strColumnName;
            m_iColumnHeight = iColumnHeight;
            m_iColumnWidth = iColumnWidth;
        }
        /// <summary>
        /// A column built this way has a null ColumnName, so its header has to come from
        /// ColumnData.
        /// </summary>
        public c_GridColumnName(c_GridItemData arrColumnData, int iColumnWidth, int iColumnHeight)
        {
            m_arrItem = arrColumnData;
            m_iColumnHeight = iColumnHeight;
            m_iColumnWidth = iColumnWidth;
        }
        public string ColumnName
        {
            get { return m_strColumnName; }
        }
        public double ColumnHeight
        {
            get { return m_iColumnHeight; }
        }
        public double ColumnWidth
        {
            get { return m_iColumnWidth; }
        }
        public c_GridItemData ColumnData
        {
            get { return m_arrItem; }
        }
    }

    /// <summary>
    /// A whole table: a key, a title, column headers, rows, row heights and references to the UI
    /// elements that show it.
    /// </summary>
    public class c_GridDataTable
    {
        private string m_strGridTitle;
        private List<c_GridColumnName> m_arrColumnName;
        private List<c_GridRowData> m_arrRowData;
        /// <summary>
        /// Row heights are kept apart from the rows, so nothing here ties their count to
        /// GetRowCount.
        /// </summary>
        private List<int> m_arrRowHeight;

        private UIElement m_RefGridElement;
        private UIElement m_ScrollViewElement;
        private UIElement m_ParentGridElement;
        private string m_strGridDataTableKey;
        private bool m_bIsOptionalTable;
        
        /// <summary>
        /// The key and title stay null, and IsOptionalTable stays false.
        /// </summary>
        public c_GridDataTable()
        {
            m_arrColumnName = new List<c_GridColumnName>();
            m_arrRowData = new List<c_GridRowData>();
            m_arrRowHeight = new List<int>();
        }

        /// <summary>
        /// The given columns are appended one by one into a new list, so changes to the caller's
        /// list afterwards do not reach the table.
        /// </summary>
        public c_GridDataTable(string strTableKey, string strGridTitle, List<c_GridColumnName> arrCoName)
        {
            m_arrColumnName = new List<c_GridColumnName>();
            m_arrRowData = new List<c_GridRowData>();
            m_arrRowHeight = new List<int>();
            m_bIsOptionalTable = false;
            m_strGridDataTableKey = strTableKey;
            m_strGridTitle = strGridTitle;
            InsertColumnNames(arrCoName);
        }

        /// <summary>
        /// Rows are appended in call order, and their position in the list is their display order.
        /// Always returns 0.
        /// </summary>
        public int InsertOneRowData(c_GridRowData OneRowData)
        {
            m_arrRowData.Add(OneRowData);
            return 0;
        }

        /// <summary>
        /// Appends the headers. Calling this again after construction adds more columns, and
        /// nothing removes duplicates.
        /// </summary>
        public int InsertColumnNames(List<c_GridColumnName> arrCoName)
        {
            for (int i = 0; i < arrCoName.Count; i++)
            {
                m_arrColumnName.Add(arrCoName[i]);
            }
            return 0;
        }

        public List<c_GridColumnName> GetAllColumnName()
        {
            return m_arrColumnName;
        }

        public List<c_GridRowData> GetAllRowData()
        {
            return m_arrRowData;
        }

        /// <summary>
        /// Counts the row objects, title rows included.
        /// </summary>
        public int GetRowCount()
        {
            return m_arrRowData.Count;
        }

        public int GetColumCount()
        {
            return m_arrColumnName.Count;
        }

        /// <summary>
        /// Appends the heights. Calling it twice with [20, 30] leaves [20, 30, 20, 30].
        /// </summary>
        public int SetRowHeight(List<int> arrRowHeight)
        {
            for (int i = 0; i < arrRowHeight.Count; i++)
            {
                m_arrRowHeight.Add(arrRowHeight[i]);
            }
            return 0;
        }

        /// <summary>
        /// Returns the live list, not a copy.
        /// </summary>
        public List<int> GetRowHeight()
        {
            return m_arrRowHeight;
        }

        public bool IsOptionalTable
        {
            get
            {
                return m_bIsOptionalTable;
            }
            set
            {
                m_bIsOptionalTable = value;
            }
        }
        /// <summary>
        /// These UI element references are only stored here. Whatever builds the table's visuals
        /// assigns them.
        /// </summary>
        public System.Windows.UIElement RefGridElement
        {
            get
            {
                return m_RefGridElement;
            }
            set
            {
                m_RefGridElement = value;
            }
        }

        public System.Windows.UIElement ScrollViewElement
        {
            get
            {
                return m_ScrollViewElement;
            }
            set
            {
                m_ScrollViewElement = value;
            }
        }
        public System.Windows.UIElement ParentGridElement
        {
            get
            {
                return m_ParentGridElement;
            }
            set
            {
                m_ParentGridElement = value;
            }
        }
        public string GridTitle
        {
            get { return m_strGridTitle; }
            set { m_strGridTitle = value; }
        }

        public string GridDataTableKey
        {
            get { return m_strGridDataTableKey; }
            set { m_strGridDataTableKey = value; }
        }
    }

    /// <summary>
    /// A factory that holds no state. Each method creates new objects and fills them from its
    /// arguments.
    /// </summary>
    public class c_GridTableHandle
    {
        public c_GridTableHandle() { }
        public c_GridDataTable CreateGridDataTable(string strTableKey, string strGridTitle, List<c_GridColumnName> arrCoName)
        {
            c_GridDataTable GridDataTable = new c_GridDataTable(strTableKey, strGridTitle, arrCoName);
            return GridDataTable;
        }
        /// <summary>
        /// Builds a row with a single text-block cell at column 0 carrying the title, and marks it
        /// as a title row. The int sizes widen to CreateGridItemStyle's double parameters and are
        /// truncated back to int there, with no loss.
        /// </summary>
        public c_GridRowData CreateGridTableTitleRow(int iRowIndex, string strTitle, int ItemWidth, int ItemHeight, System.Windows.Media.Brush ItemBackBrush, System.Windows.Media.Brush ItemForeBrush, bool bIsFontWeight, int ItemFontSize)
        {
            c_GridItemStyle ItemStyle = CreateGridItemStyle(ItemWidth, ItemHeight, ItemBackBrush, ItemForeBrush, bIsFontWeight, ItemFontSize);
            // Title cells have no command and take the default enabled state of true.
            c_GridItemData ItemData = CreateGridItemData(e_GridItemType.e_TextBlock, strTitle, iRowIndex, 0, null, ItemStyle);
            List<c_GridItemData> ItemDatas = new List<c_GridItemData>();
            ItemDatas.Add(ItemData);
            c_GridRowData RowData = CreateGridRowData(iRowIndex, ItemDatas);
            RowData.IsTitleRow = true;
            return RowData;
        }
        public c_GridRowData CreateGridRowData(int iRowIndex, List<c_GridItemData> ItemDatas)
        {
            c_GridRowData rowData = new c_GridRowData();
            rowData.InsertItemsData(iRowIndex, ItemDatas);
            return rowData;
        }

        /// <summary>
        /// optArgIsDTPresent becomes ItemEnabledState. The grid position, spans and list contents
        /// are not set here.
        /// </summary>
        public c_GridItemData CreateGridItemData(e_GridItemType ItemType, string strItemText, int iRowIndex, int iColumnIndex, ICommand BtnExecute, c_GridItemStyle GridItemStyle, bool optArgIsDTPresent = true)
        {
            c_GridItemData ItemData = new c_GridItemData(ItemType);
            ItemData.ItemText = strItemText;
            ItemData.ItemEnabledState = optArgIsDTPresent;
            ItemData.ItemTableRowInex = iRowIndex;
            ItemData.ItemTableColumnIndex = iColumnIndex;
            ItemData.BtnExecute = BtnExecute;
            ItemData.GridItemStyle = GridItemStyle;
            return ItemData;
        }

        /// <summary>
        /// The width and height are truncated toward zero when cast to int, so 30.7 becomes 30.
        /// txtAlignment and ItemMargin are not set, so they keep their default values.
        /// </summary>
        public c_GridItemStyle CreateGridItemStyle(double ItemWidth, double ItemHeight, System.Windows.Media.Brush ItemBackBrush, System.Windows.Media.Brush ItemForeBrush, bool bIsFontWeight, int ItemFontSize, bool bIsItemAlignmentRight = false, bool bIsFontItalic = false)
        {
            c_GridItemStyle GridItemStyle = new c_GridItemStyle();
            GridItemStyle.IsItemFontWeight = bIsFontWeight;
            GridItemStyle.ItemBackBrush = ItemBackBrush;
            GridItemStyle.ItemFontSize = ItemFontSize;
            GridItemStyle.ItemForeBrush = ItemForeBrush;
            GridItemStyle.ItemHeight = (int)ItemHeight;
            GridItemStyle.ItemWidth = (int)ItemWidth;
            GridItemStyle.IsItemAlignmentRight = bIsItemAlignmentRight;
            GridItemStyle.IsFontItalic = bIsFontItalic;
            return GridItemStyle;
        }
        /// <summary>
        /// The three lists are read in parallel, with the length taken from arrName. If a width or
        /// height list is shorter, ArgumentOutOfRangeException is thrown. Extra entries are
        /// ignored.
        /// </summary>
        public List<c_GridColumnName> CreateTableColumn(List<string> arrName, List<int> arrColumnWidth, List<int> arrColumnHeight)
        {
            List<c_GridColumnName> arrColumn = new List<c_GridColumnName>();
            for (int i = 0; i < arrName.Count; i++)
            {
                c_GridColumnName ColumnData = new c_GridColumnName(arrName[i], arrColumnWidth[i], arrColumnHeight[i]);
                arrColumn.Add(ColumnData);
            }
            return arrColumn;
        }
        /// <summary>
        /// Each column takes its width and height from its cell's style, so every cell needs a
        /// non-null GridItemStyle. The resulting headers have no ColumnName.
        /// </summary>
        public List<c_GridColumnName> CreateTableColumnForItems(List<c_GridItemData> arrName)
        {
            List<c_GridColumnName> arrColumn = new List<c_GridColumnName>();
            for (int i = 0; i < arrName.Count; i++)
            {
                c_GridColumnName ColumnData = new c_GridColumnName(arrName[i], arrName[i].GridItemStyle.ItemWidth, arrName[i].GridItemStyle.ItemHeight);
                arrColumn.Add(ColumnData);
            }
            return arrColumn;
        }
    }
}
