/*
 * Queries a device at an IP address over HTTP on port 80 and turns the returned status XML into a
 * version string and a list of named device entries with serials. Infos connects through the
 * inherited client and blocks on wait handles set by its connection and receive events. It then
 * sends a raw GET for /status.xml, disconnects, and parses whatever text arrived. Any failure
 * yields an empty version and an empty array.
 */
namespace Installer.Common
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Threading;
    using System.Xml;

    public class CBStatus : TCPClient
    {
        public struct DeviceInfo
        {
            /// <summary>
            /// Stays empty when the device type number matches none of the cases below.
            /// </summary>
            public string Name;
            public string Serial;
        }

        public Tuple<string, DeviceInfo[]> Infos(IPAddress ip)
        {
            ManualResetEvent connectionMRE = new ManualResetEvent(false);
            ConnectionEvent += (object sender, ConnectionEventArgs c) =>
            {
                connectionMRE.Set();
            };

            Connect(ip.ToString(), 80, TimeSpan.FromSeconds(2));
            // Blocks until ConnectionEvent fires; isConnected is read only after that.
            connectionMRE.WaitOne();

            if (isConnected)
            {
                ManualResetEvent receiveMRE = new ManualResetEvent(false);
                string cbResult = string.Empty;
                string xml = string.Empty;
                ReceiveEvent += (object sender, ReceiveEventArgs r) =>
                {
                    if (!string.IsNullOrWhiteSpace(r.Message))
                    {
                        cbResult = r.Message;
                    }
                    receiveMRE.Set();
                };

                string request = string.Format("GET /status.xml HTTP/1.1\r\nHost: {0}\r\nConnection: close\r\nCache-Control: max-age=0\r\nAccept: application/xml\r\nAccept-Language: en-US\r\n\r\n", ip.ToString());
                Send(request);
                // Waits at most two seconds; on timeout cbResult stays empty and the parsing below
                // falls through to the empty result.
                receiveMRE.WaitOne(TimeSpan.FromSeconds(2));
                Disconnect();

                try
                {
                    // The XML is the text from "<status>" up to the next CRLF, so the whole
                    // document must sit on one line. A missing tag gives -1 and a missing CRLF
                    // gives a negative length; both throw and end in the empty result.
                    int first = cbResult.IndexOf("<status>");
                    int last = cbResult.IndexOf("\r\n", first);
                    xml = cbResult.Substring(first, last - first);

                    XmlDocument doc = new XmlDocument();
                    // Without a resolver the parser does not fetch external DTDs or entities.
                    doc.XmlResolver = null;
                    doc.LoadXml(xml);
                    string computeBoxVersion = doc.GetElementsByTagName("computebox")[0].SelectSingleNode("swversion").InnerText;

                    XmlNodeList devices = doc.GetElementsByTagName("devices");
                    List<DeviceInfo> deviceInfoList = new List<DeviceInfo>();
                    foreach (XmlNode node in devices)
                    {
                        string serial = node.SelectSingleNode("serial").InnerText;
                        // A non-numeric deviceType throws, which discards every device, not just
                        // this one.
                        int deviceType = int.Parse(node.SelectSingleNode("deviceType").InnerText);

                        string deviceTypeStr = "";
                        switch (deviceType)
                        {
                            case 2:
                                deviceTypeStr = "HEX-E/H";
                                break;
                            case 3:
                                deviceTypeStr = "RG2-FT";
                                break;
                            case 4:
                                deviceTypeStr = "VG10";
                                break;
                            case 5:
                                deviceTypeStr = "RG2";
                                break;
                            case 6:
                                deviceTypeStr = "RG6";
                                break;
                            case 7:
                                deviceTypeStr = "Gecko Gripper";
                                break;
                        }
                        deviceInfoList.Add(new DeviceInfo() { Name = deviceTypeStr, Serial = serial });
                    }
                    return new Tuple<string, DeviceInfo[]>(computeBoxVersion, deviceInfoList.ToArray());
                }
                catch (Exception) { }
            }

            // Reached when the connection failed or parsing threw.
            Disconnect();
            return new Tuple<string, DeviceInfo[]>(string.Empty, new DeviceInfo[0]);
        }
    }
}
