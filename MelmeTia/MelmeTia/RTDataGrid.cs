/*
 * Extends the WPF DataGrid so that Paste fills a selected block of cells from tab-separated
 * clipboard text, and repeats the clipboard block when the selection is larger. The static
 * constructor binds ApplicationCommands.Paste once for the class. The static handlers cast the
 * target and call virtual instance methods, so subclasses can replace the paste logic. Clipboard
 * text becomes rows of cells through GetStringDataFromClipboard and ParseTextFormat. A paste
 * result of 0 marks the shared FilterDataMgr instance as having changed cell values.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

/*
    Class for using if user wants to use multiple-selected paste.
    Example)
    Row  (1)Cell1 (2)cell2 (3)cell3
             A	      B	      C
    11	    123	    aaa	    3.14159
    24	    234 	bbb     2.14159
    32	    345	    ccc     1.14159

	Select Cell(1,1), Cell(2,2) and Cell(3,1) in this case and Copy and Paste.
    Row  (1)Cell1 (2)cell2 (3)cell3
             A	      B	      C     
    11	    A	    A       3.14159
    24	    B 	    b       2.14159
    32	    A	    c       1.14159
*/
namespace MelmeTia
{
	public class RTDataGrid : DataGrid
    {
        static RTDataGrid()
        {
            // You can capture more if you need.
            CommandManager.RegisterClassCommandBinding(
                                                            typeof(RTDataGrid), 
                                                            new CommandBinding
                                                            (
                                                                ApplicationCommands.Paste, 
                                                                OnExecutedPaste, 
                                                                OnCanExecutePaste
                                                            )
            );
        }

        private static void OnCanExecutePaste(object target, CanExecuteRoutedEventArgs args)
        {
            ((RTDataGrid)target).OnCanExecutePaste(args);
        }

        // Can excute paste
        protected virtual void OnCanExecutePaste(CanExecuteRoutedEventArgs args)
        {
            if(this.CurrentCell != null)
            {
                args.CanExecute = true;
                args.Handled = true;
            }
            // These lines run whatever CurrentCell holds, so paste is always reported as available
            // and handled here.
            args.CanExecute = true;
            args.Handled = true;
        }

        private static void OnExecutedPaste(object target, ExecutedRoutedEventArgs args)
        {
            // The virtual call runs a subclass override when there is one, so that override's
            // return code also decides the flag; -1 and -2 leave it untouched.
            int iResult = ((RTDataGrid)target).OnExecutedPaste(args);
			if(iResult == 0)
			{
				FilterDataMgr.GetInstance.DataTableCellValueChanged = true;
			}			
		}

		public static List<string[]> GetStringDataFromClipboard()
		{
			List<string[]> stringDataFromClipboard = null;

			object clipBoardData = null;
			if ((clipBoardData = Clipboard.GetDataObject().GetData(DataFormats.Text)) != null)
			{
				// some programs like Excel uses MemoryStream instead of string
				var dataString = clipBoardData as string ?? (clipBoardData is MemoryStream ? new StreamReader(clipBoardData as MemoryStream).ReadToEnd() : null);

				// if clipboard contains string then parse it into the List<string[]> format
				string[] rowsList = dataString.Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);

				// if incorrect string format obtained or if the list is empty return
				if (rowsList == null || rowsList.Length == 0)
				{
					return null;
				}

				stringDataFromClipboard = new List<string[]>();
				for (var i = 0; i < rowsList.Length; i++)
				{
					// parse one row of the table format
					string[] row = ParseTextFormat(rowsList[i]);
					stringDataFromClipboard.Add(row);
				}
			}

			// Null when the clipboard holds no text; otherwise one array per non-empty line, and
			// these arrays can differ in length.
			return stringDataFromClipboard;
		}

        // Convert clip board string to array
        private static string[] ParseTextFormat(string strForParse)
        {
            List<string> aryCells = new List<string>();
            int i = 0, j = 0;
            // Example: for "ab\tc", j is 2 at the tab, so "ab" is cut and i and j jump to 3; the
            // last character then takes Substring(3), which gives ["ab","c"].
            for (int c = 0; c < strForParse.Length; c++)
            {
                if (strForParse[c] == '\t')
                {
                    aryCells.Add(strForParse.Substring(i, j - i));
                    i = j + 1;
                    j = i;
                }
                else
                {
                    if (c + 1 == strForParse.Length)
                    {
                        aryCells.Add(strForParse.Substring(i));
                        break;
                    }
                    j++;
                }
            }

            return aryCells.ToArray();
        }

        protected virtual int OnExecutedPaste(ExecutedRoutedEventArgs args)
        {
            var strData = GetStringDataFromClipboard();
            if (strData == null)
                return -1;

            var lstSelectedCells = this.SelectedCells;
            if (lstSelectedCells.Count == 0)
                return -2;

            // Min and max form the bounding box of the selection by item index and display index,
            // so unselected cells inside the box are pasted into as well.
            int minRow = int.MaxValue, minCol = int.MaxValue, maxRow = int.MinValue, maxCol = int.MinValue;

            foreach (var selectedCell in lstSelectedCells)
            {
                var rowIndex = this.Items.IndexOf(selectedCell.Item);
                if (minRow > rowIndex)
                    minRow = rowIndex;

                if (maxRow < rowIndex)
                    maxRow = rowIndex;

                var columnIndex = selectedCell.Column.DisplayIndex;
                if (minCol > columnIndex)
                    minCol = columnIndex;

                if (maxCol < columnIndex)
                    maxCol = columnIndex;
            }
            int iSelectedRow = maxRow - minRow + 1;
            int iSelectedColumn = maxCol - minCol + 1;

            int iLastPasteRow = maxRow;
            // The area grows only when the clipboard is bigger than the box: four clipboard rows
            // into a one-row selection at row 5 give a last paste row of 5 + 4 - 1 = 8. The width
            // uses the cell count of the first clipboard row.
            if (iSelectedRow < strData.Count)
            {
                iLastPasteRow = iLastPasteRow + strData.Count - iSelectedRow;
            }
            int iLastPasteColumn = maxCol;
            if (iSelectedColumn < strData[0].Length)
            {
                iLastPasteColumn = iLastPasteColumn + strData[0].Length - iSelectedColumn;
            }
            var iLastRow = this.Items.Count - 1;
            var iLastCol = this.Columns.Count - 1;

            int i = 0;
            for (int r = minRow; r < iLastRow && r <= iLastPasteRow; r++)
            {
                // Resetting i repeats the clipboard rows: three selected rows with two clipboard
                // rows take clipboard rows 0, 1, 0, as in the example at the top of the file.
                if (i >= strData.Count)
                        i = 0;
                int j = 0;
                for (int c = minCol; c <= iLastCol && c <= iLastPasteColumn; c++)
                {
                    // j wraps the same way across columns and also advances past read-only
                    // columns, so each clipboard cell stays tied to its position.
                    if (j >= strData[i].Length)
                        j = 0;
                    var column = this.ColumnFromDisplayIndex(c);
                    if (!column.IsReadOnly)
                    {
                        // The column itself converts and stores the text through its clipboard
                        // paste hook.
                        column.OnPastingCellClipboardContent(this.Items[r], strData[i][j]);
                    }
                    j++;
                }
                i++;
            }
            return 0;
        }        
    }
}
