// Stand-in for a VOEvent broker (a server that can't be had) and for the far end that receives
// follow-up VOEvents. Usage:
//   Broker.exe <brokerPort> [<followupPort>] [-h <heartbeat seconds>] [event.xml ...]
// It listens on 127.0.0.1:<brokerPort> for receivers; to each one that connects it sends an
// "iamalive" heartbeat, then the event files named on the command line, then a heartbeat every
// -h seconds (default 60). Typing "send <file>" on standard input sends that file to every
// connected receiver. Every reply a receiver gives is printed. With <followupPort> it also
// listens there for follow-up messages, prints each one and answers "ack".
// The framing is SimpleTcp's (4-byte big-endian length, UTF-8 text).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using ALRINO.Network;

namespace Broker
{
    public static class Program
    {
        const string Origin = "ivo://stand-in.broker/broker#";
        static readonly List<SimpleTcp> c_Receivers = new List<SimpleTcp>();

        static string Transport(string role, string response)
        {
            return "<?xml version='1.0' encoding='UTF-8'?>\n" +
                "<trn:Transport role=\"" + role + "\" version=\"0.1\" xmlns:trn=\"http://www.telescope-networks.org/xml/Transport/v0.1\">\n" +
                "    <Origin>" + Origin + "</Origin>\n" +
                (response != null ? "    <Response>" + response + "</Response>\n" : "") +
                "    <TimeStamp>" + DateTime.UtcNow.ToString("s") + "</TimeStamp>\n" +
                "</trn:Transport>\n";
        }

        // Sends one message to one receiver and prints its reply; drops a receiver that is gone.
        static void Send(SimpleTcp rcvr, string message, string what)
        {
            lock (rcvr)
            {
                try
                {
                    string reply = rcvr.SendMessage(message);
                    Match role = Regex.Match(reply, "role=\"([^\"]*)\"");
                    Console.WriteLine("[broker] sent " + what + ", reply role=\"" + role.Groups[1].Value + "\":");
                    Console.WriteLine(reply);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("[broker] receiver gone (" + ex.Message + ")");
                    lock (c_Receivers) c_Receivers.Remove(rcvr);
                    rcvr.Dispose();
                }
            }
        }

        static void SendToAll(string message, string what)
        {
            SimpleTcp[] all;
            lock (c_Receivers) all = c_Receivers.ToArray();
            foreach (SimpleTcp rcvr in all)
                Send(rcvr, message, what);
        }

        public static int Main(string[] args)
        {
            int brokerPort = -1, followupPort = -1, heartbeat = 60;
            List<string> files = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "-h" && i + 1 < args.Length)
                    heartbeat = int.Parse(args[++i]);
                else if (brokerPort < 0 && Regex.IsMatch(args[i], "^[0-9]+$"))
                    brokerPort = int.Parse(args[i]);
                else if (followupPort < 0 && files.Count == 0 && Regex.IsMatch(args[i], "^[0-9]+$"))
                    followupPort = int.Parse(args[i]);
                else
                    files.Add(args[i]);
            }
            if (brokerPort < 0)
            {
                Console.Error.WriteLine("Usage: Broker.exe <brokerPort> [<followupPort>] [-h <heartbeat seconds>] [event.xml ...]");
                return 1;
            }

            if (followupPort >= 0)
            {
                Thread followups = new Thread(delegate ()
                {
                    SimpleTcp server = new SimpleTcp();
                    server.Listener("127.0.0.1", followupPort, delegate (string msg)
                    {
                        Console.WriteLine("[follow-up] received:");
                        Console.WriteLine(msg);
                        Match ivorn = Regex.Match(msg, "ivorn=\"([^\"]*)\"");
                        return Transport("ack", ivorn.Groups[1].Value);
                    });
                });
                followups.IsBackground = true;
                followups.Start();
            }

            TcpListener listener = new TcpListener(IPAddress.Loopback, brokerPort);
            listener.Start();
            Console.WriteLine("[broker] listening on 127.0.0.1:" + brokerPort);
            Thread accept = new Thread(delegate ()
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    Console.WriteLine("[broker] receiver connected from " + client.Client.RemoteEndPoint);
                    SimpleTcp rcvr = new SimpleTcp(client);
                    lock (c_Receivers) c_Receivers.Add(rcvr);
                    Send(rcvr, Transport("iamalive", null), "iamalive");
                    foreach (string f in files)
                        Send(rcvr, File.ReadAllText(f), f);
                }
            });
            accept.IsBackground = true;
            accept.Start();

            Timer beat = new Timer(delegate (object o) { SendToAll(Transport("iamalive", null), "iamalive"); },
                null, heartbeat * 1000, heartbeat * 1000);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.StartsWith("send "))
                {
                    string f = line.Substring(5).Trim();
                    try { SendToAll(File.ReadAllText(f), f); }
                    catch (IOException ex) { Console.WriteLine("[broker] " + ex.Message); }
                }
                else if (line == "quit")
                    break;
                else if (line != "")
                    Console.WriteLine("[broker] commands: send <file>, quit");
            }
            // Without standard input (e.g. started in the background) keep serving.
            if (line == null)
                Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
