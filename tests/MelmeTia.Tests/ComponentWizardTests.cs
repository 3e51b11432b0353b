/*
 * Checks the routing component wizard's rules against the shipped RouteComptTypes.xml, together
 * with the route-type codes, the mate rules, the library XML writer and the page checks. The
 * static constructor finds the solution folder by walking up from the test output folder, loads
 * the XML, and writes it into ComponentWizardProxy's private static field by reflection. Every
 * proxy lookup in these tests therefore reads that one document. The library XML writer is an
 * internal type, so it is created and invoked through reflection against temporary files. The
 * event-handler test uses DispatchProxy objects that answer null, so no SolidWorks host is needed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using MelmeTia.RTComponentWizard;
using MelmeTia.RTComponentWizard.StepsModel;
using MelmeTia.Utility;
using Xunit;

namespace MelmeTia.Tests
{
    /// <summary>
    /// The routing component wizard's rules, read from the shipped route/component-type XML. The
    /// program gets that document from the application's XmlDataProvider (WPF), so the tests load
    /// the shipped file themselves and hand it to ComponentWizardProxy where the provider would.
    /// </summary>
    public class ComponentWizardTests
    {
        static string ShippedXml(string fileName)
        {
            DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
            // The search climbs parent folders until one contains MelmeTia.sln, then builds the
            // shipped data path from that folder.
            while (!File.Exists(Path.Combine(dir.FullName, "MelmeTia.sln")))
            {
                dir = dir.Parent;
            }
            return Path.Combine(dir.FullName, "MelmeTia", "MelmeTia", "RTComponentWizard", "Data", fileName);
        }

        static ComponentWizardTests()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(ShippedXml("RouteComptTypes.xml"));
            // A static constructor runs once before the class is first used, so the document is in
            // place before any test calls the proxy.
            typeof(ComponentWizardProxy).GetField("m_CmptWizardXmlDoc", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, doc);
        }

        static List<string> Names(string xPath)
        {
            List<string> names = new List<string>();
            foreach (XmlNode node in ComponentWizardProxy.GetComponentWizardXmlDoc().SelectNodes(xPath))
            {
                // Every node an XPath here selects is expected to carry a Name attribute, read by
                // GetNamedItem.
                names.Add(node.Attributes.GetNamedItem("Name").Value);
            }
            return names;
        }

        [Fact]
        public void Proxy_AnswersRouteTypesComponentTypesAndRequiredPointsAndGeometry()
        {
            // The names are compared in order, so the route types must keep this order in the
            // shipped file.
            Assert.Equal(new[] { "Piping", "Tubing", "ElectricalRouting", "Miscellaneous", "UserDefined" },
                Names(ComponentWizardProxy.GetWizardXmlRouteTypesPath()));
            Assert.Contains("Elbow", Names(ComponentWizardProxy.GetWizardXmlComponentTypePath("Piping")));
            Assert.Contains("Connectors", Names(ComponentWizardProxy.GetWizardXmlComponentTypePath("ElectricalRouting")));

            bool bError, existCP;
            // An elbow requires two connection points, and existCP reports that the XML holds a
            // rule for it.
            Assert.Equal(2, ComponentWizardProxy.GetCPointRequiredNum("Piping", "Elbow", null, out bError, out existCP));
            Assert.True(existCP);
            Assert.False(bError);
            // The other-point path for an elbow lists the arc and its two dimensions, each named
            // as dimension@ElbowArc.
            Assert.Equal(new[] { "ElbowArc", "BendAngle@ElbowArc", "BendRadius@ElbowArc" },
                Names(ComponentWizardProxy.GetWizardXmlOtherPointPath("Piping", "Elbow", null)));
            Assert.True(ComponentWizardProxy.IsNeedIsogen("Piping", "Elbow", null));
        }

        [Fact]
        public void Proxy_SubComponentTypes_RulesComeFromTheSubComponent()
        {
            Assert.True(ComponentWizardProxy.HasSubComponentType("Piping", "Valves"));
            Assert.False(ComponentWizardProxy.HasSubComponentType("Piping", "Elbow"));

            bool bError, existCP;
            // When a sub type is given, the count comes from the sub component's entry, here two
            // for a gate valve.
            Assert.Equal(2, ComponentWizardProxy.GetCPointRequiredNum("Piping", "Valves", "Gate Valve", out bError, out existCP));
            Assert.True(existCP);
            // A sub type the XML does not hold has no rule.
            Assert.Equal(0, ComponentWizardProxy.GetCPointRequiredNum("Piping", "Valves", "No Such Valve", out bError, out existCP));
            Assert.False(existCP);
            Assert.False(bError);
            // Assembly fittings keep their connection points as ACPoint.
            Assert.EndsWith("/ACPoint", ComponentWizardProxy.GetWizardXmlCPointPath("Piping", "Assembly Fittings", "Equipment"));
            Assert.Equal(-1, ComponentWizardProxy.GetCPointRequiredNum("Piping", "Assembly Fittings", "Equipment", out bError, out existCP));
        }

        [Fact]
        public void RouteTypeValues_MatchTheCodesTheProgramComparesThemWith()
        {
            // Each route type name maps to the code the program compares against. An unknown name
            // gives -1, and -1 maps back to null.
            Assert.Equal((int)e_SwRoutingTypes.e_swRoutingTypeRigid, SWApiUtility.GetRouteTypeEnumValueFromXml("Piping"));
            Assert.Equal((int)e_SwRoutingTypes.e_swRoutingTypeTube, SWApiUtility.GetRouteTypeEnumValueFromXml("Tubing"));
            Assert.Equal((int)e_SwRoutingTypes.e_swRoutingTypeElectricalCable, SWApiUtility.GetRouteTypeEnumValueFromXml("ElectricalRouting"));
            Assert.Equal((int)PathPattern.RouteType.eIndependent, SWApiUtility.GetRouteTypeEnumValueFromXml("Miscellaneous"));
            Assert.Equal((int)e_RouteType.e_UserDefined, SWApiUtility.GetRouteTypeEnumValueFromXml("UserDefined"));
            Assert.Equal(-1, SWApiUtility.GetRouteTypeEnumValueFromXml("NoSuchRoute"));
            Assert.Equal("Tubing", SWApiUtility.GetRouteTypeStringNameFromXml((int)e_SwRoutingTypes.e_swRoutingTypeTube));
            Assert.Null(SWApiUtility.GetRouteTypeStringNameFromXml(-1));
        }

        [Fact]
        public void MateRules_FlangeGetsOneEntityFromItsFullMate()
        {
            SWMateReference mateRef;
            // The rule output comes back through the out parameter. A flange's FullMate rule
            // yields one mate entity, while an elbow's yields none.
            ComponentWizardProxy.GenerateMateRefFromRules("Piping", "Flange", null, "FullMate", out mateRef);
            Assert.Equal(1, mateRef.GetMateRefEntityCount());
            ComponentWizardProxy.GenerateMateRefFromRules("Piping", "Elbow", null, "FullMate", out mateRef);
            Assert.Equal(0, mateRef.GetMateRefEntityCount());
        }

        static object NewXmlUtility(out MethodInfo insert)
        {
            // The type is looked up by its full name, and passing true to CreateInstance allows a
            // non-public constructor.
            Type type = typeof(ComponentWizardProxy).Assembly.GetType("MelmeTia.RTComponentWizard.RouteWizardXmlUtility");
            insert = type.GetMethod("InsertOneComponent");
            return Activator.CreateInstance(type, true);
        }

        static int Insert(string path, string docName, string config, string description)
        {
            MethodInfo insert;
            object utility = NewXmlUtility(out insert);
            // The arguments are path, document name, configuration and description, followed by
            // four empty strings. The return value is 0 on success and -1 on failure.
            return (int)insert.Invoke(utility, new object[] { path, docName, config, description, "", "", "", "" });
        }

        [Fact]
        public void LibraryXml_AddsAComponentAndReadsItBack()
        {
            string path = Path.Combine(Path.GetTempPath(), "rtwizard-" + Guid.NewGuid() + ".xml");
            // The root element carries a default namespace, and the added component must end up in
            // that same namespace.
            File.WriteAllText(path, "<ComponentLibrary xmlns=\"http://www.solidworks.com/componentlibrary\"/>");
            try
            {
                Assert.Equal(0, Insert(path, "Plug4.sldprt", "Default", "Connectors"));

                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                XmlNodeList components = doc.GetElementsByTagName("component");
                Assert.Equal(1, components.Count);
                // The first component added to an empty library gets ID "1".
                Assert.Equal("1", components[0].Attributes["ID"].Value);
                Assert.Equal("Plug4.sldprt", components[0]["SWDocName"].GetAttribute("value"));
                Assert.Equal("Default", components[0]["Config"].GetAttribute("value"));
                Assert.Equal("Connectors", components[0]["Description"].GetAttribute("value"));
                Assert.Equal("http://www.solidworks.com/componentlibrary", components[0].NamespaceURI);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void LibraryXml_SameComponentAgain_ReplacesItsEntry()
        {
            string path = Path.Combine(Path.GetTempPath(), "rtwizard-" + Guid.NewGuid() + ".xml");
            File.WriteAllText(path, "<ComponentLibrary/>");
            try
            {
                Assert.Equal(0, Insert(path, "Plug4", "Default", "first"));
                Assert.Equal(0, Insert(path, "Plug5", "Default", "other"));
                // "PLUG4" is treated as the same component as "Plug4", so the old entry is
                // replaced. The replacement sits after Plug5 and carries the new name casing and
                // configuration.
                Assert.Equal(0, Insert(path, "PLUG4", "Large", "second"));

                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                XmlNodeList components = doc.GetElementsByTagName("component");
                Assert.Equal(2, components.Count);
                Assert.Equal("Plug5", components[0]["CompName"].GetAttribute("value"));
                Assert.Equal("PLUG4", components[1]["CompName"].GetAttribute("value"));
                Assert.Equal("Large", components[1]["Config"].GetAttribute("value"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void LibraryXml_MissingOrBrokenFile_Fails()
        {
            string path = Path.Combine(Path.GetTempPath(), "rtwizard-" + Guid.NewGuid() + ".xml");
            // The file does not exist yet, so the insert returns -1.
            Assert.Equal(-1, Insert(path, "Plug4", "Default", ""));
            // The root element is never closed, so the file cannot be parsed and the insert again
            // returns -1.
            File.WriteAllText(path, "<ComponentLibrary>");
            try
            {
                Assert.Equal(-1, Insert(path, "Plug4", "Default", ""));
            }
            finally
            {
                File.Delete(path);
            }
        }

        static Step01RouteTypeModel Page(string routeType, string componentType, string subComponentType)
        {
            // The page reads its route, component and sub component types from the wizard passed
            // to it.
            ComponentWizard wizard = new ComponentWizard();
            wizard.RouteType = routeType;
            wizard.ComponentType = componentType;
            wizard.SubComponentType = subComponentType;
            return new Step01RouteTypeModel(wizard);
        }

        [Fact]
        public void ValidCheck_ReportsTheMissingConnectionPointsOfATypeThatRequiresThem()
        {
            // No model is open, so the elbow has none of its two connection points.
            Assert.True(ComponentWizardProxy.IsExistMissingItems(Page("Piping", "Elbow", null)));
        }

        // "Other Fitting" asks for -1 connection points (at least one) and one route point; with the
        // route point there and no connection point, the connection point is what is missing.
        [Fact]
        public void ValidCheck_NegativeRequiredCount_StillRequiresThatMany()
        {
            Step01RouteTypeModel page = Page("Piping", "Other Fittings", "Other Fitting");
            // A route point is registered here, but no connection point, so the check can only
            // flag the connection point.
            page.ComponentWizard.SwExistRPoints.InsertExistRPoint("RoutePoint1");
            Assert.True(ComponentWizardProxy.IsExistMissingItems(page));
        }

        /// <summary>
        /// Each interface joins two COM interfaces so that DispatchProxy.Create can produce one
        /// object for the handler constructors.
        /// </summary>
        public interface IPartModel : SolidWorks.Interop.sldworks.ModelDoc2, SolidWorks.Interop.sldworks.PartDoc { }
        public interface IAssemblyModel : SolidWorks.Interop.sldworks.ModelDoc2, SolidWorks.Interop.sldworks.AssemblyDoc { }
        public class NoHostDoc : DispatchProxy
        {
            /// <summary>
            /// Every call on the proxy returns null, so no SolidWorks document is behind it.
            /// </summary>
            protected override object Invoke(MethodInfo targetMethod, object[] args) { return null; }
        }

        // With no wizard page listening (another tab is shown), the document events are dropped.
        [Fact]
        public void DocumentEvents_WithNoWizardPage_AreDropped()
        {
            // No wizard page is attached to this event hub, so the notifications have nowhere to
            // go.
            SldWorksEventHandling events = new SldWorksEventHandling();
            PartEventHandler part = new PartEventHandler(DispatchProxy.Create<IPartModel, NoHostDoc>(), events);
            // Each notification returns 0 when it is dropped, for both part and assembly
            // documents.
            Assert.Equal(0, part.OnCloseDesignTableNotify(null));
            Assert.Equal(0, part.OnUndoPostNotify());
            Assert.Equal(0, part.OnRedoPostNotify());
            AssemblyEventHandler assembly = new AssemblyEventHandler(DispatchProxy.Create<IAssemblyModel, NoHostDoc>(), events);
            Assert.Equal(0, assembly.OnUndoPostNotify());
            Assert.Equal(0, assembly.OnRedoPostNotify());
        }
    }
}
