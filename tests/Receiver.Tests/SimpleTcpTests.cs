/*
 * Drives SimpleTcp over loopback, with the code under test on a background thread and the test
 * thread as the far end. Listeners bind port 0 so the system picks a free port.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ALRINO.Network;
using Xunit;

/// <summary>
/// SimpleTcp on loopback as the Receiver joins it: the Receiver as the broker's persistent client,
/// and a server as the far end of follow-ups.
/// </summary>
public class SimpleTcpTests
{
    private static Thread Run(ThreadStart job)
    {
        // Exceptions are swallowed because one escaping a thread would end the test process, and
        // IsBackground keeps a still-blocked job from holding the process open.
        Thread t = new Thread(delegate () { try { job(); } catch (Exception) { } });
        t.IsBackground = true;
        t.Start();
        return t;
    }

    private static TcpClient Accept(TcpListener broker)
    {
        // Polls up to 100 times, 100 ms apart (10 s). The receive timeout below makes a missing
        // reply fail the test instead of hanging it.
        for (int i = 0; i < 100 && !broker.Pending(); i++)
            Thread.Sleep(100);
        Assert.True(broker.Pending(), "The client did not connect");
        TcpClient c = broker.AcceptTcpClient();
        c.ReceiveTimeout = 5000;
        return c;
    }

    [Fact]
    public void ClientReconnectsAfterItsHandlerFails()
    {
        TcpListener broker = new TcpListener(IPAddress.Loopback, 0);
        broker.Start();
        SimpleTcp client = new SimpleTcp();
        client.RetryInterval = 1;
        int calls = 0;
        Run(delegate ()
        {
            client.ConnectedListener("127.0.0.1", ((IPEndPoint)broker.LocalEndpoint).Port, delegate (string msg)
            {
                // The handler runs on the client's thread, hence Interlocked. Its first call
                // throws, so the first send fails and the client must reconnect before the second.
                if (Interlocked.Increment(ref calls) == 1)
                    throw new InvalidOperationException("handler failed");
                return "re: " + msg;
            });
        });
        Assert.ThrowsAny<Exception>(delegate () { new SimpleTcp(Accept(broker)).SendMessage("one"); });
        Assert.Equal("re: two", new SimpleTcp(Accept(broker)).SendMessage("two"));
        client.Dispose();
        broker.Stop();
    }

    [Fact]
    public void ServerOnAPortInUseWaitsBeforeTryingAgain()
    {
        TcpListener taken = new TcpListener(IPAddress.Loopback, 0);
        taken.Start();
        SimpleTcp server = new SimpleTcp();
        int logged = 0;
        server.LoggingHandler = delegate (string msg) { Interlocked.Increment(ref logged); };
        Run(delegate () { server.Listener("127.0.0.1", ((IPEndPoint)taken.LocalEndpoint).Port, delegate (string msg) { return msg; }); });
        Thread.Sleep(1000);
        // taken holds the port, so binding fails. Between 1 and 4 logged messages within one
        // second shows the server waits between attempts rather than retrying at once.
        Assert.InRange(logged, 1, 4);
        server.Dispose();
        taken.Stop();
    }

    [Fact]
    public void DisposedServerStopsListening()
    {
        int port = ReceiverFixture.FreePort();
        SimpleTcp server = new SimpleTcp();
        Thread t = Run(delegate () { server.Listener("127.0.0.1", port, delegate (string msg) { return "re: " + msg; }); });
        string reply = null;
        // Retries up to 50 times, 100 ms apart, because the server thread may not be listening
        // yet.
        for (int i = 0; i < 50 && reply == null; i++)
        {
            try { reply = new SimpleTcp().SendMessage("hi", "127.0.0.1", port); }
            catch (SocketException) { Thread.Sleep(100); }
        }
        Assert.Equal("re: hi", reply);

        server.Dispose();
        Assert.True(t.Join(5000));
        Assert.ThrowsAny<SocketException>(delegate () { new TcpClient("127.0.0.1", port).Close(); });
    }
}
