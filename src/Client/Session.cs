/*
 * Keeps one signed-in session in static fields and talks to a remote HTTP service through a single
 * shared HttpClient. DALoginUsers posts the credentials. On a 200 reply with a non-empty token, it
 * stores the result in CurrentLogin and marks the session logged in. Every other call sends
 * CurrentLogin.Token, and most also put CurrentTeam.ID in the URL, so login and a team choice must
 * come first. Each of those calls resets the client's default headers, adds the token header,
 * sends the request, and optionally logs the exchange. It then turns the status and body into a
 * return code or a static field, and errors raised during the request are caught, logged and
 * mapped to fallback values.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;
namespace Client
{
    /// <summary>
    /// All state is static, so the whole process shares one session; a second login replaces
    /// CurrentLogin for every caller.
    /// </summary>
    internal static class Session
    {
        internal static LoginResult CurrentLogin;
        internal static Team CurrentTeam;
        /// <summary>
        /// Set only on a successful login, to 24 hours after that moment in UTC; nothing shown here
        /// compares against it.
        /// </summary>
        internal static DateTime TokenExpiry;
        /// <summary>
        /// Emptied when the login reply is 200, set to the status name, a separator and the reason
        /// phrase for any other status, and set to an exception message when the request throws.
        /// </summary>
        internal static string LastError;
        internal static DateTime LastSyncTime;
        internal static bool IsLoggedIn;
        /// <summary>
        /// Written only by DALoginUsers, from the reply status or a marker value chosen in its
        /// catch block.
        /// </summary>
        internal static System.Net.HttpStatusCode LastStatusCode;
        /// <summary>
        /// Filled by DAGetActiveTooltipRecords and set to null when that request gets a non-success
        /// status, so readers must allow for null.
        /// </summary>
        internal static List<Project> Projects;
        /// <summary>
        /// Changed only when DASetConfirmSync gets a success status with a readable body; otherwise
        /// it keeps its previous value.
        /// </summary>
        internal static bool HasAccess;
        /// <summary>
        /// Gates the per-response log entries only; exception entries are written whether or not
        /// this is set.
        /// </summary>
        internal static bool IsLoggingEnabled;
        /// <summary>
        /// Prefix of every request URL; resource strings, IDs and caller paths are joined to it by
        /// plain string concatenation without encoding.
        /// </summary>
        internal static string BaseUrl;
        /// <summary>
        /// One client instance serves every call, and its DefaultRequestHeaders carry over between
        /// requests, which is why each authenticated call clears them before adding the token.
        /// </summary>
        private static HttpClient HTTPClient = new HttpClient();
        /// <summary>
        /// Separator placed between fields of each log entry and repeated at its end: three times
        /// in most entries, four times after a login.
        /// </summary>
        private static string PacketSplitCharacter = ResourceStrings.cu(1285);
        /// <summary>
        /// Deserialized by JsonConvert from the login reply body; login counts as successful only
        /// if Token is non-empty.
        /// </summary>
        public class LoginResult {
            private string _Token;
            private IList<Team> _Teams;
            public LoginResult() { }
            public string Token {
                get {
                    return _Token;
                }
                set {
                    _Token = value;
                }
            }
            public IList<Team> Teams {
                get {
                    return _Teams;
                }
                set {
                    _Teams = value;
                }
            }
        }
        /// <summary>
        /// A new instance starts with ID 0, an empty Name and UserAccountTypeID -1; the ID of
        /// CurrentTeam is what goes into team URLs.
        /// </summary>
        public class Team {
            private int _ID;
            private string _Name;
            private int _UserAccountTypeID;
            public Team() {
                ID = 0;
                Name = string.Empty;
                UserAccountTypeID = -1;
            }
            public int ID {
                get {
                    return _ID;
                }
                set {
                    _ID = value;
                }
            }
            public string Name {
                get {
                    return _Name;
                }
                set {
                    _Name = value;
                }
            }
            public int UserAccountTypeID {
                get {
                    return _UserAccountTypeID;
                }
                set {
                    _UserAccountTypeID = value;
                }
            }
        }
        /// <summary>
        /// A new instance starts with ID and TeamID at -1 and empty strings. Lists of these are
        /// read by DAGetActiveTooltipRecords, and a single one is posted by
        /// DAUpdateUserToolTipGroup.
        /// </summary>
        public class Project {
            private int _ID;
            private string _Name;
            private string _Description;
            private int _TeamID;
            public Project() {
                ID = -1;
                Name = string.Empty;
                Description = string.Empty;
                TeamID = -1;
            }
            public int ID {
                get {
                    return _ID;
                }
                set {
                    _ID = value;
                }
            }
            public string Name {
                get {
                    return _Name;
                }
                set {
                    _Name = value;
                }
            }
            public string Description {
                get {
                    return _Description;
                }
                set {
                    _Description = value;
                }
            }
            public int TeamID {
                get {
                    return _TeamID;
                }
                set {
                    _TeamID = value;
                }
            }
        }
        /// <summary>
        /// Generated and Uploaded are nullable, so a missing time stays null instead of turning
        /// into DateTime.MinValue.
        /// </summary>
        public class UploadedFile
        {
            private int _ID;
            private DateTime? _Generated;
            private DateTime? _Uploaded;
            private string _FileName;
            private string _DisplayName;
            private int _FileType;
            public UploadedFile() { }
            public int ID {
                get {
                    return _ID;
                }
                set {
                    _ID = value;
                }
            }
            public DateTime? Generated {
                get {
                    return _Generated;
                }
                set {
                    _Generated = value;
                }
            }
            public DateTime? Uploaded {
                get {
                    return _Uploaded;
                }
                set {
                    _Uploaded = value;
                }
            }
            public string FileName {
                get {
                    return _FileName;
                }
                set {
                    _FileName = value;
                }
            }
            public string DisplayName {
                get {
                    return _DisplayName;
                }
                set {
                    _DisplayName = value;
                }
            }
            public int FileType {
                get {
                    return _FileType;
                }
                set {
                    _FileType = value;
                }
            }
        }
        /// <summary>
        /// Serialized as the JSON body of the login POST by PostAsJsonAsync, so property names here
        /// shape the request.
        /// </summary>
        public class LoginRequest
        {
            private string _Email;
            private string _Password;
            private bool _RememberMe;
            private string _UserName;
            private string _ID;
            public LoginRequest() { }
            public string Email {
                get {
                    return _Email;
                }
                set {
                    _Email = value;
                }
            }
            public string Password {
                get {
                    return _Password;
                }
                set {
                    _Password = value;
                }
            }
            public bool RememberMe {
                get {
                    return _RememberMe;
                }
                set {
                    _RememberMe = value;
                }
            }
            public string UserName {
                get {
                    return _UserName;
                }
                set {
                    _UserName = value;
                }
            }
            public string ID {
                get {
                    return _ID;
                }
                set {
                    _ID = value;
                }
            }
        }
        /// <summary>
        /// Returns the integer in the reply body on a success status. It returns -1 on any other
        /// status or on an error thrown inside the try.
        /// </summary>
        internal static async Task<int> DAUpdateLastBuildInstall(string path)
        {
            int returnWRID = -1;
            // These two lines run outside the try, so an exception here reaches the caller instead
            // of producing -1.
            HTTPClient.DefaultRequestHeaders.Clear();
            HTTPClient.DefaultRequestHeaders.Add(ResourceStrings.cu(15500), CurrentLogin.Token);
            try
            {
                HTTPClient.DefaultRequestHeaders.Clear();
                HTTPClient.DefaultRequestHeaders.Add(ResourceStrings.cu(15500), CurrentLogin.Token);
                // The path is appended raw after the team ID and a resource-string separator.
                HttpResponseMessage LastBuildResponse = await HTTPClient.GetAsync(BaseUrl + ResourceStrings.cu(15525) + CurrentTeam.ID + ResourceStrings.cu(15594) + path);
                // Each entry holds the time, the request message, the reply headers, and the
                // status with its reason phrase.
                if (IsLoggingEnabled)
                    Api.Resources.WriteLog(DateTime.Now + PacketSplitCharacter + ResourceStrings.cu(15629) + LastBuildResponse.RequestMessage + PacketSplitCharacter + ResourceStrings.cu(15648) + LastBuildResponse.Headers.ToString() + PacketSplitCharacter + ResourceStrings.cu(15667) + LastBuildResponse.StatusCode.ToString() + ResourceStrings.cu(3057) + LastBuildResponse.ReasonPhrase.ToString() + PacketSplitCharacter + PacketSplitCharacter + PacketSplitCharacter);
                if (LastBuildResponse.IsSuccessStatusCode)
                {
                    // ReadAsAsync uses the formatters from System.Net.Http.Formatting; a body that
                    // cannot be read as an int throws and ends in the catch, giving -1.
                    returnWRID = await LastBuildResponse.Content.ReadAsAsync<int>();
                }
                else
                {
                    returnWRID = -1;
                }
            }
            catch (Exception ex)
            {
                Api.Resources.WriteLog(ResourceStrings.cu(15688) + DateTime.Now + ex);
                return -1;
            }
            return returnWRID;
        }
        /// <summary>
        /// Takes the team ID as an argument instead of reading CurrentTeam. It returns 0 when the
        /// status is a success, without reading the body, and 1 for any other status or an
        /// exception.
        /// </summary>
        internal static async Task<int> DAGetWizardVersion(int teamId, string path)
        {
            try
            {
                HTTPClient.DefaultRequestHeaders.Clear();
                HTTPClient.DefaultRequestHeaders.Add(ResourceStrings.cu(15500), CurrentLogin.Token);
                HttpResponseMessage WizardResponse = await HTTPClient.GetAsync(BaseUrl + ResourceStrings.cu(15747) + teamId.ToString() + ResourceStrings.cu(15802) + path);
                if (IsLoggingEnabled)
                    Api.Resources.WriteLog(DateTime.Now + PacketSplitCharacter + ResourceStrings.cu(15629) + WizardResponse.RequestMessage + PacketSplitCharacter + ResourceStrings.cu(15648) + WizardResponse.Headers.ToString() + PacketSplitCharacter + ResourceStrings.cu(15667) + WizardResponse.StatusCode.ToString() + ResourceStrings.cu(3057) + WizardResponse.ReasonPhrase.ToString() + PacketSplitCharacter + PacketSplitCharacter + PacketSplitCharacter);
                if (WizardResponse.IsSuccessStatusCode)
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                Api.Resources.WriteLog(ResourceStrings.cu(15827) + DateTime.Now + ex);
            }
            return 1;
        }
        /// <summary>
        /// Asks the service for a boolean and stores it in HasAccess. A failed status or exception
        /// leaves HasAccess unchanged, so callers see the last known value.
        /// </summary>
        internal static async Task DASetConfirmSync()
        {
            try
            {
                HTTPClient.DefaultRequestHeaders.Clear();
                HTTPClient.DefaultRequestHeaders.Add(ResourceStrings.cu(15500), CurrentLogin.Token);
                HttpResponseMessage LogoutResponse = await HTTPClient.GetAsync(BaseUrl + ResourceStrings.cu(15904) + CurrentTeam.ID.ToString() + ResourceStrings.cu(15965));
                if (IsLoggingEnabled)
                    Api.Resources.WriteLog(DateTime.Now + PacketSplitCharacter + ResourceStrings.cu(15629) + LogoutResponse.RequestMessage + PacketSplitCharacter + ResourceStrings.cu(15648) + LogoutResponse.Headers.ToString() + PacketSplitCharacter + ResourceStrings.cu(15667) + LogoutResponse.StatusCode.ToString() + ResourceStrings.cu(3057) + LogoutResponse.ReasonPhrase.ToString() + PacketSplitCharacter + PacketSplitCharacter + PacketSplitCharacter);
                if (LogoutResponse.IsSuccessStatusCode)
                {
                    HasAccess = await LogoutResponse.Content.ReadAsAsync<bool>();
                }
            }
            catch (Exception ex)
            {
                Api.Resources.WriteLog(ResourceStrings.cu(15968) + DateTime.Now + ex);
            }
        }
        /// <summary>
        /// Sends a GET with the team ID and path in the URL; no file content travels in the
        /// request. It returns the server's integer on a success status, or -4 otherwise.
        /// </summary>
        internal static async Task<int> DAUploadHTMLFile(string path)
        {
            try
            {
                HTTPClient.DefaultRequestHeaders.Clear();
                HTTPClient.DefaultRequestHeaders.Add(ResourceStrings.cu(15500), CurrentLogin.Token);
                HttpResponseMessage uploadResponse = await HTTPClient.GetAsync(BaseUrl + ResourceStrings.cu(16354) + CurrentTeam.ID + ResourceStrings.cu(15802) + path);
                if (IsLoggingEnabled)
                    Api.Resources.WriteLog(DateTime.Now + PacketSplitCharacter + ResourceStrings.cu(15629) + uploadResponse.RequestMessage + PacketSplitCharacter + ResourceStrings.cu(15648) + uploadResponse.Headers.ToString() + PacketSplitCharacter + ResourceStrings.cu(15667) + uploadResponse.StatusCode.ToString() + ResourceStrings.cu(3057) + uploadResponse.ReasonPhrase.ToString() + PacketSplitCharacter + PacketSplitCharacter + PacketSplitCharacter);
                if (uploadResponse.IsSuccessStatusCode)
                {
                    return await uploadResponse.Content.ReadAsAsync<int>();
                }
            } 
            catch (Exception ex)
            {
                Api.Resources.WriteLog(ResourceStrings.cu(16429) + DateTime.Now + ex);
            }
            return -4;
        }
        /// <summary>
        /// Returns true only when the reply is exactly 200 and carries a non-empty token. This call
        /// leaves the client's default headers as they are and sends the request object as JSON.
        /// </summary>
        internal static async Task<bool> DALoginUsers(LoginRequest request)
        {
            // Cleared first so that every path that does not reach the success branch leaves the
            // session logged out.
            IsLoggedIn = false;
            try
            {
                HttpResponseMessage response = await HTTPClient.PostAsJsonAsync(BaseUrl + ResourceStrings.cu(16200), request); //login
                // The body is read before the status is checked, and the status is recorded for
                // every reply, including failures.
                string result = await response.Content.ReadAsStringAsync();
                LastStatusCode = response.StatusCode;
                if (IsLoggingEnabled)
                    Api.Resources.WriteLog(DateTime.Now + PacketSplitCharacter + ResourceStrings.cu(15629) + response.RequestMessage + PacketSplitCharacter + ResourceStrings.cu(15648) + response.Headers.ToString() + PacketSplitCharacter + ResourceStrings.cu(15667) + response.StatusCode.ToString() + ResourceStrings.cu(3057) + response.ReasonPhrase.ToString() + PacketSplitCharacter + PacketSplitCharacter + PacketSplitCharacter + PacketSplitCharacter);
                // Only 200 counts; another 2xx such as 204 falls to the else branch and fills
                // LastError.
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    LoginResult loginResult = JsonConvert.DeserializeObject<LoginResult>(result);
                    LastError = string.Empty;
                    // A body of null deserializes to null and skips this block, so the method
                    // returns false with LastError empty.
                    if (loginResult != null && loginResult.Token.Length > 0)
                    {
                        CurrentLogin = loginResult;
                        // Worked example: a login at 10:00 UTC gives an expiry of 10:00 UTC the
                        // next day.
                        TokenExpiry = DateTime.UtcNow + TimeSpan.FromHours(24);
                        IsLoggedIn = true;
                        return IsLoggedIn;
                    }
                }
                else
                {
                    // Example: a 401 reply gives "Unauthorized", then a separator, then the reason
                    // phrase.
                    LastError = response.StatusCode.ToString() + ResourceStrings.cu(16231) + response.ReasonPhrase;
                }
                response = null;
            }
            catch (Exception ex)
            {
                // The inner exception's message is kept where there is one, else the exception's
                // own.
                if (ex.InnerException != null && ex.InnerException.Message.Length > 0)
                    LastError = ex.InnerException.Message;
                else
                    LastError = ex.Message;
                // A message containing the given resource string gets the marker status Unused.
                // Any other message gets 0, which matches no named HttpStatusCode, so callers can
                // tell the two cases apart.
                if (LastError != null && LastError.Contains(ResourceStrings.cu(16238)))
                    LastStatusCode = System.Net.HttpStatusCode.Unused;
                else
                    LastStatusCode = 0;
                // Written even when IsLoggingEnabled is off.
                Api.Resources.WriteLog(ResourceStrings.cu(16315) + DateTime.Now + ex);
            }
            return false;
        }
        /// <summary>
        /// Refreshes Projects for the current team. On success with a body, the existing list is
        /// emptied and refilled in place, so any reference already held to it sees the new
        /// contents.
        /// </summary>
        internal static async Task DAGetActiveTooltipRecords()
        {
            try
            {
                // Creating the list before the request means an exception still leaves Projects
                // non-null, though possibly empty.
                if (Projects == null)
                    Projects = new List<Project>();
                HTTPClient.DefaultRequestHeaders.Clear();
                HTTPClient.DefaultRequestHeaders.Add(ResourceStrings.cu(15500), CurrentLogin.Token);
                HttpResponseMessage tooltipsResponse = await HTTPClient.GetAsync(BaseUrl + ResourceStrings.cu(16090) + CurrentTeam.ID.ToString() + ResourceStrings.cu(15965));
                if (IsLoggingEnabled)
                    Api.Resources.WriteLog(DateTime.Now + PacketSplitCharacter + ResourceStrings.cu(15629) + tooltipsResponse.RequestMessage + PacketSplitCharacter + ResourceStrings.cu(15648) + tooltipsResponse.Headers.ToString() + PacketSplitCharacter + ResourceStrings.cu(15667) + tooltipsResponse.StatusCode.ToString() + ResourceStrings.cu(3057) + tooltipsResponse.ReasonPhrase.ToString() + PacketSplitCharacter + PacketSplitCharacter + PacketSplitCharacter);
                if (tooltipsResponse.IsSuccessStatusCode)
                {
                    IEnumerable<Project> projects = await tooltipsResponse.Content.ReadAsAsync<IEnumerable<Project>>();
                    // A null body leaves the earlier contents untouched instead of clearing them.
                    if (projects != null)
                    {
                        Projects.Clear();
                        foreach (Project tooltip in projects)
                        {
                            Projects.Add(tooltip);
                        }
                    }
                }
                else
                {
                    // A failed status replaces the list with null, unlike an exception, which
                    // keeps it.
                    Projects = null;
                }
            }
            catch (Exception ex)
            {
                Api.Resources.WriteLog(ResourceStrings.cu(16147) + DateTime.Now + ex);
            }
        }
        /// <summary>
        /// Posts the project as JSON for the current team. It returns 0 only for an exact 200
        /// reply, and 1 for any other status, including other 2xx codes, or for an exception.
        /// </summary>
        internal static async Task<int> DAUpdateUserToolTipGroup(Project project)
        {
            try
            {
                HTTPClient.DefaultRequestHeaders.Clear();
                HTTPClient.DefaultRequestHeaders.Add(ResourceStrings.cu(15500), CurrentLogin.Token);
                HttpResponseMessage tooltipUpdateResponse = await HTTPClient.PostAsJsonAsync(BaseUrl + ResourceStrings.cu(16031) + CurrentTeam.ID.ToString() + ResourceStrings.cu(15965), project);
                if (IsLoggingEnabled)
                    Api.Resources.WriteLog(DateTime.Now + PacketSplitCharacter + ResourceStrings.cu(15629) + tooltipUpdateResponse.RequestMessage + PacketSplitCharacter + ResourceStrings.cu(15648) + tooltipUpdateResponse.Headers.ToString() + PacketSplitCharacter + ResourceStrings.cu(15667) + tooltipUpdateResponse.StatusCode.ToString() + ResourceStrings.cu(3057) + tooltipUpdateResponse.ReasonPhrase.ToString() + PacketSplitCharacter + PacketSplitCharacter + PacketSplitCharacter);
                if (tooltipUpdateResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return 0;
                }
            }
            catch(Exception ex)
            {
                Api.Resources.WriteLog(ResourceStrings.cu(15968) + DateTime.Now + ex);
            }
            return 1;
        }
    }
}
