/*
 * Checks a wizard component model against requirements read from the wizard XML configuration, and
 * turns anything missing into grid tables that the ComponentWizard displays. There are two checks.
 * The first compares the required connection-point (CP) and route-point (RP) counts with the
 * counts found in the current part or assembly. The second compares the required geometry list
 * with the geometry found in the component. ModelDocValidCheck clears the wizard's tables, then
 * runs both checks and inserts each non-null table, with its row heights set.
 * IsExistMissingPoints, IsExistMissingGeometry and IsExistMissingItems repeat the same comparisons
 * but return only whether something is missing, without building any table.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Xml;
using MelmeTia.RTComponentWizard.StepsModel;
using MelmeTia.Resources;
using MelmeTia.Utility;
using SolidWorks.Interop.sldworks;
using Application = System.Windows.Forms.Application;
using SolidWorks.Interop.swconst;
using System.Windows;
using System.Windows.Controls;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using System.Windows.Media;

namespace MelmeTia.RTComponentWizard
{
    public partial class ComponentWizardProxy
    {
        #region 1 Common routines

        /// <summary>
        /// Reads the required RP count from the "Number" attribute of the XML node for this route,
        /// component and sub-component type. If there is no node, the result is 0, existRP is false
        /// and bError is false. If reading or parsing the attribute throws, the result is 0, bError
        /// is true and existRP is false. Callers therefore cannot tell "zero required" from "not
        /// configured" by the return value alone.
        /// </summary>
        private static int GetRPointRequiredNum(string strRouteType, string strComponentType, string strSubCompType, out bool bError, out bool existRP)
        {
            int iValue = 0;
            bError = false;
            existRP = true;
            try
            {
                string strPath = GetWizardXmlRPointPath(strRouteType, strComponentType, strSubCompType);
                // The XML document comes from a shared accessor, so every lookup queries the same
                // loaded configuration.
                System.Xml.XmlNode xmlNodeRPointTypes = GetComponentWizardXmlDoc().SelectSingleNode(strPath);
                if (xmlNodeRPointTypes != null)
                {
                    iValue = Convert.ToInt32(xmlNodeRPointTypes.Attributes.GetNamedItem("Number").Value);
                }
                else
                {
                    existRP = false;
                }
            }
            catch
            {
                iValue = 0;
                bError = true;
                existRP = false;
            }

            return iValue;
        }

        #endregion

        #region 2 Routines for points on models or assemblies
        
        /// <summary>
        /// Appends one four-cell row (Add button, blank label, point type text, missing count) to
        /// gridPointsTable, only when connection points are missing. The cell order matches the
        /// four columns set up by ValidCheckFunctionPoints. It always returns 0 and advances
        /// iRequiredTableRowIndex by one only when it adds a row, so the caller's next row lands
        /// below this one.
        /// </summary>
        private static int GenerateMissingCPointsRows(ComponentWizard cmpWizard, int iRequiredCP, int iExistCP, c_GridTableHandle tableHandle, 
            CommonCommand btnAddCPExecute, CommonCommand btnEditCPExecute, c_GridDataTable gridPointsTable, ref int iRequiredTableRowIndex)
        {
            string strCPType = RTCSResource.LoadResource("CMM_Type_CPoint");
            // Assembly documents show the assembly connection-point label instead of the part
            // label.
            if (cmpWizard.CurrentDocumentType == e_CurrentDocumentType.e_swAssembly)
            {
                strCPType = RTCSResource.LoadResource("CMM_Type_ACPoint");
            }

            int  MissingCPNum = 0;

            bool bFourthCellEnabled = false;            
            Brush colorBackground = Brushes.Green;
            // The sign of the required count is ignored when counting what is missing. For
            // example, a required count of -3 with 1 existing gives max(3 - 1, 0) = 2 missing, and
            // 2 required with 5 existing gives 0.
            if (iRequiredCP < 0)
            {
                MissingCPNum = (-iRequiredCP - iExistCP) > 0 ? (-iRequiredCP - iExistCP) : 0;
            }
            else
            {
                MissingCPNum = (iRequiredCP - iExistCP) > 0 ? (iRequiredCP - iExistCP) : 0;
            }
            
            // Red marks a shortfall. Because the row below is built only when MissingCPNum > 0,
            // every row this method adds is red.
            if (MissingCPNum > 0)
            {
                colorBackground = Brushes.Red;
            }
            string strMissingCPNum = MissingCPNum.ToString();      
            
            if (MissingCPNum > 0)
            {
                //firstly, add one new row in point grid table
                List<c_GridItemData> gridRowData = new List<c_GridItemData>();

                //first column is the Add button
                string strToolTip = RTCSResource.LoadResource("RTCW_AddCP_ToolTip");
                string strFirstCellName = RTCSResource.LoadResource("RTCW_GridTable_AddItem");
                c_GridItemStyle gridCellStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                    Brushes.White, colorBackground, bFourthCellEnabled, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                // Only this first cell carries a command: clicking it runs btnAddCPExecute, which
                // the caller binds to the page's AddConnectionPoint.
                c_GridItemData gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_Botton, strFirstCellName, iRequiredTableRowIndex, 0,
                    btnAddCPExecute, gridCellStyle, true);
                gridItemData.ItemToolTip = strToolTip;
                gridRowData.Add(gridItemData);

                //second column is just a space for the Add button
                gridCellStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                    Brushes.White, colorBackground, bFourthCellEnabled, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_Lable, "", iRequiredTableRowIndex, 0,
                    null, gridCellStyle, true);
                gridRowData.Add(gridItemData);     

                //the left columns follows:
                gridCellStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                   Brushes.White, colorBackground, bFourthCellEnabled, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strCPType, iRequiredTableRowIndex, 0,
                    null, gridCellStyle, true);
                gridRowData.Add(gridItemData);

                gridCellStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                   Brushes.White, colorBackground, bFourthCellEnabled, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strMissingCPNum, iRequiredTableRowIndex, 0,
                    null, gridCellStyle, true);
                gridRowData.Add(gridItemData);

                // The row takes the current iRequiredTableRowIndex, and the index is incremented
                // only after the row is inserted.
                c_GridRowData newGridDataRow = tableHandle.CreateGridRowData(iRequiredTableRowIndex, gridRowData);
                gridPointsTable.InsertOneRowData(newGridDataRow);

                iRequiredTableRowIndex = iRequiredTableRowIndex + 1;
            }
            return 0;
        }

        /// <summary>
        /// Route-point counterpart of GenerateMissingCPointsRows, with the same four-cell layout,
        /// red shortfall colouring and row-index handling. The Add button here runs
        /// btnAddRPExecute, and the type text switches to the assembly RP label for assembly
        /// documents. It always returns 0.
        /// </summary>
        private static int GenerateMissingRPointsRows(ComponentWizard cmpWizard, int iRequiredRP, int iExistRP, c_GridTableHandle tableHandle,
            CommonCommand btnAddRPExecute, CommonCommand btnEditRPExecute, c_GridDataTable gridPointsTable, ref int iRequiredTableRowIndex)
        {
            string strRPType = RTCSResource.LoadResource("CMM_Type_RPoint");
            if (cmpWizard.CurrentDocumentType == e_CurrentDocumentType.e_swAssembly)
            {
                strRPType = RTCSResource.LoadResource("CMM_Type_ARPoint");
            }

            int MissingRPNum = 0;

            bool bFourthCellEnabled = false;
            Brush colorBackground = Brushes.Green;
            // Same rule as for connection points: a negative requirement counts by its magnitude.
            // For example, -2 required with 0 existing gives 2 missing.
            if (iRequiredRP < 0)
            {
                MissingRPNum = (-iRequiredRP - iExistRP) > 0 ? (-iRequiredRP - iExistRP) : 0;
            }
            else
            {
                MissingRPNum = (iRequiredRP - iExistRP) > 0 ? (iRequiredRP - iExistRP) : 0;
            }

            if (MissingRPNum > 0)
            {
                colorBackground = Brushes.Red;
            }
            string strMissingRPNum = MissingRPNum.ToString();

            if (MissingRPNum > 0)
            {
                //firstly, add one new row in point grid table
                List<c_GridItemData> gridRowData_1 = new List<c_GridItemData>();

                //first column is the Add button
                string strToolTip = RTCSResource.LoadResource("RTCW_AddRP_ToolTip");
                string strFirstCellName = RTCSResource.LoadResource("RTCW_GridTable_AddItem");
                c_GridItemStyle gridCellStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                    Brushes.White, colorBackground, bFourthCellEnabled, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                c_GridItemData gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_Botton, strFirstCellName, iRequiredTableRowIndex, 0,
                    btnAddRPExecute, gridCellStyle, true);
                gridItemData.ItemToolTip = strToolTip;
                gridRowData_1.Add(gridItemData);

                //second column is just a space for the Add button
                gridCellStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                    Brushes.White, colorBackground, bFourthCellEnabled, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_Lable, "", iRequiredTableRowIndex, 0,
                    null, gridCellStyle, true);
                gridRowData_1.Add(gridItemData);

                //the left columns follows:
                gridCellStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                   Brushes.White, colorBackground, bFourthCellEnabled, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strRPType, iRequiredTableRowIndex, 0,
                    null, gridCellStyle, true);
                gridRowData_1.Add(gridItemData);

                gridCellStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                   Brushes.White, colorBackground, bFourthCellEnabled, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strMissingRPNum, iRequiredTableRowIndex, 0,
                    null, gridCellStyle, true);
                gridRowData_1.Add(gridItemData);

                c_GridRowData newGridDataRow = tableHandle.CreateGridRowData(iRequiredTableRowIndex, gridRowData_1);
                gridPointsTable.InsertOneRowData(newGridDataRow);

                iRequiredTableRowIndex = iRequiredTableRowIndex + 1;
            }
            return 0;
        }


        /// <summary>
        /// Builds the "missing points" grid table for the current page and returns it through
        /// gridRequiredTable. The out value stays null when nothing is required, when both point
        /// kinds are optional, or when no row section is started. It returns -1 only when the
        /// column configuration cannot be created, and 0 otherwise.
        /// </summary>
        private static int ValidCheckFunctionPoints(WizardPageStepModelBase curPage, out c_GridDataTable gridRequiredTable)
        {
            string strCurPageDisplayName = curPage.DisplayName;
            ComponentWizard compWizard = curPage.ComponentWizard;

            gridRequiredTable = null;

            bool bError1, existCP, existRP;

            // Both lookups write to the same bError1, and the error flags and exist flags are not
            // used afterwards; a failed lookup simply behaves as a requirement of 0.
            int iRequiredCPInteger = GetCPointRequiredNum(compWizard.RouteType, compWizard.ComponentType, compWizard.SubComponentType, out bError1, out existCP); ;
            int iRequiredRP = GetRPointRequiredNum(compWizard.RouteType, compWizard.ComponentType, compWizard.SubComponentType, out bError1, out existRP);

            bool isCPointOptional = IsCPointOptional(compWizard.RouteType, compWizard.ComponentType, compWizard.SubComponentType);
            bool isRPointOptional = IsRPointOptional(compWizard.RouteType, compWizard.ComponentType, compWizard.SubComponentType);

            // The early exit happens when neither point kind is required, or when both are
            // optional. In that case gridRequiredTable is still null, so ModelDocValidCheck
            // inserts nothing.
            if ((0 == iRequiredCPInteger && 0 == iRequiredRP) || isCPointOptional & isRPointOptional)
            {
                return 0; 
            }

            int iExistCP = 0;
            int iExistRP = 0;
            // The component is always rescanned here, unlike IsExistMissingPoints, which rescans
            // only when its cached counts are both zero.
            GetPointNumberInComponent(out iExistCP, out iExistRP, compWizard);

            // The four column names, widths and heights must stay in step with the four cells that
            // GenerateMissingCPointsRows and GenerateMissingRPointsRows add per row. The second
            // column is blank because it sits beside the Add button.
            List<string> gridColumnNames = new List<string>();
            gridColumnNames.Add(RTCSResource.LoadResource("RTCW_GridPointsTable_ColName1"));
            gridColumnNames.Add("");
            gridColumnNames.Add(RTCSResource.LoadResource("RTCW_GridPointsTable_ColName2"));
            gridColumnNames.Add(RTCSResource.LoadResource("RTCW_GridPointsTable_ColName3"));

            List<int> itmeWidtList = new List<int>();
            itmeWidtList.Add((Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85)));
            itmeWidtList.Add((Convert.ToInt32(e_GridItemWidth.e_ColumnWidth90)));
            itmeWidtList.Add((Convert.ToInt32(e_GridItemWidth.e_ColumnWidth150)));
            itmeWidtList.Add((Convert.ToInt32(e_GridItemWidth.e_ColumnWidth150)));

            List<int> itmeHeightList = new List<int>();
            itmeHeightList.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            itmeHeightList.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            itmeHeightList.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            itmeHeightList.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));

            c_GridTableHandle tableHandle = new c_GridTableHandle();
            List<c_GridColumnName> colConfig = tableHandle.CreateTableColumn(gridColumnNames, itmeWidtList, itmeHeightList);
            if (colConfig == null)
            {
                return -1;
            }

            int iRequiredTableRowIndex = 0;
            
            #region 1 Generate missing points table rows

            // Recomputes the CP shortfall with the same sign-ignoring rule, so the table is
            // created only when at least one required connection point is actually missing.
            int MissingCPNum = 0;
            if (iRequiredCPInteger < 0)
            {
                MissingCPNum = (-iRequiredCPInteger - iExistCP) > 0 ? (-iRequiredCPInteger - iExistCP) : 0;
            }
            else
            {
                MissingCPNum = (iRequiredCPInteger - iExistCP) > 0 ? (iRequiredCPInteger - iExistCP) : 0;
            }

            if (!isCPointOptional && MissingCPNum > 0)
            {
                //create one new grid table
                string strTitleName = RTCSResource.LoadResource("RTCW_GridTableTitle_MissingPoints");
                // The table is created once and then passed to the row builders. CreateGridTable
                // takes the row index by reference, so rows added afterwards follow whatever it
                // has used.
                CreateGridTable(strCurPageDisplayName, strTitleName, null, tableHandle, colConfig, ref iRequiredTableRowIndex, out gridRequiredTable, false);

                CommonCommand btnAddCPExecute = new CommonCommand(curPage.AddConnectionPoint);
                CommonCommand btnEditCPExecute = new CommonCommand(curPage.EditConnectionPoint);

                GenerateMissingCPointsRows(compWizard, iRequiredCPInteger, iExistCP, tableHandle, btnAddCPExecute, btnEditCPExecute,
                    gridRequiredTable, ref iRequiredTableRowIndex);
            }

            // The condition here is a non-zero RP requirement, not an RP shortfall. The table can
            // therefore be created when route points already suffice, and in that case
            // GenerateMissingRPointsRows adds no row to it.
            if (!isRPointOptional && iRequiredRP != 0)
            {
                // The RP row reuses the CP table when one was created above, so both shortfalls
                // appear in a single table with CP first.
                if (null == gridRequiredTable)
                {
                    //create one new grid table
                    string strTitleName = RTCSResource.LoadResource("RTCW_GridTableTitle_MissingPoints");
                    CreateGridTable(strCurPageDisplayName, strTitleName, null, tableHandle, colConfig, ref iRequiredTableRowIndex, out gridRequiredTable, false);
                }

                CommonCommand btnAddRPExecute = new CommonCommand(curPage.AddRoutePoint);
                CommonCommand btnEditRPExecute = new CommonCommand(curPage.EditRoutePoint);

                GenerateMissingRPointsRows(compWizard, iRequiredRP, iExistRP, tableHandle, btnAddRPExecute, btnEditRPExecute,
                    gridRequiredTable, ref iRequiredTableRowIndex);
            }

            #endregion

            return 0;
        }
        #endregion

        #region 3 Routines for geometries on models

        /// <summary>
        /// Builds the "missing geometry" table: one red row for each required geometry the
        /// component does not yet contain. It returns 0 with a null table when nothing is missing,
        /// and -1 when the column configuration or the table cannot be created.
        /// </summary>
        private static int ValidCheckGeometry(WizardPageStepModelBase curPage, out c_GridDataTable gridRequiredTable)
        {
            gridRequiredTable = null;

            // The order matters. First the required geometry list is regenerated, then the
            // component is scanned for existing geometry, and only then is SWExistGeometries split
            // into existing and uninitialized entries. Reordering these steps would split stale
            // data.
            GenerateRequiredGeometry(curPage, false);
            GetExistGeometryInComponent(curPage.ComponentWizard);

            List<SWGeometyObj> existGeometriesInComponent, uninitGeometriesInComponent;
            curPage.ComponentWizard.SWExistGeometries.GetGeometryByExistInComponent(out existGeometriesInComponent, out uninitGeometriesInComponent);

            // With nothing uninitialized, no table is created and the out value stays null.
            if (uninitGeometriesInComponent.Count == 0)  //miss nothing
            {
                return 0;
            }

            List<string> gridColumnNames = new List<string>();
            gridColumnNames.Add(RTCSResource.LoadResource("RTCW_GridGeometryTable_ColName1"));
            gridColumnNames.Add("");
            gridColumnNames.Add(RTCSResource.LoadResource("RTCW_GridGeometryTable_ColName2"));
            gridColumnNames.Add(RTCSResource.LoadResource("RTCW_GridGeometryTable_ColName3"));

            List<int> itmeWidtList = new List<int>();
            itmeWidtList.Add((Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85)));
            itmeWidtList.Add((Convert.ToInt32(e_GridItemWidth.e_ColumnWidth90)));
            itmeWidtList.Add((Convert.ToInt32(e_GridItemWidth.e_ColumnWidth200)));
            itmeWidtList.Add((Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100)));

            List<int> itmeHeightList = new List<int>();
            itmeHeightList.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            itmeHeightList.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            itmeHeightList.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            itmeHeightList.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));

            c_GridTableHandle tableHandle = new c_GridTableHandle();
            List<c_GridColumnName> colConfig = tableHandle.CreateTableColumn(gridColumnNames, itmeWidtList, itmeHeightList);
            if (colConfig == null)
            {
                return -1;
            }

            int iRequiredTableRowIndex = 0;

            //create one new grid table
            string strTitleName = RTCSResource.LoadResource("RTCW_GridTableTitle_MissingGeometry");
            CreateGridTable(curPage.DisplayName, strTitleName, null, tableHandle, colConfig, ref iRequiredTableRowIndex, out gridRequiredTable, false);

            if (null == gridRequiredTable)
            {
                return -1;
            }

            // Each row is placed at the running iRequiredTableRowIndex, which
            // GenerateUnExistGeometryRows receives by reference.
            for (int i = 0; i < uninitGeometriesInComponent.Count; i++)
            {
                GenerateUnExistGeometryRows(tableHandle, Brushes.Red, uninitGeometriesInComponent[i], gridRequiredTable, ref iRequiredTableRowIndex);
            }           

            return 0;
        }

        #endregion

        #region 4 Proxy for ComponentWizard Part Doc Check and Validation
        
        /// <summary>
        /// Entry point for validating the current model document. It clears the wizard's existing
        /// grid tables so that repeated validation does not pile up tables. It then adds a points
        /// table, only if points are missing, followed by a geometry table if geometry is missing.
        /// The insertion order puts points before geometry. It always returns 0, and the -1 results
        /// of the inner checks are not passed on.
        /// </summary>
        public static int ModelDocValidCheck(WizardPageStepModelBase curPage)
        {
            curPage.ComponentWizard.ClearGridDataTable();

            // The quick count check decides whether to build the points table at all, so a
            // non-zero RP requirement with no shortfall does not produce an empty points table
            // here.
            if (IsExistMissingPoints(curPage))
            {
                c_GridDataTable gridRequiredTable_Points = null ;
                ValidCheckFunctionPoints(curPage, out gridRequiredTable_Points);
                if (gridRequiredTable_Points != null)
                {
                    // One 40-unit height is set per row, including any title row the table holds.
                    // For example, a table reporting 3 rows gets a height list of three entries.
                    List<int> itmeHeightList = new List<int>();
                    int rowCount = gridRequiredTable_Points.GetRowCount();
                    for (int i = 0; i < rowCount; i++)
                    {
                        itmeHeightList.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
                    }

                    gridRequiredTable_Points.SetRowHeight(itmeHeightList);
                    curPage.ComponentWizard.InsertOneGridDataTable(gridRequiredTable_Points);
                }
            }            

            c_GridDataTable gridRequiredTable_Geometry = null;
            // The geometry check runs on every validation, whatever the point result was, and it
            // regenerates the wizard's geometry state as a side effect.
            ValidCheckGeometry(curPage, out gridRequiredTable_Geometry);
            if (gridRequiredTable_Geometry != null)
            {
                List<int> itmeHeightList = new List<int>();
                int rowCount = gridRequiredTable_Geometry.GetRowCount();
                for (int i = 0; i < rowCount; i++)
                {
                    itmeHeightList.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
                }

                gridRequiredTable_Geometry.SetRowHeight(itmeHeightList);
                curPage.ComponentWizard.InsertOneGridDataTable(gridRequiredTable_Geometry);
            }

            return 0;
        }

        /// <summary>
        /// Returns true when any non-optional point kind has fewer existing points than required,
        /// using the same early exit and sign-ignoring rule as ValidCheckFunctionPoints. For
        /// example, CP requirement 2 with 1 existing gives 1, and RP requirement -1 with 0 existing
        /// gives 1; the total of 2 returns true.
        /// </summary>
        private static bool IsExistMissingPoints(WizardPageStepModelBase curPage)
        {
            bool bExistMissingFeatures = false;

            string strCurPageDisplayName = curPage.DisplayName;
            ComponentWizard compWizard = curPage.ComponentWizard;

            bool bError1, existCP, existRP;

            int iRequiredCPInteger = GetCPointRequiredNum(compWizard.RouteType, compWizard.ComponentType, compWizard.SubComponentType, out bError1, out existCP); ;
            int iRequiredRP = GetRPointRequiredNum(compWizard.RouteType, compWizard.ComponentType, compWizard.SubComponentType, out bError1, out existRP);

            bool isCPointOptional = IsCPointOptional(compWizard.RouteType, compWizard.ComponentType, compWizard.SubComponentType);
            bool isRPointOptional = IsRPointOptional(compWizard.RouteType, compWizard.ComponentType, compWizard.SubComponentType);

            if ((0 == iRequiredCPInteger && 0 == iRequiredRP) || isCPointOptional & isRPointOptional)
            {
                return bExistMissingFeatures;
            }

            // Counts come first from the wizard's cached CP and RP collections. The component is
            // rescanned only when both cached counts are 0, so a cache where either count is
            // non-zero is trusted as is.
            int iExistCP = compWizard.SwExistCPoints.GetExistCPointNum();
            int iExistRP = compWizard.SwExistRPoints.GetExistRPointNum();

            if (0 == iExistCP && 0 == iExistRP)
            {
                GetPointNumberInComponent(out iExistCP, out iExistRP, compWizard);
            }

            int MissingFeaturesCount = 0;
            // An optional point kind adds nothing to the total, even if it falls short.
            if (!isCPointOptional)
            {
                if (iRequiredCPInteger < 0)
                {
                    MissingFeaturesCount += (-iRequiredCPInteger - iExistCP) > 0 ? (-iRequiredCPInteger - iExistCP) : 0;
                }
                else
                {
                    MissingFeaturesCount += (iRequiredCPInteger - iExistCP) > 0 ? (iRequiredCPInteger - iExistCP) : 0;
                }
            }

            if (!isRPointOptional)
            {
                if (iRequiredRP < 0)
                {
                    MissingFeaturesCount += (-iRequiredRP - iExistRP) > 0 ? (-iRequiredRP - iExistRP) : 0;
                }
                else
                {
                    MissingFeaturesCount += (iRequiredRP - iExistRP) > 0 ? (iRequiredRP - iExistRP) : 0;
                }
            }

            if (MissingFeaturesCount > 0)
            {
                bExistMissingFeatures = true;
            }
            return bExistMissingFeatures;
        }

        /// <summary>
        /// Runs the same three-step geometry refresh as ValidCheckGeometry (regenerate required,
        /// scan existing, split) and reports whether any required geometry is uninitialized. Each
        /// call rebuilds the wizard's geometry state rather than reading a previous result.
        /// </summary>
        private static bool IsExistMissingGeometry(WizardPageStepModelBase curPage)
        {
            bool bExistMissingFeatures = false;

            GenerateRequiredGeometry(curPage, false);
            GetExistGeometryInComponent(curPage.ComponentWizard);

            List<SWGeometyObj> existGeometriesInComponent, uninitGeometriesInComponent;
            curPage.ComponentWizard.SWExistGeometries.GetGeometryByExistInComponent(out existGeometriesInComponent, out uninitGeometriesInComponent);

            if (uninitGeometriesInComponent.Count > 0)  //miss something
            {
                bExistMissingFeatures = true;
            }

            return bExistMissingFeatures;
        }

        /// <summary>
        /// Returns true if anything required is missing. The points check runs first and
        /// short-circuits, so the geometry check, and with it the refresh of SWExistGeometries,
        /// happens only when no points are missing.
        /// </summary>
        public static bool IsExistMissingItems(WizardPageStepModelBase curPage)
        {
            if (IsExistMissingPoints(curPage))
            {
                return true;
            }

            if (IsExistMissingGeometry(curPage))
            {
                return true;
            }

            return false;
        }
               
        #endregion
    }   //end of class ComponentWizardProxy
}
