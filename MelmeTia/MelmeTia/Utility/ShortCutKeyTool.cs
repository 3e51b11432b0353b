/*
 * Derives a keyboard shortcut from a button caption and holds the action to run for it. The
 * constructor reads the letter after the first '&' in the caption into a WPF Key, leaving Key.None
 * when there is no such letter, and stores the action. Excute runs that action. CurKey exposes the
 * parsed key and can replace it.
 */
using System;

namespace MelmeTia.Utility
{
    public class ShortCutKeyTool
    {
        /// <summary>
        /// Key.None means the caption gave no usable letter.
        /// </summary>
        private System.Windows.Input.Key m_curKey;
        private Action m_Execute;

        public System.Windows.Input.Key CurKey
        {
	        get 
	        { 
		        return m_curKey;
	        }
	        set 
	        { 
		        m_curKey = value;
	        }
        }


        /// <summary>
        /// The caption is parsed before the action is stored. A null caption throws at ToLower, so
        /// the object is never built.
        /// </summary>
        public ShortCutKeyTool(string strBtnString, Action execute)
        {
            GetShortCutKeyFromBtn(strBtnString);

            m_Execute = execute;
        }

        /// <summary>
        /// Runs the stored action directly and always returns 0. It does no key matching against
        /// CurKey.
        /// </summary>
        public int Excute()
        {
            m_Execute();
            return 0;
        }

        //Decide whether the pressed key is the shortcut key of the button.
        private int GetShortCutKeyFromBtn(string strBtnString)
        {
            // Reset first so that every early return leaves Key.None.
            m_curKey = System.Windows.Input.Key.None;

            // Lower-casing lets 'A' and 'a' map to the same Key.
            strBtnString = strBtnString.ToLower();

            if (!strBtnString.Contains("&"))
            {
                return 0;
            }

            // Only the first '&' counts. For example, '&Open' gives index 0 and Key.O. 'Save&'
            // gives index 4, and 4 + 1 equals the length 5, so the method returns with Key.None.
            int iIndex = strBtnString.IndexOf("&");

            if (iIndex + 1 >= strBtnString.Length)
            {
                return 0;
            }

            // Only the letters a to z map to keys; a digit, a space or a second '&' after the
            // marker leaves Key.None.
            switch (strBtnString[iIndex + 1])
            {
                case 'a':
                    m_curKey = System.Windows.Input.Key.A;
                    break;
                case 'b':
                    m_curKey = System.Windows.Input.Key.B;
                    break;
                case 'c':
                    m_curKey = System.Windows.Input.Key.C;
                    break;
                case 'd':
                    m_curKey = System.Windows.Input.Key.D;
                    break;
                case 'e':
                    m_curKey = System.Windows.Input.Key.E;
                    break;
                case 'f':
                    m_curKey = System.Windows.Input.Key.F;
                    break;
                case 'g':
                    m_curKey = System.Windows.Input.Key.G;
                    break;
                case 'h':
                    m_curKey = System.Windows.Input.Key.H;
                    break;
                case 'i':
                    m_curKey = System.Windows.Input.Key.I;
                    break;
                case 'j':
                    m_curKey = System.Windows.Input.Key.J;
                    break;
                case 'k':
                    m_curKey = System.Windows.Input.Key.K;
                    break;
                case 'l':
                    m_curKey = System.Windows.Input.Key.L;
                    break;
                case 'm':
                    m_curKey = System.Windows.Input.Key.M;
                    break;
                case 'n':
                    m_curKey = System.Windows.Input.Key.N;
                    break;
                case 'o':
                    m_curKey = System.Windows.Input.Key.O;
                    break;
                case 'p':
                    m_curKey = System.Windows.Input.Key.P;
                    break;
                case 'q':
                    m_curKey = System.Windows.Input.Key.Q;
                    break;
                case 'r':
                    m_curKey = System.Windows.Input.Key.R;
                    break;
                case 's':
                    m_curKey = System.Windows.Input.Key.S;
                    break;
                case 't':
                    m_curKey = System.Windows.Input.Key.T;
                    break;
                case 'u':
                    m_curKey = System.Windows.Input.Key.U;
                    break;
                case 'v':
                    m_curKey = System.Windows.Input.Key.V;
                    break;
                case 'w':
                    m_curKey = System.Windows.Input.Key.W;
                    break;
                case 'x':
                    m_curKey = System.Windows.Input.Key.X;
                    break;
                case 'y':
                    m_curKey = System.Windows.Input.Key.Y;
                    break;
                case 'z':
                    m_curKey = System.Windows.Input.Key.Z;
                    break;
                default:
                    break;
            }

            // Always 0. The result lives in m_curKey, and the constructor ignores this return
            // value.
            return 0;
        }

    }
}
