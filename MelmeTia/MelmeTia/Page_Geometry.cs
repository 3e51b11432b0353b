/*
 * Models the geometry entries a wizard page lists. SWGeometryTypeName pairs a geometry name with
 * its wizard type and can be passed as a command argument. SWGeometyObj describes one entry: its
 * names, descriptions, tooltips, required count, and the commands bound to its add, edit and
 * delete actions. A SWGeometyObj may hold child entries and a list of names of existing geometry,
 * deduplicated on insert.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelmeTia
{
    namespace RTComponentWizard
    {
        /// <summary>
        /// Name/type pair. ComCommandWithPara.Execute passes an instance of this to its action when
        /// it is assigned to that command's m_swgeometryTypeName and no name string is set.
        /// </summary>
        public class SWGeometryTypeName
        {
            private string m_strGeometryName;
            private MelmeTia.Utility.e_WizardGeometryType m_eType;

            public MelmeTia.Utility.e_WizardGeometryType eType
            {
                get
                {
                    return m_eType;
                }
                set
                {
                    m_eType = value;
                }
            }
            public string GeometryName
            {
                get
                {
                    return m_strGeometryName;
                }
                set
                {
                    m_strGeometryName = value;
                }
            }
        }

        /// <summary>
        /// One row of the geometry list, plus its child rows and the names of matching geometry
        /// already found.
        /// </summary>
        public class SWGeometyObj
        {
            private string m_strGeometryName;
            private string m_strGeometryShortName;
            private string m_strGeometryType;
            private string m_strGeometryTypeName;
            private string m_strReqDescription;
            private string m_strExistDescription;
            private string m_strItemToolTip;
            private string m_strItemTextBlockTip;
            private string m_strIsOptional; // O R
            private int m_iRequireNumber;
            /// <summary>
            /// Deduplicated names of existing geometry. Created in the constructor, so it is never
            /// null.
            /// </summary>
            private List<string> m_arrExistName;

            /// <summary>
            /// Created only by AddChildGeometry, so it is null until the first child is added.
            /// </summary>
            private List<SWGeometyObj> m_arrChildGeometry;

            /// <summary>
            /// Set from the constructor's num and through ExistNumber. InsertOneExistName does not
            /// change it, so it can differ from the number of stored names.
            /// </summary>
            private int m_ExistNumber;
            private Utility.CommandWithName m_AddGeometryCMD;
            private Utility.CommandWithName m_EditGeometryCMD;
            /// <summary>
            /// Not set by the constructor, so it is null until assigned through DelGeometryCMD.
            /// </summary>
            private Utility.CommandWithName m_DelGeometryCMD;

            public SWGeometyObj(string strName, string strType, string strGeometryTypeName, string strGeometryShortName,
                int num, Utility.CommandWithName AddGeometryCMD, Utility.CommandWithName EditGeometryCMD)
            {
                m_strGeometryName = strName;
                m_strGeometryType = strType;
                m_strGeometryTypeName = strGeometryTypeName;
                m_strGeometryShortName = strGeometryShortName;
                m_ExistNumber = num;
                m_AddGeometryCMD = AddGeometryCMD;
                m_EditGeometryCMD = EditGeometryCMD;
                m_arrExistName = new List<string>();
            }

            /// <summary>
            /// Children are kept in call order with no duplicate check. Always returns 0.
            /// </summary>
            public int AddChildGeometry(SWGeometyObj childGeometry)
            {
                if (m_arrChildGeometry == null)
                {
                    m_arrChildGeometry = new List<SWGeometyObj>();
                }
                m_arrChildGeometry.Add(childGeometry);

                return 0;
            }

            /// <summary>
            /// Returns 1 when the name was added and 0 when it was already present
            /// (case-sensitive), so callers can count new names. Example: inserting "Line1" twice
            /// returns 1, then 0.
            /// </summary>
            public int InsertOneExistName(string strExistName)
            {
                if (!m_arrExistName.Contains(strExistName))
                {
                    m_arrExistName.Add(strExistName);
                    return 1;
                }
                return 0;
            }

            /// <summary>
            /// Returns an empty string when iIndex is at or beyond the count, for example index 2
            /// with two names. A negative index passes the check and makes the list indexer throw.
            /// </summary>
            public string GetOneExistName(int iIndex)
            {
                string strTemp = "";
                if (m_arrExistName.Count > iIndex)
                {
                    strTemp = m_arrExistName[iIndex];
                }

                return strTemp;

            }

            /// <summary>
            /// Null until AddChildGeometry has run once, so callers must check before iterating.
            /// </summary>
            public List<SWGeometyObj> ChildGeometry
            {
                get
                {
                    return m_arrChildGeometry;
                }
            }

            public string IsOptional
            {
                get
                {
                    return m_strIsOptional;
                }
                set
                {
                    m_strIsOptional = value;
                }
            }

            public int iRequireNumber
            {
                get
                {
                    return m_iRequireNumber;
                }
                set
                {
                    m_iRequireNumber = value;
                }
            }

            public string ItemToolTip
            {
                get
                {
                    return m_strItemToolTip;
                }
                set
                {
                    m_strItemToolTip = value;
                }
            }

            public string ItemTextBlockTip
            {
                get
                {
                    return m_strItemTextBlockTip;
                }
                set
                {
                    m_strItemTextBlockTip = value;
                }
            }



            public string strReqDescription
            {
                get
                {
                    return m_strReqDescription;
                }
                set
                {
                    m_strReqDescription = value;
                }

            }

            public string strExistDescription
            {
                get
                {
                    return m_strExistDescription;
                }

                set
                {
                    m_strExistDescription = value;
                }

            }

            public Utility.CommandWithName AddGeometryCMD
            {
                get
                {
                    return m_AddGeometryCMD;
                }
                set
                {
                    m_AddGeometryCMD = value;
                }
            }

            public Utility.CommandWithName EditGeometryCMD
            {
                get
                {
                    return m_EditGeometryCMD;
                }
                set
                {
                    m_EditGeometryCMD = value;
                }
            }

            public Utility.CommandWithName DelGeometryCMD
            {
                get
                {
                    return m_DelGeometryCMD;
                }
                set
                {
                    m_DelGeometryCMD = value;
                }
            }

            public string GeometryName
            {
                get
                {
                    return m_strGeometryName;
                }
            }

            public string GeometryType
            {
                get
                {
                    return m_strGeometryType;
                }
            }

            public string GeometryTypeName
            {
                get
                {
                    return m_strGeometryTypeName;
                }
            }


            public string GeometryShortName
            {
                get
                {
                    return m_strGeometryShortName;
                }
            }

            public int ExistNumber
            {
                get
                {
                    return m_ExistNumber;
                }
                set
                {
                    m_ExistNumber = value;
                }
            }
        }
    }
}
