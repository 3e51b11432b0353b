/*
 * Builds the mate-reference grid tables that the component wizard shows for the current page. Both
 * entry points clear the wizard's tables, ask GenerateRequiredMateRef for the required mate
 * references and stop with 0 when there are none. They then refill SWExistMateReference, build
 * rows through a c_GridTableHandle and hand the finished tables to
 * ComponentWizard.InsertOneGridDataTable. Rows are appended through a running row index that each
 * helper receives by ref and advances. Whether an Electrical license is present, together with the
 * "ElectricalRouting" route type, switches the layout and adds the radio-button header or the
 * face-alignment rows. DefineFaces runs a method of the Electrical add-in through reflection.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Reflection;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

using MelmeTia.Utility;
using MelmeTia.Resources;

namespace MelmeTia.RTComponentWizard
{
    /// <summary>
    /// conjuncted with right panel
    /// </summary>
    public partial class ComponentWizardProxy
    {
        /// <summary>
        /// Builds up to two tables: a header table holding either the mode radio buttons or a blank
        /// column, followed by the Add button, and a second table listing existing mate references.
        /// Returns 0 when there are no required references or when it finishes normally. Returns -1
        /// when the second table's columns cannot be created; in that case the header table has
        /// already been built but is never inserted.
        /// </summary>
        public static int CheckMateRefNew(MelmeTia.RTComponentWizard.StepsModel.WizardPageStepModelBase currPage, bool hasElecLicense)
        {
            // Clearing happens before any early return, so a return of 0 or -1 below leaves the
            // panel with no mate tables at all.
            currPage.ComponentWizard.ClearGridDataTable();

            List<SWMateReference> mateReferences;
            // The required references only decide whether anything is shown; the rows of the
            // second table come from the existing references, not from this list.
            GenerateRequiredMateRef(currPage, out mateReferences);

            if (mateReferences.Count == 0)
            {
                return 0;
            }

            currPage.ComponentWizard.SWExistMateReference.Clear();
            GetExistMateReferences(currPage.ComponentWizard);

            // Tables are collected in display order: the header/Add table first, then the
            // existing-mate table.
            List<c_GridDataTable> GridTempLists = new List<c_GridDataTable>();

            // Running row number for the table being filled; it is passed by ref to
            // CreateGridTablefirstRow, which may move it forward, and it is reset to 0 before the
            // second table starts.
            int rowIndex = 0;

            c_GridTableHandle handler = new c_GridTableHandle();

            List<c_GridItemData> list;
            c_GridItemStyle selectMateRefstyle;
            c_GridItemData itemData;

            List<string> displayName;
            List<int> iItemWidths, iItemHeights;
            List<c_GridColumnName> columnNameList;
            c_GridRowData gridRowData;

            // Bound to the Add button below, so a click runs the page's AddMateReference.
            CommonCommand command1 = new CommonCommand(currPage.AddMateReference);
            c_GridDataTable table_Electrical;

            //Title
            string gridName = "MateRefTable1";
            // The electrical layout needs both the license and the "ElectricalRouting" route type;
            // any other combination falls to the blank single column (width 125, height 20).
            if (hasElecLicense && currPage.ComponentWizard.RouteType == "ElectricalRouting")
            {
                list = new List<c_GridItemData>();
                selectMateRefstyle = handler.CreateGridItemStyle(
                    Convert.ToInt32(e_GridItemWidth.e_ColumnWidth125), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight70),
                    Brushes.White, Brushes.Blue, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

                // A single radio-button cell in column 0. Its labels and tooltips are supplied
                // next as two parallel lists, where tooltip i belongs to label i, so both lists
                // must keep four entries in the same order.
                itemData = handler.CreateGridItemData(e_GridItemType.e_RadioButton, "", rowIndex, 0, null, selectMateRefstyle, true);
                List<string> radioBtnName = new List<string>();
                if (itemData.RadioBtnNameContent != null)
                {
                    itemData.RadioBtnNameContent.Clear();
                }
                radioBtnName.Add(RTCSResource.RLM_IDS_SW_MATE_REF);// "SOLIDWORKS";
                radioBtnName.Add(RTCSResource.RLM_IDS_SWE_MATE_REF_TREWRAIL35);// "TREWRAIL-35";
                radioBtnName.Add(RTCSResource.RLM_IDS_SWE_MATE_REF_TREWBACK);// "TREWBACK";
                radioBtnName.Add(RTCSResource.RLM_IDS_SWE_MATE_REF_TREWDOOR);// "TREWDOOR";
                itemData.RadioBtnNameContent = radioBtnName;

                List<string> radioBtnToolTip = new List<string>();
                if(itemData.RadioBtnToolTipContent != null)
                {
                    itemData.RadioBtnToolTipContent.Clear();
                }
                radioBtnToolTip.Add(RTCSResource.RLM_IDS_SW_MATE_REF_TOOLTIP);// "Mate references mode is supplied by SOLIDWORKS Electrical";
                radioBtnToolTip.Add(RTCSResource.RLM_IDS_SWE_MATE_REF_TREWRAIL35_TOOLTIP);// "Mate references mode is supplied by SOLIDWORKS Electrical TREWRAIL-35";
                radioBtnToolTip.Add(RTCSResource.RLM_IDS_SWE_MATE_REF_TREWBACK_TOOLTIP);// "Mate references mode is supplied by SOLIDWORKS Electrical TREWBACK";
                radioBtnToolTip.Add(RTCSResource.RLM_IDS_SWE_MATE_REF_TREWDOOR_TOOLTIP);// "Mate references mode is supplied by SOLIDWORKS Electrical TREWDOOR";
                itemData.RadioBtnToolTipContent = radioBtnToolTip;

                list.Add(itemData);

                // The column list is derived from the item list itself, so the table's first
                // column carries the radio-button cell.
                columnNameList = handler.CreateTableColumnForItems(list);
            }
            else
            {
                displayName = new List<string>();
                iItemWidths = new List<int>();
                iItemHeights = new List<int>();
                displayName.Add("");
                iItemWidths.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth125));
                iItemHeights.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight20));
                columnNameList = handler.CreateTableColumn(displayName, iItemWidths, iItemHeights);
            }

            table_Electrical = null;
            // Creates table_Electrical and its first row; because rowIndex is passed by ref, the
            // Add-button row goes after whatever this call wrote.
            CreateGridTablefirstRow(currPage.DisplayName, gridName, handler, columnNameList, ref rowIndex, out table_Electrical, hasElecLicense, currPage.ComponentWizard.RouteType);

            list = new List<c_GridItemData>();
            //add mate button
            string strAddButton = RTCSResource.LoadResource("RTCW_GridTable_AddButton");
            string strAddTooltip = RTCSResource.LoadResource("RTCW_ADD_MATE_REF_TOOLTIP");//"Add new mate references";
            selectMateRefstyle = handler.CreateGridItemStyle(
                        Convert.ToInt32(e_GridItemWidth.e_ColumnWidth125), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight20),
                        Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
            // An e_Botton item in column 0 of the current row, wired to command1.
            itemData = handler.CreateGridItemData(e_GridItemType.e_Botton, strAddButton, rowIndex, 0, command1, selectMateRefstyle, true);
            itemData.ItemToolTip = strAddTooltip;
            list.Add(itemData);

            gridRowData = handler.CreateGridRowData(rowIndex, list);
            // InsertOneRowData appends the row; the increment keeps the next row's number
            // distinct.
            table_Electrical.InsertOneRowData(gridRowData);
            ++rowIndex;

            // Outside the electrical layout, two blank text-block rows (width 150, button height)
            // are appended under the Add button. The header table then holds its first row, the
            // Add row and these two spacer rows.
            if(!hasElecLicense || currPage.ComponentWizard.RouteType != "ElectricalRouting")
            {
                list = new List<c_GridItemData>();
                selectMateRefstyle = handler.CreateGridItemStyle(
                            Convert.ToInt32(e_GridItemWidth.e_ColumnWidth150), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                            Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

                itemData = handler.CreateGridItemData(e_GridItemType.e_TextBlock, "", rowIndex, 0, null, selectMateRefstyle, true);
                list.Add(itemData);
                gridRowData = handler.CreateGridRowData(rowIndex, list);
                table_Electrical.InsertOneRowData(gridRowData);
                ++rowIndex;

                list = new List<c_GridItemData>();

                selectMateRefstyle = handler.CreateGridItemStyle(
                            Convert.ToInt32(e_GridItemWidth.e_ColumnWidth150), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                            Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

                itemData = handler.CreateGridItemData(e_GridItemType.e_TextBlock, "", rowIndex, 0, null, selectMateRefstyle, true);
                list.Add(itemData);
                gridRowData = handler.CreateGridRowData(rowIndex, list);
                table_Electrical.InsertOneRowData(gridRowData);
                ++rowIndex;

                rowIndex = 0;
            }
            // Reset so the second table numbers its rows from 0 whichever branch ran above.
            rowIndex = 0;

            GridTempLists.Add(table_Electrical);

            displayName = new List<string>();
            iItemWidths = new List<int>();
            iItemHeights = new List<int>();
            // Fills the three lists by ref with the second table's column names, widths and
            // heights; a null result from CreateTableColumn ends the method with -1.
            CreateMateRefTableColumnForElectrical(ref displayName, ref iItemWidths, ref iItemHeights);
            columnNameList = handler.CreateTableColumn(displayName, iItemWidths, iItemHeights);
            if (columnNameList == null)
            {
                return -1;
            }

            c_GridDataTable table_SolidWorks = null;
            string tableName = "MateRefTable2";
            // Same first-row routine as the header table, but under the name "MateRefTable2" and
            // with the new column set.
            CreateGridTablefirstRow(currPage.DisplayName, tableName, handler, columnNameList, ref rowIndex, out table_SolidWorks, hasElecLicense, 
                currPage.ComponentWizard.RouteType);

            // With existing references, GenerateNormalMateRowsNew writes their rows in black and
            // advances rowIndex. With none, the else branch shows a "0 … present" placeholder
            // followed by two blank rows.
            if (currPage.ComponentWizard.SWExistMateReference.Count > 0)
            {
                GenerateNormalMateRowsNew(currPage, Brushes.Black, handler, currPage.ComponentWizard.SWExistMateReference, table_SolidWorks, ref rowIndex);

                if (currPage.ComponentWizard.SWExistMateReference.Count == 1)
                {
                    list = new List<c_GridItemData>();

                    selectMateRefstyle = handler.CreateGridItemStyle(
                                Convert.ToInt32(e_GridItemWidth.e_ColumnWidth150), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                                Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

                    itemData = handler.CreateGridItemData(e_GridItemType.e_TextBlock, "", rowIndex, 0, null, selectMateRefstyle, true);
                    list.Add(itemData);
                    gridRowData = handler.CreateGridRowData(rowIndex, list);
                    table_SolidWorks.InsertOneRowData(gridRowData);
                }
            }
            else
            {
                #region Display "0 Mates present" on electrical SW license when 2 lines are displayed already.

                list = new List<c_GridItemData>();
                // The count is the literal "0" placed in front of the localized "present" text,
                // since this branch only runs when the count is zero.
                string noMatesAvailableString = "0 " + RTCSResource.LoadResource("RTCW_PointsColumn_Present");
                //No Mate Available
                c_GridItemStyle style = handler.CreateGridItemStyle(
                    Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40),
                    Brushes.White, Brushes.Gray, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                // The margin is left 7, top 3, right 0, bottom 30; the 30 units below leave room
                // under the placeholder text.
                System.Windows.Thickness rowMargin = new System.Windows.Thickness(7, 3, 0, 30);
                style.ItemMargin = rowMargin;
                itemData = handler.CreateGridItemData(e_GridItemType.e_TextBlock, noMatesAvailableString, rowIndex, 0, null, style, true);
                list.Add(itemData);
                gridRowData = handler.CreateGridRowData(rowIndex, list);
                table_SolidWorks.InsertOneRowData(gridRowData);
                ++rowIndex;

                list = new List<c_GridItemData>();
                selectMateRefstyle = handler.CreateGridItemStyle(
                            Convert.ToInt32(e_GridItemWidth.e_ColumnWidth150), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                            Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

                // The first of two blank spacer rows after the placeholder; each uses button
                // height and a width of 150.
                itemData = handler.CreateGridItemData(e_GridItemType.e_TextBlock, "", rowIndex, 0, null, selectMateRefstyle, true);
                list.Add(itemData);
                gridRowData = handler.CreateGridRowData(rowIndex, list);
                table_SolidWorks.InsertOneRowData(gridRowData);

                list = new List<c_GridItemData>();
                selectMateRefstyle = handler.CreateGridItemStyle(
                            Convert.ToInt32(e_GridItemWidth.e_ColumnWidth150), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                            Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

                itemData = handler.CreateGridItemData(e_GridItemType.e_TextBlock, "", rowIndex, 0, null, selectMateRefstyle, true);
                list.Add(itemData);
                gridRowData = handler.CreateGridRowData(rowIndex, list);
                table_SolidWorks.InsertOneRowData(gridRowData);
                #endregion
            }

            GridTempLists.Add(table_SolidWorks);

            rowIndex = 0;

            // Each collected table gets one height of 40 per row, as reported by GetRowCount, and
            // is then inserted into the wizard in list order. For example, the second table in the
            // zero-mates case has 3 rows and gets [40, 40, 40]. The non-null check on
            // table_Electrical governs both iterations.
            for (int tableIndex = 0; tableIndex < GridTempLists.Count; tableIndex++ )
            {
                if (table_Electrical != null)
                {
                    List<int> rowHights = new List<int>();
                    int rowCount1 = GridTempLists[tableIndex].GetRowCount();
                    for (int rowIndex1 = 0; rowIndex1 < rowCount1; rowIndex1++)
                    {
                        rowHights.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
                    }

                    GridTempLists[tableIndex].SetRowHeight(rowHights);
                    currPage.ComponentWizard.InsertOneGridDataTable(GridTempLists[tableIndex]);
                }
            }

            return 0;
        }

        /// <summary>
        /// Single-table layout with four columns: a name, an unnamed column and two more named
        /// ones, all with 40-high headers. Required-mate rows are built by the normal or special
        /// helper, and face-alignment rows are added when the license is present. Every path
        /// returns 0, including those where the columns or the table could not be created.
        /// </summary>
        public static int CheckMateReference(MelmeTia.RTComponentWizard.StepsModel.WizardPageStepModelBase curPage, bool hasElecLicense)
        {
            curPage.ComponentWizard.ClearGridDataTable();

            List<SWMateReference> mateReferences;
            GenerateRequiredMateRef(curPage, out mateReferences);

            if (mateReferences.Count == 0)
            {
                return 0;
            }

            curPage.ComponentWizard.SWExistMateReference.Clear();
            GetExistMateReferences(curPage.ComponentWizard);

            List<string> displayName = new List<string>();
            displayName.Add(RTCSResource.LoadResource("RTCW_GridMateTable_ColName1"));
            displayName.Add("");
            displayName.Add(RTCSResource.LoadResource("RTCW_GridMateTable_ColName2"));
            displayName.Add(RTCSResource.LoadResource("RTCW_GridMateTable_ColName3"));

            List<int> iItemWidths = new List<int>();
            iItemWidths.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85));
            iItemWidths.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth90));
            // Only the third column's width depends on the layout: 180 for licensed electrical
            // routing, 100 otherwise. The fourth column is 180 in both cases.
            if (hasElecLicense && curPage.ComponentWizard.RouteType == "ElectricalRouting")
            {
                iItemWidths.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth180));
            }
            else
            {
                iItemWidths.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100));
            }
            iItemWidths.Add(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth180));

            List<int> iItemHeights = new List<int>();
            iItemHeights.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            iItemHeights.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            iItemHeights.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            iItemHeights.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));

            c_GridTableHandle handler = new c_GridTableHandle();
            List<c_GridColumnName> columnNameList = handler.CreateTableColumn(displayName, iItemWidths, iItemHeights);
            if (columnNameList == null)
            {
                return 0;
            }

            c_GridDataTable gridRequiredTable = null;
            int iRequiredTableRowIndex = 0;
            string strRequiredMateTitle = RTCSResource.LoadResource("RTCW_GridTableTitle_RequriedMate");
            // Creates the titled table and writes its opening rows, advancing
            // iRequiredTableRowIndex past them. A null table ends the method with nothing
            // inserted.
            CreateGridTable(curPage.DisplayName, strRequiredMateTitle, null, handler, columnNameList, ref iRequiredTableRowIndex, out gridRequiredTable, false);
            if (gridRequiredTable == null)
            {
                return 0;
            }

            // Exactly one required reference with no entities takes the normal path, which lists
            // every existing reference in green and the required one in blue. Anything else takes
            // the special path, which filters the existing references and shows required ones in
            // red.
            if (mateReferences.Count == 1 && mateReferences[0].GetMateRefEntityCount() == 0)
            {
                GenerateNormalMateRows(curPage, mateReferences, gridRequiredTable, ref iRequiredTableRowIndex, hasElecLicense);
            }
            else
            {
                GenerateSpecialMateRows(curPage, mateReferences, gridRequiredTable, ref iRequiredTableRowIndex, hasElecLicense);
            }

            // Only the license is checked here, not the route type, so the face-alignment rows
            // appear for any route type when an Electrical license is present.
            if (hasElecLicense)
            {
                GenerateDefineFacesRows(curPage, mateReferences, gridRequiredTable, ref iRequiredTableRowIndex);
            }

            // The first two rows get height 40 and every later row gets 70. For example, a
            // rowCount of 5 gives [40, 40, 70, 70, 70]. The first two entries are added even when
            // the table has fewer rows.
            List<int> rowHights = new List<int>();
            int rowCount = gridRequiredTable.GetRowCount();
            rowHights.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40)); //to fit in netx line the text is too long e.g IDSBud Index
            rowHights.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
            for (int rowIndex = 2; rowIndex < rowCount; rowIndex++)
            {
                rowHights.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight70));
            }
            gridRequiredTable.SetRowHeight(rowHights);
            curPage.ComponentWizard.InsertOneGridDataTable(gridRequiredTable);

            return 0;
        }

        /// <summary>
        /// Existing references are written first, then the required ones; because both calls share
        /// the ref row index, the required rows start right after the last existing row. Always
        /// returns 0.
        /// </summary>
        public static int GenerateNormalMateRows(MelmeTia.RTComponentWizard.StepsModel.WizardPageStepModelBase curPage, 
            List<SWMateReference> arrRequiredMate, c_GridDataTable gridRequiredTable, ref int iRequiredTableRowIndex, bool hasElecLicense)
        {
            c_GridTableHandle handler = new c_GridTableHandle();

            GenerateExistMateRows(curPage, Brushes.Green, handler, curPage.ComponentWizard.SWExistMateReference, gridRequiredTable, ref iRequiredTableRowIndex);
            GenerateRequiredMateRows(curPage, handler, arrRequiredMate, Brushes.Blue, false, gridRequiredTable, ref iRequiredTableRowIndex, hasElecLicense);

            return 0;
        }

        /// <summary>
        /// GetExistMateWithRule fills listExistMate from the wizard's existing references, checked
        /// against the required ones, and only that filtered list is shown in green. The required
        /// references follow in red.
        /// </summary>
        public static int GenerateSpecialMateRows(MelmeTia.RTComponentWizard.StepsModel.WizardPageStepModelBase curPage, 
            List<SWMateReference> arrRequiredMate, c_GridDataTable gridRequiredTable, ref int iRequiredTableRowIndex, bool hasElecLicense)
        {
            List<SWMateReference> listExistMate = new List<SWMateReference>();
            GetExistMateWithRule(ref listExistMate, arrRequiredMate, curPage.ComponentWizard.SWExistMateReference);

            c_GridTableHandle handler = new c_GridTableHandle();

            GenerateExistMateRows(curPage, Brushes.Green, handler, listExistMate, gridRequiredTable, ref iRequiredTableRowIndex);
            GenerateRequiredMateRows(curPage, handler, arrRequiredMate, Brushes.Red, false, gridRequiredTable, ref iRequiredTableRowIndex, hasElecLicense);

            return 0;
        }

        /// <summary>
        /// Reaches the SOLIDWORKS application, looks up the Electrical add-in by its class id and
        /// calls its "defineFaces" method with no arguments. Nothing happens when either the
        /// application or the add-in object is null. Exceptions raised by InvokeMember, such as a
        /// missing member, are not caught here and reach the caller of the command.
        /// </summary>
        public static void DefineFaces()
        {
            SldWorks pSw = SWApiUtility.GetSWAppObject();
            if (pSw != null)
            {
                string ClassIdElectrical = SWApiUtility.GetElectricalAddinClassId();

                //Get the instance of Electrical AddIn
                object oAddinInstance = pSw.GetAddInObject(ClassIdElectrical);

                if (oAddinInstance != null)
                {
                    //Get the DefineFace function from Electrical AddIn  
                    string sMethodName = "defineFaces";
                    Object[] param = null;

                    var obj = oAddinInstance.GetType();

                    obj.GetMethod(sMethodName);
                    // NonPublic together with Instance lets the lookup match a non-public instance
                    // method, and OptionalParamBinding lets it bind to a method whose parameters
                    // all have defaults even though param is null.
                    obj.InvokeMember(sMethodName,
                        BindingFlags.NonPublic | BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.OptionalParamBinding,
                        null, oAddinInstance, param);

                }
            }
        }

        /// <summary>
        /// Appends exactly five rows and advances the index once per row: two blank text-box
        /// spacers, the alignment title, a header text box and the Define Faces button. For
        /// example, an incoming index of 4 fills rows 4 through 8 and leaves the index at 9. Always
        /// returns 0.
        /// </summary>
        public static int GenerateDefineFacesRows(MelmeTia.RTComponentWizard.StepsModel.WizardPageStepModelBase curPage, 
            List<SWMateReference> arrRequiredMate, c_GridDataTable gridRequiredTable, ref int iRequiredTableRowIndex)
        {
            c_GridTableHandle handler = new c_GridTableHandle();

            List<c_GridItemData> list = new List<c_GridItemData>();
            c_GridItemStyle style = handler.CreateGridItemStyle(
                Convert.ToInt32(e_GridItemWidth.e_ButtonWidth), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                Brushes.White, Brushes.Black, true, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
            // A text-box cell with empty content, used as vertical spacing before the alignment
            // section.
            c_GridItemData itemData = handler.CreateGridItemData(e_GridItemType.e_TextBox, "", iRequiredTableRowIndex, 0, null, style, true);
            list.Add(itemData);
            c_GridRowData gridRowData = handler.CreateGridRowData(iRequiredTableRowIndex, list);
            gridRequiredTable.InsertOneRowData(gridRowData);

            ++iRequiredTableRowIndex;
            //space
            list = new List<c_GridItemData>();
            style = handler.CreateGridItemStyle(
                Convert.ToInt32(e_GridItemWidth.e_ButtonWidth), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                Brushes.White, Brushes.Black, true, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
            itemData = handler.CreateGridItemData(e_GridItemType.e_TextBox, "", iRequiredTableRowIndex, 0, null, style, true);
            list.Add(itemData);
            gridRowData = handler.CreateGridRowData(iRequiredTableRowIndex, list);
            gridRequiredTable.InsertOneRowData(gridRowData);

            ++iRequiredTableRowIndex;
            //component alignment title
            string strAlignTitle = RTCSResource.RLM_COMPONENET_ALIGNMENT_TITLE;
            // A title row built by the handler, 300 wide and 30 high, carrying the localized
            // alignment heading.
            gridRowData = handler.CreateGridTableTitleRow(iRequiredTableRowIndex, strAlignTitle, Convert.ToInt32(e_GridItemWidth.e_ColumnWidth300),
                Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12));
            gridRequiredTable.InsertOneRowData(gridRowData);

            ++iRequiredTableRowIndex;

            //Alignment axes column names
            //construct Table Column
            string strDisplayName0 = RTCSResource.LoadResource("RTCW_GridMateTable_ColName1");
            list = new List<c_GridItemData>();
            style = handler.CreateGridItemStyle(
                Convert.ToInt32(e_GridItemWidth.e_ButtonWidth), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

            // Reuses the mate table's first column name as a single text-box cell heading the
            // alignment section.
            itemData = handler.CreateGridItemData(e_GridItemType.e_TextBox, strDisplayName0, iRequiredTableRowIndex, 0, null, style, true);
            list.Add(itemData);
            gridRowData = handler.CreateGridRowData(iRequiredTableRowIndex, list);
            gridRequiredTable.InsertOneRowData(gridRowData);
            ++iRequiredTableRowIndex;

            //Define Faces button
            CommonCommand command1 = new CommonCommand(DefineFaces);

            list = new List<c_GridItemData>();
            string strDefineFacesButton = RTCSResource.RLM_COMPONENET_ALIGNMENT_BUTTON_NAME;
            style = handler.CreateGridItemStyle(
                Convert.ToInt32(e_GridItemWidth.e_ButtonWidth), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                Brushes.White, Brushes.Black, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
            itemData = handler.CreateGridItemData(e_GridItemType.e_Botton, strDefineFacesButton, iRequiredTableRowIndex, 0, command1, style, true);

            list.Add(itemData);
            gridRowData = handler.CreateGridRowData(iRequiredTableRowIndex, list);
            gridRequiredTable.InsertOneRowData(gridRowData);
            ++iRequiredTableRowIndex;


            return 0;
        }

        /// <summary>
        /// Writes one row per reference in arrExistMate, each with four cells: an Edit button, a
        /// Delete button, the mate name and a status message. All four cells use foreColor. An
        /// empty list adds no rows and leaves the index unchanged. Always returns 0.
        /// </summary>
        public static int GenerateExistMateRows(MelmeTia.RTComponentWizard.StepsModel.WizardPageStepModelBase curPage, Brush foreColor, 
            c_GridTableHandle tableHandle, List<SWMateReference> arrExistMate, c_GridDataTable gridMateTable, ref int iRequiredTableRowIndex)
        {
            string strEdit = RTCSResource.LoadResource("RTCW_GridTable_EditItem");
            string strDel = RTCSResource.LoadResource("RTCW_GridTable_DelItem");

            for (int i = 0; i < arrExistMate.Count; i++)
            {
                // The mate name is evaluated now and handed to ComCommandWithPara as its
                // parameter, instead of reading arrExistMate[i] inside the lambda. The for-loop
                // variable i is shared across iterations, so by click time it would hold its final
                // value.
                ComCommandWithPara editCommand = new ComCommandWithPara(s =>
                {
                    curPage.EditMateReference(s);
                }, arrExistMate[i].strMateName);
                // The Delete command is built the same way and passes the same name to the page's
                // DeleteMateReference.
                ComCommandWithPara delCommand = new ComCommandWithPara(s =>
                {
                    curPage.DeleteMateReference(s);
                }, arrExistMate[i].strMateName);

                List<c_GridItemData> list = new List<c_GridItemData>();

                c_GridItemStyle style = tableHandle.CreateGridItemStyle(
                    Convert.ToInt32(e_GridItemWidth.e_ButtonWidth), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                    Brushes.White, foreColor, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                c_GridItemData itemData = tableHandle.CreateGridItemData(e_GridItemType.e_Botton, strEdit, iRequiredTableRowIndex, 0, editCommand, style, true);
                string strTooltip = RTCSResource.LoadResource("RTCW_EDIT_MATE_REF_TOOLTIP");// "Edit the mate reference";
                itemData.ItemToolTip = strTooltip;
                list.Add(itemData);

                style = tableHandle.CreateGridItemStyle(
                    Convert.ToInt32(e_GridItemWidth.e_ButtonWidth), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                    Brushes.White, foreColor, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                itemData = tableHandle.CreateGridItemData(e_GridItemType.e_Botton, strDel, iRequiredTableRowIndex, 0, delCommand, style, true);
                strTooltip = RTCSResource.LoadResource("RTCW_DELETE_MATE_REF_TOOLTIP");// "Remove the mate reference";
                itemData.ItemToolTip = strTooltip;
                list.Add(itemData);

                style = tableHandle.CreateGridItemStyle(
                Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                Brushes.White, foreColor, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                // The name cell shows strMateName, the same string passed to the Edit and Delete
                // commands of this row.
                itemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, arrExistMate[i].strMateName, iRequiredTableRowIndex, 0, null, style, true);
                list.Add(itemData);

                style = tableHandle.CreateGridItemStyle(
                Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30),
                Brushes.White, foreColor, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

                // Only whether each entity message is empty matters; its text is never shown. For
                // every non-empty message among primary, second and tertiary, one localized line
                // is added, and lines are joined with "\n". For example, non-empty primary and
                // tertiary messages give the primary line, a newline, then the tertiary line. All
                // three empty leaves the cell blank.
                string strMessageText = "";
                //Notify users to Use Reset button.
                if (!arrExistMate[i].GetPrimaryEntityMessage().Equals(""))
                {
                    strMessageText += RTCSResource.LoadResource("RTCW_Mate_PrimaryPresent");
                }
                if (!arrExistMate[i].GetSecondEntityMessage().Equals(""))
                {
                    // The separator is added only after earlier text, so the cell never begins
                    // with a newline.
                    if (!strMessageText.Equals(""))
                        strMessageText += "\n";
                    strMessageText += RTCSResource.LoadResource("RTCW_Mate_SecondPresent");
                }
                if (!arrExistMate[i].GetTertiaryEntityMessage().Equals(""))
                {
                    if (!strMessageText.Equals(""))
                        strMessageText += "\n";
                    strMessageText += RTCSResource.LoadResource("RTCW_Mate_TertiaryPresent");
                }
                itemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strMessageText,
                    iRequiredTableRowIndex, 0, null, style, true);
                list.Add(itemData);
                c_GridRowData gridRowData = tableHandle.CreateGridRowData(iRequiredTableRowIndex, list);

                // The row is appended and the shared index advanced, so the caller's next rows
                // continue after this reference.
                gridMateTable.InsertOneRowData(gridRowData);
                ++iRequiredTableRowIndex;
            }

            return 0;
        }
    }
}
