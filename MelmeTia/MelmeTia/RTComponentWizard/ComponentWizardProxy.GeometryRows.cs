/*
 * Builds the wizard's list of required geometry from the component wizard XML, and turns single
 * geometry objects into rows of a grid table. GenerateRequiredGeometry clears the wizard's
 * geometry collection. It then selects the XML point nodes for the current route, component and
 * subcomponent type, hands each accepted node to GenerateOneRequiredGeometry, and finally builds
 * the geometry tree. The four row builders each collect the cells for one SWGeometyObj into a
 * list, wrap them in a row at iRequiredTableRowIndex, insert that row into the table and advance
 * the shared ref counter, so the caller must pass one counter through consecutive calls. The older
 * pair puts every cell at column 0, while the "New" pair gives each cell an explicit column and
 * uses icon cells for edit and delete.
 */
using System;
using System.Collections.Generic;
using MelmeTia.Resources;
using MelmeTia.Utility;
using MelmeTia.RTComponentWizard.StepsModel;
using SQLiteManager;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using System.Windows.Media.Effects;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;


namespace MelmeTia.RTComponentWizard
{
    /// <summary>
    /// Used to hold RTComponentWizard related functions
    /// </summary>
    public partial class ComponentWizardProxy
    {
        /// <summary>
        /// Summary description for GenerateRequiredGeometry.
        /// </summary>
        static private int GenerateRequiredGeometry(WizardPageStepModelBase curPage, bool isNeedIncludeOption)
        {
            // iReturn is never changed, so this method, like every row builder below, always
            // returns 0 and reports no failure through its result.
            int iReturn = 0;

            #region Generate common geometry list
            // first clear geometry list
            curPage.ComponentWizard.SWExistGeometries.ClearSWGeometry();
            // The XPath depends on all three wizard type values, so changing route, component or
            // subcomponent type selects a different set of point nodes.
            string geometryWizardXmlPointsInfoXpath = GetWizardXmlOtherPointPath(curPage.ComponentWizard.RouteType, curPage.ComponentWizard.ComponentType, curPage.ComponentWizard.SubComponentType);

            // If no node matches, the loop is skipped, but the cleared collection still reaches
            // GenerateGeometryTree below.
            XmlNodeList setGeometryNodeList = GetComponentWizardXmlDoc().DocumentElement.SelectNodes(geometryWizardXmlPointsInfoXpath);
            foreach (XmlNode setGeometryNode in setGeometryNodeList)
            {
                // Every selected node is expected to carry IsOptional and Name attributes, because
                // their Value is read without a check; the raw IsOptional text is also passed on
                // as the geometry type argument.
                string geometryType = setGeometryNode.Attributes.GetNamedItem("IsOptional").Value;
                // Only the exact text "1" marks a node as optional; "0", "true" or any other value
                // is treated as required and is always generated. Optional nodes are skipped only
                // when isNeedIncludeOption is false.
                if (isNeedIncludeOption == false && geometryType.Equals("1"))
                {
                    continue;
                }

                // Defaults to 1 when Number cannot be used. The empty catch covers a missing
                // attribute as well as non-numeric or overflowing text, so Number="3" gives 3,
                // while Number="abc" or Number="" leaves 1.
                int iNumber = 1;
                try
                {
                    iNumber = Convert.ToInt32(setGeometryNode.Attributes.GetNamedItem("Number").Value);
                }
                catch { }
                string strName = setGeometryNode.Attributes.GetNamedItem("Name").Value;
                // Nodes are processed in document order, so geometry is added in the order the XML
                // lists it.
                GenerateOneRequiredGeometry(curPage, strName, geometryType, iNumber);
            }

            // The tree is built only once, after every accepted node has been added, rather than
            // per node.
            curPage.ComponentWizard.SWExistGeometries.GenerateGeometryTree();

            #endregion
            return iReturn;
        }

        /// <summary>
        /// Summary description for GenerateExistGeometryRows(Brush, GridTableHandle, SWGeometyObj, string, GridDataTable, ref int).
        /// </summary>
        static private int GenerateExistGeometryRows(ComponentWizard ComponentWizard, System.Windows.Media.Brush brushFont,
                c_GridTableHandle tableHandle, SWGeometyObj oneExistGeometry, string strRealFeatName, c_GridDataTable gridGeometryTable, ref int iRequiredTableRowIndex)
        {
            // The value stays 0 on every path.
            int iReturn = 0;

            List<c_GridItemData> addNewGeomteryData = new List<c_GridItemData>();
            // This edit-button caption is used only in the else branch. The other branch replaces
            // it, and both branches are followed by reassignment to the feature name at the
            // geometry cell.
            string strDisplayText = RTCSResource.LoadResource("RTCW_GridTable_EditItem");

            // if it is not required, but customer add it
            if (oneExistGeometry.EditGeometryCMD.CommandExecute == null)
            {
                // A null edit command chooses the read-only form: an "exists" label plus an empty
                // label instead of edit and delete buttons. Either way, the first two cells are
                // actions and the row has four cells.
                c_GridItemStyle gridItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight), System.Windows.Media.Brushes.White, brushFont, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                strDisplayText = RTCSResource.LoadResource("RTCW_GridTable_ItemExist"); ;
                c_GridItemData itemObj = tableHandle.CreateGridItemData(e_GridItemType.e_Lable, strDisplayText, iRequiredTableRowIndex, 0, null, gridItemStyle);
                addNewGeomteryData.Add(itemObj);

                //Button & Command
                gridItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight), System.Windows.Media.Brushes.White, brushFont, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

                // The empty label fills the slot that the delete button takes in the other branch,
                // so both forms add the same number of cells in the same order.
                itemObj = tableHandle.CreateGridItemData(e_GridItemType.e_Lable, "", iRequiredTableRowIndex, 0, null, gridItemStyle);
                addNewGeomteryData.Add(itemObj);
            }
            else
            {
                c_GridItemStyle gridItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight),
                    System.Windows.Media.Brushes.White, brushFont, false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

                // Like every cell this method creates, the edit button is given column 0; it is
                // bound directly to the geometry's edit command.
                c_GridItemData itemObj = tableHandle.CreateGridItemData(e_GridItemType.e_Botton, strDisplayText, iRequiredTableRowIndex,
                    0, oneExistGeometry.EditGeometryCMD.CommandExecute, gridItemStyle);

                string strPromptMessage = RTCSResource.LoadResource("RTCW_EditBtn_ToolTip");
                itemObj.ItemToolTip = strPromptMessage;
                addNewGeomteryData.Add(itemObj);
                //Button & Command
                strDisplayText = RTCSResource.LoadResource("RTCW_GridTable_DelItem");
                gridItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight), System.Windows.Media.Brushes.White, brushFont,
                    false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

                // Only the edit command decides the branch; the delete command is bound as it
                // stands, without its own check.
                itemObj = tableHandle.CreateGridItemData(e_GridItemType.e_Botton, strDisplayText, iRequiredTableRowIndex, 0, oneExistGeometry.DelGeometryCMD.CommandExecute, gridItemStyle);
                strPromptMessage = RTCSResource.LoadResource("RTCW_DelBtn_ToolTip");
                itemObj.ItemToolTip = strPromptMessage;
                addNewGeomteryData.Add(itemObj);
            }


            // Geometry
            c_GridItemStyle itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), System.Windows.Media.Brushes.White, brushFont,
                false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

            // The name shown comes from the caller's strRealFeatName, not from the geometry
            // object, so the cell shows the feature name the caller resolved.
            strDisplayText = strRealFeatName;
            // The name is placed in an editable text box cell and carries the geometry's
            // ItemTextBlockTip as its tip.
            c_GridItemData gItemObj = tableHandle.CreateGridItemData(e_GridItemType.e_TextBox, strDisplayText, iRequiredTableRowIndex, 0, null, itemStyle);
            gItemObj.ItemTextBlockTip = oneExistGeometry.ItemTextBlockTip;
            addNewGeomteryData.Add(gItemObj);




            // Geometry
            itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), System.Windows.Media.Brushes.White, brushFont,
                false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

            // The type name goes into a read-only text block, unlike the name cell above.
            strDisplayText = oneExistGeometry.GeometryTypeName;
            gItemObj = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strDisplayText, iRequiredTableRowIndex, 0, null, itemStyle);
            addNewGeomteryData.Add(gItemObj);




            // The row keeps the list order: two action cells, then name, then type.
            c_GridRowData addNewGeomteryDataRow = tableHandle.CreateGridRowData(iRequiredTableRowIndex, addNewGeomteryData);
            gridGeometryTable.InsertOneRowData(addNewGeomteryDataRow);

            // Advances the shared counter so the next builder writes the following row; for
            // example, starting at 0, three calls in a row leave it at 3.
            iRequiredTableRowIndex = iRequiredTableRowIndex + 1;
            return iReturn;
        }

        /// <summary>
        /// Summary description for GenerateUnExistGeometryRows(c_GridTableHandle, Brush, SWGeometyObj, GridDataTable, ref int).
        /// </summary>
        static private int GenerateUnExistGeometryRows(c_GridTableHandle tableHandle, System.Windows.Media.Brush brushFont, SWGeometyObj oneUnExistGeometry,
                c_GridDataTable gridGeometryTable, ref int iRequiredTableRowIndex)
        {
            // The value stays 0 on every path.
            int iReturn = 0;

            // column 0, contain button for add geomtry
            List<c_GridItemData> addNewGeomteryData = new List<c_GridItemData>();
            c_GridItemStyle buttonStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight), System.Windows.Media.Brushes.White, brushFont,
                false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

            // For geometry not yet created, the first cell is an add button captioned with the add
            // command's DisplayName and bound to that command's execute handler.
            c_GridItemData itemObj = tableHandle.CreateGridItemData(e_GridItemType.e_Botton, oneUnExistGeometry.AddGeometryCMD.DisplayName, iRequiredTableRowIndex,
                0, oneUnExistGeometry.AddGeometryCMD.CommandExecute, buttonStyle);
            // The button tip comes from the geometry's ItemToolTip, whereas existing rows use
            // fixed resource tips.
            itemObj.ItemToolTip = oneUnExistGeometry.ItemToolTip;
            addNewGeomteryData.Add(itemObj);

            // Add space label
            c_GridItemStyle labelStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ButtonWidth), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight), System.Windows.Media.Brushes.White, brushFont,
                false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
            // The blank label takes the second slot, where existing rows show a delete button or
            // an empty label, so both row kinds have four cells.
            itemObj = tableHandle.CreateGridItemData(e_GridItemType.e_Lable, "", iRequiredTableRowIndex,
                0, null, labelStyle);
            addNewGeomteryData.Add(itemObj);

            // Geometry
            c_GridItemStyle itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), System.Windows.Media.Brushes.White, brushFont,
                false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

            // The name comes from the geometry object's GeometryName, unlike the existing-row
            // builder, which uses the caller-supplied feature name.
            itemObj = tableHandle.CreateGridItemData(e_GridItemType.e_TextBox, oneUnExistGeometry.GeometryName, iRequiredTableRowIndex, 0, null, itemStyle);
            itemObj.ItemTextBlockTip = oneUnExistGeometry.ItemTextBlockTip;
            addNewGeomteryData.Add(itemObj);

            // Geometry Type
            itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), System.Windows.Media.Brushes.White, brushFont,
                false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

            // The type name is read-only, matching the existing-row layout.
            itemObj = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, oneUnExistGeometry.GeometryTypeName, iRequiredTableRowIndex, 0, null, itemStyle);
            addNewGeomteryData.Add(itemObj);

            // Cell order is add button, blank, name, type.
            c_GridRowData addNewGeomteryDataRow = tableHandle.CreateGridRowData(iRequiredTableRowIndex, addNewGeomteryData);
            gridGeometryTable.InsertOneRowData(addNewGeomteryDataRow);

            // Moves the shared row index on by one for the next row.
            iRequiredTableRowIndex = iRequiredTableRowIndex + 1;
            return iReturn;
        }
        /// <summary>
        /// Lays out an existing geometry in the column-indexed layout. Name is at column 0, type at
        /// 1, the add button at 2 and the status text at 3, followed by edit and delete icons. Font
        /// colours are fixed here, since this variant takes no brush parameter.
        /// </summary>
        static private int GenerateExistGeometryRowsNew(ComponentWizard ComponentWizard, c_GridTableHandle tableHandle, SWGeometyObj oneExistGeometry, string strRealFeatName, c_GridDataTable gridGeometryTable, ref int iRequiredTableRowIndex)
        {
            int iReturn = 0;

            // Cells are collected in column order and passed as one list to CreateGridRowData.
            List<c_GridItemData> addNewGeomteryData = new List<c_GridItemData>();

            // Geometry
            c_GridItemStyle itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Black,
                false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

            // The displayed name is the caller's resolved feature name, as in the older
            // existing-row builder.
            c_GridItemData gItemObj = tableHandle.CreateGridItemData(e_GridItemType.e_TextBox, strRealFeatName, iRequiredTableRowIndex, 0, null, itemStyle);
            gItemObj.ItemTextBlockTip = oneExistGeometry.ItemTextBlockTip;
            addNewGeomteryData.Add(gItemObj);

            // Geometry
            itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Black,
                false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

            // The type name is read-only at column 1.
            gItemObj = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, oneExistGeometry.GeometryTypeName, iRequiredTableRowIndex, 1, null, itemStyle);
            addNewGeomteryData.Add(gItemObj);

            //Button & Command
            c_GridItemStyle gridItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth70), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight), Brushes.White, Brushes.Gray, false,
                Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
            // The add button is still shown for existing geometry, but in a gray font with a
            // narrower width than the text columns.
            c_GridItemData itemObj = tableHandle.CreateGridItemData(e_GridItemType.e_Botton, oneExistGeometry.AddGeometryCMD.DisplayName, iRequiredTableRowIndex, 2,
                oneExistGeometry.AddGeometryCMD.CommandExecute, gridItemStyle, false);
            itemObj.ItemToolTip = oneExistGeometry.ItemToolTip;
            addNewGeomteryData.Add(itemObj);

            // Geometry
            string strPointCounts = RTCSResource.LoadResource("RTCW_PointsColumn_Present");
            itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Black,
                false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

            // The status text is placed at column 3.
            gItemObj = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strPointCounts, iRequiredTableRowIndex, 3, null, itemStyle);
            addNewGeomteryData.Add(gItemObj);

            // A null edit command selects disabled edit and delete images placed at column 5.
            // Otherwise enabled images are placed at column 4 with tooltips. In both cases the
            // icons are bound to the geometry's edit and delete commands.
            if (oneExistGeometry.EditGeometryCMD.CommandExecute == null)
            {

                gridItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth40), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Green, false,
                    Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                // In this branch the command passed is the edit command that was just found to be
                // null.
                itemObj = tableHandle.CreateGridItemData(e_GridItemType.e_Icon, "", iRequiredTableRowIndex, 5, oneExistGeometry.EditGeometryCMD.CommandExecute, gridItemStyle);
                // Each icon cell gets a new Image element whose Source is taken from the wizard's
                // disabled edit image.
                itemObj.ReferenceElement = new Image();
                (itemObj.ReferenceElement as Image).Source = ComponentWizard.EditDisableImage.Source;
                addNewGeomteryData.Add(itemObj);


                //Button & Command
                gridItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth40), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Yellow, false,
                    Convert.ToInt32(e_GridFontSize.e_FontSize12), true, false);
                // The delete command is still bound here, even though the disabled image is shown.
                itemObj = tableHandle.CreateGridItemData(e_GridItemType.e_Icon, "", iRequiredTableRowIndex, 5, oneExistGeometry.DelGeometryCMD.CommandExecute, gridItemStyle);
                itemObj.ReferenceElement = new Image();
                (itemObj.ReferenceElement as Image).Source = ComponentWizard.DeleteDisableImage.Source;
                addNewGeomteryData.Add(itemObj);
            }
            else
            {
                // Tooltips are set only in the enabled branch; the disabled icons have none.
                string strFirstPromptMessage = RTCSResource.LoadResource("RTCW_EditBtn_ToolTip");
                gridItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth40), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Green, false,
                    Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
                // The enabled icons go to column 4, one column left of the disabled icons in the
                // other branch.
                itemObj = tableHandle.CreateGridItemData(e_GridItemType.e_Icon, "", iRequiredTableRowIndex, 4, oneExistGeometry.EditGeometryCMD.CommandExecute, gridItemStyle);
                itemObj.ItemToolTip = strFirstPromptMessage;
                itemObj.ReferenceElement = new Image();
                (itemObj.ReferenceElement as Image).Source = ComponentWizard.EditEnableImage.Source;
                addNewGeomteryData.Add(itemObj);
                //Button & Command
                string strSecondPromptMessage = RTCSResource.LoadResource("RTCW_DelBtn_ToolTip");
                gridItemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth40), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Yellow, false,
                    Convert.ToInt32(e_GridFontSize.e_FontSize12), true, false);
                // The delete icon shares column 4 with the edit icon; they differ by colour and by
                // the true flag in the style call.
                itemObj = tableHandle.CreateGridItemData(e_GridItemType.e_Icon, "", iRequiredTableRowIndex, 4, oneExistGeometry.DelGeometryCMD.CommandExecute, gridItemStyle);
                itemObj.ItemToolTip = strSecondPromptMessage;
                itemObj.ReferenceElement = new Image();
                (itemObj.ReferenceElement as Image).Source = ComponentWizard.DeleteEnableImage.Source;
                addNewGeomteryData.Add(itemObj);
            }

            // The row holds six cells in both branches.
            c_GridRowData addNewGeomteryDataRow = tableHandle.CreateGridRowData(iRequiredTableRowIndex, addNewGeomteryData);
            gridGeometryTable.InsertOneRowData(addNewGeomteryDataRow);

            // Advances the shared row index for the next builder call.
            iRequiredTableRowIndex = iRequiredTableRowIndex + 1;
            return iReturn;
        }

        /// <summary>
        /// Lays out a geometry that is not yet present, in the same column layout as the
        /// existing-row variant. The status text at column 3 depends on the counts, the route and
        /// component type and requiredNumber, which defaults to 0. The edit and delete icons are
        /// always disabled.
        /// </summary>
        static private int GenerateUnExistGeometryRowsNew(ComponentWizard ComponentWizard, c_GridTableHandle tableHandle, SWGeometyObj oneUnExistGeometry,
                        c_GridDataTable gridGeometryTable, ref int iRequiredTableRowIndex, int requiredNumber = 0)
        {
            // The value stays 0 on every path.
            int iReturn = 0;

            List<c_GridItemData> addNewGeomteryData = new List<c_GridItemData>();

            // Geometry
            c_GridItemStyle itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Black,
                false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

            // The name comes from GeometryName in an editable text box, with the geometry's
            // ItemTextBlockTip as its tip.
            c_GridItemData itemObj = tableHandle.CreateGridItemData(e_GridItemType.e_TextBox, oneUnExistGeometry.GeometryName, iRequiredTableRowIndex, 0, null, itemStyle);
            itemObj.ItemTextBlockTip = oneUnExistGeometry.ItemTextBlockTip;
            addNewGeomteryData.Add(itemObj);

            // Geometry Type
            itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth85), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Black,
                false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
            // The type name is read-only at column 1.
            itemObj = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, oneUnExistGeometry.GeometryTypeName, iRequiredTableRowIndex, 1, null, itemStyle);
            addNewGeomteryData.Add(itemObj);

            //Button & Command
            c_GridItemStyle buttonStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth70), Convert.ToInt32(e_GridItemHeight.e_ButtonHeight), Brushes.White, Brushes.Black, false,
                Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
            // The add button is bound to the add command in a black font, unlike the gray add
            // button on existing rows.
            itemObj = tableHandle.CreateGridItemData(e_GridItemType.e_Botton, oneUnExistGeometry.AddGeometryCMD.DisplayName, iRequiredTableRowIndex, 2, oneUnExistGeometry.AddGeometryCMD.CommandExecute, buttonStyle);
            itemObj.ItemToolTip = oneUnExistGeometry.ItemToolTip;
            addNewGeomteryData.Add(itemObj);

            // Geometry

            string strPointCounts = RTCSResource.LoadResource("RTCW_PointsColumn_Required");
            // These are the default status text ("required") and style; the last branch below
            // keeps this text and only swaps the style.
            itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Black,
                 false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);

            // These three resource strings are compared with the wizard's display values. The
            // special cases match only when the wizard holds exactly the same resource text for
            // route type, component type and point name.
            string strOptionString = RTCSResource.LoadResource("CMM_String_Clip");
            string strRouteType = RTCSResource.LoadResource("RTCW_RouteType_ElectricalRouting");
            string strClipGeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_ClipAxis");
            // Unmet counts in electrical-routing clip components are handled first. Math.Abs
            // ignores the sign of iRequireNumber: with iRequireNumber -3 and ExistNumber 1, 3 > 1
            // holds and the text becomes "2 " followed by the required text, in red. This case
            // ignores requiredNumber.
            if (Math.Abs(oneUnExistGeometry.iRequireNumber) > oneUnExistGeometry.ExistNumber
                && (ComponentWizard.DisplayRouteType == strRouteType && (ComponentWizard.ComponentType == strOptionString || ComponentWizard.SubComponentType == strOptionString)))
            {
                strPointCounts = (Math.Abs(oneUnExistGeometry.iRequireNumber) - oneUnExistGeometry.ExistNumber).ToString() + " " + RTCSResource.LoadResource("RTCW_PointsColumn_Required");
                itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Red,
                    true, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
            }
            else if (requiredNumber == 0)
            {
                // Reached only when the first case fails and requiredNumber is 0, including the
                // default. The row then shows the "present" text in gray, even though it describes
                // geometry that is not yet present.
                strPointCounts = RTCSResource.LoadResource("RTCW_PointsColumn_Present");
                itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Gray,
                    false, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
            }
            else if (((oneUnExistGeometry.GeometryName == strClipGeometryName && ComponentWizard.DisplayRouteType == strRouteType)
                        && (ComponentWizard.ComponentType == strOptionString || ComponentWizard.SubComponentType == strOptionString)))
            {
                // The clip-axis point in an electrical-routing clip component with a nonzero
                // requiredNumber, and no unmet count from the first case, is labelled optional in
                // blue.
                strPointCounts = RTCSResource.LoadResource("RTCW_String_Optional");
                itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Blue,
                    true, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
            }
            else
            {

                // In every other case the plain "required" text set above stays, and only the font
                // becomes red.
                itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth100), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Red,
                    true, Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
            }
            // The status text is placed at column 3 with whichever text and style the branches
            // chose.
            itemObj = tableHandle.CreateGridItemData(e_GridItemType.e_TextBlock, strPointCounts, iRequiredTableRowIndex, 3, null, itemStyle);
            addNewGeomteryData.Add(itemObj);

            //Button & Command
            itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth40), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Green, false,
                Convert.ToInt32(e_GridFontSize.e_FontSize12), false, false);
            // No command is bound to this edit icon, and it shows the disabled image, so the
            // action is unavailable until the geometry exists.
            itemObj = tableHandle.CreateGridItemData(e_GridItemType.e_Icon, "", iRequiredTableRowIndex, 4, null, itemStyle);
            itemObj.ReferenceElement = new Image();
            (itemObj.ReferenceElement as Image).Source = ComponentWizard.EditDisableImage.Source;
            addNewGeomteryData.Add(itemObj);

            itemStyle = tableHandle.CreateGridItemStyle(Convert.ToInt32(e_GridItemWidth.e_ColumnWidth40), Convert.ToInt32(e_GridItemHeight.e_ColumnHeight30), Brushes.White, Brushes.Yellow, false,
                Convert.ToInt32(e_GridFontSize.e_FontSize12), true, false);
            // The delete icon shares column 4 with the edit icon, also has no command, and shows
            // the disabled delete image.
            itemObj = tableHandle.CreateGridItemData(e_GridItemType.e_Icon, "", iRequiredTableRowIndex, 4, null, itemStyle);
            itemObj.ReferenceElement = new Image();
            (itemObj.ReferenceElement as Image).Source = ComponentWizard.DeleteDisableImage.Source;
            addNewGeomteryData.Add(itemObj);

            // The row holds six cells: name, type, add button, status and two disabled icons.
            c_GridRowData addNewGeomteryDataRow = tableHandle.CreateGridRowData(iRequiredTableRowIndex, addNewGeomteryData);
            gridGeometryTable.InsertOneRowData(addNewGeomteryDataRow);

            // Advances the shared row index so the next geometry row follows this one.
            iRequiredTableRowIndex = iRequiredTableRowIndex + 1;
            return iReturn;
        }

    }
}
