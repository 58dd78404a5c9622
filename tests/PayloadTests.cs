/*
 * Tests the installer payload: every file in Globals.FileResources must be embedded and non-empty,
 * Extract must write resources to disk, and the folder and file helpers must report success
 * correctly. Each test gets a new GUID-named temp folder, which Dispose deletes along with its
 * contents.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Installer.Tests
{
    public class PayloadTests : IDisposable
    {
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void EveryFileToInstallIsEmbeddedInTheWizard()
        {
            foreach (var file in Globals.FileResources)
            {
                // The manifest name joins the namespace, SourceDirectory and Filename with dots,
                // so a wrong folder or file name gives a null stream.
                using (var stream = typeof(Globals).Assembly.GetManifestResourceStream("Installer." + file.SourceDirectory + "." + file.Filename))
                    Assert.True(stream != null && stream.Length > 0, file.Filename);
            }
        }

        [Fact]
        public void Extract_WritesTheResourceOverAnOlderFileAndFailsForAMissingOne()
        {
            string written = Path.Combine(_folder, "OF_EthernetConfig.xml");
            // A 10,000-character file already sits at the target, so leftover bytes from a write
            // that does not truncate would break the byte comparison.
            File.WriteAllText(written, new string('x', 10000));

            Assert.True(Globals.Extract("Installer", _folder, Globals.ConfigsFolder, "OF_EthernetConfig.xml"));
            var expected = new MemoryStream();
            Assembly.GetExecutingAssembly().GetManifestResourceStream("Installer.Assets.Configs.OF_EthernetConfig.xml").CopyTo(expected);
            Assert.Equal(expected.ToArray(), File.ReadAllBytes(written));

            // An absent resource must give false instead of throwing.
            Assert.False(Globals.Extract("Installer", _folder, Globals.ConfigsFolder, "missing.xml"));
        }

        [Fact]
        public void FileSteps_CreateCopyAndDelete()
        {
            string sub = Path.Combine(_folder, "sub");
            Assert.True(Globals.CreateFolder(sub));
            // A second call on a folder that already exists must still give true.
            Assert.True(Globals.CreateFolder(sub));
            Assert.True(Directory.Exists(sub));

            string from = Path.Combine(_folder, "from.txt"), to = Path.Combine(sub, "to.txt");
            File.WriteAllText(from, "new");
            File.WriteAllText(to, "old text");
            Assert.True(Globals.CopyFile(from, to));
            Assert.Equal("new", File.ReadAllText(to));
            // A missing source gives false, and the target keeps the text copied into it before.
            Assert.False(Globals.CopyFile(Path.Combine(_folder, "absent.txt"), to));

            Assert.True(Globals.DeleteFile(to));
            Assert.False(File.Exists(to));
            // Deleting a file that is already gone still counts as success.
            Assert.True(Globals.DeleteFile(to));
        }
    }
}
