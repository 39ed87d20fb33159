/*
 * Wraps a remote web API in static async calls that share one HttpClient and a set of static
 * session fields. Login posts the credentials, stores the returned AuthResponse in CurrentSession
 * and sets IsLoggedIn. Every other call reads CurrentSession.Token into a WPToken header, and all
 * but CheckFile also put SelectedTeam.ID into the query string, so a successful Login and a chosen
 * team must come first. Results come back either as integer codes, where -4, -1 or 1 mark failure
 * depending on the call, or through static fields such as Projects and IsAuthorized. When
 * IsLoggingEnabled is set, each call writes the request, response headers, status and reason to
 * Resources.WriteLog.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Api
{

    /// <summary>
    /// Holds no instance state: all session data lives in the static fields below, so every caller
    /// in the process sees the same login, team and project list.
    /// </summary>
    static class BackendService
    {
        #region Vars
        /// <summary>
        /// Set by Login only when the server answers 200 with a non-empty token, and null until
        /// then; every other call reads its Token before sending.
        /// </summary>
        internal static AuthResponse CurrentSession;
        /// <summary>
        /// Supplies the OwnerID or query value for most calls; nothing in this class assigns it, so
        /// callers set it after Login.
        /// </summary>
        internal static Team SelectedTeam;
        /// <summary>
        /// Set by Login to 24 hours after a successful login, in UTC: a login at 09:30 UTC gives an
        /// expiry of 09:30 UTC the next day. No call here checks it.
        /// </summary>
        internal static DateTime TokenExpiry;
        /// <summary>
        /// Written by Login only. It is emptied on a 200 response, set to "status = reason" on any
        /// other status, or set to an exception message when the call throws.
        /// </summary>
        internal static string LastError;
        internal static DateTime LastCheckTime;
        internal static bool IsLoggedIn;
        /// <summary>
        /// Login stores every response status here. On an exception it becomes
        /// HttpStatusCode.Unused when the error text contains ConnectFailure and 0 otherwise, so
        /// callers can tell a connection failure from other errors.
        /// </summary>
        internal static HttpStatusCode LastStatusCode;
        /// <summary>
        /// Filled by LoadProjects. It is null before the first load and is reset to null when the
        /// server answers with a non-success status.
        /// </summary>
        internal static List<Project> Projects;
        /// <summary>
        /// Changed only by FetchFlag on a success status; otherwise it keeps its previous value,
        /// which starts as false.
        /// </summary>
        internal static bool IsAuthorized;


        /// <summary>
        /// One client serves the whole process. The authenticated calls clear its default headers
        /// and add WPToken before each request, so the header stays on the client between calls and
        /// is replaced each time.
        /// </summary>
        private static HttpClient HTTPClient = new HttpClient();

        //verbose logging, sends http request and responses to verbose logging
        internal static bool IsLoggingEnabled;
        /// <summary>
        /// Endpoint paths such as Account/... are appended to this prefix directly, so it has to
        /// end with a slash to form a valid URL.
        /// </summary>
        internal static string BaseUrl;
        /// <summary>
        /// Separator placed between the parts of each verbose log entry and repeated at its end;
        /// this value and the ones below are used only as labels in those entries.
        /// </summary>
        private static string PacketSplitCharacter = StringTable.cq(1285);
        private static readonly string ApiAccessCharacters = StringTable.cq(17219);
        private static readonly string ReceiveHeadersCharacters = StringTable.cq(17238);
        private static readonly string HttpStatusCharacters = StringTable.cq(17257);
        private static readonly string ReasonCharacters = StringTable.cq(3127);

        /// <summary>
        /// Joins the method and the URI with a space, giving the verb followed by the full request
        /// URL, or returns null when the response carries no request message.
        /// </summary>
        private static string DescribeRequest(HttpRequestMessage request)
        {
            return request == null ? null : request.Method.ToString() + " " + request.RequestUri;
        }
        #endregion Vars


        #region Calls
        #region _Access
        /// <summary>
        /// Shape of the Login response body, deserialized by Json.NET; its Token becomes the
        /// WPToken header of later calls.
        /// </summary>
        public class AuthResponse
        {
            private string _Token;
            private IList<Team> _Teams;
            public AuthResponse() { }
            public string Token { get { return this._Token; } set { this._Token = value; } }
            public IList<Team> Teams { get { return this._Teams; } set { this._Teams = value; } }
        }

        /// <summary>
        /// Deserialization runs this constructor first, so the defaults of ID 0, an empty Name and
        /// UserAccountTypeID -1 stay in place for any field missing from the JSON.
        /// </summary>
        public class Team
        {
            private int _ID;
            private string _Name;
            private int _UserAccountTypeID;
            public Team()
            {
                this.ID = 0;
                this.Name = String.Empty;
                this.UserAccountTypeID = -1;
            }
            public int ID { get { return this._ID; } set { this._ID = value; } }
            public string Name { get { return this._Name; } set { this._Name = value; } }
            public int UserAccountTypeID { get { return this._UserAccountTypeID; } set { this._UserAccountTypeID = value; } }
        }

        /// <summary>
        /// Read from the device list and sent as the body of SaveProject. ID and TeamID start at -1
        /// and Name and Description at empty strings, so fields absent from the JSON keep these
        /// values.
        /// </summary>
        public class Project
        {
            private int _ID;
            private string _Name;
            private string _Description;
            private int _TeamID;

            public Project()
            {
                this.ID = -1;
                this.Name = String.Empty;
                this.Description = String.Empty;
                this.TeamID = -1;
            }
            public int ID { get { return this._ID; } set { this._ID = value; } }
            public string Name { get { return this._Name; } set { this._Name = value; } }
            public string Description { get { return this._Description; } set { this._Description = value; } }
            public int TeamID { get { return this._TeamID; } set { this._TeamID = value; } }
        }

        /// <summary>
        /// The nullable dates stay null when the server omits them or sends null; no call in this
        /// class uses this type.
        /// </summary>
        public class ReportFile
        {
            private int _ID;
            private DateTime? _Generated;
            private DateTime? _Uploaded;
            private string _FileName;
            private string _DisplayName;
            private int _FileType;
            public ReportFile()
            {

            }
            public int ID { get { return this._ID; } set { this._ID = value; } }
            public DateTime? Generated { get { return this._Generated; } set { this._Generated = value; } }
            public DateTime? Uploaded { get { return this._Uploaded; } set { this._Uploaded = value; } }
            public string FileName { get { return this._FileName; } set { this._FileName = value; } }
            public string DisplayName { get { return this._DisplayName; } set { this._DisplayName = value; } }
            public int FileType { get { return this._FileType; } set { this._FileType = value; } }           

        }

        /// <summary>
        /// Serialized as the JSON body of Login; properties that were never set are sent as null.
        /// </summary>
        public class LoginRequest
        {
            private string _Email;
            private string _Password;
            private string _UserName;
            private bool _RememberMe;
            private string _ID;

            public LoginRequest()
            {

            }
            public string Email { get { return this._Email; } set { this._Email = value; } }
            public string Password { get { return this._Password; } set { this._Password = value; } }
            public bool RememberMe { get { return this._RememberMe; } set { this._RememberMe = value; } }
            public string UserName { get { return this._UserName; } set { this._UserName = value; } }
            public string ID { get { return this._ID; } set { this._ID = value; } }
        }
        #endregion

        #region HelpGeneration

        /// <summary>
        /// Requests Help/DownloadFile for the selected team, with suffix as outFileName, and
        /// returns the integer in the body on a 2xx status. Any other status, or any exception such
        /// as a body that is not an integer, yields -4: a server reply of 5 returns 5, and a 404
        /// returns -4.
        /// </summary>
        public static async Task<int> FetchStatusCode(string suffix)
        {
            try
            {
                // Clearing first keeps a single WPToken value, because Add on a header name that
                // already exists appends a second value.
                HTTPClient.DefaultRequestHeaders.Clear();
                HTTPClient.DefaultRequestHeaders.Add("WPToken", CurrentSession.Token);
                HttpResponseMessage response = await HTTPClient.GetAsync(BaseUrl + "Help/DownloadFile?OwnerID=" + SelectedTeam.ID.ToString() + "&outFileName=" + suffix);

                // Each entry holds the timestamp, a separator, the labelled request, the headers,
                // the status and the reason, then trailing separators that space entries apart in
                // the log.
                if (IsLoggingEnabled)
                {
                    Resources.WriteLog(DateTime.Now.ToString() +  PacketSplitCharacter +
                                ApiAccessCharacters +
                                DescribeRequest(response.RequestMessage) + PacketSplitCharacter +
                                ReceiveHeadersCharacters +
                                response.Headers.ToString() + PacketSplitCharacter +
                                HttpStatusCharacters +
                                response.StatusCode.ToString() +
                                ReasonCharacters +
                                response.ReasonPhrase.ToString() + PacketSplitCharacter + PacketSplitCharacter + PacketSplitCharacter);
                }
                if (response.IsSuccessStatusCode)
                {
                    int res = await response.Content.ReadAsAsync<int>();
                    return res;
                }
                return -4;
            }
            catch (Exception ex)
            {
                Resources.WriteLog("Help File Failed : " + DateTime.Now.ToString() + ex.ToString());
                return -4;
            }
        }
        #endregion _Help File Calls

        #region User/Access Management
        /// <summary>
        /// Posts the credentials as JSON and returns true only when the status is exactly 200 and
        /// the body holds an AuthResponse with a non-empty token. Any other outcome returns false
        /// with IsLoggedIn still false, because it is cleared before the request.
        /// </summary>
        public static async Task<bool> Login(LoginRequest request)
        {
            IsLoggedIn = false;
            try
            {
                HttpResponseMessage response = await HTTPClient.PostAsJsonAsync(BaseUrl + "Account/MOJOLogin", request);

                // The body is read before the status check so that the same text can be
                // deserialized on success.
                string responseread = await response.Content.ReadAsStringAsync();
               
                LastStatusCode = response.StatusCode;

                if (IsLoggingEnabled)
                {
                    Resources.WriteLog(DateTime.Now.ToString() + PacketSplitCharacter +
                                ApiAccessCharacters +
                                DescribeRequest(response.RequestMessage) + PacketSplitCharacter +
                                ReceiveHeadersCharacters +
                                response.Headers.ToString() + PacketSplitCharacter +
                                HttpStatusCharacters +
                                response.StatusCode.ToString() +
                                ReasonCharacters +
                                response.ReasonPhrase.ToString() + PacketSplitCharacter +
                                PacketSplitCharacter + PacketSplitCharacter + PacketSplitCharacter);
                }
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    AuthResponse res = JsonConvert.DeserializeObject<AuthResponse>(responseread);
                    //update credentials

                    LastError = string.Empty;
                    // A JSON body of null makes res null and returns false; a null Token throws
                    // here and is handled by the catch below.
                    if (res != null && res.Token.Length > 0)
                    {//we have a token to use our API
                        CurrentSession = res;
                        TokenExpiry = DateTime.UtcNow + TimeSpan.FromHours(24);
                        IsLoggedIn = true;
                        return true;
                    }
                }
                else
                {
                    // For a 401 with the standard reason phrase this becomes "Unauthorized =
                    // Unauthorized".
                    LastError = response.StatusCode.ToString() + " = " + response.ReasonPhrase;
                }
                response = null;
                return false;
            }
            catch (Exception ex)
            {
                // Uses the inner exception's message when it exists and is non-empty, and the
                // outer message otherwise.
                if (ex.InnerException != null && ex.InnerException.Message.Length > 0) { LastError = ex.InnerException.Message; } else { LastError = ex.Message; }
                if (LastError != null && LastError.Contains("ConnectFailure")) { LastStatusCode = HttpStatusCode.Unused; } else {  LastStatusCode = 0; }
                Resources.WriteLog("Login Failed : " + DateTime.Now.ToString() + ex.ToString());                
                return false;
            }
        }
        #endregion User/Access Management

        #region HelpDocuments
        /// <summary>
        /// Requests Help/GetHelp with suffix as docID for the selected team and returns the integer
        /// body on a 2xx status, or -1 on any other status or on a caught exception. The first
        /// header reset sits outside the try, so a null CurrentSession throws to the caller here
        /// instead of being logged.
        /// </summary>
        public static async Task<int> FetchCount(string suffix)
        {
            HTTPClient.DefaultRequestHeaders.Clear();
            HTTPClient.DefaultRequestHeaders.Add("WPToken", CurrentSession.Token);
            try
            {
                HTTPClient.DefaultRequestHeaders.Clear();
                HTTPClient.DefaultRequestHeaders.Add("WPToken", CurrentSession.Token);
                HttpResponseMessage response = await HTTPClient.GetAsync(BaseUrl + "Help/GetHelp?OwnerID=" + SelectedTeam.ID.ToString() + "&docID=" + suffix);
                if (IsLoggingEnabled)
                {
                    Resources.WriteLog(DateTime.Now.ToString() +  PacketSplitCharacter +
                                ApiAccessCharacters +
                                DescribeRequest(response.RequestMessage) + PacketSplitCharacter +
                                ReceiveHeadersCharacters +
                                response.Headers.ToString() + PacketSplitCharacter +
                                HttpStatusCharacters +
                                response.StatusCode.ToString() +
                                ReasonCharacters +
                                response.ReasonPhrase.ToString() + PacketSplitCharacter +
                                PacketSplitCharacter + PacketSplitCharacter);
                }
                if (response.IsSuccessStatusCode)
                {
                    int res = await response.Content.ReadAsAsync<int>();
                    return res;
                }
                return -1;
            }
            catch (Exception ex)
            {
                Resources.WriteLog("HelpDoc Failed : " + DateTime.Now.ToString() + ex.ToString());
            }
            return -1;
        }

        #endregion HelpDocuments

        #region DeviceManagement
        /// <summary>
        /// Replaces the contents of Projects with the device list for the selected team. A 2xx with
        /// a non-null body clears and refills the existing list, a non-success status sets Projects
        /// to null, and an exception leaves it as it was, which may be the empty list created at
        /// the start.
        /// </summary>
        public static async Task LoadProjects()
        {
            try
            {
                // Creating the list here lets a later success refill it even after a failure has
                // set it to null.
                if (Projects == null) { Projects = new List<Project>(); }

                HTTPClient.DefaultRequestHeaders.Clear();
                HTTPClient.DefaultRequestHeaders.Add("WPToken", CurrentSession.Token);
                HttpResponseMessage response = await HTTPClient.GetAsync(BaseUrl + "Device/MOJODeviceList?OwnerID=" + SelectedTeam.ID.ToString() + "&Refresh=false");

                if (IsLoggingEnabled)
                {
                    Resources.WriteLog(DateTime.Now.ToString() + PacketSplitCharacter +
                                ApiAccessCharacters +
                                DescribeRequest(response.RequestMessage) + PacketSplitCharacter +
                                ReceiveHeadersCharacters +
                                response.Headers.ToString() + PacketSplitCharacter +
                                HttpStatusCharacters +
                                response.StatusCode.ToString() +
                                ReasonCharacters +
                                response.ReasonPhrase.ToString() + PacketSplitCharacter +
                                PacketSplitCharacter + PacketSplitCharacter);
                }
                if (response.IsSuccessStatusCode)
                {
                    var ress = await response.Content.ReadAsAsync<IEnumerable<Project>>();
                    if (ress != null)
                    {
                        // The list is cleared only once a non-null body has arrived, so a null
                        // payload keeps the previous projects.
                        Projects.Clear();
                        foreach (var ss in ress)
                        {
                            Project o = ss;
                            Projects.Add(o);
                        }

                    }

                }
                else { Projects = null; }
            }
            catch (Exception ex)
            {
                Resources.WriteLog("List Devices Failed : " + DateTime.Now.ToString() + ex.ToString());
            }
        }

        /// <summary>
        /// Asks the server for a boolean for the selected team and stores it in IsAuthorized;
        /// non-success statuses and exceptions leave the field unchanged.
        /// </summary>
        public static async Task FetchFlag()
        {
            try
            {
                HTTPClient.DefaultRequestHeaders.Clear();
                HTTPClient.DefaultRequestHeaders.Add("WPToken", CurrentSession.Token);
                HttpResponseMessage response = await HTTPClient.GetAsync(BaseUrl + StringTable.cq(17494) + SelectedTeam.ID.ToString() + "&Refresh=false");

                if (IsLoggingEnabled)
                {
                    Resources.WriteLog(DateTime.Now.ToString() + PacketSplitCharacter +
                                ApiAccessCharacters +
                                DescribeRequest(response.RequestMessage) + PacketSplitCharacter +
                                ReceiveHeadersCharacters +
                                response.Headers.ToString() + PacketSplitCharacter +
                                HttpStatusCharacters +
                                response.StatusCode.ToString() +
                                ReasonCharacters +
                                response.ReasonPhrase.ToString() + PacketSplitCharacter +
                                PacketSplitCharacter + PacketSplitCharacter);
                }
                if (response.IsSuccessStatusCode)
                {
                    IsAuthorized = await response.Content.ReadAsAsync<bool>();
                }
            }
            catch (Exception ex)
            {
                Resources.WriteLog(StringTable.cq(17558) + DateTime.Now.ToString() + ex.ToString());
            }
        }

        /// <summary>
        /// Posts project as JSON for the selected team and returns 0 only for status 200. Any other
        /// status, including other 2xx codes such as 201, returns 1, and so does an exception.
        /// </summary>
        public static async Task<int> SaveProject(Project project)
        {
            try
            {
                HTTPClient.DefaultRequestHeaders.Clear();
                HTTPClient.DefaultRequestHeaders.Add("WPToken", CurrentSession.Token);
                HttpResponseMessage response = await HTTPClient.PostAsJsonAsync(BaseUrl + StringTable.cq(17621) + SelectedTeam.ID.ToString() + "&Refresh=false", project);

                if (IsLoggingEnabled)
                {
                    Resources.WriteLog(DateTime.Now.ToString() + PacketSplitCharacter +
                                ApiAccessCharacters +
                                DescribeRequest(response.RequestMessage) + PacketSplitCharacter +
                                ReceiveHeadersCharacters +
                                response.Headers.ToString() + PacketSplitCharacter +
                                HttpStatusCharacters +
                                response.StatusCode.ToString() +
                                ReasonCharacters +
                                response.ReasonPhrase.ToString() + PacketSplitCharacter +
                                PacketSplitCharacter + PacketSplitCharacter);
                }
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                Resources.WriteLog(StringTable.cq(17558) + DateTime.Now.ToString() + ex.ToString());
            }
            return 1;
        }
        #endregion DeviceManagement

        #region Device Health and specific device settings
        /// <summary>
        /// Asks Device/ConnectionJSON about fileName for device fileId and returns 0 on a 2xx
        /// status and 1 on any other status or on an exception. Unlike the other authenticated
        /// calls, it does not read SelectedTeam.
        /// </summary>
        public static async Task<int> CheckFile(int fileId, string fileName)
        {
            try
            {      
                HTTPClient.DefaultRequestHeaders.Clear();
                HTTPClient.DefaultRequestHeaders.Add("WPToken", CurrentSession.Token);
                // fileName is percent-encoded, so "my file.json" is sent as "my%20file.json"; the
                // other calls append their arguments to the URL unencoded.
                HttpResponseMessage response = await HTTPClient.GetAsync(BaseUrl + "Device/ConnectionJSON?deviceID=" + fileId.ToString() + "&outFileName=" + Uri.EscapeDataString(fileName));

                if (IsLoggingEnabled)
                {
                    Resources.WriteLog(DateTime.Now.ToString() +  PacketSplitCharacter +
                                ApiAccessCharacters +
                                DescribeRequest(response.RequestMessage) + PacketSplitCharacter +
                                ReceiveHeadersCharacters +
                                response.Headers.ToString() + PacketSplitCharacter +
                                HttpStatusCharacters +
                                response.StatusCode.ToString() +
                                ReasonCharacters +
                                response.ReasonPhrase.ToString() + PacketSplitCharacter +
                                PacketSplitCharacter + PacketSplitCharacter);
                }
                if (response.IsSuccessStatusCode)
                {
                    return 0;
                }
                else { return 1; }//did not find file
            }

            catch (Exception ex)
            {
                Resources.WriteLog("Load Connection File Failed : " + DateTime.Now.ToString() + ex.ToString());

            }
            return 1;//error                   

        }
        #endregion Device and Health


    }
}
#endregion Calls
