using System.ComponentModel;

namespace MelmeTia.Utility
{
    /// <summary>
    /// DataContext class for binding content to the Option list in the primary window.
    /// </summary>
    /// <typeparam name="TClass"></typeparam>
    public class OptionModel<TClass>:INotifyPropertyChanged, System.IComparable<OptionModel<TClass>>
    {
        /// <summary>
        /// Options made without an explicit sort value get int.MinValue, so they come first in any
        /// lowest-to-highest ordering by SortValue.
        /// </summary>
        private const int UNSET_SORT_VALUE = int.MinValue;

        private string m_DisplayName;
        private bool m_IsSelected;
        private int m_SortValue;
        private TClass m_Value;
        private string m_strRadioToolTip;

        /// <summary>
        /// Initializes a new instance of the OptionModel class.
        /// </summary>
        /// <param name="displayName">The display name to use for this option.</param>
        /// <param name="value"></param>
        public OptionModel(string displayName, TClass value) : this(displayName, value, UNSET_SORT_VALUE)
        {
        }

        /// <summary>
        /// Initializes a new instance of the OptionModel class.
        /// </summary>
        /// <param name="displayName">The display name to use for this option.</param>
        /// <param name="value">The value to associate with the given DisplayName.</param>
        /// <param name="sortValue">The value the sort the list of models by. (lowest to highest)</param>
        public OptionModel(string displayName, TClass value, int sortValue)
        {
            m_DisplayName = displayName;
            m_Value = value;
            m_SortValue = sortValue;
        }

        /// <summary>
        /// Initializes a new instance of the OptionModel class.
        /// </summary>
        /// <param name="displayName">The display name to use for this option.</param>
        /// <param name="value">The value to associate with the given DisplayName.</param>
        /// <param name="sortValue">The value the sort the list of models by. (lowest to highest)</param>
        /// <param name="strTooltip">The tooltip for the radiobutton.</param>
        public OptionModel(string displayName, TClass value, int sortValue, string strTooltip)
        {
            m_DisplayName = displayName;
            m_Value = value;
            m_SortValue = sortValue;
            m_strRadioToolTip = strTooltip;
        }

        // This is the text that goes with the CheckBox.
        public string DisplayName
        {
            // Only IsSelected raises PropertyChanged; changing DisplayName or RadioToolTip later
            // does not notify a bound view.
            get { return m_DisplayName; }
            set { m_DisplayName = value; }
        }

        public string RadioToolTip
        {
            get { return m_strRadioToolTip; }
            set { m_strRadioToolTip = value; }
        }

        public bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                // Assigning the current value is ignored, so a two-way binding writing back the
                // same state raises no extra IsSelected notification.
                if (value == m_IsSelected) return;

                m_IsSelected = value;
                this.OnPropertyChanged("IsSelected");
            }
        }

        public int SortValue
        {
            get { return m_SortValue; }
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
        public int CompareTo(OptionModel<TClass> other)
        {
            // Orders by DisplayName only, using culture-sensitive string comparison; SortValue
            // plays no part. DisplayName on this instance and on other must be non-null, or a
            // NullReferenceException is thrown.
            return DisplayName.CompareTo(other.DisplayName);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first so an unsubscribe between the null check and
            // the call cannot leave it null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
