namespace Installer.Common
{
    using System;
    using System.IO;

    public static class Constants
    {
        /// <summary>
        /// Version of the EvnoNiaLANDALIA service that this setup installs.
        /// </summary>
        public const string ProgramVersion = "1.0.0";
        /// <summary>
        /// Compute box firmware that this version of the service was made for.
        /// </summary>
        public const string ComputeBoxVersion = "1.0.0";
        /// <summary>
        /// RSI version that this version of the service was made for.
        /// </summary>
        public const string RsiVersion = "4.0";

        /// <summary>
        /// Where the service's binaries and its config.json are installed.
        /// </summary>
        public const string ProgramDataFolderPath = "D:\\EvnoNia";
        public static readonly string ConfigPath = Path.Combine(ProgramDataFolderPath, "config.json");

        /// <summary>
        /// True when the firmware version has the same major and minor numbers as
        /// ComputeBoxVersion. Text that is no version gives false.
        /// </summary>
        public static bool isValidComputeBoxVersion(string version)
        {
            Version given;
            Version reference = new Version(ComputeBoxVersion);
            return Version.TryParse(version, out given) && given.Major == reference.Major && given.Minor == reference.Minor;
        }
    }
}
