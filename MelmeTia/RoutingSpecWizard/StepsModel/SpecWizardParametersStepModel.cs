/*
 * Model for the second wizard page, named "Parameters", whose move-next check always succeeds.
 */
using MelmeTia.Utility;
using SQLiteManager;



namespace RoutingSpecWizard.StepsModel
{
    class SpecWizardParametersStepModel : SpecWizardBaseModel
    {

        public override string DisplayName
        {
            get
            {
                return "Parameters";
            }
        }

        public override bool IsCanMoveToNext()
        {
            return true;
        }
    }
}
