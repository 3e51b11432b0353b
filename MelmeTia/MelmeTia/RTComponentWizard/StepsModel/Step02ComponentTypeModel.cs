/*
 * Drives the wizard page for choosing a component type and optional subtype under the route type
 * already held by the shared ComponentWizard. On each new visit it rebuilds the options from the
 * wizard XML through ComponentWizardProxy, preselects the wizard's current component and subtype,
 * and computes the preview image path. Radio-button and combo-box events write the choice back
 * into the wizard, recompute the image, reset the shared attribute table and raise
 * RequestAdjustPages. The list logic matches the component part of Step01RouteTypeModel, except
 * that IsCompTypeChecked is not touched and IsValid never blocks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml;
using MelmeTia.Resources;
using MelmeTia.Utility;

namespace MelmeTia.RTComponentWizard.StepsModel
{
    public class Step02ComponentTypeModel : WizardPageStepModelBase
    {
        private ReadOnlyCollection<RadioComboBoxModel<string>> m_availableComponentTypes;       
        /// <summary>
        /// Preview path from ChoosePicturePath; empty when no image node matches the current route,
        /// component and subtype.
        /// </summary>
        private string m_ComponentPicSource;
        /// <summary>
        /// Set on the first build of a visit and cleared when the page stops being current, so each
        /// return rebuilds from the wizard's current values.
        /// </summary>
        private bool m_IsBeenInitFinsh;

        /// <summary>
        /// 初始化构造函数。
        /// </summary>
        public Step02ComponentTypeModel(ComponentWizard componentWizard) : base(componentWizard)
        {
            // The page listens to its own PropertyChanged, so a change of IsCurrentPage, or of any
            // other property, runs the lazy build.
            this.PropertyChanged += new PropertyChangedEventHandler(OnCurrentPagePropertyChanged);
        }

        /// <summary>
        /// 用于获取组件种类控件集合。
        /// </summary>
        public ReadOnlyCollection<RadioComboBoxModel<string>> AvailableComponentTypes
        {
            get
            {
                return m_availableComponentTypes;
            }
        }
        
        /// <summary>
        /// 资源控件名。Step2:组件类型。
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return RTCSResource.LoadResource("RTCW_ComponentType_DisplayName");
            }
        }      

        /// <summary>
        /// 用于获取资源图片路径。
        /// </summary>
        public string PictureSource
        {
            get
            {
                return m_ComponentPicSource;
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

        //监听组件类型控件的属性值更改事件。
        private void OnComponentTypeOptionPropertyChanged(object sender, FireEventArgs e)
        {
            string selectedRouteType = this.ComponentWizard.RouteType;
            RadioComboBoxModel<string> sel_option = sender as RadioComboBoxModel<string>;
            // When the event comes from an option that is not selected, only the refresh steps
            // after this block run.
            if (sel_option.IsSelected)
            {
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
                    // The combo's current text is mapped back by position to its Name value; if no
                    // label matches, SubComponentType keeps its earlier value.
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
                    // Component types without subtypes clear both subtype fields, so the image
                    // lookup below uses no subtype.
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

        public void OnCurrentPagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsCurrentPage)
            {
                if (!m_IsBeenInitFinsh)
                {
                    // The flag is set before building. Unlike the route page, this rebuild raises
                    // no PropertyChanged of its own, so it does not re-enter this handler.
                    m_IsBeenInitFinsh = true;
                    CreateAvailableComponentTypes();
                    m_ComponentPicSource = ChoosePicturePath();
                }
            }
            else
            {
                // Leaving the page clears the flag, so returning rebuilds the list from the
                // wizard's current route and component.
                m_IsBeenInitFinsh = false;
            }
        }

        internal override bool IsValid()
        {
            // This page never blocks navigation; whether a component type is chosen is not checked
            // here.
            return true;
        }

        //生成组件类型的单选集合。从用户选项卡xml的树形节点查找
        private void CreateAvailableComponentTypes()
        {
            // RouteType comes from the wizard as set earlier; each matched node must carry Name
            // and ResStrId, or reading Value throws.
            string xPath = ComponentWizardProxy.GetWizardXmlComponentTypePath(this.ComponentWizard.RouteType);

            XmlNodeList nodeList = ComponentWizardProxy.GetComponentWizardXmlDoc().SelectNodes(xPath);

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
                    // matches index i in the other; the lookups through SubComponentList and
                    // arrSubCompTypeName rely on that.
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
                    // If the wizard's subtype matches no node, the first label is preselected, and
                    // an empty subtype node set makes this index throw. Example: with sub nodes A
                    // and B, a SubComponentType of B preselects B's label, and a null one
                    // preselects A's.
                    if (!IsSeted)
                        compTypeString = displayNameString_content[0];
                    displayName_content = new ReadOnlyCollection<string>(displayNameString_content);
                }
                options.Add(new RadioComboBoxModel<string>(displayNameTextBox, typeString, indexOrganizer++, visible, compTypeString, displayName_content, typeString_content));
            }

            foreach (RadioComboBoxModel<string> option in options)
            {
                // Only the option whose value equals the wizard's ComponentType is preselected and
                // shown with its combo box.
                if (option.GetValue() == this.ComponentWizard.ComponentType)
                {
                    this.ComponentWizard.DisplayCompType = option.DisplayName;  //界面折叠状态下显示选择后的组件类型
                    option.IsSelected = true;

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
            // Order comes from the option type's own comparison, not from the XML order.
            options.Sort();
            m_availableComponentTypes = new ReadOnlyCollection<RadioComboBoxModel<string>>(options);
        }

        //选择图片路径。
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
    }
}
