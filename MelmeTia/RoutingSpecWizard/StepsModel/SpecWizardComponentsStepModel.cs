/*
 * Model for the components step: its move-next check never blocks, and it supplies the instruction
 * text for that step.
 */
using System.Linq;
using MelmeTia.Utility;
using SQLiteManager;
using MelmeTia.Resources;


namespace RoutingSpecWizard.StepsModel
{
    class SpecWizardComponentsStepModel : SpecWizardBaseModel
    {
        public override string DisplayName
        {
            get {
                return "Components";
            }
        }

        public override bool IsCanMoveToNext()
        {
            return true;
        }

        public string DisplayText
        {
            get {

                // Two numbered instructions joined by a CR-LF pair, so they fall on separate
                // lines.
                return "1. Create or delete the folders of the Route Spec content\r\n" +
                       "2. Select, Shift-Select, or Ctrl-Select the components you wish to include and drag them into the appropriate Route Spec folders";
            }
        }
    }
}
