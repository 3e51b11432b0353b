/*
 * Code-behind for a wizard step that lists routing parameters in a DataGrid whose columns are
 * built in code. The constructor builds the columns through InitParameterInfoTable, which reads
 * the cached header list and picks each column's kind by position, and then turns off dropping and
 * row resizing. CreateDataGridColumn adds text or combo box columns with sorting turned off, and
 * wraps names that contain a slash so they can serve as binding paths.
 */
using MelmeTia.Utility;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Data;


namespace RoutingSpecWizard.Steps
{
    /// <summary>
    /// Interaction logic for SpecWizardParametersStep.xaml
    /// </summary>
    public partial class SpecWizardParametersStep : UserControl
    {
        protected List<string> m_arrColumnName = new List<string>();
        public SpecWizardParametersStep()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which creates m_dataGrid.
            this.InitParameterInfoTable();
            this.m_dataGrid.AllowDrop = false;
            this.m_dataGrid.CanUserResizeRows = false;
        }

        /// <summary>
        /// 初始化参数信息
        /// </summary>
        public void InitParameterInfoTable()
        {
			this.m_dataGrid.Columns.Clear();
            List<string> arrColName = GetColumnName();
            // Same position rules as the general step: 0 (ID) is read-only text 50 wide, 3
            // (Value/Minimum Value) editable text, and the others combo boxes 100 wide.
            for (int i = 0; i < arrColName.Count; ++i)
            {
                if (i == 0)
                {
                    CreateDataGridColumn(this.m_dataGrid, AddColumnType.TextBox, arrColName[i], arrColName[i], 50, true);
                }
                else if (i == 3)
                {
                    CreateDataGridColumn(this.m_dataGrid, AddColumnType.TextBox, arrColName[i], arrColName[i], 100, false);
                }
                else
                {
                    CreateDataGridColumn(this.m_dataGrid, AddColumnType.ComboBox, arrColName[i], arrColName[i], 100, false);
                }
            }
            this.m_dataGrid.DataContext = this;

        }

        /// <summary>
        /// 得到信息表中的所有列名
        /// </summary>
        /// <returns></returns>
        private List<string> GetColumnName()
        {
            // Filled only on the first call; later calls return the same cached list.
            if (m_arrColumnName.Count == 0)
            {
                m_arrColumnName.Add("ID");
                m_arrColumnName.Add("Parameter");              
                m_arrColumnName.Add("Units");
                m_arrColumnName.Add("Value/Minimum Value");
                m_arrColumnName.Add("Maximum Value");               
            }
            return m_arrColumnName;
        }

        /// <summary>
        /// 向DataGrid中添加列
        /// </summary>
        /// <param name="dataGrid">要添加列的DataGrid</param>
        /// <param name="coType">要添加的列类型</param>
        /// <param name="strColHeader">列标题</param>
        /// <param name="strBindCol">绑定列</param>
        /// <param name="iWidth">列宽</param>
        /// <param name="bReadOnly">是否为只读</param>
        /// <returns></returns>
        private int CreateDataGridColumn(DataGrid dataGrid, MelmeTia.Utility.AddColumnType coType,
            string strColHeader, string strBindCol,
            int iWidth, bool bReadOnly)
        {
            // Button and unknown types add nothing, and the result is always 0.
            switch (coType)
            {
                case AddColumnType.TextBox:
                    {
                        DataGridTextColumn textCol = new DataGridTextColumn();
                        textCol.Header = strColHeader;
                        textCol.Width = iWidth;
                        if (bReadOnly)
                        {
                            textCol.IsReadOnly = true;
                        }
                        // A slash in a WPF binding path means the current item of a collection, so
                        // a name containing one is wrapped as an indexer: Value/Minimum Value
                        // becomes [Value/Minimum Value] and reads that key from the row, while
                        // Units stays a plain property path.
                        textCol.Binding = new Binding(strBindCol.Contains("/") ? "[" + strBindCol + "]" : strBindCol);
                        dataGrid.Columns.Add(textCol);
                        // Sorting is switched off on each column, so clicking a header never
                        // reorders the rows.
                        textCol.CanUserSort = false;
                        break;
                    }
                case AddColumnType.ComboBox:
                    {
                        DataGridComboBoxColumn comboBoxCol = new DataGridComboBoxColumn();
                        comboBoxCol.Header = strColHeader;
                        comboBoxCol.Width = iWidth;
                        if (bReadOnly)
                        {
                            comboBoxCol.IsReadOnly = true;
                        }
                        dataGrid.Columns.Add(comboBoxCol);
                        comboBoxCol.CanUserSort = false;
                        break;
                    }
                case AddColumnType.Button:
                    break;
                default:
                    break;
            }
            return 0;
        }



    }
}
