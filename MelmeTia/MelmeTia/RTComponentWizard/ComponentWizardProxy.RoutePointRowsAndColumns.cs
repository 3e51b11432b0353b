/*
 * Builds the points grid for a component wizard page, with rows for points already on the
 * component and an add row whose required count is zero. CreateAnyNumberPoints drives the work: it
 * gets the existing and invalid point counts, builds parallel lists of column names, widths and
 * heights, turns them into columns through a c_GridTableHandle, and creates a c_GridDataTable. The
 * row generators then fill that table in display order. Each of them shares one row index, passed
 * by ref and raised after every inserted row, so the next row gets the next slot. Row heights are
 * set last, because they need the final row count, and the table is then handed to the
 * ComponentWizard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelmeTia.Resources;
using MelmeTia.Utility;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using System.Windows.Media;
using System.Windows.Controls;
using MelmeTia.Properties;
using System.Windows;
using System.Windows.Forms;
using SolidWorks.Interop.SWRoutingLib;
using Microsoft.Office.Interop.Excel;
using SQLiteManager;
 
namespace MelmeTia.RTComponentWizard
{
    public partial class ComponentWizardProxy
    {
        /// <summary>
        /// Adds up to two RP rows to gridPointsTable: a green row for points already present when
        /// iExistRP &gt; 0, and a blue add row only when iRequiredRP is 0. Cell order follows the
        /// column lists built by the column helpers: first button, second button or blank label, an
        /// optional blank cell when iInValidCP &gt; 0, type text, then count text. Each inserted
        /// row raises iRequiredTableRowIndex by one, so with iExistRP = 2 and iRequiredRP = 0 the
        /// index moves from n to n + 2. btnAddRPExecute is used only by the add row, and the edit
        /// and delete commands only by the existing row.
        /// </summary>
        static private int GenerateAnyNumberRPointRows(ComponentWizard cmpWizard, int iRequiredRP, int iExistRP, int iInValidCP, c_GridTableHandle tableHandle, MelmeTia.Utility.CommonCommand btnAddRPExecute, MelmeTia.Utility.CommonCommand btnEditRPExecute, MelmeTia.Utility.ComCommandWithPara delRPCmd, c_GridDataTable gridPointsTable, ref int iRequiredTableRowIndex)
        {
            //CMM_Type_RPoint
            string strTypeInformation = RTCSResource.LoadResource("CMM_Type_RPoint");            
            // The type text shown in both rows depends on the document type: assemblies load
            // CMM_Type_ARPoint and every other type keeps CMM_Type_RPoint.
            if (cmpWizard.CurrentDocumentType == e_CurrentDocumentType.e_swAssembly)
            {
                strTypeInformation = RTCSResource.LoadResource("CMM_Type_ARPoint");
            }           
            //Exist Points
            if (iExistRP > 0)
            {
                // The cells for the existing-points row are collected here in column order. The
                // list is turned into one c_GridRowData only after every cell has been added.
                List<c_GridItemData> rowLablesAndFields = new List<c_GridItemData>();
                //Button editor
                bool bBend = false;
                // Green applies to every text and button cell in this row. The optional
                // invalid-column cell uses black instead.
                System.Windows.Media.Brush btnFontColor = System.Windows.Media.Brushes.Green;               
                string strItemValue = RTCSResource.LoadResource("RTCW_GridTable_EditItem");
                // Each cell gets its own style object from the handle rather than sharing one, so
                // changing one cell's style leaves the others alone. This first style is sized as
                // a button, with white background, and bBend is passed as false.
                c_GridItemStyle btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth),
                                                                              Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                                                                              System.Windows.Media.Brushes.White,
                                                                              btnFontColor,
                                                                              bBend,
                                                                              Convert.ToInt32(e_GridFontSize.e_FontSize12),
                                                                              false,
                                                                              false);
                // The edit button sits in the first column of the current row and carries
                // btnEditRPExecute as its command. The column argument is 0 here, as it is for
                // every cell this method creates.
                c_GridItemData gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_Botton,
                                                                                strItemValue,
                                                                                iRequiredTableRowIndex,
                                                                                0,
                                                                                btnEditRPExecute,
                                                                                btnItemStyle,
                                                                                true);
                // Tooltips are set on the item data after it is created, because they are not
                // passed to CreateGridItemData.
                string strToolTip = RTCSResource.LoadResource("RTCW_EDIT_RPOINT_TOOLTIP");
                gridItemData.ItemToolTip = strToolTip;
                rowLablesAndFields.Add(gridItemData);
                //Button removor
                strItemValue = RTCSResource.LoadResource("RTCW_GridTable_DelItem");
                btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth),
                                                                            Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                                                                            System.Windows.Media.Brushes.White,
                                                                            btnFontColor,
                                                                            false,
                                                                            Convert.ToInt32(e_GridFontSize.e_FontSize12),
                                                                            false,
                                                                            false);
                // The delete button takes the second, unnamed column. Its command is a
                // ComCommandWithPara, unlike the plain CommonCommand used by the edit and add
                // buttons.
                gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_Botton,
                                                                                strItemValue,
                                                                                iRequiredTableRowIndex,
                                                                                0,
                                                                                delRPCmd,
                                                                                btnItemStyle,
                                                                                true);
                strToolTip = RTCSResource.LoadResource("RTCW_DELETE_RPOINT_TOOLTIP");
                gridItemData.ItemToolTip = strToolTip;
                rowLablesAndFields.Add(gridItemData);
                // A blank black label fills the extra column when invalid points exist. That keeps
                // the type and count cells under their headers when the column helpers have added
                // an invalid-point column. The column helpers add that column only under a
                // stricter condition that also checks iRequiredCP and bCPIsOptional.
                if (iInValidCP > 0)
                {
                    btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                                                                                 Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                                                                                 System.Windows.Media.Brushes.White,
                                                                                 System.Windows.Media.Brushes.Black,
                                                                                 false,
                                                                                 Convert.ToInt32(e_GridFontSize.e_FontSize12),
                                                                                 false,
                                                                                 false);
                    gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_Lable,
                                                                                    "",
                                                                                    iRequiredTableRowIndex,
                                                                                    0,
                                                                                    null,
                                                                                    btnItemStyle,
                                                                                    true);
                    rowLablesAndFields.Add(gridItemData);
                }
                //type
                btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                                                                              Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                                                                              System.Windows.Media.Brushes.White,
                                                                              btnFontColor,
                                                                              false,
                                                                              Convert.ToInt32(e_GridFontSize.e_FontSize12),
                                                                              false,
                                                                              false);
                // The type cell shows the document-dependent string chosen at the top of the
                // method.
                gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock,
                                                                                strTypeInformation,
                                                                                iRequiredTableRowIndex,
                                                                                0,
                                                                                null,
                                                                                btnItemStyle,
                                                                                true);
                rowLablesAndFields.Add(gridItemData);
                //points
                btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                                                                              Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                                                                              System.Windows.Media.Brushes.White,
                                                                              btnFontColor,
                                                                              false,
                                                                              Convert.ToInt32(e_GridFontSize.e_FontSize12),
                                                                              false,
                                                                              false);
                // The count cell joins the number with the text loaded for
                // RTCW_PointsColumn_Present in parentheses. For example, iExistRP = 3 gives "3 ( "
                // followed by that text and " ) ".
                string strShowdedInfor = iExistRP.ToString();
                strShowdedInfor = strShowdedInfor + " ( " + RTCSResource.LoadResource("RTCW_PointsColumn_Present") + " ) ";
                gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock,
                                                                                strShowdedInfor,
                                                                                iRequiredTableRowIndex,
                                                                                0,
                                                                                null,
                                                                                btnItemStyle,
                                                                                true);
                rowLablesAndFields.Add(gridItemData);
                // The row is built from the collected cells, inserted, and only then does the
                // shared index move on. This keeps the index passed to CreateGridRowData equal to
                // the one already stored in each cell.
                c_GridRowData gridrowData = tableHandle.CreateGridRowData(iRequiredTableRowIndex, rowLablesAndFields);
                gridPointsTable.InsertOneRowData(gridrowData);
                iRequiredTableRowIndex++;                           
            }
            //Required Row
            {
                // The add row starts here. Its blue color and bIsOptional = false stay fixed in
                // this method, unlike GenerateRPointRows, which recolors the add row from the
                // optional check.
                bool bIsOptional = false;
                System.Windows.Media.Brush btnFontColor = System.Windows.Media.Brushes.Blue;
                // Only a zero requirement produces an add row. Any positive or negative
                // iRequiredRP leaves the table with at most the existing-points row.
                // CreateAnyNumberPoints passes 0, so it always gets this row.
                if (iRequiredRP == 0)
                {
                    List<c_GridItemData> rowLablesAndFields = new List<c_GridItemData>();
                    string strToolTip = RTCSResource.LoadResource("RTCW_AddRP_ToolTip");
                    //Key
                    string strItemValue = RTCSResource.LoadResource("RTCW_GridTable_AddItem");
                    // The add button takes the first column and runs btnAddRPExecute. The 5th
                    // style argument comes from bIsOptional, which is false here.
                    c_GridItemStyle btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth),
                                                                             Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                                                                             System.Windows.Media.Brushes.White,
                                                                             btnFontColor,
                                                                             bIsOptional,
                                                                             Convert.ToInt32(e_GridFontSize.e_FontSize12),
                                                                             false,
                                                                             false);
                    c_GridItemData gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_Botton,
                                                                               strItemValue,
                                                                               iRequiredTableRowIndex,
                                                                               0,
                                                                               btnAddRPExecute,
                                                                               btnItemStyle,
                                                                               true);
                    gridItemData.ItemToolTip = strToolTip;
                    rowLablesAndFields.Add(gridItemData);

                    //lable
                    btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth),
                                                                               Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                                                                               System.Windows.Media.Brushes.White,
                                                                               btnFontColor,
                                                                               false,
                                                                               Convert.ToInt32(e_GridFontSize.e_FontSize12),
                                                                               false,
                                                                               false);
                    // The add row has no delete button, so an empty label holds the second column.
                    // Without it, every later cell would shift one column left. This call omits
                    // the last CreateGridItemData argument, as the other blank labels in the add
                    // row do.
                    gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_Lable,
                                                                  "",
                                                                  iRequiredTableRowIndex,
                                                                  0,
                                                                  null,
                                                                  btnItemStyle);
                    rowLablesAndFields.Add(gridItemData);

                    // The add row adds the same blank invalid-column cell under the same
                    // iInValidCP > 0 test as the existing row, so both rows have the same number
                    // of cells.
                    if (iInValidCP > 0)
                    {
                        btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                                                                                   Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                                                                                   System.Windows.Media.Brushes.White,
                                                                                   System.Windows.Media.Brushes.Black,
                                                                                   false,
                                                                                   Convert.ToInt32(e_GridFontSize.e_FontSize12),
                                                                                   false,
                                                                                   false);
                        gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_Lable,
                                                                                    "",
                                                                                    iRequiredTableRowIndex,
                                                                                    0,
                                                                                    null,
                                                                                    btnItemStyle);
                        rowLablesAndFields.Add(gridItemData);
                    }

                    btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                                                                               Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                                                                               System.Windows.Media.Brushes.White,
                                                                               btnFontColor,
                                                                               bIsOptional,
                                                                               Convert.ToInt32(e_GridFontSize.e_FontSize12),
                                                                               false,
                                                                               false);
                    gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock,
                                                                                    strTypeInformation,
                                                                                    iRequiredTableRowIndex,
                                                                                    0,
                                                                                    null,
                                                                                    btnItemStyle,
                                                                                    true);
                    rowLablesAndFields.Add(gridItemData);

                    btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                                                                               Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                                                                               System.Windows.Media.Brushes.White,
                                                                               btnFontColor,
                                                                               bIsOptional,
                                                                               Convert.ToInt32(e_GridFontSize.e_FontSize12),
                                                                               false,
                                                                               false);
                    // Instead of a number, the count column shows the RTCW_MSG_ANYNUMPOINT text.
                    // Unlike GenerateRPointRows, no required suffix is added.
                    string strRequired = RTCSResource.LoadResource("RTCW_MSG_ANYNUMPOINT");
                    gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock,
                                                                                    strRequired,
                                                                                    iRequiredTableRowIndex,
                                                                                    0,
                                                                                    null,
                                                                                    btnItemStyle,
                                                                                    true);
                    rowLablesAndFields.Add(gridItemData);
                    // This row is inserted after the existing-points row, when there is one, and
                    // the shared index moves past it for whichever generator runs next.
                    c_GridRowData gridrowData = tableHandle.CreateGridRowData(iRequiredTableRowIndex, rowLablesAndFields);
                    gridPointsTable.InsertOneRowData(gridrowData);
                    iRequiredTableRowIndex++;                    
                }
            }
            // The method always returns 0. Callers learn how many rows were added only from the
            // change in iRequiredTableRowIndex.
            return 0;
        }
        /// <summary>
        /// Adds RP rows when a definite count is needed. It writes a green existing-points row when
        /// iExistRP &gt; 0, then an add row showing how many points are still missing. A negative
        /// iRequiredRP is handled through its absolute value plus the RTCW_MSG_ORMORE text, and
        /// always yields an add row. A non-negative value yields one only while points are missing.
        /// Rows use the same cell order and shared index rules as GenerateAnyNumberRPointRows.
        /// </summary>
        static private int GenerateRPointRows(ComponentWizard cmpWizard, int iRequiredRP, int iExistRP, int iInValidCP, c_GridTableHandle tableHandle, MelmeTia.Utility.CommonCommand btnAddRPExecute, MelmeTia.Utility.CommonCommand btnEditRPExecute, MelmeTia.Utility.ComCommandWithPara delRPCmd, c_GridDataTable gridPointsTable, ref int iRequiredTableRowIndex)
        {
            //CMM_Type_RPoint
            string strTypeInformation = RTCSResource.LoadResource("CMM_Type_RPoint");            
            if (cmpWizard.CurrentDocumentType == e_CurrentDocumentType.e_swAssembly)
            {
                strTypeInformation = RTCSResource.LoadResource("CMM_Type_ARPoint");
            }
            // The add row's color is worked out before any row is built. It starts blue and
            // becomes red when IsRPointOptional returns false for the wizard's route, component
            // and sub-component types.
            System.Windows.Media.Brush btnFontColor = System.Windows.Media.Brushes.Blue;
            {
                bool bIsReqired = IsRPointOptional(cmpWizard.RouteType, cmpWizard.ComponentType, cmpWizard.SubComponentType);
                if (bIsReqired == false)
                {
                    btnFontColor = System.Windows.Media.Brushes.Red;
                    // A negative requirement already met turns the color back to blue. For
                    // iRequiredRP = -2: iExistRP = 3 gives blue because 2 <= 3, while iExistRP = 1
                    // stays red. A positive requirement never restores blue here, whatever
                    // iExistRP is.
                    if ((iRequiredRP<0)&&(Math.Abs(iRequiredRP) <= iExistRP))
                    {
                        btnFontColor = System.Windows.Media.Brushes.Blue;
                    }
                }
            }

            //Exist Points
            System.Windows.Media.Brush fontColor = System.Windows.Media.Brushes.Green;
            // The existing-points row is styled with the separate green fontColor. The red or blue
            // btnFontColor chosen above colors only the add row.
            if (iExistRP > 0)
            {
                List<c_GridItemData> rowLablesAndFields = new List<c_GridItemData>();
                //Button editor
                bool bBend = false;
                string strItemValue = RTCSResource.LoadResource("RTCW_GridTable_EditItem");
                c_GridItemStyle btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth),
                                                                              Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                                                                              System.Windows.Media.Brushes.White,
                                                                              fontColor,
                                                                              bBend,
                                                                              Convert.ToInt32(e_GridFontSize.e_FontSize12),
                                                                              false,
                                                                              false);
                c_GridItemData gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_Botton,
                                                                                strItemValue,
                                                                                iRequiredTableRowIndex,
                                                                                0,
                                                                                btnEditRPExecute,
                                                                                btnItemStyle,
                                                                                true);
                string strToolTip = RTCSResource.LoadResource("RTCW_EDIT_RPOINT_TOOLTIP");
                gridItemData.ItemToolTip = strToolTip;
                rowLablesAndFields.Add(gridItemData);
                //Button removor
                strItemValue = RTCSResource.LoadResource("RTCW_GridTable_DelItem");
                btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth),
                                                                            Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                                                                            System.Windows.Media.Brushes.White,
                                                                            fontColor,
                                                                            false,
                                                                            Convert.ToInt32(e_GridFontSize.e_FontSize12),
                                                                            false,
                                                                            false);
                gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_Botton,
                                                                                strItemValue,
                                                                                iRequiredTableRowIndex,
                                                                                0,
                                                                                delRPCmd,
                                                                                btnItemStyle,
                                                                                true);
                strToolTip = RTCSResource.LoadResource("RTCW_DELETE_RPOINT_TOOLTIP");
                gridItemData.ItemToolTip = strToolTip;
                rowLablesAndFields.Add(gridItemData);

                // This is the blank black placeholder for the invalid-point column. It is added
                // when iInValidCP > 0, the same test the add row below uses.
                if (iInValidCP > 0)
                {
                    btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                                                                                 Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                                                                                 System.Windows.Media.Brushes.White,
                                                                                 System.Windows.Media.Brushes.Black,
                                                                                 false,
                                                                                 Convert.ToInt32(e_GridFontSize.e_FontSize12),
                                                                                false,
                                                                                false);
                    gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_Lable,
                                                                                    "",
                                                                                    iRequiredTableRowIndex,
                                                                                    0,
                                                                                    null,
                                                                                    btnItemStyle,
                                                                                    true);
                    rowLablesAndFields.Add(gridItemData);
                }
                //type
                btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                                                                              Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                                                                              System.Windows.Media.Brushes.White,
                                                                              fontColor,
                                                                              false,
                                                                              Convert.ToInt32(e_GridFontSize.e_FontSize12),
                                                                              false,
                                                                              false);
                gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock,
                                                                                strTypeInformation,
                                                                                iRequiredTableRowIndex,
                                                                                0,
                                                                                null,
                                                                                btnItemStyle,
                                                                                true);
                rowLablesAndFields.Add(gridItemData);

                //points
                btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                                                                              Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                                                                              System.Windows.Media.Brushes.White,
                                                                              fontColor,
                                                                              false,
                                                                              Convert.ToInt32(e_GridFontSize.e_FontSize12),
                                                                              false,
                                                                              false);
                // The count cell shows the present count with the RTCW_PointsColumn_Present text
                // in parentheses. For example, iExistRP = 1 gives "1 ( " followed by that text and
                // " ) ".
                string strShowdedInfor = iExistRP.ToString();
                strShowdedInfor = strShowdedInfor + " ( " + RTCSResource.LoadResource("RTCW_PointsColumn_Present") + " ) ";
                gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock,
                                                                                strShowdedInfor,
                                                                                iRequiredTableRowIndex,
                                                                                0,
                                                                                null,
                                                                                btnItemStyle,
                                                                                true);
                rowLablesAndFields.Add(gridItemData);

                c_GridRowData gridrowData = tableHandle.CreateGridRowData(iRequiredTableRowIndex, rowLablesAndFields);
                gridPointsTable.InsertOneRowData(gridrowData);
                iRequiredTableRowIndex++;                                
            }
            //Required Row
            {
                // accuracy holds the number of points still missing, clamped at zero. bIsOptional
                // stays false and is passed into the add row's styles.
                int accuracy = 0;
                bool bIsOptional = false;
                if (iRequiredRP < 0)
                {
                    // Both branches compute max(|iRequiredRP| - iExistRP, 0) for their sign. For
                    // example, iRequiredRP = 3 with iExistRP = 1 gives 2, iRequiredRP = 3 with
                    // iExistRP = 5 gives 0, and iRequiredRP = -4 with iExistRP = 1 gives 3.
                    accuracy = ((-iRequiredRP) - iExistRP >= 0 ? (-iRequiredRP) - iExistRP : 0);
                }
                else
                {
                    accuracy = (iRequiredRP - iExistRP >= 0 ? iRequiredRP - iExistRP : 0);
                }
                string strRequired = accuracy.ToString();
                // For a negative requirement, the shown text replaces the missing count with the
                // absolute requirement plus the RTCW_MSG_ORMORE text. For iRequiredRP = -4 the
                // text starts with "4" even when accuracy is 3.
                if (iRequiredRP < 0)
                {
                    strRequired = (-iRequiredRP).ToString() + RTCSResource.LoadResource("RTCW_MSG_ORMORE");
                }
                // A row appears when points are still missing or the requirement is negative. With
                // iRequiredRP = 3 and iExistRP = 3, accuracy is 0 and no add row is inserted. With
                // iRequiredRP = 0 no row is inserted at any point count.
                if ((accuracy > 0) || (iRequiredRP<0))
                {
                    List<c_GridItemData> rowLablesAndFields = new List<c_GridItemData>();
                    string strToolTip = RTCSResource.LoadResource("RTCW_AddRP_ToolTip");
                    //Key
                    string strItemValue = RTCSResource.LoadResource("RTCW_GridTable_AddItem");
                    // The add button gets btnFontColor, the red or blue chosen at the top of the
                    // method, so an unmet requirement shows on the button as well as on the text
                    // cells.
                    c_GridItemStyle btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth),
                                                                                 Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                                                                                 System.Windows.Media.Brushes.White,
                                                                                 btnFontColor,
                                                                                 bIsOptional,
                                                                                 Convert.ToInt32(e_GridFontSize.e_FontSize12),
                                                                                 false,
                                                                                 false);
                    c_GridItemData gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_Botton,
                                                                                   strItemValue,
                                                                                   iRequiredTableRowIndex,
                                                                                   0,
                                                                                   btnAddRPExecute,
                                                                                   btnItemStyle,
                                                                                   true);
                    gridItemData.ItemToolTip = strToolTip;
                    rowLablesAndFields.Add(gridItemData);

                    btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth),
                                                                               Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                                                                               System.Windows.Media.Brushes.White,
                                                                               btnFontColor,
                                                                               false,
                                                                               Convert.ToInt32(e_GridFontSize.e_FontSize12),
                                                                               false,
                                                                               false);
                    // As in the any-number variant, an empty label stands in the delete-button
                    // column so that the type and count cells line up with their headers.
                    gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_Lable,
                                                                    "",
                                                                    iRequiredTableRowIndex,
                                                                    0,
                                                                    null,
                                                                    btnItemStyle);
                    rowLablesAndFields.Add(gridItemData);

                    // The invalid-column placeholder depends only on iInValidCP > 0, so this row
                    // has the same cell count as the existing-points row above.
                    if (iInValidCP > 0)
                    {
                        btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                                                                                   Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                                                                                   System.Windows.Media.Brushes.White,
                                                                                   System.Windows.Media.Brushes.Black,
                                                                                   false,
                                                                                   Convert.ToInt32(e_GridFontSize.e_FontSize12),
                                                                                   false,
                                                                                   false);
                        gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_Lable,
                                                                                        "",
                                                                                        iRequiredTableRowIndex,
                                                                                        0,
                                                                                        null,
                                                                                        btnItemStyle);
                        rowLablesAndFields.Add(gridItemData);
                    }

                    //type
                    btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                                                                                 Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                                                                                 System.Windows.Media.Brushes.White,
                                                                                 btnFontColor,
                                                                                 bIsOptional,
                                                                                 Convert.ToInt32(e_GridFontSize.e_FontSize12),
                                                                                 false,
                                                                                 false);
                    gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock,
                                                                                    strTypeInformation,
                                                                                    iRequiredTableRowIndex,
                                                                                    0,
                                                                                    null,
                                                                                    btnItemStyle,
                                                                                    true);
                    rowLablesAndFields.Add(gridItemData);
                    //points
                    btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100),
                                                                                  Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                                                                                  System.Windows.Media.Brushes.White,
                                                                                  btnFontColor,
                                                                                  bIsOptional,
                                                                                  Convert.ToInt32(e_GridFontSize.e_FontSize12),
                                                                                  false,
                                                                                  false);
                    string strShowdedInfor = strRequired;
                    // The required suffix is added only when the table is not an optional one. In
                    // an optional table the cell shows just strRequired, for example "2".
                    if (!gridPointsTable.IsOptionalTable)
                    {
                        strShowdedInfor = strShowdedInfor + " ( " + RTCSResource.LoadResource("RTCW_PointsColumn_Required") + " ) ";
                    }
                    gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock,
                                                                                    strShowdedInfor,
                                                                                    iRequiredTableRowIndex,
                                                                                    0,
                                                                                    null,
                                                                                    btnItemStyle,
                                                                                    true);
                    rowLablesAndFields.Add(gridItemData);
                    // The add row goes after any existing-points row. The shared index then moves
                    // past it, so a later generator continues from the next row.
                    c_GridRowData gridrowData = tableHandle.CreateGridRowData(iRequiredTableRowIndex, rowLablesAndFields);
                    gridPointsTable.InsertOneRowData(gridrowData);
                    iRequiredTableRowIndex++;   
                }
            }
            // The method returns 0 on every path. The rows added can be seen only through the ref
            // index.
            return 0;
        }
        /// <summary>
        /// Appends one message row with an image cell and a text cell, used to flag invalid points
        /// below the other rows. The row is marked with IsMsgRow, and the shared index is raised by
        /// one after insertion.
        /// </summary>
        static private int GenerateInValidCPInforRow(ComponentWizard cmpWizard, c_GridTableHandle tableHandle, c_GridDataTable gridPointsTable, ref int iTableRowIndex)
        {
            List<c_GridItemData> arrGridItemDatas = new List<c_GridItemData>();
            c_GridItemStyle btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth23),
                                                                           Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                                                                                 System.Windows.Media.Brushes.White,
                                                                                 System.Windows.Media.Brushes.Black,
                                                                                 false,
                                                                                 Convert.ToInt32(e_GridFontSize.e_FontSize12),
                                                                                 false,
                                                                                 false);
            // A 7-unit top margin set on the image style moves the image down within its 30-high
            // cell.
            btnItemStyle.ItemMargin = new System.Windows.Thickness(0, 7.0f, 0, 0);
            c_GridItemData gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_Image,
                                                                        "",
                                                                        iTableRowIndex,
                                                                        0,
                                                                        null,
                                                                        btnItemStyle,
                                                                        true);
            // The image cell needs a real Image element, which is created here and set as
            // ReferenceElement. The cast on the next line relies on that assignment being the one
            // just made.
            gridItemData.ReferenceElement = new System.Windows.Controls.Image();
            System.Windows.Controls.Image imageElement = (System.Windows.Controls.Image)gridItemData.ReferenceElement;
            // The image cell reuses the ImageSource held by the wizard's InValidCPointImage
            // instead of loading its own picture.
            imageElement.Source = cmpWizard.InValidCPointImage.Source;
            arrGridItemDatas.Add(gridItemData);

            // The message text uses the wider e_TitleWidth260 style, so that it can run past the
            // width of a single data column.
            btnItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_TitleWidth260),
                                                           Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                                                                  System.Windows.Media.Brushes.White,
                                                                  System.Windows.Media.Brushes.Black,
                                                                  false,
                                                                  Convert.ToInt32(e_GridFontSize.e_FontSize12),
                                                                 false,
                                                                 false);
            // A left margin of 25 plus a top margin of 5 places the text beside the image and
            // roughly level with it.
            System.Windows.Thickness margin = new System.Windows.Thickness(25.0f, 5.0f, 0, 0);
            btnItemStyle.ItemMargin = margin;
            // This is the only cell in the file created with column argument 1. The text comes
            // from the RTCW_FuncPoints_WrongRouteType resource.
            gridItemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock,
                                                                        RTCSResource.LoadResource("RTCW_FuncPoints_WrongRouteType"),
                                                                        iTableRowIndex,
                                                                        1,
                                                                        null,
                                                                        btnItemStyle,
                                                                        true);
            arrGridItemDatas.Add(gridItemData);
            c_GridRowData gridrowData = tableHandle.CreateGridRowData(iTableRowIndex, arrGridItemDatas);
            // IsMsgRow is set before insertion, so the flag is already on the row when the table
            // receives it.
            gridrowData.IsMsgRow = true;
            gridPointsTable.InsertOneRowData(gridrowData);
            iTableRowIndex++;
            return 0;
        }
        /// <summary>
        /// Appends the header description for a required-points table to three parallel lists, with
        /// one name, one width and one height per column. The order is: first named column, unnamed
        /// button column, an optional unnamed invalid-point column, type, then points. That gives 4
        /// entries in each list, or 5 when the invalid column is added. Callers pass the lists to
        /// CreateTableColumn, so each list must get the same number of entries.
        /// </summary>
        static int CreateRequiredTableColumnInfor(bool bCPIsOptional, int iRequiredCP, int iInValidCP, ref List<string> arrColumName, ref List<int> arrWidth, ref List<int> arrHeight, ComponentWizard cmpWizard, bool hasElecLicense)
        {
            arrColumName.Add(RTCSResource.LoadResource("RTCW_GridPointsTable_ColName1"));
            //Button editor
            arrColumName.Add("");
            // The invalid-point column is added only when invalid points exist, iRequiredCP is
            // non-zero and CP points are not optional. The same three-part test repeats for widths
            // and heights and must stay identical, or the parallel lists would differ in length.
            // CreateAnyNumberPoints passes iRequiredCP = 1, which reduces the test to iInValidCP >
            // 0 and !bCPIsOptional.
            if (iInValidCP > 0 && iRequiredCP != 0 && !bCPIsOptional)
            {
                //Invalid CP
                arrColumName.Add("");
            }
            //type
            arrColumName.Add(RTCSResource.LoadResource("RTCW_GridPointsTable_ColName2"));
            //points
            arrColumName.Add(RTCSResource.LoadResource("RTCW_GridPointsTable_ColName3"));

            // Widths are added in column order: e_ColumnWidth85, then a literal 90 for the button
            // column, 23 for the invalid column when present, then the type and points widths. The
            // 23 matches the e_ColumnWidth23 style that GenerateInValidCPInforRow uses for its
            // image cell.
            arrWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85));
            //Button editor
            arrWidth.Add(90);
            if (iInValidCP > 0 && iRequiredCP != 0 && !bCPIsOptional)
            {
                //Invalid CP
                arrWidth.Add(23);
            }
            //type
            if (hasElecLicense && cmpWizard.RouteType == "ElectricalRouting")
            {
                // The type column gets e_ColumnWidth250 only when the electrical licence flag is
                // set and RouteType equals "ElectricalRouting" exactly, which is a case-sensitive
                // string comparison. Every other case uses e_ColumnWidth150.
                arrWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth250));
            }
            else
            {
                arrWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth150));
            }
            //points
            arrWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth150));

            // Every header height comes from e_ColumnHeight40, except the invalid column, which
            // uses a literal 40. Heights are added in the same column order as names and widths.
            arrHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));

            arrHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            // This repeats the invalid-column test used for names and widths, so the heights list
            // stays the same length as the other two.
            if (iInValidCP > 0 && iRequiredCP != 0 && !bCPIsOptional)
            {
                //Invalid CP
                arrHeight.Add(40);
            }
            arrHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));

            arrHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            // The method always returns 0. The result is returned only through the three lists,
            // which are only appended to and never cleared.
            return 0;
        }
        /// <summary>
        /// Appends the header description for an optional-points table in the same parallel-list
        /// layout and column order as CreateRequiredTableColumnInfor. The type column width and the
        /// invalid-column test differ. The lists must stay equal in length for CreateTableColumn.
        /// </summary>
        static int CreateOptionalTableColumnInfor(bool bCPIsOptional, int iRequiredCP, int iInValidCP, ref List<string> arrColumName, ref List<int> arrWidth, ref List<int> arrHeight, ComponentWizard cmpWizard, bool hasElecLicense)
        {
            arrColumName.Add(RTCSResource.LoadResource("RTCW_GridPointsTable_ColName1"));
            //Button editor
            arrColumName.Add("");
            // This test is the reverse of the required-table version: the invalid-point column is
            // added here only when bCPIsOptional is true. So, with invalid points and a non-zero
            // iRequiredCP, that column goes into exactly one of the two tables.
            if (iInValidCP > 0 && iRequiredCP != 0 && bCPIsOptional)
            {
                //Invalid CP
                arrColumName.Add("");
            }
            //type
            arrColumName.Add(RTCSResource.LoadResource("RTCW_GridPointsTable_ColName2"));         

            //points
            arrColumName.Add(RTCSResource.LoadResource("RTCW_GridPointsTable_ColName3"));

            // The widths here are e_ColumnWidth85, then the enum e_ColumnWidth90 for the button
            // column where the required table uses a literal 90, then 23 for the optional invalid
            // column.
            arrWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85));
            //Button editor
            arrWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth90));
            if (iInValidCP > 0 && iRequiredCP != 0 && bCPIsOptional)
            {
                //Invalid CP
                arrWidth.Add(23);
            }
            //type
            if (hasElecLicense && cmpWizard.RouteType == "ElectricalRouting")
            {
                // For the electrical case, the optional table's type column uses e_ColumnWidth200,
                // narrower than the e_ColumnWidth250 used by the required table. Other cases use
                // e_ColumnWidth150 in both tables.
                arrWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth200));
            }
            else
            {
                arrWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth150));
            }

            //points
            arrWidth.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth150));

            // The heights mirror the required table: enum heights for the named and button
            // columns, a literal 40 for the invalid column when present, then enum heights for
            // type and points.
            arrHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            arrHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            if (iInValidCP > 0 && iRequiredCP != 0 && bCPIsOptional)
            {
                //Invalid CP
                arrHeight.Add(40);
            }
            arrHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            arrHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));

            // As with the required variant, this always returns 0 and delivers its result only
            // through the appended lists.
            return 0;
        }
        /// <summary>
        /// Builds and registers the single points table used when the component accepts any number
        /// of points. The steps run in a fixed order: count points, describe columns, create the
        /// table, add rows top to bottom, set one height per row, and insert the table into the
        /// wizard. The method returns -1 only when column creation yields null. In every other case
        /// it returns 0, even if gridPointsTable comes back null and nothing is inserted.
        /// </summary>
        static int CreateAnyNumberPoints(string strCurPageName, MelmeTia.Utility.CommonCommand btnAddCPExecute, MelmeTia.Utility.CommonCommand btnAddRPExecute, MelmeTia.Utility.CommonCommand btnEditCPExecute, MelmeTia.Utility.CommonCommand btnEditRPExecute, MelmeTia.Utility.ComCommandWithPara delCPCmd, MelmeTia.Utility.ComCommandWithPara delRPCmd, ComponentWizard cmpWizard, bool hasElecLicense)
        {
            // The three type strings are read once and reused for the CP and RP optional checks
            // below.
            string routeType = cmpWizard.RouteType;
            string componentType = cmpWizard.ComponentType;
            string subCType = cmpWizard.SubComponentType;


            //Get exist point numbers from the current component
            int iExistConnector = 0;
            int iExistRP = 0;
            // Both existing counts come back through out parameters and start at zero before the
            // call. They decide whether the CP and RP existing-points rows are created.
            GetPointNumberInComponent(out iExistConnector, out iExistRP, cmpWizard);
            //Calculate the invalid points number           
            int iOptionalCP = 0;
            int iInValidCP = 0;
            // Only iInValidCP is used after this call. It controls the invalid-point column test,
            // the placeholder cells and the two invalid-point rows. iOptionalCP is not read again
            // in this method.
            SeparateInValidCPointFromRouteType(cmpWizard, out iOptionalCP, out iInValidCP);

            // bCPIsOptional feeds the column test in CreateRequiredTableColumnInfor. bRPIsOptional
            // is computed here and not read again in this method.
            bool bCPIsOptional = IsCPointOptional(routeType, componentType, subCType);
            bool bRPIsOptional = IsRPointOptional(routeType, componentType, subCType);
                        
            //Connector----start
            List<string> arrColumName = new List<string>();
            List<int> arrWidth = new List<int>();
            List<int> arrHeight = new List<int>();
            // A fixed iRequiredCP of 1 is passed, so the invalid-point column appears exactly when
            // iInValidCP > 0 and CP points are not optional. The row generators below add their
            // placeholder cells on iInValidCP > 0 alone.
            CreateRequiredTableColumnInfor(bCPIsOptional, 1, iInValidCP, ref arrColumName, ref arrWidth, ref arrHeight, cmpWizard, hasElecLicense);

            c_GridTableHandle strGridTableHandleRequired = new c_GridTableHandle();
            // The handle creates column objects from the three parallel lists. The same handle is
            // then used for every style, cell and row of this table.
            List<c_GridColumnName> arrevalueNameRequired = strGridTableHandleRequired.CreateTableColumn(arrColumName, arrWidth, arrHeight);
            // A null column list stops the method before any table exists, with -1 as the only
            // failure result.
            if (arrevalueNameRequired == null)
            {
                return -1;
            }
            
            // The row index starts at 0 and is passed by ref first to CreateGridTable and then to
            // every row generator. Whatever CreateGridTable leaves in it becomes the first data
            // row's index.
            c_GridDataTable gridPointsTable = null;
            int iRequiredTableRowIndex = 0;
            string strTitle = RTCSResource.LoadResource("RTCW_GridTableTitle_RequriedPoints");
            // The table is created with the title loaded for RTCW_GridTableTitle_RequriedPoints,
            // and the new c_GridDataTable is returned through gridPointsTable. The last argument
            // is false.
            CreateGridTable(strCurPageName, strTitle, null, strGridTableHandleRequired, arrevalueNameRequired, ref iRequiredTableRowIndex, out gridPointsTable, false);
            // The invalid-point row is written first, ahead of the CP and RP rows, and only when
            // there is at least one invalid point.
            if (iInValidCP>0)
            {
                GenerateInValidCPointRow(cmpWizard, iInValidCP, strGridTableHandleRequired, btnEditCPExecute, delCPCmd, gridPointsTable, ref iRequiredTableRowIndex);
            }            
            // Next come the CP rows, with a required count of 0. The delete, add and edit commands
            // are passed in that order, which is different from the RP call below.
            GenerateAnyNumberCPointRows(cmpWizard, 0, iExistConnector, iInValidCP, strGridTableHandleRequired, delCPCmd, btnAddCPExecute, btnEditCPExecute, gridPointsTable, ref iRequiredTableRowIndex);
            // The RP rows come after the CP rows, also with a required count of 0. Under the zero
            // rule in GenerateAnyNumberRPointRows this always adds the RP add row, plus an
            // existing-points row when iExistRP > 0.
            GenerateAnyNumberRPointRows(cmpWizard, 0, iExistRP, iInValidCP, strGridTableHandleRequired, btnAddRPExecute, btnEditRPExecute, delRPCmd, gridPointsTable, ref iRequiredTableRowIndex);

            // The invalid-point message row is appended last, so it sits below every point row.
            if (iInValidCP > 0)
            {
                GenerateInValidCPInforRow(cmpWizard, strGridTableHandleRequired, gridPointsTable, ref iRequiredTableRowIndex);
            }
            // The null check guards both the row-height step and the insertion. Without a table
            // nothing is registered with the wizard, and the method still reaches return 0.
            if (gridPointsTable != null)
            {
                List<int> arrRowHeight = new List<int>();
                // Heights are built from the table's final row count, so this must run after every
                // generator has finished. Each row, including the message row, gets
                // e_ColumnHeight40. For example, 4 rows give 4 entries.
                int iLen = gridPointsTable.GetRowCount();
                for (int i = 0; i < iLen; i++)
                {
                    arrRowHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
                }
                // SetRowHeight receives one entry per row, in row order, matching the count read
                // from the table just before.
                gridPointsTable.SetRowHeight(arrRowHeight);

                // Only the finished, fully sized table is handed to the wizard. Rows added after
                // this call would have no height entry from this method.
                cmpWizard.InsertOneGridDataTable(gridPointsTable);
            }
            //Connector----end

            return 0;
        }
    }
}
