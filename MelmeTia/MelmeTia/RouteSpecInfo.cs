/*
 * Holds the header data of a routing specification (name, ID, title, author, revision, date) and a
 * weld flag with its value, all in a single lazily created instance. Every caller of GetInstance
 * reads and writes the same object. All string fields start empty and the flag starts false.
 */
using System.Collections.Generic;

namespace MelmeTia
{
        namespace RoutingSpecWizard
        {
                /// <summary>
                /// The constructor is private, so GetInstance is the only way to get an object.
                /// </summary>
                public class RouteSpecInfo
                {
                        //
                        //  Spec Information
                        //
                        private string m_strName;
                        /// <summary>
                        /// Like the other header strings, initialised to an empty string, so
                        /// getters return "" rather than null before the first set.
                        /// </summary>
                        private string m_strID;
                        private string m_strTitle;
                        private string m_strAuthor;
                        private string m_strRevision;
                        private string m_strDate;

                        //
                        //  Weld information
                        //
                        private bool m_bWeld;
                        /// <summary>
                        /// Stored independently of m_bWeld; setting the flag neither clears nor
                        /// fills this value.
                        /// </summary>
                        private string m_strWeld;


                        //
                        //  Information matrix
                        //
                        private List<string> m_arrProperty = new List<string>();
                        private List<string> m_arrType = new List<string>();
                        private List<string> m_arrUnit = new List<string>();
                        private List<string> m_arrValue = new List<string>();

                        /// <summary>
                        /// Created on first GetInstance access and never replaced or reset, so
                        /// stored values stay until overwritten.
                        /// </summary>
                        private static RouteSpecInfo m_Instance = null;

                        /// <summary>
                        /// Sets every header and weld field; the four lists get their values from
                        /// their field initialisers.
                        /// </summary>
                        private RouteSpecInfo()
                        {
                                m_strName = "";
                                m_strID = "";
                                m_strTitle = "";
                                m_strAuthor = "";
                                m_strRevision = "";
                                m_strDate = "";
                                m_bWeld = false;
                                m_strWeld = "";
                        }

                        /// <summary>
                        /// A property rather than a method. Each read after the first returns the
                        /// same object, holding whatever earlier callers stored.
                        /// </summary>
                        public static RouteSpecInfo GetInstance
                        {
                                get
                                {
                                        if (m_Instance == null)
                                        {
                                                m_Instance = new RouteSpecInfo();
                                        }
                                        return m_Instance;
                                }
                        }

                        /// <summary>
                        /// Setters here and below store values as given, including null, with no
                        /// validation.
                        /// </summary>
                        public string SpecName
                        {
                                get
                                {
                                        return m_strName;
                                }
                                set
                                {
                                        m_strName = value;
                                }
                        }

                        public string SpecID
                        {
                                get
                                {
                                        return m_strID;
                                }
                                set
                                {
                                        m_strID = value;
                                }
                        }


                        public string SpecTitle
                        {
                                get
                                {
                                        return m_strTitle;
                                }
                                set
                                {
                                        m_strTitle = value;
                                }
                        }

                        public string SpecAuthor
                        {
                                get
                                {
                                        return m_strAuthor;
                                }
                                set
                                {
                                        m_strAuthor = value;
                                }
                        }

                        public string SpecRevision
                        {
                                get
                                {
                                        return m_strRevision;
                                }
                                set
                                {
                                        m_strRevision = value;
                                }
                        }

                        /// <summary>
                        /// Kept as text, so no parsing or format conversion happens on read or
                        /// write.
                        /// </summary>
                        public string SpecDate
                        {
                                get
                                {
                                        return m_strDate;
                                }
                                set
                                {
                                        m_strDate = value;
                                }
                        }

                        /// <summary>
                        /// Starts false from the constructor; nothing in this class ties it to
                        /// WeldValue.
                        /// </summary>
                        public bool IsSpecWeld
                        {
                                get
                                {
                                        return m_bWeld;
                                }
                                set
                                {
                                        m_bWeld = value;
                                }
                        }

                        public string WeldValue
                        {
                                get
                                {
                                        return m_strWeld;
                                }
                                set
                                {
                                        m_strWeld = value;
                                }
                        }
                }
        }

}
