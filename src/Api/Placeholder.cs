/*
 * Declares an empty class in the Api namespace with no members, so it holds no state and runs no
 * code.
 */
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
namespace Api {
class Placeholder {} }
