/*
 * Wraps a native window handle so it can be passed wherever WinForms expects an IWin32Window
 * owner.
 */
using System;
using System.Windows;

namespace MelmeTia.Utility
{
	/// <summary>
	/// Wrapper for old Win32 windows
	/// </summary>
	public class OldWindow : System.Windows.Forms.IWin32Window
	{
		global::System.IntPtr _handle;

		public OldWindow(IntPtr handle)
		{
			_handle = handle;
		}

		#region IWin32Window Members

		/// <summary>
		/// Explicit implementation: Handle is reachable only through an IWin32Window reference.
		/// </summary>
		global::System.IntPtr System.Windows.Forms.IWin32Window.Handle
		{
			get { return _handle; }
		}
		#endregion
	}
}
