/*
 * Serves a fresh temporary folder over HTTP on a loopback port, so tests can publish files with
 * Put and count how often they are fetched. The constructor creates the folder and starts the
 * listener. It also starts one background thread that runs Serve until Dispose closes the
 * listener.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// A small HTTP server on 127.0.0.1 that serves the files of a folder; a missing file is a 404.
    /// </summary>
    public class LocalServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public readonly string Folder;
        public readonly string Root;
        /// <summary>
        /// Counts every request, whether the file is found or not. It is incremented with
        /// Interlocked because the serving thread writes it while tests read it.
        /// </summary>
        public int Requests;

        public LocalServer()
        {
            Folder = Path.Combine(Path.GetTempPath(), "served-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // Binding port 0 lets the OS choose a free port. The probe is stopped at once so the
            // HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Root = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Root);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Put(string name, byte[] data)
        {
            File.WriteAllBytes(Path.Combine(Folder, name), data);
        }

        public void Put(string name, string text)
        {
            File.WriteAllText(Path.Combine(Folder, name), text);
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext throws once Dispose closes the listener, and returning here ends the
                // serving thread.
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                Interlocked.Increment(ref Requests);
                // Outer slashes are trimmed and doubled ones collapsed, so a request for
                // /keeperupdater//manifest.txt reads keeperupdater/manifest.txt inside Folder.
                string file = Path.Combine(Folder, context.Request.Url.AbsolutePath.Trim('/').Replace("//", "/"));
                if (File.Exists(file))
                {
                    byte[] data = File.ReadAllBytes(file);
                    context.Response.ContentLength64 = data.Length;
                    context.Response.OutputStream.Write(data, 0, data.Length);
                }
                else
                    context.Response.StatusCode = 404;
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
