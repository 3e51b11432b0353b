/*
 * Keeps a list of connection points, each a name with an integer route type and sub-type plus a
 * point type, and refuses a second point whose name is already present. SWExistCPoint stores the
 * points in insertion order and offers a membership test, insert, clear, count and direct access
 * to the list.
 */
using System;
using System.Collections.Generic;

namespace MelmeTia
{
        namespace RTComponentWizard
        {
                /// <summary>
                /// Plain data holder; every field can be changed after construction through its
                /// property.
                /// </summary>
                public class SwConnectionPoint
                {
                        private string m_strCPName;
                        private int m_iRouteType;
                        private int m_iRouteSubType;
                        /// <summary>
                        /// Not set by the constructor, so it holds the enum's default value until
                        /// CPointType is assigned.
                        /// </summary>
                        private MelmeTia.Utility.e_CPointType m_eCPointType;

                        public SwConnectionPoint(string strCPName, int iRouteType, int iRouteSubType)
                        {
                                m_strCPName = strCPName;
                                m_iRouteType = iRouteType;
                                m_iRouteSubType = iRouteSubType;
                        }

                        public string strCPName
                        {
                                get
                                {
                                        return m_strCPName;
                                }
                                set
                                {
                                        m_strCPName = value;
                                }
                        }

                        public MelmeTia.Utility.e_CPointType CPointType
                        {
                                get
                                {
                                        return m_eCPointType;
                                }
                                set
                                {
                                        m_eCPointType = value;
                                }
                        }
                        public int iRouteType
                        {
                                get
                                {
                                        return m_iRouteType;
                                }
                                set
                                {
                                        m_iRouteType = value;
                                }
                        }

                        public int iRouteSubType
                        {
                                get
                                {
                                        return m_iRouteSubType;
                                }
                                set
                                {
                                        m_iRouteSubType = value;
                                }
                        }
                }
                public class SWExistCPoint
                {
                        private List<SwConnectionPoint> m_arrCPoint; // in which order
                        public SWExistCPoint()
                        {
                                m_arrCPoint = new List<SwConnectionPoint>();
                        }

                        /// <summary>
                        /// Case-sensitive exact comparison on names. The loop keeps scanning after
                        /// a hit, so the cost is always one full pass, but the answer is the same
                        /// as stopping early.
                        /// </summary>
                        public bool IsExistCPoint(string strCPName)
                        {
                                bool bExist = false;
                                for (int i = 0; i < m_arrCPoint.Count; i++)
                                {
                                        if (m_arrCPoint[i].strCPName.Equals(strCPName))
                                        {
                                                bExist = true;
                                        }
                                }

                                return bExist;
                        }

                        public void ClearCPoints()
                        {
                                m_arrCPoint.Clear();
                        }

                        /// <summary>
                        /// Keyed by name only: a later point with an existing name is dropped even
                        /// if its route types differ, so the first one inserted stays. Example:
                        /// inserting ("CP1", 1, 0) then ("CP1", 2, 0) leaves one point with route
                        /// type 1. Always returns 0, whether or not it added.
                        /// </summary>
                        public int InsertExistCPoint(SwConnectionPoint swCPoint)
                        {
                                if (!IsExistCPoint(swCPoint.strCPName))
                                {
                                        m_arrCPoint.Add(swCPoint);
                                }

                                return 0;
                        }

                        /// <summary>
                        /// Returns the live list, not a copy; adding through it skips the name
                        /// check in InsertExistCPoint.
                        /// </summary>
                        public List<SwConnectionPoint> GetAllExistCPoint()
                        {
                                return m_arrCPoint;
                        }

                        /// <summary>
                        /// Equals the number of distinct names inserted, as long as nothing was
                        /// added directly through GetAllExistCPoint.
                        /// </summary>
                        public int GetExistCPointNum()
                        {
                                return m_arrCPoint.Count;
                        }
                }
        }
}
