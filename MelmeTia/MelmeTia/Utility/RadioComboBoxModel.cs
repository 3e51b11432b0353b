using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace MelmeTia.Utility
{
    /// <summary>
    /// Radio option paired with a dropdown of sub-components. SubComponentList and
    /// arrSubCompTypeName are parallel: the type name at index i belongs to the display text at
    /// index i.
    /// </summary>
    public class RadioComboBoxModel<TClass> : System.ComponentModel.INotifyPropertyChanged, System.IComparable<RadioComboBoxModel<TClass>>
    {
        private const int UNSET_SORT_VALUE = int.MinValue;

        private string m_DisplayName;
        private bool m_IsSelected;
        private int m_SortValue;
        private TClass m_Value;
        private string m_VisibleSubComponent;
        private System.Collections.ObjectModel.ReadOnlyCollection<string> m_SubComponentList;
        private System.Collections.Generic.List<string> m_arrSubCompTypeName;
        private string m_SelSubComponent;

        /// <summary>
        /// Initializes a new instance of the RadioComboBoxModel class.
        /// </summary>
        /// <param name="displayName">The display name to use for this option.</param>
        /// <param name="value"></param>
        public RadioComboBoxModel(string displayName, TClass value) : this(displayName, value, UNSET_SORT_VALUE)
        {
        }

        /// <summary>
        /// Initializes a new instance of the RadioComboBoxModel class.
        /// </summary>
        /// <param name="displayName">The display name to use for this option.</param>
        /// <param name="value">The value to associate with the given DisplayName.</param>
        /// <param name="sortValue">The value the sort the list of models by. (lowest to highest)</param>
        public RadioComboBoxModel(string displayName, TClass value, int sortValue)
        {
            m_DisplayName = displayName;
            m_Value = value;
            m_SortValue = sortValue;
        }

        /// <summary>
        /// Initializes a new instance of the RadioComboBoxModel class.
        /// </summary>
        /// <param name="displayName">The display name to use for this option.</param>
        /// <param name="value">The value to associate with the given DisplayName.</param>
        /// <param name="sortValue">The value the sort the list of models by. (lowest to highest)</param>
        /// <param name="strVisibleSubComponent"></param>
        /// <param name="strSelSubComp"></param>
        /// <param name="SubComponentList"></param>
        /// <param name="arrSubCompTypeName"></param>
        public RadioComboBoxModel(string displayName, TClass value, int sortValue, string strVisibleSubComponent, string strSelSubComp, System.Collections.ObjectModel.ReadOnlyCollection<string> SubComponentList, List<string> arrSubCompTypeName)
        {
            m_DisplayName = displayName;
            m_Value = value;
            m_SortValue = sortValue;
            m_arrSubCompTypeName = arrSubCompTypeName;
            m_VisibleSubComponent = strVisibleSubComponent;
            m_SelSubComponent = strSelSubComp;
            m_SubComponentList = SubComponentList;
        }

        //Delegate for firing the event.
        public delegate void FireEventHandler(Object sender, FireEventArgs fe);

        //Event for when a selection for a combobox is made.
        public event FireEventHandler ComboBoxSelectObjectChanged;

        // This is the text that goes with the CheckBox.
        public string DisplayName
        {
            get { return m_DisplayName; }
        }

        public bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                if (value == m_IsSelected) return;

                // Raises RadioButtonChecked, not PropertyChanged, on both selection and
                // deselection, so handlers must read IsSelected from the sender.
                m_IsSelected = value;
                OnRadioButtonChecked();
            }
        }

        public int SortValue
        {
            get { return m_SortValue; }
        }

        public string SelSubComponent
        {
            get { return m_SelSubComponent; }
            set
            {
                if (value == m_SelSubComponent) return;
                m_SelSubComponent = value;

                // Only instances built with the sub-component lists may set a new value here; the
                // shorter constructors leave them null, and Count would throw.
                for (int i = 0; i < m_SubComponentList.Count; i++)
                {
                    // The first matching entry wins when names repeat. A value found in no entry
                    // is still stored but raises no event. arrSubCompTypeName must hold at least
                    // as many entries as SubComponentList.
                    if (m_SubComponentList[i].Equals(m_SelSubComponent))
                    {
                        // The event carries the type name as its value and the selected display
                        // text as m_displayname.
                        OnComboBoxSelectObjectChanged(m_arrSubCompTypeName[i], m_SelSubComponent);
                        return;
                    }
                }
            }
        }

        public string VisibleSubComponent
        {
            get { return m_VisibleSubComponent; }
            // Unlike VisibleComboBox, this setter raises no PropertyChanged, so the bound view is
            // not refreshed.
            set { m_VisibleSubComponent = value; }
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<string> SubComponentList
        {
            get { return m_SubComponentList; }
            set { m_SubComponentList = value; }
        }

        public System.Collections.Generic.List<string> arrSubCompTypeName
        {
            get { return m_arrSubCompTypeName; }
        }

        public int VisibleComboBox(string VisibleSubComponent)
        {
            // Sets the field and notifies the view in one step; the return value is always 0.
            m_VisibleSubComponent = VisibleSubComponent;
            OnPropertyChanged("VisibleSubComponent");
            return 0;
        }

        /// <summary>
        /// Internal method for getting the value associated with this model.
        /// </summary>
        /// <returns>The value held by this model.</returns>
        internal TClass GetValue()
        {
            return m_Value;
        }

        /// <summary>
        /// Interface Method for IComparable... Sorts for display
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(RadioComboBoxModel<TClass> other)
        {
            // Orders by DisplayName only; SortValue is ignored, and both DisplayName values must
            // be non-null.
            return DisplayName.CompareTo(other.DisplayName);
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #region RadioButton Event
        // RadioButtonChecked Event is fired when there is a change in selection with this radio button.
        public event FireEventHandler RadioButtonChecked;

        private void OnComboBoxSelectObjectChanged(String strSelValue, String strDisplayName)
        {
            // Copied to a local so an unsubscribe after the null check cannot leave it null.
            var handler = ComboBoxSelectObjectChanged;
            FireEventArgs args = new FireEventArgs(strSelValue);
            args.m_displayname = strDisplayName;   //This is the display of the command manger to update.

            if (handler != null) handler(this, args);
        }
        #endregion

        #region RadioButton Event
        private void OnRadioButtonChecked()
        {
            var handler = RadioButtonChecked;
            // No payload is sent; the sender identifies which radio option changed.
            if (handler != null) handler(this, new FireEventArgs(""));
        }
        #endregion RadioButton Event
    }
}
