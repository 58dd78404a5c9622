/*
 * Tests UDP.SendMessage against a fake device bound to loopback port 49253. The callback must get
 * the device's reply text, or an empty string when nothing answers.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Installer.Tests
{
    public class UdpTests
    {
        [Fact]
        public async Task SendMessage_HandsTheDevicesReplyToTheCallback()
        {
            using (var device = new UdpClient(new IPEndPoint(IPAddress.Loopback, 49253)))
            {
                // A 5-second receive timeout makes a lost datagram fail the test instead of
                // hanging it.
                device.Client.ReceiveTimeout = 5000;
                var reply = new TaskCompletionSource<string>();
                UDP.SendMessage("status?", IPAddress.Loopback, r => reply.SetResult(r));

                var sender = new IPEndPoint(IPAddress.Any, 0);
                // Receive fills in the sender's endpoint, and the reply goes back to that port.
                Assert.Equal("status?", Encoding.ASCII.GetString(device.Receive(ref sender)));
                device.Send(Encoding.ASCII.GetBytes("ready"), sender);

                Assert.Equal("ready", await reply.Task.WaitAsync(TimeSpan.FromSeconds(5)));
            }
        }

        [Fact]
        public async Task SendMessage_GivesAnEmptyReplyWhenNoDeviceAnswers()
        {
            var reply = new TaskCompletionSource<string>();
            UDP.SendMessage("status?", IPAddress.Loopback, r => reply.SetResult(r));
            // With no device bound, the callback must still run, with an empty string, within 15
            // seconds.
            Assert.Equal(string.Empty, await reply.Task.WaitAsync(TimeSpan.FromSeconds(15)));
        }
    }
}
