/*
 * Checks UsEmailTools against a local netDumbster SMTP server, which each test instance starts and
 * Dispose stops. The tests cover an enabled send to two addresses, a disabled config, and a closed
 * port.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using netDumbster.smtp;
using Us.Core.Ext.EMail;
using Us.Core.FrameWork.Utils;
using Xunit;

public class UsEmailToolsTests : IDisposable
{
    readonly SimpleSmtpServer server = SimpleSmtpServer.Start();

    public void Dispose() => server.Stop();

    static UsEmailTools Tools(bool isenable, int port)
    {
        var tools = new UsEmailTools();
        tools.SetConfig(new Us_Core_Email_Set { isenable = isenable, smtp = "localhost", sslport = port, fromemail = "from@example.com", frompwd = "", fromname = "From" });
        return tools;
    }

    /// <summary>
    /// The trailing semicolon leaves an empty entry, yet the first test expects exactly two
    /// recipients. The non-ASCII subject and body check encoding.
    /// </summary>
    static readonly Us_Core_Email_Send Mail = new Us_Core_Email_Send { toemail = "a@example.com;b@example.com;", subject = "主题 Ü", info = "<p>正文</p>" };

    [Fact]
    public void SendsOneMessageToEveryAddress()
    {
        var r = Tools(true, server.Configuration.Port).UsEmailSend(Mail);

        Assert.Equal(0, r.result);
        // Single means both addresses go on one message, not one send each.
        var received = Assert.Single(server.ReceivedEmail);
        Assert.Equal(new[] { "a@example.com", "b@example.com" }, received.ToAddresses.Select(a => a.Address));
        Assert.Equal(Mail.subject, received.Subject);
        Assert.Equal(Mail.info, received.MessageParts[0].BodyData);
    }

    [Fact]
    public void DisabledConfigSendsNothing()
    {
        var r = Tools(false, server.Configuration.Port).UsEmailSend(Mail);

        Assert.Equal(-1, r.result);
        Assert.NotEmpty(r.msg);
        Assert.Equal(0, server.ReceivedEmailCount);
    }

    [Fact]
    public void UnreachableServerReturnsTheException()
    {
        // Port 0 takes a free port from the OS; stopping the listener leaves that port closed, so
        // connecting fails.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();

        var r = Tools(true, port).UsEmailSend(Mail);

        Assert.Equal(-1, r.result);
        // The exception is returned in data instead of thrown, with its message copied into msg.
        var ex = Assert.IsType<SmtpException>(r.data);
        Assert.Equal(ex.Message, r.msg);
    }
}
