using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ALRINO.Network
{
    /// <summary>
    /// This class provides a simple abstraction for using Sockets to interact
    /// with TCP/IP connections that transmit a single message and then return a 
    /// single message in the repsonse, then close the connection.
    /// </summary>
    public class SimpleTcp
    {
        /// <summary>
        /// This is the upper bound in bytes for an incoming message body. _receive allocates a
        /// buffer of this size on every call.
        /// </summary>
        private const Int32 MAX_MSG_SIZE = 32768;
        #region Private Class Members
        private Logger _LogHdlr;                    // logging callback function delegate
        private Notifier _NotifHdlr;                // notify callback function delegate
        private bool _DebugLog;                     // flag for outputing debug logs
        private bool _Disposing;                    // flag to indicate we're disposing
        private bool _DoingReconn;                  // flag to indicate we're blocked reconnecting
        private Int32 _ReconnIntv;                  // interval in ms to retry connection
        private TcpListener _tcpListener;           // listener object when in server mode
        private TcpClient _tcpClient;               // client, either return from listener or used to connect
        private NetworkStream _tcpStream;           // network stream used for input/output
        #endregion

        #region Public Types
        /// <summary>
        /// Delegate function for default logging handler
        /// </summary>
        /// <param name="LogMsg"></param>
        public delegate void Logger(string LogMsg);
        /// <summary>
        /// Notifier message types
        /// </summary>
        public enum NotifierMessageType { Info, Warning, Error };
        /// <summary>
        /// Delegate function for default notifier handler
        /// </summary>
        /// <param name="NotifMsg"></param>
        public delegate void Notifier(string NotifMsg, NotifierMessageType MsgType);
        /// <summary>
        /// Delegate function for message handling
        /// </summary>
        /// <param name="Message"></param>
        /// <returns></returns>
        public delegate string MessageHandler(string Message);

        #endregion

        #region Constructor(s)
        /// <summary>
        /// Default constructor which initializes the object.
        /// </summary>
        public SimpleTcp()
        {
            _Disposing = false;
            _DoingReconn = false;
            _LogHdlr = new Logger(ConsoleLogger);
            _NotifHdlr = new Notifier(ConsoleNotifier);
            _DebugLog = false;
            // The retry wait is kept in milliseconds, because it is passed directly to
            // Thread.Sleep.
            _ReconnIntv = 30000;        // 30s by default
        }

        /// <summary>
        /// Constructs with an existing client object to use for connection
        /// </summary>
        /// <param name="client"></param>
        public SimpleTcp(TcpClient client) : this()
        {
            // The stream is obtained here, so the client passed in must already be connected.
            _tcpClient = client;
            _tcpStream = client.GetStream();
        }
        #endregion

        #region Default Log & Notifier Callbacks
        /// <summary>
        /// Default console logger
        /// </summary>
        /// <param name="msg"></param>
        void ConsoleLogger(string msg)
        {
            Console.WriteLine(msg);
        }

        /// <summary>
        /// Default Notification method
        /// </summary>
        /// <param name="msg"></param>
        void ConsoleNotifier(string msg, NotifierMessageType type)
        {
            Console.WriteLine("[" + type.ToString() + "]" + msg);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Property to set logging callback function
        /// </summary>
        public Logger LoggingHandler
        {
            set { _LogHdlr = value; }
            get { return _LogHdlr; }
        }

        /// <summary>
        /// Property to set debug status and logging
        /// </summary>
        public bool DebugLogging
        {
            set { _DebugLog = value; }
            get { return _DebugLog; }
        }

        /// <summary>
        /// Property to set notification callback function
        /// </summary>
        public Notifier NotifierHandler
        {
            set { _NotifHdlr = value; }
            get { return _NotifHdlr; }
        }

        /// <summary>
        /// Property that is true if the client is doing a reconnect cycle
        /// </summary>
        public bool DoingReconnect
        {
            get
            {
                return _DoingReconn;
            }
        }

        /// <summary>
        /// Set the reconnect retry interval in seconds
        /// </summary>
        public int RetryInterval
        {
            get
            {
                // The value is stored in milliseconds and reported in whole seconds, so any
                // remainder is truncated. For example, 1500 ms reads as 1.
                return (_ReconnIntv / 1000);
            }
            set
            {
                // Seconds are converted to milliseconds for Thread.Sleep, so 45 becomes 45000.
                _ReconnIntv = value * 1000;
            }
        }

        /// <summary>
        /// Returns the local client's IP address as a string.
        /// </summary>
        public string LocalIP
        {
            get
            {
                // With no client, an empty string is returned rather than an address.
                if (_tcpClient == null)
                    return "";
                return ((IPEndPoint)_tcpClient.Client.LocalEndPoint).Address.ToString();
            }
        }

        /// <summary>
        /// Returns the remote client's IP address as a string.
        /// </summary>
        public string RemoteIP
        {
            get
            {
                // if this isn't a remote connection, return empty string
                if (_tcpClient == null)
                    return "";
                return ((IPEndPoint)_tcpClient.Client.RemoteEndPoint).Address.ToString();
            }
        }
        #endregion

        #region Public Member Functions
        /// <summary>
        /// Close all connections and dispose of the connection
        /// </summary>
        public void Dispose()
        {
            if (_DebugLog)
                _LogHdlr("Disposing SimpleTCP");

            // The flag is set before Close so that a loop blocked in _receive sees it when the
            // read fails and exits rather than retrying.
            _Disposing = true;
            Close();
            // A server's listening socket is closed as well, which ends the accept loop in Listener.
            if (_tcpListener != null)
                _tcpListener.Stop();
        }

        /// <summary>
        /// Properly close the connection.
        /// </summary>
        public void Close()
        {
            // Both fields are set to null after closing, so Close can be called repeatedly.
            // ConnectedListener also relies on a null _tcpClient to decide that it has to
            // reconnect.
            if (_tcpStream != null)
                _tcpStream.Close();
            _tcpStream = null;
            if (_tcpClient != null)
                _tcpClient.Close();
            _tcpClient = null;
        }

        /// <summary>
        /// The main thread for the listener. Create a listener (server)
        /// object, wait for connections, and process individual
        /// requests with the passed callback Message handler.
        /// </summary>
        /// <param name="addr">Address to listen on</param>
        /// <param name="port">Port to listen on</param>
        /// <param name="HandleMessage">Message handler callback</param>
        public void Listener(string addr, int port, MessageHandler HandleMessage)
        {
            while (!_Disposing)
            {
                try
                {
                    // close the connection if present
                    Close();

                    // open a server and wait for a connection
                    if (_tcpListener == null)
                    {
                        IPAddress ipaddr;
                        // "any", compared case-insensitively, binds to all local interfaces. Any
                        // other text must parse as an IP address, otherwise the exception is
                        // caught and retried after the retry interval.
                        if (addr.ToLower() == "any")
                            ipaddr = IPAddress.Any;
                        else
                            ipaddr = IPAddress.Parse(addr);
                        _LogHdlr("Listening for incoming connections on " + ipaddr.ToString() + ":" + port.ToString() + "...");
                        // kept only once it listens, so a port in use is tried again as well
                        TcpListener listener = new TcpListener(ipaddr, port);
                        listener.Start();
                        _tcpListener = listener;
                    }
                    // This blocks until a client connects. The listener is created once and reused
                    // by every later iteration, while only the client and stream are replaced.
                    _tcpClient = _tcpListener.AcceptTcpClient();
                    _tcpStream = _tcpClient.GetStream();

                    // dispatch the message handling to the appropriate place
                    // while connection remains in force
                    _LogHdlr("...connection received from " + ((IPEndPoint)_tcpClient.Client.RemoteEndPoint).Address.ToString());
                    // Each accepted connection carries exactly one request and one response. The
                    // next iteration calls Close, which drops the connection before waiting for
                    // another one.
                    string sreq = _receive();
                    if (_DebugLog)
                        _LogHdlr("Request received, dispatching...");
                    string presp = HandleMessage(sreq);
                    if (_DebugLog)
                        _LogHdlr("... request handled, sending response...");
                    _send(presp);
                    if (_DebugLog)
                        _LogHdlr("...response sent");
                }
                catch (Exception ex)
                {
                    // Failures are logged and the loop goes on to accept the next connection, until
                    // Dispose is called.
                    if (_DebugLog)
                        _LogHdlr(ex.ToString());
                    _LogHdlr(ex.Message);
                    // a listener that could not be opened waits before the next try
                    if (_tcpListener == null && !_Disposing)
                        Thread.Sleep(_ReconnIntv);
                }
            }
        }

        /// <summary>
        /// The main thread for the client. Create a client object,
        /// wait for connections, and process individual
        /// requests with the passed callback Message handler.
        /// </summary>
        /// <param name="addr">Server Address to listen on</param>
        /// <param name="port">Server Port to listen on</param>
        /// <param name="HandleMessage">Message handler callback</param>
        public void ConnectedListener(string addr, int port, MessageHandler HandleMessage)
        {
            string s = "";
  
            // loop until app exits
            while (!_Disposing)
            {
                // if we don't have a connection, connect
                if (_tcpClient == null)
                {
                    try
                    {
                        _LogHdlr("Connecting to " + addr + ":" + port.ToString() + "...");
                        // This constructor connects synchronously and throws if the broker cannot
                        // be reached, which leads to the retry branch below.
                        _tcpClient = new TcpClient(addr, port);
                        _tcpStream = _tcpClient.GetStream();
                        _LogHdlr("...connected.");
                        _NotifHdlr("Connected to event broker.", NotifierMessageType.Info);
                        // The reconnect flag is cleared only once a connection has actually been
                        // made.
                        _DoingReconn = false;
                    }
                    catch (Exception ex)
                    {
                        // if disposal is pending, break out immediately and exit
                        if (_Disposing)
                            break;

                        _DoingReconn = true;
                        _LogHdlr("**Connect failed. Wait " + RetryInterval.ToString() + " sec...");
                        _NotifHdlr("Connection failed. Retrying in " + RetryInterval.ToString() + " sec.", NotifierMessageType.Warning);
                        if (_DebugLog)
                        {
                            _LogHdlr(ex.ToString());
                        }
                        // failed open indicates disconnection, so clean out the client and stream
                        Close();
                        // timeout and retry
                        Thread.Sleep(_ReconnIntv);
                        _LogHdlr("  Retrying...");
                        continue;
                    }
                }

                // loop over tcp stream until close or exit
                try
                {
                    s = _receive();
                    // if our exit flag is set, and client disconnects, exit
                    if (_Disposing)
                        break;

                    // dispatch the message handling to the appropriate place
                    if (_DebugLog)
                        _LogHdlr("Got a message");
                    if (_DebugLog)
                        _LogHdlr("Sending response...");
                    // The handler and the send sit inside the try block, so an exception from either
                    // one drops the connection and leads to a reconnect.
                    _send(HandleMessage(s));
                    if (_DebugLog)
                        _LogHdlr("...sent");
                }
                catch (Exception ex)
                {
                    // if disposal is pending, break out immediately and exit
                    if (_Disposing)
                        break;

                    _DoingReconn = true;
                    _LogHdlr("**Lost connection. Wait " + RetryInterval.ToString() + " sec...");
                    _NotifHdlr("Lost connection. Retrying in " + RetryInterval.ToString() + " sec.", NotifierMessageType.Warning);
                    if (_DebugLog)
                    {
                        _LogHdlr(ex.ToString());
                    }
                    // failed read indicates disconnection, so clean out the client and stream
                    Close();
                    // timeout and retry
                    Thread.Sleep(_ReconnIntv);
                    _LogHdlr("  Retrying...");
                    continue;
                }
            }
        }

        /// <summary>
        /// Set up a client and send a message, return the response, then
        /// kill the connection.
        /// </summary>
        /// <param name="smsg">Message to send</param>
        /// <param name="addr">Server address</param>
        /// <param name="port">Server port</param>
        /// <returns></returns>
        public string SendMessage(string smsg, string addr, int port)
        {
            string sresp;

            // do connection
            if (_DebugLog)
                _LogHdlr("Connecting to " + addr + ":" + port.ToString() + "...");
            // Any earlier connection held by this object is closed before the new one is opened.
            Close();
            _tcpClient = new TcpClient(addr, port);
            _tcpStream = _tcpClient.GetStream();
            if (_DebugLog)
                _LogHdlr("...connected.");

            // The connection is closed whether or not the exchange succeeds.
            try
            {
                _send(smsg);
                if (_DebugLog)
                    _LogHdlr("Message sent...");
                sresp = _receive();
                if (_DebugLog)
                    _LogHdlr("... remote responded");
            }
            finally
            {
                Close();
            }

            return sresp;
        }

        /// <summary>
        /// Use an open connection and send a message, return the response,
        /// leaving the connection open.
        /// </summary>
        /// <param name="smsg">Message to send</param>
        /// <returns></returns>
        public string SendMessage(string smsg)
        {
            string sresp;

            // This needs a connection that is already open, either passed to the constructor or
            // left by the connected listener.
            _send(smsg);
            if (_DebugLog)
                _LogHdlr("Message sent...");
            sresp = _receive();
            if (_DebugLog)
                _LogHdlr("... remote responded");

            return sresp;
        }

        #endregion

        #region Private Member Functions
        /// <summary>
        /// Send the string message with a length prefix
        /// </summary>
        /// <param name="smsg">Message to send</param>
        private void _send(string smsg)
        {
            byte[] barr = new byte[4];

            // block length as NBO
            int mlen = Encoding.UTF8.GetByteCount(smsg);
            // The length prefix counts UTF-8 bytes, not characters, and is written big-endian. For
            // example, "héllo" is 5 characters but 6 bytes, so the prefix sent is 00 00 00 06.
            barr = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(mlen));
            // send it
            _tcpStream.Write(barr, 0, 4);

            // Translate and send the message
            byte[] data = Encoding.UTF8.GetBytes(smsg);
            // Here mlen equals data.Length, because both come from the same UTF-8 encoding of
            // smsg.
            _tcpStream.Write(data, 0, mlen);
        }

        /// <summary>
        /// Receive a length prefixed message
        /// </summary>
        /// <returns>Message body as string</returns>
        private string _receive()
        {
            byte[] barr = new byte[4];
            byte[] data = new byte[MAX_MSG_SIZE];

            // Get the length prefix for the following message
            int rd = 0;
            do
            {
                // Read may return fewer bytes than asked for, so this loops until all 4 prefix
                // bytes are in. A return of 0 means the peer closed the stream, and that is raised
                // as an exception so callers treat it as a lost connection.
                int i = _tcpStream.Read(barr, rd, 4 - rd);
                if (i == 0)
                    throw new Exception("Connection lost or other read failure");
                else
                    rd += i;
            }
            while (rd < 4);

            // convert to host order
            int mlen = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(barr, 0));
            // Bodies longer than MAX_MSG_SIZE bytes are refused. Whatever is already buffered is
            // drained and then an exception is thrown. Callers react by closing the connection, so
            // framing restarts on a fresh one.
            if (mlen > MAX_MSG_SIZE)
            {
                // we're dead, empty incoming
                while (_tcpStream.DataAvailable)
                    _tcpStream.Read(data, 0, 1);
                throw new Exception("Huge message size, out of sync");
            }

            // Now read that many bytes into receive buffer, etc.
            rd = 0;
            // A zero length prefix skips this loop and yields an empty string. As with the prefix,
            // partial reads are accumulated until mlen bytes have arrived.
            while (rd < mlen)
            {
                int i = _tcpStream.Read(data, rd, mlen - rd);
                if (i == 0)
                    throw new Exception("Connection lost or other read failure");
                else
                    rd += i;
            }

            // Only the rd bytes actually read are decoded. The rest of the buffer is left over
            // from an earlier use or is still zero.
            return Encoding.UTF8.GetString(data, 0, rd);
        }
        #endregion
    }
}
