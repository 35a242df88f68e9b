using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using CU_SDK;
using ICSharpCode.SharpZipLib.Zip;

namespace Logic
{
    /// <summary>
    /// The link to the Control Unit. A background thread polls the unit about every 500 ms and runs
    /// the requests in order, so the window never waits on the unit.
    /// </summary>
    public class LSCLogic
    {
        /// <summary>
        /// One request: a file on the unit, where it goes and what is done with it.
        /// </summary>
        public struct FileTransfer
        {
            public String fromFileName;
            public String toFileName;
            public FileTransferMode mode;
        }

        #region members
        private const int POLL_INTERVAL = 500;
        private static readonly Object padlock = new Object();
        private static LSCLogic instance;

        private ResourceUtilities ru;
        private ControlUnit unit;
        private Queue<ThreadStart> requests = new Queue<ThreadStart>();
        private volatile bool running;
        private volatile bool usbConnected;
        private volatile bool connected;
        private volatile String connectionText = "";
        private long logSpace;
        private List<String> logs = new List<String>();
        private List<String> scenarios = new List<String>();
        #endregion

        #region Properties
        public bool UsbConnected
        {
            get { return usbConnected; }
        }

        /// <summary>
        /// True once the unit's SYSINFO.DAT has been read.
        /// </summary>
        public bool Connected
        {
            get { return connected; }
        }

        public String ConnectionText
        {
            get { return connectionText; }
        }

        /// <summary>
        /// True while a request waits or runs.
        /// </summary>
        public bool Updating
        {
            get
            {
                lock (requests)
                {
                    return running || requests.Count > 0;
                }
            }
        }

        /// <summary>
        /// Free log space on the unit, in bytes.
        /// </summary>
        public long LogSpace
        {
            get { return Interlocked.Read(ref logSpace); }
        }

        /// <summary>
        /// The unit's logs, names without extension.
        /// </summary>
        public List<String> Logs
        {
            get { return logs; }
        }

        /// <summary>
        /// The unit's scenarios, names without extension.
        /// </summary>
        public List<String> Scenarios
        {
            get { return scenarios; }
        }
        #endregion

        #region Singleton_Constructor
        private LSCLogic()
        {
            ru = ResourceUtilities.Instance;
            unit = new ControlUnit(Convert.ToInt32(ru.getProgramSettings("vid"), 16), Convert.ToInt32(ru.getProgramSettings("pid"), 16));
            Thread poller = new Thread(new ThreadStart(run));
            poller.IsBackground = true;
            poller.Start();
        }

        public static LSCLogic Instance
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new LSCLogic();
                    }
                    return instance;
                }
            }
        }
        #endregion

        #region Requests
        /// <summary>
        /// Queues a VIEW or TRANSFER of a log.
        /// </summary>
        public void requestFile(FileTransfer ft)
        {
            enqueue(delegate { transfer(ft); });
        }

        /// <summary>
        /// Queues a DELETE: fromFileName lists unit file names, each followed by '|'.
        /// </summary>
        public void delFilesQueue(FileTransfer ft)
        {
            enqueue(delegate { transfer(ft); });
        }

        public void delFiles(String name)
        {
            FileTransfer ft;
            ft.fromFileName = name + "|";
            ft.toFileName = "";
            ft.mode = FileTransferMode.DELETE;
            delFilesQueue(ft);
        }

        /// <summary>
        /// Reads the local file at once, so the caller may delete it on return, and queues its write
        /// to the unit under unitName.
        /// </summary>
        public void sendFile(String localPath, String unitName)
        {
            byte[] data = File.ReadAllBytes(localPath);
            enqueue(delegate { unit.writeFile(unitName, data); });
        }

        /// <summary>
        /// Shows an RTF file in the desktop's RTF viewer.
        /// </summary>
        public void viewLog(String file)
        {
            System.Diagnostics.Process.Start("wordpad.exe", "\"" + file + "\"");
        }

        private void enqueue(ThreadStart request)
        {
            lock (requests)
            {
                requests.Enqueue(request);
                Monitor.Pulse(requests);
            }
        }
        #endregion

        #region Scenarios
        /// <summary>
        /// The unit takes a scenario in plain text; a zipped one has the older format.
        /// </summary>
        public bool isCorrectScenarioVersion(String path)
        {
            try
            {
                new ZipFile(path).Close();
                return false;
            }
            catch (ZipException)
            {
                return true;
            }
        }

        /// <summary>
        /// Rewrites a zipped scenario in place as plain text: its Comment.txt lines as "# comment: "
        /// lines, then the scenario entry. False when the file is not a zip with a scenario entry or
        /// can't be read.
        /// </summary>
        public bool convertScenario(String path)
        {
            String comment = "";
            byte[] scenario = null;
            try
            {
                using (ZipFile zip = new ZipFile(path))
                {
                    foreach (ZipEntry entry in zip)
                    {
                        if (!entry.IsFile)
                            continue;
                        using (Stream s = zip.GetInputStream(entry))
                        using (MemoryStream ms = new MemoryStream())
                        {
                            s.CopyTo(ms);
                            if (entry.Name.Equals("Comment.txt"))
                                comment = Encoding.ASCII.GetString(ms.ToArray());
                            else if (scenario == null)
                                scenario = ms.ToArray();
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            if (scenario == null)
                return false;
            StringBuilder header = new StringBuilder();
            foreach (String line in comment.Split(new char[] { '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                header.Append("# comment: " + line + "\r\n");
            using (FileStream fs = File.Create(path))
            {
                byte[] head = Encoding.ASCII.GetBytes(header.ToString());
                fs.Write(head, 0, head.Length);
                fs.Write(scenario, 0, scenario.Length);
            }
            return true;
        }
        #endregion

        #region Worker
        /// <summary>
        /// Polls the unit, then runs the waiting requests, or sleeps until one comes or the next
        /// poll is due.
        /// </summary>
        private void run()
        {
            while (true)
            {
                try
                {
                    poll();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("Control Unit: " + e.Message);
                }
                ThreadStart request;
                lock (requests)
                {
                    if (requests.Count == 0)
                        Monitor.Wait(requests, POLL_INTERVAL);
                    if (requests.Count == 0)
                        continue;
                    request = requests.Dequeue();
                    running = true;
                }
                try
                {
                    if (usbConnected)
                        request();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("Control Unit: " + e.Message);
                }
                finally
                {
                    running = false;
                }
            }
        }

        private void poll()
        {
            if (!unit.isAttached())
            {
                usbConnected = false;
                connected = false;
                connectionText = "";
                Interlocked.Exchange(ref logSpace, 0);
                logs = new List<String>();
                scenarios = new List<String>();
                return;
            }
            usbConnected = true;
            if (!connected)
            {
                FileTransfer ft;
                ft.fromFileName = ResourceUtilities.SYSINFO_NAME;
                ft.toFileName = "";
                ft.mode = FileTransferMode.SYSINFO;
                // Without a readable SYSINFO.DAT the unit stays attached with no info.
                try
                {
                    transfer(ft);
                }
                catch (Exception)
                {
                }
            }
            logs = listNames(ResourceUtilities.LOG_FILE_EXTENSION);
            scenarios = listNames(ResourceUtilities.SCENARIO_FILE_EXTENSION);
            Interlocked.Exchange(ref logSpace, unit.freeLogSpace("*" + ResourceUtilities.LOG_FILE_EXTENSION));
        }

        private List<String> listNames(String extension)
        {
            List<String> names = new List<String>();
            foreach (String file in unit.listFiles("*" + extension))
                names.Add(Path.GetFileNameWithoutExtension(file));
            names.Sort(StringComparer.Ordinal);
            return names;
        }

        /// <summary>
        /// SYSINFO.DAT holds the version text on its first line and the unit's mode number on its
        /// second.
        /// </summary>
        private void transfer(FileTransfer ft)
        {
            switch (ft.mode)
            {
                case FileTransferMode.SYSINFO:
                    String[] info = Encoding.ASCII.GetString(unit.readFile(ft.fromFileName)).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    ru.setMode(int.Parse(info[1].Trim()));
                    connectionText = info[0].Trim();
                    connected = true;
                    break;
                case FileTransferMode.VIEW:
                    viewLog(writeRtf(unit.readFile(ft.fromFileName), ft));
                    break;
                case FileTransferMode.TRANSFER:
                    byte[] log = unit.readFile(ft.fromFileName);
                    File.WriteAllBytes(ft.toFileName, log);
                    writeRtf(log, ft);
                    break;
                case FileTransferMode.DELETE:
                    foreach (String name in ft.fromFileName.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                        unit.deleteFile(name);
                    break;
            }
        }

        /// <summary>
        /// Converts a log to RTF beside toFileName, same name with RTF_FILE_EXTENSION, and returns
        /// that path.
        /// </summary>
        private String writeRtf(byte[] log, FileTransfer ft)
        {
            String rtfBuffer = String.Empty;
            Rtf rtf = new Rtf(ru.LogTranslationPath);
            rtf.vsl2Rtf(ref rtfBuffer, new StreamReader(new MemoryStream(log)), Path.GetFileNameWithoutExtension(ft.fromFileName));
            String rtfFile = Path.ChangeExtension(ft.toFileName, ResourceUtilities.RTF_FILE_EXTENSION);
            File.WriteAllText(rtfFile, rtfBuffer, Encoding.ASCII);
            return rtfFile;
        }
        #endregion
    }
}
