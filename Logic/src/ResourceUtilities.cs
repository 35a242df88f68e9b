/*
 * Holds the program's paths, localized strings and ini settings for the whole process, and parses
 * name=value command-line arguments that it reads during setup. CommandLineArgs has to be
 * constructed first, because the ResourceUtilities constructor reads the "lang" argument from its
 * static dictionary to pick the UI culture. On first access to Instance, the constructor reads
 * settings.ini beside the executing assembly into a Hashtable. It then builds the temp, logs and
 * scenarios folders from those values, creates any that are missing, and loads the Logic.Language
 * resources. Later calls look up captions and messages through that ResourceManager and read
 * mode-dependent limits from the same ini file.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace Logic
{
    public class ResourceUtilities
    {

        #region members

        /// <summary>
        /// These names are public and not readonly, so any code can change them for every later
        /// user.
        /// </summary>
        public static String SCENARIO_FILE_EXTENSION = ".scn";
        public static String LOG_FILE_EXTENSION = ".VSL";
        public static String RTF_FILE_EXTENSION = ".rtf";
        public static String HELP_FILE_NAME = "LogScenarioControlHelp.swf";
        public static String SYSINFO_NAME = "SYSINFO.DAT";
        public static String HELP_FILE_VIEWER = "HelpFileViewer.exe";
        private static readonly Object padlock = new Object();
        /// <summary>
        /// Holds only the file name until the constructor replaces it with the full path beside the
        /// assembly; the limit getters reopen the file through this value.
        /// </summary>
        private static String SETTINGS_INI = "settings.ini";
        #endregion

        #region Properties

        public String ProgramBase
        {
            get { return programBasePath; }
        }

        public String LogTranslationPath
        {
            get { 
                // Path.Combine returns the ini value unchanged when it is already rooted, so this
                // setting may be absolute or relative to the program folder.
                return Path.Combine(programBasePath, getProgramSettings("LogTranslationPath")); 
            }
        }

        public String LogDirectory
        {
            get { return logsPath; }
            set { logsPath = value; }
        }

        public String ScenariosDirectory
        {
            get { return scnPath; }
            set { scnPath = value; }
        }

        public String TempDirectory
        {
            get { return tmpPath; }
        }

        public String HelpFile
        {
            get
            {
                // Joins three parts: the program folder, the folder named by the localized
                // helpPath resource, then the fixed help file name.
                return Path.Combine(this.programBasePath, this.rm.GetString("helpPath"), HELP_FILE_NAME);
            }
        }
        #endregion

        #region LoadingTmpPathMembers
        
        [DllImport("shell32.dll", EntryPoint = "SHGetFolderPath")]
        private static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, uint dwFlags, [Out] System.Text.StringBuilder pszPath);
        private int CommonDocuments = 0x2e;        
        /// <summary>
        /// Filled once with seven keys from the ini file's general section; afterwards only setMode
        /// changes it.
        /// </summary>
        private Hashtable programSettings = new Hashtable();
        #endregion  // to load tmp path
        
        #region Singleton_Constructor_Member
        private static ResourceUtilities instance;
        private ResourceManager rm;
        private String logsPath;
        private String scnPath;
        private String tmpPath;
        private String programBasePath;
        /// <summary>
        /// A copy of Mode taken at load time; setMode does not update it.
        /// </summary>
        private String icon;

        private ResourceUtilities() 
        {
            // Starts from the formatting culture, so an unrecognised lang value such as "pt"
            // leaves the UI culture equal to CurrentCulture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            String[] lang = {"de","es","fi","fr","it","no","nl","sv","ko","ja"};
            for (int i = 0; i < lang.Length; i++)
            {
                // The comparison is exact and case-sensitive: "lang=fr" selects the specific
                // culture fr-FR through CreateSpecificCulture, while "lang=FR" matches nothing.
                if ((CommandLineArgs.getValueOfArg("lang") != null) && CommandLineArgs.getValueOfArg("lang").Equals(lang[i])) 
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture(lang[i]);
                }
            }
            if (CommandLineArgs.getValueOfArg("lang") == null)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture("en");
            }
            if ((CommandLineArgs.getValueOfArg("lang") != null) && CommandLineArgs.getValueOfArg("lang").Equals("zh"))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture("zh-cn");
            }
            // Uses the directory of the executing assembly, not the working directory;
            // settings.ini and the help path are resolved against it.
            programBasePath = Assembly.GetExecutingAssembly().Location;
            programBasePath = Path.GetDirectoryName(programBasePath);

            // Read ini values into hashtable.

            SETTINGS_INI = Path.Combine(programBasePath, SETTINGS_INI);
            // Must run before the path setup below, which reads TempPath and LogsScenariosPath
            // from the table.
            populateProgramSettingsfromIniFile();
            
            // For example, with TempPath set to X, the temp folder becomes
            // CommonApplicationData\X\Tmp.
            tmpPath = Environment.GetFolderPath(Environment.SpecialFolder. CommonApplicationData);
            tmpPath = Path.Combine(tmpPath, programSettings["TempPath"].ToString());
            tmpPath = Path.Combine(tmpPath, "Tmp");
            

            System.Text.StringBuilder pathString = new System.Text.StringBuilder(260);
            
            // 0x2e is the CSIDL for the shared Documents folder. The StringBuilder holds MAX_PATH
            // (260) characters and the return code is ignored, so if the call fails, common becomes
            // empty and the folders end up relative to the working directory.
            SHGetFolderPath(IntPtr.Zero, CommonDocuments, IntPtr.Zero, 0, pathString);
            String common = pathString.ToString();

            common = Path.Combine(common, programSettings["LogsScenariosPath"].ToString());

            logsPath = Path.Combine(common, "Logs");
            scnPath = Path.Combine(common, "Scenarios");
            rm = new ResourceManager("Logic.Language", Assembly.GetExecutingAssembly());

            // If the chosen language isn't installed on the hosting machine,
            // fall back to English.
            try
            {
                String tmp = rm.GetString("transTitle");
            }
            catch
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                // GetString reads CurrentUICulture on each call, so from here on lookups resolve
                // for en-US.
                rm = new ResourceManager("Logic.Language", Assembly.GetExecutingAssembly());
            }

            // Directory.CreateDirectory also creates any missing parent folders, so the whole
            // chain appears on first run.
            if (!Directory.Exists(TempDirectory))
            {
                Directory.CreateDirectory(TempDirectory);
            }
            if (!Directory.Exists(ScenariosDirectory))
            {
                Directory.CreateDirectory(ScenariosDirectory);
            }
            if (!Directory.Exists(LogDirectory))
            {
                Directory.CreateDirectory(LogDirectory);
            }
        }

        public static ResourceUtilities Instance
        {
            get
            {
                // The lock makes concurrent first calls build only one instance; every later call
                // still takes the lock before returning it.
                lock (padlock) 
                {
                    if (instance == null)
                    {
                        instance = new ResourceUtilities();
                    }
                    return instance;
                }
            }
        }
        #endregion

        /// <summary>
        /// Walks the controls recursively through GroupBoxes. Each caption comes from a resource
        /// keyed by the control's Name, falling back to the Name itself when the lookup throws or
        /// finds no such key.
        /// </summary>
        public void addTextToControls(Control.ControlCollection controlList)
        {
            foreach(Control i in controlList)
            {
                if (i is GroupBox)
                {
                    try
                    {
                        i.Text = rm.GetString(i.Name) ?? i.Name;
                    }
                    catch {
                        i.Text = i.Name;
                    }
                    this.addTextToControls(i.Controls);
                }
                // A GroupBox is none of these types, so its text is set only once. Controls inside
                // Panels or other containers are never visited and keep their text.
                if (i is Button || i is Label || i is RadioButton)
                {
                    try
                    {
                        i.Text = rm.GetString(i.Name) ?? i.Name;
                    }
                    catch {
                        i.Text = i.Name; 
                    }
                }
            }
        }

        public String getRecString(String name)
        {
            String tmp = String.Empty;
            try
            {
                // A key that is not in the resources gives null, and the name stands in as when
                // the lookup throws.
                tmp = rm.GetString(name) ?? name;
            }
            catch {
                tmp = name;
            }
            // The resources hold literal backslash sequences: a value such as Line1\nLine2 comes
            // back split over two lines, and \t becomes a real tab.
            return tmp.Replace("\\n", Environment.NewLine).Replace("\\t", "\t");
        }

        private bool populateProgramSettingsfromIniFile() {
            Ini.IniFile iniFile = new Ini.IniFile(SETTINGS_INI);
            // Hashtable.Add throws on a duplicate key, so this method can fill the table only
            // once; the constructor is its only caller.
            programSettings.Add("Title", iniFile.IniReadValue("general", "Title", true));
            programSettings.Add("LogsScenariosPath", iniFile.IniReadValue("general", "LogsScenariosPath", true));
            programSettings.Add("TempPath", iniFile.IniReadValue("general", "TempPath", true));
            programSettings.Add("Mode", iniFile.IniReadValue("general", "Mode", true));
            programSettings.Add("LogTranslationPath", iniFile.IniReadValue("general", "LogTranslationPath", true));
            programSettings.Add("vid", iniFile.IniReadValue("general", "vid", true));
            programSettings.Add("pid", iniFile.IniReadValue("general", "pid", true));
            icon = (String)programSettings["Mode"];
            return true;
        }


        public String getProgramSettings(String key)
        {
            // A key other than the seven loaded ones gives null from the Hashtable, and ToString
            // then throws NullReferenceException.
            return programSettings[key].ToString();
        }

        public void setMode(int mode)
        {
            // Changes which ini section getUpperLimit and getLowerLimit read, but not what
            // getIconType returns.
            programSettings["Mode"] = getModeAsString(mode);
        }

        private String getModeAsString(int mode) {
            // For example, setMode(8) stores SIMNEWB; any number other than 3, 4, 8 or 9,
            // including 0, maps to ALS.
            switch (mode)
            {
                case 3: return "ALS_Child";// = 3;
                case 8: return "SIMNEWB"; // = 8;
                case 9: return "SimJunior"; // = 9;
                case 4: return "ALS_Infant"; // = 4;
                default:
                    return "ALS";            
            }
        }

        public String getIconType() {
            return icon;
        }

        public int getUpperLimit() {
            Ini.IniFile iniFile = new Ini.IniFile(SETTINGS_INI);
            // Reopens the ini file on each call and reads SinusNormalUpperLimit from the section
            // named by the current Mode; int.Parse throws FormatException if the value is not an
            // integer.
            return int.Parse(iniFile.IniReadValue((String)programSettings["Mode"], "SinusNormalUpperLimit", true));
        }

        public int getLowerLimit()
        {
            Ini.IniFile iniFile = new Ini.IniFile(SETTINGS_INI);
            // Reads the same way as getUpperLimit, from the same Mode section, so both limits
            // follow setMode together.
            return int.Parse(iniFile.IniReadValue((String)programSettings["Mode"], "SinusNormalLowerLimit", true));
        }
    }

    public class CommandLineArgs
    {
        /// <summary>
        /// Static, so the most recently constructed CommandLineArgs replaces the arguments for
        /// every caller, and getValueOfArg needs one to exist first.
        /// </summary>
        private static StringDictionary parameters;
        public CommandLineArgs(string[] args)
        {
            parameters = new StringDictionary();
            System.Text.RegularExpressions.Regex splitter = new System.Text.RegularExpressions.Regex(@"(=)");
            foreach (string arg in args)
            {
                // The capturing group makes Split return the "=" itself as the middle element, so
                // "lang=de" gives {"lang","=","de"} and the value is split[2]. A limit of 2 keeps
                // any later "=" inside the value. Arguments without "=" give one element and are
                // ignored.
                string[] split = splitter.Split(arg, 2);
                if (split.Length == 3)
                {
                    // StringDictionary stores keys in lower case, so "LANG=de" and "lang=de" count
                    // as the same name, and a repeated name makes Add throw ArgumentException.
                    parameters.Add(split[0], split[2]);
                }
            }
        }
        public static String getValueOfArg(String argname)
        {
            // Returns null for a name that was not passed.
            return parameters[argname];
        }
    }
}
