/*
 * Builds the welcome page's list of three start options: create new, import from a spreadsheet, or
 * open an XML file. Each option stores the SelectType value as a string. The page subscribes to
 * its own PropertyChanged, so the list is rebuilt each time the page becomes current, with the
 * option matching the shared selectType preselected. Choosing a different option stores its type
 * in the shared wizard data and clears both file paths and the shared library tables. The step
 * model then uses that stored type to decide whether the setting page is skipped.
 */
using MelmeTia.Resources;
using MelmeTia.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;


namespace MelmeTia.CoveringsLibWizard.StepsModel
{
    class Step01CoveringWelcomeModel : CoveringWizardModelBasePage
    {
        private ReadOnlyCollection<OptionModel<string>> m_selectType;
        public Step01CoveringWelcomeModel(CoveringsWizardData wizarddata)
            : base(wizarddata)
        { 
            // The base class raises PropertyChanged only for IsCurrentPage, so this handler runs
            // only when the page is entered or left.
            PropertyChanged += new PropertyChangedEventHandler(OnCurrentPagePropertyChanged);
        }
        public ReadOnlyCollection<OptionModel<string>> selectType
        {
            get { return m_selectType; }
        }
        public override string DisplayName
        {
            get { return RTCSResource.LoadResource("CMM_MENU_WELCOME"); }
        }
        public override bool IsCanMoveToNext()//call by StepView, check user input
        {
            // The welcome page never blocks Next; any option is a valid choice.
            return true;
        }
        private void GenerateSelectTypes()
        {
            int ID = 0;
            var options = new List<OptionModel<string>>();
            var submenu1 = new OptionModel<string>(RTCSResource.LoadResource("CMM_WELCOME_CREATE"), 
                ((int)SelectType.CREATE_NEW).ToString(), ID++);
            // Each option is subscribed before the preselection below, so setting IsSelected there
            // already runs OnOptionPropertyChanged.
            submenu1.PropertyChanged += new PropertyChangedEventHandler(OnOptionPropertyChanged);
            options.Add(submenu1);

            var submenu = new OptionModel<string>(RTCSResource.LoadResource("CMM_WELCOME_IMPORT"), 
                ((int)SelectType.IMPORT_XLS).ToString(), ID++);
            submenu.PropertyChanged += new PropertyChangedEventHandler(OnOptionPropertyChanged);
            options.Add(submenu);

            var submenu2 = new OptionModel<string>(RTCSResource.LoadResource("CMM_WELCOME_OPEN"),
                ((int)SelectType.OPEN_XML).ToString(),ID++);
            submenu2.PropertyChanged += new PropertyChangedEventHandler(OnOptionPropertyChanged);
            options.Add(submenu2);

            switch ((SelectType)wizardData.selectType)
            {
                case SelectType.CREATE_NEW: options[0].IsSelected = true; break;
                case SelectType.IMPORT_XLS: options[1].IsSelected = true; break;
                case SelectType.OPEN_XML: options[2].IsSelected = true; break;
                // When the stored type matches no option, selecting the first one makes the
                // handler store the first option's value and clear the paths and tables, because
                // that value differs from the stored one.
                default: options[0].IsSelected = true; break;

            }
            this.m_selectType = new ReadOnlyCollection<OptionModel<string>>(options);
        }
        //For CSM
        private void OnOptionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OptionModel<string> option = sender as OptionModel<string>;
            // Deselection events are ignored; only the option that became selected updates the
            // shared data.
            if (option.IsSelected)
            {
                int i = Convert.ToInt32(option.GetValue().ToString());
                // Reselecting the current type, as the preselection does, keeps the file paths and
                // tables.
                if(i != wizardData.selectType)
                {
                    wizardData.selectType = i;
                    wizardData.CoveringFilePath = "";
                    wizardData.ElecCoveringFilePath = "";
                    CoveringsWizardData.ClearLibTables();
                }

            }
        }
        //For CSM
        private void OnCurrentPagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Options are rebuilt only when the page becomes current, not when it is left, so the
            // preselection reflects the selectType stored at that moment.
            if (this.IsCurrentPage)
                GenerateSelectTypes();
            
        }

    }
}
