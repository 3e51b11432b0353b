/*
 * Abstract base for each wizard page model: subclasses supply a display name and a move-next rule,
 * while the base tracks whether the page is current and raises PropertyChanged so bound views can
 * react.
 */
using System.ComponentModel;
using MelmeTia.Utility;
using MelmeTia.Resources;

namespace RoutingSpecWizard.StepsModel
{
    public abstract class SpecWizardBaseModel : INotifyPropertyChanged
    {
        private bool m_isCurrentPage;


        /// <summary>
        /// SpecWizardStepsModel.ShowPageByPageName compares this value with the requested page
        /// name.
        /// </summary>
        public abstract string DisplayName { get; }

        public abstract bool IsCanMoveToNext();

        #region CurrentPage

        public bool IsCurrentPage
        {
            get
            {
                return m_isCurrentPage;
            }
            set
            {
                // Skipping equal values means no change event fires when the flag is set to what
                // it already holds.
                if (value == m_isCurrentPage)
                {
                    return;
                }

                m_isCurrentPage = value;

                this.OnPropertyChanged("IsCurrentPage");
            }
        }

        #endregion

        public virtual int OnBeforeShow()
        {
            return 0;
        }

        public virtual int OnAfterShow()
        {
            return 0;
        }

        public virtual int OnBeforeHidden()
        {
            return 0;
        }

        public virtual int SaveToFile()
        {
            return 0;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {

            // Copying the delegate first means a handler removed between the check and the call
            // cannot lead to a call on null.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
