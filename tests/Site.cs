/*
 * Launches the start script with the folder and port as arguments, then blocks until the root page
 * returns a success status. If the process exits or twenty minutes pass, it throws with the
 * collected output and error lines. Tests use Client and read skin files under Folder; Dispose
 * kills the process tree and deletes the folder.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Galbenex.Unique.Tests;

// Starts the host with the project's start script on a free loopback port and a new site folder.
public sealed class Site : IDisposable
{
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "unique-site-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// With cookie handling off, a request carries only the Cookie header a test adds itself, so a
    /// sign-in never carries over into later requests.
    /// </summary>
    public readonly HttpClient Client = new(new HttpClientHandler { UseCookies = false });
    private readonly Process host;

    public Site()
    {
        var root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "stubs/host/start")))
            root = Path.GetDirectoryName(root)!;
        // Port 0 lets the system pick a free port; the listener is stopped again so the host can
        // bind it.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        Client.BaseAddress = new Uri($"http://127.0.0.1:{port}/");

        var log = new StringBuilder();
        var start = new ProcessStartInfo(Path.Combine(root, "stubs/host/start"), [Folder, port.ToString()])
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        host = Process.Start(start)!;
        // Output and error events arrive on separate threads, hence the lock on the shared
        // builder.
        host.OutputDataReceived += (_, e) => { lock (log) log.AppendLine(e.Data); };
        host.ErrorDataReceived += (_, e) => { lock (log) log.AppendLine(e.Data); };
        host.BeginOutputReadLine();
        host.BeginErrorReadLine();

        // The first start on a new machine installs Mono and nginx, and the first page compiles the skin.
        var deadline = DateTime.UtcNow.AddMinutes(20);
        while (true)
        {
            if (host.HasExited || DateTime.UtcNow > deadline)
                throw new Exception("The host did not start:\n" + log);
            try
            {
                // A refused connection surfaces through Result as an AggregateException, so it
                // counts as not ready yet, like a failing status.
                if (Client.GetAsync("").Result.IsSuccessStatusCode)
                    return;
            }
            catch (AggregateException)
            {
            }
            Thread.Sleep(1000);
        }
    }

    public string SkinFile(string name) => File.ReadAllText(Path.Combine(Folder, "Portals/_default/Skins/Unique", name));

    public void Dispose()
    {
        // Stops the child processes too, before the folder is deleted.
        host.Kill(entireProcessTree: true);
        host.WaitForExit();
        Directory.Delete(Folder, recursive: true);
    }
}
