/*
 * Runs an HttpListener on a free loopback port for each test instance and checks HttpHelper.GetUrl
 * and WebDownload against it. A background thread accepts requests and queues each to the thread
 * pool, where Answer echoes the user agent and Cookie header. /set adds a cookie, /missing returns
 * 404 and /slow waits four seconds. Dispose closes the listener, which ends the accept loop.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ClientCommonDLL;
using Xunit;

public class HttpTests : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly string root;

    /// <summary>
    /// Port 0 makes the system pick an unused port, which is returned after the socket stops; a
    /// second call gives a port with nothing listening.
    /// </summary>
    static int FreePort()
    {
        var socket = new TcpListener(IPAddress.Loopback, 0);
        socket.Start();
        int port = ((IPEndPoint)socket.LocalEndpoint).Port;
        socket.Stop();
        return port;
    }

    public HttpTests()
    {
        root = "http://127.0.0.1:" + FreePort() + "/";
        listener.Prefixes.Add(root);
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext ctx;
            // GetContext throws once Dispose closes the listener, and returning ends the thread.
            try { ctx = listener.GetContext(); } catch { return; }
            ThreadPool.QueueUserWorkItem(_ => Answer(ctx));
        }
    }

    static void Answer(HttpListenerContext ctx)
    {
        string path = ctx.Request.Url.AbsolutePath;
        string body = "页面 ua=" + ctx.Request.UserAgent + " cookie=" + ctx.Request.Headers["Cookie"];
        if (path == "/set") ctx.Response.AddHeader("Set-Cookie", "sid=abc; Path=/");
        if (path == "/missing") { ctx.Response.StatusCode = 404; body = "no such page"; }
        if (path == "/slow") Thread.Sleep(4000);
        byte[] data = Encoding.UTF8.GetBytes(body);
        // Write errors are ignored because the client may have stopped waiting, as after the
        // one-second timeout on /slow.
        try { ctx.Response.OutputStream.Write(data, 0, data.Length); ctx.Response.Close(); } catch { }
    }

    public void Dispose()
    {
        listener.Close();
    }

    [Fact]
    public void GetUrlReturnsUtf8BodyAndKeepsCookiesPerThread()
    {
        // The cookie from /set is sent on the next call from the same thread, while a new thread
        // starts with none.
        Assert.Equal("页面 ua=velletix cookie=", HttpHelper.GetUrl(root + "set"));
        Assert.Equal("页面 ua=velletix cookie=sid=abc", HttpHelper.GetUrl(root + "page"));
        string other = null;
        var thread = new Thread(() => other = HttpHelper.GetUrl(root + "page"));
        thread.Start();
        thread.Join();
        Assert.Equal("页面 ua=velletix cookie=", other);
    }

    [Fact]
    public void GetUrlGivesErrorPagesAndFailuresAsText()
    {
        Assert.Equal("no such page", HttpHelper.GetUrl(root + "missing"));
        Assert.Contains("WebException", HttpHelper.GetUrl("http://127.0.0.1:" + FreePort() + "/"));
        var watch = Stopwatch.StartNew();
        // The elapsed range of 0.9 to 3 seconds shows the 1 acts as a timeout in seconds, well
        // under the four-second delay.
        Assert.Contains("Exception", HttpHelper.GetUrl(root + "slow", 1));
        Assert.InRange(watch.Elapsed.TotalSeconds, 0.9, 3);
    }

    [Fact]
    public void WebDownloadKeepsLatestSetCookie()
    {
        using (var client = new WebDownload())
        {
            client.DownloadString(root + "set");
            Assert.Equal("sid=abc; Path=/", client.Set_Cookie);
            Assert.Equal("abc", client.Cookies.GetCookies(new Uri(root))["sid"].Value);
            client.DownloadString(root + "page");
            // Set_Cookie holds only the latest response's header, so a response without one leaves
            // it null.
            Assert.Null(client.Set_Cookie);
        }
    }
}
