using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System.Windows.Media;
using System;
using System.Data;
using MelmeTia.AdminTool;

namespace MelmeTia.AdminTool
{
	public class RTTypeEditorDataGrid : RTDataGrid
	{
		static RTTypeEditorDataGrid()
		{
			CommandBinding copyCmdBinding = new CommandBinding(ApplicationCommands.Copy, CopyCmdExecuted, CopyCmdCanExecute);
			CommandManager.RegisterClassCommandBinding(typeof(RTTypeEditorDataGrid), copyCmdBinding);
        }

		// Copy eexcute function
		private static void CopyCmdExecuted(object target, ExecutedRoutedEventArgs e) 
		{
			((RTTypeEditorDataGrid)target).CopyCmdExecuted(e);
		}

		protected virtual int CopyCmdExecuted(ExecutedRoutedEventArgs args)
		{

			ComponentTypeEditor compTypeEditor = (ComponentTypeEditor)this.DataContext;
			if (compTypeEditor.IsAlreadyRadioButtonChecked())
				return -1;

			// Get selected cell list
			var lstSelectedCells = this.SelectedCells;
			if (lstSelectedCells.Count == 0)
				return -2;

            var iMinRow = int.MaxValue;
            var iMinCol = int.MaxValue;
            var iMaxRow = int.MinValue;
            var iMaxCol = int.MinValue;

			// Calculate selected cells for copy
            foreach (var selectedCell in lstSelectedCells)
            {
                var iRow = this.Items.IndexOf(selectedCell.Item);
                if (iMinRow > iRow)
                    iMinRow = iRow;

                if (iMaxRow < iRow)
                    iMaxRow = iRow;

                var iCol = this.Columns.IndexOf(selectedCell.Column);
                if (iMinCol > iCol)
                    iMinCol = iCol;

                if (iMaxCol < iCol)
                    iMaxCol = iCol;
            }

			if (iMinRow < 0 || iMinCol < 0)
				return 0;

			var iLastRow = this.Items.Count - 1;
			var iLastCol = this.Columns.Count - 1;
			DataTable dt = compTypeEditor.CompPropDataTable;
			string strCopyText = string.Empty;
			for (int r = iMinRow; r <= iLastRow && r <= iMaxRow; r++)
			{
				for (int c = iMinCol; c <= iLastCol && c <= iMaxCol; c++)
				{
					var column = this.ColumnFromDisplayIndex(c);
					if (column != null)
					{
						strCopyText = strCopyText + dt.Rows[r][c].ToString();
						if(c != iMaxCol)
							strCopyText = strCopyText + "\t";
					}					
				}
				strCopyText = strCopyText + "\r\n";
			}

			Clipboard.SetText(strCopyText);

			return 0;
		}

		private static void CopyCmdCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			((RTTypeEditorDataGrid)sender).CopyCmdCanExecute(e);
		}

		// Copy Can excute paste
		protected virtual void CopyCmdCanExecute(CanExecuteRoutedEventArgs args)
		{
			if (this.CurrentCell != null)
			{
				args.CanExecute = true;
				args.Handled = true;
			}
		}

		/// <summary>
		/// While IsAlreadyRadioButtonChecked is true, paste does nothing and returns -1, so the
		/// data-changed flag is not set.
		/// </summary>
		protected override int OnExecutedPaste(ExecutedRoutedEventArgs args)
		{
			ComponentTypeEditor compTypeEditor = (ComponentTypeEditor)this.DataContext;
			if (compTypeEditor.IsAlreadyRadioButtonChecked())
				return -1;

            var strClipboardData = RTDataGrid.GetStringDataFromClipboard();
            if (strClipboardData == null || strClipboardData.Count == 0)
                return -1;

            // Paste width is the widest clipboard row, not the first. Rows of 2 and 4 cells give 4
            // columns.
            uint iMaxColumnCount = 0;
            for (var r = 0; r < strClipboardData.Count; r++)
            {
                if(iMaxColumnCount < strClipboardData[r].Length)
                {
                    iMaxColumnCount = (uint)strClipboardData[r].Length;
                }                
            }

            var lstSelectedCells = this.SelectedCells;
            if (lstSelectedCells.Count == 0)
                return -2;

            // Only the leftmost selected column matters. Pasting always starts there and ignores
            // the width of the selection.
            int iMinRow = int.MaxValue, iMinCol = int.MaxValue, iMaxRow = int.MinValue;

            foreach (var selectedCell in lstSelectedCells)
            {
                var rowIndex = this.Items.IndexOf(selectedCell.Item);
                if (iMinRow > rowIndex)
                    iMinRow = rowIndex;

                if (iMaxRow < rowIndex)
                    iMaxRow = rowIndex;

                var colIndex = this.Columns.IndexOf(selectedCell.Column);
                if (iMinCol > colIndex)
                    iMinCol = colIndex;
            }

            // IndexOf gives -1 for an item or column that is not in the grid. In that case nothing
            // is pasted, yet 0 is returned, which still sets the data-changed flag.
            if (iMinRow < 0 || iMinCol < 0)
                return 0;

            int iSelectedRow = iMaxRow - iMinRow + 1;            

            int iLastPasteRow = iMaxRow;

            // for combobox multi selected paste
            if (iSelectedRow < strClipboardData.Count)
            {
                // A single copied row fills the whole selection. With rows 2-5 selected and one
                // clipboard row, no extension happens and each of rows 2-5 receives that row.
                iLastPasteRow = iLastPasteRow + strClipboardData.Count - iSelectedRow;
            }           

            var iLastRow = this.Items.Count - 1;
            var iLastCol = this.Columns.Count - 1;

            int j = 0;
            for (int r = iMinRow; r <= iLastRow && r <= iLastPasteRow; r++)
            {
                if (j >= strClipboardData.Count)
                    j = 0;
                int i = 0;
                // Columns are addressed by collection index, and the loop stops at the last
                // column. The value index advances over read-only columns so values stay aligned.
                for (int c = iMinCol; c < this.Columns.Count && c < iMinCol + iMaxColumnCount && i < strClipboardData[j].Length; c++)
                {                                    
                    if (!this.Columns[c].IsReadOnly)
                    {
                        PasteDataGridColumn(r, c, this.Columns[c], strClipboardData[j][i]);
                    }                    
                    i++;                    
                }
                j++;
            }
            return 0;
        }

        /// <summary>
        /// Always returns 0. Any exception, including a header that is not a myTemplateHeader, is
        /// swallowed, so that one failing cell doesn't stop the rest of the paste.
        /// </summary>
        private int PasteDataGridColumn(int iRowIndex, int iColumnIndex, DataGridColumn dataColumn, string strNewValue)
        {                      
            try
            {
                ComponentTypeEditor ctEdit = (ComponentTypeEditor)this.DataContext;
                DataTable table = ctEdit.CompPropDataTable;
                DataRow dataRow = null;
                
                string columnHeader = ((myTemplateHeader)dataColumn.Header).HeaderDisplayName;                
                if(columnHeader.Equals(MelmeTia.Resources.RTCSResource.Admin_TypeEditorUI_ColumnName_CompPath) || columnHeader.Equals(MelmeTia.Resources.RTCSResource.Admin_TypeEditorUI_ColumnName_CompName))
                {
                    // if column header is component path or component name. it impossiblie to change it.
                    return 0;
                }

				// if component sub type don't exist in type editor, skip to assign sub type                
				if (columnHeader.Equals(MelmeTia.Resources.RTCSResource.Admin_TypeEditorUI_ColumnName_CompSubType))
				{					
					// First, check component sub type
					 DataTable compSubTypeDT = AdminToolUtility.GetComponentSubTypeDataTable();
					
					// Compare with pasted(new type UserName) value and subtype defined in type editor
					bool bNotExist = false;
					// bNotExist becomes true when the pasted value matches a sub type UserName. An
					// unmatched value leaves the cell unchanged.
					for (int st = 0; st < compSubTypeDT.Rows.Count; st++)
					{
						if (compSubTypeDT.Rows[st]["UserName"].ToString().Equals(strNewValue))
						{
							bNotExist = true;
							break;
						}
					}

					// There is a new type defined in clipboard which is not defined in type editor. Just pass it.
					if (bNotExist == false)
						return 0;

					// Second, Find already selected type(old type) in clipboard which will be overwrited by new type
					string strOldType = table.Rows[iRowIndex].ItemArray[2].ToString();
					// The row's current type is read from column 2 and mapped through UserName to
					// FittingDescription. The sub type is written only if that description appears
					// in GetAllExistCompTypeIncludeSubType.
					DataTable typesDT_preLoad = AdminToolUtility.GetComponentTypeDataTable();
					string strOldSpecType = "";
					for (int t = 0; t < typesDT_preLoad.Rows.Count; t++)
					{
						string userType = typesDT_preLoad.Rows[t]["UserName"].ToString();
						if (strOldType.Equals(userType))
						{
							strOldSpecType = typesDT_preLoad.Rows[t]["FittingDescription"].ToString();
							break;
						}
					}

					List<string> lstSubTypes_preLoad = AdminToolUtility.GetAllExistCompTypeIncludeSubType();

					// if Existing old type is included in sub subType lists, update value, otherwise don't do anything
					if (lstSubTypes_preLoad.Contains(strOldSpecType) == true)
					{
						// set sub type
						table.Rows[iRowIndex][iColumnIndex] = strNewValue;

						// Change suntype cell color
						table.Rows[iRowIndex]["SubTypeColor"] = Brushes.Transparent;
					}
				}
				else
				{
					// Every other editable column only accepts a value equal to some type's
					// UserName. Any other pasted text leaves the cell unchanged.
					DataTable typesDT = AdminToolUtility.GetComponentTypeDataTable();

					// Check value of dropdown box
					bool bCheck = false;
					string strSelectedType = "";
					for (int t = 0; t < typesDT.Rows.Count; t++)
					{
						string userType = typesDT.Rows[t]["UserName"].ToString();
						if (strNewValue.Equals(userType))
						{
							bCheck = true;
							strSelectedType = typesDT.Rows[t]["Type"].ToString();
							break;
						}
					}
					// New Type is defined in type editor is changeable, Otherwise do nothing
					// But should check subtype too.
					if (bCheck == true)
					{
						// apply new type
						table.Rows[iRowIndex][iColumnIndex] = strNewValue;

						// check component sub type
						DataTable compSubTypeDT = AdminToolUtility.GetComponentSubTypeDataTable();

						// Compare with changed value and subtype defined in type editor
						bool bChanged = false;
						// Sub type editing depends on whether any sub type row has the same Type
						// as the matched type. Without one, the sub type cell is grayed and its
						// existing value is cleared.
						for (int st = 0; st < compSubTypeDT.Rows.Count; st++)
						{
							if (compSubTypeDT.Rows[st]["Type"].ToString().Equals(strSelectedType))
							{
								bChanged = true;
								break;
							}
						}

						// There is a sub-type defined for the new type, so the Sub-type cell is editable
						if (bChanged == true)
						{
							// Change background color of Sub-type cell
							table.Rows[iRowIndex]["SubTypeColor"] = Brushes.Transparent;
						}
						else
						{
							// Change background color of Sub-type cell into gray. It means sub-types are not editable.
							table.Rows[iRowIndex]["SubTypeColor"] = Brushes.LightGray;
							table.Rows[iRowIndex]["CompSubType"] = string.Empty;
						}
					}
				}
                
                // Update original data table
                dataRow = table.Rows[iRowIndex];
				// This runs for every column except path and name, even when the pasted value was
				// rejected and nothing in the row changed.
				ctEdit.UpdateOriginalCompPropDataTable(dataRow);                
			}
			catch
            {
                // if error occurred, just try to do process with next cell.                
            }                       
            return 0;
        }        
    }
}
