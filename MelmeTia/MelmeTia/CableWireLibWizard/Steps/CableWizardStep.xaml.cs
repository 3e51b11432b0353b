/*
 * Code-behind for a wizard shell control whose clickable step TextBlocks drive a
 * CableWizardStepModel taken from the DataContext. As each step TextBlock loads, it is added to
 * m_listBlock, and the growing list is handed to the model. When the control loads, it localizes
 * the Cancel and Help button captions, asks the model to show the first page and empties the list.
 * Clicking a step passes that TextBlock's text to the model as the name of the page to show.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using MelmeTia.CableWireLibWizard.StepsModel;
using MelmeTia.Utility;
using MelmeTia.Resources;

namespace MelmeTia.CableWireLibWizard.Steps
{
    /// <summary>
    /// Interaction logic for CableWizardStep.xaml
    /// </summary>
    public partial class CableWizardStep : UserControl
    {
        /// <summary>
        /// Step TextBlocks gathered as each one raises Loaded; the same list instance is passed to
        /// the model every time.
        /// </summary>
        private List<TextBlock> m_listBlock = new List<TextBlock>();

        public CableWizardStep()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {     
            btnCancel.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Cancel"));
            btnHelp.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Help"));
            
            CableWizardStepModel curModel = DataContext as CableWizardStepModel;
            // The DataContext must be a CableWizardStepModel, or this call throws a
            // NullReferenceException.
            curModel.ShowFirstPage();
            m_listBlock.Clear();
        }

        private void txtStep_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TextBlock curTxtBlock = (TextBlock)sender;
            if (curTxtBlock != null)
            {
                string strName = curTxtBlock.Text;
                CableWizardStepModel curModel = DataContext as CableWizardStepModel;
                // The displayed step text is used as the page name, so it must match the name the
                // model uses for that page.
                curModel.ShowPageByPageName(strName);
            }
            
        }

        private void txtStep_Loaded(object sender, EventArgs e)
        {
            TextBlock curTxtBlock = (TextBlock)sender;
            if (curTxtBlock != null)
            {
                m_listBlock.Add(curTxtBlock);
                CableWizardStepModel curModel = DataContext as CableWizardStepModel;
                curModel.SetTextBoxListToFirstPage(m_listBlock);
            }
        }

        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
        }
        

    }

}
