/*
 * Builds the welcome page's three choices (create, import, open) as OptionModel entries with the
 * values "0", "1" and "2". It writes the chosen one into wizardData.selectType, which the wizard
 * uses to decide whether the settings page is visited. The option list is rebuilt each time the
 * page becomes current, with the option matching the stored type preselected.
 */
using System;
using System.Collections.Generic;
using MelmeTia.Resources;
using System.Collections.ObjectModel;
using MelmeTia.Utility;
using System.ComponentModel;

namespace MelmeTia.ComponentLibWizard.StepsModel
{
    class Step01CompLibWelComeModel : CompWizardModelBasePage
    {
        ReadOnlyCollection<OptionModel<string>> m_selectType;

        public Step01CompLibWelComeModel(CompWizardData wizarddata)
            : base(wizarddata)
        {
            // The page listens to its own notifications, so the IsCurrentPage change raised when
            // the wizard switches to it causes a rebuild.
            this.PropertyChanged += this.OnCurrentPagePropertyChanged;
        }

        public ReadOnlyCollection<OptionModel<string>> selectType
        {
            get { return this.m_selectType; }
        }

        public override string DisplayName
        {
            get
            {
                return RTCSResource.LoadResource("CMM_MENU_WELCOME");
            }
        }

        public override bool IsCanMoveToNext()
        {
            return true;
        }

        void GenerateSelectTypes()
        {
            var results = new List<OptionModel<string>>();
            int index = 0;

            string strCreateNewCompLib = RTCSResource.LoadResource("CMM_WELCOME_CREATE");
            results.Add(new OptionModel<string>(strCreateNewCompLib, 0.ToString(), index++));
            results[results.Count - 1].PropertyChanged += OnOptionPropertyChanged;

            string strImportCompLib = RTCSResource.LoadResource("CMM_WELCOME_IMPORT");
            results.Add(new OptionModel<string>(strImportCompLib, 1.ToString(), index++));
            results[results.Count - 1].PropertyChanged += OnOptionPropertyChanged;


            string strOpenCompLib = RTCSResource.LoadResource("CMM_WELCOME_OPEN");
            results.Add(new OptionModel<string>(strOpenCompLib, 2.ToString(), index++));
            results[results.Count - 1].PropertyChanged += OnOptionPropertyChanged;

            // A stored type outside the three known cases falls back to the first option.
            switch (this.wizardData.selectType)
            {
                case (int)SelectType.CREATE_NEW:
                    results[0].IsSelected = true;
                    break;
                case (int)SelectType.IMPORT_XLS:
                    results[1].IsSelected = true;
                    break;
                case (int)SelectType.OPEN_XML:
                    results[2].IsSelected = true;
                    break;
                default:                    
                    results[0].IsSelected = true;
                    break;
            }

            this.m_selectType = new ReadOnlyCollection<OptionModel<string>>(results);
           
        }

        void OnOptionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // only do the post-processing when the option is selected;
            OptionModel<string> optionModel = sender as OptionModel<string>;
            if (optionModel.IsSelected)
            {
                // The option's value string is parsed back into the type number; for example, "1"
                // becomes 1.
                int iSelectType = System.Convert.ToInt32(optionModel.GetValue().ToString());
                // State is reset only when the type really changes. The chosen file path is
                // emptied and every row of the shared component table is cleared, so data loaded
                // under another type does not carry over.
                if (iSelectType != wizardData.selectType)
                {
                    wizardData.selectType = iSelectType;
                    wizardData.CompFilePath = "";
                    CompWizardData.m_complibtable.ClearAllRows();              
                }
            }
                          
        }
        void OnCurrentPagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any notification raised while this page is current rebuilds the list with new option
            // objects.
            if (this.IsCurrentPage)
            {
                GenerateSelectTypes();
            }
        }

    }
}
