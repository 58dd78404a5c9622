using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Installer.Common;
using Xunit;

namespace Installer.Tests
{
    // Every case that needs port 80 stays in this class, so that none of them run at once.
    public class ComputeBoxTests
    {
        // A compute box on 127.0.0.1:80 that reads one request and answers it in the pieces given.
        private static Task Serve(params string[] pieces)
        {
            // Start runs on the calling thread, before Task.Run, so the port is already open when
            // the test calls Infos.
            var listener = new TcpListener(IPAddress.Loopback, 80);
            listener.Start();
            return Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    var reader = new StreamReader(stream);
                    // Skips the request headers up to the blank line that ends them, or to the end
                    // of the stream, where ReadLine gives null.
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    foreach (var piece in pieces)
                    {
                        stream.Write(Encoding.ASCII.GetBytes(piece));
                        // The 200 ms pause makes each piece arrive separately, so Infos has to
                        // join the reads into one reply.
                        Thread.Sleep(200);
                    }
                }
                // Frees port 80 so that the next test's Serve can bind it.
                listener.Stop();
            });
        }

        [Fact]
        public async Task Infos_ReadsFirmwareAndDevicesFromAReplyInTwoPieces()
        {
            var box = Serve(
                "HTTP/1.1 200 OK\r\nContent-Type: application/xml\r\n\r\n<status><computebox><swversion>1.0.7</swversion></computebox>",
                "<devices><serial>A100</serial><deviceType>3</deviceType></devices><devices><serial>B200</serial><deviceType>7</deviceType></devices></status>\r\n");

            var result = new CBStatus().Infos(IPAddress.Loopback);

            Assert.Equal("1.0.7", result.Item1);
            // Expects one (Name, Serial) pair for each devices element, in the order the reply
            // lists them.
            Assert.Equal(new[] { ("RG2-FT", "A100"), ("Gecko Gripper", "B200") }, result.Item2.Select(d => (d.Name, d.Serial)));
            await box;
        }

        [Fact]
        public async Task Infos_GivesNothingWithoutABoxOrAStatusLine()
        {
            var watch = Stopwatch.StartNew();
            // Nothing listens yet, so the connection fails: the test expects an empty firmware
            // text, no devices and a result in under 5 seconds.
            var noBox = new CBStatus().Infos(IPAddress.Loopback);
            Assert.Equal(string.Empty, noBox.Item1);
            Assert.Empty(noBox.Item2);
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(5));

            // A 404 with an empty body has no status element, so it must give the same empty
            // result.
            var box = Serve("HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\n\r\n");
            var noStatus = new CBStatus().Infos(IPAddress.Loopback);
            Assert.Equal(string.Empty, noStatus.Item1);
            Assert.Empty(noStatus.Item2);
            await box;
        }

        [Fact]
        public void isValidComputeBoxVersion_WantsTheReferenceMajorAndMinor()
        {
            var reference = new Version(Globals.computebox_version);
            // Only major and minor count: with a reference of 1.0.0, "1.0.99" passes while "1.1.0"
            // fails.
            Assert.True(Constants.isValidComputeBoxVersion($"{reference.Major}.{reference.Minor}.99"));
            Assert.False(Constants.isValidComputeBoxVersion($"{reference.Major}.{reference.Minor + 1}.0"));
            Assert.False(Constants.isValidComputeBoxVersion("no version"));
        }
    }
}
