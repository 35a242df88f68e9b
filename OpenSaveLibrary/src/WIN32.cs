/*
 * Declares P/Invoke entry points: the shell's SHGetFolderPath and two dialog functions in the
 * native ScenarioFileDialogs.dll, plus the delegate types those functions call back with wide
 * strings.
 */
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using System;
using System.Text;

namespace OpenSaveLibrary
{
    public class WIN32
    {
        /// <summary>
        /// Writes the folder path into pszPath, so the StringBuilder needs capacity for MAX_PATH
        /// (260) characters; the return value is an HRESULT, zero on success.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, uint dwFlags, [Out] StringBuilder pszPath);

        /// <summary>
        /// All text crosses as UTF-16. If native code keeps a callback after returning, the caller
        /// must hold the delegate so the garbage collector does not collect it.
        /// </summary>
        [DllImport("ScenarioFileDialogs.dll")]
        public static extern int showSaveFileDialog(int handle_owner, [MarshalAs(UnmanagedType.LPWStr)] 
		string readOnlyWarningText, [MarshalAs(UnmanagedType.LPWStr)] string commentToDisplay, [MarshalAs(UnmanagedType.LPWStr)] 
		string commentheader, [MarshalAs(UnmanagedType.LPWStr)] string savecheckboxheader,[MarshalAs(UnmanagedType.LPWStr)] 
		string editmenubuttonheader, [MarshalAs(UnmanagedType.LPWStr)] string initialdir, [MarshalAs(UnmanagedType.LPWStr)] string initialFile,
		[MarshalAs(UnmanagedType.LPWStr)] string filter, [MarshalAs(UnmanagedType.LPWStr)] string defaultextension, OpenCallBack ocb, OpenResultCallBack commentcallback
, OpenResultCallBack filenamecallback, OpenResultCallBack savemenubuttoncallback, TrueFalseCallBack okclickedcallback);
        
        [DllImport("ScenarioFileDialogs.dll", EntryPoint="showOpenFileDialog")]
        public static extern int showOpenFileDialog(int handle_owner, [MarshalAs(UnmanagedType.LPWStr)] 
		string commentheader,   [MarshalAs(UnmanagedType.LPWStr)] string initialdir, [MarshalAs(UnmanagedType.LPWStr)] string filter, [MarshalAs(UnmanagedType.LPWStr)]
        string defaultExt, OpenCallBack ocb, OpenResultCallBack commentReturnCallback, OpenResultCallBack filenamecallback);

		/// <summary>
		/// The returned string is marshalled back to native code as a wide string.
		/// </summary>
		[return: MarshalAs(UnmanagedType.LPWStr)]
		public delegate string OpenCallBack([MarshalAs(UnmanagedType.LPWStr)] string filename);

		public delegate void OpenResultCallBack([MarshalAs(UnmanagedType.LPWStr)] string str);

		public delegate bool TrueFalseCallBack([MarshalAs(UnmanagedType.LPWStr)] string str);

		/// <summary>
		/// The private constructor leaves the class as a holder for static declarations only.
		/// </summary>
		private WIN32() { }
    }
}
