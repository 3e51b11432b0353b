/*
 * Event arguments holding one string passed to the constructor, plus a display-name field that the
 * constructor leaves null.
 */
using System;

namespace MelmeTia.Utility
{
    public class FireEventArgs : EventArgs
    {
        public String m_strArg1;
        public String m_displayname;
        public FireEventArgs(String strArg1)
        {
            m_strArg1 = strArg1;
        }


    }
}
