using System.Windows.Forms;
using DraveFen.SDK.DraveFenIO;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using System.Net.Http;
using System.Net.Mime;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using ManagedWifi;
using System.Dynamic;
namespace Api
{
static class Resources {
internal static string TagText = StringTable.cq(1681);
internal static byte[] TagBytes = new byte[] { 0x4C, 0x6F, 0x67, 0x54, 0x61, 0x67, 0x52, 0x65, 0x67, 0x46, 0x69, 0x6C, 0x65 };
/// <summary>
/// Ok is 0, so it is the default value of ResultCode. NotFound is the only negative code.
/// </summary>
public enum ResultCode { NotFound = -1, Ok = 0, Pending = 1, Busy = 2, Failed = 3, TimedOut = 4 }
/// <summary>
/// The program's log file, in the temporary folder.
/// </summary>
internal static string LogPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "DraveFen.WifiWizard.log");
/// <summary>
/// Appends one entry to the log file. A log that can't be written is skipped, so logging never
/// stops the wizard.
/// </summary>
internal static void WriteLog(string text) {
try { System.IO.File.AppendAllText(LogPath, text + System.Environment.NewLine); } catch (System.Exception) { }
}
}}
