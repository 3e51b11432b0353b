/*
 * Code-behind for a wizard step that shows general specification properties in a DataGrid whose
 * columns are built in code, clearing any columns there before. The constructor calls
 * InitSpecInfoTable, which takes the cached header list from GetColumnName and picks each column's
 * kind, width and read-only state by its position, then hands each one to CreateDataGridColumn.
 * The control also implements INotifyPropertyChanged and sets itself as the grid's DataContext.
 */
using MelmeTia.Utility;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace RoutingSpecWizard.Steps
{
	/// <summary>
	/// Interaction logic for SpecWizardGeneralStep.xaml
	/// </summary>
	public partial class SpecWizardGeneralStep : UserControl,
		System.ComponentModel.INotifyPropertyChanged
	{
		private System.Data.DataTable m_GeneralInfoTable;

		protected List<string> m_arrColumnName = new List<string>();

		public SpecWizardGeneralStep()
		{
			// Must run first, since it creates the m_dataGrid that InitSpecInfoTable fills.
			this.InitializeComponent();
			this.InitSpecInfoTable();		
		}

		private void test_Click(object sender, RoutedEventArgs e)
		{

		}

		/// <summary>
		/// 初始化规格信息表
		/// </summary>
        public void InitSpecInfoTable()
        {
			// Clearing first lets the method run again without duplicating columns.
			this.m_dataGrid.Columns.Clear();
			List<string> arrColName = GetColumnName();
			for(int i = 0; i < arrColName.Count; ++i)
			{
                // Position decides the column: 0 (ID) is a read-only text column 50 wide, 3
                // (Units) an editable text column, and the others combo boxes 100 wide, so
                // reordering GetColumnName changes which column gets which.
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
            // Makes this control the grid's binding source for bindings set on the grid itself.
            this.m_dataGrid.DataContext = this;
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
            // Header and binding path arrive separately but come from the same name here; Button
            // and unknown types add no column, and the method always returns 0.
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
                        // The path is the given name, so each row item must expose a property with
                        // that name.
                        textCol.Binding = new Binding(strBindCol);
                        dataGrid.Columns.Add(textCol);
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
                        break;
                    }
                case AddColumnType.Button:
                    break;
                default:
                    break;
            }
            return 0;
        }

        public System.Data.DataTable GeneralInfoTable
        {
            get 
            {
                return m_GeneralInfoTable;
            }
        }

        /// <summary>
        /// 得到信息表中的所有列名
        /// </summary>
        /// <returns></returns>
        private List<string> GetColumnName()
        {
            // Built once and then cached; the same List instance is returned each time, so a
            // caller that changes it changes the columns of a later InitSpecInfoTable.
            if (m_arrColumnName.Count == 0)
            {
				m_arrColumnName = new List<string>();
				m_arrColumnName.Add("ID");
                m_arrColumnName.Add("Property Name");
                m_arrColumnName.Add("Type");
                m_arrColumnName.Add("Units");
                m_arrColumnName.Add("Value");
            }
            return m_arrColumnName;
        }

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises PropertyChanged for the given property name when there is a subscriber.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
