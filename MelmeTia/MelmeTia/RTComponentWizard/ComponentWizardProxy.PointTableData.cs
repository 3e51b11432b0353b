/*
 * Builds the grid rows for a wizard page's point tables: a row for a data-table column that does
 * not exist yet, the connection-point table and the routing-point table. Each method creates
 * styled items through the c_GridTableHandle factory methods, groups them into a c_GridRowData and
 * inserts it into the c_GridDataTable. Every method takes the row counter by ref and advances it
 * for each row it adds, so calls made one after another stack their rows. Edit and delete icons
 * carry commands that call back into the Step03FunctionalityPointsModel page with the point's
 * name. All three methods always return 0.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Collections.Generic;
using MelmeTia.Utility;
using MelmeTia.Resources;
using System.Windows.Controls;
using MelmeTia.RTComponentWizard.StepsModel;

namespace MelmeTia.RTComponentWizard
{
    public partial class ComponentWizardProxy
    {
        /// <summary>
        /// Appends one row for a column that does not exist yet: a button running columnCommand, a
        /// text box holding oneUnExistColumn, and a text block with the localized column header.
        /// bAddColumn chooses whether the tips read "Add_Column" or "Delete_Column". All three
        /// items are placed in column 0 of the current row. optArgIsDTPresent is passed only to the
        /// button item, and the other two items always get true. The row counter goes up by exactly
        /// one.
        /// </summary>
        private static int GenerateUnExistDTColumnRow(c_GridTableHandle tableHandle, Brush brushFont, string oneUnExistColumn, 
                                                       c_GridDataTable gridGeometryTable, ref int iRequiredTableRowIndex, CommandWithName columnCommand, 
                                                       bool bAddColumn, bool optArgIsDTPresent = true)
        {
            List<c_GridItemData> dataItemList = new List<c_GridItemData>();
            // The button cell uses the button width and height constants, with white and the
            // caller's brushFont as its two brushes.
            c_GridItemStyle optionDataItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                                                      Brushes.White, brushFont, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
            // The button caption is the command's DisplayName, and a click runs its CommandExecute
            // delegate.
            c_GridItemData oneDataTableValueButton = tableHandle.CreateGridItemData(e_GridItemType.e_Botton, columnCommand.DisplayName, iRequiredTableRowIndex, 0,
                                                        columnCommand.CommandExecute, optionDataItemStyle, optArgIsDTPresent);
            // The same bAddColumn choice is made again below for the text box, so the button and
            // the text box always show the same add or delete tip.
            if (bAddColumn)
            {
                string strAddColumn = RTCSResource.LoadResource("Add_Column");
                oneDataTableValueButton.ItemToolTip = strAddColumn;
            }
            else
            {
                string strDeleteColumn = RTCSResource.LoadResource("Delete_Column");
                oneDataTableValueButton.ItemToolTip = strDeleteColumn;
            }
            dataItemList.Add(oneDataTableValueButton);
            // A fresh style object is created for each item, so a later change to one cell's style
            // does not reach the others.
            optionDataItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                                                      Brushes.White, brushFont, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
            // The text box has no command and shows the missing column name, so the user can see
            // which column the row refers to.
            oneDataTableValueButton = tableHandle.CreateGridItemData(e_GridItemType.e_TextBox, oneUnExistColumn, iRequiredTableRowIndex, 0,
                                                                        null, optionDataItemStyle, true);
            if (bAddColumn)
            {
                string strAddColumn = RTCSResource.LoadResource("Add_Column");
                // The text box sets ItemTextBlockTip rather than ItemToolTip, which the button
                // uses.
                oneDataTableValueButton.ItemTextBlockTip = strAddColumn;
            }
            else
            {
                string strDeleteColumn = RTCSResource.LoadResource("Delete_Column");
                oneDataTableValueButton.ItemTextBlockTip = strDeleteColumn;
            }
            dataItemList.Add(oneDataTableValueButton);
            optionDataItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                                                      Brushes.White, brushFont, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
            // The third cell is a plain text block with the localized "Column_Header" text and no
            // command.
            string strColumnHeader = RTCSResource.LoadResource("Column_Header");
            oneDataTableValueButton = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strColumnHeader, iRequiredTableRowIndex, 0,
                                                                        null, optionDataItemStyle, true);
            dataItemList.Add(oneDataTableValueButton);
            // The row is keyed by the index as it was before this call, and the index is advanced
            // only after the insert.
            c_GridRowData oneEditButtonColumn = tableHandle.CreateGridRowData(iRequiredTableRowIndex, dataItemList);
            gridGeometryTable.InsertOneRowData(oneEditButtonColumn);
            // Because the counter is passed by ref, the caller's next row goes directly below this
            // one.
            iRequiredTableRowIndex = iRequiredTableRowIndex + 1;
            return 0;
        }
        /// <summary>
        /// Fills the connection-point section: one row per existing point with edit and delete
        /// icons, then one status row, then blank filler rows that depend on how many points exist.
        /// The status row reads "N required" when iNeedAddCPointNum &gt; 0 and shows the optional
        /// text otherwise. When iInvalidCp &gt; 0, an empty 40-wide text block is placed ahead of
        /// the status text and that text gets no left margin. Example with no existing points and
        /// iTableRowIndex starting at 0: no point rows, the status row at 0 and two blank rows at 1
        /// and 2, leaving the index at 3.
        /// </summary>
        private static int CreateCPointsTabledata(ComponentWizard cmpWizard, int iRequiredCpoints, int iExistCp, int iInvalidCp, c_GridTableHandle tbHandle, 
                                                          c_GridDataTable gridTb, ref int iTableRowIndex, bool hasElecLicense, Step03FunctionalityPointsModel currPage
                                                          , int iNeedAddCPointNum)
        {
            // The point list is read once, and its Count later decides how many filler rows are
            // added.
            List<SwConnectionPoint> swExistCP = cmpWizard.SwExistCPoints.GetAllExistCPoint();

            List<c_GridItemData> newGridItemList = new List<c_GridItemData>();
            ComCommandWithPara rpDeleteCommand = null;
            ComCommandWithPara rpEditCommand = null;
            c_GridItemStyle optionDataItemStyle;
            c_GridItemData tableDataGridItem;
            c_GridRowData newGridRowData;
            // itemMargin is overwritten before each use, so this starting value only matters if no
            // branch sets it.
            Thickness itemMargin = new Thickness(0, 0, 0, 0);
            //The existed connection point tables
            if (iExistCp - iInvalidCp > 0)
            {
                // The loop is entered only when iExistCp - iInvalidCp is positive, but it then
                // walks the whole swExistCP list rather than that difference.
                for (int i = 0; i < swExistCP.Count; i++)
                {
                    newGridItemList = new List<c_GridItemData>();
                    // pointName is declared inside the loop, so each lambda below captures the
                    // name from its own iteration rather than the last one.
                    string pointName = swExistCP[i].strCPName;
                    // The name cell is 85 wide and 40 high, with black text and a 5-unit left
                    // margin.
                    optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40),
                                                                 Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                    itemMargin = new Thickness(5, 0, 0, 0);
                    optionDataItemStyle.ItemMargin = itemMargin;
                    tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_TextBlock, pointName, iTableRowIndex, 0, null, optionDataItemStyle, true);
                    newGridItemList.Add(tableDataGridItem);

                    string strEditCPointTooltip = RTCSResource.LoadResource("RTCW_EDIT_CPOINT_TOOLTIP");
                    optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth40), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                                                                 Brushes.White, Brushes.Green, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                    // The edit command ignores its parameter and asks the page to edit the
                    // connection point named in this row.
                    rpEditCommand = new ComCommandWithPara((s) =>
                    {
                        currPage.EditConnectionPointForRouting(pointName);
                    });
                    // The edit and delete icons are both placed in column 1 of the same row, and
                    // only the name is in column 0.
                    tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_Icon, "",
                                                                 iTableRowIndex, 1, rpEditCommand, optionDataItemStyle, true);
                    // Each cell gets its own Image instance, while the bitmap source is shared
                    // from the wizard's enabled edit image.
                    tableDataGridItem.ReferenceElement = new Image();
                    ((Image)tableDataGridItem.ReferenceElement).Source = cmpWizard.EditEnableImage.Source;
                    tableDataGridItem.ItemToolTip = strEditCPointTooltip;
                    newGridItemList.Add(tableDataGridItem);

                    string strDeleteCPointTooltip = RTCSResource.LoadResource("RTCW_DELETE_CPOINT_TOOLTIP");
                    // The delete icon style differs from the edit icon style by a yellow brush and
                    // by true in the seventh argument.
                    optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth40), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                                                                 Brushes.White, Brushes.Yellow, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), true, false);
                    // Clicking delete asks the page to remove the connection point with this name,
                    // tagged with the e_CPoint geometry type.
                    rpDeleteCommand = new ComCommandWithPara((s) =>
                    {
                        currPage.DeletePoints(e_WizardGeometryType.e_CPoint, pointName);
                    });
                    tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_Icon, "",
                                                                 iTableRowIndex, 1, rpDeleteCommand, optionDataItemStyle, true);
                    tableDataGridItem.ReferenceElement = new Image();
                    ((Image)tableDataGridItem.ReferenceElement).Source = cmpWizard.DeleteEnableImage.Source;
                    tableDataGridItem.ItemToolTip = strDeleteCPointTooltip;
                    newGridItemList.Add(tableDataGridItem);

                    // One row holds the name, edit and delete cells. Then the index advances, so
                    // two existing points use two consecutive row indices.
                    newGridRowData = tbHandle.CreateGridRowData(iTableRowIndex, newGridItemList);
                    gridTb.InsertOneRowData(newGridRowData);
                    iTableRowIndex = iTableRowIndex + 1;
                }
            }


            //Create Required Points Table
            if (iNeedAddCPointNum > 0)
            {
                // The same newGridItemList is kept for the spacer and the status cells below, so
                // the status row for this index is built from a list that starts with the spacer
                // item.
                newGridItemList = new List<c_GridItemData>();
                // An invalid point inserts an empty spacer cell at the current index without
                // advancing it, so the status text that follows shares that row index.
                if (iInvalidCp > 0)
                {
                    optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth40), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40),
                                                Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                    tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_TextBlock, "", iTableRowIndex, 0, null, optionDataItemStyle, true);
                    newGridItemList.Add(tableDataGridItem);
                    newGridRowData = tbHandle.CreateGridRowData(iTableRowIndex, newGridItemList);
                    gridTb.InsertOneRowData(newGridRowData);
                }
                // The count is placed in front of the localized word, so with iNeedAddCPointNum =
                // 2 the cell reads "2 " followed by the "RTCW_PointsColumn_Required" text.
                string strRequireCPointText = iNeedAddCPointNum.ToString() + " " + RTCSResource.LoadResource("RTCW_PointsColumn_Required");
                // The required text is drawn with a red brush, and true is passed in the fifth
                // argument, which the optional row below passes as false.
                optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40),
                                            Brushes.White, Brushes.Red, true, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                // When a spacer cell is present the status text drops its 5-unit margin, and the
                // spacer provides the offset instead.
                if (iInvalidCp > 0)
                {
                    itemMargin = new Thickness(0, 0, 0, 0);
                }
                else
                {
                    itemMargin = new Thickness(5, 0, 0, 0);
                }
                optionDataItemStyle.ItemMargin = itemMargin;
                tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strRequireCPointText, iTableRowIndex, 0, null, optionDataItemStyle, true);
                newGridItemList.Add(tableDataGridItem);

                // The status row shows edit and delete icons with null commands and the disabled
                // images, so there is nothing to click until the points exist.
                optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth40), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                                                                Brushes.White, Brushes.Green, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_Icon, "",
                                                            iTableRowIndex, 1, null, optionDataItemStyle, true);
                tableDataGridItem.ReferenceElement = new Image();
                ((Image)tableDataGridItem.ReferenceElement).Source = cmpWizard.EditDisableImage.Source;
                newGridItemList.Add(tableDataGridItem);

                optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth40), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                                                                Brushes.White, Brushes.Yellow, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), true, false);
                tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_Icon, "",
                                                                iTableRowIndex, 1, null, optionDataItemStyle, true);
                tableDataGridItem.ReferenceElement = new Image();
                ((Image)tableDataGridItem.ReferenceElement).Source = cmpWizard.DeleteDisableImage.Source;
                newGridItemList.Add(tableDataGridItem);

                // The status row is inserted at the same index as any spacer inserted above, and
                // the counter then moves past both.
                newGridRowData = tbHandle.CreateGridRowData(iTableRowIndex, newGridItemList);
                gridTb.InsertOneRowData(newGridRowData);
                iTableRowIndex = iTableRowIndex + 1;
            }
            else
            {
                // Here no more connection points are needed, so the row shows the optional text
                // instead of a count.
                newGridItemList = new List<c_GridItemData>();
                if (iInvalidCp > 0)
                {
                    optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth40), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40),
                                                Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                    tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_TextBlock, "", iTableRowIndex, 0, null, optionDataItemStyle, true);
                    newGridItemList.Add(tableDataGridItem);
                    newGridRowData = tbHandle.CreateGridRowData(iTableRowIndex, newGridItemList);
                    gridTb.InsertOneRowData(newGridRowData);
                }
                string strCpointOptional = RTCSResource.LoadResource("RTCW_CPointTable_Optional_Text");
                // The optional text uses a blue brush, has true in the last argument, and has no
                // icons after it.
                optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40),
                                                Brushes.White, Brushes.Blue, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, true);
                // Without a spacer this row uses a 3-unit left margin rather than the 5 used by
                // the required row.
                if (iInvalidCp > 0)
                {
                    itemMargin = new Thickness(0, 0, 0, 0);
                }
                else
                {
                    itemMargin = new Thickness(3, 0, 0, 0);
                }
                optionDataItemStyle.ItemMargin = itemMargin;
                tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strCpointOptional, iTableRowIndex, 0, null, optionDataItemStyle, true);
                newGridItemList.Add(tableDataGridItem);
                newGridRowData = tbHandle.CreateGridRowData(iTableRowIndex, newGridItemList);
                gridTb.InsertOneRowData(newGridRowData);
                iTableRowIndex = iTableRowIndex + 1;
            }

            // With no existing connection points, two empty text-block rows are added after the
            // status row, and the index advances by two.
            if (swExistCP.Count == 0)
            {
                newGridItemList = new List<c_GridItemData>();
                optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40),
                                                Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_TextBlock, "", iTableRowIndex, 0, null, optionDataItemStyle, true);
                newGridItemList.Add(tableDataGridItem);
                newGridRowData = tbHandle.CreateGridRowData(iTableRowIndex, newGridItemList);
                gridTb.InsertOneRowData(newGridRowData);
                iTableRowIndex = iTableRowIndex + 1;

                newGridItemList = new List<c_GridItemData>();
                optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40),
                                                Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_TextBlock, "", iTableRowIndex, 0, null, optionDataItemStyle, true);
                newGridItemList.Add(tableDataGridItem);
                newGridRowData = tbHandle.CreateGridRowData(iTableRowIndex, newGridItemList);
                gridTb.InsertOneRowData(newGridRowData);
                iTableRowIndex = iTableRowIndex + 1;
            }
            // Example: with one point shown and nothing required, the point row, the optional row
            // and these two blanks advance the index by 4.
            if (swExistCP.Count == 1 && iNeedAddCPointNum == 0)//The final one row require be left for other uses; like the Table of table add or delete.
            {
                newGridItemList = new List<c_GridItemData>();
                optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40),
                                                Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_TextBlock, "", iTableRowIndex, 0, null, optionDataItemStyle, true);
                newGridItemList.Add(tableDataGridItem);
                newGridRowData = tbHandle.CreateGridRowData(iTableRowIndex, newGridItemList);
                gridTb.InsertOneRowData(newGridRowData);
                iTableRowIndex = iTableRowIndex + 1;

                newGridItemList = new List<c_GridItemData>();
                optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40),
                                                Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_TextBlock, "", iTableRowIndex, 0, null, optionDataItemStyle, true);
                newGridItemList.Add(tableDataGridItem);
                newGridRowData = tbHandle.CreateGridRowData(iTableRowIndex, newGridItemList);
                gridTb.InsertOneRowData(newGridRowData);
                iTableRowIndex = iTableRowIndex + 1;
            }
            // With one existing point and more still required, a single blank row is enough, and
            // the index advances by 3 in total.
            if (swExistCP.Count == 1 && iNeedAddCPointNum > 0)//The final one row require be left for other uses; like the Table of table add or delete.
            {
                newGridItemList = new List<c_GridItemData>();
                optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40),
                                                Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_TextBlock, "", iTableRowIndex, 0, null, optionDataItemStyle, true);
                newGridItemList.Add(tableDataGridItem);
                newGridRowData = tbHandle.CreateGridRowData(iTableRowIndex, newGridItemList);
                gridTb.InsertOneRowData(newGridRowData);
                iTableRowIndex = iTableRowIndex + 1;
            }
            // The method returns 0 on every path, and the caller gets the new position only
            // through iTableRowIndex.
            return 0;
        }

        /// <summary>
        /// Fills the routing-point section in the same shape as the connection-point section: one
        /// row per existing point, then a required or optional status row, then one blank row when
        /// points are needed and none exist. Unlike that section, a spacer for iInvalidCP &gt; 0 is
        /// added as the first cell of each row rather than as its own insert, and it is 30 wide.
        /// Existing points are taken as plain name strings.
        /// </summary>
        private static int CreateRPointsTabledata(ComponentWizard cmpWizard, int iRequiredRpoints, int iExistRp, int iInvalidCP, c_GridTableHandle tbHandle, 
                                                          c_GridDataTable gridTb, ref int iTableRowIndex,  Step03FunctionalityPointsModel currPage, bool IsRPoptional)
        {
            List<c_GridItemData> newGridItemList;
            c_GridItemStyle optionDataItemStyle;
            c_GridItemData tableDataGridItem;
            c_GridRowData newGridRowData;

            ComCommandWithPara rpDeleteCommand = null;

            //Existed points Table
            List<string> swExistRP = cmpWizard.SwExistRPoints.GetAllExistRPoint();
            // iNeedNewAddRP is the shortfall between the required count and the existing count,
            // never below zero.
            int iNeedNewAddRP = 0;
            Thickness itemMargin = new Thickness(0, 0, 0, 0);
            // A negative iRequiredRpoints is treated by its absolute value. For example, -3 with
            // iExistRp = 1 gives 3 - 1 = 2, and 2 with iExistRp = 5 gives 0.
            if (iRequiredRpoints < 0)
            {
                iNeedNewAddRP = ((-iRequiredRpoints - iExistRp) > 0) ? (-iRequiredRpoints - iExistRp) : 0;
            }
            else
            {
                iNeedNewAddRP = ((iRequiredRpoints - iExistRp) > 0) ? (iRequiredRpoints - iExistRp) : 0;
            }

            // The loop is entered only when iExistRp is positive, and then it walks every name in
            // swExistRP.
            if (iExistRp > 0)
            {
                for (int i = 0; i < swExistRP.Count; i++)
                {
                    newGridItemList = new List<c_GridItemData>();
                    // When a connection point is invalid, each row starts with an empty 30-wide
                    // cell, which moves every routing-point row over by one cell.
                    if (iInvalidCP > 0)
                    {
                        optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth30), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40),
                                                    Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                        tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_TextBlock, "", iTableRowIndex, 0, null, optionDataItemStyle, true);
                        newGridItemList.Add(tableDataGridItem);
                    }
                    // pointName is a loop-local copy, so the edit and delete lambdas in each row
                    // act on that row's point.
                    string pointName = swExistRP[i];
                    optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40),
                                                                 Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                    // The delete command is built before the name cell but is attached only to the
                    // delete icon further down.
                    rpDeleteCommand = new ComCommandWithPara((s) =>
                    {
                        currPage.DeletePoints(e_WizardGeometryType.e_RPoint, pointName);
                    });
                    // With no invalid points the name gets a 5-unit left margin. Otherwise
                    // itemMargin keeps its starting value of 0 and the spacer cell provides the
                    // offset.
                    if (iInvalidCP == 0)
                    {
                        itemMargin = new Thickness(5, 0, 0, 0);
                    }
                    optionDataItemStyle.ItemMargin = itemMargin;
                    tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_TextBlock, pointName, iTableRowIndex, 0, null, optionDataItemStyle, true);
                    newGridItemList.Add(tableDataGridItem);

                    // The edit and delete icons here are 25 high, against 30 in the
                    // connection-point table.
                    string strEditCPointTooltip = RTCSResource.LoadResource("RTCW_EDIT_RPOINT_TOOLTIP");
                    optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth40), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight25),
                                                                 Brushes.White, Brushes.Green, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                    // The edit command asks the page to edit the routing point with this row's
                    // name.
                    ComCommandWithPara rpEditCommand = new ComCommandWithPara((s) =>
                    {
                        currPage.EditRoutePointForRouting(pointName);
                    });
                    tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_Icon, "",
                                                                 iTableRowIndex, 1, rpEditCommand, optionDataItemStyle, true);
                    tableDataGridItem.ReferenceElement = new Image();
                    ((Image)tableDataGridItem.ReferenceElement).Source = cmpWizard.EditEnableImage.Source;
                    tableDataGridItem.ItemToolTip = strEditCPointTooltip;
                    newGridItemList.Add(tableDataGridItem);

                    string strDeleteCPointTooltip = RTCSResource.LoadResource("RTCW_DELETE_RPOINT_TOOLTIP");
                    optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth40), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight25),
                                                                 Brushes.White, Brushes.Yellow, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), true, false);
                    // Clicking delete asks the page to remove this point with the e_RPoint
                    // geometry type.
                    tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_Icon, "",
                                                                 iTableRowIndex, 1, rpDeleteCommand, optionDataItemStyle, true);
                    tableDataGridItem.ReferenceElement = new Image();
                    ((Image)tableDataGridItem.ReferenceElement).Source = cmpWizard.DeleteEnableImage.Source;
                    tableDataGridItem.ItemToolTip = strDeleteCPointTooltip;
                    newGridItemList.Add(tableDataGridItem);

                    // Each existing routing point takes one row, and the counter advances once per
                    // name.
                    newGridRowData = tbHandle.CreateGridRowData(iTableRowIndex, newGridItemList);
                    gridTb.InsertOneRowData(newGridRowData);
                    iTableRowIndex = iTableRowIndex + 1;
                }
            }
            //New Add Required Points; if iNeedNewAddRP is 0; means no required new added points are needed;
            if (iNeedNewAddRP > 0)
            {
                newGridItemList = new List<c_GridItemData>();
                // The spacer is part of this row's list, so the status cells stay on the same row
                // after it.
                if (iInvalidCP > 0)
                {
                    optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth30), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40),
                                                Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                    tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_TextBlock, "", iTableRowIndex, 0, null, optionDataItemStyle, true);
                    newGridItemList.Add(tableDataGridItem);
                }
                // With iNeedNewAddRP = 2 the cell reads "2 " followed by the localized
                // "RTCW_PointsColumn_Required" text, drawn red.
                string strRequiredNewPoints = iNeedNewAddRP.ToString() + " " + RTCSResource.LoadResource("RTCW_PointsColumn_Required");
                optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40),
                                            Brushes.White, Brushes.Red, true, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                if (iInvalidCP == 0)
                {
                    itemMargin = new Thickness(5, 0, 0, 0);
                }
                optionDataItemStyle.ItemMargin = itemMargin;
                tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strRequiredNewPoints, iTableRowIndex, 0, null, optionDataItemStyle, true);
                newGridItemList.Add(tableDataGridItem);

                // The disabled edit icon here is 30 wide, while the disabled delete icon next to
                // it is 40 wide.
                optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth30), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight25),
                                                                Brushes.White, Brushes.Green, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_Icon, "",
                                                            iTableRowIndex, 1, null, optionDataItemStyle, true);
                tableDataGridItem.ReferenceElement = new Image();
                ((Image)tableDataGridItem.ReferenceElement).Source = cmpWizard.EditDisableImage.Source;

                newGridItemList.Add(tableDataGridItem);

                optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth40), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight25),
                                                                Brushes.White, Brushes.Yellow, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), true, false);
                tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_Icon, "",
                                                                iTableRowIndex, 1, null, optionDataItemStyle, true);
                tableDataGridItem.ReferenceElement = new Image();
                ((Image)tableDataGridItem.ReferenceElement).Source = cmpWizard.DeleteDisableImage.Source;
                newGridItemList.Add(tableDataGridItem);

                // The status row takes a single index whether or not a spacer cell leads it.
                newGridRowData = tbHandle.CreateGridRowData(iTableRowIndex, newGridItemList);
                gridTb.InsertOneRowData(newGridRowData);
                iTableRowIndex = iTableRowIndex + 1;
            }
            else
            {
                newGridItemList = new List<c_GridItemData>();
                if (iInvalidCP > 0)
                {
                    optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth30), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40),
                                                Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                    tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_TextBlock, "", iTableRowIndex, 0, null, optionDataItemStyle, true);
                    newGridItemList.Add(tableDataGridItem);
                }
                // The optional row uses the "RTCW_CPointTable_Optional_Text" key, which is the
                // same text key the connection-point table uses.
                string strRpointOptional = RTCSResource.LoadResource("RTCW_CPointTable_Optional_Text");
                optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40),
                                                Brushes.White, Brushes.Blue, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, true);
                // The margin rule matches the rows above: 5 units without a spacer, otherwise the
                // starting 0.
                if (iInvalidCP == 0)
                {
                    itemMargin = new Thickness(5, 0, 0, 0);
                }
                optionDataItemStyle.ItemMargin = itemMargin;
                tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strRpointOptional, iTableRowIndex, 0, null, optionDataItemStyle, true);
                newGridItemList.Add(tableDataGridItem);
                newGridRowData = tbHandle.CreateGridRowData(iTableRowIndex, newGridItemList);
                gridTb.InsertOneRowData(newGridRowData);
                iTableRowIndex = iTableRowIndex + 1;
            }

            // One blank row follows only when points are required and none exist yet. Example:
            // required 2 and none existing, starting at index 0, ends at index 2.
            if (iNeedNewAddRP > 0 && swExistRP.Count==0)
            {
                newGridItemList = new List<c_GridItemData>();
                optionDataItemStyle = tbHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40),
                                                Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                tableDataGridItem = tbHandle.CreateGridItemData(e_GridItemType.e_TextBlock, "", iTableRowIndex, 0, null, optionDataItemStyle, true);
                newGridItemList.Add(tableDataGridItem);
                newGridRowData = tbHandle.CreateGridRowData(iTableRowIndex, newGridItemList);
                gridTb.InsertOneRowData(newGridRowData);
                iTableRowIndex = iTableRowIndex + 1;
            }
            // The result is always 0, and the updated row position reaches the caller only through
            // iTableRowIndex.
            return 0;
        }
    }
}
