/*
 * Returns pack URI strings for four icons, each choosing the BlueResources folder or the Resources
 * folder through the private showBlueIcons flag. Both paths are literal strings, so renaming or
 * adding an image means editing both branches of its getter.
 */
namespace MelmeTia.AdminTool
{
    /// <summary>
    /// Pack URIs into the MelmeTia assembly. Each image must exist with the same name under
    /// both Resources and BlueResources.
    /// </summary>
    public class ImageResourceUtility
    {
        /// <summary>
        /// Nothing in this class assigns the flag after this initializer, so every getter returns
        /// the BlueResources path while it stays true.
        /// </summary>
        private static bool showBlueIcons = true;

        public static string ImageDelete
        {
            get
            {
                if (showBlueIcons == false)
                {
                    return "/MelmeTia;component/Resources/Delete.png";
                }
                else
                {
                    return "/MelmeTia;component/BlueResources/Delete.png";
                }
            }
        }
        public static string ImageFilter
        {
            get
            {
                if (showBlueIcons == false)
                {
                    return "/MelmeTia;component/Resources/Filter.png";
                }
                else
                {
                    return "/MelmeTia;component/BlueResources/Filter.png";
                }
            }
        }

        public static string ImageSetting
        {
            get
            {
                if (showBlueIcons == false)
                {
                    return "/MelmeTia;component/Resources/Setting.png";
                }
                else
                {
                    return "/MelmeTia;component/BlueResources/Setting.png";
                }
            }
        }
        /// <summary>
        /// Separate image from ImageFilter, giving a second filter icon under the same folder rule.
        /// </summary>
        public static string ImageFilterInUse
        {
            get
            {
                if (showBlueIcons == false)
                {
                    return "/MelmeTia;component/Resources/FilterInUse.png";
                }
                else
                {
                    return "/MelmeTia;component/BlueResources/FilterInUse.png";
                }
            }
        }
    }
}
