/*
 * Adds or replaces one component entry in an existing component library XML file and saves it.
 * InsertOneComponent works out the component name from the document name and loads the file into
 * the shared XmlDocument. It removes any entry already holding that name, then appends a new
 * "component" element whose child elements each carry one field in a "value" attribute. The
 * helpers all work on that one document, so a parent passed to CreateOneElement must belong to it.
 */
using System.IO;
using System.Xml;
using System.Windows.Controls;
using MelmeTia.Utility;
using MelmeTia.Resources;
using System;

namespace MelmeTia.RTComponentWizard
{
    /// <summary>
    /// Class is used to assist operating xml route file
    /// </summary>
    class RouteWizardXmlUtility
    {
        /// <summary>
        /// Reused by every call: InsertOneComponent reloads it from disk each time, so nothing from
        /// an earlier insert carries over.
        /// </summary>
        XmlDocument m_CurXmlDoc;
        /// <summary>
        /// Element names for the fields stored under each component; each field keeps its text in a
        /// "value" attribute.
        /// </summary>
        static string m_CompName = "CompName";
        static string m_SWDocName = "SWDocName";
        static string m_Config = "Config";
        static string m_Description = "Description";
        static string m_Pins = "Pins";
        static string m_Terminals = "Terminals";
        static string m_Gauge = "Gauge";
        static string m_Plug = "Plug";
        public RouteWizardXmlUtility()
        {
            m_CurXmlDoc = new XmlDocument();
        }
        /// <summary>
        /// Get the specified note value
        /// </summary>
        /// <param name="pNode"></param>
        /// <param name="strAttriName"></param>
        /// <param name="strAttriValue"></param>
        private void GetNodeValue(XmlNode pNode,string strAttriName, out string strAttriValue)
        {
            // Stays empty when the node has no attribute with that name, so callers can compare
            // the result without a null check.
            strAttriValue = "";
            XmlAttributeCollection vAttris = pNode.Attributes;
            for (int i = 0; i < vAttris.Count; i++)
            {
                // There is no break, so if several attributes matched, the last one would win.
                if (vAttris.Item(i).Name == strAttriName)
                {
                    strAttriValue = vAttris.Item(i).Value;
                }
            }
        }
        /// <summary>
        /// Create a new element with the specified note
        /// </summary>
        /// <returns></returns>
        public XmlElement CreateOneElement(XmlElement xmlParent, string strNodeName, string strAttriName, string strAttriValue)
        {
            // The child takes the parent's namespace URI; created without it, the element would
            // land in the empty namespace and be saved with xmlns="".
            string strNamespaceURI = xmlParent.NamespaceURI;
            XmlElement xmlElement = m_CurXmlDoc.CreateElement(strNodeName, strNamespaceURI);
            xmlElement.SetAttribute(strAttriName, strAttriValue);
            xmlParent.AppendChild(xmlElement);
            return xmlElement;
        }
        /// <summary>
        /// Test whether the specified component exists in the xml file
        /// </summary>
        /// <param name="rootElement"></param>
        /// <param name="strCompName"></param>
        /// <param name="removeNode"></param>
        /// <returns></returns>
        private bool IsCompnentExist(XmlElement rootElement,string strCompName, out XmlNode removeNode)
        {
            // Walks every component under the root and each of its field elements, stopping at the
            // first hit.
            bool bExist = false;
            removeNode = null;
            XmlNodeList children = rootElement.ChildNodes;
            for (int i=0;i< children.Count;i++)
            {
                XmlNode child = children[i];
                XmlNodeList anotherList = child.ChildNodes;
                for (int j = 0; j < anotherList.Count; j++)
                {
                    XmlNode another = anotherList[j];
                    string strValue="";
                    GetNodeValue(another,"value",out strValue);
                    // The comparison ignores case and looks at the "value" attribute of every
                    // field element, so a match can come from any field of a component, not just
                    // CompName.
                    if (strValue.ToLower().Equals(strCompName.ToLower()))
                    {
                        bExist = true;
                        // The whole component element is handed back, so the caller can remove the
                        // entire entry.
                        removeNode = child;
                        break;
                    }
                }
                if (bExist)
                {
                    break;
                }
            }
            return bExist;
        }     
        /// <summary>
        /// Insert a new component into the xml file
        /// </summary>
        /// <param name="strXmlPath"></param>
        /// <param name="strSWDocName"></param>
        /// <param name="strConfig"></param>
        /// <param name="strDescription"></param>
        /// <param name="strPins"></param>
        /// <param name="strTerminals"></param>
        /// <param name="strGauge"></param>
        /// <param name="strPlug"></param>
        /// <returns></returns>
        public int InsertOneComponent(string strXmlPath,string strSWDocName
            , string strConfig, string strDescription
            , string strPins, string strTerminals, string strGauge, string strPlug)
        {
            // Returns 0 after the file is saved and -1 when the file is missing or any step
            // throws; the catch swallows the exception, so callers only see -1.
            try
            {
                //
                // if the file does not exist, return
                //
                if (!File.Exists(strXmlPath))
                {
                    return -1;
                }
                int dotIndex = -1;
                string dotExt = "";
                string strExt = "";// no ext name, we need to maintain the orginal name
                string strCompName = "";
                // The extension expected for the active document type comes from resources; for
                // any other type it stays empty.
                e_CurrentDocumentType curDocType = SWApiUtility.GetCurrentDocumentType();
                switch (curDocType)
                {
                    case e_CurrentDocumentType.e_swAssembly:
                        strExt = RTCSResource.LoadResource("RTCW_DefaultExt_SldAsm");
                        break;
                    case e_CurrentDocumentType.e_swPart:
                        strExt = RTCSResource.LoadResource("CLIB_DefaultExt_SldPrt");
                        break;
                    default:
                        break;
                }           
                // Only a trailing extension equal to the expected one is stripped. For example,
                // "A.B" plus that extension becomes "A.B", while "A.B" alone keeps its whole name.
                // dotExt starts with the dot, so the resource value matches only if it also has
                // one, and an empty value never matches.
                if (strSWDocName.Contains("."))
                {
                    dotIndex = strSWDocName.LastIndexOf('.');
                    dotExt = strSWDocName.Substring(dotIndex);
                    if(dotExt.Equals(strExt, StringComparison.InvariantCultureIgnoreCase))
                    {
                        strCompName = strSWDocName.Substring(0, strSWDocName.Length - dotExt.Length);
                    }
                    else
                    {
                        strCompName = strSWDocName;
                    }
                }
                else
                {
                    strCompName = strSWDocName;
                }
                // Load replaces whatever the shared document held before, so each insert starts
                // from the file's current content.
                m_CurXmlDoc.Load(strXmlPath);
                XmlElement rootElement = m_CurXmlDoc.DocumentElement;
                if (rootElement == null)
                {
                    // A new root gets the component library namespace, which its new children then
                    // inherit through CreateOneElement.
                    rootElement = m_CurXmlDoc.CreateElement("ComponentLibrary", "http://www.solidworks.com/componentlibrary");
                    m_CurXmlDoc.AppendChild(rootElement);
                }
                if (!rootElement.Name.Equals("ComponentLibrary"))
                {
                    rootElement = m_CurXmlDoc.CreateElement("ComponentLibrary", "http://www.solidworks.com/componentlibrary");
                    m_CurXmlDoc.AppendChild(rootElement);
                }
                // The ID is counted before any old entry is removed. With three components, one of
                // them being replaced, the new entry gets ID 4.
                int nCounts = rootElement.ChildNodes.Count+1;              
                // create the component
                XmlNode currentNode = null;
                // Removing an existing match first means a name that is inserted again replaces
                // its entry instead of appearing twice.
                if(IsCompnentExist(rootElement,strCompName,out currentNode))
                {
                    if (currentNode != null)
                    {
                        rootElement.RemoveChild(currentNode);
                    }
                }
                // The component element is appended before its fields are added, so each field
                // inherits the root's namespace through it.
                XmlElement component = CreateOneElement(rootElement, "component"
                    , "ID", nCounts.ToString());
                CreateOneElement(component, m_CompName, "value", strCompName);
                CreateOneElement(component, m_SWDocName, "value", strSWDocName);
                CreateOneElement(component, m_Config, "value", strConfig);
                CreateOneElement(component, m_Description, "value", strDescription);
                CreateOneElement(component, m_Pins, "value", strPins);
                CreateOneElement(component, m_Terminals, "value", strTerminals);
                CreateOneElement(component, m_Gauge, "value", strGauge);
                CreateOneElement(component, m_Plug, "value", strPlug);
                // Writes the whole document back over the same path.
                m_CurXmlDoc.Save(strXmlPath);
            }
            catch
            {
                return -1;
            }
            return 0;
        }
    }
}
