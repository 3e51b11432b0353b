/*
 * Defines the shared base for the covering wizard's page models. The step model drives each page
 * through IsCurrentPage, OnBeforeShow, OnAfterShow, IsCanMoveToNext and SaveToFile, and all pages
 * reach the same CoveringsWizardData instance. PropertyChanged lets views, and pages themselves,
 * react when a page becomes or stops being current.
 */
using System.ComponentModel;

namespace MelmeTia.CoveringsLibWizard.StepsModel
{
    //Base page model
    public abstract class CoveringWizardModelBasePage : INotifyPropertyChanged
    {
        bool m_isCurrentPage;
        protected CoveringWizardModelBasePage(CoveringsWizardData wizarddata)
        {
            m_wizardData = wizarddata;
        }
        public abstract string DisplayName { get; }
        public CoveringsWizardData wizardData { set { m_wizardData = value; } get { return m_wizardData; } }
        private CoveringsWizardData m_wizardData;

        #region handle step sequence
        public bool IsCurrentPage
        {
            get { return m_isCurrentPage; }
            set
            {
                // Raising only on a real change keeps listeners, such as the welcome page's option
                // rebuild, from running twice for the same state.
                if (value == m_isCurrentPage)
                    return;

                m_isCurrentPage = value;
                OnPropertyChanged("IsCurrentPage");
            }
        }
        //Before show page, do sth
        public virtual int OnBeforeShow()
        {
            return 0;
        }
        //After show page, do sth
        public virtual int OnAfterShow()
        {
            return 0;
        }
        /// <summary>
        /// On the last page, the step model treats a return of 1 as a finished save and goes back
        /// to the first page; the default 0 keeps the wizard where it is.
        /// </summary>
        public virtual int SaveToFile()
        {
            return 0;
        }
        #endregion

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Check can move next
        public abstract bool IsCanMoveToNext();

        #endregion
    }
}
