/*
 * Adds copy, and a table-based paste, to a grid whose DataContext is a ManageLibraryDBModel. Copy
 * writes the selected rows as tab-separated text with CRLF line ends, which is the format
 * GetStringDataFromClipboard reads back. The paste override does not go through column paste
 * hooks; it writes clipboard text straight into the model's DataTable rows, which it finds through
 * the table's default view. Both copy and paste find table columns by the HeadName of each
 * column's myTemplateHeader.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MelmeTia
{
	/// <summary>
	/// Manager Library DataGrid code.
	/// </summary>
	public class RTManagerLibDBGrid : RTDataGrid
	{
        static RTManagerLibDBGrid()
		{
			// copy command
			CommandBinding copyCmdBinding = new CommandBinding(
						ApplicationCommands.Copy,
						CopyCmdExecuted,
						CopyCmdCanExecute);
			// Paste keeps the base class binding; the virtual call in that binding's handler
			// reaches the override below.
			CommandManager.RegisterClassCommandBinding(typeof(RTManagerLibDBGrid), copyCmdBinding); 
        }

		/// <summary>
		/// Copy eexcute function
		/// </summary>
		private static void CopyCmdExecuted(object target, ExecutedRoutedEventArgs e) 
		{
			((RTManagerLibDBGrid)target).CopyCmdExecuted(e);
		}


		protected virtual int CopyCmdExecuted(ExecutedRoutedEventArgs args)
		{
			// Get selected cell list
			var lstSelectedCells = this.SelectedCells;
			if (lstSelectedCells.Count == 0)
				return -2;

			// Only the row range is tracked. Columns come from the distinct header names of the
			// selected cells, in the order the selection lists them, not in grid order.
			int iStartRow = int.MaxValue;
			int iEndRow = int.MinValue;
            var lstColumHeaders = new List<string>();

			// Calculate selected cells for copy
            foreach (var selectedCell in lstSelectedCells)
            {
                var iRow = this.Items.IndexOf(selectedCell.Item);
                if (iStartRow > iRow)
                    iStartRow = iRow;

                if (iEndRow < iRow)
                    iEndRow = iRow;

                var headerName = (myTemplateHeader)selectedCell.Column.Header;
                // Removing duplicates by HeadName keeps one copied column per header, even when
                // many rows of that column are selected.
                if(headerName != null && !lstColumHeaders.Contains(headerName.HeadName))
                {
                    lstColumHeaders.Add(headerName.HeadName);
                }
            }

			// A value of -1 here means a selected item was not found in Items.
			if (iStartRow < 0)
				return 0;

			var iLastRow = this.Items.Count - 1;
			
			DataTable dt = ((ManageLibraryDBModel)this.DataContext).GetDataGridTable();
			string strCopyText = string.Empty;
			// Every row between the first and last selected row is copied, including rows that are
			// not selected, and each row ends with CRLF.
			for (int r = iStartRow; r <= iLastRow && r <= iEndRow; r++)
			{
                for (var c = 0; c < lstColumHeaders.Count; c++)
                {
                    // The grid shows the table's default view, so a grid row index is read there;
                    // a sorted grid copies the rows as shown.
                    strCopyText = strCopyText + dt.DefaultView[r][lstColumHeaders[c]].ToString();
                    if (c != lstColumHeaders.Count - 1)
                        strCopyText = strCopyText + "\t";
                }
				strCopyText = strCopyText + "\r\n";
			}            

			Clipboard.SetText(strCopyText);

			return 0;
		}

		private static void CopyCmdCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			((RTManagerLibDBGrid)sender).CopyCmdCanExecute(e);
		}

		// Copy Can excute paste
		protected virtual void CopyCmdCanExecute(CanExecuteRoutedEventArgs args)
		{
			// When this check fails, CanExecute is left unset and the event is not handled here.
			if (this.CurrentCell != null)
			{
				args.CanExecute = true;
				args.Handled = true;
			}
		}

		/// <summary>
		/// Multi Paste for Manager Library DataGrid
		/// </summary>
		/// <param name="args"></param>
        protected override int OnExecutedPaste(ExecutedRoutedEventArgs args)
        {
            // Any exception ends the paste with its message and returns -1; cells written before
            // it stay written.
            try
            {
                var strClipboardData = RTDataGrid.GetStringDataFromClipboard();
                if (strClipboardData == null || strClipboardData.Count == 0)
                    return -1;

                int iMaxColumnCount = 0;
                // The width is the longest clipboard row, not the first row as in the base class;
                // shorter rows write fewer cells.
                for (var r = 0; r < strClipboardData.Count; r++)
                {
                    if (iMaxColumnCount < strClipboardData[r].Length)
                    {
                        iMaxColumnCount = strClipboardData[r].Length;
                    }
                }

                var lstSelectedCells = this.SelectedCells;
                if (lstSelectedCells.Count == 0)
                    return -2;

                int minRow = int.MaxValue, iMinCol = int.MaxValue, maxRow = int.MinValue;
                             
                foreach (var selectedCell in lstSelectedCells)
                {
                    var rowIndex = this.Items.IndexOf(selectedCell.Item);
                    if (minRow > rowIndex)
                        minRow = rowIndex;

                    if (maxRow < rowIndex)
                        maxRow = rowIndex;

                    // Columns.IndexOf gives collection order, not display order, so reordered
                    // columns are filled in their collection order.
                    var iCol = this.Columns.IndexOf(selectedCell.Column);
                    if (iMinCol > iCol)
                        iMinCol = iCol;
                }
                if (minRow < 0 || iMinCol < 0)
                    return 0;

                // Rows grow as in the base class: with two rows selected and five clipboard rows,
                // the last paste row is maxRow + 3.
                int iSelectedRow = maxRow - minRow + 1;                

                int iLastPasteRow = maxRow;
                if (iSelectedRow < strClipboardData.Count)
                {
                    iLastPasteRow = iLastPasteRow + strClipboardData.Count - iSelectedRow;
                }               

                var iLastRow = this.Items.Count - 1;
                var iLastCol = this.Columns.Count - 1;

                DataTable dt = ((ManageLibraryDBModel)this.DataContext).GetDataGridTable();
                // Grid row indexes are those of the table's default view, which a column header
                // click sorts. Its rows are taken before writing, since a value written into the
                // sort column moves its row in the view.
                DataRowView[] rows = new DataRowView[dt.DefaultView.Count];
                dt.DefaultView.CopyTo(rows, 0);

                int i = 0;
                // Clipboard rows wrap through i, so a short clipboard block repeats down the
                // selected rows.
                for (int r = minRow; r <= iLastRow && r <= iLastPasteRow; r++)
                {
                    if (i >= strClipboardData.Count)
                        i = 0;
                    int j = 0;
                    for (int c = iMinCol; c < this.Columns.Count && c < iMinCol + iMaxColumnCount; c++)
                    {
                        myTemplateHeader colHeader = (myTemplateHeader)this.Columns[c].Header;
                        // Read-only columns and missing cells still advance j, so each value lands
                        // in the column at its clipboard position.
                        if (!this.Columns[c].IsReadOnly && j < strClipboardData[i].Length)
                        {
                            // Values go into the DataRow by column name as strings. The DataTable
                            // converts or rejects them, and a rejection ends the whole paste in
                            // the catch below.
                            rows[r].Row[colHeader.HeadName] = strClipboardData[i][j];
                        }
                        j++;                        
                    }
                    i++;
                }

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                return -1;
            }
            
            return 0;
        }
    }
}
