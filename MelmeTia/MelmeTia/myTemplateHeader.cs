/*
 * Header data objects that the grid's header styles bind to. myTemplateHeader carries icon paths,
 * display text and the attribute key a column stands for. myAddColumnHeader exposes the enabled
 * state of the add-column button. Both implement INotifyPropertyChanged, but only AddButtonStatus
 * raises the event from its setter; myTemplateHeader's auto-properties rely on RunPropertyChanged.
 */
namespace MelmeTia
{
    using System.ComponentModel;

    class myTemplateHeader : System.ComponentModel.INotifyPropertyChanged
    {
        public string ImageDeletePath { get; set; }
        public string ImageFilterPath { get; set; }

        public string ImageSetting { get; set; }

        public string HeaderDisplayName { get; set; }

        public string HeadName { get; set; }

        public string HeaderFilter { get; set; }

        public string SizeFrom { get; set; }
        public string SizeTo { get; set; }

        /// <summary>
        /// Every string starts empty rather than null.
        /// </summary>
        public myTemplateHeader()
        {
            ImageDeletePath = "";
            ImageFilterPath = "";
            ImageSetting = "";
            HeaderDisplayName = "";
            HeaderFilter = "";
            HeadName = "";
            SizeFrom = "";
            SizeTo = "";
        }

        public myTemplateHeader(string strDelete, string strFilter, string strSetting, string strHeadDisplayName, string strHeadName)
        {
            ImageDeletePath = strDelete;
            ImageFilterPath = strFilter;
            ImageSetting = strSetting;
            HeaderDisplayName = strHeadDisplayName;
            HeaderFilter = "";
            HeadName = strHeadName;
            SizeFrom = "";
            SizeTo = "";
        }
        /// <summary>
        /// This form leaves ImageSetting empty and is used for columns that show no setting icon.
        /// </summary>
        public myTemplateHeader(string strDelete, string strFilter, string strHeadDisplayName, string strHeadName)
        {
            ImageDeletePath = strDelete;
            ImageFilterPath = strFilter;
            ImageSetting = "";
            HeaderDisplayName = strHeadDisplayName;
            HeaderFilter = "";
            HeadName = strHeadName;
            SizeFrom = "";
            SizeTo = "";
        }

        /// <summary>
        /// The setters do not notify, so a caller that changes a property such as HeaderFilter must
        /// call this with that property's name for a bound header to refresh.
        /// </summary>
        public void RunPropertyChanged(string strProperty)
        {

            OnPropertyChanged(strProperty);
        }

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null reference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

    }


    class myAddColumnHeader : System.ComponentModel.INotifyPropertyChanged
    {
        public bool AddButtonStatus
        {
            get { return _addButtonStatus; }
            // Raises PropertyChanged on every assignment, even when the value is unchanged.
            set
            {
                _addButtonStatus = value;
                OnPropertyChanged("AddButtonStatus");
            }
        }

        /// <summary>
        /// Starts true.
        /// </summary>
        bool _addButtonStatus = true;


        public myAddColumnHeader()
        {

        }
        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
