/*
 * Sends one ASCII message to a device's fixed UDP port and hands the reply to a callback on a new
 * thread. A shared lock serializes all calls, so only one exchange is in flight at a time.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Installer
{
    public static class UDP
    {
        public delegate void SendCallback(string reply);
        
        private static object _lockObject = new object();

        public static void SendMessage(string message, IPAddress ipAddress, SendCallback resultCallback)
        {
            Thread thread = new Thread(() =>
            {
                // The callback also runs inside the lock, so a later SendMessage waits until the
                // previous callback returns.
                lock (_lockObject)
                {
                    string msg = string.Empty;

                    // Up to three attempts, each with a fresh client and 3-second send and receive
                    // timeouts. A blank reply costs one attempt. Any exception, including a
                    // receive timeout, ends every remaining attempt at once.
                    int retry = 3;
                    try
                    {
                        while (retry > 0)
                        {
                            using (UdpClient udpClient = new UdpClient
                            {
                                Client =
                                {
                                    SendTimeout = 3000,
                                    ReceiveTimeout = 3000
                                }
                            })
                            {
                                IPEndPoint point = new IPEndPoint(ipAddress, 49253);
                                udpClient.Connect(point);

                                byte[] data = Encoding.ASCII.GetBytes(message);
                                udpClient.Send(data, data.Length);

                                IPEndPoint anyIP = new IPEndPoint(IPAddress.Any, 0);
                                byte[] buffer = udpClient.Receive(ref anyIP);

                                // The reply is decoded with the platform default encoding, not
                                // ASCII like the request.
                                string reply = Encoding.Default.GetString(buffer);

                                retry--;
                                if (!String.IsNullOrWhiteSpace(reply))
                                {
                                    // Setting -1 ends the loop after the first non-blank reply.
                                    retry = -1;
                                    msg = reply;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        msg = null;
                    }

                    // The callback always gets a non-null string, with empty meaning no usable
                    // reply. It runs on this worker thread, not the UI thread.
                    if (string.IsNullOrWhiteSpace(msg))
                        msg = string.Empty;

                    resultCallback?.Invoke(msg);
                }
            });

            thread.Start();
        }
    }
}
