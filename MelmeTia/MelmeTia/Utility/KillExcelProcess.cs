/*
 * Helpers for Excel automation: one ends the process behind an Excel Application object, and the
 * other reports whether the Excel COM ProgID is registered.
 */
using System;
using Microsoft.Office.Interop.Excel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;

namespace MelmeTia.Utility
{
	public class KillExcelProcess
	{
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowThreadProcessId(IntPtr hwnd, out int ID);

        public static void shutExcel(Microsoft.Office.Interop.Excel.Application app)
        {
			IntPtr hwnd = new System.IntPtr(app.Hwnd);
            int iId = 0;
            // The window handle is mapped to the id of the process that owns it, and that whole
            // process is killed rather than closed.
            GetWindowThreadProcessId(hwnd, out iId);
            Process.GetProcessById(iId).Kill();  

        }

		public static bool IsExcelInstalled()
		{
			Type officeType = Type.GetTypeFromProgID("Excel.Application");
			if (null == officeType)
			{
				// cannot find excel application for Type is null
				return false;
			}
			return true;
		}
	}
}
