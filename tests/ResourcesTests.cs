/*
 * Checks the texts in Properties.Resources and the compiled WPF resource container. One test needs
 * every text to be present and to hold the placeholders it lists. The other reads the container as
 * a dictionary of streams to find the main window's markup, the start page and the images.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using Installer.Properties;
using Xunit;

namespace Installer.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void EveryTextIsThereWithThePlaceholdersTheCodeFills()
        {
            // Checks each public static string property, and names the property in the failure
            // message.
            foreach (var property in typeof(Resources).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(string)))
                Assert.False(string.IsNullOrEmpty((string)property.GetValue(null)), property.Name);

            // Each of these texts must hold a "%s" placeholder, and the version-mismatch text must
            // hold both "%0" and "%1".
            foreach (var text in new[] { Resources.str_ip_invalid, Resources.str_subnet_invalid, Resources.str_cannot_create_folder,
                Resources.str_cannot_copy_file, Resources.str_cannot_save_xml, Resources.str_computebox_fwver })
                Assert.Contains("%s", text);
            Assert.Contains("%0", Resources.str_version_mismatch_update);
            Assert.Contains("%1", Resources.str_version_mismatch_update);
        }

        [Fact]
        public void TheFirstPageAndTheImagesAreCompiledIn()
        {
            using (var reader = new ResourceReader(typeof(Globals).Assembly.GetManifestResourceStream("BrineRia.g.resources")))
            {
                // Maps each entry's key, such as mainwindow.baml, to its data stream.
                var entries = reader.Cast<DictionaryEntry>().ToDictionary(e => (string)e.Key, e => (Stream)e.Value);
                var mainWindow = new StreamReader(entries["mainwindow.baml"]).ReadToEnd();

                // BAML keeps MainWindow's Source as text behind its length.
                Assert.Contains("\u000eStartPage.xaml", mainWindow, StringComparison.Ordinal);
                Assert.Contains("startpage.baml", entries.Keys);
                // Image keys are lower case and use forward slashes, as in images/red_x.png.
                foreach (var image in new[] { "back_arrow", "next_arrow", "red_x", "circle_gear", "trash_can" })
                    Assert.Contains("images/" + image + ".png", entries.Keys);
            }
        }
    }
}
