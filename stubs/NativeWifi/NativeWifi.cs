// Stand-in for the Windows WLAN API wrapper (namespace NativeWifi: WlanClient, Wlan) that the
// wizard uses to list saved Wi-Fi profiles. It reads profile XML files from a folder instead of
// calling wlanapi.dll.
using System;
using System.IO;
using System.Xml;

namespace NativeWifi
{
    /// <summary>
    /// Holds the WLAN types the wizard refers to.
    /// </summary>
    public class Wlan
    {
        /// <summary>
        /// Authentication algorithm of a wireless network.
        /// </summary>
        public enum Dot11AuthAlgorithm : uint
        {
            IEEE80211_Open = 1,
            IEEE80211_SharedKey = 2,
            WPA = 3,
            WPA_PSK = 4,
            WPA_None = 5,
            RSNA = 6,
            RSNA_PSK = 7
        }

        /// <summary>
        /// One saved profile, known by its name.
        /// </summary>
        public struct WlanProfileInfo
        {
            public string profileName;
        }
    }

    /// <summary>
    /// Entry point to the saved profiles. The profiles are the *.xml files (Windows WLAN profile
    /// format, as written by "netsh wlan export profile key=clear") in the folder named by the
    /// environment variable DRAVEFEN_WIFI_PROFILES. When that variable is unset or the folder
    /// does not exist there is no interface, and so no profiles.
    /// </summary>
    public class WlanClient
    {
        /// <summary>
        /// Name of the environment variable that holds the profile folder.
        /// </summary>
        private const string FolderVariable = "DRAVEFEN_WIFI_PROFILES";

        /// <summary>
        /// One interface when the profile folder exists, none otherwise.
        /// </summary>
        public WlanInterface[] Interfaces;

        /// <summary>
        /// Looks up the profile folder once; later changes to the variable need a new client.
        /// </summary>
        public WlanClient()
        {
            string folder = Environment.GetEnvironmentVariable(FolderVariable);
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
            {
                Interfaces = new WlanInterface[] { new WlanInterface(folder) };
            }
            else
            {
                Interfaces = new WlanInterface[0];
            }
        }

        /// <summary>
        /// A wireless adapter whose saved profiles are the XML files of one folder.
        /// </summary>
        public class WlanInterface
        {
            private const string ProfileNamespace = "http://www.microsoft.com/networking/WLAN/profile/v1";
            private readonly string folder;

            internal WlanInterface(string folder)
            {
                this.folder = folder;
            }

            /// <summary>
            /// Returns one entry per *.xml file, sorted by file name (ordinal). The profile name
            /// is the file's WLANProfile/name element.
            /// </summary>
            public Wlan.WlanProfileInfo[] GetProfiles()
            {
                string[] files = ProfileFiles();
                Wlan.WlanProfileInfo[] profiles = new Wlan.WlanProfileInfo[files.Length];
                for (int i = 0; i < files.Length; i++)
                {
                    profiles[i].profileName = ReadName(files[i]);
                }
                return profiles;
            }

            /// <summary>
            /// Returns the XML text of the profile with this name, key in clear. Throws
            /// ArgumentException when no file holds that name.
            /// </summary>
            public string GetProfileXml(string profileName)
            {
                foreach (string file in ProfileFiles())
                {
                    if (ReadName(file) == profileName)
                    {
                        return File.ReadAllText(file);
                    }
                }
                throw new ArgumentException("No saved profile named " + profileName, "profileName");
            }

            private string[] ProfileFiles()
            {
                if (!Directory.Exists(folder))
                {
                    return new string[0];
                }
                string[] files = Directory.GetFiles(folder, "*.xml");
                Array.Sort(files, (a, b) => string.CompareOrdinal(Path.GetFileName(a), Path.GetFileName(b)));
                return files;
            }

            private static string ReadName(string file)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
                ns.AddNamespace("p", ProfileNamespace);
                XmlNode name = doc.SelectSingleNode("/p:WLANProfile/p:name", ns);
                return name == null ? string.Empty : name.InnerText;
            }
        }
    }
}

// Empty on purpose: it only lets the wizard's "using ManagedWifi;" lines compile. That works when
// this file is compiled together with the wizard; an empty namespace is not kept in a separate DLL.
namespace ManagedWifi
{
}
