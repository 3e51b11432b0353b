/*
 * Abstract base: subclasses implement saving a DataTable, given an index list, FilterDataMgr and
 * column names.
 */
using System.Collections.Generic;
using System.Data;

namespace MelmeTia.AdminTool.SaveData
{
    public abstract class SaveRTLibraryDataBase
    {
        public abstract int SaveTableDataToDB(DataTable dtData, List<int> arrSelTableIndex, FilterDataMgr dataMgr, List<string> arrShownColumn);

        protected SaveRTLibraryDataBase()
        {
        }
    }
}
