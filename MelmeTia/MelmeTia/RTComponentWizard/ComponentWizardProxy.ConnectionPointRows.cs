/*
 * Builds rows of the connection-point grid on the wizard's functionality-points step and appends
 * each row to a c_GridDataTable, using the c_GridTableHandle to create every cell style, cell and
 * row object. One helper writes a row for each existing point, with per-point edit and delete
 * icons bound to the step's page model. The other two helpers write a summary row for the present
 * points, with shared Edit and Delete buttons, and then, when the counts call for it, an Add row.
 * Their add, edit and delete commands come from the caller. Each helper takes the row index by
 * ref, uses it for every row it inserts, and advances it by one per row, so the caller can chain
 * calls and rows stay numbered in insertion order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using MelmeTia.Resources;
using MelmeTia.RTComponentWizard.StepsModel;
using MelmeTia.Utility;
namespace MelmeTia.RTComponentWizard {
	
	//modification for Component Wizard 
    public partial class ComponentWizardProxy
    {
        #region Minor Steps Page
        #region Step03 Functionality Points
        /// <summary>
        /// Appends one row for each point returned by GetAllExistCPoint, advancing iTableRowIndex
        /// once per row; an empty list inserts nothing and leaves the index unchanged. Each row has
        /// four cells: a marker, the point name, an edit icon and a delete icon. The method always
        /// returns 0.
        /// </summary>
        private static int CreateInValidCPointRow(ComponentWizard cmpWizard, int iInValidCP, c_GridTableHandle tbHandle, c_GridDataTable gridTb,
           Step03FunctionalityPointsModel currPage, ref int iTableRowIndex)
        {
            // The list comes from the wizard's existing-point store, so rows reflect whatever that
            // store holds at the moment of the call.
            List<SwConnectionPoint> allCpointList = cmpWizard.SwExistCPoints.GetAllExistCPoint();
            List<c_GridItemData> ItemDatas = new List<c_GridItemData>();
            #region delCPCmd
            ComCommandWithPara delCPCmd = null;
            #endregion

            #region btnEditCPExecute
            ComCommandWithPara btnEditCPExecute = null;
            #endregion
            for (int i = 0; i < allCpointList.Count; i++)
            {   
                // A new list is made on each pass, so rows never share one list object and cells
                // from one point never land in another point's row.
                ItemDatas = new List<c_GridItemData>();
                // Only the first row gets the invalid-point icon in its leading cell; every later
                // row gets an empty 40-high text block there, so the icon heads the whole group
                // once.
                if (i == 0)
                {
                    // Invalid points image
                    c_GridItemStyle itemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth30),
                        Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Green, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                    // A left margin of 3 on the icon cell offsets it within its column.
                    System.Windows.Thickness imgMargin = new System.Windows.Thickness(3, 0, 0, 0);
                    itemStyle.ItemMargin = imgMargin;
                    c_GridItemData itemData = tbHandle.CreateGridItemData(e_GridItemType.e_Icon, "", iTableRowIndex, 0, null, itemStyle, true);
                    // The icon cell carries no image of its own, so an Image element is attached
                    // and given the source of the wizard's shared invalid-point image.
                    itemData.ReferenceElement = new Image();
                    ((Image)itemData.ReferenceElement).Source = cmpWizard.InValidCPointImage.Source;
                    ItemDatas.Add(itemData);
                }
                else
                {
                    ItemDatas = new List<c_GridItemData>();
                    c_GridItemStyle itemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth30),
                        Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40), Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                    c_GridItemData itemData = tbHandle.CreateGridItemData(e_GridItemType.e_TextBlock, "", iTableRowIndex, 0, null, itemStyle, true);
                    ItemDatas.Add(itemData);
                }
                // point name              
                string pointName = allCpointList[i].strCPName;
                c_GridItemStyle itemStyle1 = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85),
                    Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40), Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
	            c_GridItemData itemData1 = tbHandle.CreateGridItemData(e_GridItemType.e_TextBlock, pointName, iTableRowIndex, 0, null, itemStyle1, true);
                ItemDatas.Add(itemData1);
                // edit invalid points image
                string strBtnText = RTCSResource.LoadResource("RTCW_EDIT_CPOINT_TOOLTIP");
                c_GridItemStyle btnItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth40),
                    Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Green, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                // pointName is declared inside the loop body, so each lambda captures its own
                // copy; clicking edit on any row opens the point named on that row, not the last
                // one.
                btnEditCPExecute = new ComCommandWithPara(s => currPage.EditConnectionPointForRouting(pointName));
                c_GridItemData itemData2 = tbHandle.CreateGridItemData(e_GridItemType.e_Icon, "", iTableRowIndex, 0, btnEditCPExecute, btnItemStyle, true);
                itemData2.ReferenceElement = new Image();
                ((Image)itemData2.ReferenceElement).Source = cmpWizard.EditEnableImage.Source;
                itemData2.ItemToolTip = strBtnText;
                ItemDatas.Add(itemData2); 
                // delete invalid points image
                string strDelBtnText = RTCSResource.LoadResource("RTCW_DELETE_CPOINT_TOOLTIP");
                btnItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth40),
                    Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Yellow, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), true, false);
                // Deletion is routed through the page model with the connection-point geometry
                // type and this row's name, and it runs only when the icon's command fires, not
                // while the grid is being built.
                delCPCmd = new ComCommandWithPara(s => currPage.DeletePoints(e_WizardGeometryType.e_CPoint, pointName));
                c_GridItemData itemData3 = tbHandle.CreateGridItemData(e_GridItemType.e_Icon, "", iTableRowIndex, 0, delCPCmd, btnItemStyle, true);
                itemData3.ReferenceElement = new Image();
                ((Image)itemData3.ReferenceElement).Source = cmpWizard.DeleteEnableImage.Source;
                itemData3.ItemToolTip = strDelBtnText; 
                ItemDatas.Add(itemData3);
                // The row is created with the same index that was given to each of its cells, and
                // that index is advanced only after insertion.
                c_GridRowData rowData = tbHandle.CreateGridRowData(iTableRowIndex, ItemDatas);
                gridTb.InsertOneRowData(rowData);
                iTableRowIndex++;
            }
            return 0;
        }

        /// <summary>
        /// For creating and update point grid when number of points are from 0->Any
        /// </summary>
        private static int GenerateAnyNumberCPointRows(ComponentWizard cmpWizard, int iRequiredCP, int iExistCP, int iInValidCP, c_GridTableHandle tableHandle,
            ComCommandWithPara delCPCmd, CommonCommand btnAddCPExecute, CommonCommand btnEditCPExecute, c_GridDataTable gridPointsTable, ref int iRequiredTableRowIndex)
        {
            // The type label defaults to the part-level connection-point text and switches to the
            // assembly text when the current document is an assembly.
            string strNodeOrPoint = RTCSResource.LoadResource("CMM_Type_CPoint");
            if (cmpWizard.CurrentDocumentType == e_CurrentDocumentType.e_swAssembly)
            {
                strNodeOrPoint = RTCSResource.LoadResource("CMM_Type_ACPoint");
            }
            #region Insert Edit before existed invalid points row
            // The summary row appears only when at least one existing point is valid. For example,
            // iExistCP 3 and iInValidCP 3 gives 0, so no Edit/Delete row is written.
            if (iExistCP - iInValidCP > 0)
            {
                List<c_GridItemData> ItemDatas = new List<c_GridItemData>();

                string strBtnText = RTCSResource.LoadResource("RTCW_GridTable_EditItem");
                c_GridItemStyle btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth),
                    Convert.ToInt32(e_GridItemHeight.e_ButtonHeight), Brushes.White, Brushes.Green, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                
                c_GridItemData itemData1 = tableHandle.CreateGridItemData(e_GridItemType.e_Botton, strBtnText, iRequiredTableRowIndex, 0,
                    btnEditCPExecute, btnItemStyle, true);
                string strToolTip = RTCSResource.LoadResource("RTCW_EDIT_CPOINT_TOOLTIP");
                itemData1.ItemToolTip = strToolTip;
                ItemDatas.Add(itemData1);

                strBtnText = RTCSResource.LoadResource("RTCW_GridTable_DelItem");
                btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth),
                    Convert.ToInt32(e_GridItemHeight.e_ButtonHeight), Brushes.White, Brushes.Green, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                itemData1 = tableHandle.CreateGridItemData(e_GridItemType.e_Botton, strBtnText, iRequiredTableRowIndex, 0,
                    delCPCmd, btnItemStyle, true);
                strToolTip = RTCSResource.LoadResource("RTCW_DELETE_CPOINT_TOOLTIP");
                itemData1.ItemToolTip = strToolTip;
                ItemDatas.Add(itemData1);

                // The spacer cell is added only when invalid points exist, so this row has five
                // cells in that case and four otherwise.
                if (iInValidCP > 0)
                {
                    btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                        Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                    itemData1 = tableHandle.CreateGridItemData(e_GridItemType.e_Lable, "", iRequiredTableRowIndex, 0,
                        null, btnItemStyle, true);
                    ItemDatas.Add(itemData1);
                }
                btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                    Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Green, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                itemData1 = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strNodeOrPoint, iRequiredTableRowIndex, 0,
                    null, btnItemStyle, true);
                ItemDatas.Add(itemData1);
                btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                    Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Green, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                // The present count excludes invalid points. With iExistCP 3 and iInValidCP 1 the
                // cell reads "2 ( " plus the present text plus " ) ".
                string strValue = (iExistCP - iInValidCP).ToString();
                strValue = strValue + " ( " + RTCSResource.LoadResource("RTCW_PointsColumn_Present") + " ) ";
                itemData1 = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strValue, iRequiredTableRowIndex, 0,
                    null, btnItemStyle, true);
                ItemDatas.Add(itemData1);
                c_GridRowData rowData1 = tableHandle.CreateGridRowData(iRequiredTableRowIndex, ItemDatas);
                gridPointsTable.InsertOneRowData(rowData1);
                // Advancing here gives the Add row below the next index, so the summary row always
                // comes before it.
                iRequiredTableRowIndex++;
            }
           
            #endregion
            // This flag is passed to CreateGridItemStyle in the same slot where the other calls
            // pass a literal false.
            bool strWrapping = false;
                    //Insert Add ConnectionPoint
            if (iRequiredCP == 0)
            {
                // With a required count of zero, this method always offers an Add row whose count
                // cell shows the any-number message. A nonzero iRequiredCP writes no Add row here.
                List<c_GridItemData> ItemDatas = new List<c_GridItemData>();
                string strToolTip = RTCSResource.LoadResource("RTCW_AddCP_ToolTip");
                string strBtnText = RTCSResource.LoadResource("RTCW_GridTable_AddItem");
                c_GridItemStyle btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth),
                    Convert.ToInt32(e_GridItemHeight.e_ButtonHeight), Brushes.White, Brushes.Blue, strWrapping, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                
                c_GridItemData itemData1 = tableHandle.CreateGridItemData(e_GridItemType.e_Botton, strBtnText, iRequiredTableRowIndex, 0,
                    btnAddCPExecute, btnItemStyle, true);
                itemData1.ItemToolTip = strToolTip;
                ItemDatas.Add(itemData1);

                btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth),
                    Convert.ToInt32(e_GridItemHeight.e_ButtonHeight), Brushes.White, Brushes.Blue, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

                //Empty
                itemData1 = tableHandle.CreateGridItemData(e_GridItemType.e_Lable, "", iRequiredTableRowIndex, 0,
                   null, btnItemStyle, true);
                ItemDatas.Add(itemData1);
                // The same invalid-point spacer as in the summary row, so both rows have the same
                // number of cells.
                if (iInValidCP > 0)
                {
                    btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                        Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                    itemData1 = tableHandle.CreateGridItemData(e_GridItemType.e_Lable, "", iRequiredTableRowIndex, 0,
                       null, btnItemStyle, true);
                    ItemDatas.Add(itemData1);
                }

                btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                    Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Blue, strWrapping, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

                //Point
                itemData1 = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strNodeOrPoint, iRequiredTableRowIndex, 0,
                    null, btnItemStyle, true);               
                ItemDatas.Add(itemData1);
                
                btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                    Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Blue, strWrapping, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                // The count column holds a resource message instead of a number, because no fixed
                // count is required in this case.
                string strvalue = RTCSResource.LoadResource("RTCW_MSG_ANYNUMPOINT");

                //count
                itemData1 = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strvalue, iRequiredTableRowIndex, 0,
                    null, btnItemStyle, true);
                ItemDatas.Add(itemData1);
                c_GridRowData rowData1 = tableHandle.CreateGridRowData(iRequiredTableRowIndex, ItemDatas);
                gridPointsTable.InsertOneRowData(rowData1);
                iRequiredTableRowIndex++;
            }
            // The method always returns 0; its output is the rows inserted and the advanced index.
            return 0;
        }

        /// <summary>
        /// For creating and update point grid when number of points are >0
        /// </summary>
        private static int GenerateValidCPointRows(ComponentWizard cmpWizard, int iRequiredCP, int iExistCP, int iInValidCP, c_GridTableHandle tableHandle, ComCommandWithPara delCPCmd,
            CommonCommand btnAddCPExecute, CommonCommand btnEditCPExecute, c_GridDataTable gridPointsTable, ref int iRequiredTableRowIndex, bool hasElecLicense)
        {
            // The label is chosen as in the any-number helper. It is compared again further down
            // to recognise assembly documents, and that works only while the two resources load to
            // different text.
            string strNodeOrPoint = RTCSResource.LoadResource("CMM_Type_CPoint");
            if (cmpWizard.CurrentDocumentType == e_CurrentDocumentType.e_swAssembly)
            {
                strNodeOrPoint = RTCSResource.LoadResource("CMM_Type_ACPoint");
            }

            // The colour starts blue and goes to red only for non-optional points that are still
            // short. A negative iRequiredCP means "at least that many". For example, -2 with
            // iExistCP 3 stays blue, while -2 with iExistCP 1 turns red. A positive requirement on
            // a non-optional point is always red at this stage.
            Brush srcColor = Brushes.Blue;
            if(!IsCPointOptional(cmpWizard.RouteType,cmpWizard.ComponentType,cmpWizard.SubComponentType))
            {
                srcColor = Brushes.Red;
                // This test uses iExistCP, which includes invalid points, not just the valid
                // count.
                if (iRequiredCP<0 && Math.Abs(iRequiredCP) <= iExistCP)
                {
                    srcColor = Brushes.Blue;
                }
            }

            #region Insert Edit before existed invalid points row
            // The same Edit/Delete summary row as in the any-number helper, except that its spacer
            // cell takes srcColor instead of black.
            if (iExistCP - iInValidCP > 0)
            {
                List<c_GridItemData> ItemDatas = new List<c_GridItemData>();

                string strBtnText = RTCSResource.LoadResource("RTCW_GridTable_EditItem");
                c_GridItemStyle itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth),
                    Convert.ToInt32(e_GridItemHeight.e_ButtonHeight), Brushes.White, Brushes.Green, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

                c_GridItemData itemData = tableHandle.CreateGridItemData(e_GridItemType.e_Botton, strBtnText, iRequiredTableRowIndex, 0,
                    btnEditCPExecute, itemStyle, true);
                string strToolTip = RTCSResource.LoadResource("RTCW_EDIT_CPOINT_TOOLTIP");
                itemData.ItemToolTip = strToolTip;
                ItemDatas.Add(itemData);

                strBtnText = RTCSResource.LoadResource("RTCW_GridTable_DelItem");
                itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth),
                    Convert.ToInt32(e_GridItemHeight.e_ButtonHeight), Brushes.White, Brushes.Green, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                itemData = tableHandle.CreateGridItemData(e_GridItemType.e_Botton, strBtnText, iRequiredTableRowIndex, 0,
                    delCPCmd, itemStyle, true);
                strToolTip = RTCSResource.LoadResource("RTCW_DELETE_CPOINT_TOOLTIP");
                itemData.ItemToolTip = strToolTip;
                ItemDatas.Add(itemData);

                if (iInValidCP > 0)
                {
                    itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                        Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, srcColor, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                    itemData = tableHandle.CreateGridItemData(e_GridItemType.e_Lable, "", iRequiredTableRowIndex, 0,
                        null, itemStyle, true);
                    ItemDatas.Add(itemData);
                }
                itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                    Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Green, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                itemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strNodeOrPoint, iRequiredTableRowIndex, 0,
                    null, itemStyle, true);
                ItemDatas.Add(itemData);
                itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                    Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Green, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                // For example, iExistCP 4 and iInValidCP 1 shows "3 ( " plus the present text plus
                // " ) ".
                string strValue = (iExistCP - iInValidCP).ToString();
                strValue = strValue + " ( " + RTCSResource.LoadResource("RTCW_PointsColumn_Present") + " ) ";
                itemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strValue, iRequiredTableRowIndex, 0,
                    null, itemStyle, true);
                ItemDatas.Add(itemData);
                
                c_GridRowData rowData1 = tableHandle.CreateGridRowData(iRequiredTableRowIndex, ItemDatas);
                gridPointsTable.InsertOneRowData(rowData1);
                iRequiredTableRowIndex++;
            }
            #endregion

            int iPointCount= 0;
            bool strWrapping = false;

            // The shortfall never drops below zero. For example, -3 with iExistCP 1 gives 2, and 2
            // with iExistCP 5 gives 0.
            if (iRequiredCP < 0)
            {
                iPointCount = -iRequiredCP - iExistCP > 0 ? -iRequiredCP - iExistCP : 0;
            }
            else
            {
                iPointCount = iRequiredCP - iExistCP > 0 ? iRequiredCP - iExistCP : 0;
                // In an assembly that already has points, the count is forced to 1 and the colour
                // to blue, so an Add row is still written even when the requirement is met.
                if(iExistCP>0 && strNodeOrPoint==RTCSResource.LoadResource("CMM_Type_ACPoint"))
                {
                    iPointCount = 1;
                    srcColor = Brushes.Blue;
                }
            }

            // The count cell normally shows the shortfall, but an at-least requirement overrides
            // it with the minimum plus the or-more text. For example, -3 with iExistCP 1 shows "3"
            // plus that text, not 2.
            string strValue123 = iPointCount.ToString();

            if (iRequiredCP < 0)
            {
                strValue123 = (-iRequiredCP).ToString() + RTCSResource.LoadResource("RTCW_MSG_ORMORE");
            }
            // An Add row is written when points are still missing, and for every at-least
            // requirement even after it is met.
            if (iPointCount > 0 || iRequiredCP < 0)
            {
                #region Insert Add ConnectionPoint
                List<c_GridItemData> ItemDatas = new List<c_GridItemData>();
                string strToolTip = RTCSResource.LoadResource("RTCW_AddCP_ToolTip");
                string strBtnText = RTCSResource.LoadResource("RTCW_GridTable_AddItem");
                c_GridItemStyle itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth),
                    Convert.ToInt32(e_GridItemHeight.e_ButtonHeight), Brushes.White, srcColor, strWrapping, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

                c_GridItemData itemData = tableHandle.CreateGridItemData(e_GridItemType.e_Botton, strBtnText, iRequiredTableRowIndex, 0,
                    btnAddCPExecute, itemStyle, true);
                itemData.ItemToolTip = strToolTip;
                ItemDatas.Add(itemData);

                itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth),
                    Convert.ToInt32(e_GridItemHeight.e_ButtonHeight), Brushes.White, srcColor, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

                //Empty
                itemData = tableHandle.CreateGridItemData(e_GridItemType.e_Lable, "", iRequiredTableRowIndex, 0,
                   null, itemStyle, true);
                ItemDatas.Add(itemData);
                
                if (iInValidCP > 0)
                {
                    itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                        Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, srcColor, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                    itemData = tableHandle.CreateGridItemData(e_GridItemType.e_Lable, "", iRequiredTableRowIndex, 0,
                       null, itemStyle, true);
                    ItemDatas.Add(itemData);
                }

                itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                    Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, srcColor, strWrapping, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

                //Point
                if (hasElecLicense && cmpWizard.RouteType == "ElectricalRouting")
                {
                    // Under an electrical licence with the ElectricalRouting route, the type cell
                    // becomes a radio-button group in place of the plain label text.
                    itemData = tableHandle.CreateGridItemData(e_GridItemType.e_RadioButton, "", iRequiredTableRowIndex, 0,
                null, itemStyle, true);
                    List<string> listNames = new List<string>();
                    // Any lists already on the cell are cleared before new lists are assigned.
                    if (itemData.RadioBtnNameContent != null) { itemData.RadioBtnNameContent.Clear(); }
                    listNames.Add(RTCSResource.CMM_Type_CPoint);
                    listNames.Add(RTCSResource.RLM_IDS_SWE_CPOINT_Name);
                    listNames.Add(RTCSResource.RLM_IDS_SWE_CPOINT_MF_Name);
                    listNames.Add(RTCSResource.RLM_IDS_SWE_CABLE_CPOINT_Name);
                    // The four names and the four tooltips are paired by position, so entries must
                    // be added to both lists in the same order.
                    itemData.RadioBtnNameContent = listNames;

                    List<string> listToolTip = new List<string>();
                    if (itemData.RadioBtnToolTipContent != null) { itemData.RadioBtnToolTipContent.Clear(); }
                    listToolTip.Add(RTCSResource.RLM_MSG_CONNECTION_POINT_BASENAME_TOOLTIP);
                    listToolTip.Add(RTCSResource.RLM_IDS_SWE_CPOINT_TOOLTIP);
                    listToolTip.Add(RTCSResource.RLM_IDS_SWE_CPOINT_MF_TOOLTIP);
                    listToolTip.Add(RTCSResource.RLM_IDS_SWE_CABLE_CPOINT_TOOLTIP);
                    itemData.RadioBtnToolTipContent = listToolTip;
                }
                else
                {
                    // Otherwise the type cell shows the part or assembly label chosen at the top
                    // of the method.
                    itemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strNodeOrPoint, iRequiredTableRowIndex, 0,
               null, itemStyle, true);
                }

                ItemDatas.Add(itemData);

                itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                    Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, srcColor, strWrapping, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                string strvalue = strValue123.ToString();
                // The required suffix is added only for non-optional tables, and not for an
                // assembly that already has points. For example, in a part document with
                // iRequiredCP 2 and iExistCP 0 the cell reads "2 ( " plus the required text plus "
                // ) ".
                if (gridPointsTable.IsOptionalTable == false)
                {
                    if (strNodeOrPoint != RTCSResource.LoadResource("CMM_Type_ACPoint") || iExistCP <= 0)
                    {
                        strvalue = strvalue + " ( " + RTCSResource.LoadResource("RTCW_PointsColumn_Required") + " ) ";
                    }
                }

                itemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strvalue, iRequiredTableRowIndex, 0,
         null, itemStyle, true);
                ItemDatas.Add(itemData);

                c_GridRowData rowData2 = tableHandle.CreateGridRowData(iRequiredTableRowIndex, ItemDatas);
                gridPointsTable.InsertOneRowData(rowData2);
                // The Add row uses the index after any summary row, and the caller receives the
                // next free index.
                iRequiredTableRowIndex++;

                #endregion
            }
            // The method always returns 0; callers get its results through the inserted rows and
            // the advanced ref index.
            return 0;
        }
       
        #endregion
        #endregion
    }

    }
