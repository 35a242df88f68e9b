/*
 * Wraps a native save-file dialog reached through WIN32.showSaveFileDialog. It passes the texts
 * for the read-only warning, the comment label, the save-menus check box and the edit-menus
 * button, along with the current Comment, the initial directory and file, a NUL-separated filter,
 * the default extension and four callbacks. The callbacks store the entered comment and the chosen
 * path, record or forward save-menu notifications, and let an OKClicked handler accept or refuse
 * the chosen path. ShowDialog clears SaveMenuChecked first and maps a zero result to Cancel;
 * OpenFile then opens FileName through a managed SaveFileDialog.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;


namespace OpenSaveLibrary
{
	public class ScenarioSaveDialog
	{
		private SaveFileDialog sfd;
        private IntPtr hwndOwner;

        // Dialog Box settings
        private string COMMENT_FILE_NAME = "Comment.txt";
        private String initialDir = "\0";  // default initial directory
        private String initialFile = "";
        private string readOnlyWarningText = "File is read only. Please specify another file name to save to.";
        private string commentText = "Comment:";
        private string saveCheckBoxText = "Save menus";
        private string editMenuButtonText = "Edit Menus...";
        private bool saveMenuChecked = false;
        private string defaultExt = "\0";
        private string filter = "";
        private string filter_ret = "";
        private string fileName = "";
        private string comment = "";
        /// <summary>
        /// ASCII by default, so bytes above 127 in a stored comment decode as '?'.
        /// </summary>
        private Encoding encoding = new System.Text.ASCIIEncoding();

        // WIN32 Callbacks
        private WIN32.OpenResultCallBack filenameCB;
        private WIN32.OpenResultCallBack commentCB;
        private WIN32.OpenResultCallBack savemenuCB;
        private WIN32.OpenCallBack SSDCommentCallBack;
        private WIN32.TrueFalseCallBack OKClickedCB;

		public ScenarioSaveDialog( IntPtr HWND_OWNER )
		{
            hwndOwner = HWND_OWNER;
            sfd = new SaveFileDialog();

            // The Win32 common dialogs have callback functions for user events.
            // Define those functions here and register them as the callbacks later.
            filenameCB = new WIN32.OpenResultCallBack(GetFileNameProc);
            commentCB = new WIN32.OpenResultCallBack(GetCommentProc);
            savemenuCB = new WIN32.OpenResultCallBack(SaveMenuButtonClickProc);
            SSDCommentCallBack = new WIN32.OpenCallBack(UnzipCommentProc);
            OKClickedCB = new WIN32.TrueFalseCallBack(OnOKClicked);
		}

        public string InitialDirectory
        {
            get { return initialDir; }
            set { initialDir = value; }
        }

        public string InitialFile
        {
            get { return initialFile; }
            set { initialFile = value; }
        }

        public string ReadOnlyWarningText
        {
            get { return readOnlyWarningText; }
            set { readOnlyWarningText = value; }
        }

        public string CommentText
        {
            get { return commentText; }
            set { commentText = value; }
        }

        public string SaveCheckBoxText
        {
            get { return saveCheckBoxText; }
            set { saveCheckBoxText = value; }
        }

        public string EditMenuButtonText
        {
            get { return editMenuButtonText; }
            set { editMenuButtonText = value; }
        }

        public bool SaveMenuChecked
        {
            get { return saveMenuChecked; }
        }

        public string DefaultExtension
        {
            get { return defaultExt; }
            set { defaultExt = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public string Filter
        {
            get { return filter_ret; }
            set
            {
                // Same conversion as the open dialog: pipes become NUL characters and one more NUL
                // is appended, while the getter returns the text as it was set.
                filter = value;
                filter_ret = value;
                char[] charArray = filter.ToCharArray();

                for (int i = 0; i < filter.Length; i++)
                {
                    if (charArray[i] == '|') charArray[i] = '\0';
                }

                filter = new string(charArray);
                filter += "\0";
            }
        }

        public string Comment
        {
            get { return comment; }
            // ShowDialog passes this value to the native dialog, and GetCommentProc replaces it
            // with the tab-joined text the user entered.
            set { comment = value; }
        }

        public Encoding Encoding
        {
            get { return encoding; }
            set { encoding = value; }
        }

        public DialogResult ShowDialog()
        {
            // Reset on every showing, so SaveMenuChecked reports only a check made during this
            // call.
            saveMenuChecked = false;
            int result = WIN32.showSaveFileDialog((int)hwndOwner,
                readOnlyWarningText,
                Comment,
                commentText,
                saveCheckBoxText,
                editMenuButtonText,
                InitialDirectory,
                InitialFile,
                filter,
                DefaultExtension,
                null,
                commentCB,
                filenameCB,
                savemenuCB,
                OKClickedCB);

            // Zero maps to Cancel, anything else to OK.
            if (result == 0) return DialogResult.Cancel;

            return DialogResult.OK;
        }

        public delegate void SaveMenusDelegate(EventArgs args);
        public delegate bool OKDelegate(string path);

        /// <summary>
        /// Raised from SaveMenuButtonClickProc for any notification other than check, with a new
        /// EventArgs.
        /// </summary>
        public event SaveMenusDelegate SaveMenuButtonClick;
        /// <summary>
        /// Lets the owner refuse the chosen path. With several handlers, OnOKClicked gets the last
        /// handler's return value.
        /// </summary>
        public event OKDelegate OKClicked;

        public Stream OpenFile()
        {
            // FileName must be set first, by the caller or by GetFileNameProc.
            // SaveFileDialog.OpenFile opens the file for reading and writing.
            sfd.FileName = FileName;
            return sfd.OpenFile();
        }

        private string UnzipCommentProc(string s)
        {
            string str = "";
            ZipInputStream zipInputStream = null;
            try
            {
                // Reads only zip archives, appending every entry named exactly Comment.txt in
                // 2048-byte chunks decoded with Encoding. There is no plain-text fallback.
                zipInputStream = new ZipInputStream(File.OpenRead(s));

                ZipEntry entry;
                while ((entry = zipInputStream.GetNextEntry()) != null)
                {
                    Console.WriteLine(entry.Name);
                    if (entry.Name.Equals(COMMENT_FILE_NAME))
                    {
                        Console.WriteLine("comment:" + str);
                        while (true)
                        {
                            byte[] buffer = new Byte[2048];
                            int i = zipInputStream.Read(buffer, 0, buffer.Length);
                            if (i <= 0) break;

                            str += encoding.GetString(buffer, 0, i);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, including a file that is not a zip archive, is only logged;
                // whatever was read before the error is still returned.
                Console.WriteLine("Not a .sce file");
            }
            finally
            {
                if (zipInputStream != null)
                    zipInputStream.Close();
            }

            StringBuilder sb = new StringBuilder();

            // Same post-processing as the open dialog: line breaks are dropped and tabs become
            // CRLF.
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] != '\r' && str[i] != '\n')
                {
                    if (str[i] == '\t')
                    {
                        sb.Append("\r\n");
                    }
                    else
                    {
                        sb.Append(str[i]);
                    }
                }
            }
            return sb.ToString();
        }

        // This is called by the win32 save dialog procedure when the user enters a comment.
        private void GetCommentProc(string _comment)
        {
            Console.WriteLine("comment: " + _comment);
            StringBuilder sb = new StringBuilder();
            // Each CRLF pair or lone LF becomes one tab, so a, b and c on three lines are stored
            // as a<tab>b<tab>c. A lone CR is kept.
            for( int i=0; i<_comment.Length; i++ )
            {
                if (i < _comment.Length - 1 && _comment[i] == '\r' && _comment[i+1] == '\n')
                {
                    sb.Append("\t");
                    i++;
                }
                else if (_comment[i] == '\n')
                {
                    sb.Append("\t");
                }
                else
                {
                    sb.Append(_comment[i]);
                }
            }
            comment = sb.ToString();
        }

        // This is called by the win32 dialog procedure when the user chooses a path to save to..
        private void GetFileNameProc(string _filename)
        {
            // Overwrites any FileName the caller set before ShowDialog.
            fileName = _filename;
            Console.WriteLine("filename: " + _filename);
        }

        // This is called by the win32 dialog procedure when the user hits the "Save Menu Items" button.
        private void SaveMenuButtonClickProc(string notification)
        {
            // The exact string check sets the flag and raises nothing. Every other notification
            // raises SaveMenuButtonClick without touching the flag.
            if (notification == "check")
                saveMenuChecked = true;
            else
            {
                if (SaveMenuButtonClick != null)
                    SaveMenuButtonClick(new EventArgs());
            }
        }

        public bool OnOKClicked(string path)
        {
            // Without a handler, every path is accepted.
            if (OKClicked != null)
                return OKClicked(path);
            else
                return true;
        }
    }
}
