using Client;

namespace DraveFen.WifiWizard
{
    /// <summary>
    /// One attached device as the wizard sees it: its settings layout and memory (DeviceConfig)
    /// with the network password it holds.
    /// </summary>
    internal class TypeDescriptor : Api.DeviceConfig
    {
        /// <summary>
        /// The result shown when a device could not be read or configured.
        /// </summary>
        internal static AppLinks.NetworkEntry FailCode = AppLinks.NetworkEntry.Failed;

        internal TypeDescriptor(int memorySize, bool isInterface) : base(memorySize, isInterface)
        {
            NetworkPassword = "";
        }

        /// <summary>
        /// The server password held in the device's PASSWORD range.
        /// </summary>
        internal string NetworkPassword { get; set; }

        /// <summary>
        /// Copies the SSID table (count, id, then the SSID and key slots) out of Memory, starting at
        /// NUM_SSID, so it matches what was written to Memory.
        /// </summary>
        internal void WriteList()
        {
            SSIDTable = Memory.GetRange(NUM_SSID[0], SSIDTableLength);
        }
    }
}
