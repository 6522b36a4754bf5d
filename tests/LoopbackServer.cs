/*
 * A background thread loops on GetContext until Dispose closes the listener, which makes
 * GetContext throw and ends the thread. A handler exception becomes a 500 reply carrying its
 * message, so a failed assertion inside a handler reaches the client call.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Norrovia.Ecommerce.Integration.Tests
{
    /// <summary>
    /// An HttpListener on 127.0.0.1 and a free port that answers each request with the text that
    /// the test's handler computes from it.
    /// </summary>
    sealed class LoopbackServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public string Url { get; }

        public LoopbackServer(Func<HttpListenerRequest, string, string> handler)
        {
            // Binding to port 0 makes the operating system pick a free port, which is read back
            // and then released for the HttpListener prefix.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();

            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); } catch (Exception) { return; }
                    string answer;
                    using (var reader = new StreamReader(context.Request.InputStream))
                    {
                        // The body is read in full before the handler runs, so handlers receive it
                        // as one string, such as the SOAP envelope that PerfionClientTests parses.
                        try { answer = handler(context.Request, reader.ReadToEnd()); }
                        catch (Exception ex) { answer = ex.Message; context.Response.StatusCode = 500; }
                    }
                    var bytes = Encoding.UTF8.GetBytes(answer);
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    // Close sends the response and ends the request, which lets the client call
                    // return; requests are served one at a time, in order.
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() => listener.Close();
    }
}
