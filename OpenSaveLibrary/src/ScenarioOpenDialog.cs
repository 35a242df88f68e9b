/*
 * Wraps a native open-file dialog reached through WIN32.showOpenFileDialog. It passes the owner
 * window, the comment label, the initial directory, a NUL-separated filter, the default extension
 * and three delegates built once in the constructor. Through those delegates the native side can
 * ask ExtractCommentProc for the comment stored with a given file, and can report the entered
 * comment and the chosen path to GetCommentProc and FileNameProc, which fill Comment and FileName.
 * After ShowDialog returns OK, OpenFile opens FileName through a managed OpenFileDialog.
 */
using System;
using Microsoft.Win32;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace OpenSaveLibrary
{
    public class ScenarioOpenDialog
    {
        #region Private instance fields

        // Unmanaged Win32 common dialogs
        private System.Windows.Forms.OpenFileDialog ofd;

                // File filter strings
                private string defaultExt;
                private string fileName;
                private string filter;
                private string filter_ret;
                private int filterIndex;
                private string comment;
            

                // Dialog hWND
                private IntPtr hwndOwner;

                // Unmanaged delegates
                private WIN32.OpenCallBack OFDCallBack;
                private WIN32.OpenResultCallBack OFDResultCallBack;
                private WIN32.OpenResultCallBack commentCB;

                // Dialog box settings
                private string COMMENT_FILE_NAME = "Comment.txt";
                private string initialDir = "";
                /// <summary>
                /// ASCII by default, so comment bytes above 127 decode as '?'. Set Encoding before
                /// ShowDialog to read other text.
                /// </summary>
                private Encoding encoding = new System.Text.ASCIIEncoding();
                private string commentText = "Comment:";
        
        #endregion Private instance fields

        #region Public interface

        public ScenarioOpenDialog(IntPtr HWND_OWNER)
        {
            hwndOwner = HWND_OWNER;
            ofd = new OpenFileDialog();
            // The delegates are created once and kept in fields, so the same instances are passed
            // on every ShowDialog and stay reachable as long as this object.
            OFDCallBack = new WIN32.OpenCallBack(ExtractCommentProc);
            OFDResultCallBack = new WIN32.OpenResultCallBack(FileNameProc);
            commentCB = new WIN32.OpenResultCallBack(GetCommentProc);
        }

        // Public properties

        public string InitialDirectory
        {
            get { return initialDir; }
            set { initialDir = value; }
        }
        
        public string DefaultExtension
        {
            get { return defaultExt; }
            set { defaultExt = value; }
        }

        public string FileName
        {
            get { return fileName; }
        }

        public Encoding Encoding
        {
            get { return this.encoding; }
            set { this.encoding = value; }
        }

        public string Filter
        {
            get { return filter_ret; }
            set {
            	// The getter returns the caller's text unchanged, while the native form replaces
            	// each pipe with a NUL and appends one more NUL. For example, Text|*.txt|All|*.*
            	// becomes Text, *.txt, All and *.* separated by NULs, with a trailing NUL.
            	filter = value;
            	filter_ret = value;
                char[] charArray = filter.ToCharArray();

                for (int i = 0; i < filter.Length; i++)
                {
                    if (charArray[i] == '|') charArray[i] = '\0';
                }

            	filter = new string( charArray );
                filter += "\0";
            }
        }

        public int FilterIndex
        {
            get { return filterIndex; }
            set { filterIndex = value; }
        }
        
        public string Comment
        {
            get { return comment; }
        }

        public string CommentText
        {
            get { return commentText; }
            set { commentText = value; }
        }

        public DialogResult ShowDialog()
        {
        	// A zero result maps to Cancel and any other to OK. FileName and Comment hold whatever
        	// the callbacks stored during the call.
        	int result = WIN32.showOpenFileDialog((int)hwndOwner,
        		commentText,
        		InitialDirectory,
        		filter,
        		DefaultExtension,
        		OFDCallBack,
        		commentCB,
        		OFDResultCallBack);
        	
        	if (result == 0)
        		return DialogResult.Cancel;
        	
        	return DialogResult.OK;
        }
        #endregion Public interface
        
        public Stream OpenFile()
        {
            // The OpenFileDialog only opens the path. FileName must already be set by
            // FileNameProc, and OpenFileDialog.OpenFile opens the file read-only.
            ofd.FileName = FileName;
            return ofd.OpenFile();
        }
        
		[return: MarshalAs(UnmanagedType.LPWStr)]
		public string ExtractCommentProc(string s)
		{
			ZipInputStream zipInputStream = null;
			StreamReader sr = null;

	    	string str = "";
            try
            {
            	// First reads the file as a zip archive and appends the full contents of every
            	// entry named exactly Comment.txt, read in 2048-byte chunks and decoded with the
            	// current Encoding.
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
            catch(Exception)
            {
            	// Any exception, such as the file not being a zip archive, falls back to scanning
            	// the file as plain text.
            	if ( zipInputStream != null )
					zipInputStream.Close();
        			
        		try
        		{
            		using ( sr = File.OpenText(s) )
            		{
            			string comment = string.Empty;
        				while ((comment = sr.ReadLine()) != null)
        				{
        					// Only the first 16 characters are tested, uppercased and trimmed. The
        					// line '# Comment: first try' matches and adds 'first try' plus a tab.
        					// A line with '#' and ten spaces before COMMENT: is cut before the
        					// colon and skipped.
        					string testString = comment.Length > 16 ? comment.Substring(0,16).ToUpper().Trim() : comment.ToUpper().Trim();
        					if (testString.StartsWith("#") && testString.Substring(1).Trim().StartsWith("COMMENT:"))
            				{
            					str += comment.Substring(comment.IndexOf(':')+1).Trim() + '\t';
            				}
            			}
            		}
            	}
            	catch(Exception)
            	{
            	}
            }
           	finally
           	{
           		// Both readers are closed whichever path ran. Errors in the text fallback are
           		// swallowed, so the method returns whatever was collected, possibly nothing.
           		if ( zipInputStream != null )
           			zipInputStream.Close();
           		if ( sr != null ) 
           			sr.Close();
           	}
        	
        	StringBuilder sb = new StringBuilder();
        	
        	// Line breaks are dropped and tabs become CRLF, so a stored one<tab>two comes back as
        	// two lines; this reverses the tab form that GetCommentProc produces.
        	for ( int i=0; i<str.Length; i++ )
        	{
        		if (str[i] != '\r' && str[i] != '\n')
        		{
         			if (str[i] == '\t')
        			{
        				sb.Append( "\r\n" );
        			}
        			else
        			{
        				sb.Append( str[i] );
        			}
        		}
        	}
   			return sb.ToString();
		}
		
        // This is called from the win32 dialog procedure when the user enters a comment.
        private void GetCommentProc( [MarshalAs(UnmanagedType.LPWStr)] string _comment )
        {
        	// A null comment leaves the previous Comment value unchanged.
        	if ( _comment == null )
        		return;
            Console.WriteLine("comment: " + _comment);
            StringBuilder sb = new StringBuilder();
        	// Each CRLF pair or lone LF becomes one tab, keeping the comment on one line: a, b and
        	// c on three lines are stored as a<tab>b<tab>c. A lone CR is kept.
        	for ( int i=0; i<_comment.Length; i++ )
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

        // This is called from the win32 dialog procedure when the user chooses a filename.
        private void FileNameProc( [MarshalAs(UnmanagedType.LPWStr)] string _filename)
        {
        	// The path is stored as given; FileName stays null until this runs.
        	fileName = _filename;
            System.Console.WriteLine("FileName set to \"" + _filename + "\"");
        }
    }
}
