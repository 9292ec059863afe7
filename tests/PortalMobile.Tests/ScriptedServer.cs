using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using PortalMobile.Parameters;

namespace PortalMobile.Tests
{
    /// <summary>A JSON:API server on loopback that answers from its table, by the unescaped route after its base, and
    /// records the raw URLs asked; a route not in the table gets 400, as Drupal answers a filter it rejects. Construction
    /// points EndPoints.LornetorDrupalUrl at it.</summary>
    sealed class ScriptedServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public readonly Dictionary<string, string> Routes = new Dictionary<string, string>();
        public readonly List<string> Asked = new List<string>();
        public readonly string Url = $"http://127.0.0.1:{FreePort()}/jsonapi/";

        public ScriptedServer()
        {
            listener.Prefixes.Add(Url);
            listener.Start();
            EndPoints.LornetorDrupalUrl = Url;
            Task.Run(Serve);
        }

        public static int FreePort()
        {
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            var port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            return port;
        }

        async Task Serve()
        {
            while (listener.IsListening)
            {
                var context = await listener.GetContextAsync();
                var route = context.Request.RawUrl.Substring("/jsonapi/".Length);
                // The client's one probe per process is no part of any rule tested here.
                if (!route.Contains("jsonapi_client_probe"))
                    Asked.Add(route);
                var found = Routes.TryGetValue(Uri.UnescapeDataString(route), out var body);
                context.Response.StatusCode = found ? 200 : 400;
                var bytes = Encoding.UTF8.GetBytes(found ? body : "{\"errors\":[{\"status\":\"400\"}]}");
                await context.Response.OutputStream.WriteAsync(bytes);
                context.Response.Close();
            }
        }

        public void Dispose() => listener.Close();
    }
}
