/*
 * Declares a COM-identified interface through which unmanaged and managed callers work with a
 * database. It covers table checks, creation, dropping and column changes; inserting, updating and
 * deleting rows matched by condition columns; a StartCommit, DataRollBack and EndCommit trio; and
 * lookups for route specs, elbows, pipes, couplings and component types. Most members return an
 * int, while queries hand data back through out parameters or DataTable results. Arrays use two
 * marshaling forms, LPArray for the table and row members and SafeArray for the search and route
 * members, so unmanaged callers must pass the matching array kind for each method.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;
using System.Data;

namespace SQLiteManager
{
    /// <summary>
    /// The GUID fixes this interface's COM identity, so changing it breaks COM clients that were
    /// built against the current value.
    /// </summary>
    [GuidAttribute("12C29BFE-4082-4CDB-AA81-A7A77AFBA1C7")]
    public interface IPipingLibSQLiteMgr
    {
         //判断数据表是否存在，返回true/false
        bool IsTableExistInDataBase([In] string strTableName);

        //获取数据库DB所有表名
        int GetDataBaseAllTableNames([MarshalAs(UnmanagedType.LPArray)] out string[] arrTableName);
        /// <summary>
        /// Takes the table name plus one array of column names; the LPArray form marshals a plain
        /// C-style array pointer rather than a SAFEARRAY.
        /// </summary>
        int CreateTable([In] string strTableName, [In,MarshalAs(UnmanagedType.LPArray)]string[] ColumnNames);
        /// <summary>
        /// Takes only the table name, with no column information.
        /// </summary>
        int DropTable([In] string strTableName);
        /// <summary>
        /// Takes the table layout as a whole XmlDocument instead of name arrays.
        /// </summary>
        int CreateUnExistDataBaseTable([In] XmlDocument xmlDoc);
        /// <summary>
        /// Takes an array of table names, so one call can cover several tables.
        /// </summary>
        int ClearAllTablesData([In, MarshalAs(UnmanagedType.LPArray)] string[] arrTableName);
        /// <summary>
        /// Takes the data source as a single string.
        /// </summary>
        int SetDataBaseSource([In] string strDBSource);
        /// <summary>
        /// Takes both an XmlDocument and a database path, unlike CreateUnExistDataBaseTable, which
        /// takes only the document.
        /// </summary>
        int CreateDataBaseFromXmlFile([In] XmlDocument xmlDoc, [In] string strDBPath);
        int CreateRoutePropertiesTables([In] XmlDocument xmlDoc, [In] string strDBPath);
        int StartCommit();
        int DataRollBack();
        int EndCommit();
        /// <summary>
        /// Takes the table name and an array of new column names.
        /// </summary>
        int InsertColumns([In]string strTableName, [In, MarshalAs(UnmanagedType.LPArray)] string[] newColumnNames);
        int DeleteColumns([In]string strTableName, [In, MarshalAs(UnmanagedType.LPArray)] string[] delColumnNames);
        /// <summary>
        /// Takes two pairs of string arrays: condition columns with condition values to pick the
        /// row, then column names with row values to write.
        /// </summary>
        int UpdateOneRowData([In] string strTableName, [In, MarshalAs(UnmanagedType.LPArray)] string[] arrConditionColumn, [In, MarshalAs(UnmanagedType.LPArray)] string[] arrConditionValue
            , [In, MarshalAs(UnmanagedType.LPArray)] string[] arrColumnName, [In, MarshalAs(UnmanagedType.LPArray)] string[] arrRowValue);
        /// <summary>
        /// Takes column names and row values as two separate arrays, with no condition arrays.
        /// </summary>
        int InsertOneRowData([In] string strTableName,[In, MarshalAs(UnmanagedType.LPArray)] string[] arrColumnName
            , [In, MarshalAs(UnmanagedType.LPArray)] string[] arrRowValue);
        /// <summary>
        /// Takes only condition columns and values, so the rows affected are those the conditions
        /// pick.
        /// </summary>
        int DeleteRowsData([In] string strTableName, [In, MarshalAs(UnmanagedType.LPArray)] string[] arrConditionColumn
            , [In, MarshalAs(UnmanagedType.LPArray)] string[] arrConditionValue);
        int AddDataTableToDataSet([In] string strTableName, [In, MarshalAs(UnmanagedType.LPArray)] string[] arrColumnName);
        /// <summary>
        /// Takes a zero-or-more integer row index besides the table name, along with that row's
        /// values.
        /// </summary>
        int InsertDataTableOneRowToDataSet([In] string strTableName, [In] int iRowIndex, [In, MarshalAs(UnmanagedType.LPArray)] string[] arrRowValue);
        int CommitToDB(string strTableName);
        /// <summary>
        /// Unlike the table members above, its filters are SAFEARRAYs: an int array and a string
        /// array sent together.
        /// </summary>
        int SearchComponentsNumber([In, MarshalAs(UnmanagedType.SafeArray)] int[] arrFilter, [In, MarshalAs(UnmanagedType.SafeArray)] string[] arrStrFilter);
        /// <summary>
        /// Takes the same two filter arrays as SearchComponentsNumber and returns component names
        /// and paths as two SAFEARRAY outputs.
        /// </summary>
        int SearchComponentsPath([In, MarshalAs(UnmanagedType.SafeArray)] int[] arrFilter, [In, MarshalAs(UnmanagedType.SafeArray)] string[] arrStrFilter
            , [MarshalAs(UnmanagedType.SafeArray)] out string[] arrCompName, [MarshalAs(UnmanagedType.SafeArray)] out string[] arrCompPath);
        int SearchConfigListFromCompName([In, MarshalAs(UnmanagedType.SafeArray)] int[] arrFilter, [In, MarshalAs(UnmanagedType.SafeArray)] string[] arrStrFilter
            , [MarshalAs(UnmanagedType.SafeArray)] out string[] arrConfigName);

        //add new interface about routeElbow template
        int GetAllRouteElbowTemplates([In, MarshalAs(UnmanagedType.R8)] double size,[MarshalAs(UnmanagedType.SafeArray)]out string[] arrSpecName);
        /// <summary>
        /// Takes size as a BSTR string, whereas GetAllRouteElbowTemplates takes it as an R8 double.
        /// It returns 20 SAFEARRAY outputs, 17 of strings and 3 of ints (arrUseElbowOption,
        /// arrFormBendOption, arrUseScheduleOption). Here arrUseCoupling and arrUseSizeRange come
        /// back as strings.
        /// </summary>
        int GetRouteElbowTemplateData([In, MarshalAs(UnmanagedType.BStr)] string SpecName, [In, MarshalAs(UnmanagedType.BStr)] string size
            , [MarshalAs(UnmanagedType.SafeArray)] out string[] arrElbowPath
            , [MarshalAs(UnmanagedType.SafeArray)] out string[] arrElbowSchedule
            , [MarshalAs(UnmanagedType.SafeArray)] out string[] arrBendAngle
            , [MarshalAs(UnmanagedType.SafeArray)] out string[] arrElbowBendRadius
            , [MarshalAs(UnmanagedType.SafeArray)] out string[] arrPipePath
            , [MarshalAs(UnmanagedType.SafeArray)] out string[] arrPipeSchedule
            , [MarshalAs(UnmanagedType.SafeArray)] out string[] arrCouplingPath
            , [MarshalAs(UnmanagedType.SafeArray)] out string[] arrCouplingClass
            , [MarshalAs(UnmanagedType.SafeArray)] out string[] arrWeldGap
            , [MarshalAs(UnmanagedType.SafeArray)] out string[] arrStandardLength
            , [MarshalAs(UnmanagedType.SafeArray)] out string[] arrUseCoupling
            , [MarshalAs(UnmanagedType.SafeArray)] out int[] arrUseElbowOption
            , [MarshalAs(UnmanagedType.SafeArray)] out int[] arrFormBendOption
            , [MarshalAs(UnmanagedType.SafeArray)] out string[] arrSizeMin
            , [MarshalAs(UnmanagedType.SafeArray)] out string[] arrSizeMax
            , [MarshalAs(UnmanagedType.SafeArray)] out string[] arrUseSizeRange
            , [MarshalAs(UnmanagedType.SafeArray)] out int[] arrUseScheduleOption
            , [MarshalAs(UnmanagedType.SafeArray)] out string[] arrPipeSwDocID
            , [MarshalAs(UnmanagedType.SafeArray)] out string[] arrCouplingDocID
            , [MarshalAs(UnmanagedType.SafeArray)] out string[] arrElbowDocID);
        /// <summary>
        /// Size and BendAngle travel as 8-byte R8 doubles, while schedule and elbowPath travel as
        /// BSTRs; configName comes back as a BSTR.
        /// </summary>
        int GetRouteElbowConfigName([In,MarshalAs(UnmanagedType.BStr)] string schedule, [In,MarshalAs(UnmanagedType.R8)]double size
            , [In, MarshalAs(UnmanagedType.R8)] double BendAngle,[In, MarshalAs(UnmanagedType.BStr)] string elbowPath,[MarshalAs(UnmanagedType.BStr)] out string configName);
        /// <summary>
        /// Has exactly the same parameter list as GetRouteElbowConfigName, so the callee is
        /// selected only by method name.
        /// </summary>
        int GetRouteElbowConfigNameWithoutSch([In, MarshalAs(UnmanagedType.BStr)] string schedule, [In, MarshalAs(UnmanagedType.R8)] double size
            , [In, MarshalAs(UnmanagedType.R8)] double BendAngle, [In, MarshalAs(UnmanagedType.BStr)] string elbowPath, [MarshalAs(UnmanagedType.BStr)] out string configName);
        /// <summary>
        /// Pipe counterpart of the elbow lookup; it takes no bend angle.
        /// </summary>
        int GetRoutePipeConfigName([In,MarshalAs(UnmanagedType.BStr)] string schedule, [In,MarshalAs(UnmanagedType.R8)]double size
            , [In, MarshalAs(UnmanagedType.BStr)] string PipePath, [MarshalAs(UnmanagedType.BStr)] out string configName);
        /// <summary>
        /// Has the same parameter list as GetRoutePipeConfigName, so the callee is selected only by
        /// method name.
        /// </summary>
        int GetRoutePipeConfigNameWithoutSch([In, MarshalAs(UnmanagedType.BStr)] string schedule, [In, MarshalAs(UnmanagedType.R8)] double size
            , [In, MarshalAs(UnmanagedType.BStr)] string PipePath, [MarshalAs(UnmanagedType.BStr)] out string configName);

        /// <summary>
        /// Returns 14 scalar outputs for one spec name: 11 BSTR strings and 3 flags (useCoupling,
        /// useSizeRange, useSchedule). The flags are marshaled as 4-byte Win32 BOOL values, not as
        /// the strings used by GetRouteElbowTemplateData.
        /// </summary>
        int GetRouteSpecPipeData([In, MarshalAs(UnmanagedType.BStr)]  string specName
           , [MarshalAs(UnmanagedType.BStr)] out string pipePath
           , [MarshalAs(UnmanagedType.BStr)] out string schedule
           , [MarshalAs(UnmanagedType.BStr)]out string couplingPath
           , [MarshalAs(UnmanagedType.BStr)] out string couplingClass
           , [MarshalAs(UnmanagedType.BStr)] out string useWeldGap
           , [MarshalAs(UnmanagedType.BStr)] out string standardLength
           , [MarshalAs(UnmanagedType.Bool)] out bool useCoupling
           , [MarshalAs(UnmanagedType.Bool)] out bool useSizeRange
           , [MarshalAs(UnmanagedType.BStr)] out string sizeMin
           , [MarshalAs(UnmanagedType.BStr)] out string sizeMax
           , [MarshalAs(UnmanagedType.BStr)] out string scheduleString 
           , [MarshalAs(UnmanagedType.Bool)] out bool useSchedule 
           , [MarshalAs(UnmanagedType.BStr)] out string pipeSwDocID
           , [MarshalAs(UnmanagedType.BStr)] out string couplingSwDocID);
        /// <summary>
        /// Returns six SAFEARRAY outputs for one spec: four string arrays and two int arrays
        /// (useElbowOption, formBendOption).
        /// </summary>
        int GetRouteSpecElbowData([In, MarshalAs(UnmanagedType.BStr)]  string specName
            , [MarshalAs(UnmanagedType.SafeArray)]out string[] elbowPath, [MarshalAs(UnmanagedType.SafeArray)]out string[] schedule
            , [MarshalAs(UnmanagedType.SafeArray)]out string[] bendAngle, [MarshalAs(UnmanagedType.SafeArray)]out int[] useElbowOption, [MarshalAs(UnmanagedType.SafeArray)]out int[] formBendOption, [MarshalAs(UnmanagedType.SafeArray)]out string[] elbowDocID);
       
        /// <summary>
        /// couplingSize is an R8 double, while couplingPath and couplingClass are BSTR strings.
        /// </summary>
        int GetCouplingConfigFromRouteSpec([In, MarshalAs(UnmanagedType.BStr)] string couplingPath
            , [In, MarshalAs(UnmanagedType.BStr)] string couplingClass, [In, MarshalAs(UnmanagedType.R8)] double couplingSize
            , [MarshalAs(UnmanagedType.BStr)]out string couplingConfig);

        /// <summary>
        /// Takes 21 inputs. Most of them match the outputs of GetRouteSpecPipeData, plus one
        /// elbow's name, bend angle, schedule, option ints and document ID. The three flags are
        /// Bool, and the two option values are I4 32-bit integers.
        /// </summary>
        int AddNewRouteProperty([In, MarshalAs(UnmanagedType.BStr)] string specName, [In, MarshalAs(UnmanagedType.BStr)] string pipePath
            , [In, MarshalAs(UnmanagedType.BStr)] string pipeSchedule, [In, MarshalAs(UnmanagedType.BStr)] string couplingName
            , [In, MarshalAs(UnmanagedType.BStr)] string couplingClass, [In, MarshalAs(UnmanagedType.BStr)] string weldGap
            , [In, MarshalAs(UnmanagedType.BStr)] string stdLength, [In, MarshalAs(UnmanagedType.Bool)] bool useSizeRange
            , [In, MarshalAs(UnmanagedType.BStr)] string sizeMin, [In,MarshalAs(UnmanagedType.BStr)]string sizeMax
            , [In, MarshalAs(UnmanagedType.Bool)] bool useCoupling, [In,MarshalAs(UnmanagedType.I4)] int useElbowOption
            , [In, MarshalAs(UnmanagedType.BStr)] string defaultElbowName, [In, MarshalAs(UnmanagedType.BStr)] string bendAngle
            , [In,MarshalAs(UnmanagedType.I4)] int formBendOption, [In, MarshalAs(UnmanagedType.BStr)] string elbowSchedule
            , [In, MarshalAs(UnmanagedType.BStr)]string scheduleString, [In, MarshalAs(UnmanagedType.Bool)] bool useSchedule            
            , [In, MarshalAs(UnmanagedType.BStr)] string swPipeDocID, [In, MarshalAs(UnmanagedType.BStr)] string swCoupliingDocID
            , [In, MarshalAs(UnmanagedType.BStr)] string swElbowDocID);
        /// <summary>
        /// Takes a spec name plus one elbow's name, schedule, bend angle and two I4 option ints.
        /// </summary>
        int AddNewCustomElbow([In, MarshalAs(UnmanagedType.BStr)] string specName , [In, MarshalAs(UnmanagedType.BStr)] string customElbowName, [In, MarshalAs(UnmanagedType.BStr)] string customElbowSchedule, [In, MarshalAs(UnmanagedType.BStr)] string customBendAngle
            , [In, MarshalAs(UnmanagedType.I4)] int useCustomElbowOption, [In, MarshalAs(UnmanagedType.I4)] int formBendOption);
        /// <summary>
        /// Takes only the spec name, with no other key.
        /// </summary>
        int DeleteRouteProperty([In, MarshalAs(UnmanagedType.BStr)] string specName);

        //获取表的左连接结果集数据表
        DataTable GetLeftJoinDataTable([In] string strTableName1, [In] string strTableName2, [In, MarshalAs(UnmanagedType.LPArray)] string[] arrTable1Field, [In, MarshalAs(UnmanagedType.LPArray)] string[] arrTable2Fild);
        /// <summary>
        /// Takes only the table name; the overload below adds condition arrays.
        /// </summary>
        DataTable GetTableData([In] string strTableName);
        /// <summary>
        /// Takes the condition columns and condition values as two LPArray string arrays.
        /// </summary>
        DataTable GetTableData([In] string strTableName, [In, MarshalAs(UnmanagedType.LPArray)]string[] arrConditionColumn, [In, MarshalAs(UnmanagedType.LPArray)]string[] arrConditionValue);
        /// <summary>
        /// Receives the DataSet by value, so the caller's reference cannot be replaced.
        /// </summary>
        int UpdateDataSet([In] DataSet dsSrcData, [In, MarshalAs(UnmanagedType.LPArray)] string[] arrTableName);
        /// <summary>
        /// Takes three plain strings: the table name, a component name and a PLM id.
        /// </summary>
        int UpdateComponentTableWithPLMID([In] string strTableName, [In] string componentName, [In] string plmId);
        /// <summary>
        /// Because the DataSet is passed by ref, the callee may assign a new DataSet and the caller
        /// sees that new instance.
        /// </summary>
        int FillDataSet(ref DataSet dsSrcData, [In,MarshalAs(UnmanagedType.LPArray)]string[] arrTableName);

        /// <summary>
        /// Takes no arguments, so whatever tables and columns it touches are not passed in.
        /// </summary>
        int AddRouteSpecTableColumns();
        /// <summary>
        /// Takes raw SQL text and returns the row and column counts as two out ints.
        /// </summary>
        int GetTableRowsAndColumnsCount(out int iRowCount, out int iColumnCount, [In] string strSQL);
        /// <summary>
        /// Takes a row index and a column count, the same kind of count GetTableRowsAndColumnsCount
        /// hands back, and returns that row as a string array.
        /// </summary>
        int GetTableOneRowData([In] int iRowIndex,[In] int iColumnCount, [MarshalAs(UnmanagedType.LPArray)]out string[] columns);
        // PipingComponentType
        int FillComponentTypeTable([In] XmlDocument xmlDoc, [In] Assembly ResLib, [In] int ResourceDLLIndex);
        /// <summary>
        /// Takes a database path, unlike IsTableExistInDataBase, which takes a table name.
        /// </summary>
        bool IsComponentTypeTableExist([In] string strDBPath);
        /// <summary>
        /// Takes an integer type and returns its text as a BSTR.
        /// </summary>
        int GetStringComponentUserType([In] int iCompType, [MarshalAs(UnmanagedType.BStr)]out string strCompType);
        int GetStringCompTypeFittingDescription([In] int iCompType, [MarshalAs(UnmanagedType.BStr)]out string strTypeFitDesp);
        /// <summary>
        /// Needs both the type and the subtype integers to resolve one subtype string.
        /// </summary>
        int GetStringCompSubTypeFittingDescription([In] int iCompType, [In] int iCompSubType, [MarshalAs(UnmanagedType.BStr)]out string strSubTypeFitDesp);
        int GetStringComponentUserSubType([In] int iCompType, [In] int iCompSubType, [MarshalAs(UnmanagedType.BStr)]out string strCompSubType);
        /// <summary>
        /// Reverse of GetStringComponentUserType: a BSTR name goes in and an int comes back as the
        /// return value.
        /// </summary>
        int GetEnumComponentTypeFromUserName([In, MarshalAs(UnmanagedType.BStr)]string strUserType);
        /// <summary>
        /// The subtype lookup is scoped by iCompType, so the same subtype name may resolve
        /// differently under different types.
        /// </summary>
        int GetEnumCompSubTypeFromUserName([In] int iCompType, [In] string strSubTypeUserName);
        /// <summary>
        /// Takes two description strings and returns both integers through out parameters, separate
        /// from the int return value.
        /// </summary>
        int GetEnumTypeAndSubTypeFromFitDesp([In] string strTypeFitDesp, [In] string strSubTypeFitDesp,out int iType, out int iSubType);
        DataTable GetComponentTypeTable();
        DataTable GetComponentSubTypeTable();
        DataTable GetCompSubTypeTableForDataGrid();
        DataTable GetUserAddedCompSubType();
        DataTable GetComponentsTable();
        /// <summary>
        /// isConnected is optional and defaults to false; in C#, that default is compiled into each
        /// call site that leaves it out.
        /// </summary>
        DataTable GetConfigDataTableMergedCompDataTable([In] string strTabbleName,[In] bool isConnected = false);
        //judge whether db has been converted
        bool IsDBUpdatedToSW2021Connected();
    }
}
