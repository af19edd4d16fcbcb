/*
 * Starts a pyftpdlib server as a child process for each test, serving a small root folder built in
 * the working folder on a free loopback port. The test then drives NORRIDEX_Class.FTP through a
 * listing, a download, an upload, a step into a subfolder and back and forward through its
 * history, and three failing requests. Dispose kills the server before the base class removes the
 * working folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

/// <summary>
/// FTP against Debian's pyftpdlib serving this test's folder on 127.0.0.1.
/// </summary>
public class FtpTests : TestBase
{
    readonly Process server;
    readonly string url;

    public FtpTests()
    {
        Directory.CreateDirectory("root/sub");
        File.WriteAllText("root/hello.txt", "hello ftp");
        File.WriteAllText("root/two words.txt", "x");

        // Port 0 asks the system for any free port; the listener is stopped again so the server
        // can bind that same port number.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        // -w lets clients write, which the upload step needs to create root/up.txt, and -d root
        // serves the folder made just above.
        server = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d root") { UseShellExecute = false, RedirectStandardError = true });
        // Reading standard error asynchronously with an empty handler keeps draining the server's
        // log, so the redirected pipe does not fill up and stall the server.
        server.ErrorDataReceived += (sender, e) => { };
        server.BeginErrorReadLine();
        url = "ftp://127.0.0.1:" + port + "/";
        // Retries a TCP connect every 100 ms for up to 10 s, so the first Browse does not run
        // before the server is listening.
        SpinWait.SpinUntil(() =>
        {
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { Thread.Sleep(100); return false; }
        }, 10000);
    }

    public override void Dispose()
    {
        // Killing and waiting for exit ends the server before base.Dispose deletes the folder it
        // serves.
        server.Kill();
        server.WaitForExit();
        base.Dispose();
    }

    [Fact]
    public void BrowseListsDownloadsUploadsAndGoesBackAndForth()
    {
        NORRIDEX_Class.FTP ftp = new NORRIDEX_Class.FTP();

        Assert.True(ftp.Browse(url, true));
        NORRIDEX_Class.FTP.stDIRECTORYINFO[] entries = ftp.GetCurrentBrowseInfoesForArray();
        // Names are sorted ordinally so the check does not depend on the order the server lists
        // entries in.
        Assert.Equal(new[] { "hello.txt", "sub", "two words.txt" }, entries.Select(entry => entry.name).OrderBy(name => name, StringComparer.Ordinal));
        NORRIDEX_Class.FTP.stDIRECTORYINFO hello = entries.Single(entry => entry.name == "hello.txt");
        Assert.True(hello.bFile);
        Assert.Equal("ファイル", hello.attributeString);
        // "hello ftp" is nine bytes long.
        Assert.Equal(9L, hello.fileSize);
        DateTime written = File.GetLastWriteTimeUtc("root/hello.txt");
        // The expected time keeps only whole minutes, so the listed date is compared with the
        // file's UTC write time to the minute.
        Assert.Equal(new DateTime(written.Year, written.Month, written.Day, written.Hour, written.Minute, 0), hello.dateTime);
        Assert.False(entries.Single(entry => entry.name == "sub").bFile);

        Assert.True(ftp.Download(url + "hello.txt", "down.txt"));
        Assert.Equal("hello ftp", File.ReadAllText("down.txt"));
        // Success is confirmed on the server side by the new file appearing under root.
        Assert.True(ftp.Upload(url + "up.txt", "anonymous", "guest"));
        Assert.True(File.Exists("root/up.txt"));

        // After this step, history holds the root as the past URL; Redirect goes back and swaps
        // current and past, Go goes forward again, and each returns false when there is no further
        // step.
        Assert.True(ftp.Browse(url + "sub/", true));
        Assert.Equal(url + "sub/", ftp.GetCurrentAccessURL());
        Assert.Equal(url, ftp.GetPastAccessURL());
        Assert.Empty(ftp.GetCurrentBrowseInfoesForList());
        Assert.True(ftp.Redirect());
        Assert.Equal(url, ftp.GetCurrentAccessURL());
        Assert.Equal(url + "sub/", ftp.GetPastAccessURL());
        Assert.False(ftp.Redirect());
        Assert.True(ftp.Go());
        Assert.Equal(url + "sub/", ftp.GetCurrentAccessURL());
        Assert.False(ftp.Go());

        // A missing folder, a missing file and a non-ftp scheme each come back as false instead of
        // an exception.
        Assert.False(ftp.Browse(url + "missing/", true));
        Assert.False(ftp.Download(url + "missing.txt", "none.txt"));
        Assert.False(ftp.Browse("http://127.0.0.1/", true));
    }
}
