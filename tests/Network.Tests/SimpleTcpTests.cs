using System.Net;
using System.Net.Sockets;
using System.Threading;
using ALRINO.Network;
using Xunit;

public class SimpleTcpTests
{
    [Fact]
    public void SendsFramedMessageAndReceivesReply()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();

        var server = new SimpleTcp();
        var thread = new Thread(() => server.Listener("127.0.0.1", port, m => "echo:" + m)) { IsBackground = true };
        thread.Start();

        string reply = null;
        for (int i = 0; i < 50 && reply == null; i++)
        {
            try { reply = new SimpleTcp().SendMessage("héllo", "127.0.0.1", port); }
            catch (SocketException) { Thread.Sleep(100); }
        }
        Assert.Equal("echo:héllo", reply);
    }
}
