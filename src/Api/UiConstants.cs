/*
 * Holds shared constants: display strings looked up from StringTable by number, colours for status
 * messages, empty values, and two enums. WiFiStatus is the type of DeviceConfig.WiFiState.
 */
using System.Drawing;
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
static class UiConstants {
internal static byte DefaultLevel = 4;
internal static string FirstText = StringTable.cq(150);
internal static string SecondText = StringTable.cq(211);
internal static string ThirdText = StringTable.cq(220);
internal static string FourthText = StringTable.cq(231);
internal static string FifthText = StringTable.cq(274);
internal static string SixthText = StringTable.cq(285);
internal static string SeventhText = StringTable.cq(419);
internal static string EighthText = StringTable.cq(482);
internal static string NinthText = StringTable.cq(533);
/// <summary>
/// Static initializers run in textual order, so FourthText and FifthText must stay declared above
/// this line to be set when the concatenation runs.
/// </summary>
internal static string CombinedText = StringTable.cq(612) + FourthText + StringTable.cq(623) + FifthText;
internal static System.Drawing.Color OkColor = System.Drawing.Color.FromArgb(0, 144, 0);
internal static System.Drawing.Color InfoColor = System.Drawing.Color.FromArgb(45, 111, 176);
internal static System.Drawing.Color ErrorColor = System.Drawing.Color.FromArgb(192, 0, 0);
internal static System.Drawing.Color NeutralColor = System.Drawing.Color.FromArgb(72, 72, 72);
/// <summary>
/// A shared zero-length array; it is one instance for all users.
/// </summary>
internal static byte[] EmptyBytes = new byte[0];
internal static string EmptyText = "";
internal static string BlankText = "";

/// <summary>
/// Step0 to Step17 take the values 0 to 17. Aborted is set apart at 255, which still fits in a
/// byte.
/// </summary>
internal enum WiFiStatus
{
Step0, Step1, Step2, Step3, Step4, Step5, Step6, Step7, Step8, Step9, Step10, Step11, Step12, Step13, Step14, Step15, Step16, Step17,
Aborted = 255
}
/// <summary>
/// Members start at 1, so default(DeviceOption), which is 0, matches no named option.
/// </summary>
internal enum DeviceOption
{
Option1 = 1,
Option2 = 2,
Option3 = 3,
Option4 = 4,
}

}
}
