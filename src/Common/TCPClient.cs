namespace Installer.Common
{
    using System;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    public class ConnectionEventArgs : EventArgs
    {
    }

    public class ReceiveEventArgs : EventArgs
    {
        public string Message;
    }

    /// <summary>
    /// A plain TCP client. Connect always raises ConnectionEvent once, whether it connected or
    /// not. A connected client reads in the background until the peer closes the connection and
    /// then raises ReceiveEvent once with all the text received.
    /// </summary>
    public class TCPClient
    {
        private TcpClient _client;

        public event EventHandler<ConnectionEventArgs> ConnectionEvent;
        public event EventHandler<ReceiveEventArgs> ReceiveEvent;

        public bool isConnected { get { return _client != null && _client.Connected; } }

        public void Connect(string host, int port, TimeSpan timeout)
        {
            _client = new TcpClient();
            try
            {
                if (_client.ConnectAsync(host, port).Wait(timeout))
                    new Thread(Receive) { IsBackground = true }.Start();
                else
                    _client.Close();
            }
            catch (Exception) { }

            ConnectionEvent?.Invoke(this, new ConnectionEventArgs());
        }

        public void Send(string message)
        {
            try
            {
                byte[] data = Encoding.ASCII.GetBytes(message);
                _client.GetStream().Write(data, 0, data.Length);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Can be called more than once, and before any connection.
        /// </summary>
        public void Disconnect()
        {
            _client?.Close();
        }

        private void Receive()
        {
            string message = string.Empty;
            try
            {
                message = new StreamReader(_client.GetStream(), Encoding.UTF8).ReadToEnd();
            }
            catch (Exception) { }

            ReceiveEvent?.Invoke(this, new ReceiveEventArgs() { Message = message });
        }
    }
}
