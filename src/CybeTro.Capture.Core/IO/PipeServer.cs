using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace CybeTro.Capture.Core.IO
{
    /// <summary>
    /// Named pipe server that broadcasts each message to all connected clients.
    /// A message travels as its length (4 bytes, little-endian) followed by its bytes, in both directions.
    /// </summary>
    public class PipeServer
    {
        public delegate void MessageReceivedHandler(byte[] message);
        public delegate void ClientDisconnectedHandler();

        private const string PipePathPrefix = @"\\.\pipe\";

        private readonly List<NamedPipeServerStream> _clients = new List<NamedPipeServerStream>();
        private volatile bool _running;

        /// <summary>
        /// Raised on the client's reading thread for each message a client sends.
        /// </summary>
        public event MessageReceivedHandler MessageReceived;

        /// <summary>
        /// Raised after a client has gone and been removed from the list.
        /// </summary>
        public event ClientDisconnectedHandler ClientDisconnected;

        /// <summary>
        /// True while the server waits for clients; false before Start and after waiting has failed.
        /// </summary>
        public bool Running
        {
            get { return _running; }
        }

        public int TotalConnectedClients
        {
            get
            {
                lock (_clients)
                {
                    return _clients.Count;
                }
            }
        }

        /// <summary>
        /// Starts waiting for clients on the pipe, given by its full path (\\.\pipe\name) or by its name.
        /// </summary>
        public void Start(string pipePath)
        {
            var pipeName = pipePath.StartsWith(PipePathPrefix) ? pipePath.Substring(PipePathPrefix.Length) : pipePath;
            var pipe = CreatePipe(pipeName);
            _running = true;
            new Thread(() => WaitForClients(pipeName, pipe)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Sends the message to every connected client; a client that can't take it is left to its reading thread to drop.
        /// </summary>
        public void SendMessage(byte[] message)
        {
            var frame = new byte[4 + message.Length];
            BitConverter.GetBytes(message.Length).CopyTo(frame, 0);
            message.CopyTo(frame, 4);
            lock (_clients)
            {
                foreach (var client in _clients)
                {
                    try
                    {
                        client.Write(frame, 0, frame.Length);
                        client.Flush();
                    }
                    catch (IOException)
                    {
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                }
            }
        }

        private static NamedPipeServerStream CreatePipe(string pipeName)
        {
            return new NamedPipeServerStream(pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances,
                PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
        }

        private void WaitForClients(string pipeName, NamedPipeServerStream pipe)
        {
            try
            {
                while (true)
                {
                    pipe.WaitForConnection();
                    lock (_clients)
                    {
                        _clients.Add(pipe);
                    }
                    var client = pipe;
                    pipe = null;
                    new Thread(() => ReadFromClient(client)) { IsBackground = true }.Start();
                    pipe = CreatePipe(pipeName);
                }
            }
            catch (Exception)
            {
                _running = false;
                if (pipe != null) pipe.Dispose();
            }
        }

        private void ReadFromClient(NamedPipeServerStream client)
        {
            try
            {
                byte[] length;
                while ((length = Read(client, 4)) != null)
                {
                    var message = Read(client, BitConverter.ToInt32(length, 0));
                    if (message == null) break;

                    var handler = MessageReceived;
                    if (handler != null)
                    {
                        handler(message);
                    }
                }
            }
            catch (IOException)
            {
            }
            lock (_clients)
            {
                _clients.Remove(client);
            }
            client.Dispose();

            var disconnected = ClientDisconnected;
            if (disconnected != null)
            {
                disconnected();
            }
        }

        /// <summary>
        /// Reads exactly count bytes, or null when the client has closed the pipe.
        /// </summary>
        private static byte[] Read(Stream stream, int count)
        {
            var buffer = new byte[count];
            var read = 0;
            while (read < count)
            {
                var n = stream.Read(buffer, read, count - read);
                if (n == 0) return null;
                read += n;
            }
            return buffer;
        }
    }
}
