/*
 * Pipe-component column creator: it builds the basic columns plus a trailing add-column column,
 * and lets users insert free-form text columns whose templates are generated as XAML at run time.
 * Before a change, SavePreExistingColumn records the grid's columns in display order together with
 * the added-column count. ShowExistingColumns can later put exactly that layout and count back.
 */
using ComboBox = System.Windows.Controls.ComboBox;
using DataGrid = System.Windows.Controls.DataGrid;
using DataGridColumn = System.Windows.Controls.DataGridColumn;
using DataGridTextColumn = System.Windows.Controls.DataGridTextColumn;
using DataGridTemplateColumn = System.Windows.Controls.DataGridTemplateColumn;
using Button = System.Windows.Controls.Button;
using Image = System.Windows.Controls.Image;
using ContentControl = System.Windows.Controls.ContentControl;
using Brush = System.Windows.Media.Brush;


namespace MelmeTia
{
    using MelmeTia.AdminTool;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Xml.Linq;

    public class DataGridColumnCreaterPipe : DataGridColumnCreaterBase
    {
        /// <summary>
        /// Order matters: the basic columns clear the grid first, and the special column must come
        /// last so AddNewColumn's inserts land before it. CreateDataGridColumnsForPipe adds
        /// nothing.
        /// </summary>
        public override int CreateColumns()
        {
            CreateDataGridBasicColumns();
            CreateDataGridColumnsForPipe();
            CreateSpecialColumn();
            return 0;
        }

        public override int ShowExistingColumns()
        {
            // Rebuilds the grid from the snapshot in the saved order, and rebuilds the
            // shown-attribute list from each header's HeadName.
            m_DataGrid.Columns.Clear();
            m_arrShowedArrti.Clear();
            for (int i = 0; i < m_arrPreExistColumn.Count; i++)
            {
                m_DataGrid.Columns.Add(m_arrPreExistColumn[i]);
                myTemplateHeader header = (myTemplateHeader)m_arrPreExistColumn[i].Header;
                // The add-column column has no Header, so the cast yields null and that column is
                // left out of the shown attributes.
                if (null != header)
                {
                    m_arrShowedArrti.Add(header.HeadName);
                }
            }
            m_iAddedColumns = m_iPreAddedColumnsNumber;

            return 0;
        }

        public override void SavePreExistingColumn()
        {
            m_arrPreExistColumn.Clear();
            // For each display position i, the code scans all columns for the one whose
            // DisplayIndex is i. For example, DisplayIndex values 2, 0, 1 are saved in the order
            // column 1, column 2, column 0.
            for (var i = 0; i < m_DataGrid.Columns.Count; i++)
            {
                for (var j = 0; j < m_DataGrid.Columns.Count; j++)
                {
                    if (m_DataGrid.Columns[j].DisplayIndex == i)
                    {
                        m_arrPreExistColumn.Add(m_DataGrid.Columns[j]);
                        break;
                    }
                }
            }
            m_iPreAddedColumnsNumber = m_iAddedColumns;
        }

        public override void AddNewColumn(string strColName, string strHeadname)
        {
            // For example, "Weight" gives "WeightColor". The name is registered only once in the
            // shared color list.
            string colorBindPath = strColName + "Color";
            if (!FilterDataMgr.GetInstance.arrColumnColor.Contains(colorBindPath))
            {
                FilterDataMgr.GetInstance.arrColumnColor.Add(colorBindPath);
            }

            Style headerTemp3 = m_parentCtl.FindResource("headerTemp3ImagesStyle") as Style;
            XNamespace xNAmespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
            // The binding expressions are plain attribute strings that XamlReader turns into
            // bindings on each row. Text shows the column property, and Foreground reads the
            // matching color property.
            XElement svTemplate = new XElement(xNAmespace + "TextBlock",
                               new XAttribute("Foreground", "{Binding Path=" + colorBindPath + "}"),
                               new XAttribute("Text", "{Binding Path=" + strColName + "}"),
                               new XAttribute("TextTrimming", "CharacterEllipsis")
                               );
            XElement root = new XElement(
                xNAmespace + "DataTemplate",
                new XAttribute("xmlns", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"),
                svTemplate
            );
            // The xmlns attribute makes the WPF presentation namespace the default for the parsed
            // markup, so TextBlock and DataTemplate resolve to the WPF types.
            DataTemplate template1 = XamlReader.Load(root.CreateReader()) as DataTemplate;
            DataGridTemplateColumn col = new DataGridTemplateColumn();
            col.HeaderStyle = headerTemp3;
            col.CellTemplate = template1;
            col.Header = new myTemplateHeader(ImageResourceUtility.ImageDelete,
                ImageResourceUtility.ImageFilter,
                ImageResourceUtility.ImageSetting,
                strHeadname,
                strColName
        );


            XElement svEditTemplate = new XElement(xNAmespace + "TextBox",
               new XAttribute("Foreground", "{Binding Path=" + colorBindPath + "}"),
               new XAttribute("Text", "{Binding Path=" + strColName + "}"));



            XElement root2 = new XElement(
                xNAmespace + "DataTemplate",
                new XAttribute("xmlns", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"),
                svEditTemplate
            );


            DataTemplate template2 = XamlReader.Load(root2.CreateReader()) as DataTemplate;

            col.CellEditingTemplate = template2;

            // The snapshot is taken before the insert, so a later ShowExistingColumns returns the
            // grid to the layout without the new column.
            SavePreExistingColumn();

            // Inserting at Count - 1 keeps the trailing add-column column last. With 14 columns
            // (13 basic plus that one), the new column lands at index 13.
            m_DataGrid.Columns.Insert(m_DataGrid.Columns.Count - 1, col);

            m_bDataGridColumnChanged = true;
        }

        public int CreateDataGridColumnsForPipe()
        {
            return 0;
        }
    }
}
