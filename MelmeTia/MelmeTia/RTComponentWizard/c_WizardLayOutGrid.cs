/*
 * Builds WPF controls for the wizard's data tables. Each table gets a row in a parent Grid, a
 * ScrollViewer in that row and an inner Grid inside the viewer; the table keeps references to all
 * three. LayOutOneGridTable then runs three steps in order. SplitGrid defines the inner grid's
 * rows and columns, DistributeGridIndex gives every item a row, column and span, and
 * CreateRowItemObject builds one control per item at those positions. Each item keeps its control
 * in ReferenceElement. RefGridElement must be set before LayOutOneGridTable runs, since both the
 * split and the create step read it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.Generic;
using MelmeTia.Utility;
using MelmeTia.Resources;


namespace MelmeTia.RTComponentWizard
{
    // Define the class
    public class c_WizardLayOutGrid
    {
        ///================================================================
        #region CONSTRUCTOR
        ///================================================================
        public c_WizardLayOutGrid()
        {
        }
        #endregion

        /// <summary>
        /// Stacks several tables vertically in one parent Grid and always returns 0.
        /// </summary>
        public int LayOutGridTables(List<c_GridDataTable> arrGridTable, Grid parentGrid)
        {
            // All parent rows are added before any table is placed, so row i exists when the
            // viewer for table i is assigned to it. The rows keep the default RowDefinition
            // height.
            for(int i = 0; i <arrGridTable.Count; i++)
            {
                RowDefinition  nRowDef = new RowDefinition();
                nRowDef.Name = "row" + (i).ToString();
                parentGrid.RowDefinitions.Add(nRowDef);
            }
            //
            // Now, we need to layout each grid, put the grid object into the big parent grid
            // and prepare for the next stage 
            for(int i = 0; i < arrGridTable.Count; i++)
            {
                arrGridTable[i].ParentGridElement = parentGrid;
                //==============================================
                //
                //  to put the table grid into a scroll Viewer
                //  because the big table grid will be bigger than the 1st Viewer
                //
                //==================================================
                ScrollViewer newScroll = new ScrollViewer();
                // Auto scrollbars appear only when the inner grid is bigger than the space its row
                // gets.
                newScroll.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
                newScroll.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                Grid.SetRow(newScroll, i);
                //
                // change the margin
                //
                if (i > 0)
                {
                    // Every table after the first is pushed 20 pixels down from the one above it.
                    newScroll.Margin = new Thickness(0.0, 20.0, 0.0, 0.0);
                }
                parentGrid.Children.Add(newScroll);
                // The table keeps its viewer so the caller can reach it after layout.
                arrGridTable[i].ScrollViewElement = newScroll;
                //==============================================
                //  Prepare the parent grid table, 
                // 
                //==================================================
                Grid nInternalGrid = new Grid();
                // This is the grid that SplitGrid and CreateRowItemObject fill, so it must be set
                // before LayOutOneGridTable is called.
                arrGridTable[i].RefGridElement = nInternalGrid;
                newScroll.Content = nInternalGrid;
                //
                // Now, do the layout of the grid
                //
                LayOutOneGridTable(arrGridTable[i]);
            } // for(int i = 0; i < arrGridTable.Count; i++)
            return 0;
        }
       /// <summary>
       /// Places a single table in the parent Grid with a fixed row height picked from its title
       /// and the IsInvalidCp flag. It always returns 0.
       /// </summary>
       public int LayOutGridTablesForNewUi(c_GridDataTable GridTable, Grid parentGrid,bool IsInvalidCp)
       {
               RowDefinition nRowDef = new RowDefinition();
               nRowDef.Name = "row" + (0).ToString();
               // Heights in pixels: "RPointTable" is 55. "RadioButtonTable" is 100 when
               // IsInvalidCp is true, and otherwise it and "MateRefTable1" are 133. "CPointTable"
               // is 77 when IsInvalidCp is true, and every other case is 100. For example,
               // "CPointTable" with IsInvalidCp false falls through to 100.
               if (GridTable.GridTitle == "RPointTable")
               {
                   GridLength li = new GridLength(55);
                   nRowDef.Height = li;
               }
               
               else if (GridTable.GridTitle == "RadioButtonTable"||GridTable.GridTitle=="MateRefTable1")
               {
                   // The invalid flag only shortens the radio button table; "MateRefTable1" stays
                   // 133 whatever the flag is.
                   if (IsInvalidCp && GridTable.GridTitle == "RadioButtonTable")
                   {
                       GridLength lii = new GridLength(100);
                       nRowDef.Height = lii;
                   }
                   else
                   {
                       GridLength li1 = new GridLength(133);
                       nRowDef.Height = li1;
                   }
               }
               else if (IsInvalidCp && GridTable.GridTitle == "CPointTable")
               {
                   GridLength aa = new GridLength(77);
                   nRowDef.Height = aa;
               }
               else
               {
                   GridLength li = new GridLength(100);
                   nRowDef.Height = li;
               }
               // The new row is added to the end of the row list, but the viewer below is always
               // set to row 0.
               parentGrid.RowDefinitions.Add(nRowDef);

           //
           // Now, we need to layout the grid, put the grid object into the big parent grid
           // and prepare for the next stage 
               GridTable.ParentGridElement = parentGrid;
               //==============================================
               //
               //  to put the table grid into a scroll Viewer
               //  because the big table grid will be bigger than the 1st Viewer
               //
               //==================================================
               ScrollViewer newScroll = new ScrollViewer();
               newScroll.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
               newScroll.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
               // Grid row 0 is used whatever rows the parent already has.
               Grid.SetRow(newScroll, 0);
               parentGrid.Children.Add(newScroll);
               GridTable.ScrollViewElement = newScroll;
               //==============================================
               //  Prepare the parent grid table, 
               // 
               //==================================================
               Grid nInternalGrid = new Grid();
               GridTable.RefGridElement = nInternalGrid;
               newScroll.Content = nInternalGrid;
               //
               // Now, do the layout of the grid
               //
               LayOutOneGridTable(GridTable);
           // The result of LayOutOneGridTable is not checked, because it returns 0 on every path.
           return 0;
       }
        /// <summary>
        /// layout one grid table
        /// Main work is split the table
        /// Secondly for each grid, we need to creat UI elements
        /// </summary>
        /// <param name="gridTable"></param>
        /// <returns></returns>
        public int LayOutOneGridTable(c_GridDataTable gridTable)
        {
            // Every exit returns 0: a null table, no rows or columns, a split failure
            // (RefGridElement is not a Grid) or no row data. Callers therefore can't tell from the
            // result whether anything was built.
            if(gridTable == null)
            {
                return 0;
            }
            // Both counts come from the table data. A table with no columns or no rows produces no
            // UI at all.
            int nColumnNum = gridTable.GetColumCount();
            int nRowNum = gridTable.GetRowCount();
            if(nRowNum < 1 || nColumnNum < 1)
            {
                return 0;
            }
            List<c_GridColumnName> arrColumnName = gridTable.GetAllColumnName();
            List<int> arrRowHeight = gridTable.GetRowHeight();
            // Rows and columns must be defined before items are placed; Grid.SetRow or SetColumn
            // past the defined range only clamps the element into the last row or column.
            if(!SplitGrid(gridTable.RefGridElement as Grid,arrColumnName,arrRowHeight))
            {
                return 0;
            }
            // Positions have to be set on the items before CreateOneItemObject reads them.
            if(!DistributeGridIndex(gridTable,nRowNum,nColumnNum))
            {
                return 0;
            }
            // The bool result is ignored. A null inner grid was already stopped by SplitGrid, so
            // in practice this only builds the controls.
            CreateRowItemObject(gridTable);
            return 0;
        }
        #region Distribute
        /// <summary>
        /// Each row data entry becomes one grid row, in list order, so the row at list index k goes
        /// to grid row k. The span is always one row, because nRow never changes.
        /// </summary>
        private bool DistributeGridIndex(c_GridDataTable gridTable, int nRowNum, int nColumnNum)
        {
            List<c_GridRowData> arrAllRow = gridTable.GetAllRowData();
            if (arrAllRow.Count == 0)
            {
                return false;
            }
            int nStartRow = 0;
            // nRow is the row span for every item and stays 1.
            int nRow = 1;
            for (int nRowIndex = 0; nRowIndex < arrAllRow.Count; nRowIndex++)
            {
                int nCurrentColumn = 0;
                int nColSpan = 1;
                //
                // We need to get all items in the row
                //
                c_GridRowData currentRowData = arrAllRow[nRowIndex];
                List<c_GridItemData> arrItem = currentRowData.GetAllItems();
                // A title row uses only its first item, placed at column 0 and spanning all
                // columns. With 3 columns, the title covers columns 0 to 2 and any other items in
                // that row are left without a position.
                if (currentRowData.IsTitleRow)
                {
                    c_GridItemData vTitleItem = arrItem[0];
                    vTitleItem.ItemGridCoIndex = nCurrentColumn;
                    vTitleItem.ItemGridCoSpan = nColumnNum;
                    vTitleItem.ItemGridRowIndex = nStartRow;
                    vTitleItem.ItemGridRowSpan = nRow;
                }
                else if (currentRowData.IsMsgRow)
                { 
                    // Every item of a message row starts at column 0 and spans all columns, so
                    // several items in one message row sit over one another in the same cell.
                    for (int nItem = 0; nItem < arrItem.Count; nItem++)
                    {
                        c_GridItemData aItem = arrItem[nItem];
                        aItem.ItemGridCoIndex = nCurrentColumn;
                        aItem.ItemGridCoSpan = nColumnNum;
                        aItem.ItemGridRowIndex = nStartRow;
                        aItem.ItemGridRowSpan = nRow;
                    }
                }
                else
                { 
                    // In a normal row the k-th item goes to column k with span 1. Items A, B and C
                    // land in columns 0, 1 and 2; items past the last defined column are clamped
                    // by the Grid into it.
                    for (int nItem = 0; nItem < arrItem.Count; nItem++)
                    {
                        c_GridItemData aItem = arrItem[nItem];
                        aItem.ItemGridCoIndex = nCurrentColumn;
                        aItem.ItemGridCoSpan = nColSpan;
                        aItem.ItemGridRowIndex = nStartRow;
                        aItem.ItemGridRowSpan = nRow;
                        nCurrentColumn++;
                    } // for(int nItem = 0; nItem < arrItem.Count; nItem++)
                }
                // Moves to the next grid row for the next row data entry, whatever kind of row
                // this one was.
                nStartRow++;
            } // for(int nRowIndex; nRowIndex < arrAllRow.Count; nRowIndex)
            return true;
        } // Distribute Grid Index
         
        #endregion

        #region Create
        /// <summary>
        /// Create the UI element object
        /// </summary>
        /// <param name="gridTable"></param>
        /// <returns></returns>
        private bool CreateRowItemObject(c_GridDataTable gridTable)
        {
            // No rows counts as success, with nothing built.
            List<c_GridRowData> arrAllRow = gridTable.GetAllRowData();
            if (arrAllRow.Count == 0)
            {
                return true;
            }
            // Controls are added to the table's inner grid, not to the outer parent.
            Grid parentGrid = gridTable.RefGridElement as Grid;
            if (parentGrid == null)
            {
                return false;
            }
            for (int nRowIndex = 0; nRowIndex < arrAllRow.Count; nRowIndex++)
            { 
                //
                // We need to get all items in the row
                //
                c_GridRowData currentRowData = arrAllRow[nRowIndex];
                List<c_GridItemData> arrItem = currentRowData.GetAllItems();
                // Items are created in row order and then in item order, which is also the order
                // they are added to Children. Later items are drawn above earlier ones where they
                // overlap.
                for (int nItem = 0; nItem < arrItem.Count; nItem++)
                {
                    CreateOneItemObject(parentGrid, arrItem[nItem]);
                }
            } // for(int nRowIndex; nRowIndex < arrAllRow.Count; nRowIndex)
            return true;
        } // CreateRowItemObject
        /// <summary>
        /// Builds or configures one control for an item, stores it in the item's ReferenceElement
        /// and adds it to the grid at the position DistributeGridIndex gave it. It always returns
        /// true.
        /// </summary>
        private bool CreateOneItemObject(Grid currentGrid, c_GridItemData oneItem)
        {
            UIElement currentElement = null;

            // Item types not handled by a case leave currentElement null, so nothing is added for
            // them.
            switch (oneItem.ItemType)
            {
                // The button's Command comes from the item's BtnExecute, so clicking runs whatever
                // command the item carries.
                case e_GridItemType.e_Botton:
                    {
                        currentElement = new Button();
                        ((Button)currentElement).Content = oneItem.ItemText;
                        ((Button)currentElement).IsEnabled = oneItem.ItemEnabledState;
                        ((Button)currentElement).ToolTip = oneItem.ItemToolTip;
                        ((Button)currentElement).Height = oneItem.GridItemStyle.ItemHeight;
                        ((Button)currentElement).Width = oneItem.GridItemStyle.ItemWidth;
                        ((Button)currentElement).Foreground = oneItem.GridItemStyle.ItemForeBrush;
                        ((Button)currentElement).FontSize = oneItem.GridItemStyle.ItemFontSize;
                        // H A V C 
                        ((Button)currentElement).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        // Only the button whose text equals the "add item" resource is aligned to
                        // the top. The "add button" text and any other text both get Center.
                        if (oneItem.ItemText.Equals(RTCSResource.LoadResource("RTCW_GridTable_AddItem")))
                            ((Button)currentElement).VerticalAlignment = System.Windows.VerticalAlignment.Top;
                        else if(oneItem.ItemText.Equals(RTCSResource.LoadResource("RTCW_GridTable_AddButton")))
                            ((Button)currentElement).VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        else
                            ((Button)currentElement).VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        ((Button)currentElement).Margin = new Thickness(0.0 ,5.0 ,0.0, 0.0);
                        if (oneItem.GridItemStyle.IsItemFontWeight)
                        {
                            ((Button)currentElement).FontWeight = new FontWeight();
                        }
                        ((Button)currentElement).Command = oneItem.BtnExecute;
                        // Stored so the item can reach its control later, for example to change it
                        // after layout.
                        oneItem.ReferenceElement = currentElement;
                    }
                    break;
                case e_GridItemType.e_CheckBox:
                    {
                        currentElement = new CheckBox();
                        ((CheckBox)currentElement).Content = oneItem.ItemText;
                        ((CheckBox)currentElement).Height = oneItem.GridItemStyle.ItemHeight;
                        ((CheckBox)currentElement).Width = oneItem.GridItemStyle.ItemWidth;
                        ((CheckBox)currentElement).Foreground = oneItem.GridItemStyle.ItemForeBrush;
                        // H A V C 
                        ((CheckBox)currentElement).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        ((CheckBox)currentElement).VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        ((CheckBox)currentElement).VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
                        ((CheckBox)currentElement).HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                        // I
                        ((CheckBox)currentElement).Margin = new Thickness(0.0 , 5.0, 0.0, 0.0);
                        if (oneItem.GridItemStyle.IsItemFontWeight)
                        {
                            ((CheckBox)currentElement).FontWeight = new FontWeight();
                        }
                        oneItem.ReferenceElement = currentElement;
                    }
                    break;
                case e_GridItemType.e_Image:
                    {
                        // Image items are not created here: ReferenceElement must already hold an
                        // Image, or the cast throws. This code only sizes, aligns and places it.
                        currentElement = oneItem.ReferenceElement;
                        ((Image)currentElement).Height = oneItem.GridItemStyle.ItemHeight;
                        ((Image)currentElement).Width = oneItem.GridItemStyle.ItemWidth;
                        Thickness cMargin = oneItem.GridItemStyle.ItemMargin;
                         ((Image)currentElement).Margin = oneItem.GridItemStyle.ItemMargin;
                        // H A V C 
                        ((Image)currentElement).VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        ((Image)currentElement).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        ((Image)currentElement).Stretch = System.Windows.Media.Stretch.None;
                    }
                    break;
                case e_GridItemType.e_Lable:
                    {
                        currentElement = new Label();
                       
                        ((Label)currentElement).Content = oneItem.ItemText;
                        ((Label)currentElement).Foreground = oneItem.GridItemStyle.ItemForeBrush;
                        // H A V C 
                        ((Label)currentElement).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        ((Label)currentElement).VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        // I
                        ((Label)currentElement).Margin = new Thickness(0.0, 5.0, 0.0, 0.0);
                        if (oneItem.GridItemStyle.IsItemFontWeight)
                        {
                            ((Label)currentElement).FontWeight = new FontWeight();
                        }
                        oneItem.ReferenceElement = currentElement;
                    }
                    break;
                case e_GridItemType.e_TextBlock:
                    {
                        currentElement = new TextBlock();
                        ((TextBlock)currentElement).Text = oneItem.ItemText;
                        // A tooltip is set only for non-null, non-empty text, so blank tips show
                        // no empty popup.
                        if (oneItem.ItemTextBlockTip != null && !oneItem.ItemTextBlockTip.Equals(""))
                        {
                            ((TextBlock)currentElement).ToolTip = oneItem.ItemTextBlockTip;
                        }
                        ((TextBlock)currentElement).Foreground = oneItem.GridItemStyle.ItemForeBrush;
                        // Both branches leave TextAlignment equal to the style's value, since the
                        // else branch runs only when that value is already Left.
                        if(oneItem.GridItemStyle.txtAlignment!=TextAlignment.Left )
                        {
                            ((TextBlock)currentElement).TextAlignment = oneItem.GridItemStyle.txtAlignment;
                        }
                        else
                        {
                            ((TextBlock)currentElement).TextAlignment = TextAlignment.Left;
                        }
                        ((TextBlock)currentElement).TextWrapping = System.Windows.TextWrapping.Wrap;
                        // H A V C 
                        ((TextBlock)currentElement).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        ((TextBlock)currentElement).VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        ((TextBlock)currentElement).FontSize = oneItem.GridItemStyle.ItemFontSize;
                        Thickness qqqThickness = oneItem.GridItemStyle.ItemMargin;
                        // I
                        ((TextBlock)currentElement).Margin = oneItem.GridItemStyle.ItemMargin;
                        // Bold takes precedence: italic is applied only when the style does not
                        // ask for bold, so a style with both flags shows bold, non-italic text.
                        if (oneItem.GridItemStyle.IsItemFontWeight)
                        {
                            ((TextBlock)currentElement).FontWeight = FontWeights.Bold;
                        }
                        else if (oneItem.GridItemStyle.IsFontItalic)
                        {
                            ((TextBlock)currentElement).FontStyle = FontStyles.Italic;
                        }
                        oneItem.ReferenceElement = currentElement;
                    }
                    break;
                case e_GridItemType.e_TextBox:
                    {
                        // The text box is read-only, borderless and transparent, so it looks like
                        // a text block while its text can still be selected.
                        currentElement = new TextBox();
                        ((TextBox)currentElement).Text = oneItem.ItemText;
                        if (oneItem.ItemTextBlockTip != null && !oneItem.ItemTextBlockTip.Equals(""))
                        {
                            ((TextBox)currentElement).ToolTip = oneItem.ItemTextBlockTip;
                        }
                        ((TextBox)currentElement).Foreground = oneItem.GridItemStyle.ItemForeBrush;
                        if (oneItem.GridItemStyle.txtAlignment != TextAlignment.Left)
                        {
                            ((TextBox)currentElement).TextAlignment = oneItem.GridItemStyle.txtAlignment;
                        }
                        else
                        {
                            ((TextBox)currentElement).TextAlignment = TextAlignment.Left;
                        }
                        ((TextBox)currentElement).IsReadOnly = true;
                        ((TextBox)currentElement).BorderThickness = new Thickness(0, 0, 0, 0);
                        ((TextBox)currentElement).Background = Brushes.Transparent;
                        ((TextBox)currentElement).TextWrapping = System.Windows.TextWrapping.Wrap;
                        // H A V C 
                        ((TextBox)currentElement).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        ((TextBox)currentElement).VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        ((TextBox)currentElement).FontSize = oneItem.GridItemStyle.ItemFontSize;
                        Thickness qqqThickness = oneItem.GridItemStyle.ItemMargin;
                        // I
                        ((TextBox)currentElement).Margin = oneItem.GridItemStyle.ItemMargin;
                        if (oneItem.GridItemStyle.IsItemFontWeight)
                        {
                            ((TextBox)currentElement).FontWeight = FontWeights.Bold;
                        }
                        oneItem.ReferenceElement = currentElement;
                    }
                    break;
                case e_GridItemType.e_ComboBox:
                    {
                        // The SelectionChanged handler is attached before SelectedIndex is set.
                        // Setting ListIndex to a different value than the current -1 therefore
                        // raises the item's handler once for the initial selection.
                        currentElement = new ComboBox();
                        ((ComboBox)currentElement).ItemsSource = oneItem.ListContent;
                        ((ComboBox)currentElement).Height = oneItem.GridItemStyle.ItemHeight;
                        ((ComboBox)currentElement).Width = oneItem.GridItemStyle.ItemWidth;
                        ((ComboBox)currentElement).Foreground = oneItem.GridItemStyle.ItemForeBrush;
                        // H A V C 
                        ((ComboBox)currentElement).FontSize = oneItem.GridItemStyle.ItemFontSize;
                        ((ComboBox)currentElement).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        ((ComboBox)currentElement).VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        ((ComboBox)currentElement).Margin = new Thickness(0.0, 5.0, 0.0, 0.0);
                        ((ComboBox)currentElement).SelectionChanged += new SelectionChangedEventHandler(oneItem.selChangeHandler);
                       
                        ((ComboBox)currentElement).SelectedIndex = oneItem.ListIndex;
                        oneItem.ReferenceElement = currentElement;
                        break;
                    }
                    case e_GridItemType.e_RadioButton:
                    {
                        // The item builds its own child grid of radio buttons, which is then
                        // placed like any other control.
                        currentElement = oneItem.createChildGridWithRadioButtons();
                        oneItem.ReferenceElement = currentElement;
                        break;
                    }

                case e_GridItemType.e_Icon:
                    {
                        // As with images, the icon's Image must already exist in ReferenceElement.
                        currentElement = oneItem.ReferenceElement;
                        ((Image)currentElement).Height = oneItem.GridItemStyle.ItemHeight;
                        ((Image)currentElement).Width = oneItem.GridItemStyle.ItemWidth;
                        ((Image)currentElement).IsEnabled = oneItem.ItemEnabledState;
                        // The tooltip is shown only while the icon is enabled.
                        if (oneItem.ItemEnabledState)
                        {
                            ((Image)currentElement).ToolTip = oneItem.ItemToolTip;
                        }
                        Thickness cMargin = oneItem.GridItemStyle.ItemMargin;
                        ((Image)currentElement).Margin = oneItem.GridItemStyle.ItemMargin;
                        // H A V C 
                        ((Image)currentElement).VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        // Icons are the only items that can be right-aligned in their cell,
                        // through the style's IsItemAlignmentRight flag.
                        if (oneItem.GridItemStyle.IsItemAlignmentRight)
                        {
                            ((Image)currentElement).HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                        }
                        else
                        {
                            ((Image)currentElement).HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        }
                        ((Image)currentElement).Stretch = System.Windows.Media.Stretch.None;
                        //
                        // Add Into Command
                        //
                        MouseGesture gesture = new MouseGesture();
                        // An Image has no Command property, so a left-click MouseBinding makes the
                        // icon run the item's BtnExecute like a button would.
                        gesture.MouseAction = MouseAction.LeftClick;
                        MouseBinding mouseBinding = new MouseBinding();
                        mouseBinding.Gesture = gesture;
                        mouseBinding.Command = oneItem.BtnExecute;
                        ((Image)currentElement).InputBindings.Add(mouseBinding);
                    }
                    break;
                default:
                    break;
            } // switch (oneItem.ItemType)
            // A null control, from an unhandled item type, is skipped, so no empty child is added.
            if (currentElement != null)
            {
                // The row, column and spans come from DistributeGridIndex; this step only applies
                // them.
                Grid.SetRow(currentElement, oneItem.ItemGridRowIndex);
                Grid.SetRowSpan(currentElement, oneItem.ItemGridRowSpan);
                Grid.SetColumn(currentElement, oneItem.ItemGridCoIndex);
                Grid.SetColumnSpan(currentElement, oneItem.ItemGridCoSpan);
                currentGrid.Children.Add(currentElement);
            }
            return true;
        } // CreateOneItemObject
        #endregion
        #region Grid 分割
        /// <summary>
        /// / decide the grid row,column
        /// </summary>
        /// <param name="current"></param>
        /// <param name="arrColumn"></param>
        /// <param name="arrRowHeight"></param>
        /// <returns></returns>
        private bool SplitGrid(Grid current ,List<c_GridColumnName> arrColumn, List<int> arrRowHeight)
        {
            // Fails when the table's inner grid is missing or is not a Grid, because the caller
            // passes RefGridElement with "as".
            if(current == null)
            {
                return false;
            }
            // One row is defined per entry in arrRowHeight, named "row0", "row1", and so on. Each
            // row keeps the default RowDefinition height.
            for (int i = 0; i < arrRowHeight.Count; i++)
            {
                RowDefinition nRowDef = new RowDefinition();
                nRowDef.Name = "row" + (i).ToString();
                current.RowDefinitions.Add(nRowDef);
            }
            for(int i = 0; i < arrColumn.Count; i++)
            {
                ColumnDefinition nColDef = new ColumnDefinition();
                nColDef.Name = "col" + (i).ToString();
                // Column widths are fixed in pixels from each column's ColumnWidth. Widths of 120
                // and 80 give a 200-pixel-wide grid, which the surrounding ScrollViewer scrolls if
                // the space is narrower.
                GridLength nGridLength = new GridLength(arrColumn[i].ColumnWidth, GridUnitType.Pixel);
                nColDef.Width = nGridLength;
                current.ColumnDefinitions.Add(nColDef);
            }
            return true;
        }
        #endregion
    }
}
