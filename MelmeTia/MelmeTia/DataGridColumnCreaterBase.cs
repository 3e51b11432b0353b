/*
 * Builds a fixed set of WPF DataGrid columns for an admin component table and keeps bookkeeping
 * lists that describe them. A subclass picks the concrete column set by overriding CreateColumns,
 * which Initialize calls after resetting all state. The other virtual methods let a subclass
 * snapshot the layout, restore it, and insert user-added columns. Each basic column gets a header
 * object and cell templates or styles looked up from the parent control's resources. It also gets
 * a matching filter entry registered with the shared FilterDataMgr singleton. m_DataGrid and
 * m_parentCtl must be assigned before any column-building method runs.
 */
using MelmeTia.AdminTool;
using MelmeTia.Resources;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace MelmeTia
{
    /// <summary>
    /// In this base class CreateColumns, ShowExistingColumns, AddNewColumn and
    /// SavePreExistingColumn do nothing. Initializing a bare instance therefore resets the counters
    /// and lists but leaves the grid untouched.
    /// </summary>
    public class DataGridColumnCreaterBase
    {
        /// <summary>
        /// Copy of m_iAddedColumns taken when a subclass snapshots the layout, so restoring the
        /// columns can also restore the count.
        /// </summary>
        public int m_iPreAddedColumnsNumber;
        /// <summary>
        /// Set when a column is inserted after the initial build; Initialize clears it.
        /// </summary>
        public bool m_bDataGridColumnChanged;
        /// <summary>
        /// Grid whose Columns collection every build, snapshot and restore step rewrites; it must
        /// be set before Initialize is called.
        /// </summary>
        public DataGrid m_DataGrid;
        /// <summary>
        /// Every FindResource call for header styles and cell templates goes through this control,
        /// so it or its ancestors must define all the resource keys used below.
        /// </summary>
        public ContentControl m_parentCtl;
        public int m_iAddedColumns;
        /// <summary>
        /// Attribute keys (the header HeadName values) of the columns now shown, in the order they
        /// were added.
        /// </summary>
        public List<string> m_arrShowedArrti = new List<string>();
        /// <summary>
        /// Columns in the order they should reappear when the grid is restored. It is filled while
        /// building, then replaced by a display-order snapshot before columns change.
        /// </summary>
        public List<DataGridColumn> m_arrPreExistColumn = new List<DataGridColumn>();
        /// <summary>
        /// Subclasses override this to build the full column set; Initialize is its caller.
        /// </summary>
        public virtual int CreateColumns()
        {
            return 0;
        }
        //creater init all need when initialing
        public virtual int Initialize()
        {
            // The lists and counters are reset before CreateColumns because the build methods
            // append to them rather than replacing them. Without the reset, a second Initialize
            // would keep the old column objects in the restore list.
            m_arrPreExistColumn.Clear();
            m_arrShowedArrti.Clear();
            m_bDataGridColumnChanged = false;
            m_iAddedColumns = 0;
            m_iPreAddedColumnsNumber = 0;
            CreateColumns();
            return 0;
        }
        //show all cols which are exisit before
        public virtual int ShowExistingColumns()
        {
            return 0;
        }
        //AddNewColumn:  input colname and headname to add a new col
        public virtual void AddNewColumn(string strColName, string strHeadname)
        {

        }
        //when add or delete cols, call first
        public virtual void SavePreExistingColumn()
        {
        }
        //basic cols, comp type, comp subtypr, skey, comp name, config name, size, path, schedule, class, part number, description, material, manufacturer
        public int CreateDataGridBasicColumns()
        {
            // Only the grid is cleared here; the two bookkeeping lists are appended to, so the
            // caller resets them first, as Initialize does.
            m_DataGrid.Columns.Clear();
            // WPF keeps the first five columns in display order pinned while the rest scroll
            // horizontally. As built below these are component type, subtype, skey, component name
            // and config name, so reordering these blocks changes which columns are frozen.
            m_DataGrid.FrozenColumnCount = 5;
            //col 1
            {
                // FindResource searches the parent control, its ancestors and the application
                // resources, and throws if the key is absent. A throw here aborts the build and
                // leaves the grid partly filled. The as-cast gives null if the resource is not a
                // Style.
                Style headerTemp2 = m_parentCtl.FindResource("headerComptTypeStyle") as Style;

                DataGridTemplateColumn col10 = new DataGridTemplateColumn();
                col10.HeaderStyle = headerTemp2;

                // The four-argument header carries delete and filter icons but no setting icon.
                // Its last argument is the attribute key, and the filter entry and the
                // shown-attribute item below must use the same string.
                col10.Header = new myTemplateHeader(ImageResourceUtility.ImageDelete,
                                                ImageResourceUtility.ImageFilter,
                                                RTCSResource.LoadResource("Admin_ColumnName_CompType"),
                                                "ComponentType"
                               );
                // For template columns the cell content comes entirely from the resource template;
                // the column itself has no Binding, so the template decides which row property is
                // shown.
                DataTemplate pMyCellTemplate = m_parentCtl.FindResource("comptTypeCellDisp") as DataTemplate;
                col10.CellTemplate = pMyCellTemplate;

                m_DataGrid.Columns.Add(col10);
                // The same column instance goes into both the live grid and the restore list.
                // Later restores move that instance back rather than building a new one.
                m_arrPreExistColumn.Add(col10);
                m_arrShowedArrti.Add("ComponentType");
                // CreateOnFilterData appends a new entry on every call, so each run of this method
                // adds one more FilterData per column to the shared singleton.
                FilterDataMgr.GetInstance.CreateOnFilterData("ComponentType");
            }

            //col 2
            {
                Style headerTemp2 = m_parentCtl.FindResource("HeaderComboBoxStyle") as Style;
                DataGridTemplateColumn cptSubTypecol = new DataGridTemplateColumn();
                cptSubTypecol.HeaderStyle = headerTemp2;
                cptSubTypecol.Header = new myTemplateHeader(ImageResourceUtility.ImageDelete,
                                   ImageResourceUtility.ImageFilter,
                                   RTCSResource.LoadResource("Admin_ColumnName_CompSubType"),
                                   "ComponentSubType"
                   );
                DataTemplate pMyCellTemplate = m_parentCtl.FindResource("comptSubTypeCellDisp") as DataTemplate;
                cptSubTypecol.CellTemplate = pMyCellTemplate;
                // The subtype column swaps to a separate editing template while one of its cells
                // is in edit mode.
                DataTemplate pMyCellEditTemplate = m_parentCtl.FindResource("comptSubTypeCellEdit") as DataTemplate;
                cptSubTypecol.CellEditingTemplate = pMyCellEditTemplate;

                m_DataGrid.Columns.Add(cptSubTypecol);
                m_arrPreExistColumn.Add(cptSubTypecol);
                m_arrShowedArrti.Add("ComponentSubType");
                FilterDataMgr.GetInstance.CreateOnFilterData("ComponentSubType");
            }
            //col 3
            {
                Style headerTemp2 = m_parentCtl.FindResource("HeaderComboBoxStyle") as Style;
                DataGridTemplateColumn ISOGENcol = new DataGridTemplateColumn();
                ISOGENcol.HeaderStyle = headerTemp2;

                ISOGENcol.Header = new myTemplateHeader(ImageResourceUtility.ImageDelete,
                                    ImageResourceUtility.ImageFilter,
                                    RTCSResource.LoadResource("Admin_ColumnName_Skey"), "IsogenSkey"
                   );

                DataTemplate pMyCellTemplate = m_parentCtl.FindResource("comptSkeyCellDisp") as DataTemplate;
                ISOGENcol.CellTemplate = pMyCellTemplate;
                DataTemplate pMyCellEditTemplate = m_parentCtl.FindResource("comptSkeyCellEit") as DataTemplate;
                ISOGENcol.CellEditingTemplate = pMyCellEditTemplate;

                m_DataGrid.Columns.Add(ISOGENcol);
                m_arrPreExistColumn.Add(ISOGENcol);
                m_arrShowedArrti.Add("IsogenSkey");
                FilterDataMgr.GetInstance.CreateOnFilterData("IsogenSkey");
            }

            //col 4
            {
                Style headerTemp2 = m_parentCtl.FindResource("HeaderComboBoxStyle") as Style;
                // Text columns bind directly to a row property, are read-only and start at a fixed
                // width. The trimmedTextCellStyle element style applies to the TextBlock each cell
                // shows when not editing.
                DataGridTextColumn col20 = new DataGridTextColumn();
                col20.HeaderStyle = headerTemp2;
                col20.Header = new myTemplateHeader(ImageResourceUtility.ImageDelete,
                                                    ImageResourceUtility.ImageFilter,
                                                    RTCSResource.LoadResource("Admin_ColumnName_CompName"),
                                                    "ComponentName"
                                   );

                // The binding path is relative to each row's data item. A row without a
                // ComponentName property shows an empty cell, and WPF writes a binding error to
                // the trace output.
                col20.Binding = new Binding("ComponentName");
                col20.IsReadOnly = true;
                col20.Width = 100;
                Style pMyCellTemplate = m_parentCtl.FindResource("trimmedTextCellStyle") as Style;
                col20.ElementStyle = pMyCellTemplate;

                m_DataGrid.Columns.Add(col20);
                m_arrPreExistColumn.Add(col20);
                m_arrShowedArrti.Add("ComponentName");
                FilterDataMgr.GetInstance.CreateOnFilterData("ComponentName");
            }

            //col 5
            {
                Style headerTemp3 = m_parentCtl.FindResource("HeaderComboBoxStyle") as Style;
                DataGridTextColumn col30 = new DataGridTextColumn();
                col30.HeaderStyle = headerTemp3;
                col30.Header = new myTemplateHeader(ImageResourceUtility.ImageDelete,
                                                    ImageResourceUtility.ImageFilter,
                                                    RTCSResource.LoadResource("Admin_ColumnName_ConfigName"),
                                                    "ConfigName"
                                   );
                col30.Binding = new Binding("ConfigName");
                col30.IsReadOnly = true;
                // Config names get a starting width of 120, wider than the 100 used by the other
                // text columns.
                col30.Width = 120;
                Style pMyCellTemplate = m_parentCtl.FindResource("trimmedTextCellStyle") as Style;
                col30.ElementStyle = pMyCellTemplate;

                m_DataGrid.Columns.Add(col30);
                m_arrPreExistColumn.Add(col30);
                m_arrShowedArrti.Add("ConfigName");
                FilterDataMgr.GetInstance.CreateOnFilterData("ConfigName");
            }


            //col 6
            {
                // The size column uses a header style key of its own, unlike its text-column
                // neighbours; its attribute key is Size1.
                Style headerTemp3 = m_parentCtl.FindResource("headerTemp2imgFilterDecimalStyle") as Style;
                DataGridTextColumn col40 = new DataGridTextColumn();
                col40.HeaderStyle = headerTemp3;

                col40.Header = new myTemplateHeader(ImageResourceUtility.ImageDelete,
                                                        ImageResourceUtility.ImageFilter,
                                                        RTCSResource.LoadResource("Admin_ColumnName_Size"),
                                                        "Size1"
                                       );

                col40.Binding = new Binding("Size1");
                col40.IsReadOnly = true;
                col40.Width = 100;
                Style pMyCellTemplate = m_parentCtl.FindResource("trimmedTextCellStyle") as Style;
                col40.ElementStyle = pMyCellTemplate;

                m_DataGrid.Columns.Add(col40);
                m_arrPreExistColumn.Add(col40);
                m_arrShowedArrti.Add("Size1");
                FilterDataMgr.GetInstance.CreateOnFilterData("Size1");
            }

            //col 7
            {
                Style headerTemp3 = m_parentCtl.FindResource("HeaderComboBoxStyle") as Style;
                DataGridTextColumn colPath = new DataGridTextColumn();
                colPath.HeaderStyle = headerTemp3;

                colPath.Header = new myTemplateHeader(ImageResourceUtility.ImageDelete,
                    ImageResourceUtility.ImageFilter,
                      RTCSResource.LoadResource("Admin_ColumnName_Path"),
                      "Path"
                    );


                colPath.Binding = new Binding("Path");
                colPath.IsReadOnly = true;
                colPath.Width = 100;
                Style pMyCellTemplate = m_parentCtl.FindResource("trimmedTextCellStyle") as Style;
                colPath.ElementStyle = pMyCellTemplate;

                m_DataGrid.Columns.Add(colPath);
                m_arrPreExistColumn.Add(colPath);
                m_arrShowedArrti.Add("Path");
                FilterDataMgr.GetInstance.CreateOnFilterData("Path");
            }

            //col 8
            {
                // From here on, the headers use the five-argument constructor that adds the
                // setting icon, paired with the headerTemp3ImagesStyle header style. Columns 8 to
                // 13 are all template columns with separate display and edit templates.
                Style headerTemp3 = m_parentCtl.FindResource("headerTemp3ImagesStyle") as Style;
                DataGridTemplateColumn colSchedule = new DataGridTemplateColumn();
                colSchedule.HeaderStyle = headerTemp3;

                colSchedule.Header = new myTemplateHeader(ImageResourceUtility.ImageDelete,
                                                    ImageResourceUtility.ImageFilter,
                                                    ImageResourceUtility.ImageSetting,
                                                    RTCSResource.LoadResource("Admin_ColumnName_Schedule"),
                                                    "ComponentSchedule"
                                   );

                colSchedule.CellTemplate = m_parentCtl.FindResource("ColumnScheduleDisp") as DataTemplate;
                colSchedule.CellEditingTemplate = m_parentCtl.FindResource("ColumnScheduleEdit") as DataTemplate;

                m_DataGrid.Columns.Add(colSchedule);
                m_arrPreExistColumn.Add(colSchedule);
                m_arrShowedArrti.Add("ComponentSchedule");
                FilterDataMgr.GetInstance.CreateOnFilterData("ComponentSchedule");
            }

            //col 9
            {
                Style headerTemp3 = m_parentCtl.FindResource("headerTemp3ImagesStyle") as Style;
                DataGridTemplateColumn colClass = new DataGridTemplateColumn();
                colClass.HeaderStyle = headerTemp3;

                colClass.Header = new myTemplateHeader(ImageResourceUtility.ImageDelete,
                                                    ImageResourceUtility.ImageFilter,
                                                    ImageResourceUtility.ImageSetting,
                                                    RTCSResource.LoadResource("Admin_ColumnName_Class"),
                                                    "ComponentClass"
                                   );

                // Display and edit templates come in Disp/Edit key pairs, one pair per column.
                // Each key is looked up separately, so both must exist in the resources.
                colClass.CellTemplate = m_parentCtl.FindResource("ColumnComponentClassDisp") as DataTemplate;
                colClass.CellEditingTemplate = m_parentCtl.FindResource("ColumnComponentClassEdit") as DataTemplate;

                m_DataGrid.Columns.Add(colClass);
                m_arrPreExistColumn.Add(colClass);
                m_arrShowedArrti.Add("ComponentClass");
                FilterDataMgr.GetInstance.CreateOnFilterData("ComponentClass");
            }

            //col 10
            {
                Style headerTemp3 = m_parentCtl.FindResource("headerTemp3ImagesStyle") as Style;
                DataGridTemplateColumn colPartNumber = new DataGridTemplateColumn();
                colPartNumber.HeaderStyle = headerTemp3;

                colPartNumber.Header = new myTemplateHeader(ImageResourceUtility.ImageDelete,
                                                    ImageResourceUtility.ImageFilter,
                                                    ImageResourceUtility.ImageSetting,
                                                    RTCSResource.LoadResource("Admin_ColumnName_PartNum"),
                                                    "PartNumber"
                                   );

                colPartNumber.CellTemplate = m_parentCtl.FindResource("ColumnPartNumberDisp") as DataTemplate;
                colPartNumber.CellEditingTemplate = m_parentCtl.FindResource("ColumnPartNumberEdit") as DataTemplate;

                m_DataGrid.Columns.Add(colPartNumber);
                m_arrPreExistColumn.Add(colPartNumber);
                m_arrShowedArrti.Add("PartNumber");
                FilterDataMgr.GetInstance.CreateOnFilterData("PartNumber");
            }

            //col 11
            {
                Style headerTemp3 = m_parentCtl.FindResource("headerTemp3ImagesStyle") as Style;
                DataGridTemplateColumn colDescription = new DataGridTemplateColumn();
                colDescription.HeaderStyle = headerTemp3;

                colDescription.Header = new myTemplateHeader(ImageResourceUtility.ImageDelete,
                                                    ImageResourceUtility.ImageFilter,
                                                    ImageResourceUtility.ImageSetting,
                                                    RTCSResource.LoadResource("Admin_ColumnName_Description"),
                                                    "Description"
                                   );

                colDescription.CellTemplate = m_parentCtl.FindResource("ColumnDescriptionDisp") as DataTemplate;
                colDescription.CellEditingTemplate = m_parentCtl.FindResource("ColumnDescriptionEdit") as DataTemplate;

                m_DataGrid.Columns.Add(colDescription);
                m_arrPreExistColumn.Add(colDescription);
                m_arrShowedArrti.Add("Description");
                FilterDataMgr.GetInstance.CreateOnFilterData("Description");
            }

            //col 12
            {
                Style headerTemp3 = m_parentCtl.FindResource("headerTemp3ImagesStyle") as Style;
                DataGridTemplateColumn colMaterial = new DataGridTemplateColumn();
                colMaterial.HeaderStyle = headerTemp3;

                colMaterial.Header = new myTemplateHeader(ImageResourceUtility.ImageDelete,
                                                    ImageResourceUtility.ImageFilter,
                                                    ImageResourceUtility.ImageSetting,
                                                    RTCSResource.LoadResource("Admin_ColumnName_Material"),
                                                    "Material"
                                   );

                colMaterial.CellTemplate = m_parentCtl.FindResource("ColumnMaterialDisp") as DataTemplate;
                colMaterial.CellEditingTemplate = m_parentCtl.FindResource("ColumnMaterialEdit") as DataTemplate;

                m_DataGrid.Columns.Add(colMaterial);
                m_arrPreExistColumn.Add(colMaterial);
                m_arrShowedArrti.Add("Material");
                FilterDataMgr.GetInstance.CreateOnFilterData("Material");
            }

            //col 13
            {
                Style headerTemp3 = m_parentCtl.FindResource("headerTemp3ImagesStyle") as Style;
                DataGridTemplateColumn colManufacturer = new DataGridTemplateColumn();
                colManufacturer.HeaderStyle = headerTemp3;

                colManufacturer.Header = new myTemplateHeader(ImageResourceUtility.ImageDelete,
                                                    ImageResourceUtility.ImageFilter,
                                                    ImageResourceUtility.ImageSetting,
                                                    RTCSResource.LoadResource("Admin_ColumnName_Manufacturer"),
                                                    "Manufacturer"
                                   );

                colManufacturer.CellTemplate = m_parentCtl.FindResource("ColumnManufacturerDisp") as DataTemplate;
                colManufacturer.CellEditingTemplate = m_parentCtl.FindResource("ColumnManufacturerEdit") as DataTemplate;

                m_DataGrid.Columns.Add(colManufacturer);
                m_arrPreExistColumn.Add(colManufacturer);
                m_arrShowedArrti.Add("Manufacturer");
                FilterDataMgr.GetInstance.CreateOnFilterData("Manufacturer");
            }
            // After this method the grid holds 13 columns, and the restore list and
            // shown-attribute list each gained 13 entries in the same order.
            return 0;
        }

        /// <summary>
        /// Appends the trailing column styled as the add-column header. It gets no Header object
        /// and no binding. It goes into the restore list but not into m_arrShowedArrti or the
        /// filter list.
        /// </summary>
        public void CreateSpecialColumn()
        {
            Style headerTemp3 = m_parentCtl.FindResource("headerTempAddColumnStyle") as Style;
            DataGridTextColumn col = new DataGridTextColumn();
            new myAddColumnHeader();
            col.HeaderStyle = headerTemp3;

            m_DataGrid.Columns.Add(col);
            // The subclass's AddNewColumn inserts at Count - 1, so new columns land just before
            // this one, which stays last.
            m_arrPreExistColumn.Add(col);
        }
    }
}
