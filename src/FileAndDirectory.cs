namespace Installer
{
    /// <summary>
    /// A file shipped as an embedded resource and the folder it is installed to.
    /// </summary>
    public class FileAndDirectory
    {
        public string Filename;
        public string SourceDirectory;
        public string DestinationDirectory;
    }
}
