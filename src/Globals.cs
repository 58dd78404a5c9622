using Installer.Common;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Threading;

namespace Installer
{
    /// <summary>
    /// Common static things for this project.
    /// </summary>
    public static class Globals
    {
        /// <summary>
        /// Until this is set, closing the window asks for confirmation.
        /// </summary>
        public static bool isSetupFinished = false;

        // Folders
        public const string MainFolder = "C:\\KRC\\ROBOTER\\Config\\User\\Common\\SensorInterface";
        /// <summary>
        /// A value under this key in LocalMachine starts the helper program at every user logon.
        /// </summary>
        public const string RegFolder = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
        public const string ServiceFileName = "EvnoNiaLANDALIA.exe";

        // Assets
        public const string AssetsFolder = "Assets";
        public const string ScriptsFolder = "Assets.Scripts";
        public const string ConfigsFolder = "Assets.Configs";
        public const string ExamplesFolder = "Assets.Examples";
        public const string BinsFolder = "Assets.Bins";

        // Return Code
        public const int RcValue = 0;

        // File Resources
        public static readonly FileAndDirectory[] FileResources = new FileAndDirectory[]
        {
           new FileAndDirectory(){Filename = "EvnoNiaFT.dat", SourceDirectory = ScriptsFolder, DestinationDirectory= "D:\\EvnoNia"},
           new FileAndDirectory(){Filename = "EvnoNiaFT.src", SourceDirectory = ScriptsFolder, DestinationDirectory=  "D:\\EvnoNia"},

           new FileAndDirectory(){Filename = "EvnoNiaHanguideExample.dat", SourceDirectory = ExamplesFolder, DestinationDirectory = "D:\\EvnoNia"},
           new FileAndDirectory(){Filename = "EvnoNiaHanguideExample.src", SourceDirectory = ExamplesFolder, DestinationDirectory = "D:\\EvnoNia"},
           new FileAndDirectory(){Filename = "EvnoNiaFTExample.dat", SourceDirectory = ExamplesFolder, DestinationDirectory = "D:\\EvnoNia"},
           new FileAndDirectory(){Filename = "EvnoNiaFTExample.src", SourceDirectory = ExamplesFolder, DestinationDirectory = "D:\\EvnoNia"},
           new FileAndDirectory(){Filename = "EvnoNiaPathReplayExample.dat", SourceDirectory = ExamplesFolder, DestinationDirectory = "D:\\EvnoNia"},
           new FileAndDirectory(){Filename = "EvnoNiaPathReplayExample.src", SourceDirectory = ExamplesFolder, DestinationDirectory = "D:\\EvnoNia"},
           new FileAndDirectory(){Filename = "EvnoNiaPathReplayExample.src", SourceDirectory = ExamplesFolder, DestinationDirectory = "D:\\EvnoNia"},

           new FileAndDirectory(){Filename = "OF_EthernetConfig.xml", SourceDirectory = ConfigsFolder, DestinationDirectory = MainFolder},
           new FileAndDirectory(){Filename = "OF_GO_BASE.rsi", SourceDirectory = ConfigsFolder, DestinationDirectory = MainFolder},
           new FileAndDirectory(){Filename = "OF_GO_BASE.rsi.diagram", SourceDirectory = ConfigsFolder, DestinationDirectory = MainFolder},
           new FileAndDirectory(){Filename = "OF_GO_BASE.rsi.xml", SourceDirectory = ConfigsFolder, DestinationDirectory = MainFolder},
           new FileAndDirectory(){Filename = "OF_Handguide.rsi", SourceDirectory = ConfigsFolder, DestinationDirectory = MainFolder},
           new FileAndDirectory(){Filename = "OF_Handguide.rsi.diagram", SourceDirectory = ConfigsFolder, DestinationDirectory = MainFolder},
           new FileAndDirectory(){Filename = "OF_Handguide.rsi.xml", SourceDirectory = ConfigsFolder, DestinationDirectory = MainFolder},

           new FileAndDirectory(){Filename = "Hardcodet.Wpf.TaskbarNotification.dll", SourceDirectory = BinsFolder, DestinationDirectory = Common.Constants.ProgramDataFolderPath},
           new FileAndDirectory(){Filename = ServiceFileName, SourceDirectory = BinsFolder, DestinationDirectory = Common.Constants.ProgramDataFolderPath},
           new FileAndDirectory(){Filename = "EvnoNiaLANDALIA.exe.config", SourceDirectory = BinsFolder, DestinationDirectory = Common.Constants.ProgramDataFolderPath},
           new FileAndDirectory(){Filename = "Newtonsoft.Json.dll", SourceDirectory = BinsFolder, DestinationDirectory = Common.Constants.ProgramDataFolderPath},
           new FileAndDirectory(){Filename = "CookComputing.XmlRpcV2.dll", SourceDirectory = BinsFolder, DestinationDirectory = Common.Constants.ProgramDataFolderPath},
        };

        // Helper
        public static string ServiceFileNameWOExt
        { get { return Path.GetFileNameWithoutExtension(ServiceFileName); } }
        /// <summary>
        /// Opened writable so a value can be added or removed. This returns null when opening
        /// fails, for example without admin rights.
        /// </summary>
        public static Microsoft.Win32.RegistryKey RegAutoStart
        {
            get
            {
                try { return Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegFolder, true); }
                catch (Exception) { }
                return null;
            }
        }

        public static string RegAutoStartValue
        {
            get
            {
                try
                {
                    // The value name is the file name including ".exe". Any failure, including a
                    // null key, gives null. The key is closed again after the read.
                    using (var key = RegAutoStart)
                    {
                        object v = key.GetValue(ServiceFileName);
                        if (v != null)
                            return v.ToString();
                    }
                }
                catch (Exception) { }
                return null;
            }
        }

        /// <summary>
        /// Delete a file. Function will return true if file don't exist.
        /// </summary>
        public static bool DeleteFile(string filePath)
        {
            // Returns true when the file is absent. Returns false only when an existing file could
            // not be deleted.
            try
            {
                FileInfo fi = new FileInfo(filePath);
                if (fi.Exists)
                    fi.Delete();
                return true;
            }
            catch (FileNotFoundException) { return true; }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Empties the folder but leaves the folder itself in place. A missing folder counts as
        /// success.
        /// </summary>
        public static bool DeleteFolder(string path)
        {
            try
            {
                DirectoryInfo directory = new DirectoryInfo(path);
                foreach (var fi in directory.GetFiles())
                {
                    fi.Delete();
                }

                foreach (var dir in directory.GetDirectories())
                {
                    dir.Delete(true);
                }

                return true;
            }
            catch (DirectoryNotFoundException) { return true; }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Create a folder on folderPath path. Function will return true if folder already exists.
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        public static bool CreateFolder(string folderPath)
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(folderPath);
                if (!di.Exists)
                    di.Create();
                return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Copies a file from a path to another. Overwrite is on.
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public static bool CopyFile(string from, string to)
        {
            try
            {
                FileInfo fromFile = new FileInfo(from);
                // Overwrite is on, so running the setup again replaces earlier copies.
                fromFile.CopyTo(to, true);
                return true;
            }
            catch (Exception) { }
            return false;
        }

        

        /// <summary>
        /// Extract a file.
        /// </summary>
        public static bool Extract(string nameSpace, string outDirectory, string internalFilePath, string resourceName)
        {
            // Builds the manifest resource name, e.g. "Installer" + "Assets.Scripts" +
            // "EvnoNiaFT.src" gives "Installer.Assets.Scripts.EvnoNiaFT.src". A blank internal
            // path drops the middle segment.
            string manifestName = nameSpace + "." + (string.IsNullOrWhiteSpace(internalFilePath) ? string.Empty : internalFilePath + ".") + resourceName;

            string outPath = Path.Combine(outDirectory, resourceName);
            // FileMode.OpenOrCreate does not truncate, so a longer old file would keep its tail
            // bytes unless it is deleted first.
            DeleteFile(outPath);
            try
            {
                // Resources are looked up in the assembly that called this method, not necessarily
                // the one holding Globals. A missing resource gives a null stream, and a file that
                // can be neither deleted nor written keeps its old content; both report false.
                using (Stream stream = Assembly.GetCallingAssembly().GetManifestResourceStream(manifestName))
                using (BinaryReader reader = new BinaryReader(stream))
                using (FileStream fs = new FileStream(outPath, FileMode.OpenOrCreate))
                using (BinaryWriter writer = new BinaryWriter(fs))
                    writer.Write(reader.ReadBytes((int)stream.Length));
            }
            catch (Exception) { return false; }

            // Success is judged from the disk: the file must exist and be non-empty. An empty
            // resource therefore counts as a failure.
            FileInfo fi = new FileInfo(outPath);
            return fi.Exists && fi.Length > 0;
        }

        /// <summary>
        /// Starts the on-screen keyboard if it is not already running.
        /// </summary>
        public static void ShowOnScreenKeyboard()
        {
            // Avoids opening a second keyboard on each tap.
            Process[] pname = Process.GetProcessesByName("osk");
            if (pname == null || pname.Length <= 0)
                Process.Start("C:\\Windows\\System32\\osk.exe");
        }
        

        /// <summary>
        /// Gets the EvnoNiaLANDALIA program version.
        /// </summary>
        public static string Version { get { return Constants.ProgramVersion; } }
        /// <summary>
        /// Gets the compute box firmware version the program was made for.
        /// </summary>
        public static string computebox_version { get { return Constants.ComputeBoxVersion; } }
        /// <summary>
        /// Gets the RSI version the program was made for.
        /// </summary>
        public static string rsi_version { get { return Constants.RsiVersion; } }

        public static void KillLANDALIAProcess()
        {
            Process[] pname = Process.GetProcessesByName(ServiceFileNameWOExt);
            // The process is killed only when exactly one instance is found. The pause gives it
            // time to exit before its files are replaced.
            if (pname != null && pname.Length == 1)
            {
                try
                {
                    pname[0].Kill();
                    Thread.Sleep(TimeSpan.FromSeconds(2));
                }
                catch (Exception) { }
            }
        }
    }
}
