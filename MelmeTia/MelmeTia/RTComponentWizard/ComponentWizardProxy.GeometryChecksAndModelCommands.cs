/*
 * Backs the component wizard's geometry-check pages and its model-editing commands. The check
 * methods clear the wizard's grid tables and build column definitions through a c_GridTableHandle.
 * The geometry checks then split the component's geometry into required and optional lists, and
 * the checks insert each table they manage to build back into the wizard. Most command methods
 * forward directly to SWApiUtility. AddCPoint, AddACPoint and AddMateReference first branch on the
 * static mCommandtoFire, which is set through setCmdType, and with an electrical license may call
 * methods on the electrical add-in by reflection. Two of them can set m_IsElectricalDveSet, which
 * callers read and reset through GetElectricalDveStatus and SetElectricalDveStatus.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using System.Windows; 
using System.Windows.Media;
using System.Windows.Controls;

using SolidWorks.Interop.swcommands;

using MelmeTia.Resources;
using MelmeTia.Utility;
using MelmeTia.RTComponentWizard.StepsModel;

using System.Data.SQLite;

namespace MelmeTia.RTComponentWizard
{
    public partial class ComponentWizardProxy
    {
        /// <summary>
        /// GetTableBulbIconMessage 
        /// </summary>
        private static int GetTableBulbIconMessage(ComponentWizard cmpWizard, out string strBulbIconMsg)
        {
            // The out value starts empty, so every path that finds no message, including a caught
            // exception, hands the caller an empty string.
            strBulbIconMsg = "";
            string strWizardXmlPath = "";

            // Any exception raised while building the path, running the XPath query or loading the
            // resource is swallowed here. The message is assigned only as the last step, so a
            // failure leaves it empty.
            try
            {
                // The node path is built from the wizard's route type, component type and sub
                // component type. It is then resolved against the shared wizard XML document, so
                // only that combination's own node is consulted.
                strWizardXmlPath = ComponentWizardProxy.GetWizardXmlComponentTypeSinglePath(
                    cmpWizard.RouteType, cmpWizard.ComponentType, cmpWizard.SubComponentType);
                XmlNode componentNode = ComponentWizardProxy.GetComponentWizardXmlDoc().SelectSingleNode(strWizardXmlPath);
                if (componentNode != null)
                {
                    string strResourceId = "";
                    // A node without a BulbIconResStrId attribute leaves the resource id empty.
                    // The resource lookup below is then skipped and no message is produced.
                    if (componentNode.Attributes.GetNamedItem("BulbIconResStrId") != null)
                    {
                        strResourceId = componentNode.Attributes.GetNamedItem("BulbIconResStrId").Value;
                    }

                    if (!strResourceId.Equals(""))
                    {
                        strBulbIconMsg = RTCSResource.LoadResource(strResourceId);
                    }
                }
            }
            catch
            { }

            // Success is returned on every path, including the swallowed-exception path. Callers
            // must test the returned string, as CreateTableBulbIconMessage does, rather than this
            // result.
            return (int)e_CommandResult.eSucceed;
        }

        /// <summary>
        /// Appends a two-cell message row, an icon in column 0 and the text in column 1, at
        /// iTableRowIndex of the given table. It only does so when GetTableBulbIconMessage yields a
        /// non-empty message, and it advances the index only when a row is actually inserted.
        /// </summary>
        private static int CreateTableBulbIconMessage(
            ComponentWizard cmpWizard, c_GridTableHandle tableHandle, ref c_GridDataTable gridGeometryTable, ref int iTableRowIndex)
        {
            //create bulb icon for "using exist geometries"  

            //get the bulb icon message;
            string strBulbIconMsg = "";

            // The integer result is ignored because it is always success. Only the out string
            // decides whether a row is built.
            GetTableBulbIconMessage(cmpWizard, out strBulbIconMsg);

            // On a null or empty message nothing is added. The table and iTableRowIndex are left
            // exactly as passed in, and the method still reports success.
            if (strBulbIconMsg != null && !strBulbIconMsg.Equals(""))
            {
                //add new row;
                List<c_GridItemData> listColItemData = new List<c_GridItemData>();

                //add image;
                c_GridItemStyle newItemStyle =
                    tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth23),
                    Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                    Brushes.White,
                    Brushes.Blue,
                    false,
                    Convert.ToInt32(e_GridFontSize.e_FontSize12),
                    false,
                    false);

                // The 10-unit top margin on both cells keeps the icon and the text on the same
                // vertical offset. The text cell also gets a 45-unit left margin, which moves it
                // clear of the icon.
                Thickness newMargin = new Thickness(0, 10, 0, 0);
                newItemStyle.ItemMargin = newMargin;
                c_GridItemData imgItem = tableHandle.CreateGridItemData(
                    e_GridItemType.e_Image,
                    "",
                    iTableRowIndex,
                    0,
                    null,
                    newItemStyle,
                    true);

                // A new Image element is created for every row and only the Source of the wizard's
                // OptionMsgImage is shared. A WPF element can have only one parent, so the
                // wizard's own image element is not placed in the grid.
                imgItem.ReferenceElement = new Image();
                ((Image)imgItem.ReferenceElement).Source = cmpWizard.OptionMsgImage.Source;

                listColItemData.Add(imgItem);

                //add text;
                newItemStyle =
                    tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_TitleWidth260),
                    Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                    Brushes.White,
                    Brushes.Black,
                    false,
                    Convert.ToInt32(e_GridFontSize.e_FontSize12),
                    false,
                    false);

                newMargin = new Thickness(45, 10, 0, 0);
                newItemStyle.ItemMargin = newMargin;
                c_GridItemData txtItem = tableHandle.CreateGridItemData(
                    e_GridItemType.e_TextBlock,
                    strBulbIconMsg,
                    iTableRowIndex,
                    1,
                    null,
                    newItemStyle,
                    true);

                listColItemData.Add(txtItem);

                // Both cells were created with the same iTableRowIndex, so the row and its items
                // agree on their position before it is inserted.
                c_GridRowData newGridRow = tableHandle.CreateGridRowData(iTableRowIndex, listColItemData);
                newGridRow.IsMsgRow = true;

                gridGeometryTable.InsertOneRowData(newGridRow);

                // Incrementing through the ref parameter lets the caller keep adding rows after
                // the message without overwriting it.
                iTableRowIndex++;
            }

            return (int)e_CommandResult.eSucceed;
        }

        /// <summary>
        /// CheckRequiredColumns
        /// </summary>
        public static int CheckDesignTableRequiredColumns(
            WizardPageStepModelBase curPage,
            ref List<string> missingColumns,
            ref List<string> optionalColumns,
            string compType,
            bool optArgIsDTPresent = true)
        {
            // Existing grid tables are cleared first, so each run replaces the page's tables
            // instead of adding to them. If column creation fails below, the page is left with no
            // tables at all.
            curPage.ComponentWizard.ClearGridDataTable();

            //using "Table info name";
            List<string> listRowTitle = new List<string>();
            // Three column titles are used: the first is loaded by resource key and the other two
            // come from typed resource properties. Titles, widths and heights are matched by list
            // position, so all three lists must keep the same length and order.
            listRowTitle.Add(RTCSResource.LoadResource("RTCW_GridMateTable_ColName1"));

            listRowTitle.Add(RTCSResource.RTCW_CompAttribute_ColumnName1);
            listRowTitle.Add(RTCSResource.RTCW_CompAttribute_ColumnName2);

            List<int> listColWidth = new List<int>();
            // Fixed widths of 200, 250 and 100 are used here, where the geometry checks use
            // e_GridItemWidth values instead.
            listColWidth.Add(200);
            listColWidth.Add(250);
            listColWidth.Add(100);

            List<int> listColHeight = new List<int>();
            listColHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            listColHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            listColHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));

            c_GridTableHandle tableHandle = new c_GridTableHandle();

            List<c_GridColumnName> listTableColumn =
                tableHandle.CreateTableColumn(listRowTitle, listColWidth, listColHeight);

            // A null column list is the only case that yields eFailed. In that case no table is
            // created or inserted.
            if (listTableColumn == null)
            {
                return (int)e_CommandResult.eFailed;
            }

            //create new geometry data table,
            c_GridDataTable gridGeometryTable = null;
            int iTableRowIndex = 0;
            // The table is created with an empty name and a null third argument. iTableRowIndex is
            // passed by ref so rows written by CreateGridTable move the start point for the rows
            // filled next.
            string strGridTableName = "";
            CreateGridTable(curPage.DisplayName, strGridTableName, null, tableHandle,
                listTableColumn, ref iTableRowIndex, out gridGeometryTable, false);

            if (gridGeometryTable != null)
            {
                // compType and optArgIsDTPresent are handed through unchanged to
                // FillDesignTableParams. missingColumns and optionalColumns are passed as plain
                // list references, so the ref modifiers only matter to this method's own callers.
                string componentType = compType;
                
                FillDesignTableParams(
                    curPage,
                    tableHandle,
                    missingColumns,
                    optionalColumns,
                    gridGeometryTable,
                    componentType, 
                    ref iTableRowIndex,
                    optArgIsDTPresent);
            }

            // The table is inserted only if it was created. A null table still ends in eSucceed,
            // with the grid left empty.
            if (gridGeometryTable != null)
            {
                curPage.ComponentWizard.InsertOneGridDataTable(gridGeometryTable);
            }

            return (int)e_CommandResult.eSucceed;
        }

        /// <summary>
        /// GetDesignTableRoutingColumns
        /// </summary>
        public static List<string> GetDesignTableRoutingColumns(string strComponent, bool bAddColumn)
        {
            // Only a component string exactly equal to "Elbow" yields entries; the comparison is
            // case-sensitive. Any other value, including null, returns an empty list.
            List<string> routingDTColumns = new List<string>();

            if (strComponent == "Elbow")
            {
                // With bAddColumn true the list holds two column names, both suffixed "@ElbowArc".
                // With it false the list holds a single entry.
                if (bAddColumn)
                {
                    routingDTColumns.Add("BendRadius@ElbowArc");
                    routingDTColumns.Add("BendAngle@ElbowArc");
                }
                else
                {
                    routingDTColumns.Add("aaa@ElbowArc");
                }
            }
            return routingDTColumns;
        }

        /// <summary>
        /// CheckGeometryOtherPoints
        /// </summary>
        public static int CheckGeometryOtherPointsNew(WizardPageStepModelBase currPage)
        {
            // Clears the grid, then runs GenerateRequiredGeometry with true to populate the
            // wizard's geometry collection. The emptiness test below depends on that collection,
            // so the call must come first.
            currPage.ComponentWizard.ClearGridDataTable();

            GenerateRequiredGeometry(currPage, true);

            // With no geometry the method returns success with the grid already cleared, so the
            // page shows no tables. GetExistGeometryInComponent is not called in this case.
            if (currPage.ComponentWizard.SWExistGeometries.AllSWExistGeometry.Count == 0)
            {
                return (int)e_CommandResult.eSucceed;
            }

            //first get exist Geometries in component file;
            GetExistGeometryInComponent(currPage.ComponentWizard);

            //using "Table info name";
            List<string> listRowTitle = new List<string>();

            // All five column titles are blank in this variant. The five widths below come from
            // e_GridItemWidth and pair with the titles by position.
            listRowTitle.Add("");
            listRowTitle.Add("");
            listRowTitle.Add("");
            listRowTitle.Add("");
            listRowTitle.Add("");

            List<int> listColWidth = new List<int>();

            listColWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth135));

            listColWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth70));
            listColWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85));
            listColWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85));
            listColWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth45));

            List<int> listColHeight = new List<int>();
            listColHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            listColHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            listColHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            listColHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            listColHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));

            c_GridTableHandle tableHandle = new c_GridTableHandle();

            List<c_GridColumnName> listTableColumn =
                tableHandle.CreateTableColumn(listRowTitle, listColWidth, listColHeight);

            if (listTableColumn == null)
            {
                return (int)e_CommandResult.eFailed;
            }

            //get all geometries;
            List<SWGeometyObj> listGeometry;
            // The full geometry list is read once and split in the loop below. A given geometry
            // therefore lands in exactly one of the two tables.
            currPage.ComponentWizard.SWExistGeometries.GetAllGeometries(out listGeometry);

            //devide them into two parts: the required and the optional;
            List<SWGeometyObj> listRGeometry = new List<SWGeometyObj>();
            List<SWGeometyObj> listOGeometry = new List<SWGeometyObj>();

            for (int i = 0; i < listGeometry.Count; i++)
            {
                // Only the exact string "1" marks a geometry as optional. Any other value, such as
                // "0" or an empty string, sends it to the required list.
                if (listGeometry[i].IsOptional.Equals("1"))
                {
                    listOGeometry.Add(listGeometry[i]);
                }
                else
                {
                    listRGeometry.Add(listGeometry[i]);
                }
            }

            //create new geometry data table,
            c_GridDataTable gridRGeometryTable = null;
            // A table is built only for a non-empty list. When every geometry is optional, no
            // required table is created, and the same holds in reverse.
            if (listRGeometry.Count > 0)
            {
                // Each table restarts its own row index at 0 because rows are numbered per table,
                // not across both.
                int iTableRowIndex = 0;
                string strGridTableName = "Required Routing geometry";
                // This variant uses CreateGridTablefirstRow with a fixed English title. It also
                // passes the electrical license state and the route type, which the
                // CreateGridTable path in CheckGeometryOtherPoints does not.
                CreateGridTablefirstRow(currPage.DisplayName, strGridTableName, tableHandle,
                    listTableColumn, ref iTableRowIndex, out gridRGeometryTable, SWApiUtility.HasElectricalLicense(),
                    currPage.ComponentWizard.RouteType);
                if (gridRGeometryTable != null)
                {
                    // The brush is the only difference between the two fill calls: red for
                    // required geometry and blue for optional geometry.
                    FillGeometryTableNew(currPage, Brushes.Red, tableHandle, listRGeometry, gridRGeometryTable,
                        ref iTableRowIndex);
                }
            }

            //option geometry;
            c_GridDataTable gridOGeometryTable = null;
            if (listOGeometry.Count > 0)
            {
                int iTableRowIndex = 0;
                string strGridTableName = "Optional Routing geometry";
                CreateGridTablefirstRow(currPage.DisplayName, strGridTableName, tableHandle,
                    listTableColumn, ref iTableRowIndex, out gridOGeometryTable, SWApiUtility.HasElectricalLicense(),
                    currPage.ComponentWizard.RouteType);
                if (gridOGeometryTable != null)
                {
                    FillGeometryTableNew(currPage, Brushes.Blue, tableHandle, listOGeometry, gridOGeometryTable,
                        ref iTableRowIndex);
                }
            }

            // The required table is inserted before the optional one, which fixes their order in
            // the wizard's table collection.
            if (gridRGeometryTable != null)
            {
                currPage.ComponentWizard.InsertOneGridDataTable(gridRGeometryTable);
            }

            if (gridOGeometryTable != null)
            {
                currPage.ComponentWizard.InsertOneGridDataTable(gridOGeometryTable);
            }

            return (int)e_CommandResult.eSucceed;
        }

        /// <summary>
        /// CheckGeometryOtherPoints
        /// </summary>
        public static int CheckGeometryOtherPoints(WizardPageStepModelBase curPage)
        {
            // Follows the same sequence as CheckGeometryOtherPointsNew. The differences are
            // resource-loaded column titles and table titles, four columns instead of five, and
            // the CreateGridTable and FillGeometryTable pair.
            curPage.ComponentWizard.ClearGridDataTable();

            GenerateRequiredGeometry(curPage, true);
            
            if(curPage.ComponentWizard.SWExistGeometries.AllSWExistGeometry.Count == 0)
            {
                return (int)e_CommandResult.eSucceed;
            }

            //first get exist Geometries in component file;
            GetExistGeometryInComponent(curPage.ComponentWizard);

            //using "Table info name";
            List<string> listRowTitle = new List<string>();
            // Of the four titles, the second is blank while the others are loaded from resources.
            // The widths below use the 85, 90, 200 and 100 members of e_GridItemWidth in the same
            // order.
            listRowTitle.Add(RTCSResource.LoadResource("RTCW_GridGeometryTable_ColName1"));

            listRowTitle.Add("");
            listRowTitle.Add(RTCSResource.LoadResource("RTCW_GridGeometryTable_ColName2"));
            listRowTitle.Add(RTCSResource.LoadResource("RTCW_GridGeometryTable_ColName3"));

            List<int> listColWidth = new List<int>();
            listColWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85));
            listColWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth90));
            listColWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth200));
            listColWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100));

            List<int> listColHeight = new List<int>();
            listColHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            listColHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            listColHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            listColHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));

            c_GridTableHandle tableHandle = new c_GridTableHandle();

            List<c_GridColumnName> listTableColumn =
                tableHandle.CreateTableColumn(listRowTitle, listColWidth, listColHeight);

            if (listTableColumn == null)
            {
                return (int)e_CommandResult.eFailed;
            }

            //get all geometries;
            List<SWGeometyObj> listGeometry;
            curPage.ComponentWizard.SWExistGeometries.GetAllGeometries(out listGeometry);

            //devide them into two parts: the required and the optional;
            List<SWGeometyObj> listRGeometry = new List<SWGeometyObj>();
            List<SWGeometyObj> listOGeometry = new List<SWGeometyObj>();

            for (int i = 0; i < listGeometry.Count; i++)
            {
                // Uses the same split rule as the other check: only IsOptional equal to "1" counts
                // as optional.
                if (listGeometry[i].IsOptional.Equals("1"))
                {
                    listOGeometry.Add(listGeometry[i]);
                }
                else
                {
                    listRGeometry.Add(listGeometry[i]);
                }
            }

            //create new geometry data table,
            c_GridDataTable gridRGeometryTable = null;
            if (listRGeometry.Count > 0)
            {
                int iTableRowIndex = 0;
                // Table titles come from resource keys here, unlike the fixed English strings in
                // CheckGeometryOtherPointsNew.
                string strGridTableName = RTCSResource.LoadResource("RTCW_GridTableTitle_RequriedGeometry");
                CreateGridTable(curPage.DisplayName, strGridTableName, null, tableHandle,
                    listTableColumn, ref iTableRowIndex, out gridRGeometryTable, false);

                if (gridRGeometryTable != null)
                {
                    FillGeometryTable(curPage, Brushes.Red, tableHandle, listRGeometry, gridRGeometryTable, 
                        ref iTableRowIndex);
                }
            }

            //option geometry;
            c_GridDataTable gridOGeometryTable = null;
            if (listOGeometry.Count > 0)
            {
                int iTableRowIndex = 0;
                string strGridTableName = RTCSResource.LoadResource("RTCW_GridTableTitle_OptionGeometry");
                // The false and null arguments match the ones CheckDesignTableRequiredColumns
                // passes to CreateGridTable.
                CreateGridTable(curPage.DisplayName, strGridTableName, null, tableHandle,
                    listTableColumn, ref iTableRowIndex, out gridOGeometryTable, false);
                if (gridOGeometryTable != null)
                {
                    FillGeometryTable(curPage, Brushes.Blue, tableHandle, listOGeometry, gridOGeometryTable, 
                        ref iTableRowIndex);
                }
            }

            // The required table is again inserted ahead of the optional one.
            if (gridRGeometryTable != null)
            {
                curPage.ComponentWizard.InsertOneGridDataTable(gridRGeometryTable);
            }

            if (gridOGeometryTable != null)
            {
                curPage.ComponentWizard.InsertOneGridDataTable(gridOGeometryTable);
            }

            return (int)e_CommandResult.eSucceed;
        }

        public static bool LaunchEndViewDialog()
        {
            // A pure pass-through; the boolean result comes from SWApiUtility unchanged.
            return SWApiUtility.LaunchEndViewDialog();
        }

        /// <summary>
        /// AddCPoint
        /// </summary>
        public static bool AddCPoint()
        {
            // The plain connection point is used when the pending command is swCpoint or when no
            // electrical license is present. Only a licensed session with a trace command reaches
            // the add-in branch.
            bool hasLicense = SWApiUtility.HasElectricalLicense();
            if (mCommandtoFire.Equals(e_CommandType.swCpoint) || !hasLicense)
            {
                return SWApiUtility.AddConnectionPoint();
            }
            else
            {
                SolidWorks.Interop.sldworks.SldWorks swApp = SWApiUtility.GetSWAppObject();
                if (swApp != null)
                {
                    string AddInguid = SWApiUtility.GetElectricalAddinClassId();
                    // The add-in object is looked up by its class id through the running
                    // application. If either the application or the add-in is missing, the method
                    // skips all work and still returns true.
                    object testaddin = swApp.GetAddInObject(AddInguid);
                    if (testaddin != null)
                    {
                        switch (mCommandtoFire)
                        {
                            //electrical command 
                            case e_CommandType.swTraceCpoint1:
                                {
                                    // Each trace command maps to one add-in method name. It is
                                    // called by reflection as a non-public instance method with no
                                    // arguments, and there is no try block, so an exception thrown
                                    // by InvokeMember reaches the caller.
                                    string methodName = "createElectricalConnectionPoint";
                                    object[] objArgs = null;
                                    Type parType = testaddin.GetType();
                                    // invokeMethod is fetched but the call is made through
                                    // InvokeMember by name, so the fetched MethodInfo does not
                                    // affect the call.
                                    System.Reflection.MethodInfo invokeMethod = parType.GetMethod(methodName);
                                    parType.InvokeMember(methodName,
                                        System.Reflection.BindingFlags.InvokeMethod |
                                        System.Reflection.BindingFlags.Instance |
                                        System.Reflection.BindingFlags.NonPublic |
                                        System.Reflection.BindingFlags.OptionalParamBinding,
                                        null, testaddin, objArgs);

                                    // The flag is set only after the reflected call returns.
                                    // Callers can then see through GetElectricalDveStatus that an
                                    // electrical command ran.
                                    m_IsElectricalDveSet = true;
                                    break;
                                }
                            case e_CommandType.swTraceCpoint2:
                                {
                                    string methodName = "createConnectionPointFromManufacturerPart";
                                    object[] objArgs = null;
                                    Type parType = testaddin.GetType();
                                    System.Reflection.MethodInfo invokeMethod = parType.GetMethod(methodName);
                                    parType.InvokeMember(methodName,
                                        System.Reflection.BindingFlags.InvokeMethod |
                                        System.Reflection.BindingFlags.Instance |
                                        System.Reflection.BindingFlags.NonPublic |
                                        System.Reflection.BindingFlags.OptionalParamBinding,
                                        null, testaddin, objArgs);
                                    m_IsElectricalDveSet = true;
                                    break;
                                }
                            case e_CommandType.swTraceCpoint3:
                                {
                                    string methodName = "createCableConnectionPoint";
                                    object[] objArgs = null;
                                    Type parType = testaddin.GetType();
                                    System.Reflection.MethodInfo invokeMethod = parType.GetMethod(methodName);
                                    parType.InvokeMember(methodName,
                                        System.Reflection.BindingFlags.InvokeMethod |
                                        System.Reflection.BindingFlags.Instance |
                                        System.Reflection.BindingFlags.NonPublic |
                                        System.Reflection.BindingFlags.OptionalParamBinding,
                                        null, testaddin, objArgs);
                                    m_IsElectricalDveSet = true;
                                    break;
                                }
                        }
                    }
                }
            }
            // Every path through the add-in branch ends here with true, including an unmatched
            // command. Only the plain connection-point path returns a result from SWApiUtility.
            return true;
        }

        /// <summary>
        /// Reads the static flag set by AddCPoint and by the manufacturer-part case of AddACPoint.
        /// It stays true until a caller resets it with SetElectricalDveStatus.
        /// </summary>
        public static bool GetElectricalDveStatus()
        {
            return m_IsElectricalDveSet;
        }

        public static void SetElectricalDveStatus(bool status)
        {
            m_IsElectricalDveSet = status;
        }

        /// <summary>
        /// AddACPoint
        /// </summary>
        public static bool AddACPoint()
        {
            // Uses the same license and command test as AddCPoint but creates assembly connection
            // points. Unlike AddCPoint, it returns false when the application or add-in is missing
            // or the command matches no case.
            bool hasLicense = SWApiUtility.HasElectricalLicense();
            if (mCommandtoFire.Equals(e_CommandType.swCpoint) || !hasLicense)
            {
                return SWApiUtility.AddAssemConnectionPoint();
            }
            else
            {
                SolidWorks.Interop.sldworks.SldWorks swApp = SWApiUtility.GetSWAppObject();
                if (swApp != null)
                {
                    string AddInguid = SWApiUtility.GetElectricalAddinClassId();
                    object testaddin = swApp.GetAddInObject(AddInguid);
                    if (testaddin != null)
                    {
                        switch (mCommandtoFire)
                        {
                            //electrical command
                            case e_CommandType.swTraceCpoint1:
                                {
                                    // In assemblies, swTraceCpoint1 and swTraceCpoint3 fall back
                                    // to the ordinary assembly connection point. Neither case sets
                                    // the electrical flag.
                                    return SWApiUtility.AddAssemConnectionPoint();
                                }
                            case e_CommandType.swTraceCpoint2:
                                {
                                    // Only the manufacturer-part command goes through the add-in
                                    // by reflection here. It is also the only case in this method
                                    // that sets m_IsElectricalDveSet.
                                    string methodName = "createConnectionPointFromManufacturerPart";
                                    object[] objArgs = null;

                                    Type parType = testaddin.GetType();
                                    parType.InvokeMember(methodName,
                                        System.Reflection.BindingFlags.InvokeMethod |
                                        System.Reflection.BindingFlags.Instance |
                                        System.Reflection.BindingFlags.NonPublic |
                                        System.Reflection.BindingFlags.OptionalParamBinding,
                                        null, testaddin, objArgs);

                                    m_IsElectricalDveSet = true;
                                    return true;
                                }
                            case e_CommandType.swTraceCpoint3:
                                {
                                    return SWApiUtility.AddAssemConnectionPoint();
                                }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// AddRPoint
        /// </summary>
        public static bool AddRPoint()
        {
            // Route points have no license or command branch; creation is forwarded directly.
            return SWApiUtility.AddRoutePoint();
        }

        /// <summary>
        /// AddARPoint
        /// </summary>
        public static bool AddARPoint()
        {
            return SWApiUtility.AddAssemRoutePoint();
        }

        /// <summary>
        /// AddMateReference
        /// </summary>
        public static bool AddMateReference()
        {
            // Follows the AddCPoint pattern with swMateReference as the plain command. The three
            // trace variants map to rail, back and door mate-reference methods on the add-in.
            bool hasLicense = SWApiUtility.HasElectricalLicense();
            if (mCommandtoFire.Equals(e_CommandType.swMateReference) || !hasLicense)
            {
                return SWApiUtility.AddMateReference();
            }
            else
            {
                SolidWorks.Interop.sldworks.SldWorks swApp = SWApiUtility.GetSWAppObject();
                if (swApp != null)
                {
                    string AddInguid = SWApiUtility.GetElectricalAddinClassId();
                    object testaddin = swApp.GetAddInObject(AddInguid);
                    if (testaddin != null)
                    {
                        switch (mCommandtoFire)
                        {
                            //electrical command
                            case e_CommandType.swTraceMateReference1:
                                {
                                    // None of the mate-reference cases touch m_IsElectricalDveSet,
                                    // so creating one leaves the electrical flag unchanged.
                                    string methodName = "createRailMateReference";
                                    object[] objArgs = null;
                                    Type parType = testaddin.GetType();
                                    System.Reflection.MethodInfo invokeMethod = parType.GetMethod(methodName);
                                    parType.InvokeMember(methodName,
                                        System.Reflection.BindingFlags.InvokeMethod |
                                        System.Reflection.BindingFlags.Instance |
                                        System.Reflection.BindingFlags.NonPublic |
                                        System.Reflection.BindingFlags.OptionalParamBinding,
                                        null, testaddin, objArgs);
                                    break;
                                }
                            case e_CommandType.swTraceMateReference2:
                                {
                                    string methodName = "createBackMateReference";
                                    object[] objArgs = null;
                                    Type parType = testaddin.GetType();
                                    System.Reflection.MethodInfo invokeMethod = parType.GetMethod(methodName);
                                    parType.InvokeMember(methodName,
                                        System.Reflection.BindingFlags.InvokeMethod |
                                        System.Reflection.BindingFlags.Instance |
                                        System.Reflection.BindingFlags.NonPublic |
                                        System.Reflection.BindingFlags.OptionalParamBinding,
                                        null, testaddin, objArgs);
                                    break;
                                }
                            case e_CommandType.swTraceMateReference3:
                                {
                                    string methodName = "createDoorMateReference";
                                    object[] objArgs = null;
                                    Type parType = testaddin.GetType();
                                    System.Reflection.MethodInfo invokeMethod = parType.GetMethod(methodName);
                                    parType.InvokeMember(methodName,
                                        System.Reflection.BindingFlags.InvokeMethod |
                                        System.Reflection.BindingFlags.Instance |
                                        System.Reflection.BindingFlags.NonPublic |
                                        System.Reflection.BindingFlags.OptionalParamBinding,
                                        null, testaddin, objArgs);
                                    break;
                                }
                        }
                    }
                }
            }
            // Returns true on every add-in path, as AddCPoint does, whether or not a reflected
            // call was made.
            return true;
        }

        /// <summary>
        /// AddAxis
        /// </summary>
        public static bool AddAxis()
        {
            // The geometry-creation methods from here down to AddThinSweep are direct forwards
            // with no pre-checks.
            return SWApiUtility.AddAxis();
        }

        /// <summary>
        /// AddCoordinateSystem
        /// </summary>
        public static bool AddCoordinateSystem()
        {
            return SWApiUtility.AddCoordinateSystem();
        }

        /// <summary>
        /// AddSketch
        /// </summary>
        public static bool AddSketch()
        {
            return SWApiUtility.AddSketch();
        }

        /// <summary>
        /// AddExtrusion
        /// </summary>
        public static bool AddExtrusion()
        {
            return SWApiUtility.AddExtrusion();
        }

        public static bool AddThinSweep()
        {
            return SWApiUtility.AddThinSweep();
        }

        /// <summary>
        /// GetPointNumberInComponent
        /// </summary>
        public static int GetPointNumberInComponent(out int iCPnum, out int iRPnum, ComponentWizard cmpWizard)
        {
            // Both connection-point and route-point counts come back through out parameters. The
            // returned int is SWApiUtility's own status code.
            return SWApiUtility.GetPointNumberInComponent(out iCPnum, out iRPnum, cmpWizard);
        }

        /// <summary>
        /// GetExistGeometryInComponent
        /// </summary>
        public static int GetExistGeometryInComponent(ComponentWizard cmpWizard)
        {
            // The two geometry-check methods above call this after GenerateRequiredGeometry and
            // before reading the geometry list.
            return SWApiUtility.GetExistGeometryInComponent(cmpWizard);
        }

        /// <summary>
        /// GetCPointNumberInComponent
        /// </summary>
        public static int GetCPointNumberInComponent(out int num)
        {
            return SWApiUtility.GetCPointNumber(out num);
        }

        /// <summary>
        /// GetRPointNumberInComponent
        /// </summary>
        public static int GetRPointNumberInComponent(out int num)
        {
            return SWApiUtility.GetRPointNumber(out num);
        }

        /// <summary>
        /// GetExistMateReferences
        /// </summary>
        public static int GetExistMateReferences(ComponentWizard wizardCmd)
        {
            return SWApiUtility.GetExistMateReferences(wizardCmd);
        }

        /// <summary>
        /// GetSketchNumInCompByName
        /// </summary>
        public static int GetSketchNumInCompByName(string strSketchName, out int num)
        {
            return SWApiUtility.GetSketchNumberByName(strSketchName, out num);
        }

        /// <summary>
        /// IsSketchExtrusionExist
        /// </summary>
        public static bool IsSketchExtrusionExist(string strSketchName, string strExtrusionName)
        {
            return SWApiUtility.IsSketchExtrusionExist(strSketchName, strExtrusionName);
        }

        public static bool IsSketchThinSweepExist(string strSketchName, string strThinSweepName)
        {
            return SWApiUtility.IsSketchThinSweepExist(strSketchName, strThinSweepName);
        }

        /// <summary>
        /// ChangeExtrusionDimName
        /// </summary>
        public static int ChangeExtrusionDimName(string strExtrusionName, string strDimName)
        {
            return SWApiUtility.ChangeExtrusionDimName(strExtrusionName, strDimName);
        }

        /// <summary>
        /// GetExtrusionNumber
        /// </summary>
        public static int GetExtrusionNumber(string strName, out int num)
        {
            return SWApiUtility.GetExtrusionNumberByName(strName, out num);
        }

        /// <summary>
        /// GenerateClipAxisName
        /// </summary>
        public static string GenerateClipAxisName(SWGeometyObj clipGeometry, string strAxisName)
        {
            string newAxisName = strAxisName;
            // When iRequireNumber is above zero the supplied name is returned untouched. No scan
            // of existing names is done in that case.
            if (clipGeometry.iRequireNumber > 0)   //only require geometry can execute more one time;
            {
                return newAxisName;
            }

            List<int> listAxisNum = new List<int>();
            bool hasSameAxis = false;
            // Each existing name is reduced to its numeric suffix. For base name "Axis" and
            // existing names "Axis" and "Axis2", the suffixes are empty and "2".
            for (int i = 0; i < clipGeometry.ExistNumber; i++)
            {
                string strExistAxisName = clipGeometry.GetOneExistName(i);
                // The exact-match test is case-sensitive, while the suffix stripping below
                // lowercases both strings. A differently cased base name still contributes a
                // number but does not set hasSameAxis.
                if (strExistAxisName.Equals(strAxisName))
                {
                    hasSameAxis = true;
                }

                string strTempName = strExistAxisName.ToLower();
                string subName = strTempName.Replace(strAxisName.ToLower(), "");
                int iExistAxisNum = 0;
                // An empty or non-numeric suffix makes Convert.ToInt32 throw. The exception is
                // swallowed and the entry counts as 0, so in the example "Axis" yields 0 and
                // "Axis2" yields 2.
                try
                {
                    iExistAxisNum = Convert.ToInt32(subName);
                }
                catch
                {
                }

                listAxisNum.Add(iExistAxisNum);
            }

            // A suffix is appended only when some existing name equals the base name exactly.
            // Otherwise the base name is returned as is, even if numbered variants exist.
            if (listAxisNum.Count > 0 && hasSameAxis)
            {
                int iBiggerNum = listAxisNum[0];
                for (int i = 1; i < listAxisNum.Count; i++)
                {
                    if (iBiggerNum < listAxisNum[i])
                    {
                        iBiggerNum = listAxisNum[i];
                    }
                }

                // The largest suffix plus one is appended. With suffixes 0 and 2 the result is
                // "Axis3"; with only "Axis" present the result is "Axis1".
                iBiggerNum++;
                newAxisName += iBiggerNum.ToString();
            }

            return newAxisName;
        }
                
        /// <summary>
        /// EditSketchByName
        /// </summary>
        public static int EditSketchByName(string strSketchName)
        {
            return SWApiUtility.EditSketchByName(strSketchName);
        }

        /// <summary>
        /// DeleteFeatureWithChildren
        /// </summary>
        public static int DeleteFeatureWithChildren(SolidWorks.Interop.sldworks.Feature parentFeat)
        {
            // A null feature returns eFailed before any selection or deletion is attempted.
            if (parentFeat == null)
            {
                return (int)e_CommandResult.eFailed;
            }

            // A feature whose GetChildren result is null or not an object array takes the
            // no-children path, and only that feature itself is selected and deleted.
            object[] childFeats = parentFeat.GetChildren() as object[];
            if (childFeats == null)
            {
                //delete itself;
                SolidWorks.Interop.sldworks.ModelDoc2 swModel =
                    MelmeTia.Utility.SWApiUtility.GetSWAppObject().IActiveDoc2;
                if (swModel != null)
                {
                    // The selection is cleared first so EditDelete acts only on the feature
                    // selected next. The deletion runs against whatever document is active at that
                    // moment.
                    swModel.ClearSelection2(true);
                    parentFeat.Select2(false, 0);
                    swModel.EditDelete();
                }
            }
            else
            {
                //delete one by one;
                foreach (SolidWorks.Interop.sldworks.Feature oneFeat in childFeats)
                {
                    // Each child is passed through the recursion before being selected and deleted
                    // here. The first non-success result stops the loop and is returned, leaving
                    // any later children untouched.
                    int iReturn = DeleteFeatureWithChildren(oneFeat);
                    if (iReturn != (int)e_CommandResult.eSucceed)
                    {
                        return iReturn;
                    }

                    //delete itself;
                    SolidWorks.Interop.sldworks.ModelDoc2 swModel =
                        MelmeTia.Utility.SWApiUtility.GetSWAppObject().IActiveDoc2;
                    if (swModel != null)
                    {
                        swModel.ClearSelection2(true);
                        oneFeat.Select2(false, 0);
                        swModel.EditDelete();
                    }
                }
            }

            return (int)e_CommandResult.eSucceed;
        }

        /// <summary>
        /// DeleteSketch
        /// </summary>
        public static bool DeleteSketch(string strSketchName)
        {
            // Deletion is by name plus a feature-type string. The part and assembly variants below
            // pass the same type string, so they behave identically.
            return SWApiUtility.DeleteSwFeature(strSketchName, "SKETCH");
        }

        /// <summary>
        /// EditRPoint
        /// </summary>
        public static bool EditRPoint(string strRPName)
        {
            // EditRPoint and EditARPoint both pass "ROUTEPOINT", as EditCPoint and EditACPoint
            // both pass "CONNECTIONPOINT".
            return SWApiUtility.EditSwFeature(strRPName, "ROUTEPOINT");
        }

        /// <summary>
        /// EditARPoint
        /// </summary>
        public static bool EditARPoint(string strRPName)
        {
            return SWApiUtility.EditSwFeature(strRPName, "ROUTEPOINT");
        }

        /// <summary>
        /// DeleteRPoint
        /// </summary>
        public static bool DeleteRPoint(string strRPName)
        {
            return SWApiUtility.DeleteSwFeature(strRPName, "ROUTEPOINT");
        }

        /// <summary>
        /// DeleteARPoint
        /// </summary>
        public static bool DeleteARPoint(string strRPName)
        {
            return SWApiUtility.DeleteSwFeature(strRPName, "ROUTEPOINT");
        }

        /// <summary>
        /// EditCPoint
        /// </summary>
        public static bool EditCPoint(string strCPName)
        {
            return SWApiUtility.EditSwFeature(strCPName, "CONNECTIONPOINT");
        }

        /// <summary>
        /// EditACPoint
        /// </summary>
        public static bool EditACPoint(string strCPName)
        {
            return SWApiUtility.EditSwFeature(strCPName, "CONNECTIONPOINT");
        }

        /// <summary>
        /// DeleteCPoint
        /// </summary>
        public static bool DeleteCPoint(string strCPName)
        {
            return SWApiUtility.DeleteSwFeature(strCPName, "CONNECTIONPOINT");
        }

        /// <summary>
        /// DeleteACPoint
        /// </summary>
        public static bool DeleteACPoint(string strCPName)
        {
            return SWApiUtility.DeleteSwFeature(strCPName, "CONNECTIONPOINT");
        }

        /// <summary>
        /// EditAxis
        /// </summary>
        public static bool EditAxis(string strAxisName)
        {
            return SWApiUtility.EditSwFeature(strAxisName, "AXIS");
        }

        /// <summary>
        /// DeleteAxis
        /// </summary>
        public static bool DeleteAxis(string strAxisName)
        {
            return SWApiUtility.DeleteSwFeature(strAxisName, "AXIS");
        }

        /// <summary>
        /// EditMateReference
        /// </summary>
        public static bool EditMateReference(string strMateName)
        {
            // Mate references are edited by selecting the named feature and then running a command
            // by numeric id, not through EditSwFeature. The command acts on the selection, so the
            // select step must come first.
            SWApiUtility.SelectFeature(strMateName);
            return SWApiUtility.RunSWCommand(1032830);
        }

        /// <summary>
        /// DeleteMateReference
        /// </summary>
        public static bool DeleteMateReference(string strMateName)
        {
            // Mate references are deleted under the "POSGROUP" feature type.
            return SWApiUtility.DeleteSwFeature(strMateName, "POSGROUP");
        }

        /// <summary>
        /// EditCoordinateSystem
        /// </summary>
        public static bool EditCoordinateSystem(string strCoordSysName)
        {
            return SWApiUtility.EditSwFeature(strCoordSysName, "COORDSYS");
        }

        /// <summary>
        /// DeleteCoordinateSystem
        /// </summary>
        public static bool DeleteCoordinateSystem(string strCoordSysName)
        {
            return SWApiUtility.DeleteSwFeature(strCoordSysName, "COORDSYS");
        }

        /// <summary>
        /// EditExtrusionFeature
        /// </summary>
        public static bool EditExtrusionFeature(string strExtrusionName)
        {
            // Both extrusion and thin-sweep edits use "BODYFEATURE", while their deletes pass
            // "Extrusion" and "ThinSweep". Editing and deleting therefore pass different type
            // strings.
            return SWApiUtility.EditSwFeature(strExtrusionName, "BODYFEATURE");
        }

        /// <summary>
        /// DeleteExtrusionFeature
        /// </summary>
        public static bool DeleteExtrusionFeature(string strExtrusionName)
        {
            return SWApiUtility.DeleteSwFeature(strExtrusionName, "Extrusion");
        }

        public static bool EditThinSweepFeature(string strThinSweepName)
        {
            return SWApiUtility.EditSwFeature(strThinSweepName, "BODYFEATURE");
        }


        /// <summary>
        /// DeleteThinSweepFeature
        /// </summary>
        public static bool DeleteThinSweepFeature(string strThinSweepName)
        {
            return SWApiUtility.DeleteSwFeature(strThinSweepName, "ThinSweep");
        }

        /// <summary>
        /// DeleteDimension
        /// </summary>
        public static bool DeleteDimension(string strDimName)
        {
            return SWApiUtility.DeleteSwFeature(strDimName, "DIMENSION");
        }
        /// <summary>
        /// CreateDesignTable
        /// </summary>
        public static bool CreateDesignTable()
        {
            // Runs a built-in command by numeric id cast to swCommands_e, with an empty second
            // argument.
            return SWApiUtility.RunSWCommand((swCommands_e)413, "");
        }

        /// <summary>
        /// GetCustomPropertyValue
        /// </summary>
        public static int GetCustomPropertyValue(string strConfigName, string strPrpName, out string strValue)
        {
            // The custom-property methods from here on are scoped by configuration name and
            // forward directly, returning SWApiUtility's status codes.
            return SWApiUtility.GetCustomPropertyValue(strConfigName, strPrpName, out strValue);
        }

        /// <summary>
        /// ReSetCustomPropertyValue
        /// </summary>
        public static int ReSetCustomPropertyValue(string strConfigName, string strPrpName, string strValue)
        {
            return SWApiUtility.ReSetCustomPropertyValue(strConfigName, strPrpName, strValue);
        }

        /// <summary>
        /// AddCustomPropertyValue
        /// </summary>
        public static int AddCustomPropertyValue(string strConfigName, string strPrpName, string strValue, int iPropType)
        {
            return SWApiUtility.AddCustomPropertyValue(strConfigName, strPrpName, strValue, iPropType);
        }

        /// <summary>
        /// DeleteCustomProperty
        /// </summary>
        public static int DeleteCustomProperty(string strConfigName, string strPrpName)
        {
            return SWApiUtility.DeleteCustomProperty(strConfigName, strPrpName);
        }
        
        /// <summary>
        /// A write-only property that sets the command consulted by AddCPoint, AddACPoint and
        /// AddMateReference. It must be set before those calls, because they read mCommandtoFire
        /// when they run.
        /// </summary>
        public static e_CommandType setCmdType
        {
            set { mCommandtoFire = value; }
        }
    }
}
