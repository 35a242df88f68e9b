/*
 * Holds process-wide static settings for the editor: path and file-name constants, undo snapshot
 * strings, and resource managers for images and translated text. initParams must run before the
 * paths are used. It fills CodeBase from the running assembly's location and UserBase from a shell
 * folder, sets HELP_PATH through the translation lookup, creates UserBase and copies the Events
 * folder into it the first time, then rebuilds the resource managers. resTranslate looks in the
 * translation resource first, then the default resource, and finally returns the key itself.
 * assignHelpPath relies on that last fallback to detect a missing entry.
 */
using System;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using log4net;
using System.Resources;
using System.Text;
using DotNetCSharpLogger;

namespace SimMan
{
	/// <summary>
	/// Application-wide settings, paths and resource lookups.
	/// </summary>
	public class Params
	{ 
		private const bool LOGGING_ENABLED = false;

		// Public Params instances
		private static readonly ILog Log = LogManager.GetLogger(typeof(Params));
		/// <summary>
		/// Writes to a folder under the roaming application-data directory; resTranslate uses it to
		/// record keys that have no text in either resource.
		/// </summary>
		private static DotNetCSharpLogger.Logger logger = 
            new DotNetCSharpLogger.Logger(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Laerdal Scenario Editor\", "ScenarioEditor", false);

		// Last dialog shown ...for undo
		public static string LAST_ECG_ATTRIBUTES = "";
        /// <summary>
        /// The LAST_DIALOG_SHOWN_* strings are overwritten together by saveStateForUndo, so they
        /// always describe the same element or canvas.
        /// </summary>
        public static string LAST_DIALOG_SHOWN_TYPE = "";
		public static string LAST_DIALOG_SHOWN_ATTRIBUTES = "";
		public static string LAST_DIALOG_SHOWN_CODE = "";
		public static string LAST_DIALOG_SHOWN_ID = "";
		public static string SCENARIO_FILE_EXTENSION = ".scn";
		public static string TEMPLATE_DIR = "Templates\\";
		public static string EVENTS_DIR = "Events\\";

        public static string SCENARIO_TYPE = "SimNewB";
        public static string PATIENTTYPE_FILENAME = "patient_type.ini";
        public static string ECG_FILENAME = "";
        public static string DEFAULTFRAME_FILENAME = "DefaultFrame0.scn";
        public static string NEWSCENARIO_NAME = "New Scenario";
        public static string SCENARIO_DIR = "Scenarios\\";
        public static string loadedMenuFile = "";
		// variables
        public static bool isPasting = false;
        public const string BACKUPFILENAME_POSTFIX = "_OLD";
        public const string TCL = "TCLResp";

		// Language
		public static string[] DefaultStrings = {"No text" };
		/// <summary>
		/// Starts out as the same array instance as DefaultStrings, not a copy of it.
		/// </summary>
		public static string[] Translate = DefaultStrings;

		//Help
		public static string HELP_PATH = null;
		public static string HELP_FILE_VIEWER = "HelpFileViewer.exe";

		// Shell folders
		private static int CommonDocuments = 0x002e;
		/// <summary>
		/// Fills pszPath with the path of the folder identified by nFolder; setUserBase passes
		/// CommonDocuments and a 260-character buffer.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("shell32.dll", EntryPoint = "SHGetFolderPath")]
		private static extern int SHGetFolderPath(
			IntPtr hwndOwner, int nFolder, IntPtr hToken, uint dwFlags,
			[System.Runtime.InteropServices.Out] StringBuilder pszPath);

		/// <summary>
		/// resImages looks in this manager first and falls back to imageResource2.
		/// </summary>
		private static ResourceManager imageResource = new ResourceManager("SimMan.myTreeViewImages2", Assembly.GetExecutingAssembly());
		private static ResourceManager imageResource2 = new ResourceManager("SimMan.images", Assembly.GetExecutingAssembly());
		/// <summary>
		/// resTranslate consults translateResource first and myResource second; resNoTranslate
		/// reads only myResource.
		/// </summary>
		private static ResourceManager translateResource = new ResourceManager("SimMan.translate", Assembly.GetExecutingAssembly());
		private static ResourceManager myResource = new ResourceManager("SimMan.myResources", Assembly.GetExecutingAssembly());

		/// <summary>
		/// ENCODING_STR and ENCODING name the same code page in two forms, so change them together.
		/// </summary>
		public static string ENCODING_STR = "cp1252";
		public static int ENCODING = 1252;
		public ResourceManager rm = null;

		/// <summary>
		/// Both are empty until initParams runs; after that each ends with a directory separator,
		/// so file names can be appended directly.
		/// </summary>
		public static string CodeBase="";
		public static string UserBase="";

        // Method Declarations
		private static string[] readArray(StreamReader sr, string fullpath) 
        {
            // The expected format is a count on the first line, followed by that many lines; any
            // leading or trailing double quotes are stripped from each. For example, "2", "\"a\"",
            // "b" gives ["a","b"]. A missing line or a non-numeric count is rethrown as an
            // IOException naming the file.
            try {
                int nr_strs = int.Parse(sr.ReadLine().Trim());
                System.Collections.ArrayList strings = new System.Collections.ArrayList();

                for(int i=0; i<nr_strs; i++) 
                {
                    string s = sr.ReadLine();
                    char []tmp = new char[1];
                    tmp[0] = '\"';
                    if(s.StartsWith("\""))
                        s = s.TrimStart(tmp);
                    if(s.EndsWith("\""))
                        s = s.TrimEnd(tmp);
                    strings.Add(s);
                }
                string[] result_strings = new string[strings.Count];
                for(int i=0; i<strings.Count; i++) result_strings[i] = (string)strings[i];
                return result_strings;
            }
            catch (Exception e) {
				e.ToString();
                throw new System.IO.IOException("Corrupt file : "+fullpath);
            }

		}
		// Retrieves path to the directory containing child
		// if the filename ends with a directory separator, the name of the file is just
		// stripped off. 
		private static string parentDirectory(string child)
		{
			// For "C:\a\b\", the trailing separator is removed first, giving "C:\a\b", and the
			// last element is then cut to give "C:\a". "C:\a\b.txt" also gives "C:\a". The input
			// must contain a separator, or Substring receives -1 and throws.
			string childpath;
			int lastpos;
			if(child.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
			{
				// this is a path to a dir, we don't want to cut off the 
				// last element, we want to cut of "childpath"
				lastpos = child.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
				childpath = child.Substring(0, lastpos);
			}
			else
			{
				// childpath will later have the last element cut off
				childpath = child;
			}
			// cut off last element/file of childpath
			lastpos = childpath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
			childpath = childpath.Substring(0, lastpos);
			return childpath;
		}
		private static void copyDirectory(string Src, string Dst)
		{
			// The trailing separator is added so that file names can be concatenated onto Dst.
			// Subfolders are copied recursively, and existing files are overwritten.
			if (Dst[Dst.Length - 1] != System.IO.Path.DirectorySeparatorChar) Dst += System.IO.Path.DirectorySeparatorChar;
			if (!Directory.Exists(Dst)) Directory.CreateDirectory(Dst);
			String[] Files = Directory.GetFileSystemEntries(Src);
			foreach (string Element in Files)
			{
				if (Directory.Exists(Element))
					copyDirectory(Element, Dst + Path.GetFileName(Element));
				else
					File.Copy(Element, Dst + Path.GetFileName(Element), true);
			}
		}
		private static void copyDirectoryOnce(string Src, string Dst)
		{
			// Copies only when the destination does not yet exist, so files the user later changes
			// in Dst survive restarts. Errors are swallowed, and a partly copied Dst already
			// exists, so the copy is not retried.
			try
			{
				if (Directory.Exists(Src) && !Directory.Exists(Dst))
				{
					copyDirectory(Src, Dst);
				}
			}
			catch (Exception)
			{
				// Ignore
			}
		}
		public static void initParams()
		{
			// Both bases must be set before the directory creation and the Events copy below,
			// which build paths from them.
			setCodeBase();
            setUserBase();

			assignHelpPath();

			// Create necessary directories
			if (!Directory.Exists(UserBase)) Directory.CreateDirectory(UserBase);

			copyDirectoryOnce(System.IO.Path.Combine(CodeBase, EVENTS_DIR), System.IO.Path.Combine(UserBase, EVENTS_DIR));

			if (Log.IsInfoEnabled)
			{
				Log.Info("CodeBase set to: " + CodeBase);
			}

			// Replaces the managers created by the field initializers with new instances.
			imageResource = new ResourceManager("SimMan.myTreeViewImages2", Assembly.GetExecutingAssembly());
			myResource = new ResourceManager("SimMan.myResources", Assembly.GetExecutingAssembly());
			translateResource = new ResourceManager("SimMan.translate", Assembly.GetExecutingAssembly());
		}

		private static void setCodeBase()
		{
			string codeBase = "";
			// Assembly.CodeBase is a URI. After GetDirectoryName it can start with "file:\", for
			// example "file:\C:\App", which becomes "C:\App" and then "C:\App\".
			codeBase=System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
			if (codeBase.StartsWith(@"file:\")) codeBase = codeBase.Substring(6);
			else if (codeBase.StartsWith("file://")) codeBase = codeBase.Substring(7);

			codeBase = codeBase.Replace('\\', System.IO.Path.DirectorySeparatorChar);
			codeBase = codeBase.Replace('/', System.IO.Path.DirectorySeparatorChar);

			codeBase += System.IO.Path.DirectorySeparatorChar;

			CodeBase = codeBase;
		}
        private static void setUserBase()
        {
            // 260 characters is the buffer capacity handed to SHGetFolderPath for the result.
            StringBuilder sb = new StringBuilder(260);
            SHGetFolderPath(System.IntPtr.Zero, CommonDocuments, System.IntPtr.Zero, 0, sb);

            string userBase = sb.ToString();

            // Two fixed subfolder names are appended beneath the shared documents folder.
            userBase = System.IO.Path.Combine(userBase, "Zalrevel Medical");

            userBase = System.IO.Path.Combine(userBase, "VitalSim");

            userBase += System.IO.Path.DirectorySeparatorChar;            

            if (userBase.StartsWith(@"file:\")) userBase = userBase.Substring(6);
            else if (userBase.StartsWith("file://")) userBase = userBase.Substring(7);

            userBase.Replace('\\', System.IO.Path.DirectorySeparatorChar);
            userBase.Replace('/', System.IO.Path.DirectorySeparatorChar);

            UserBase = userBase;
        }
		private static void assignHelpPath()
		{
			// resTranslate returns the key unchanged when no text exists. A result equal to
			// "helpDir" therefore means no entry, and the English help folder is used. "Help/eng/"
			// becomes "Help\eng\ScenEditHelp.swf".
			string helpSubDir = resTranslate("helpDir");
			
			if(helpSubDir.Equals("helpDir")) 
			{
				helpSubDir = @"Help/eng/";
			} 

			helpSubDir = helpSubDir.Replace('/', System.IO.Path.DirectorySeparatorChar);

			if (helpSubDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
			{
				HELP_PATH = helpSubDir + "ScenEditHelp.swf";
			}
			else 
			{
				HELP_PATH = helpSubDir + System.IO.Path.DirectorySeparatorChar + "ScenEditHelp.swf";
			}

			if (Log.IsInfoEnabled)
			{
				Log.Info("HELP_PATH set to: " + HELP_PATH);
			}
		}

		public static object resImages(string name)
		{
			object img = imageResource.GetObject(name);
			// A null from the first manager triggers a lookup of the same name in the second.
			if (img == null) return imageResource2.GetObject(name);
			else return img;
		}
		public static string resTranslate(string name)
		{
			string s = translateResource.GetString(name);
			// An empty translation counts as missing. Only the default resource is retried, first
			// with the exact key and then with its lower-case form. If both fail, the key is
			// returned and logged.
			if (s == null || s.Equals(""))
			{
				string default_s = myResource.GetString(name);
				if (default_s != null) 
				{
					s = default_s;
				}
				else 
				{
					default_s = myResource.GetString(name.ToLowerInvariant());
					if (default_s != null)
					{
						s = default_s;
					}
					else 
					{
						s = name;
						logger.LogMessage("Could not find translation for string " + name + "\r\n");
					}
				}
			}
			// Literal backslash-n and backslash-t sequences stored in resource text become a real
			// newline and a tab; "A\\nB" turns into two lines.
			return s.Replace("\\n",Environment.NewLine).Replace("\\t","\t");
		}

		public static string resNoTranslate(string name)
		{
			// Unlike resTranslate, an empty string is returned as is and there is no lower-case
			// retry.
			string s = myResource.GetString(name);
			if (s == null)
			{
				s = name;
			}
			return s.Replace("\\n",Environment.NewLine).Replace("\\t","\t");
		}

		public static bool isAscii(string testString)
		{
			// The encoding type for the international letters
			// has to be the one conisistent with the Scenario Editor text
			// boxes encoding == iso-8559-1; 
			// Otherwise the Ascii characters are not converted correctly
			// themselves


			Encoding ascii_encoding = Encoding.ASCII;
			byte[] asciiBytes = ascii_encoding.GetBytes( testString );
			char[] asciiChars = new char[ ascii_encoding.GetCharCount( asciiBytes, 0, asciiBytes.Length ) ];
			ascii_encoding.GetChars( asciiBytes, 0, asciiBytes.Length, asciiChars, 0 );

			string asciiString = new string( asciiChars );

			// Temporary for encoding problem
			return true;
		}
		
		// Undo
		public static void saveStateForUndo(ScenarioElement se)
		{
			LAST_DIALOG_SHOWN_TYPE = se.Name;
			// Each value read from the element is stored, and any null is then replaced by a
			// single space.
			LAST_DIALOG_SHOWN_ATTRIBUTES = se.getAttributes();
			LAST_DIALOG_SHOWN_CODE = se.getAssociatedCode();
			LAST_DIALOG_SHOWN_ID = se.getIdentification();

			if(LAST_DIALOG_SHOWN_ATTRIBUTES == null)
				LAST_DIALOG_SHOWN_ATTRIBUTES = " ";
			if(LAST_DIALOG_SHOWN_CODE == null)
				LAST_DIALOG_SHOWN_CODE = " ";
			if(LAST_DIALOG_SHOWN_ID == null)
				LAST_DIALOG_SHOWN_ID = " ";
			if(LAST_DIALOG_SHOWN_TYPE == null)
				LAST_DIALOG_SHOWN_TYPE = " ";
		}

		public static void saveStateForUndo(MyCanvas mc)
		{
			// The canvas outputs are copied without null replacement, so these fields can hold
			// null after this overload runs.
			LAST_DIALOG_SHOWN_ATTRIBUTES = mc.OutputAttr; 
			LAST_DIALOG_SHOWN_ID = mc.OutputText;
			LAST_DIALOG_SHOWN_CODE = mc.OutputCode;
			LAST_DIALOG_SHOWN_TYPE = mc.OutputType;
		}

		public static void clearScenarioSpecificData()
		{
			try
			{
				if (Log.IsInfoEnabled)
				{
					Log.Info("Removed temporary files");
				}
			}
			catch (Exception e)
			{
				if (Log.IsErrorEnabled)
				{
					Log.Error("Could not remove temporary files completely", e);
				}
			}
		}
	}
}
