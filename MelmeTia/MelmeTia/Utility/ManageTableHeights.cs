using System.Windows.Controls;

namespace MelmeTia.Utility
{
    /// <summary>
    /// Sizes the grids of the library table pages (cable, covering, component) to a number of rows.
    /// </summary>
    public class ManageTableHeights
    {
        /// <summary>
        /// Gives the grid the height of nRowCount rows, 20 each plus 50 for the header, as the table
        /// pages size their grids themselves (Items.Count * 20 + 50).
        /// </summary>
        public void RestrictGridHeight(ref DataGrid grid, int nRowCount)
        {
            grid.Height = nRowCount * 20 + 50;
        }
    }
}
