/*
 * Reads the point rules for a route type, component type and subcomponent type from the component
 * wizard XML, and turns them into grid tables that the ComponentWizard displays. The rules are the
 * required count, the optional flag and the message flag for CPoints and RPoints.
 * CheckRouteFuncPointsNew builds three cards in order: a default table with an add button, a
 * CPoint table and an RPoint table. CheckRouteFuncPoints either builds a required table and an
 * optional table, or passes the work to CreateAnyNumberPoints when both counts are zero. Both
 * methods clear the wizard's tables first, fill local c_GridDataTable objects through one
 * c_GridTableHandle and a row counter passed by ref, and insert the tables only at the end. An
 * early return of 0 or -1 therefore leaves the wizard with no tables.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;
using MelmeTia.Utility;

namespace MelmeTia.RTComponentWizard
{
    public partial class ComponentWizardProxy
    {
        #region Check routing points and create point table
        // create grid column info
        private static int CreateTableColumn(ref List<string> arrColumName, ref List<int> arrWidth, ref List<int> arrHeight, int iInvalidCP)
        {
            // The invalid-CPoint count only changes the layout. When it is positive, an extra
            // leading column (e_ColumnWidth30, e_ColumnHeight40) comes first and the next column
            // narrows from e_ColumnWidth115 to e_ColumnWidth100. With invalid points each list
            // grows by 3 entries; without them, by 2.
            if (iInvalidCP > 0)
            {
                arrColumName.Add(""); arrWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth30)); arrHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            }
            arrColumName.Add(""); arrColumName.Add(""); 
            if (iInvalidCP > 0)
                arrWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100));
            else
                arrWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth115));
            arrWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth45));
            arrHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40)); arrHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));            

            // Always returns 0. The lists are appended to, not reset, so callers must pass fresh
            // lists to get a clean column set.
            return 0;
        }

        /// <summary>
        /// Appends a fixed three-column layout to the given lists: empty names, widths
        /// e_ColumnWidth125, e_ColumnWidth125 and e_ColumnWidth45, and three e_ColumnHeight40
        /// heights. It always returns 0.
        /// </summary>
        private static int CreateMateRefTableColumnForElectrical(ref List<string> arrColumName, ref List<int> arrWidth, ref List<int> arrHeight)
        {
            arrColumName.Add(""); arrColumName.Add(""); arrColumName.Add("");
            arrWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth125)); arrWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth125));
            arrWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth45));
            arrHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40)); arrHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            arrHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            return 0;
        }


        /// <summary>
        /// Builds the card layout for the points step. It clears the wizard, reads the CPoint and
        /// RPoint rules and builds the default, CPoint and RPoint tables into listGridDataTable. It
        /// then gives every row the same height and inserts the tables in that order. It returns 0
        /// on success or when neither point kind is configured, and -1 when a column set cannot be
        /// created.
        /// </summary>
        public static int CheckRouteFuncPointsNew(
        string strCurPageName, string strRouteType, string strCompType, string strSubCompType,
        CommonCommand btnAddCPExecute, CommonCommand btnAddRPExecute, ComponentWizard cmpWizard, bool hasElecLicense,
        ref Int32 iRequiredRpoints, MelmeTia.RTComponentWizard.StepsModel.Step03FunctionalityPointsModel currPage)
        {
            // Clearing happens before any check. Tables are inserted only in the final loop, so
            // every early return below leaves the wizard showing no tables.
            cmpWizard.ClearGridDataTable();
            List<c_GridDataTable> listGridDataTable = new List<c_GridDataTable>();

            bool bError, existRP, existCP;
            Int32 iRequiredCpoints = GetCPointRequiredNum(strRouteType, strCompType, strSubCompType, out bError, out existCP);
            // iRequiredRpoints is a ref parameter, so the caller receives the RPoint requirement
            // even when the method returns early just below.
            iRequiredRpoints = GetRPointRequiredNum(strRouteType, strCompType, strSubCompType, out bError, out existRP);
            // IsRPExists is set before the early-return check, so it matches the XML even when no
            // table is built.
            cmpWizard.IsRPExists = existRP;
            // Stops when neither kind has an XML node or a lookup reported an error. The method
            // still returns 0 here, not -1.
            if ((existCP == false && existRP == false) || (bError == true))
                return 0;

            Int32 iExistCpoints = 0;
            Int32 iExistRpoints = 0;

            // Counts the points the component already has; these are compared with the required
            // counts below.
            GetPointNumberInComponent(out iExistCpoints, out iExistRpoints, cmpWizard);
            int invalidCpFromCmp = 0;
            int invalidCpFromType = 0;
            // invalidCpFromType is the value used below. It adds a leading column to both point
            // tables and decides whether invalid-point rows are generated.
            SeparateInValidCPointFromRouteType(cmpWizard, out invalidCpFromCmp, out invalidCpFromType);


            Int32 iShowMaxCPNum = 0;
            if (iRequiredCpoints < 0)
            {
                // A negative required count is read by its absolute value. For example, a required
                // count of -4 with 1 existing point gives 3 more points that can be shown.
                iShowMaxCPNum = (-iRequiredCpoints) - iExistCpoints > 0 ? (-iRequiredCpoints) - iExistCpoints : 0;
            }
            else
            {
                // The difference is clamped at zero. A required count of 2 with 3 existing points
                // gives 0, not -1.
                iShowMaxCPNum = iRequiredCpoints - iExistCpoints > 0 ? iRequiredCpoints - iExistCpoints : 0;
            }


            // Both flags are false when the XML node or its IsOptional attribute is missing, so
            // absent configuration counts as required.
            bool bCPointOptional = IsCPointOptional(strRouteType, strCompType, strSubCompType);
            bool bRPointOptional = IsRPointOptional(strRouteType, strCompType, strSubCompType);

            // Row index inside the current table. It goes by ref into the helpers that add rows
            // and is reset to 0 before each new table, because row numbers are per table.
            Int32 iCurrRowIndex = 0;

            //create first default table.
            c_GridTableHandle gridTableHandle = new c_GridTableHandle();
            List<c_GridColumnName> colDefValues = null;
            // With an electrical licence on an ElectricalRouting component, the default table gets
            // one column built from a radio-button item. Otherwise it gets a plain empty column.
            if (hasElecLicense == true && cmpWizard.RouteType == "ElectricalRouting")
            {
                List<c_GridItemData> columnDataDef = new List<c_GridItemData>();
                c_GridItemStyle itemStyleDef = gridTableHandle.CreateGridItemStyle(
                    Convert.ToInt32(e_GridItemWidth.e_ColumnWidth190),
                    Convert.ToInt32(e_GridItemHeight.e_ColumnHeight70),
                    System.Windows.Media.Brushes.White, System.Windows.Media.Brushes.Blue, false,
                    Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                // The radio-button item sits at the current row, column 0, and has no command
                // attached.
                c_GridItemData itemDataDef =
                  gridTableHandle.CreateGridItemData(e_GridItemType.e_RadioButton, "", iCurrRowIndex, 0, null, itemStyleDef, true);
                List<string> arrRadioBtnNameContentDef = new List<string>();
                if (itemDataDef.RadioBtnNameContent != null) itemDataDef.RadioBtnNameContent.Clear();
                arrRadioBtnNameContentDef.Add(Resources.RTCSResource.RLM_IDS_SWE_DEFLT_CPoint);
                arrRadioBtnNameContentDef.Add(Resources.RTCSResource.RLM_IDS_SWE_CPOINT_Name);
                arrRadioBtnNameContentDef.Add(Resources.RTCSResource.RLM_IDS_SWE_CPOINT_MF_Name);
                arrRadioBtnNameContentDef.Add(Resources.RTCSResource.RLM_IDS_SWE_CABLE_CPOINT_EWCABLEPOINT);
                itemDataDef.RadioBtnNameContent = arrRadioBtnNameContentDef;

                List<string> arrRadioBtnToolTipContentDef = new List<string>();
                if (itemDataDef.RadioBtnToolTipContent != null) itemDataDef.RadioBtnToolTipContent.Clear();
                arrRadioBtnToolTipContentDef.Add(Resources.RTCSResource.RLM_MSG_CONNECTION_DEFLT_CP_TOOLTIP);
                arrRadioBtnToolTipContentDef.Add(Resources.RTCSResource.RLM_IDS_SWE_CP_CKT_INFO_TOOLTIP);
                arrRadioBtnToolTipContentDef.Add(Resources.RTCSResource.RLM_IDS_SWE_CP_ELE_MF_REF_TOOLTIP);
                arrRadioBtnToolTipContentDef.Add(Resources.RTCSResource.RLM_IDS_SWE_CABLE_EW_CP_TOOLTIP);
                itemDataDef.RadioBtnToolTipContent = arrRadioBtnToolTipContentDef;

                columnDataDef.Add(itemDataDef);

                // This column set is derived from the item itself rather than from name, width and
                // height lists as in the other branch.
                colDefValues = gridTableHandle.CreateTableColumnForItems(columnDataDef);
            }
            else
            {
                List<string> arrColumnName = new List<string>();
                List<int> arrDefColumnWidth = new List<int>();
                List<int> arrDefColumnHeight = new List<int>();

                arrColumnName.Add("");
                arrDefColumnWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth150));
                arrDefColumnHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight20));
                // A single empty column with width e_ColumnWidth150 and height e_ColumnHeight20.
                colDefValues = gridTableHandle.CreateTableColumn(arrColumnName, arrDefColumnWidth, arrDefColumnHeight);
            }

            // Each table is created under its own key ("RadioButtonTable", "CPointTable",
            // "RPointTable"). CreateGridTablefirstRow returns the new table through
            // gridDataTableDef and receives the row index by ref.
            string defaultTableKey = "RadioButtonTable";
            c_GridDataTable gridDataTableDef = null;
            CreateGridTablefirstRow(strCurPageName, defaultTableKey, gridTableHandle, colDefValues, ref iCurrRowIndex, out gridDataTableDef
                                    , hasElecLicense,  cmpWizard.RouteType);

            //Columns in EWC generate separator, need to know
            Brush dashBackGround = Brushes.Black;

            List<c_GridItemData> columnData = new List<c_GridItemData>();

            // The add-button caption and tooltip are loaded from resources each time the layout is
            // rebuilt.
            string strBtnAddContent = Resources.RTCSResource.LoadResource("RTCW_GridTable_AddButton");
            string strBtnAddCPToolTip = Resources.RTCSResource.LoadResource("RTCW_AddCP_ToolTip");
            
            Brush addButtonBackGround = Brushes.Black;

            // When no further CPoints can be shown (iShowMaxCPNum is 0), the add button's
            // background switches from black to blue.
            if (iShowMaxCPNum == 0)
            {
                addButtonBackGround = Brushes.Blue;
            }

            if (strCompType == Resources.RTCSResource.LoadResource("CMM_String_Clip"))
            {
                c_GridItemStyle itemStyle1 = gridTableHandle.CreateGridItemStyle(
                    Convert.ToInt32(e_GridItemWidth.e_ColumnWidth150),
                    Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                    System.Windows.Media.Brushes.White, System.Windows.Media.Brushes.Gray, false,
                    Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                c_GridItemData itemData1 =
                    gridTableHandle.CreateGridItemData(e_GridItemType.e_Botton, strBtnAddContent,
                    iCurrRowIndex, 0, null, itemStyle1, false);
                columnData.Add(itemData1);
            }
            else
            {
                c_GridItemStyle itemStyle1 = gridTableHandle.CreateGridItemStyle(
                    Convert.ToInt32(e_GridItemWidth.e_ColumnWidth150),
                    Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                    System.Windows.Media.Brushes.White, addButtonBackGround, false,
                    Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                c_GridItemData itemData1 = gridTableHandle.CreateGridItemData(
                    e_GridItemType.e_Botton, strBtnAddContent,
                    iCurrRowIndex, 0, btnAddCPExecute, itemStyle1, true);
                itemData1.ItemToolTip = strBtnAddCPToolTip;
                columnData.Add(itemData1);
            }
            

            // The add button occupies its own row. The counter is advanced so the separator rows
            // below land on the following rows.
            c_GridRowData rowData1 = gridTableHandle.CreateGridRowData(iCurrRowIndex, columnData);
            gridDataTableDef.InsertOneRowData(rowData1);
            iCurrRowIndex++;

            //create the 4 line horizontal line for EWC and can't find point due to no EW license 
            if (hasElecLicense == false || cmpWizard.RouteType != "ElectricalRouting")
            {
                // Outside the licensed electrical case, two empty black-background text rows
                // follow the add button as separator lines.
                columnData = new List<c_GridItemData>();

                c_GridItemStyle itemStyle3 = gridTableHandle.CreateGridItemStyle(
                       Convert.ToInt32(e_GridItemWidth.e_ColumnWidth150),
                       Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40),
                       System.Windows.Media.Brushes.White, dashBackGround, false,
                       Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

                c_GridItemData itemData3 = gridTableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, "",
                    iCurrRowIndex, 0, btnAddCPExecute, itemStyle3, true);
                columnData.Add(itemData3);
                c_GridRowData rowData3 = gridTableHandle.CreateGridRowData(iCurrRowIndex, columnData);
                gridDataTableDef.InsertOneRowData(rowData3);
                iCurrRowIndex++;


                // Second separator row, built the same way as the first at the next row index.
                columnData = new List<c_GridItemData>();

                c_GridItemStyle itemStyle4 = gridTableHandle.CreateGridItemStyle(
                       Convert.ToInt32(e_GridItemWidth.e_ColumnWidth150),
                       Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40),
                       System.Windows.Media.Brushes.White, dashBackGround, false,
                       Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                c_GridItemData itemData4 = gridTableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, "",
                    iCurrRowIndex, 0, btnAddCPExecute, itemStyle4, true);
                columnData.Add(itemData4);
                c_GridRowData rowData4 = gridTableHandle.CreateGridRowData(iCurrRowIndex, columnData);
                gridDataTableDef.InsertOneRowData(rowData4);
                iCurrRowIndex++;
                //create the 4 line horizontal line for EWC and can't find point due to no EW license End

                iCurrRowIndex = 0;
            }



            // The default table is added to the list first, so the final loop inserts it before
            // the CPoint and RPoint tables.
            listGridDataTable.Add(gridDataTableDef);

            // Starts the CPoint table's row numbering at zero.
            iCurrRowIndex = 0;
            List<string> arrColName = new List<string>();
            List<int> arrColumnWidth = new List<int>();
            List<int> arrColumnHeight = new List<int>();
            // The column count depends on invalidCpFromType, the same value the row builders below
            // receive. Both must use one value so rows match the columns.
            CreateTableColumn(ref arrColName, ref arrColumnWidth, ref arrColumnHeight, invalidCpFromType);
            List<c_GridColumnName> colValues = gridTableHandle.CreateTableColumn(arrColName, arrColumnWidth, arrColumnHeight);

            // Returning here discards the default table already built. The wizard stays cleared.
            if (colValues == null) return -1;

            c_GridDataTable gridDataTableCp = null;

            string strCPTableKey = "CPointTable";
            CreateGridTablefirstRow(strCurPageName, strCPTableKey, gridTableHandle, colValues, ref iCurrRowIndex, out gridDataTableCp,
                                    hasElecLicense, cmpWizard.RouteType);

            List<SwConnectionPoint> existcps = cmpWizard.SwExistCPoints.GetAllExistCPoint();
            if (bCPointOptional == false && iRequiredCpoints != 0)
            {
                if (invalidCpFromType > 0)
                {
                    CreateInValidCPointRow(cmpWizard, invalidCpFromType, gridTableHandle, gridDataTableCp, currPage, ref iCurrRowIndex);
                }

                CreateCPointsTabledata(cmpWizard,
                iRequiredCpoints, iExistCpoints, invalidCpFromType, gridTableHandle, gridDataTableCp,
                ref iCurrRowIndex, hasElecLicense, currPage,
                iShowMaxCPNum);
            }

            // Optional CPoints get only the regular rows. No invalid-point rows are generated in
            // this case.
            if (bCPointOptional == true && iRequiredCpoints != 0)
            {
                CreateCPointsTabledata(cmpWizard,
                iRequiredCpoints, iExistCpoints, invalidCpFromType, gridTableHandle, gridDataTableCp,
                 ref iCurrRowIndex, hasElecLicense, currPage,
                iShowMaxCPNum);
            }

            // Placeholder when nothing is required and the component has no CPoints. It shows a "0
            // present" text, disabled edit and delete icons, and then two blank black rows.
            if (existcps.Count == 0 && iRequiredCpoints == 0) {
                columnData = new List<c_GridItemData>();
                String tmpString = "0 " + Resources.RTCSResource.LoadResource("RTCW_PointsColumn_Present");
                c_GridItemStyle itemStyle1 = gridTableHandle.CreateGridItemStyle(
                    Convert.ToInt32(e_GridItemWidth.e_ColumnWidth55),
                    Convert.ToInt32(e_GridItemHeight.e_ColumnHeight70),
                    System.Windows.Media.Brushes.White, System.Windows.Media.Brushes.Gray, false,
                    Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                Thickness margin = new Thickness(5, 0, 0, 0);
                itemStyle1.ItemMargin = margin;
                c_GridItemData itemData1 = gridTableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, tmpString, iCurrRowIndex, 0, null, itemStyle1, true);
                columnData.Add(itemData1);

                c_GridItemStyle itemStyle2 = gridTableHandle.CreateGridItemStyle(
                            Convert.ToInt32(e_GridItemWidth.e_ColumnWidth40),
                            Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                            Brushes.White, Brushes.Green, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                itemData1 = gridTableHandle.CreateGridItemData(e_GridItemType.e_Icon, "", iCurrRowIndex, 1, null, itemStyle2, true);
                // Each icon gets its own new Image that shares the wizard's disabled image source.
                // A WPF element can belong to only one parent, so one element cannot be reused
                // across cells.
                itemData1.ReferenceElement = new Image();
                (itemData1.ReferenceElement as Image).Source = cmpWizard.EditDisableImage.Source;

                columnData.Add(itemData1);

                c_GridItemStyle itemStyle3 = gridTableHandle.CreateGridItemStyle(
                    Convert.ToInt32(e_GridItemWidth.e_ColumnWidth40),
                    Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                    System.Windows.Media.Brushes.White, System.Windows.Media.Brushes.Yellow, false,
                    Convert.ToInt32(e_GridFontSize.e_FontSize12), true, false);
                itemData1 = gridTableHandle.CreateGridItemData(e_GridItemType.e_Icon, "", iCurrRowIndex, 1, null, itemStyle3, true);
                itemData1.ReferenceElement = new Image();
                (itemData1.ReferenceElement as Image).Source = cmpWizard.DeleteDisableImage.Source;
                columnData.Add(itemData1);

                // The text and both icons form one row at the current index, which is then
                // advanced for the blank rows.
                rowData1 = gridTableHandle.CreateGridRowData(iCurrRowIndex, columnData);
                gridDataTableCp.InsertOneRowData(rowData1);
                iCurrRowIndex++;

                //UX: row in middle is blank line
                columnData = new List<c_GridItemData>();
                c_GridItemStyle itemStyle4 = gridTableHandle.CreateGridItemStyle(
                    Convert.ToInt32(e_GridItemWidth.e_ColumnWidth150),
                    Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40),
                    System.Windows.Media.Brushes.White, System.Windows.Media.Brushes.Black, false,
                    Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                c_GridItemData itemData4 = gridTableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, "",
                    iCurrRowIndex, 0, btnAddCPExecute, itemStyle4, true);
                columnData.Add(itemData4);
                c_GridRowData rowData4 = gridTableHandle.CreateGridRowData(iCurrRowIndex, columnData);
                gridDataTableCp.InsertOneRowData(rowData4);
                iCurrRowIndex++;

                columnData = new List<c_GridItemData>();
                itemStyle4 = gridTableHandle.CreateGridItemStyle(
                    Convert.ToInt32(e_GridItemWidth.e_ColumnWidth150),
                    Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40),
                    System.Windows.Media.Brushes.White, System.Windows.Media.Brushes.Black, false,
                    Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                itemData4 = gridTableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, "",
                    iCurrRowIndex, 0, btnAddCPExecute, itemStyle4, true);
                columnData.Add(itemData4);
                rowData4 = gridTableHandle.CreateGridRowData(iCurrRowIndex, columnData);
                gridDataTableCp.InsertOneRowData(rowData4);
                iCurrRowIndex++;
               
            }

            // The counter is reset to zero for the RPoint table.
            iCurrRowIndex = 0;
            listGridDataTable.Add(gridDataTableCp);


            //If has invalid CPoint and bCPointOptional == false, set IsInvalidCpPresent true.
            if (bCPointOptional == false && iRequiredCpoints != 0 && invalidCpFromType > 0)
                cmpWizard.IsInvalidCpPresent = true;

            //Handle the RPoints configuration card.
            arrColName = new List<string>();
            // Fresh lists are needed because CreateTableColumn appends. Reusing the CPoint lists
            // would double the columns.
            arrColumnWidth = new List<int>();
            arrColumnHeight = new List<int>();
            // The RPoint table uses the same invalidCpFromType-based layout, so both point cards
            // have matching column widths.
            CreateTableColumn(ref arrColName, ref arrColumnWidth, ref arrColumnHeight, invalidCpFromType);
            colValues = gridTableHandle.CreateTableColumn(arrColName, arrColumnWidth, arrColumnHeight);

            if (colValues == null) return -1;

            c_GridDataTable gridDataTableRp = null;
            string strRPTableKey = "RPointTable";
            CreateGridTablefirstRow(strCurPageName, strRPTableKey, gridTableHandle, colValues,
                                    ref iCurrRowIndex, out gridDataTableRp, hasElecLicense, cmpWizard.RouteType);

            //Create RPoints table Content
            List<String> existrps = cmpWizard.SwExistRPoints.GetAllExistRPoint();
            // The two calls differ only in the value of bRPointOptional they pass. Neither runs
            // when the required RPoint count is 0.
            if (bRPointOptional == false && iRequiredRpoints != 0)
            {
                CreateRPointsTabledata(cmpWizard, iRequiredRpoints, iExistRpoints, invalidCpFromType, gridTableHandle,
                            gridDataTableRp, ref iCurrRowIndex, currPage, bRPointOptional);
            }

            if (bRPointOptional == true && iRequiredRpoints != 0)
            {
                CreateRPointsTabledata(cmpWizard, iRequiredRpoints, iExistRpoints, invalidCpFromType, gridTableHandle,
                            gridDataTableRp, ref iCurrRowIndex, currPage, bRPointOptional);
            }

            // RPoint placeholder: shorter e_ColumnHeight25 items and a single blank row, unlike
            // the two blank rows of the CPoint placeholder.
            if (existrps.Count == 0 && iRequiredRpoints == 0)
            {
                columnData = new List<c_GridItemData>();
                String tmpString = "0 " + Resources.RTCSResource.LoadResource("RTCW_PointsColumn_Present");

                c_GridItemStyle itemStyle1 = gridTableHandle.CreateGridItemStyle(
                    Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85),
                    Convert.ToInt32(e_GridItemHeight.e_ColumnHeight25),
                    System.Windows.Media.Brushes.White, System.Windows.Media.Brushes.Gray, false,
                    Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

                Thickness margin = new Thickness(5, 0, 0, 0);
                itemStyle1.ItemMargin = margin;
                c_GridItemData itemData1 = gridTableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, tmpString,
                    iCurrRowIndex, 0, null, itemStyle1, true);
                columnData.Add(itemData1);

                c_GridItemStyle itemStyle2 = gridTableHandle.CreateGridItemStyle(
                            Convert.ToInt32(e_GridItemWidth.e_ColumnWidth40),
                            Convert.ToInt32(e_GridItemHeight.e_ColumnHeight25),
                            Brushes.White, Brushes.Green, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

                itemData1 = gridTableHandle.CreateGridItemData(e_GridItemType.e_Icon, "", iCurrRowIndex,
                    1, null, itemStyle2, true);

                itemData1.ReferenceElement = new Image();
                (itemData1.ReferenceElement as Image).Source = cmpWizard.EditDisableImage.Source;
                columnData.Add(itemData1);

                c_GridItemStyle itemStyle3 = gridTableHandle.CreateGridItemStyle(
                    Convert.ToInt32(e_GridItemWidth.e_ColumnWidth40),
                    Convert.ToInt32(e_GridItemHeight.e_ColumnHeight25),
                    System.Windows.Media.Brushes.White, System.Windows.Media.Brushes.Yellow, false,
                    Convert.ToInt32(e_GridFontSize.e_FontSize12), true, false);

                itemData1 = gridTableHandle.CreateGridItemData(e_GridItemType.e_Icon, "", iCurrRowIndex, 1,
                    null, itemStyle3, true);

                itemData1.ReferenceElement = new Image();
                (itemData1.ReferenceElement as Image).Source = cmpWizard.DeleteDisableImage.Source;
                columnData.Add(itemData1);

                rowData1 = gridTableHandle.CreateGridRowData(iCurrRowIndex, columnData);
                gridDataTableRp.InsertOneRowData(rowData1);
                iCurrRowIndex++;

                columnData = new List<c_GridItemData>();

                //UX: row in middle is blank line
                c_GridItemStyle itemStyle4 = gridTableHandle.CreateGridItemStyle(
                    Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85),
                    Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40),
                    System.Windows.Media.Brushes.White, System.Windows.Media.Brushes.Black, false,
                    Convert.ToInt32(e_GridFontSize.e_FontSize16), false, false);
                c_GridItemData itemData4 = gridTableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, "",
                    iCurrRowIndex, 0, null, itemStyle4, true);
                columnData.Add(itemData4);
                c_GridRowData rowData4 = gridTableHandle.CreateGridRowData(iCurrRowIndex, columnData);
                gridDataTableRp.InsertOneRowData(rowData4);
                iCurrRowIndex++;

            }

            iCurrRowIndex = 0;
            // Only a non-null RPoint table is added to the list.
            if (gridDataTableRp != null)
                listGridDataTable.Add(gridDataTableRp);

            //列出各Grid
            for (int iDataTableIndex = 0; iDataTableIndex < listGridDataTable.Count; iDataTableIndex++)
            {
                // Every row in every table gets the same e_ColumnHeight40 height, whatever item
                // heights were used in the styles above. Tables are inserted in list order:
                // default, CPoint, RPoint.
                List<int> arrHeight = new List<int>();
                Int32 iRowCount = listGridDataTable[iDataTableIndex].GetRowCount();
                for (Int32 i = 0; i < iRowCount; i++)
                {
                    arrHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
                }

                listGridDataTable[iDataTableIndex].SetRowHeight(arrHeight);
                cmpWizard.InsertOneGridDataTable(listGridDataTable[iDataTableIndex]);
            }
            return 0;
        }

        /// <summary>
        /// Builds the required/optional layout. Non-optional CPoints and RPoints share one required
        /// table, and optional ones share an optional table whose rows are numbered separately.
        /// When both required counts are zero and both nodes exist, the whole layout comes from
        /// CreateAnyNumberPoints instead. It returns 0 on success or skip, and -1 if the required
        /// column set fails.
        /// </summary>
        public static int CheckRouteFuncPoints(
        string strCurPageName, string strRouteType, string strCompType, string strSubCompType,
        CommonCommand btnAddCPExecute, CommonCommand btnAddRPExecute, CommonCommand btnEditCPExecute, CommonCommand btnEditRPExecute,
        ComCommandWithPara delCPCmd, ComCommandWithPara delRPCmd,
        ComponentWizard cmpWizard, bool hasElecLicense)
        {
            //clear all gridtable get gridtable ordered with given list.
            cmpWizard.ClearGridDataTable();

            bool bError, existRP, existCP;
            Int32 iRequiredCpoints = GetCPointRequiredNum(strRouteType, strCompType, strSubCompType, out bError, out existCP);
            Int32 iRequiredRpoints = GetRPointRequiredNum(strRouteType, strCompType, strSubCompType, out bError, out existRP);
            // For example, XML with Number="0" on both the CPoint and RPoint nodes and no lookup
            // error takes this path. CreateAnyNumberPoints then builds the tables, and the method
            // returns 0.
            if ((iRequiredCpoints == 0) && (iRequiredRpoints == 0) && (existRP == true) && (existCP == true)
                && (bError == false))
            {
                CreateAnyNumberPoints(strCurPageName, btnAddCPExecute, btnAddRPExecute, btnEditCPExecute, btnEditRPExecute, delCPCmd, delRPCmd,
                    cmpWizard, hasElecLicense);
                return 0;
            }

            // Reached when at least one kind has a nonzero count, or when a node is missing. No
            // tables are built if neither node exists or a lookup failed.
            if ((existCP == false && existRP == false) || (bError == true))
                return 0;


            Int32 iExistCpoints = 0;
            Int32 iExistRpoints = 0;

            GetPointNumberInComponent(out iExistCpoints, out iExistRpoints, cmpWizard);
            int invalidCpFromCmp = 0;
            int invalidCpFromType = 0;
            // invalidCpFromType decides the column layouts and whether invalid-point rows and
            // warning rows are generated below.
            SeparateInValidCPointFromRouteType(cmpWizard, out invalidCpFromCmp, out invalidCpFromType);

            bool bCPointOptional = IsCPointOptional(strRouteType, strCompType, strSubCompType);
            bool bRPointOptional = IsRPointOptional(strRouteType, strCompType, strSubCompType);
            //Create required CP table
            Int32 iCurrRowIndex = 0;
            List<String> arrColName = new List<string>();
            List<int> arrColumnWidth = new List<int>();
            List<int> arrColumnHeight = new List<int>();

            // One column set is computed for the required table and shared by its CPoint and
            // RPoint rows.
            CreateRequiredTableColumnInfor(bCPointOptional, iRequiredCpoints, invalidCpFromType, ref arrColName,
                                           ref arrColumnWidth, ref arrColumnHeight, cmpWizard, hasElecLicense);

            c_GridTableHandle gridTableHandle = new c_GridTableHandle();
            List<c_GridColumnName> colValues = gridTableHandle.CreateTableColumn(arrColName, arrColumnWidth, arrColumnHeight);
            // Failing here returns before anything is inserted, leaving the wizard empty.
            if (colValues == null) return -1;

            c_GridDataTable gridDataTableReq = null;

            // The required table is created only when non-optional CPoints exist. Otherwise
            // gridDataTableReq stays null until the RPoint branch may create it.
            if (bCPointOptional == false && iRequiredCpoints != 0)
            {
                string strRequiredCPTableTitle = Resources.RTCSResource.LoadResource("RTCW_GridTableTitle_RequriedPoints");
                CreateGridTable(strCurPageName, strRequiredCPTableTitle, null, gridTableHandle,
                    colValues, ref iCurrRowIndex, out gridDataTableReq, false);
                if (invalidCpFromType > 0)
                {
                    GenerateInValidCPointRow(cmpWizard, invalidCpFromType, gridTableHandle, btnEditCPExecute, delCPCmd, gridDataTableReq, ref iCurrRowIndex);
                } //First, generate invalid cpoints        
                // Valid CPoint rows follow the invalid ones, continuing the same row counter.
                GenerateValidCPointRows(cmpWizard, iRequiredCpoints, iExistCpoints, invalidCpFromType, gridTableHandle, delCPCmd,
                    btnAddCPExecute, btnEditCPExecute, gridDataTableReq, ref iCurrRowIndex, hasElecLicense);
            }

            // Required RPoints reuse the required table if the CPoint part created it, or else
            // create it with the same title.
            if (bRPointOptional == false && iRequiredRpoints != 0)
            {
                //Create RPoints table title
                if (gridDataTableReq == null)
                {
                    //Create Table Title
                    string strRequiredCPTableTitle = Resources.RTCSResource.LoadResource("RTCW_GridTableTitle_RequriedPoints");
                    CreateGridTable(strCurPageName, strRequiredCPTableTitle, null, gridTableHandle, colValues, ref iCurrRowIndex, out gridDataTableReq, false);
                }

                // iMaxInvalidCpNumber equals the number of invalid CPoint rows actually placed in
                // this table. Those rows go here only when CPoints are required and non-optional,
                // so in every other case it is 0.
                int iMaxInvalidCpNumber = invalidCpFromType;
                if (bCPointOptional == true || iRequiredCpoints == 0)
                {
                    iMaxInvalidCpNumber = 0;
                }
                GenerateRPointRows(cmpWizard, iRequiredRpoints, iExistRpoints, iMaxInvalidCpNumber, gridTableHandle,
                    btnAddRPExecute, btnEditRPExecute, delRPCmd, gridDataTableReq, ref iCurrRowIndex);
            }


            // The invalid-CPoint warning row is appended after both the CPoint and RPoint rows of
            // the required table.
            if ((bCPointOptional == false) && (iRequiredCpoints != 0) && (invalidCpFromType > 0))
            {
                GenerateInValidCPInforRow(cmpWizard, gridTableHandle, gridDataTableReq, ref iCurrRowIndex);
            }

            //Optional table
            arrColName = new List<string>();
            // Fresh lists again, because the column helpers append.
            arrColumnWidth = new List<int>();
            arrColumnHeight = new List<int>();
            CreateOptionalTableColumnInfor(bCPointOptional, iRequiredCpoints, invalidCpFromType, ref arrColName,
                                            ref arrColumnWidth, ref arrColumnHeight, cmpWizard, hasElecLicense);
            colValues = gridTableHandle.CreateTableColumn(arrColName, arrColumnWidth, arrColumnHeight);
            c_GridDataTable gridDataTableOption = null;
            // The optional table has its own row counter, so its rows start at 0 regardless of how
            // many rows the required table has.
            Int32 iCurrRowIndexOption = 0;
            // Optional CPoints create the optional table with a title plus an explanatory message,
            // and mark it IsOptionalTable.
            if (bCPointOptional == true && iRequiredCpoints != 0)
            {
                string strOptionalTableTitle = Resources.RTCSResource.LoadResource("RTCW_GridTableTitle_OptionalPoints");
                string strOptionalMessage = Resources.RTCSResource.LoadResource("RTCW_PointTable_ElbowOptionMSG");
                CreateGridTable(strCurPageName, strOptionalTableTitle, strOptionalMessage, gridTableHandle, colValues, ref iCurrRowIndexOption, out gridDataTableOption, false);
                gridDataTableOption.IsOptionalTable = true;

                if (invalidCpFromType > 0)
                {
                    // As in the required table, invalid CPoint rows are placed before the valid
                    // ones.
                    GenerateInValidCPointRow(cmpWizard, invalidCpFromType, gridTableHandle, btnEditCPExecute, delCPCmd, gridDataTableOption, ref iCurrRowIndexOption);
                }

                //Generate valid cp
                GenerateValidCPointRows(cmpWizard, iRequiredCpoints, iExistCpoints, invalidCpFromType, gridTableHandle, delCPCmd,
                    btnAddCPExecute, btnEditCPExecute, gridDataTableOption, ref iCurrRowIndexOption, hasElecLicense);
            }

            if (bRPointOptional == true && iRequiredRpoints != 0)
            {
                // When CPoints are not optional, their invalid rows are in the required table, so
                // the RPoint rows here are given 0.
                int iMaxInvalidCpNumber = invalidCpFromType;
                if (bCPointOptional == false)
                {
                    iMaxInvalidCpNumber = 0;
                }
                // Creates the optional table for RPoints only when the CPoint part did not already
                // create it. In that case no message is passed.
                if (gridDataTableOption == null)
                {
                    //Create Table Title
                    string strRequiredCPTableTitle = Resources.RTCSResource.LoadResource("RTCW_GridTableTitle_OptionalPoints");
                    CreateGridTable(strCurPageName, strRequiredCPTableTitle, null, gridTableHandle, colValues, ref iCurrRowIndexOption, out gridDataTableOption, false);
                    gridDataTableOption.IsOptionalTable = true;
                }

                //Generate RP
                GenerateRPointRows(cmpWizard, iRequiredRpoints, iExistRpoints, iMaxInvalidCpNumber, gridTableHandle,
                    btnAddRPExecute, btnEditRPExecute, delRPCmd, gridDataTableOption, ref iCurrRowIndexOption);
            }

            //Generate message row if the optional one is exists.
            string strOptionalMsg = "";
            // The message row depends on the RPoint node's IsNeedMessage attribute. The table goes
            // in by ref and may still be null here if neither optional branch ran.
            if (IsRPointNeedOptionalMessage(strRouteType, strCompType, strSubCompType, out strOptionalMsg))
            {
                CreateOptionalMessageRow(strOptionalMsg, cmpWizard, gridTableHandle, ref gridDataTableOption, ref iCurrRowIndexOption);
            }

            //If optional one is exists, generate invalid cp warning info row
            if ((bCPointOptional == true) && (iRequiredCpoints != 0) && (invalidCpFromType > 0))
            {
                // The invalid-CPoint warning row goes last in the optional table, after any
                // message row.
                GenerateInValidCPInforRow(cmpWizard, gridTableHandle, gridDataTableOption, ref iCurrRowIndexOption);
            }

            //Generate the tables
            if (gridDataTableReq != null)
            {
                // The required table is inserted before the optional one. Both get the uniform
                // e_ColumnHeight40 row height.
                List<int> arrHeight = new List<int>();
                Int32 iRowCount = gridDataTableReq.GetRowCount();
                for (Int32 i = 0; i < iRowCount; i++)
                {
                    arrHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
                }

                gridDataTableReq.SetRowHeight(arrHeight);
                cmpWizard.InsertOneGridDataTable(gridDataTableReq);
            }

            // Only a table that was actually created is inserted.
            if (gridDataTableOption != null)
            {
                List<int> arrHeight = new List<int>();
                Int32 iRowCount = gridDataTableOption.GetRowCount();
                for (Int32 i = 0; i < iRowCount; i++)
                {
                    arrHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
                }

                gridDataTableOption.SetRowHeight(arrHeight);
                cmpWizard.InsertOneGridDataTable(gridDataTableOption);
            }

            return 0;
        }



        /// <summary>
        /// Returns true only when the CPoint node's IsOptional attribute is exactly "1". A missing
        /// node, another value, a missing attribute (its null Value access throws) or any lookup
        /// error all give false.
        /// </summary>
        private static bool IsCPointOptional(string strRouteType, string strComponentType, string strSubCompType)
        {
            try
            {
                string strCPointPath = GetWizardXmlCPointPath(strRouteType, strComponentType, strSubCompType);
                XmlNode cpNode = GetComponentWizardXmlDoc().SelectSingleNode(strCPointPath);
                if (null != cpNode)
                {
                    if (cpNode.Attributes.GetNamedItem("IsOptional").Value.Equals("1")) return true;
                }
            }
            catch
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Reads the CPoint node's Number attribute as an int, which may be negative. The result
        /// has three outcomes: a node is found (value, existCP true, bError false); no node is
        /// found (0, existCP false, bError false); or an exception occurs (0, existCP false, bError
        /// true).
        /// </summary>
        public static int GetCPointRequiredNum(string strRouteType, string strComponentType, string strSubCompType,
            out bool bError, out Boolean existCP)
        {
            int iRequiredNum = 0;
            // Defaults describe the success case and are changed only on the paths below.
            bError = false;
            existCP = true;
            try
            {
                string strCPointPath = GetWizardXmlCPointPath(strRouteType, strComponentType, strSubCompType);
                XmlNode cpNode = GetComponentWizardXmlDoc().SelectSingleNode(strCPointPath);
                if (null != cpNode)
                {
                    // Convert.ToInt32 on text such as "abc" throws a FormatException, and a
                    // missing Number attribute throws on Value. Both land in the catch block.
                    iRequiredNum = Convert.ToInt32(cpNode.Attributes.GetNamedItem("Number").Value);
                }
                else
                {
                    // An absent node is not an error. It only marks the kind as not configured for
                    // this component.
                    existCP = false;
                }
            }
            catch
            {
                // Any failure reports as both an error and a missing node, with a count of 0.
                iRequiredNum = 0;
                bError = true;
                existCP = false;
            }

            return iRequiredNum;
        }

        /// <summary>
        /// Same rule as IsCPointOptional, applied to the RPoint node path: only IsOptional="1"
        /// returns true, and every failure returns false.
        /// </summary>
        private static bool IsRPointOptional(string strRouteType, string strComponentType, string strSubCompType)
        {
            try
            {
                string strRPointPath = GetWizardXmlRPointPath(strRouteType, strComponentType, strSubCompType);
                XmlNode cpNode = GetComponentWizardXmlDoc().SelectSingleNode(strRPointPath);
                if (null != cpNode)
                {
                    if (cpNode.Attributes.GetNamedItem("IsOptional").Value.Equals("1")) return true;
                }
            }
            catch
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the RPoint node has IsNeedMessage="1" and the text named by its
        /// ResStrId attribute loads. In that case strOptionalMsg holds the text; otherwise it stays
        /// empty.
        /// </summary>
        private static bool IsRPointNeedOptionalMessage(string strRouteType, string strComponentType, string strSubCompType, out string strOptionalMsg)
        {
            bool bIsNeedMessage = false;
            strOptionalMsg = "";
            try
            {
                string strRPointPath = GetWizardXmlRPointPath(strRouteType, strComponentType, strSubCompType);
                XmlNode cpNode = GetComponentWizardXmlDoc().SelectSingleNode(strRPointPath);
                if (null != cpNode)
                {
                    // Checking for null first lets nodes without IsNeedMessage return false
                    // without going through the catch.
                    if (null != cpNode.Attributes.GetNamedItem("IsNeedMessage") &&
                        cpNode.Attributes.GetNamedItem("IsNeedMessage").Value.Equals("1"))
                    {
                        // A missing ResStrId throws here. bIsNeedMessage is set only after the
                        // resource loads, so the result stays false with an empty message.
                        string resStrId = cpNode.Attributes.GetNamedItem("ResStrId").Value;
                        strOptionalMsg = Resources.RTCSResource.LoadResource(resStrId);
                        bIsNeedMessage = true;
                    }
                }
            }
            catch
            {
                // ignored
            }
            // Exceptions are swallowed, so the caller only sees false and an empty string.
            return bIsNeedMessage;
        }
        #endregion
    }
}
