/*
 * Base for each wizard step's view model. It holds the shared PipingLibWizardData, tracks whether
 * the step is the current page, and raises PropertyChanged when that flag changes. Subclasses
 * supply the display name and the move-to-next rule. They may override the show and save hooks,
 * whose defaults do nothing and return 0. The derived steps subscribe to their own PropertyChanged
 * to react when they become current.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace MelmeTia.PipingLibWizard.StepsModel {
    public abstract class PipingLibStepModelBase : INotifyPropertyChanged
    {
        private PipingLibWizardData m_wizardData;
        public PipingLibWizardData WizardData
        {
            get { return m_wizardData; }
            set { m_wizardData = value; }
        }
        private bool m_isCurrentPage;
        
        
        public PipingLibStepModelBase(PipingLibWizardData wizarddata)
        {
            m_wizardData = wizarddata;
        }
        public bool IsCurrentPage {
            get { return this.m_isCurrentPage; }
            set {
                // Assigning the same value raises nothing, so subscribers that rebuild page data
                // run only on a real change of state.
                if (value != m_isCurrentPage) {
                    m_isCurrentPage = value;
                    this.OnPropertyChanged("IsCurrentPage");
                }
            }
        }
        
        public abstract string DisplayName { get; }
        
        /// <summary>
        /// 当前步骤是否可以移动到下一步
        /// </summary>
        /// <returns></returns>
        public abstract bool IsCanMoveToNext();
        
        /// <summary>
        /// 切换页面前的初始化动作
        /// </summary>
        /// <returns></returns>
        public virtual int OnBeforeShow() {
            return 0;
        }
        /// <summary>
        /// 切换页面后处理动作
        /// </summary>
        /// <returns></returns>
        public virtual int OnAfterShow() {
            return 0;
        }
        /// <summary>
        /// 存储此页面输入波的数据到临时数据文件
        /// </summary>
        /// <returns></returns>
        public virtual int SaveToFile() {
            return 0;
        }
        
        #region INotifyPropertyChanged 成员
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName) {
            // The delegate is copied first so that a handler removed between the null check and
            // the call cannot leave a null to invoke.
            var eh = PropertyChanged;
            if (eh != null) {
                eh(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
