/*
 * Loads the wizard's XML rule documents from WPF application resources and builds XPath strings
 * that select parts of the component-type document. Static fields cache each document after its
 * first lookup. The component document also keeps a deep copy of its first loaded form, so
 * InsertComponentSubTypesFromDB can rebuild it from that copy plus rows from a database table.
 * Most path builders call HasSubComponentType, which queries the document, to choose a
 * SubComponent-level path or a ComponentType-level path. The mate routines read MateRef and
 * RefEntity nodes, turn resource ids into text, expand the result into lists of SWMateReference,
 * and GetExistMateWithRule pairs existing mates with the required ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Xml;
using MelmeTia.Utility;
using MelmeTia.RTComponentWizard.StepsModel;
using MelmeTia.Resources;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace MelmeTia.RTComponentWizard
{
    public partial class ComponentWizardProxy
    {

        /// <summary>
        /// Static, so one step model is shared by every instance. It is set through the
        /// ComponentWizardStepModel property and used by showFirstPage, so the setter must run
        /// before showFirstPage is called.
        /// </summary>
        static ComponentWizardStepModel m_ComponentWizardStepModel = null;
        /// <summary>
        /// Working component-type document that every path query runs against.
        /// InsertComponentSubTypesFromDB replaces it with a fresh clone, so a reference obtained
        /// earlier can point to an older document.
        /// </summary>
        static XmlDocument m_CmptWizardXmlDoc = null;
        /// <summary>
        /// Deep copy taken on the first successful load, before any user sub types are inserted. It
        /// stays null if the first load found no document.
        /// </summary>
        static XmlDocument m_CmptWizardOrigXmlDoc = null;

        /// <summary>
        /// Static like the fields below, so the constructor's reset affects every instance.
        /// </summary>
        static e_CommandType mCommandtoFire = e_CommandType.swCpoint;

        /// <summary>
        /// Public static selection state shared by all wizard instances. Constructing any new
        /// ComponentWizardProxy sets these values back to 0 and empty.
        /// </summary>
        public static int m_CpointSelectedIndex= 0;
        public static int m_MateSelectedIndex = 0;

        public static string m_CpointSelType = "";
        public static string m_MateSelType = "";

        static Boolean m_IsElectricalDveSet;

        /// <summary>
        /// Resets the shared static selection state to its starting values. m_IsElectricalDveSet
        /// and the cached XML documents are left as they are.
        /// </summary>
        public ComponentWizardProxy() {
            mCommandtoFire = e_CommandType.swCpoint;
            m_CpointSelectedIndex = 0;
            m_MateSelectedIndex = 0;

            m_CpointSelType = "";
            m_MateSelType = "";
        }

        ~ComponentWizardProxy()
        {
        }
        
        /// <summary>
        /// Delegates to the step model stored by the ComponentWizardStepModel setter.
        /// </summary>
        public static void showFirstPage()
        {
            m_ComponentWizardStepModel.ShowFirstPage();
        }

        /// <summary>
        /// Write-only. The value goes into a static field, so a model set through one instance is
        /// seen by all instances and by showFirstPage.
        /// </summary>
        public ComponentWizardStepModel ComponentWizardStepModel
        {
            set { m_ComponentWizardStepModel = value; }
        }

        /// <summary>
        /// Caches that stay null until the first call to their getter.
        /// </summary>
        static XmlDocument m_ConfigAttibuteXmlDoc = null;
        static XmlDocument m_SkeyXmlDoc = null;
       
        /// <summary>
        /// Returns the document of the "RouteWizardConfigAttibutes" provider, looked up only while
        /// the cache is null. Any exception from the lookup is swallowed. The result is never null.
        /// </summary>
        public static XmlDocument GetConfigAttibuteXmlDoc()
        {
            try
            {
                if (m_ConfigAttibuteXmlDoc == null)
                {
                    XmlDataProvider configProvider = Application.Current.FindResource("RouteWizardConfigAttibutes") as XmlDataProvider;

                    if (configProvider != null)
                    {
                        m_ConfigAttibuteXmlDoc = configProvider.Document;
                    }
                }
            }
            catch
            { 
            
            }
            // The empty fallback document is cached too, so once this path is taken later calls
            // return the empty document and never retry the resource lookup.
            if (m_ConfigAttibuteXmlDoc == null)
            {
                m_ConfigAttibuteXmlDoc = new XmlDocument();
            }

            return m_ConfigAttibuteXmlDoc;
        }

        /// <summary>
        /// Follows the same lazy pattern as GetConfigAttibuteXmlDoc, using the "SkeyXmlProvider"
        /// resource. It swallows errors and caches an empty document when nothing is found.
        /// </summary>
        public static XmlDocument GetSkeyXmlDoc()
        {
            try
            {
                if (m_SkeyXmlDoc == null)
                {
                    XmlDataProvider configProvider = Application.Current.FindResource("SkeyXmlProvider") as XmlDataProvider;

                    if (configProvider != null)
                    {
                        m_SkeyXmlDoc = configProvider.Document;
                    }
                }
            }
            catch
            {

            }
            if (m_SkeyXmlDoc == null)
            {
                m_SkeyXmlDoc = new XmlDocument();
            }

            return m_SkeyXmlDoc;
        }

        /// <summary>
        /// Lazily loads the component-type document that all the path builders below are queried
        /// against. On a successful first load it also stores a deep clone as the original, which
        /// InsertComponentSubTypesFromDB later restores from.
        /// </summary>
        public static XmlDocument GetComponentWizardXmlDoc()
        {
            try
            {
                if (m_CmptWizardXmlDoc == null)
                {
                    m_CmptWizardXmlDoc = GetXmlDataProviderDocument("RouteComptTypesXML");

                    if (m_CmptWizardXmlDoc != null)
                    {
                        // CloneNode(true) copies the whole tree, so later edits to the working
                        // document leave this original unchanged.
                        m_CmptWizardOrigXmlDoc = (XmlDocument)m_CmptWizardXmlDoc.CloneNode(true);
                    }
                }
            }
            catch
            { 
            
            }
            // A missing resource, or a provider with no document yet, leaves an empty document
            // cached here. In that case m_CmptWizardOrigXmlDoc stays null, and every XPath query
            // then matches nothing.
            if (m_CmptWizardXmlDoc == null)
            {
                m_CmptWizardXmlDoc = new XmlDocument();
            }

            return m_CmptWizardXmlDoc;
        }

        /// <summary>
        /// The document of the application's XmlDataProvider under strKey. Kept apart so that the
        /// queries on the component document name no WPF type.
        /// </summary>
        static XmlDocument GetXmlDataProviderDocument(string strKey)
        {
            // FindResource throws when the key is not found, and callers catch that. The "as" cast
            // yields null when the resource is not an XmlDataProvider, and this method then
            // returns null.
            XmlDataProvider dataProvider = Application.Current.FindResource(strKey) as XmlDataProvider;
            return dataProvider != null ? dataProvider.Document : null;
        }

        /// <summary>
        /// Insert them into Valves and Other Fittings column
        /// </summary>
        /// <returns></returns>
        public static int InsertComponentSubTypesFromDB()
        {
            // Rebuilds the working document from the original, then adds one node per user row of
            // type "Valves" or "Other Fittings" under both the Piping and the Tubing route types.
            // Each new node is a clone of that list's last child, renamed and inserted just before
            // it. For example, Valves children A, B, T plus rows X then Y become A, B, X, Y, T,
            // because T stays last and serves as the template each time. The method always returns
            // 0.
            System.Data.DataTable userCompsubtypeDT = MelmeTia.Utility.SWApiUtility.GetUserAddedCompSubType();

            // Restoring from the original first means that repeated calls do not add the same user
            // sub types twice. This only happens if GetComponentWizardXmlDoc has already loaded
            // the document.
            if (m_CmptWizardOrigXmlDoc != null)
            {
                m_CmptWizardXmlDoc = (XmlDocument)m_CmptWizardOrigXmlDoc.CloneNode(true);
            }

            if (userCompsubtypeDT != null && userCompsubtypeDT.Rows.Count > 0 && m_CmptWizardXmlDoc != null)
            {
                // GetElementsByTagName searches the whole document, whatever the depth of the
                // RouteType elements.
                XmlNodeList routeTypes= m_CmptWizardXmlDoc.GetElementsByTagName("RouteType");

                XmlNode pipeValves = null;
                XmlNode pipeFittings = null;
                XmlNode tubeValves = null;
                XmlNode tubeFittings = null;

                for (int i = 0; i < routeTypes.Count; i++)
                {
                    XmlNode routeType = routeTypes[i];
                    // Every RouteType, and every child of a Piping or Tubing RouteType, needs a
                    // Name attribute. A missing one makes GetNamedItem return null, and reading
                    // Value then throws, because nothing in this method catches exceptions.
                    string strName = routeType.Attributes.GetNamedItem("Name").Value;
                    if (strName.Equals("Piping"))
                    {
                        XmlNodeList pipeChildren = routeType.ChildNodes;
                        for (int j = 0; j < pipeChildren.Count; j++)
                        {
                            XmlNode componentType = pipeChildren[j];
                            string strPipeCompTypeName = componentType.Attributes.GetNamedItem("Name").Value;

                            // When several children share a name, the one that comes later in
                            // document order is the one kept.
                            if (strPipeCompTypeName.Equals("Valves"))
                            {
                                pipeValves = componentType;
                            }
                            if (strPipeCompTypeName.Equals("Other Fittings"))
                            {
                                pipeFittings = componentType;
                            }
                        }                                            
                    }
                    if (strName.Equals("Tubing"))
                    {
                        XmlNodeList tubeChildren = routeType.ChildNodes;
                        for (int j = 0; j < tubeChildren.Count; j++)
                        {
                            XmlNode componentType = tubeChildren[j];
                            string strTubeCompTypeName = componentType.Attributes.GetNamedItem("Name").Value;

                            if (strTubeCompTypeName.Equals("Valves"))
                            {
                                tubeValves =  componentType;
                            }
                            if (strTubeCompTypeName.Equals("Other Fittings"))
                            {
                                tubeFittings = componentType;
                            }
                        }   
                    }
                }



                // Reads the columns comptype, compsubtype and username. Rows whose comptype is
                // neither "Valves" nor "Other Fittings" are skipped.
                for (int i = 0; i < userCompsubtypeDT.Rows.Count; i++)
                {
                    // Each row's user name becomes the new node's ResStrId, and compsubtype
                    // becomes its Name.
                    string strCompType = userCompsubtypeDT.Rows[i]["comptype"].ToString();
                    string strCompSubType = userCompsubtypeDT.Rows[i]["compsubtype"].ToString();
                    string strCompResID = userCompsubtypeDT.Rows[i]["username"].ToString();

                    if (strCompType.Equals("Valves"))
                    {
                        // Needs both the Piping and the Tubing node of this type to have been
                        // found, and needs their last child to carry Name and ResStrId attributes.
                        // Otherwise a null reference is thrown.
                        XmlNode tmpNode = pipeValves.LastChild.CloneNode(true);

                        tmpNode.Attributes.GetNamedItem("Name").Value = strCompSubType;
                        tmpNode.Attributes.GetNamedItem("ResStrId").Value = strCompResID;

                        pipeValves.InsertBefore(tmpNode, pipeValves.LastChild);

                        // A separate clone is needed because one XmlNode can have only one parent.
                        // The tubing copy takes the renamed values but is placed before tubing's
                        // own last child.
                        tubeValves.InsertBefore(tmpNode.CloneNode(true), tubeValves.LastChild);                   
                    }

                    if (strCompType.Equals("Other Fittings"))
                    {
                        XmlNode tmpNode = pipeFittings.LastChild.CloneNode(true);
                        tmpNode.Attributes.GetNamedItem("Name").Value = strCompSubType;
                        tmpNode.Attributes.GetNamedItem("ResStrId").Value = strCompResID;
                        pipeFittings.InsertBefore(tmpNode, pipeFittings.LastChild);

                        tubeFittings.InsertBefore(tmpNode.CloneNode(true), tubeFittings.LastChild);                        
                    }                   
                }
            }

            return 0;
        }

        /// <summary>
        /// Checks whether The given Component Type has Sub Components or Not
        /// </summary>
        /// <param name="strRouteType">Route Type</param>
        /// <param name="strComponentType">Component Type</param> 
        /// <returns> true or false</returns>
        public static bool HasSubComponentType(string strRouteType, string strComponentType)
        {
            // Returns true when at least one SubComponent element sits under the given route and
            // component type. Almost every path builder below calls this, so building a path also
            // runs an XPath query and can trigger the lazy document load.
            string strSubCompTpye = GetWizardXmlSubCompTypePath(strRouteType, strComponentType);
            XmlNodeList subCompType = GetComponentWizardXmlDoc().SelectNodes(strSubCompTpye);

            bool bFlag = false;

            if (subCompType.Count > 0)
            {
                bFlag = true;
            }

            return bFlag;
        }

        /// <summary>
        /// Returns XML Query for CPoint Xml nodes 
        /// </summary>
        /// <param name="strRouteType">Route Type</param>
        /// <param name="strComponentType">Component Type</param>
        /// <param name="strSubCompType">SubComponent Cpompatitble Only</param>
        /// <returns></returns>
        public static string GetWizardXmlCPointPath(string strRouteType, string strComponentType, string strSubCompType)
        {
            // Names are placed inside single-quoted XPath literals, so they must not contain an
            // apostrophe. With subcomponents, route "Piping", type "Valves" and sub type "S" give
            // /RouteTypes/RouteType[@Name='Piping']/ComponentType[@Name='Valves']/SubComponent[@Name='S']/CPoint.
            // "Assembly Fittings" selects ACPoint instead, in both branches.
            string strCPointPath = "";
            if (HasSubComponentType(strRouteType, strComponentType))
            {
                if (strComponentType == "Assembly Fittings")
                {
                    strCPointPath = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/SubComponent[@Name='" + strSubCompType + "']/ACPoint"; 
                }
                else
                {
                    strCPointPath = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/SubComponent[@Name='" + strSubCompType + "']/CPoint"; 
                }
            }
            else
            {
                if (strComponentType == "Assembly Fittings")
                {
                    strCPointPath = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/ACPoint"; 
                }
                else
                { 
                    strCPointPath = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/CPoint"; 
                }
            }

            return strCPointPath;
        }

        /// <summary>
        /// Returns Xml Query for Mate Ref Xml Nodes 
        /// </summary>
        /// <param name="strRouteType">Route Type</param>
        /// <param name="strComponentType">Component Type</param>
        /// <param name="strSubCompType">SubComponent Cpompatitble Only</param>
        /// <returns></returns>
        public static string GetWizardXmlMatePath(string strRouteType, string strComponentType, string strSubCompType)
        {
            string strRequireMatePath = "";
            // Selects every MateRef of the component, or of its chosen sub type when sub types
            // exist. GenerateRequiredMateRef and GetMateRefDescription use this path.
            if (HasSubComponentType(strRouteType, strComponentType))
            {
                strRequireMatePath = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/SubComponent[@Name='" + strSubCompType + "']/MateRef";
            }
            else
            {
                strRequireMatePath = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/MateRef"; 
            }

            return strRequireMatePath;
        }

        /// <summary>
        /// Returns Xml Query for Mate Ref Entity Xml nNodes
        /// </summary>
        /// <param name="strRouteType">Route Type</param>
        /// <param name="strComponentType">Component Type</param>
        /// <param name="strSubCompType">SubComponent Cpompatitble Only</param>
        /// <param name="strMateName">Mate Name</param>
        /// <returns></returns>
        public static string GetWizardXmlMateEntityPath(string strRouteType, string strComponentType, 
            string strSubCompType, string strMateName)
        {
            string strRequireMatePath = "";
            // Narrows the mate path to one MateRef by name and selects its RefEntity children.
            // GenerateMateRefFromRules iterates over these.
            if (HasSubComponentType(strRouteType, strComponentType))
            {
                strRequireMatePath = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/SubComponent[@Name='" + strSubCompType + "']/MateRef[@Name='" + strMateName + "']/RefEntity";
            }
            else
            {
                strRequireMatePath = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/MateRef[@Name='" + strMateName +
                               "']/RefEntity"; 
            }

            return strRequireMatePath;
        }

        /// <summary>
        /// Returns Xml Query for Mate Ref Type Xml Nodes
        /// </summary>
        /// <param name="strRouteType">Route Type</param>
        /// <param name="strComponentType">Component Type</param>
        /// <param name="strSubCompType">SubComponent Cpompatitble Only</param>
        /// <param name="strEntityName"></param>
        /// <param name="strMateName">Mate Name</param>
        /// <returns></returns>
        public static string GetWizardXmlMateRefTypePath(string strRouteType, string strComponentType, string strSubCompType, string strEntityName, string strMateName)
        {
            string path3 = "";
            // The entity name comes before the mate name in the parameter list, even though the
            // mate is higher in the path. XPath returns every MateRefType under the matching
            // RefEntity, and callers that use SelectSingleNode take the first one.
            if (HasSubComponentType(strRouteType, strComponentType))
            {
                path3 = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/SubComponent[@Name='" + strSubCompType + "']/MateRef[@Name='" + strMateName +
                              "']/RefEntity[@Name='" + strEntityName + "']/MateRefType"; 
            }
            else
            {
                path3 = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/MateRef[@Name='" + strMateName +
                              "']/RefEntity[@Name='" + strEntityName + "']/MateRefType"; 
            }

            return path3;
        }

        /// <summary>
        /// Returns Xml Query for Mate Ref Alignment Xml Nodes
        /// </summary>
        /// <param name="strRouteType">Route Type</param>
        /// <param name="strComponentType">Component Type</param>
        /// <param name="strSubCompType">SubComponent Cpompatitble Only</param>
        /// <param name="strEntityName"></param>
        /// <param name="strMateName">Mate Name</param>
        /// <returns></returns>
        public static string GetWizardXmlMateRefAlignmentPath(string strRouteType, string strComponentType, 
            string strSubCompType, string strEntityName, string strMateName)
        {
            string path3 = "";
            // The element name MateRefAlignMent is matched exactly as written, because XPath names
            // are case-sensitive.
            if (HasSubComponentType(strRouteType, strComponentType))
            {

                path3 = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/SubComponent[@Name='" + strSubCompType + "']/MateRef[@Name='" + strMateName +
                              "']/RefEntity[@Name='" + strEntityName + "']/MateRefAlignMent";
            }
            else
            {
                path3 = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/MateRef[@Name='" + strMateName +
                              "']/RefEntity[@Name='" + strEntityName + "']/MateRefAlignMent"; 
            }

            return path3;
        }

        /// <summary>
        /// Returns Xml Query for Other Point Xml Nodes
        /// </summary>
        /// <param name="strRouteType">Route Type</param>
        /// <param name="strComponentType">Component Type</param>
        /// <param name="strSubCompType">SubComponent Cpompatitble Only</param>
        /// <returns></returns>
        public static string GetWizardXmlOtherPointPath(string strRouteType, string strComponentType, string strSubCompType)
        {
            string strOtherPointPath ="";
            // Selects every OtherFuncPoint, while GetWizardXmlOtherPointPathByName below selects
            // only the one with a given Name.
            if (HasSubComponentType(strRouteType, strComponentType))
            {
                strOtherPointPath = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/SubComponent[@Name='" + strSubCompType + "']/OtherFuncPoint";
            }
            else
            {
                strOtherPointPath = "/RouteTypes/RouteType[@Name='" + strRouteType +
                                         "']/ComponentType[@Name='" + strComponentType + "']/OtherFuncPoint";
            }

            return strOtherPointPath;
        }

        /// <summary>
        /// Returns Xml Query for OtherPoints Xml Nodes by giving its name
        /// </summary>
        /// <param name="strRouteType">Route Type</param>
        /// <param name="strComponentType">Component Type</param>
        /// <param name="strSubCompType">SubComponent Cpompatitble Only</param>
        /// <param name="strName">Name of the Other Point</param>
        /// <returns></returns>
        public static string GetWizardXmlOtherPointPathByName(string strRouteType, string strComponentType, 
            string strSubCompType, string strName)
        {
            string strOtherPointPath = "";
            if (HasSubComponentType(strRouteType, strComponentType))
            {
                strOtherPointPath = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/SubComponent[@Name='" + strSubCompType +
                              "']/OtherFuncPoint[@Name='" + strName + "']";
            }
            else
            {
                strOtherPointPath = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType +
                              "']/OtherFuncPoint[@Name='" + strName + "']";
            }

            return strOtherPointPath;
        }

        /// <summary>
        /// Returns XML Query for RPoint XML Nodes
        /// </summary>
        /// <param name="strRouteType">Route Type</param>
        /// <param name="strComponentType">Component Type</param>
        /// <param name="strSubCompType">SubComponent Cpompatitble Only</param>
        /// <returns></returns>
        public static string GetWizardXmlRPointPath(string strRouteType, string strComponentType, string strSubCompType)
        {
            string strRoutePointPath = "";
            // "Assembly Fittings" switches to ARPoint only when sub types exist. Without sub types
            // the path ends in RPoint for every component type, unlike GetWizardXmlCPointPath.
            if (HasSubComponentType(strRouteType, strComponentType))
            {
                if (strComponentType == "Assembly Fittings")
                {
                    strRoutePointPath = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/SubComponent[@Name='" + strSubCompType + "']/ARPoint";
                }
                else
                {
                    strRoutePointPath = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/SubComponent[@Name='" + strSubCompType + "']/RPoint";
                }
            }
            else
            {
                strRoutePointPath = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/RPoint";
            }

            return strRoutePointPath;
        }

        /// <summary>
        /// Returns XML Query for MAte Ref Xml nodes
        /// </summary>
        /// <param name="strRouteType">Route Type</param>
        /// <param name="strComponentType">Component Type</param>
        /// <param name="strSubCompType">SubComponent Cpompatitble Only</param>
        /// <returns></returns>
        public static string GetWizardXmlMateRefPath(string strRouteType, string strComponentType, string strSubCompType)
        {
            string path2 = "";
            // Produces exactly the same string as GetWizardXmlMatePath for the same arguments.
            if (HasSubComponentType(strRouteType, strComponentType))
            {
                path2 = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/SubComponent[@Name='" + strSubCompType + "']/MateRef";
            }
            else
            {
                path2 = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/MateRef";
            }

            return path2;
        }

        /// <summary>
        /// Returns XML Query for Isogen Part Specitification Xml nodes
        /// </summary>
        /// <param name="strRouteType">Route Type</param>
        /// <param name="strComponentType">Component Type</param>
        /// <param name="strSubCompType">SubComponent Cpompatitble Only</param>
        /// <returns></returns>
        public static string GetWizardXmlIsogenPath(string strRouteType, string strComponentType, string strSubCompType)
        {
            string path1 = "";
            // Selects the SKEY element of the component or of its sub type.
            if (HasSubComponentType(strRouteType, strComponentType))
            {
                path1 = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/SubComponent[@Name='" + strSubCompType + "']/SKEY";
            }
            else
            {
                path1 = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/SKEY";
            }

            return path1;
        }

        /// <summary>
        /// Returns XML Query for Skeys Xml Nodes
        /// </summary>
        /// <param name="strTypeName">Skeys TypeName</param>
        /// <returns></returns>
        public static string GetWizardXmlSkeysPath(string strTypeName)
        {
            // Does not call HasSubComponentType and is not tied to the component document. Its
            // root is IsogenSkey, filtered by the TypeName attribute.
            string path1 = "/IsogenSkey/SKeys[@TypeName='" + strTypeName + "']/SKey";

            return path1;
        }

        /// <summary>
        /// Returns XML Query for Images Node
        /// </summary>
        /// <param name="strRouteType">Route Type</param>
        /// <param name="strComponentType">Component Type</param>
        /// <param name="strSubComopentType">SubComponent Cpompatitble Only</param>
        /// <returns></returns>
        public static string GetWizardXmlImagePath(string strRouteType, string strComponentType, string strSubComopentType)
        {
            string strImagePath = "";
            // Selects the Images element of the sub type when sub types exist, otherwise that of
            // the component type.
            if (HasSubComponentType(strRouteType, strComponentType))
            {
                strImagePath = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/SubComponent[@Name='" + strSubComopentType + "']/Images";
            }
            else
            {
                strImagePath = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/Images";
            }
            return strImagePath;
        }

        /// <summary>
        /// Returns XML Query for Route Type Node
        /// </summary>
        /// <returns></returns>
        public static string GetWizardXmlRouteTypesPath()
        {
            // Selects every RouteType directly under the root.
            string path1 = "/RouteTypes/RouteType";
            return path1;
        }



        /// <summary>
        /// Returns xml query path for ComponentType node based on the RouteType
        /// </summary>
        /// <param name="strRouteType">Route Type</param>
        /// <returns></returns>
        public static string GetWizardXmlComponentTypePath(string strRouteType)
        {
            // Selects every ComponentType of one route type, for example
            // /RouteTypes/RouteType[@Name='Tubing']/ComponentType.
            string path1 = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType";
            return path1;
        }

        /// <summary>
        /// Returns Xml Query for ComponentType node based on the RouteType, ComponentType and SubComponentType
        /// </summary>
        /// <param name="strRouteType">Route Type</param>
        /// <param name="strComponentType">Component Type</param>
        /// <param name="strSubCompType">SubComponent Cpompatitble Only</param>
        /// <returns></returns>
        public static string GetWizardXmlComponentTypeSinglePath(string strRouteType, string strComponentType, string strSubCompType)
        {
            string path1 = "";
            // Returns the sub-type node itself when sub types exist, otherwise the component-type
            // node. The result matches GetWizardXmlComponentPath.
            if (HasSubComponentType(strRouteType, strComponentType))
            {
                path1 = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/SubComponent[@Name='" + strSubCompType + "']";
            }
            else
            {
                path1 = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']";
            }

            return path1;
        }

        /// <summary>
        /// Returns Xml Query for SubComponent node based on the Component Type
        /// </summary>
        /// <param name="strRouteType">Route Type</param>
        /// <param name="strComponentType">Component Type</param>
        /// <returns></returns>
        public static string GetWizardXmlSubCompTypePath(string strRouteType, string strComponentType)
        {
            // HasSubComponentType counts the matches of this path, so it must not call
            // HasSubComponentType itself.
            return "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strComponentType + "']/SubComponent";
        }

        public static string GetWizardXmlRoutePath(string strRouteType)
        {
            // Selects the RouteType element with the given name.
            return "/RouteTypes/RouteType[@Name='" + strRouteType + "']";
        }

        /// <summary>
        /// Returns the Xml path for Component 
        /// </summary>
        /// <param name="strRouteType">Route Type</param>
        /// <param name="strCompType">Component Type</param>
        /// <param name="strSubComType">SubComponent Cpompatitble Only</param>
        /// <returns></returns>
        public static string GetWizardXmlComponentPath(string strRouteType, string strCompType, string strSubComType)
        {
            string strCompTypePath = "";

            // Builds the same path as GetWizardXmlComponentTypeSinglePath.
            if (HasSubComponentType(strRouteType, strCompType))
            {
                strCompTypePath = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strCompType + "']/SubComponent[@Name='" + strSubComType + "']";
            }
            else
            {
                strCompTypePath = "/RouteTypes/RouteType[@Name='" + strRouteType + "']/ComponentType[@Name='" + strCompType + "']";
            }

            return strCompTypePath;
        }

        /// <summary>
        /// Returns the Local Resource UriPath for Wizard page Image
        /// </summary>
        /// <param name="strRouteType">Route Type</param>
        /// <param name="strComponentType">Component Type</param>
        /// <returns></returns>
        public static string GetLocalResourceFolderPath(string strRouteType, string strComponentType)
        {
            string strLocalResourceFolderPath = "";

            // These four component types always use the base image folder, and they are tested
            // before HasSubComponentType, so no XML query runs for them. Other types use the
            // SubCompImages folder only when they have sub types. The returned string is a
            // pack-style path relative to the MelmeTia assembly's resources.
            if (strComponentType.Equals("Reducer") || strComponentType.Equals("RibbonCable") || strComponentType.Equals("Conduit") || strComponentType.Equals("Ducting/Trunking"))
            {
                strLocalResourceFolderPath = "/MelmeTia;component/Resources/ComponentWizardImages/";
            }
            else if (HasSubComponentType(strRouteType, strComponentType))
            {
                strLocalResourceFolderPath = "/MelmeTia;component/Resources/ComponentWizardImages/SubCompImages/";
            }
            else
            {
                strLocalResourceFolderPath = "/MelmeTia;component/Resources/ComponentWizardImages/";
            }

            return strLocalResourceFolderPath;
        }

        /// <summary>
        /// Gets the Xml Attribute Based on the Xml Node AND Attribute names
        /// </summary>
        /// <param name="xmlDoc">Top Component Wizard Xml Document Object</param>
        /// <param name="strXPath">XML Query path</param>
        /// <param name="attributeName">Xml Attribute Name </param>
        /// <returns>Attribute Value if attribute exits else empty string</returns>
        public static string GetXMLSingleNodeAttributeValue(XmlDocument xmlDoc, string strXPath, string attributeName)
        {
            string attributeValue = "";

            // Only the first node that matches is read. No match gives the empty string, but a
            // matching node without the named attribute makes GetNamedItem return null, and
            // reading Value then throws.
            XmlNode node = xmlDoc.SelectSingleNode(strXPath);
            if (node != null)
            {
                attributeValue = node.Attributes.GetNamedItem(attributeName).Value;
            }
            
            return attributeValue;
        }

        /// <summary>
        /// Description Text For Required and Exists Mate with rules
        /// </summary>
        /// <param name="strReqDes"></param>
        /// <param name="strExistDes"></param>
        /// <param name="cmpWizard"></param>
        /// <param name="strMateName"></param>
        /// <returns></returns>
        static int GetMateRefDescription(out string strReqDes, out string strExistDes, ComponentWizard cmpWizard, string strMateName)
        {
            // The outputs are set to empty first, so they stay empty when no MateRef has the given
            // name or when an error is swallowed below. The method always returns 0.
            strReqDes = "";
            strExistDes = "";

            try
            {
                string strRefEntityPath = GetWizardXmlMatePath(cmpWizard.RouteType, cmpWizard.ComponentType, cmpWizard.SubComponentType);
                XmlNodeList mateEntityNodes = GetComponentWizardXmlDoc().SelectNodes(strRefEntityPath);

                for (int j = 0; j < mateEntityNodes.Count; j++)
                {
                    XmlNode node = mateEntityNodes[j];
                    string strMName = node.Attributes.GetNamedItem("Name").Value;

                    // Only the first MateRef with a matching Name is read, because the break below
                    // ends the search.
                    if (strMName.Equals(strMateName))
                    {
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            // Text and comment children have null Attributes and are skipped.
                            // Element children must carry both Name and ResStrId.
                            if (childNode.Attributes != null)
                            {
                                string strName = childNode.Attributes.GetNamedItem("Name").Value;
                                string strRef = childNode.Attributes.GetNamedItem("ResStrId").Value;

                                // Only children named "ReqDes" or "ExistDes" are used. A later
                                // child with the same name overwrites the earlier value.
                                String strResValue = RTCSResource.LoadResource(strRef);

                                if (strName.Equals("ReqDes"))
                                {
                                    strReqDes = strResValue;
                                }
                                else if (strName.Equals("ExistDes"))
                                {
                                    strExistDes = strResValue;
                                }
                            }
                        }
                        break;
                    }
                }
            }
            catch
            { 
            
            }

            return 0;
        }

        /// <summary>
        /// Generate Mate Refrence set from Rules
        /// </summary>
        /// <param name="strRouteType">Route Type</param>
        /// <param name="strComponentType">Component Type</param>
        /// <param name="strSubCompType">SubComponent Cpompatitble Only</param>
        /// <param name="strMateName">Mate Name</param>
        /// <param name="swMateRef">Mate Reference Instance</param>
        /// <returns>true or false</returns>
        public static int GenerateMateRefFromRules(string strRouteType, string strComponentType,
            string strSubCompType, string strMateName, out SWMateReference swMateRef)
        {
            // Created before the try block, so the out value is never null. If parsing fails
            // partway through, the entities already inserted are kept and the error is swallowed.
            // The method always returns 0.
            swMateRef = new SWMateReference();
            try
            {
                string strRefEntityPath = GetWizardXmlMateEntityPath(strRouteType, strComponentType, strSubCompType, strMateName);
                XmlNodeList mateEntityNodes = GetComponentWizardXmlDoc().SelectNodes(strRefEntityPath);

                for (int j = 0; j < mateEntityNodes.Count; j++)
                {
                    // Type and Index must be integer strings, because Convert.ToInt32 throws
                    // FormatException otherwise, and that ends the loop through the catch.
                    string strEntityType = mateEntityNodes[j].Attributes.GetNamedItem("Type").Value;
                    string strEntityName = mateEntityNodes[j].Attributes.GetNamedItem("Name").Value;
                    int iEntityInd = Convert.ToInt32(mateEntityNodes[j].Attributes.GetNamedItem("Index").Value);

                    int iEntityType = Convert.ToInt32(strEntityType);

                    string strResID = mateEntityNodes[j].Attributes.GetNamedItem("ResStrId").Value;

                    //Mate Ref Type
                    string strMateRefType = "";
                    // MateRefType is optional. Without it the type stays 0.
                    int iMateRefType = 0;
                    string strMateRefResId = "";
                    // The lookup is by entity name, so two RefEntity elements with the same name
                    // share the first matching MateRefType.
                    string strRefTypePath = GetWizardXmlMateRefTypePath(strRouteType, strComponentType, strSubCompType, strEntityName, strMateName);
                    XmlNode mateRefTypeNode = GetComponentWizardXmlDoc().SelectSingleNode(strRefTypePath);
                    if (mateRefTypeNode != null)
                    {
                        strMateRefType = mateRefTypeNode.Attributes.GetNamedItem("Type").Value;
                        strMateRefResId = mateRefTypeNode.Attributes.GetNamedItem("ResStrId").Value;

                        iMateRefType = Convert.ToInt32(strMateRefType);                    
                    }

                    //Mate Ref Alignment
                    int iAlignmentType = 0;
                    string strAlignStrType = "";
                    string strAlignResId = "";
                    string strAlignmentRefPath = GetWizardXmlMateRefAlignmentPath(strRouteType, strComponentType, strSubCompType, strEntityName, strMateName);
                    XmlNode mateAlignmentNode = GetComponentWizardXmlDoc().SelectSingleNode(strAlignmentRefPath);
                    if (mateAlignmentNode != null)
                    {
                        strAlignStrType = mateAlignmentNode.Attributes.GetNamedItem("Type").Value;
                        strAlignResId = mateAlignmentNode.Attributes.GetNamedItem("ResStrId").Value;
                        iAlignmentType = Convert.ToInt32(strAlignStrType);
                    }

                    // strEntityType is reused to hold the display text for the entity's resource
                    // id, because its numeric form is already stored in iEntityType.
                    strEntityType = RTCSResource.LoadResource(strResID);
                    strMateRefType = RTCSResource.LoadResource(strMateRefResId);
                    strAlignStrType = RTCSResource.LoadResource(strAlignResId);

                    // Each RefEntity adds one entity to the same SWMateReference, in document
                    // order.
                    swMateRef.InsertOneMateRefEntity(iEntityType, iMateRefType, iAlignmentType, iEntityInd, strEntityType, strMateRefType, strAlignStrType);
                }
            }
            catch
            {
                //Error: Can not find the generate new Mate reference.
            }

            return 0;
        }

        /// <summary>
        /// Matches each existing mate with at most one required mate. Both must have the same
        /// entity count, and every required entity must have an existing entity with the same index
        /// and type. On a match the required mate takes the existing mate's name, the existing mate
        /// is added to the output list, and the required mate is removed from arrRequiredMateRef.
        /// The return value is the number of matches.
        /// </summary>
        public static int GetExistMateWithRule(ref List<SWMateReference> arrExistMateWithRule, List<SWMateReference> arrRequiredMateRef, List<SWMateReference> arrExistMateRef)
        {
            int iFound = 0;

            for (int i = 0; i < arrExistMateRef.Count; i++)
            {
                SWMateReference mateRef_1 = arrExistMateRef[i];
                for (int j = 0; j < arrRequiredMateRef.Count; j++)
                {
                    SWMateReference mateRef_2 = arrRequiredMateRef[j];
                    if (mateRef_1.GetMateRefEntityCount() == mateRef_2.GetMateRefEntityCount())
                    {

                        List<SWMateRefEntiy> entityArray1 =  mateRef_2.GetAllMateRefEntity();
                        List<SWMateRefEntiy> entityArray2 =  mateRef_1.GetAllMateRefEntity();


                        // Two mates that both have zero entities never match, because this flag
                        // stays false when the entity loop does not run.
                        Boolean bFoundSimilar=false;

                        for (int e1 = 0; e1 < entityArray1.Count; e1++)
                        {
                            bFoundSimilar = false;
                            for (int e2 = 0; e2 < entityArray2.Count; e2++)
                            {
                                if (entityArray2[e2].iEntityIndex == entityArray1[e1].iEntityIndex &&
                                    entityArray2[e2].iEntityType == entityArray1[e1].iEntityType)
                                {
                                    bFoundSimilar = true;
                                    break;
                                }
                            }

                            // A single required entity with no counterpart rules this pair out,
                            // and there is no need to check the rest.
                            if (!bFoundSimilar)
                            {
                                break;
                            }
                        }

                        if (bFoundSimilar)
                        {
                            mateRef_2.strMateName = mateRef_1.strMateName;
                            arrExistMateWithRule.Add(mateRef_1);

                            // Removing the matched item inside the j loop is followed at once by
                            // break, so the shifted indexes are never read. A removed required
                            // mate cannot be matched again by a later existing mate.
                            arrRequiredMateRef.Remove(mateRef_2);
                            iFound++;

                            break;
                        }
                    }
                }
            }

            return iFound;
        }

        /// <summary>
        /// Generates Required Mate Reference based on the given selected component wizard parameters
        /// </summary>
        /// <param name="curPage">Current wizard page</param>
        /// <param name="arrRequiredMate">Generated Required Mate Reference array list</param>
        /// <returns>true or false</returns>
        public static int GenerateRequiredMateRef(WizardPageStepModelBase curPage, out List<SWMateReference> arrRequiredMate)
        {
            // Builds one SWMateReference per MateRef node and adds a number of copies decided by
            // the node. The outputs are then ready for GetExistMateWithRule. The method always
            // returns 0, and unlike its helpers it does not catch exceptions: a missing or
            // non-numeric Number attribute throws out of it.
            arrRequiredMate = new List<SWMateReference>();


            string strDefMateName = "FullMate";
            string strEdgeMateName = "SmartMate";

            string strRouteType = curPage.ComponentWizard.RouteType;
            string strComponentType = curPage.ComponentWizard.ComponentType;
            string strSubCompType = curPage.ComponentWizard.SubComponentType;

            string strRefEntityPath = GetWizardXmlMatePath(strRouteType, strComponentType, strSubCompType);
            
            XmlNodeList mateEntityNodes = GetComponentWizardXmlDoc().SelectNodes(strRefEntityPath);

            for (int j = 0; j < mateEntityNodes.Count; j++)
            {
                string strName = mateEntityNodes[j].Attributes.GetNamedItem("Name").Value;

                int iMate = 0;
                SWMateReference skRef = null;

                // A FullMate whose Number is negative takes its count from
                // GetCPointNumberInComponent. For example, a Number of -1 on a component that
                // reports 2 CPoints gives two copies, and a Number of 0 gives none.
                if (strName.Equals(strDefMateName))
                {
                    int iNumber = Convert.ToInt32(mateEntityNodes[j].Attributes.GetNamedItem("Number").Value);
                    // GenerateMateRefFromRules always returns a non-null reference, so the fields
                    // below can be set even when its rules failed to parse.
                    GenerateMateRefFromRules(strRouteType, strComponentType, strSubCompType, strDefMateName, out skRef);

                    if (iNumber < 0)
                    {
                        int iCpointCount = 0;
                        ComponentWizardProxy.GetCPointNumberInComponent(out iCpointCount);
                        iNumber = iCpointCount;
                    }
                    
                    iMate = iNumber;

                    string strReqDes;
                    string strExistDes;
                    GetMateRefDescription(out strReqDes, out strExistDes, curPage.ComponentWizard, strDefMateName);

                    skRef.strMateExistDes = strExistDes;
                    skRef.strMateRequireDes = strReqDes;
                    // The displayed name comes from a resource, not from the XML Name, and it is
                    // set after the descriptions have been read using the XML name.
                    skRef.strMateName = MelmeTia.Resources.RTCSResource.LoadResource("CMM_MateRefName_Default");

                }
                else if (strName.Equals(strEdgeMateName))
                {
                    int iNumber = Convert.ToInt32(mateEntityNodes[j].Attributes.GetNamedItem("Number").Value);
                    GenerateMateRefFromRules(strRouteType, strComponentType, strSubCompType, strEdgeMateName, out skRef);
                    // A negative SmartMate Number is used as its absolute value. For example, -3
                    // gives three copies.
                    if (iNumber < 0)
                    {
                        iNumber = -iNumber;
                    }
                    iMate = iNumber;

                    string strReqDes;
                    string strExistDes;

                    GetMateRefDescription(out strReqDes, out strExistDes, curPage.ComponentWizard, strEdgeMateName);

                    skRef.strMateExistDes = strExistDes;
                    skRef.strMateRequireDes = strReqDes;
                    skRef.strMateName = MelmeTia.Resources.RTCSResource.LoadResource("CMM_MateRefName_Edge");

                }
                else
                {
                    // Any other MateRef name gives a reference with no entities, counted exactly
                    // once.
                    skRef = new SWMateReference();

                    skRef.strMateName = MelmeTia.Resources.RTCSResource.LoadResource("CMM_MateRefName_Default");

                    string strReqDes;
                    string strExistDes;
                    // Descriptions come from a MateRef named "NO" if one exists. Otherwise they
                    // stay empty.
                    GetMateRefDescription(out strReqDes, out strExistDes, curPage.ComponentWizard, "NO");
                    skRef.strMateExistDes = strExistDes;
                    skRef.strMateRequireDes = strReqDes;


                    iMate = 1;
                }

                // Each list entry is a separate copy made with Copy, so changing one entry later,
                // as GetExistMateWithRule does with names, leaves its siblings unchanged. skRef
                // itself is never added.
                for (int i = 0; i < iMate; i++)
                {
                    SWMateReference skRefNew = new SWMateReference();
                    skRefNew.Copy(skRef);
                    arrRequiredMate.Add(skRefNew);
                }
            }

            return 0;
        }

  
    }
}
