using System;
using System.ComponentModel;

namespace MelmeTia.Utility
{
    /// <summary>
    /// Test class that will be converted into a template that can be utilized anywhere to bind content and logic as needed to the View Elements.
    /// </summary>
    public class CheckBoxModel:INotifyPropertyChanged
    {
        private string m_DisplayName;
        private bool m_IsChecked;
        /// <summary>
        /// Constructors that take no geometry type leave this at the enum's default value.
        /// </summary>
        private e_WizardGeometryType m_wizardGeometryType;
        private string m_strCheckBoxToolTip;

        public CheckBoxModel()
        {
        }

        public CheckBoxModel(string strDisplayName, bool IsChecked)
        {
            m_DisplayName = strDisplayName;
            m_IsChecked = IsChecked;
        }

        public CheckBoxModel(string strDisplayName, bool IsChecked, e_WizardGeometryType wizardGeometryType)
        {
            m_DisplayName = strDisplayName;
            m_IsChecked = IsChecked;
            m_wizardGeometryType = wizardGeometryType;
        }

        /// <summary>
        /// DisplayName stays null with this constructor and the parameterless one.
        /// </summary>
        public CheckBoxModel(bool IsChecked, e_WizardGeometryType wizardGeometryType)
        {
            m_IsChecked = IsChecked;
            m_wizardGeometryType = wizardGeometryType;
        }

        public string CheckBoxToolTip
        {
            get { return m_strCheckBoxToolTip; }
            set { m_strCheckBoxToolTip = value; }
        }

        //Delegate for firing the event.
        public delegate void FireEventHandler(Object sender, FireEventArgs fe);

        //Event for when a selection for a checkbox is made.
        public event FireEventHandler CheckBoxChecked;

        // This is the text that goes with the CheckBox.
        public string DisplayName
        {
            get { return m_DisplayName; }
        }

        public e_WizardGeometryType wizardGeometryType
        {
            get { return m_wizardGeometryType; }
        }

        // This is the status of the Checkbox as it pertains to being checked or not.
        public bool IsChecked
        {
            get { return m_IsChecked; }
            set
            {
                // Equal assignments are ignored. CheckBoxChecked, not PropertyChanged, is raised
                // for both checking and unchecking, so handlers read IsChecked from the sender;
                // constructors set the field directly and raise nothing.
                if (value == m_IsChecked) return;

                m_IsChecked = value;
                OnCheckBoxChecked();
            }
        }

        // Property changed event area...
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #region CheckBox Event
        // OnCheckBoxChecked Event is fired when there is a change in selection with this checkbox.
        private void OnCheckBoxChecked()
        {
            var handler = CheckBoxChecked;
            // The args carry no value; the sender identifies which check box changed.
            if (handler != null) handler(this, new FireEventArgs(""));
        }
        #endregion CheckBox Event
    }
}
