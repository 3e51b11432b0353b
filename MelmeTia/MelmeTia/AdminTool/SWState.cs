/*
 * Static fields hold one window height, width, position and frame state shared by the whole
 * process.
 */
namespace MelmeTia.AdminTool
{
    public class SWState
    {
        public static int height;
        public static int width;
        public static int left;
        public static int top;
        public static int frameState;
    }
}
