/*
 * Keeps a list of names, rejecting duplicates on insert by case-sensitive comparison. It exposes a
 * membership test, clear, count and the live list.
 */
using System;
using System.Collections.Generic;

namespace MelmeTia
{
        namespace RTComponentWizard
        {
                public class SWExistRPoint
                {
                        private List<string> m_arrRPoint;

                        public SWExistRPoint()
                        {
                                m_arrRPoint = new List<string>();
                        }

                        /// <summary>
                        /// One full pass over the list; returns true if any stored name equals
                        /// strRPName exactly.
                        /// </summary>
                        public bool IsExistRPoint(string strRPName)
                        {
                                bool bExist = false;
                                for (int i = 0; i < m_arrRPoint.Count; i++)
                                {
                                        if (m_arrRPoint[i].Equals(strRPName))
                                        {
                                                bExist = true;
                                        }
                                }

                                return bExist;
                        }

                        public void ClearPPoints()
                        {
                                m_arrRPoint.Clear();
                        }

                        /// <summary>
                        /// Adding an existing name does nothing. Always returns 0, so callers
                        /// cannot tell whether it added.
                        /// </summary>
                        public int InsertExistRPoint(string strRPName)
                        {
                                if (!IsExistRPoint(strRPName))
                                {
                                        m_arrRPoint.Add(strRPName);
                                }
                                return 0;
                        }

                        /// <summary>
                        /// Returns the live list; adding through it bypasses the duplicate check.
                        /// </summary>
                        public List<string> GetAllExistRPoint()
                        {
                                return m_arrRPoint;
                        }

                        public int GetExistRPointNum()
                        {
                                return m_arrRPoint.Count;
                        }
                }
        }
}
