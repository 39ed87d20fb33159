using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Client;
using Xunit;

namespace DraveFen.WifiWizard.Tests
{
    /// <summary>
    /// The sign-in request against a server that is not there and one that answers with an empty
    /// token; SignInTests take it through a token and a refusal from the sign-in stand-in.
    /// </summary>
    public class SessionTests : IDisposable
    {
        private readonly string baseUrl = Session.BaseUrl;
        private readonly Session.LoginResult login = Session.CurrentLogin;

        public void Dispose()
        {
            Session.BaseUrl = baseUrl;
            Session.CurrentLogin = login;
        }

        /// <summary>
        /// Signs in on a pool thread and waits for it, so the test (and the ones after it) stay on
        /// the thread that owns the windows of the other tests.
        /// </summary>
        private static bool SignIn(string url, string email, string password)
        {
            Session.BaseUrl = url;
            return Task.Run(() => Session.DALoginUsers(new Session.LoginRequest { Email = email, Password = password })).Result;
        }

        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void No_server_gives_false_and_status_0()
        {
            Session.LastStatusCode = HttpStatusCode.OK;

            Assert.False(SignIn("http://localhost:" + FreePort() + "/", "solo@example.com", "solopass"));

            Assert.Equal((HttpStatusCode)0, Session.LastStatusCode);
        }

        [Fact]
        public void An_empty_token_is_no_sign_in_and_no_error()
        {
            string url = "http://localhost:" + FreePort() + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            Task answer = Task.Run(() =>
            {
                HttpListenerResponse response = listener.GetContext().Response;
                byte[] body = Encoding.UTF8.GetBytes("{\"Token\":\"\",\"Teams\":[]}");
                response.OutputStream.Write(body, 0, body.Length);
                response.Close();
            });
            Session.LastError = "earlier error";
            try
            {
                Assert.False(SignIn(url, "solo@example.com", "solopass"));
                Assert.True(answer.Wait(10000));
            }
            finally
            {
                listener.Close();
            }

            Assert.Equal(string.Empty, Session.LastError);
        }
    }
}
