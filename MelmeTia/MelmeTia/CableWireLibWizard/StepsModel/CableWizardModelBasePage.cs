/*
 * Base model for wizard pages that receive data, not bound to a view. Each page keeps a reference
 * to the one CableWizardData it was built with. The navigating step model calls OnBeforeShow on
 * the target page, makes that page current, then calls OnAfterShow, and on the last page it calls
 * SaveToFile. IsCurrentPage raises PropertyChanged only on a real change, and subclasses can
 * listen for it to refresh themselves when shown.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace MelmeTia.CableWireLibWizard.StepsModel
{
    /// <summary>
    /// 向导页的基类
    /// 向导页之后用于接收数据
    /// 并不和View绑定
    /// </summary>
    public abstract class CableWizardModelBasePage : INotifyPropertyChanged
    {
        #region 构造函数
        protected CableWizardModelBasePage(CableWizardData wizarddata)
        {
            m_wizardData = wizarddata;
        }
        #endregion

        #region virtual  function
        /// <summary>
        /// The default hooks do nothing and return 0. The step model treats a SaveToFile result of
        /// 1 as a successful save and ignores the other hooks' results.
        /// </summary>
        public virtual int OnBeforeShow()
        {
            return 0;
        }
        public virtual int OnAfterShow()
        {
            return 0;
        }
        public virtual int SaveToFile()
        {
            return 0;
        }
        #endregion

        #region 属性声明
        private bool m_isCurrentPage;

        private CableWizardData m_wizardData;
        public CableWizardData wizardData
        {
            get { return m_wizardData; }
            set { m_wizardData = value; }
        }
        #endregion

        #region 绑定属性
        public abstract string DisplayName { get; }
        public abstract bool IsCanMoveToNext();

        /// <summary>
        /// 判断该页是不是当前页
        /// </summary>
        public bool IsCurrentPage
        {
            get { return m_isCurrentPage; }
            set
            {
                // Returning early on an unchanged value keeps listeners from running twice, such
                // as a page that rebuilds its options when it becomes current.
                if (value == m_isCurrentPage)
                    return;

                m_isCurrentPage = value;
                OnPropertyChanged("IsCurrentPage");
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local before the null check, so the delegate being called
            // is the same one that was checked.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }

        #endregion // INotifyPropertyChanged Members
    }
}
