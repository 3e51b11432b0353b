/*
 * Drives the wizard page where the user picks a route type, then a component type with an optional
 * subtype, and writes each choice straight into the shared ComponentWizard. The option lists are
 * built from the wizard XML, read through ComponentWizardProxy with labels from RTCSResource, the
 * first time the page becomes current on each visit. Picking a route type rebuilds the component
 * list for that route. Picking a component type or subtype recomputes the preview image path,
 * resets the shared attribute table and raises RequestAdjustPages. IsValid keeps the page from
 * being left until a route type is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Xml;
using MelmeTia.Resources;
using MelmeTia.Utility;

namespace MelmeTia.RTComponentWizard.StepsModel
{
    public class Step01RouteTypeModel : WizardPageStepModelBase
    {
        /// <summary>
        /// Route type options, rebuilt on each fresh visit to the page and sorted by their Name
        /// value; null until the first build.
        /// </summary>
        private ReadOnlyCollection<OptionModel<string>> m_availableRouteTypes;
        private ReadOnlyCollection<RadioComboBoxModel<string>> m_availableComponentTypes;
        /// <summary>
        /// Preview image path from ChoosePicturePath; an empty string when the XML has no image
        /// node for the current route, component and subtype.
        /// </summary>
        private string m_ComponentPicSource;
        /// <summary>
        /// Set once the lists are built for the current visit and cleared when another page becomes
        /// current, so the next visit rebuilds them from the wizard's current values.
        /// </summary>
        private bool m_IsBeenInitFinsh;
        
        /// <summary>
        /// Step01RouteTypeModel的初始化构造函数。
        /// </summary>
        public Step01RouteTypeModel(ComponentWizard componentWizard) : base(componentWizard)
        {
            // The page listens to its own PropertyChanged, so a change of IsCurrentPage, or of any
            // other property, is what starts the first build.
            this.PropertyChanged += new PropertyChangedEventHandler(OnCurrentPagePropertyChanged);
        }

        
        /// <summary>
        /// 用于获取路线类型控件集合。
        /// </summary>        
        public ReadOnlyCollection<OptionModel<string>> AvailableRouteTypes
        {
            get
            {
                return m_availableRouteTypes;
            }
        }
        
        /// <summary>
        /// 用于获取组件类型单选集合。
        /// </summary>
        public ReadOnlyCollection<RadioComboBoxModel<string>> AvailableComponentTypes
        {
            get
            {
                return m_availableComponentTypes;
            }
        }

        
        // <summary>
        // 生成路线类型的单选集合。
        // </summary>
        private void CreateAvailableRouteTypes()
        {
            // 通过控件自定义配置路径，获取路径的配置节点。
            string xPath = ComponentWizardProxy.GetWizardXmlRouteTypesPath();
            XmlNodeList nodeList = ComponentWizardProxy.GetComponentWizardXmlDoc().SelectNodes(xPath);
            
            // 遍历资源节点集合，生成控件集合。
            List<OptionModel<string>> options = new List<OptionModel<string>>();
            int indexOrganizer = 0;
            foreach (XmlNode node in nodeList)
            {
                // Each node must carry Name and ResStrId attributes; GetNamedItem returns null for
                // a missing one and reading Value then throws.
                string routeTypeString = node.Attributes.GetNamedItem("Name").Value;
                string displayNameString = RTCSResource.LoadResource(node.Attributes.GetNamedItem("ResStrId").Value);
                // With routing on, every configured route type is offered; otherwise only the node
                // named ElectricalRouting is kept. The index counts only added options, so with
                // routing off the electrical option gets index 0 wherever it sits in the XML.
                if (SWApiUtility.IsRoutingOn())
                {
                    options.Add(new OptionModel<string>(displayNameString, routeTypeString, indexOrganizer++));
                }
                else
                {
                    //Toolbox下，此时只添加Electrical类型
                    if (routeTypeString.Equals("ElectricalRouting"))
                    {
                        options.Add(new OptionModel<string>(displayNameString, routeTypeString, indexOrganizer++));
                    }
                }
            }
            
            // Preselection runs before the handler is attached, so marking the wizard's current
            // route type as selected does not reach OnRouteTypeOptionPropertyChanged and leaves
            // the component choices intact. String == compares text, so a null RouteType matches
            // no option.
            foreach (OptionModel<string> option in options)
            {
                if (option.GetValue() == ComponentWizard.RouteType)
                {
                    ComponentWizard.DisplayRouteType = option.DisplayName;//下拉框控件不会直接弹出已经选择的路径类型，所以加上这句
                    option.IsSelected = true;
                }

                option.PropertyChanged += new PropertyChangedEventHandler(OnRouteTypeOptionPropertyChanged);
            }
            
            // Sorting uses the Name values, not the localized labels, and runs after the indexes
            // were assigned, so each index still reflects the option's position among the added
            // XML nodes.
            options.Sort(CompareByRouteType);
            m_availableRouteTypes = new ReadOnlyCollection<OptionModel<string>>(options);
            // Raising this re-enters OnCurrentPagePropertyChanged through the constructor's
            // subscription; the init flag is already set by then, so no second build starts.
            OnPropertyChanged("AvailableRouteTypes");
        }
        
        ///<summary>
        ///比较各路线类型间的关系
        /// </summary>
        private int CompareByRouteType(OptionModel<string> option1, OptionModel<string> option2)
        {
            // string.CompareTo is a culture-sensitive comparison; a null value in option1 would
            // throw.
            return option1.GetValue().CompareTo(option2.GetValue());
        }
        
        // 监听路径类型控件的属性值更改事件。
        private void OnRouteTypeOptionPropertyChanged(object sender, PropertyChangedEventArgs e)
        { 
            // The handler sees every property change of an option but acts only once the option is
            // selected; a sender that is not an OptionModel<string> makes the cast yield null and
            // IsSelected throw.
            OptionModel<string> sel_option = sender as OptionModel<string>;
            if (sel_option.IsSelected)
            {
                ComponentWizard.RouteType = sel_option.GetValue();
                ComponentWizard.DisplayRouteType = sel_option.DisplayName;

                // Component type is cleared except when the active document is an assembly, while
                // subtype and ISO key are always cleared; the lines below then overwrite component
                // type and subtype with the type read from the current document.
                if (SWApiUtility.GetCurrentDocumentType() != e_CurrentDocumentType.e_swAssembly)
                    ComponentWizard.ComponentType = null;
                ComponentWizard.SubComponentType = null;
                ComponentWizard.IsoKeyValue = null;

                // The numeric type and subtype are turned into the strings the XML uses, so the
                // rebuilt component list can preselect the matching option.
                int currentComponentType = SWApiUtility.GetComponentType();
                int currentSubComponentType = SWApiUtility.GetComponentSubType();

                string StrCompType = null,StrSubCompType = null;

                SWApiUtility.GetStringTypeAndSubTypeFitDesp(currentComponentType, currentSubComponentType, out StrCompType, out StrSubCompType);
                ComponentWizard.ComponentType = StrCompType;
                ComponentWizard.SubComponentType = StrSubCompType;

                // Order matters: the component list is built against the new RouteType and
                // ComponentType, the picture path needs both, and the page adjustment runs last so
                // it sees the final choice.
                CreateAvailableComponentTypes();
                OnPropertyChanged("AvailableComponentTypes");
                m_ComponentPicSource = ChoosePicturePath();
                OnPropertyChanged("PictureSource");
                OnRequestAdjustPages();
            }
        }
        
        /// <summary>
        /// 资源控件名。 
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return RTCSResource.LoadResource("RTCW_RouteAndComponentTypes_DisplayName");
            }
        }

        // <summary>
        // 用于获取资源图片路径。
        // </summary>
        public string PictureSource
        {
            get
            {
                return m_ComponentPicSource;
            }
        }

        public void OnCurrentPagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsCurrentPage)
            {
                if (!m_IsBeenInitFinsh)
                {
                    // The flag is set before building because the build raises PropertyChanged,
                    // which calls this method again; setting it first turns that nested call into
                    // a no-op.
                    m_IsBeenInitFinsh = true;

                    this.ComponentWizard.ComponentName = null;
                    CreateAvailableRouteTypes();
                    CreateAvailableComponentTypes();
                    OnPropertyChanged("AvailableComponentTypes");
                    m_ComponentPicSource = ChoosePicturePath();
                    OnPropertyChanged("PictureSource");
                }
            }
            else
            {
                // Leaving the page clears the flag, so returning rebuilds both lists and picks up
                // values changed on other pages.
                m_IsBeenInitFinsh = false;
            }
        }

        public event EventHandler RequestAdjustPages;

        public void OnRequestAdjustPages()
        {
            // The delegate is copied to a local first, so a handler removed after the null check
            // cannot lead to a null call.
            EventHandler handler = RequestAdjustPages;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        internal override bool IsValid()
        {
            // Only the route type is checked here; a missing component type does not block the
            // page.
            if (this.ComponentWizard.RouteType == null)
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_SelRouteType_Error"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);          
                return false;
            }
            return true;           
        }
        
        // <summary>
        // 生成组件类型的单选集合。
        // </summary>
        private void CreateAvailableComponentTypes()
        {            
            // Reset before the rebuild; it becomes true again only if the loop below finds the
            // wizard's ComponentType among the new options.
            this.ComponentWizard.IsCompTypeChecked = false;      //重新排序时需要重置                        
            // 通过控件自定义配置路径，获取路径的配置节点。
            string xPath = ComponentWizardProxy.GetWizardXmlComponentTypePath(this.ComponentWizard.RouteType);            
            XmlNodeList nodeList = ComponentWizardProxy.GetComponentWizardXmlDoc().SelectNodes(xPath);
            
            // 遍历资源节点集合，生成控件集合。
            List<RadioComboBoxModel<string>> options = new List<RadioComboBoxModel<string>>();
            int indexOrganizer = 0;
            foreach (XmlNode node in nodeList)
            {
                string typeString = node.Attributes.GetNamedItem("Name").Value;
                string displayNameString = node.Attributes.GetNamedItem("ResStrId").Value;
                string displayNameTextBox = RTCSResource.LoadResource(displayNameString);
                //为控件库提供的额外资源字符串，没有的话，等同于本地化资源
                if (displayNameTextBox.Equals(""))
                {
                    displayNameTextBox = displayNameString;
                }
                //子部件类型下拉框集合
                string visible = "Hidden"; string compTypeString = ""; ReadOnlyCollection<string> displayName_content = null; List<string> typeString_content = new List<string>();
                //判断是否有子部件类型
                if (ComponentWizardProxy.HasSubComponentType(this.ComponentWizard.RouteType, typeString))
                {
                    //获取子部件类型表达式
                    string xPath1 = ComponentWizardProxy.GetWizardXmlSubCompTypePath(this.ComponentWizard.RouteType, typeString);
                    XmlNodeList nodeList1 = ComponentWizardProxy.GetComponentWizardXmlDoc().SelectNodes(xPath1);

                    List<string> displayNameString_content = new List<string>();
                    bool IsSeted = false;
                    // Labels and Name values are added in the same order, so index i in one list
                    // matches index i in the other; the later lookups through SubComponentList and
                    // arrSubCompTypeName rely on that alignment.
                    foreach (XmlNode node1 in nodeList1)
                    {
                        string contentString = node1.Attributes.GetNamedItem("Name").Value;
                        string displayNameString1 = node1.Attributes.GetNamedItem("ResStrId").Value;
                        string displayNameTextBox1 = RTCSResource.LoadResource(displayNameString1);
                        if (displayNameTextBox1.Equals(""))
                        {
                            displayNameTextBox1 = displayNameString1;
                        }
                        if (this.ComponentWizard.SubComponentType != null && this.ComponentWizard.SubComponentType.Equals(contentString))
                        {
                            IsSeted = true;
                            compTypeString = displayNameTextBox1;
                            this.ComponentWizard.DisplaySubCompType = displayNameTextBox1;
                        }
                        displayNameString_content.Add(displayNameTextBox1);
                        typeString_content.Add(contentString);
                    }
                    // If the wizard's subtype matches no node, the first label becomes the
                    // preselected combo text, and an empty subtype node set makes this index
                    // throw. Example: with sub nodes A and B, a SubComponentType of B preselects
                    // B's label, and a null one preselects A's.
                    if (!IsSeted)
                        compTypeString = displayNameString_content[0];
                    displayName_content = new ReadOnlyCollection<string>(displayNameString_content);
                }                
                options.Add(new RadioComboBoxModel<string>(displayNameTextBox, typeString, indexOrganizer++, visible, compTypeString, displayName_content, typeString_content));
            }

            foreach (RadioComboBoxModel<string> option in options)
            {
                // Only the option whose value equals the wizard's ComponentType is preselected,
                // shown with its combo box and counted in IsCompTypeChecked.
                if (option.GetValue() == this.ComponentWizard.ComponentType)
                {
                    this.ComponentWizard.DisplayCompType = option.DisplayName;//界面折叠状态下显示选择后的组件类型名称    
                    option.IsSelected = true;
                    this.ComponentWizard.IsCompTypeChecked = true;

                    if (ComponentWizardProxy.HasSubComponentType(this.ComponentWizard.RouteType, this.ComponentWizard.ComponentType))
                    {
                        option.VisibleComboBox("Visible");
                        // With no subtype set yet, the preselected combo text is mapped back by
                        // position to its Name value, so the wizard gets a subtype without the
                        // user touching the combo box.
                        if (this.ComponentWizard.SubComponentType == null)
                        {
                            int i = 0;
                            for (; i < option.SubComponentList.Count; i++)
                            {
                                if (option.SubComponentList[i].Equals(option.SelSubComponent))
                                {
                                    this.ComponentWizard.SubComponentType = option.arrSubCompTypeName[i];
                                    this.ComponentWizard.DisplaySubCompType = option.SelSubComponent;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Handlers are attached after preselection, so setting IsSelected above does not
                // run OnComponentTypeOptionPropertyChanged.
                option.RadioButtonChecked += new RadioComboBoxModel<string>.FireEventHandler(OnComponentTypeOptionPropertyChanged);
                option.ComboBoxSelectObjectChanged += new RadioComboBoxModel<string>.FireEventHandler(this.ComboBoxSelectObjectChanged);
            }
            // Order comes from the option type's own comparison, not from the XML order; no
            // PropertyChanged is raised here, so callers raise AvailableComponentTypes themselves.
            options.Sort();
            m_availableComponentTypes = new ReadOnlyCollection<RadioComboBoxModel<string>>(options);
        }

        // <summary>
        // 选择图片路径。
        // </summary>
        private string ChoosePicturePath()
        {
            string picPath = "";
            string selectedRouteType = this.ComponentWizard.RouteType;
            string selectedComponentType = this.ComponentWizard.ComponentType;
            string selSubComponentType = this.ComponentWizard.SubComponentType;
            // 通过路线类型、组件类型，获取路径的配置节点。
            string xPath = ComponentWizardProxy.GetWizardXmlImagePath(selectedRouteType, selectedComponentType, selSubComponentType);            
            // The XPath combines route, component and subtype, so a subtype without its own image
            // node yields an empty path.
            XmlNode node = ComponentWizardProxy.GetComponentWizardXmlDoc().SelectSingleNode(xPath);
           
            // 若该节点存在，则允许获取该节点配置的 <image> 节点。
            if (node != null)
            {
                // 连接路径。
                string imageName = node.Attributes.GetNamedItem("Name_Component").Value;
                // The node must carry Name_Component; folder path and image name are joined by
                // plain concatenation with no separator added.
                picPath = ComponentWizardProxy.GetLocalResourceFolderPath(selectedRouteType, selectedComponentType) + imageName;
            }

            return picPath;
        }

        //监听组件类型控件的属性值更改事件。
        private void OnComponentTypeOptionPropertyChanged(object sender, FireEventArgs e)
        {
            string selectedRouteType = this.ComponentWizard.RouteType;
            RadioComboBoxModel<string> sel_option = sender as RadioComboBoxModel<string>;
            // When the event comes from an option that is not selected, only the refresh steps
            // after this block run.
            if (sel_option.IsSelected)
            {
                this.ComponentWizard.IsCompTypeChecked = true;               //设置为选中状态              
                
                this.ComponentWizard.ComponentType = sel_option.GetValue();
                this.ComponentWizard.DisplayCompType = sel_option.DisplayName;   //界面折叠状态下显示选择后的组件类型/名称    
                // Single selection is kept by hand: every combo box is hidden, and every option
                // whose label differs case-insensitively from the chosen one is deselected.
                foreach (RadioComboBoxModel<string> option in m_availableComponentTypes)
                {
                    option.VisibleComboBox("Hidden");
                    if (String.Equals(sel_option.DisplayName, option.DisplayName, StringComparison.InvariantCultureIgnoreCase) == false)
                        option.IsSelected = false;
                }
                if (ComponentWizardProxy.HasSubComponentType(this.ComponentWizard.RouteType, this.ComponentWizard.ComponentType))
                {
                    sel_option.VisibleComboBox("Visible");
                    int i = 0;
                    // If no label matches the combo's current text, SubComponentType keeps its
                    // earlier value.
                    for (; i < sel_option.SubComponentList.Count; i++)
                    {
                        if (sel_option.SubComponentList[i].Equals(sel_option.SelSubComponent))
                        {
                            this.ComponentWizard.SubComponentType = sel_option.arrSubCompTypeName[i];
                            this.ComponentWizard.DisplaySubCompType = sel_option.SelSubComponent;
                            break;
                        }
                    }
                }
                else
                {
                    this.ComponentWizard.SubComponentType = null;
                    this.ComponentWizard.DisplaySubCompType = null;
                }
            }
            m_ComponentPicSource = ChoosePicturePath();
            // Any component change drops the ISO key and marks the shared attribute table for
            // rebuilding before the UI is notified.
            this.ComponentWizard.IsoKeyValue = null;

            ComponentAttributesTable.GetComponentAttributeTable().IsInit = false; //选择不同的组件类型后，右面的属性表重新初始化
            this.OnPropertyChanged("PictureSource");
            this.OnPropertyChanged("AvailableComponentTypes");
            this.OnRequestAdjustPages();
        }
        private void ComboBoxSelectObjectChanged(object sender, FireEventArgs e)
        {
            // m_strArg1 carries the subtype Name value and m_displayname its label; the component
            // type stays as it was.
            this.ComponentWizard.SubComponentType = e.m_strArg1;
            this.ComponentWizard.DisplaySubCompType = e.m_displayname;  //设置子组件类型显示为下拉框中当前字符值
            m_ComponentPicSource = ChoosePicturePath();
            ComponentAttributesTable.GetComponentAttributeTable().IsInit = false; //选择不同的组件类型后，右面的属性表重新初始化
            this.OnPropertyChanged("PictureSource");
            this.OnRequestAdjustPages();
        }
    }
}
