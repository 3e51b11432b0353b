/*
 * Model for the first wizard page, named "General", whose move-next check always succeeds.
 */
using MelmeTia.Resources;
using MelmeTia.Utility;
using SQLiteManager;

namespace RoutingSpecWizard.StepsModel
{
    class SpecWizardGeneralModel : SpecWizardBaseModel
    {
        public override bool IsCanMoveToNext()
        {
            return true;
        }

        public override string DisplayName
        {
            get
            {
                return "General";
            }
        }
    }
}
