// Stand-in for the Control Unit's USB SDK (the unit is a device that can't be had here). The unit's
// memory is the folder named by the environment variable CU_DEVICE: the unit is attached while that
// folder exists, and its files are listed, read, written and deleted there.
using System;
using System.IO;

namespace CU_SDK
{
    public class ControlUnit
    {
        /// <summary>
        /// Bytes of log memory on the unit.
        /// </summary>
        public const long LOG_CAPACITY = 1024 * 1024;

        private string folder;

        public ControlUnit(int vid, int pid)
        {
            folder = Environment.GetEnvironmentVariable("CU_DEVICE") ?? "";
        }

        public bool isAttached()
        {
            return folder != "" && Directory.Exists(folder);
        }

        /// <summary>
        /// Names of the unit's files that match the pattern, without folder.
        /// </summary>
        public string[] listFiles(string pattern)
        {
            string[] files = Directory.GetFiles(folder, pattern);
            for (int i = 0; i < files.Length; i++)
                files[i] = Path.GetFileName(files[i]);
            return files;
        }

        public byte[] readFile(string name)
        {
            return File.ReadAllBytes(Path.Combine(folder, name));
        }

        public void writeFile(string name, byte[] data)
        {
            File.WriteAllBytes(Path.Combine(folder, name), data);
        }

        public void deleteFile(string name)
        {
            File.Delete(Path.Combine(folder, name));
        }

        /// <summary>
        /// The log capacity less the bytes that the unit's logs use.
        /// </summary>
        public long freeLogSpace(string logPattern)
        {
            long used = 0;
            foreach (string file in Directory.GetFiles(folder, logPattern))
                used += new FileInfo(file).Length;
            return Math.Max(0, LOG_CAPACITY - used);
        }
    }
}
