/*
 * Holds a file name paired with a configuration name as two plain public fields.
 */
using System.Windows.Forms;
namespace MelmeTia.AdminTool
{
    public class ChangedDBRecords
    {
        public string fileName;
        public string configName;
    }
}
