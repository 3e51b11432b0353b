using System.ComponentModel;
using System.Windows.Forms;
using MelmeTia.Utility;
using SolidWorks.Interop.swconst;

namespace MelmeTia.ComponentLibWizard.StepsModel
{
    /// <summary>
    /// Base for every wizard step. All pages hold the same CompWizardData instance from the wizard,
    /// so a change made on one page is seen on the others.
    /// </summary>
    public abstract class CompWizardModelBasePage : INotifyPropertyChanged
    {
        protected CompWizardModelBasePage(CompWizardData wizarddata)
        {
            
            m_wizardData = wizarddata;
        }

        #region Data
        public abstract string DisplayName { get; }
        private bool m_isCurrentPage;
        #endregion
        /// <summary>
        /// overridable method for user to check the page info before move to next page.
        /// </summary>
        /// <returns></returns>
        public abstract bool IsCanMoveToNext();

        private CompWizardData m_wizardData;
        public CompWizardData wizardData
        {
            set
            {
                m_wizardData = value;
            }
            get
            {
                return m_wizardData;
            }
        }

        /// <summary>
        /// Returns true if this is the current page.
        /// </summary>
        public bool IsCurrentPage
        {
            get { return this.m_isCurrentPage; }
            set
            {
                // Returning early on an unchanged value avoids a PropertyChanged event, which the
                // welcome page uses to rebuild its options.
                if (value == this.m_isCurrentPage)
                    return;

                this.m_isCurrentPage = value;
                this.OnPropertyChanged("IsCurrentPage");
            }
        }

        /// <summary>
        /// It is invoked before the actual page is shown.
        /// Returns 0, error
        /// Returns 1, ok;
        /// </summary>
        /// <returns></returns>
        public virtual int OnBeforeShow()
        {
            // The wizard ignores the results of OnBeforeShow and OnAfterShow, so an override
            // cannot block navigation through its return value.
            return 0;
           
        }
           /// <summary>
        /// It is invoked after the actual page is shown.
        /// Returns 0, error
        /// Returns 1, ok;
        /// </summary>
        /// <returns></returns>
        public virtual int OnAfterShow()
        {
            return 0;
        }

        /// <summary>
        /// It is called right before the current page is hidden;
        /// </summary>
        public virtual int OnBeforeHidden()
        {
            return 0;
        }
         
        

        public virtual int SaveToFile()
        {
            // Only a result of 1 makes the wizard return to the first page when finishing. This
            // default of 0 keeps the last page open.
            return 0;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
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
