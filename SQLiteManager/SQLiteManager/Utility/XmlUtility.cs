/*
 * Turns an XML description into SQLite tables and seeds component-type rows. Each "PipingLibDB"
 * element names a database file and holds one child per table. Each table's Field, PrimaryKey,
 * Index and UniqueKey children become a CREATE TABLE statement, built as text and run through
 * SQLiteHelper.ExecuteNonQuery. CreateDataBase writes the file under strDBPath, but tables are
 * created in whatever file SQLiteHelper.ConnectionStringLocalDB names, so that must point at the
 * new file first. RouteSpec_SpecData and RouteSpec_ElbowData use a separate builder that adds
 * DEFAULT and UNIQUE clauses. The builders return 0 for success, -1 for a null document and -100
 * for a caught exception.
 */
using System;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Xml;

using SQLiteManager.ComDB;
using SQLiteManager.Utility;
using System.Reflection;

namespace SQLiteManager.Utility
{
    public class XmlUtility
    {
        // Create Database From Xml Files
        public XmlUtility()
        {
        }

        /// <summary>
        /// For each PipingLibDB element, the file is recreated from scratch and then each child
        /// table is dropped if present and created, stopping at the first nonzero result. Every
        /// child of PipingLibDB must be an element with a Name attribute; a comment or text node
        /// has no attributes, throws inside CreateDBTable and ends the run with -100.
        /// </summary>
        public int CreateDBFromXml(XmlDocument xmlDoc, string strDBPath)
        {
            int nRet = 0;
            try
            {
                if(xmlDoc != null)
                {
                    XmlNodeList dbElements = xmlDoc.GetElementsByTagName("PipingLibDB");
                    foreach (XmlNode db in dbElements)
                    {
                        nRet = CreateDataBase(db, strDBPath);
                        if (nRet != 0)
                        {
                            return nRet;
                        }
                        XmlNodeList tables = db.ChildNodes;
                        foreach (XmlNode table in tables)
                        {
                            nRet = CreateDBTable(table);
                            if (nRet != 0)
                            {
                                return nRet;
                            }

                        }
                    }                    
                }
                else
                    nRet = -1;
            }
            catch
            {
                nRet = -100;
            }

            return nRet;
        }

        /// <summary>
        /// Rebuilds only the two route tables, dropping each one that exists before recreating it;
        /// other table nodes are skipped. An exception for any table node, including one without a
        /// Name attribute, returns -1 at once. On success the value returned is the result of the
        /// last route table created, or 0 when neither appears.
        /// </summary>
        public int CreateRoutePropertiesTablesFromXml(XmlDocument xmlDoc, string strDBPath)
        {
            int nRet = 0;
            try
            {
                if (xmlDoc != null)
                {
                    XmlNodeList dbElements = xmlDoc.GetElementsByTagName("PipingLibDB");
                    foreach (XmlNode db in dbElements)
                    {
                        XmlNodeList tables = db.ChildNodes;
                        foreach (XmlNode table in tables)
                        {
                            try
                            {
                                string tableName = table.Attributes.GetNamedItem("Name").Value;
                                if (!tableName.Equals("RouteSpec_SpecData") && !tableName.Equals("RouteSpec_ElbowData"))
                                    continue;
                                if (UtilityFunction.IsTableExistInDataBase(tableName))
                                {
                                    nRet = UtilityFunction.DropTable(tableName);
                                    if (nRet != 0)
                                        return nRet;
                                }

                                nRet = CreateRoutePropertiesTable(table);
                            }
                            catch (Exception)
                            {
                                return -1;
                            }
                        }
                    }
                }
                else
                    nRet = -1;
            }
            catch
            {
                nRet = -100;
            }

            return nRet;
        }

        /// <summary>
        /// Adds the tables the database lacks and leaves existing ones as they are, without
        /// comparing their columns. It stops at the first nonzero result.
        /// </summary>
        public int CreateUnExistDataBaseTable(XmlDocument xmlDoc)
        {
            int nRet = 0;
            try
            {
                if (xmlDoc != null)
                {
                    XmlNodeList dbElements = xmlDoc.GetElementsByTagName("PipingLibDB");
                    foreach (XmlNode db in dbElements)
                    {
                        XmlNodeList tables = db.ChildNodes;
                        foreach (XmlNode table in tables)
                        {
                            nRet = CreateUnExistDataBaseTable(table);
                            if (nRet != 0)
                            {
                                return nRet;
                            }

                        }
                    }
                }
                else
                    nRet = -1;
            }
            catch
            {
                nRet = -100;
            }

            return nRet;
        }

        /// <summary>
        /// GetElementsByTagName searches all depths, so ComponentType elements anywhere in the
        /// document are used. Each distinct Name inserts one Component_Type row (Type from the
        /// value attribute, FittingDescription from Name, UserName from the resource), plus one
        /// Component_SubType row per SubComponent child. A repeated Name is skipped together with
        /// its subcomponents, so the first occurrence wins. Insert results are ignored and the
        /// method returns 0; a missing attribute throws to the caller, since nothing here catches
        /// it.
        /// </summary>
        public int FillComponentTypeTable(XmlDocument xmlDoc, Assembly ResLib, int ResourceDLLIndex)
        {
            XmlNodeList compTypeList = xmlDoc.GetElementsByTagName("ComponentType");
            List<string> arrCompType = new List<string>();

            for (int i = 0; i < compTypeList.Count; i++)
            {
                XmlNode node = compTypeList[i];
                string strName = node.Attributes.GetNamedItem("Name").Value;
                string strType = node.Attributes.GetNamedItem("value").Value;
                string strResStrId = node.Attributes.GetNamedItem("ResStrId").Value;

                string strUsrName = LoadResource(strResStrId, ResLib, ResourceDLLIndex);
                string[] arrColumns = { "Type", "FittingDescription", "UserName" };
                string[] arrValues = { strType, strName, strUsrName };
                if (!arrCompType.Contains(strName))
                {
                    InsertOneRow("Component_Type", arrColumns, arrValues);
                    var subNodes = node.ChildNodes;
                    for (int j = 0; j < subNodes.Count; j++)
                    {
                        XmlNode subNode = subNodes[j];
                        if (subNode.Name.Equals("SubComponent"))
                        {
                            string strSubName = subNode.Attributes.GetNamedItem("Name").Value;
                            string strSubResStrId = subNode.Attributes.GetNamedItem("ResStrId").Value;
                            string strSubUsrName = LoadResource(strSubResStrId, ResLib, ResourceDLLIndex);
                            // VisioName is the same resource string as UserName, and IsUserAdded
                            // is written as "0" for every row loaded from XML.
                            string strSubVisioName = strSubUsrName;
                            string[] arrSubColumns = { "Type", "FittingDescription", "UserName", "VisioName", "IsUserAdded" };
                            string[] arrSubValues = { strType, strSubName, strSubUsrName, strSubVisioName, "0" };
                            InsertOneRow("Component_SubType", arrSubColumns, arrSubValues);
                        }
                    }
                    arrCompType.Add(strName);
                }

            }
            return 0;
        }
        #region private methods
        // Load the string value of reference file
        private string LoadResource(string strResource, Assembly ResLib, int ResourceDLLIndex)
        {
            string strValue = "";
            if (null == ResLib) return strValue;
            // Looks for a property named strResource on the first type, then the second, then the
            // type at ResourceDLLIndex of ResLib.GetTypes(). If none has it, prop stays null and
            // GetValue below throws.
            System.Reflection.PropertyInfo prop = ResLib.GetTypes()[0].GetProperty(strResource);
            if (null == prop)
            {
                prop = ResLib.GetTypes()[1].GetProperty(strResource);
                if (null == prop)
                {
                    prop = ResLib.GetTypes()[ResourceDLLIndex].GetProperty(strResource);
                }
            }
            // The assembly is passed as the target object, which reflection ignores only for
            // static properties, so the resource must be a static property. A value that is not a
            // string becomes null through the as cast.
            object value = prop.GetValue(ResLib, null);
            if (value != null)
            {
                strValue = value as string;
            }

            return strValue;
        }
        // Escape a value for use inside a quoted SQL string literal
        private static string EscapeSqlValue(string strValue)
        {
            // A null value becomes an empty string and each single quote is doubled, so it's is
            // written as it''s inside the quotes that InsertOneRow adds.
            return (strValue ?? "").Replace("'", "''");
        }
        // True when no later sibling of this node is a Field node
        private static bool IsLastField(XmlNode node)
        {
            // Only later siblings are scanned, so Index or PrimaryKey nodes after the final Field
            // are ignored. With children Field, Field, Index, the second Field counts as the last
            // one.
            for (XmlNode next = node.NextSibling; next != null; next = next.NextSibling)
            {
                if (next.Name.Equals("Field"))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Builds one INSERT with every value quoted as text: columns {"A","B"} and values
        /// {"x","y"} give INSERT INTO [T]([A],[B]) VALUES('x','y'). An empty value array returns 0
        /// without running anything. Column and value counts are not compared here, so SQLite
        /// rejects a mismatch and ExecuteNonQuery returns -1; an exception while building also
        /// returns -1.
        /// </summary>
        private int InsertOneRow(string strTableName, string[] arrColumnName, string[] arrRowValue)
        {
            int nRet = -1;
            try
            {
                if (arrRowValue.Length == 0)
                    return 0;
                string strSql = "INSERT INTO [" + strTableName + "](";
                for (int i = 0; i < arrColumnName.Length; i++)
                {
                    if (i == arrColumnName.Length - 1)
                    {
                        strSql = strSql + "[" + arrColumnName[i] + "])";
                    }
                    else
                    {
                        strSql = strSql + "[" + arrColumnName[i] + "],";
                    }
                }
                strSql = strSql + " VALUES('";
                for (int i = 0; i < arrRowValue.Length; i++)
                {
                    if (i == arrRowValue.Length - 1)
                    {
                        strSql = strSql + EscapeSqlValue(arrRowValue[i]) + "')";
                    }
                    else
                    {
                        strSql = strSql + EscapeSqlValue(arrRowValue[i]) + "','";
                    }
                }
                nRet = SQLiteHelper.ExecuteNonQuery(strSql);
            }
            catch
            {
            }

            return nRet;
        }
        // Create unexist table(Xml has, but db has no) in database
        private int CreateUnExistDataBaseTable(XmlNode tableNode)
        {
            int nRet = 0;

            try
            {
                string strTableName = tableNode.Attributes.GetNamedItem("Name").Value;

                // An existing table is left as it is and reported as success. The two route tables
                // go to CreateRoutePropertiesTable instead of the generic builder below.
                if (UtilityFunction.IsTableExistInDataBase(strTableName))
                    return (nRet);

                if (strTableName.Equals("RouteSpec_SpecData") || strTableName.Equals("RouteSpec_ElbowData"))
                    return CreateRoutePropertiesTable(tableNode);

                string strPrimaryKey = "";
                bool isAutoIncrement = false;
                // Only the first PrimaryKey child is used. Its AutoIncrement attribute adds
                // AUTOINCREMENT only when it is exactly "1", and a PrimaryKey without that
                // attribute throws into the catch.
                foreach (XmlNode node in tableNode.ChildNodes)
                {
                    if (node.Name.Equals("PrimaryKey"))
                    {
                        strPrimaryKey = node.Attributes.GetNamedItem("FieldName").Value;
                        string strAutoIncrement = node.Attributes.GetNamedItem("AutoIncrement").Value;
                        if (strAutoIncrement.Equals("1"))
                        {
                            isAutoIncrement = true;
                        }

                        break;
                    }
                }

                string strCreateTableCmd = "CREATE TABLE [" + strTableName + "](";
                // i counts every child node, including PrimaryKey and Index, and the closing ");"
                // is written after the last Field node. A failed statement is not caught here,
                // because ExecuteNonQuery returns -1 instead of throwing.
                int i = 1;
                List<string> arrStrIndex = new List<string>();
                List<string> arrStrIndexName = new List<string>();
                // Loop all the fields
                foreach (XmlNode node in tableNode.ChildNodes)
                {
                    string strName = node.Name;
                    if (strName.Equals("Field"))
                    {
                        string fieldName = node.Attributes.GetNamedItem("Name").Value;
                        string dataType = node.Attributes.GetNamedItem("DataType").Value;
                        string strIsCanNull = node.Attributes.GetNamedItem("IsCanNull").Value;
                        // Only "0" marks a column NOT NULL; any other IsCanNull value leaves it
                        // nullable.
                        bool isCanNull = strIsCanNull == "0" ? false : true;

                        strCreateTableCmd = strCreateTableCmd + "[" + fieldName + "] " + dataType;
                        if (!isCanNull)
                        {
                            strCreateTableCmd += " NOT NULL";
                        }
                        // The key is matched by field name, so a PrimaryKey that names no Field
                        // adds no PRIMARY KEY clause anywhere.
                        if (fieldName.Equals(strPrimaryKey))
                        {
                            strCreateTableCmd = strCreateTableCmd + " PRIMARY KEY";
                            if (isAutoIncrement)
                            {
                                strCreateTableCmd = strCreateTableCmd + " AUTOINCREMENT";
                            }

                        }
                        if (IsLastField(node))
                        {
                            strCreateTableCmd = strCreateTableCmd + ");";
                        }
                        else
                        {
                            strCreateTableCmd = strCreateTableCmd + ",";
                        }
                    }
                    else if (strName.Equals("Index"))
                    {
                        string strFieldName = node.Attributes.GetNamedItem("FieldName").Value;
                        arrStrIndex.Add(strFieldName);
                        string strIndexName = node.Attributes.GetNamedItem("IndexName").Value;
                        arrStrIndexName.Add(strIndexName);
                    }

                    i++;
                }

                // The index statements follow the table in the same command text, one per line, as
                // CREATE INDEX [name] ON [table]([field]);, and all run in a single
                // ExecuteNonQuery.
                for (i = 0; i < arrStrIndex.Count; i++)
                {
                    string strFieldName = arrStrIndex[i];
                    string strIndexName = arrStrIndexName[i];
                    strCreateTableCmd = strCreateTableCmd + "\n";
                    strCreateTableCmd = strCreateTableCmd + "CREATE INDEX [" + strIndexName + "] ON [" + strTableName + "](" + "[" + strFieldName + "]);";
                }

                SQLiteHelper.ExecuteNonQuery(strCreateTableCmd);
            }
            catch
            {
                nRet =  -100;
            }

            return nRet;
        }           
        // Create route properties table in Sqlite database
        private int CreateRoutePropertiesTable(XmlNode tableNode)
        {
            // The key columns of the route tables are declared by the PrimaryKey and UniqueKey
            // nodes themselves, not by Field nodes. The first pass records the first PrimaryKey
            // and the first UniqueKey. It stops early once RouteSpec_SpecData has both or
            // RouteSpec_ElbowData has its primary key.
            int nRet = 0;
            try
            {
                string strTableName = tableNode.Attributes.GetNamedItem("Name").Value;
                string strPrimaryKey = "";
                string strUniqueKey = "";
                bool foundPrimaryKey = false, foundUniqueKey = false;
                bool bAutoIncrement = false;
                foreach (XmlNode node in tableNode.ChildNodes)
                {
                    string name = node.Name;
                    if (!foundPrimaryKey && name.Equals("PrimaryKey"))
                    {
                        strPrimaryKey = node.Attributes.GetNamedItem("FieldName").Value;
                        string autoIncrement = node.Attributes.GetNamedItem("AutoIncrement").Value;
                        if (autoIncrement.Equals("1"))
                            bAutoIncrement = true;
                        foundPrimaryKey = true;
                    }
                    else if (!foundUniqueKey && name.Equals("UniqueKey"))
                    {
                        strUniqueKey = node.Attributes.GetNamedItem("FieldName").Value;
                        foundUniqueKey = true;
                    }
                    if ((strTableName.Equals("RouteSpec_SpecData") && foundUniqueKey && foundPrimaryKey) ||
                        (strTableName.Equals("RouteSpec_ElbowData") && foundPrimaryKey))
                        break;
                }


                string strCreateTableCmd = "CREATE TABLE [" + strTableName + "](";
                int i = 1;
                // Every child node, of any kind, adds a comma, and the child at position
                // ChildNodes.Count closes the list with ");", so every child must be a Field,
                // PrimaryKey or UniqueKey node. For example, a Field A (INTEGER, DEFAULT "0",
                // IsCanNull "0") followed by a PrimaryKey ID (INTEGER, IsCanNull "0",
                // AutoIncrement "1") gives CREATE TABLE [RouteSpec_ElbowData]([A] INTEGER DEFAULT
                // 0 NOT NULL,[ID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL);
                foreach (XmlNode node in tableNode.ChildNodes)
                {
                    string name = node.Name;
                    string fieldName = "";

                    if (name.Equals("Field"))
                    {
                        fieldName = node.Attributes.GetNamedItem("Name").Value;
                        string dataType = node.Attributes.GetNamedItem("DataType").Value;
                        string strIsCanNull = node.Attributes.GetNamedItem("IsCanNull").Value;
                        // Every Field here needs a DEFAULT attribute; without one, reading it
                        // throws and the method returns -100.
                        string defaultvalue = node.Attributes.GetNamedItem("DEFAULT").Value;
                        // For types containing VARCHAR, the default is quoted with inner quotes
                        // doubled, so even an empty default becomes DEFAULT ''. Other types are
                        // written raw, and an empty default adds no DEFAULT clause.
                        if (dataType.Contains("VARCHAR"))
                            defaultvalue = "'" + defaultvalue.Replace("'", "''") + "'";
                        bool isCanNull = strIsCanNull == "0" ? false : true;

                        strCreateTableCmd = strCreateTableCmd + "[" + fieldName + "] " + dataType;
                        if (defaultvalue.Length != 0)
                            strCreateTableCmd = strCreateTableCmd + " DEFAULT " + defaultvalue;
                        if (!isCanNull)
                        {
                            strCreateTableCmd += " NOT NULL";
                        }

                    }
                    else if (name.Equals("PrimaryKey") || name.Equals("UniqueKey"))
                    {
                        fieldName = node.Attributes.GetNamedItem("FieldName").Value;
                        // A key node is matched against the names found in the first pass. One
                        // that matches neither name contributes only its separator.
                        if (fieldName.Equals(strPrimaryKey))
                        {
                            string strDataType = node.Attributes.GetNamedItem("DataType").Value;
                            string strIsCanNull = node.Attributes.GetNamedItem("IsCanNull").Value;
                            bool isCanNull = strIsCanNull == "0" ? false : true;
                            strCreateTableCmd = strCreateTableCmd + "[" + fieldName + "] " + strDataType;
                            strCreateTableCmd += " PRIMARY KEY";
                            if (bAutoIncrement)
                                strCreateTableCmd += " AUTOINCREMENT";
                            if (!isCanNull)
                            {
                                strCreateTableCmd += " NOT NULL";
                            }
                                
                        }
                        else if (fieldName.Equals(strUniqueKey))
                        {
                            string strDataType =  node.Attributes.GetNamedItem("DataType").Value;
                            string strIsCanNull = node.Attributes.GetNamedItem("IsCanNull").Value;
                            bool isCanNull = strIsCanNull == "0" ? false : true;
                            strCreateTableCmd = strCreateTableCmd + "[" + fieldName + "] " + strDataType;
                            // The unique column gets UNIQUE followed by NOT NULL when IsCanNull is
                            // "0", and by an explicit NULL otherwise.
                            strCreateTableCmd += " UNIQUE";
                            if (!isCanNull)
                            {
                                strCreateTableCmd += " NOT NULL";
                            }
                            else
                                strCreateTableCmd += " NULL";
                        }
                    }
                    if (i == tableNode.ChildNodes.Count)
                    {
                        strCreateTableCmd = strCreateTableCmd + ");";
                        break;
                    }
                    else
                    {
                        strCreateTableCmd = strCreateTableCmd + ",";
                    }

                    i++;
                }

                // The result of ExecuteNonQuery is not read, so nRet stays 0 unless building the
                // text throws.
                SQLiteHelper.ExecuteNonQuery(strCreateTableCmd);
            }
            catch
            {
                nRet = -100;
            }

            return nRet;
        }


		// Create database file
		private int CreateDataBase(XmlNode dbNode, string strDBPath)
		{
            // The path is a plain concatenation, so strDBPath must end with a directory separator:
            // "data/" and "lib.db" give "data/lib.db". An existing file is deleted, and
            // SQLiteConnection.CreateFile leaves an empty database at the path; any IO failure
            // returns -100.
            int nRet = 0;
            try
            {
				string strDBName = dbNode.Attributes.GetNamedItem("Name").Value;
				string path = strDBPath + strDBName;
				if (System.IO.File.Exists(path))
				{
					System.IO.File.Delete(path);
				}
				SQLiteConnection.CreateFile(path);
			}
			catch
			{
                nRet = -100;
			}

            return nRet;
		}

		// Create table in database
		private int CreateDBTable(XmlNode tableNode)
		{
            int nRet = 0;

            try
            {
				string strTableName = tableNode.Attributes.GetNamedItem("Name").Value;
				// Unlike CreateUnExistDataBaseTable, an existing table is dropped first, losing
				// its rows. A nonzero DropTable code is returned before anything is created; the
				// rest builds the same SQL as that method.
				if (UtilityFunction.IsTableExistInDataBase(strTableName))
				{
					nRet = UtilityFunction.DropTable(strTableName);
					if (nRet != 0)
					{
						return (nRet);
					}
				}

                if (strTableName.Equals("RouteSpec_SpecData") || strTableName.Equals("RouteSpec_ElbowData"))
                    return CreateRoutePropertiesTable(tableNode);

                string strPrimaryKey = "";
				bool isAutoIncrement = false;

				foreach (XmlNode node in tableNode.ChildNodes)
				{
					if (node.Name.Equals("PrimaryKey"))
					{
						strPrimaryKey = node.Attributes.GetNamedItem("FieldName").Value;
						string strAutoIncrement = node.Attributes.GetNamedItem("AutoIncrement").Value;

						if (strAutoIncrement.Equals("1"))
						{
							isAutoIncrement = true;
						}

						break;
					}
				}

				string strCreateTableCmd = "CREATE TABLE [" + strTableName + "](";
				int i = 1;
				List<string> arrStrIndex = new List<string>();
				List<string> arrStrIndexName = new List<string>();
				// Loop all the fields
				foreach (XmlNode node in tableNode.ChildNodes)
				{
					string strName = node.Name;
					if (strName.Equals("Field"))
					{
						string fieldName = node.Attributes.GetNamedItem("Name").Value;
						string dataType = node.Attributes.GetNamedItem("DataType").Value;
						string strIsCanNull = node.Attributes.GetNamedItem("IsCanNull").Value;
						bool isCanNull = strIsCanNull == "0" ? false : true;

						// Children Field ID (INTEGER, IsCanNull "0"), PrimaryKey FieldName ID with
						// AutoIncrement "1", and Field Desc (VARCHAR(50), IsCanNull "1") give
						// CREATE TABLE [T]([ID] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,[Desc]
						// VARCHAR(50)); SQLite accepts AUTOINCREMENT only on an INTEGER PRIMARY
						// KEY column.
						strCreateTableCmd = strCreateTableCmd + "[" + fieldName + "] " + dataType;
						if (!isCanNull)
						{
							strCreateTableCmd += " NOT NULL";
                        }
						if (fieldName.Equals(strPrimaryKey))
						{
							strCreateTableCmd = strCreateTableCmd + " PRIMARY KEY";
							if (isAutoIncrement)
							{
								strCreateTableCmd = strCreateTableCmd + " AUTOINCREMENT";
							}

						}
						if (IsLastField(node))
						{
							strCreateTableCmd = strCreateTableCmd + ");";
						}
						else
						{
							strCreateTableCmd = strCreateTableCmd + ",";
						}
                    }
					else if (strName.Equals("Index"))
					{
						string strFieldName = node.Attributes.GetNamedItem("FieldName").Value;
						arrStrIndex.Add(strFieldName);
						string strIndexName = node.Attributes.GetNamedItem("IndexName").Value;
						arrStrIndexName.Add(strIndexName);
					}

					i++;
				}

				// Index field names and index names are paired by position in the two lists, so
				// every Index node needs both FieldName and IndexName.
				for (i = 0; i < arrStrIndex.Count; i++)
				{
					string strFieldName = arrStrIndex[i];
					string strIndexName = arrStrIndexName[i];
					strCreateTableCmd = strCreateTableCmd + "\n";
					strCreateTableCmd = strCreateTableCmd + "CREATE INDEX [" + strIndexName + "] ON [" + strTableName + "](" + "[" + strFieldName + "]);";
                }

                SQLiteHelper.ExecuteNonQuery(strCreateTableCmd);
            }
            catch
            {
                nRet = -100;
            }

            return nRet;
        }
 
        
        #endregion
    }
} 
