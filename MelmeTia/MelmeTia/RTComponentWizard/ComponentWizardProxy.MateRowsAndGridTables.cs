/*
 * Builds the rows of WPF grid tables for the component wizard's mate-reference and
 * connection-point pages, and counts how many connection points match the wizard's route type.
 * Every row is made the same way: item styles and item data come from a c_GridTableHandle, they
 * are grouped into one row data object keyed by the current row index, and that row is inserted
 * into a c_GridDataTable. The row index is passed by ref and advanced after each inserted row, so
 * one counter must be threaded through successive calls for rows to stay in order. CreateGridTable
 * or CreateGridTablefirstRow creates a table, CreateGridTable also writes its title, optional
 * message and header rows, and the Generate methods and CreateOptionalMessageRow append further
 * rows to a table. Every method here returns only RTLIB_OK and reports no failure code.
 */
using Microsoft.Office.Interop.Excel;
using MelmeTia.RTComponentWizard.StepsModel;
using MelmeTia.Resources;
using MelmeTia.Utility;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using SQLiteManager;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Excel = Microsoft.Office.Interop.Excel;
using MessageBox = System.Windows.MessageBox;

namespace MelmeTia.RTComponentWizard
{
    public partial class ComponentWizardProxy
    {
        /// <summary>
        /// Generate the required Mate reference Rows
        /// </summary>
        /// <param name="arrRequiredMate"></param>
        /// <param name="iRequiredTableRowIndex"></param>
        /// <returns></returns>
        public static int GenerateRequiredMateRows(WizardPageStepModelBase curPage, c_GridTableHandle tableHandle, List<SWMateReference> arrRequiredMate, System.Windows.Media.Brush foreColor, bool isBold, c_GridDataTable gridMateTable, ref int iRequiredTableRowIndex, bool hasElecLicense)
        {
            // The tooltip and button caption are the same for every row, so they are loaded once
            // outside the loop.
            string strToolTip = RTCSResource.LoadResource("RTCW_ADD_MATE_REF_TOOLTIP");
            string btnEdit = RTCSResource.LoadResource("RTCW_GridTable_AddItem");
            for (int m = 0; m < arrRequiredMate.Count; m++)
            {
                // These labels are loaded inside the loop because entity text is appended to them
                // below. Reloading them for each mate keeps one mate's entity text from carrying
                // over into the next mate's row.
                string msgPrimaryInfor = RTCSResource.LoadResource("RTCW_Mate_PrimaryInfor");
                string msgSecondaryInfor = RTCSResource.LoadResource("RTCW_Mate_SecondInfor");
                string msgTertiaryInfor = RTCSResource.LoadResource("RTCW_Mate_TertiaryInfor");

                // Each row gets its own command bound to the page's AddMateReference handler. The
                // command carries no mate name, unlike the edit and delete commands in
                // GenerateNormalMateRowsNew.
                CommonCommand btnAddMateExecute = new CommonCommand(curPage.AddMateReference);
                List<c_GridItemData> arrRowItemData = new List<c_GridItemData>();
                // Cell 1 is the add button, drawn in the caller's foreground colour and bold
                // setting. All cells of this row use column index 0.
                c_GridItemStyle newColumStyle = tableHandle.CreateGridItemStyle((int)e_GridItemWidth.e_ButtonWidth, (int)e_GridItemHeight.e_ButtonHeight, Brushes.White, foreColor, isBold, (int)e_GridFontSize.e_FontSize12, false, false);
                c_GridItemData itemData = tableHandle.CreateGridItemData(e_GridItemType.e_Botton, btnEdit, iRequiredTableRowIndex, 0, btnAddMateExecute, newColumStyle, true);
                itemData.ItemToolTip = strToolTip;
                arrRowItemData.Add(itemData);

                // Cell 2 is an empty label with the same size as the button.
                newColumStyle = tableHandle.CreateGridItemStyle((int)e_GridItemWidth.e_ButtonWidth, (int)e_GridItemHeight.e_ButtonHeight, Brushes.White, foreColor, false, (int)e_GridFontSize.e_FontSize12, false, false);
                itemData = tableHandle.CreateGridItemData(e_GridItemType.e_Lable, "", iRequiredTableRowIndex, 0, null, newColumStyle, true);
                arrRowItemData.Add(itemData);
                newColumStyle = tableHandle.CreateGridItemStyle((int)e_GridItemWidth.e_ColumnWidth100, (int)e_GridItemHeight.e_ColumnHeight30, Brushes.White, foreColor, isBold, (int)e_GridFontSize.e_FontSize12, false, false);
                // Cell 3 depends on the license and the route type. With the electrical license
                // and the exact, case-sensitive route "ElectricalRouting", it is a radio-button
                // group. Otherwise it is the mate name as plain text.
                if (hasElecLicense && curPage.ComponentWizard.RouteType == "ElectricalRouting")
                {
                    itemData = tableHandle.CreateGridItemData(e_GridItemType.e_RadioButton, "", iRequiredTableRowIndex, 0, null, newColumStyle, true);
                    //RadioButton
                    List<string> RadioBtnNameContentList = new List<string>();
                    // Clears any lists that CreateGridItemData may already have attached before
                    // new ones are assigned.
                    if (itemData.RadioBtnNameContent != null)
                    {
                        itemData.RadioBtnNameContent.Clear();
                    }
                    // Names and tooltips are added in the same order, so entry k of each list
                    // describes the same option. Keep the two lists paired when adding or removing
                    // options.
                    RadioBtnNameContentList.Add(RTCSResource.RLM_IDS_SW_MATE_REF);
                    RadioBtnNameContentList.Add(RTCSResource.RLM_IDS_SWE_MATE_REF_TREWRAIL35);
                    RadioBtnNameContentList.Add(RTCSResource.RLM_IDS_SWE_MATE_REF_TREWBACK);
                    RadioBtnNameContentList.Add(RTCSResource.RLM_IDS_SWE_MATE_REF_TREWDOOR);
                    itemData.RadioBtnNameContent = RadioBtnNameContentList;
                    List<string> RadioBtnToolTipContentList = new List<string>();
                    if (itemData.RadioBtnToolTipContent != null)
                    {
                        itemData.RadioBtnToolTipContent.Clear();
                    }
                    RadioBtnToolTipContentList.Add(RTCSResource.RLM_IDS_SW_MATE_REF_TOOLTIP);
                    RadioBtnToolTipContentList.Add(RTCSResource.RLM_IDS_SWE_MATE_REF_TREWRAIL35_TOOLTIP);
                    RadioBtnToolTipContentList.Add(RTCSResource.RLM_IDS_SWE_MATE_REF_TREWBACK_TOOLTIP);
                    RadioBtnToolTipContentList.Add(RTCSResource.RLM_IDS_SWE_MATE_REF_TREWDOOR_TOOLTIP);
                    itemData.RadioBtnToolTipContent = RadioBtnToolTipContentList;
                }
                else
                {
                    itemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, arrRequiredMate[m].strMateName, iRequiredTableRowIndex, 0, null, newColumStyle, true);
                }
                arrRowItemData.Add(itemData);
                // Cell 4 is the description text, with the same size as cell 3.
                newColumStyle = tableHandle.CreateGridItemStyle((int)e_GridItemWidth.e_ColumnWidth100, (int)e_GridItemHeight.e_ColumnHeight30, Brushes.White, foreColor, isBold, (int)e_GridFontSize.e_FontSize12, false, false);
                // The default text is the mate's required description. It is replaced only when
                // the primary entity message is non-empty. Example: primary "A", secondary "",
                // tertiary "C" gives primaryLabel\nA\n followed by tertiaryLabel\nC\n.
                string curMessage = arrRequiredMate[m].strMateRequireDes;
                string entityMessage = arrRequiredMate[m].GetPrimaryEntityMessage();
                // The Get...EntityMessage results must not be null, since Equals is called on
                // them. Secondary and tertiary messages are only read when the primary one is
                // non-empty.
                if (!entityMessage.Equals(""))
                {
                    curMessage = "";
                    msgPrimaryInfor = msgPrimaryInfor + "\n" + entityMessage;
                    curMessage += msgPrimaryInfor + "\n";
                    entityMessage = arrRequiredMate[m].GetSecondEntityMessage();
                    if (!entityMessage.Equals(""))
                    {
                        msgSecondaryInfor = msgSecondaryInfor + "\n" + entityMessage;
                        curMessage += msgSecondaryInfor + "\n";
                    }
                    entityMessage = arrRequiredMate[m].GetTertiaryEntityMessage();
                    if (!entityMessage.Equals(""))
                    {
                        msgTertiaryInfor = msgTertiaryInfor + "\n" + entityMessage;
                        curMessage += msgTertiaryInfor + "\n";
                    }
                }
                itemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, curMessage, iRequiredTableRowIndex, 0, null, newColumStyle, true);
                arrRowItemData.Add(itemData);
                // All four cells share this row index. The counter is advanced after the insert,
                // so the next mate, or the caller's next row, lands on the following row.
                c_GridRowData rowData = tableHandle.CreateGridRowData(iRequiredTableRowIndex, arrRowItemData);
                gridMateTable.InsertOneRowData(rowData);
                iRequiredTableRowIndex++;
            }
            // An empty mate list inserts nothing and leaves the index unchanged.
            return (int)RTMessage.MessageCode.RTLIB_OK;
        }

        /// <summary>
        /// Generate normal Mate Reference rows
        /// </summary>
        /// <param name="curPage"></param>
        /// <param name="tableHandle"></param>
        /// <param name="arrExistMate"></param>
        /// <param name="gridMateTable"></param>
        /// <param name="iRequiredTableRowIndex"></param>
        /// <returns></returns>
        public static int GenerateNormalMateRowsNew(WizardPageStepModelBase curPage, System.Windows.Media.Brush foreColor, c_GridTableHandle tableHandle, List<SWMateReference> arrExistMate, c_GridDataTable gridMateTable, ref int iRequiredTableRowIndex)
        {
            // Each existing mate gives one row per mate-reference entity. The first row holds the
            // name, the primary label and the edit and delete icons. Later rows hold an indented
            // secondary or tertiary label. A mate with zero entities inserts no row, because its
            // name cell is only inserted inside the i == 0 branch.
            for (int j = 0; j < arrExistMate.Count; j++)
            {

                // These images only supply a Source. Each icon cell below gets a new Image sharing
                // that source, because a WPF element can have only one visual parent at a time.
                System.Windows.Controls.Image editImageIcon = curPage.ComponentWizard.EditEnableImage as System.Windows.Controls.Image;
                System.Windows.Controls.Image deleteImageIcon = curPage.ComponentWizard.DeleteEnableImage as System.Windows.Controls.Image;

                // The mate name is the command parameter, so the edit and delete handlers receive
                // the name of the mate whose row was used.
                ComCommandWithPara btnEditMateExecute = new ComCommandWithPara(new Action<object>((s) =>
                {
                    curPage.EditMateReference(s);
                }), arrExistMate[j].strMateName);
                ComCommandWithPara btnDeleteMateExecute = new ComCommandWithPara(new Action<object>((s) =>
                {
                    curPage.DeleteMateReference(s);
                }), arrExistMate[j].strMateName);
                List<c_GridItemData> arrRowItemData = new List<c_GridItemData>();

                // The name cell goes in column 0 with a 7-pixel left margin.
                c_GridItemStyle newColumStyle = tableHandle.CreateGridItemStyle((int)e_GridItemWidth.e_ColumnWidth100, (int)e_GridItemHeight.e_ColumnHeight40, Brushes.White, foreColor, false, (int)e_GridFontSize.e_FontSize12, false, false);
                Thickness margin = new Thickness(7, 0, 0, 0);
                newColumStyle.ItemMargin = margin;
                c_GridItemData itemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, arrExistMate[j].strMateName, iRequiredTableRowIndex, 0, null, newColumStyle, true);
                arrRowItemData.Add(itemData);
                // The entity count drives the row count. Index 0 builds the main row, 1 the
                // secondary row, and any higher index the tertiary row.
                for (int i = 0; i < arrExistMate[j].GetMateRefEntityCount(); i++)
                {
                    if (i == 0)
                    {
                        newColumStyle = tableHandle.CreateGridItemStyle((int)e_GridItemWidth.e_ColumnWidth100, (int)e_GridItemHeight.e_ColumnHeight40, Brushes.White, foreColor, false, (int)e_GridFontSize.e_FontSize12, false, false);
                        margin = new Thickness(10, 0, 0, 0);
                        newColumStyle.ItemMargin = margin;
                        string curMessage = "";
                        // The "Primary" label appears only when the mate has a primary entity
                        // message. Otherwise the column 1 cell is empty text.
                        if (!arrExistMate[j].GetPrimaryEntityMessage().Equals(""))
                        {
                            curMessage += RTCSResource.LoadResource("RTCW_Mate_Primary");
                        }

                        itemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, curMessage, iRequiredTableRowIndex, 1, null, newColumStyle, true);
                        arrRowItemData.Add(itemData);
                        string strEditToolTip = RTCSResource.LoadResource("RTCW_EDIT_MATE_REF_TOOLTIP");
                        // The edit icon (green) and the delete icon (yellow) both use column 2.
                        // The delete style passes true in the seventh style argument, where the
                        // edit style passes false.
                        newColumStyle = tableHandle.CreateGridItemStyle((int)e_GridItemWidth.e_ColumnWidth40, (int)e_GridItemHeight.e_ColumnHeight30, Brushes.White, Brushes.Green, false, (int)e_GridFontSize.e_FontSize12, false, false);
                        itemData = tableHandle.CreateGridItemData(e_GridItemType.e_Icon, "", iRequiredTableRowIndex, 2, btnEditMateExecute, newColumStyle, true);
                        itemData.ItemToolTip = strEditToolTip;
                        itemData.ReferenceElement = new System.Windows.Controls.Image();
                        (itemData.ReferenceElement as System.Windows.Controls.Image).Source = editImageIcon.Source;
                        arrRowItemData.Add(itemData);
                        string strDeleteToolTip = RTCSResource.LoadResource("RTCW_DELETE_MATE_REF_TOOLTIP");
                        newColumStyle = tableHandle.CreateGridItemStyle((int)e_GridItemWidth.e_ColumnWidth40, (int)e_GridItemHeight.e_ColumnHeight30, Brushes.White, Brushes.Yellow, false, (int)e_GridFontSize.e_FontSize12, true, false);
                        itemData = tableHandle.CreateGridItemData(e_GridItemType.e_Icon, "", iRequiredTableRowIndex, 2, btnDeleteMateExecute, newColumStyle, true);
                        itemData.ReferenceElement = new System.Windows.Controls.Image();
                        (itemData.ReferenceElement as System.Windows.Controls.Image).Source = deleteImageIcon.Source;
                        itemData.ItemToolTip = strDeleteToolTip;
                        arrRowItemData.Add(itemData);
                        // Name, primary label, edit icon and delete icon form a single row.
                        c_GridRowData rowData = tableHandle.CreateGridRowData(iRequiredTableRowIndex, arrRowItemData);
                        gridMateTable.InsertOneRowData(rowData);
                        iRequiredTableRowIndex++;
                    }
                    else
                    {
                        // Each continuation row starts with an empty 85-wide cell in column 0, and
                        // its label goes in column 1 under the primary label.
                        List<c_GridItemData> arrRowItemData2 = new List<c_GridItemData>();
                        newColumStyle = tableHandle.CreateGridItemStyle((int)e_GridItemWidth.e_ColumnWidth85, (int)e_GridItemHeight.e_ColumnHeight40, Brushes.White, foreColor, false, (int)e_GridFontSize.e_FontSize12, false, false);
                        itemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, "", iRequiredTableRowIndex, 0, null, newColumStyle, true);
                        arrRowItemData2.Add(itemData);
                        newColumStyle = tableHandle.CreateGridItemStyle((int)e_GridItemWidth.e_ColumnWidth100, (int)e_GridItemHeight.e_ColumnHeight40, Brushes.White, foreColor, false, (int)e_GridFontSize.e_FontSize12, false, false);
                        // Continuation labels add an 8-pixel bottom margin to the 10-pixel left
                        // indent.
                        margin = new Thickness(10, 0, 0, 8);
                        newColumStyle.ItemMargin = margin;
                        string curMessage;
                        // Index 1 checks the secondary message. Every other index reaching this
                        // branch (2 and up) checks the tertiary message, so a fourth entity would
                        // repeat the tertiary label.
                        if (i == 1)
                        {
                            curMessage = "";
                            if (!arrExistMate[j].GetSecondEntityMessage().Equals(""))
                            {
                                curMessage += RTCSResource.LoadResource("RTCW_Mate_Secondary");
                            }
                        }
                        else
                        {
                            curMessage = "";
                            if (!arrExistMate[j].GetTertiaryEntityMessage().Equals(""))
                            {
                                curMessage += RTCSResource.LoadResource("RTCW_Mate_Tertiary");
                            }
                        }
                        itemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, curMessage, iRequiredTableRowIndex, 1, null, newColumStyle, true);
                        arrRowItemData2.Add(itemData);
                        c_GridRowData rowData = tableHandle.CreateGridRowData(iRequiredTableRowIndex, arrRowItemData2);
                        gridMateTable.InsertOneRowData(rowData);
                        iRequiredTableRowIndex++;
                    }
                }
            }
            // Appends one extra blank row only when exactly one mate exists. The check is on the
            // mate count, not on the rows built, so zero or two or more mates add no such row.
            if (arrExistMate.Count == 1)
            {
                List<c_GridItemData> arrRowItemData3 = new List<c_GridItemData>();

                c_GridItemStyle newColumStyle = tableHandle.CreateGridItemStyle((int)e_GridItemWidth.e_ColumnWidth85, (int)e_GridItemHeight.e_ColumnHeight40, Brushes.White, Brushes.Black, false, (int)e_GridFontSize.e_FontSize12, false, false);
                c_GridItemData itemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, "", iRequiredTableRowIndex, 0, null, newColumStyle, true);
                arrRowItemData3.Add(itemData);
                c_GridRowData rowData = tableHandle.CreateGridRowData(iRequiredTableRowIndex, arrRowItemData3);
                gridMateTable.InsertOneRowData(rowData);
                iRequiredTableRowIndex++;
            }
            return (int)RTMessage.MessageCode.RTLIB_OK;
        }
        /// <summary>
        /// Create grid table
        /// </summary>
        /// <param name="strTableTitle"></param>
        /// <param name="tableHandle"></param>
        /// <param name="arrColumn"></param>
        /// <returns></returns>
        private static int CreateGridTable(string strCurPageName, string strTableTitle, string strTableMsg, c_GridTableHandle tableHandle, List<c_GridColumnName> arrColumn, ref int iTableRowIndex, out c_GridDataTable gridPointTable, bool IsRoutingGeometry = false)
        {
            // The table name is page name plus title, so equal titles on different pages give
            // different names. Two tables on one page need distinct titles for their names to
            // differ.
            string uniqueName = strCurPageName + strTableTitle;
            gridPointTable = tableHandle.CreateGridDataTable(uniqueName, strTableTitle, arrColumn);

            //Create TableTitle
            c_GridRowData tableTitleRow = tableHandle.CreateGridTableTitleRow(iTableRowIndex, strTableTitle, (int)e_GridItemWidth.e_ColumnWidth300, (int)e_GridItemHeight.e_ColumnHeight30, Brushes.White, Brushes.Black, false, (int)e_GridFontSize.e_FontSize12);
            gridPointTable.InsertOneRowData(tableTitleRow);
            iTableRowIndex++;

            //Create Point Table Message
            if (strTableMsg != null)
            {
                List<c_GridItemData> arrRowItemData = new List<c_GridItemData>();
                string strcontent = RTCSResource.LoadResource("RTCW_PointTable_OptionMSG_Note");
                c_GridItemStyle newColumStyle = tableHandle.CreateGridItemStyle((int)e_GridItemWidth.e_ColumnWidth40, (int)e_GridItemHeight.e_ColumnHeight30, Brushes.White, Brushes.Black, true, (int)e_GridFontSize.e_FontSize12, false, false);
                newColumStyle.txtAlignment = TextAlignment.Right;
                c_GridItemData itemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strcontent, iTableRowIndex, 0, null, newColumStyle, true);
                arrRowItemData.Add(itemData);

                newColumStyle = tableHandle.CreateGridItemStyle((int)e_GridItemWidth.e_TitleWidth260, (int)e_GridItemHeight.e_ColumnHeight30, Brushes.White, Brushes.Black, false, (int)e_GridFontSize.e_FontSize12, false, false);
                Thickness margin = new Thickness(45, 5, 0, 0);
                newColumStyle.ItemMargin = margin;
                itemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strTableMsg, iTableRowIndex, 1, null, newColumStyle, true);
                arrRowItemData.Add(itemData);
                c_GridRowData rowItemData = tableHandle.CreateGridRowData(iTableRowIndex, arrRowItemData);
                // Marks this as a message row rather than a data row.
                rowItemData.IsMsgRow = true;
                gridPointTable.InsertOneRowData(rowItemData);
                iTableRowIndex++;
            }


            // The header row has one cell per column definition, in list order, with column index
            // i and that column's width and height. For routing geometry the cells are text boxes
            // with the last style flag true; otherwise they are text blocks.
            List<c_GridItemData> arrRowItemDataCol = new List<c_GridItemData>();
            for (int i = 0; i < arrColumn.Count; i++)
            {
                c_GridColumnName curCol = arrColumn[i];
                if (IsRoutingGeometry == true)
                {
                    c_GridItemStyle newColumStyle = tableHandle.CreateGridItemStyle(curCol.ColumnWidth, curCol.ColumnHeight, Brushes.White, Brushes.Black, false, (int)e_GridFontSize.e_FontSize12, false, true);
                    c_GridItemData itemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBox, curCol.ColumnName, iTableRowIndex, i, null, newColumStyle, true);
                    arrRowItemDataCol.Add(itemData);
                }
                else
                {
                    c_GridItemStyle newColumStyle = tableHandle.CreateGridItemStyle(curCol.ColumnWidth, curCol.ColumnHeight, Brushes.White, Brushes.Black, false, (int)e_GridFontSize.e_FontSize12, false, false);
                    c_GridItemData itemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, curCol.ColumnName, iTableRowIndex, i, null, newColumStyle, true);
                    arrRowItemDataCol.Add(itemData);
                }
            }
            // The index now points past the header, where the caller's body rows start. Example:
            // starting at 0 with a message, the rows are title 0, message 1 and header 2, and the
            // index returns as 3; without a message it returns as 2.
            c_GridRowData rowDataCol = tableHandle.CreateGridRowData(iTableRowIndex, arrRowItemDataCol);
            gridPointTable.InsertOneRowData(rowDataCol);
            iTableRowIndex++;
            return (int)RTMessage.MessageCode.RTLIB_OK;
        }


        private static int CreateGridTablefirstRow(string strCurrentPageName, string strTbTitle, c_GridTableHandle tbHandle, List<c_GridColumnName> arrCol, ref int iTbRowIndex, out c_GridDataTable gridPointTb, bool hasElecLicense, string routeType)
        {
            // Uses the same page-plus-title naming scheme as CreateGridTable.
            string strUniqueName = strCurrentPageName + strTbTitle;
            gridPointTb = tbHandle.CreateGridDataTable(strUniqueName, strTbTitle, arrCol);
            // A row is added only with the electrical license, route "ElectricalRouting" and title
            // "RadioButtonTable" or "MateRefTable1". In every other case only the table is created
            // and the index is unchanged.
            if (hasElecLicense&& routeType == "ElectricalRouting")
            {
                if (strTbTitle == "RadioButtonTable" || strTbTitle == "MateRefTable1")
                {
                    List<c_GridItemData> arrRwItemData = new List<c_GridItemData>();
                    for (int i = 0; i < arrCol.Count; i++)
                    {
                        c_GridColumnName curCol = arrCol[i];
                        c_GridItemStyle newColumStyle = tbHandle.CreateGridItemStyle(curCol.ColumnWidth, curCol.ColumnHeight, Brushes.White, Brushes.Black, false, (int)e_GridFontSize.e_FontSize12, false, true);                     
                        c_GridItemData itemData;
                        Thickness margin = new Thickness(0, 3, 0, 0);
                        newColumStyle.ItemMargin = margin;
                        itemData = tbHandle.CreateGridItemData(e_GridItemType.e_TextBox, curCol.ColumnName, iTbRowIndex, i, null, newColumStyle, true);
                        margin = new Thickness(0, 10, 0, 0);
                        newColumStyle.ItemMargin = margin;
                        // The radio-button cell takes its option names and tooltips from the
                        // column's ColumnData, so the column definitions supply the choices. A top
                        // margin of 10 is set for it.
                        itemData = tbHandle.CreateGridItemData(e_GridItemType.e_RadioButton, curCol.ColumnName, iTbRowIndex, i, null, newColumStyle, true);
                        itemData.RadioBtnNameContent = arrCol[i].ColumnData.RadioBtnNameContent;
                        itemData.RadioBtnToolTipContent = arrCol[i].ColumnData.RadioBtnToolTipContent;
                        arrRwItemData.Add(itemData);
                    }
                    // All radio cells, one per column, form a single row.
                    c_GridRowData rowDataCol = tbHandle.CreateGridRowData(iTbRowIndex, arrRwItemData);
                    gridPointTb.InsertOneRowData(rowDataCol);
                    iTbRowIndex++;
                }
            }
            return (int)RTMessage.MessageCode.RTLIB_OK;
        }

        /// <summary>
        /// Appends a message row to an existing table, with the wizard's option-message image in
        /// column 0 instead of the note text used by CreateGridTable. A null message leaves the
        /// table and the index unchanged.
        /// </summary>
        private static int CreateOptionalMessageRow(string strTableMsg, ComponentWizard cmpWizard, c_GridTableHandle tableHandle, ref c_GridDataTable gridPointTable, ref int iTableRowIndex)
        {
            //Create Point Table Message
            if (strTableMsg != null)
            {
                List<c_GridItemData> arrRowItemData = new List<c_GridItemData>();
                c_GridItemStyle newColumStyle = tableHandle.CreateGridItemStyle((int)e_GridItemWidth.e_ColumnWidth23, (int)e_GridItemHeight.e_ColumnHeight30, Brushes.White, Brushes.Blue, false, (int)e_GridFontSize.e_FontSize12, false, false);
                c_GridItemData itemData = tableHandle.CreateGridItemData(e_GridItemType.e_Image, "", iTableRowIndex, 0, null, newColumStyle, true);
                // Each call creates a new Image that shares the wizard image's Source, so the same
                // element is never placed in two cells.
                itemData.ReferenceElement = new System.Windows.Controls.Image();
                (itemData.ReferenceElement as System.Windows.Controls.Image).Source = cmpWizard.OptionMsgImage.Source;
                arrRowItemData.Add(itemData);

                newColumStyle = tableHandle.CreateGridItemStyle((int)e_GridItemWidth.e_TitleWidth260, (int)e_GridItemHeight.e_ColumnHeight30, Brushes.White, Brushes.Black, false, (int)e_GridFontSize.e_FontSize12, false, false);
                Thickness margin = new Thickness(45, 5, 0, 0);
                newColumStyle.ItemMargin = margin;
                itemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strTableMsg, iTableRowIndex, 1, null, newColumStyle, true);
                arrRowItemData.Add(itemData);
                c_GridRowData rowItemData = tableHandle.CreateGridRowData(iTableRowIndex, arrRowItemData);
                rowItemData.IsMsgRow = true;
                gridPointTable.InsertOneRowData(rowItemData);
                iTableRowIndex++;
            }
            return (int)RTMessage.MessageCode.RTLIB_OK;
        }
        /// <summary>
        /// Seperate the Invalid CPoint from route type
        /// </summary>
        /// <param name="cmpWizard"></param>
        /// <param name="iValidCP"></param>
        /// <param name="iInValidCP"></param>
        /// <returns></returns>
        private static int SeparateInValidCPointFromRouteType(ComponentWizard cmpWizard, out int iValidCP, out int iInValidCP)
        {
            // Converts the wizard's route type string to its enum value through the XML mapping.
            int iRouteType = SWApiUtility.GetRouteTypeEnumValueFromXml(cmpWizard.RouteType);
            List<SwConnectionPoint> arrExistCP = cmpWizard.SwExistCPoints.GetAllExistCPoint();

            // Both out counts are zeroed before any return, as C# requires out parameters to be
            // assigned.
            iValidCP = 0;
            iInValidCP = 0;
            // For an independent route type every existing point counts as valid, none as invalid,
            // and no per-point check is made.
            if (iRouteType == (int)PathPattern.RouteType.eIndependent)
            {
                iValidCP = arrExistCP.Count;
                return (int)RTMessage.MessageCode.RTLIB_OK;
            }
            // Otherwise each point's route type is compared with the wizard's, so valid plus
            // invalid always equals the point total. Example: wizard type 2 and point types [2, 2,
            // 3] give 2 valid and 1 invalid.
            for (int i = 0; i < arrExistCP.Count; i++)
            {
                if (arrExistCP[i].iRouteType == iRouteType)
                {
                    iValidCP++;
                }
                else
                {
                    iInValidCP++;
                }
            }
            return (int)RTMessage.MessageCode.RTLIB_OK;
        }

        /// <summary>
        /// Generate the inValid CPoint Table Row
        /// </summary>
        /// <param name="iInValidCP"></param>
        /// <param name="tableHandle"></param>
        /// <param name="btnEditCPExecute"></param>
        /// <param name="delCPCmd"></param>
        /// <param name="gridPointsTable"></param>
        /// <param name="iRequiredTableRowIndex"></param>
        /// <returns></returns>
        private static int GenerateInValidCPointRow(ComponentWizard cmpWizard, int iInValidCP, c_GridTableHandle tableHandle, CommonCommand btnEditCPExecute, ComCommandWithPara delCPCmd, c_GridDataTable gridPointsTable, ref int iRequiredTableRowIndex)
        {
            // The type label reads CPoint for parts and ACPoint when the current document is an
            // assembly.
            string strPartPointType = RTCSResource.LoadResource("CMM_Type_CPoint");
            if (cmpWizard.CurrentDocumentType == e_CurrentDocumentType.e_swAssembly)
            {
                strPartPointType = RTCSResource.LoadResource("CMM_Type_ACPoint");
            }
            // Builds one summary row for all invalid points: edit button, delete button,
            // invalid-point image, point type and count. All cells use column 0.
            List<c_GridItemData> arrRowItemData = new List<c_GridItemData>();
            string btnEdit = RTCSResource.LoadResource("RTCW_GridTable_EditItem");
            var newColumStyle = tableHandle.CreateGridItemStyle((int)e_GridItemWidth.e_ButtonWidth, (int)e_GridItemHeight.e_ButtonHeight, Brushes.White, Brushes.Green, false, (int)e_GridFontSize.e_FontSize12, false, false);
            var itemData = tableHandle.CreateGridItemData(e_GridItemType.e_Botton, btnEdit, iRequiredTableRowIndex, 0, btnEditCPExecute, newColumStyle, true);
            string strToolTip = RTCSResource.LoadResource("RTCW_EDIT_CPOINT_TOOLTIP");
            itemData.ItemToolTip = strToolTip;
            arrRowItemData.Add(itemData);

            string btnDel = RTCSResource.LoadResource("RTCW_GridTable_DelItem");
            newColumStyle = tableHandle.CreateGridItemStyle((int)e_GridItemWidth.e_ButtonWidth, (int)e_GridItemHeight.e_ButtonHeight, Brushes.White, Brushes.Green, false, (int)e_GridFontSize.e_FontSize12, false, false);
            itemData = tableHandle.CreateGridItemData(e_GridItemType.e_Botton, btnDel, iRequiredTableRowIndex, 0, delCPCmd, newColumStyle, true);
            strToolTip = RTCSResource.LoadResource("RTCW_DELETE_CPOINT_TOOLTIP");
            itemData.ItemToolTip = strToolTip;
            arrRowItemData.Add(itemData);
            //InvalidCPoint

            newColumStyle = tableHandle.CreateGridItemStyle((int)e_GridItemWidth.e_ColumnWidth70, (int)e_GridItemHeight.e_ColumnHeight30, Brushes.White, Brushes.Green, false, (int)e_GridFontSize.e_FontSize12, false, false);
            // The invalid-point image cell also carries the edit command.
            itemData = tableHandle.CreateGridItemData(e_GridItemType.e_Image, "", iRequiredTableRowIndex, 0, btnEditCPExecute, newColumStyle, true);
            itemData.ReferenceElement = new System.Windows.Controls.Image();
            (itemData.ReferenceElement as System.Windows.Controls.Image).Source = cmpWizard.InValidCPointImage.Source;
            arrRowItemData.Add(itemData);

            //ListPoints Type
            newColumStyle = tableHandle.CreateGridItemStyle((int)e_GridItemWidth.e_ColumnWidth100, (int)e_GridItemHeight.e_ColumnHeight30, Brushes.White, Brushes.Green, false, (int)e_GridFontSize.e_FontSize12, false, false);
            itemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strPartPointType, iRequiredTableRowIndex, 0, null, newColumStyle, true);
            arrRowItemData.Add(itemData);

            newColumStyle = tableHandle.CreateGridItemStyle((int)e_GridItemWidth.e_ColumnWidth100, (int)e_GridItemHeight.e_ColumnHeight30, Brushes.White, Brushes.Green, false, (int)e_GridFontSize.e_FontSize12, false, false);
            // Example: 3 invalid points give "3 ( " + the Present text + " ) ".
            string strPointsCount = iInValidCP.ToString();
            strPointsCount += " ( " + RTCSResource.LoadResource("RTCW_PointsColumn_Present") + " ) ";
            itemData = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strPointsCount, iRequiredTableRowIndex, 0, null, newColumStyle, true);
            arrRowItemData.Add(itemData);
            c_GridRowData rowData = tableHandle.CreateGridRowData(iRequiredTableRowIndex, arrRowItemData);
            gridPointsTable.InsertOneRowData(rowData);
            // Inserts exactly one row whatever the count, including zero.
            iRequiredTableRowIndex++;

            return (int)RTMessage.MessageCode.RTLIB_OK;
        }
    }
}
