// Stand-in for the cloud sign-in service that the wizard logs in to. It answers the login POST
// from a local users file; it has no other endpoints.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SignInService
{
    /// <summary>
    /// A team as the wizard reads it from the login reply.
    /// </summary>
    public class Team
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int UserAccountTypeID { get; set; }
    }

    /// <summary>
    /// One entry of users.json.
    /// </summary>
    public class User
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public List<Team> Teams { get; set; }
    }

    /// <summary>
    /// Listens on a prefix (first argument, default http://localhost:52909/) and answers any POST
    /// whose body is a LoginRequest: 200 with a new token and the user's teams, 401 for unknown
    /// credentials, 400 for a body that is not JSON, 405 for any other method. Runs until killed.
    /// </summary>
    internal static class Program
    {
        private static List<User> users;

        private static int Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://localhost:52909/";
            string usersFile = args.Length > 1 ? args[1]
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users.json");
            users = JsonConvert.DeserializeObject<List<User>>(File.ReadAllText(usersFile)) ?? new List<User>();

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Listening on " + prefix + " with " + users.Count + " users from " + usersFile);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    int status = Answer(context);
                    Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " + status);
                }
                catch (Exception ex)
                {
                    // A client that hung up must not stop the service.
                    Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " failed: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Writes the reply and closes it; returns the status code sent.
        /// </summary>
        private static int Answer(HttpListenerContext context)
        {
            string body;
            HttpListenerResponse response = context.Response;
            response.StatusCode = Handle(context.Request, out body);
            byte[] bytes = Encoding.UTF8.GetBytes(body ?? string.Empty);
            if (body != null)
            {
                response.ContentType = "application/json; charset=utf-8";
            }
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
            return response.StatusCode;
        }

        private static int Handle(HttpListenerRequest request, out string body)
        {
            body = null;
            if (request.HttpMethod != "POST")
            {
                return 405;
            }
            string email, password;
            try
            {
                using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    JObject login = JObject.Parse(reader.ReadToEnd());
                    email = (string)login["Email"];
                    password = (string)login["Password"];
                }
            }
            catch (Exception)
            {
                // Not JSON, not an object, or Email/Password that are not plain values.
                return 400;
            }
            foreach (User user in users)
            {
                if (email != null && string.Equals(user.Email, email, StringComparison.OrdinalIgnoreCase)
                    && user.Password == password)
                {
                    body = JsonConvert.SerializeObject(new
                    {
                        Token = Guid.NewGuid().ToString("N"),
                        Teams = user.Teams ?? new List<Team>()
                    });
                    return 200;
                }
            }
            return 401;
        }
    }
}
