/*
 * Holds, for one device, a map of where each configuration setting sits in its memory image, plus
 * the image buffers and runtime status values the program reads and writes. The constructor picks
 * one of two layouts from the isInterface flag and sets the layout properties to offset and length
 * pairs. It then creates the memory and SSID table buffers and resets the status fields. The rest
 * are plain get/set properties over private fields with no checks, so callers do all validation.
 */
using System;
using System.Collections.Generic;
using DraveFen.SDK.DraveFenIO;
namespace Api {
class DeviceConfig {
/// <summary>
/// Each int[] field from here to hardwareConfig holds a two-element layout pair: element 0 is a
/// byte offset into the memory image and element 1 is the byte count. For example, SERNUMPCB {16,
/// 5} ends at 21, exactly where SERNUMBRC starts.
/// </summary>
private int[] ltStatus;
private int ssidTableLength;
private int[] formatVer;
private int[] serNumPcb;
private int[] serNumBrc;
private int[] distributorCode;
private int[] productId;
private int[] ltiId;
private int[] ltiPassword;
private int[] codePage;
private int[] usbPid;
private int[] usbMscHoldoff;
private int[] spiFlashSize;
private int[] downloadPassword;
private int[] usbConfigControl;
private int[] notificationInterval;
private int[] reconnectInterval;
private int[] wifiReconnectInterval;
private int[] socketDisconnectTimeout;
private int[] maxBadMessages;
private int[] ledModeLedTimeout;
private int[] comsLipTimeout;
private int[] networkConfig;
private int[] ipAddr;
private int[] netMask;
private int[] gateWay;
private int[] dnsIpAddr;
private int[] adnsIpAddr;
private int[] mtu;
private int[] wifiSsid1;
private int[] ssidTableId;
private int[] uniqueKey1;
private int[] uniqueKey2;
private int[] uniqueKey3;
private int[] uniqueKey4;
private int[] defaultRnds;
private int[] wifiWpaPsk1;
private int[] wifiTxPower;
private int[] wifiSettingsLast;
private int[] ltsUrl;
private int[] ltsPort;
private int[] userName;
private int[] password;
private int[] ltsId;
private int[] wifiFwUpdatePath;
private int[] fChkSum;
private int[] numSsid;
private int[] nextSysErrPtr;
private int[] macAddressRange;
private int[] hardwareConfig;
/// <summary>
/// The fields from here on hold runtime status and buffers rather than layout pairs.
/// </summary>
private DeviceState state;
private UiConstants.WiFiStatus wifiState;
private string connection;
private DeviceModel model;
private string serialNumber;
private string description;
private string macAddress;
private System.Collections.Generic.List<byte> memory;
private System.Collections.Generic.List<byte> ssidTable;
private DraveFen.SDK.DraveFenIO.ProductInfo productInfo;
/// <summary>
/// Read by the constructor to choose the layout; it has no other effect in this class.
/// </summary>
private bool isInterface;
private bool getInfoCompleted;
private bool connectTest;
private bool upgradedUtred30;
private bool airPlane;
private bool hibernated;
private Client.AppLinks.NetworkEntry result;
private bool airPlaneWarn;
/// <summary>
/// memorySize is only a capacity hint for Memory, and the list starts with zero bytes. isInterface
/// defaults to true, which selects the LTCD layout.
/// </summary>
internal DeviceConfig(int memorySize, bool isInterface = true) 
{
this.isInterface = isInterface;
if (this.isInterface) //LTCD
{
// LTSTATUS is {0, 0} here, a zero-length range at offset 0, because this layout gives it no
// location.
LTSTATUS = new int[2];
FORMAT_VER = new int[] { 14, 2 };
SERNUMPCB = new int[] { 16, 5 };
SERNUMBRC = new int[] { 21, 10 };
DISTRIBUTOR_CODE = new int[] { 31, 1 };
PRODUCT_ID = new int[] { 32, 2 };
// LTI_ID {34, 36} ends at 70 where LTI_PASSWORD starts, and that ends at 79 where CODEPAGE starts,
// so changing one length means checking its neighbours.
LTI_ID = new int[] { 34, 36 };
LTI_PASSWORD = new int[] { 70, 9 };
CODEPAGE = new int[] { 79, 1 };
USB_PID = new int[] { 82, 2 };
USB_MSC_HOLDOFF = new int[] { 90, 1 };
SPIFLASH_SIZE = new int[] { 112, 2 };
HARDWARE_CONFIG = new int[] { 126, 1 };
DOWNLOAD_PASSWORD = new int[] { 128, 6 };
USB_CONFIG_CONTROL = new int[] { 84, 1 };
NOTIFICATION_INTERVAL = new int[] { 192, 2 };
RECONNECT_INTERVAL = new int[] { 194, 2 };
WIFI_RECONNECT_INTERVAL = new int[] { 196, 2 };
SOCKET_DISCONNECT_TIMEOUT = new int[] { 198, 2 };
MAX_BADMESSAGES = new int[] { 200, 2 };
LEDMODE_LEDTIMEOUT = new int[] { 202, 2 };
COMS_LIPTIMEOUT = new int[] { 204, 2 };
// The network block spans 256 to 299 here. The LTC branch places the same fields 1792 bytes
// higher, for example IP_ADDR at 258 here versus 2050 there.
NETWORK_CONFIG = new int[] { 256, 2 };
IP_ADDR = new int[] { 258, 4 };
NET_MASK = new int[] { 262, 4 };
GATE_WAY = new int[] { 266, 4 };
DNS_IPADDR = new int[] { 270, 4 };
ADNS_IPADDR = new int[] { 274, 4 };
MTU = new int[] { 278, 2 };
UNIQUE_KEY_1 = new int[] { 280, 4 };
UNIQUE_KEY_2 = new int[] { 284, 4 };
UNIQUE_KEY_3 = new int[] { 288, 4 };
UNIQUE_KEY_4 = new int[] { 292, 4 };
DEFAULT_RNDS = new int[] { 296, 2 };
WIFI_TX_POWER = new int[] { 298, 2 };
LTS_URL = new int[] { 512, 48 };
LTS_PORT = new int[] { 560, 2 };
USERNAME = new int[] { 562, 48 };
PASSWORD = new int[] { 610, 48 };
LTS_ID = new int[] { 658, 48 };
WIFI_FW_UPDATE_PATH = new int[] { 706, 50 };
FCHKSUM = new int[] { 756, 2 };
MAC_ADDRESS = new int[] { 758, 6 };
NEXT_SYSERR_PTR = new int[] { 768, 2 };
// NUM_SSID and SSID_TABLE_ID are single bytes just before the first SSID (842, 33 bytes) and its
// key (875, 32 bytes), so that first pair ends at 907.
NUM_SSID = new int[] { 840, 1 };
SSID_TABLE_ID = new int[] { 841, 1 };
WIFI_SSID_1 = new int[] { 842, 33 };
WIFI_WPA_PSK_1 = new int[] { 875, 32 };
// WIFI_SETTINGS_LAST is not set in this branch, so it stays null for LTCD devices and must be
// checked before indexing.
Model = DeviceModel.LTCD; 
} 
else //LTC
{
// Unlike LTCD, LTSTATUS has a one-byte location here, while CODEPAGE and DOWNLOAD_PASSWORD below
// become zero-length {0, 0} pairs.
LTSTATUS = new int[] { 201, 1 };
FORMAT_VER = new int[] { 288, 2 };
SERNUMPCB = new int[] { 16, 5 };
SERNUMBRC = new int[] { 21, 10 };
DISTRIBUTOR_CODE = new int[] { 31, 1 };
PRODUCT_ID = new int[] { 32, 2 };
// LTI_PASSWORD {300, 16} ends at 316 where LTI_ID starts, the reverse of the LTCD order, and
// LTI_ID is 160 bytes here instead of 36.
LTI_ID = new int[] { 316, 160 };
LTI_PASSWORD = new int[] { 300, 16 };
CODEPAGE = new int[2];
USB_PID = new int[] { 82, 2 };
USB_MSC_HOLDOFF = new int[] { 90, 1 };
SPIFLASH_SIZE = new int[] { 112, 2 };
DOWNLOAD_PASSWORD = new int[2];
USB_CONFIG_CONTROL = new int[] { 84, 1 };
NOTIFICATION_INTERVAL = new int[] { 212, 2 };
RECONNECT_INTERVAL = new int[2]; //Unavailable in LTC devices
WIFI_RECONNECT_INTERVAL = new int[2]; //Unavailable in LTC devices
SOCKET_DISCONNECT_TIMEOUT = new int[2]; //Unavailable in LTC devices
MAX_BADMESSAGES = new int[2]; //Unavailable in LTC devices
LEDMODE_LEDTIMEOUT = new int[2]; //Unavailable in LTC devices
COMS_LIPTIMEOUT = new int[2]; //Unavailable in LTC devices
NETWORK_CONFIG = new int[] { 2048, 2 };
IP_ADDR = new int[] { 2050, 4 };
NET_MASK = new int[] { 2054, 4 };
GATE_WAY = new int[] { 2058, 4 };
DNS_IPADDR = new int[] { 2062, 4 };
ADNS_IPADDR = new int[] { 2066, 4 };
MTU = new int[] { 2070, 2 };
UNIQUE_KEY_1 = new int[] { 2072, 4 };
UNIQUE_KEY_2 = new int[] { 2076, 4 };
UNIQUE_KEY_3 = new int[] { 2080, 4 };
UNIQUE_KEY_4 = new int[] { 2084, 4 };
DEFAULT_RNDS = new int[] { 2088, 2 };
WIFI_TX_POWER = new int[] { 2090, 2 };
LTS_URL = new int[] { 2304, 48 };
LTS_PORT = new int[] { 2352, 2 };
USERNAME = new int[] { 2354, 48 };
PASSWORD = new int[] { 2402, 48 };
LTS_ID = new int[] { 2450, 48 };
WIFI_FW_UPDATE_PATH = new int[] { 2498, 50 };
FCHKSUM = new int[] { 2548, 2 };
MAC_ADDRESS = new int[] { 2550, 6 };
// The SSID block starts at 2560, which is 1720 above the LTCD offset of 840. It does not follow
// the 1792 shift that the network block uses.
NUM_SSID = new int[] { 2560, 1 };
SSID_TABLE_ID = new int[] { 2561, 1 };
WIFI_SSID_1 = new int[] { 2562, 33 };
WIFI_WPA_PSK_1 = new int[] { 2595, 32 };
// WIFI_SETTINGS_LAST exists only in this layout. HARDWARE_CONFIG and NEXT_SYSERR_PTR are not set
// in this branch and stay null for LTC devices.
WIFI_SETTINGS_LAST = new int[] { 3071, 1 };
Model = DeviceModel.LTC; 

} 
// The argument sets capacity only: Count stays 0 until bytes are added, so no layout offset can be
// indexed yet.
Memory = new List<byte>(memorySize); 
// The size is two bytes plus seven times the combined SSID and key widths: 2 + 7 × (33 + 32) = 457
// for either layout. It must run after the branch above, which sets WIFI_SSID_1 and
// WIFI_WPA_PSK_1; before that they are null.
SSIDTableLength = 2 + 7 * (WIFI_SSID_1[1] + WIFI_WPA_PSK_1[1]); 
// Created empty with capacity SSIDTableLength. Assigning SSIDTableLength later does not resize
// this list.
SSIDTable = new List<byte>(SSIDTableLength); 
ProductInfo = new DraveFen.SDK.DraveFenIO.ProductInfo();

// State, SerialNumber and MacAddress start at known values, while Connection, Description and
// Result stay null until assigned.
State = DeviceState.Unknown;
SerialNumber = "";
MacAddress = "";

}
/// <summary>
/// The getters return the stored array itself, so writing to one of its elements changes this
/// instance's layout directly.
/// </summary>
internal int[] LTSTATUS { get { return ltStatus; } set { ltStatus = value; } }
internal int SSIDTableLength { get { return ssidTableLength; } set { ssidTableLength = value; } }
internal int[] FORMAT_VER { get { return formatVer; } set { formatVer = value; } }
internal int[] SERNUMPCB { get { return serNumPcb; } set { serNumPcb = value; } }
internal int[] SERNUMBRC { get { return serNumBrc; } set { serNumBrc = value; } }
internal int[] DISTRIBUTOR_CODE { get { return distributorCode; } set { distributorCode = value; } }
internal int[] PRODUCT_ID { get { return productId; } set { productId = value; } }
internal int[] LTI_ID { get { return ltiId; } set { ltiId = value; } }
internal int[] LTI_PASSWORD { get { return ltiPassword; } set { ltiPassword = value; } }
internal int[] CODEPAGE { get { return codePage; } set { codePage = value; } }
internal int[] USB_PID { get { return usbPid; } set { usbPid = value; } }
internal int[] USB_MSC_HOLDOFF { get { return usbMscHoldoff; } set { usbMscHoldoff = value; } }
internal int[] SPIFLASH_SIZE { get { return spiFlashSize; } set { spiFlashSize = value; } }
internal int[] DOWNLOAD_PASSWORD { get { return downloadPassword; } set { downloadPassword = value; } }
internal int[] USB_CONFIG_CONTROL { get { return usbConfigControl; } set { usbConfigControl = value; } }
internal int[] NOTIFICATION_INTERVAL { get { return notificationInterval; } set { notificationInterval = value; } }
internal int[] RECONNECT_INTERVAL { get { return reconnectInterval; } set { reconnectInterval = value; } }
internal int[] WIFI_RECONNECT_INTERVAL { get { return wifiReconnectInterval; } set { wifiReconnectInterval = value; } }
internal int[] SOCKET_DISCONNECT_TIMEOUT { get { return socketDisconnectTimeout; } set { socketDisconnectTimeout = value; } }
internal int[] MAX_BADMESSAGES { get { return maxBadMessages; } set { maxBadMessages = value; } }
internal int[] LEDMODE_LEDTIMEOUT { get { return ledModeLedTimeout; } set { ledModeLedTimeout = value; } }
internal int[] COMS_LIPTIMEOUT { get { return comsLipTimeout; } set { comsLipTimeout = value; } }
internal int[] NETWORK_CONFIG { get { return networkConfig; } set { networkConfig = value; } }
internal int[] IP_ADDR { get { return ipAddr; } set { ipAddr = value; } }
internal int[] NET_MASK { get { return netMask; } set { netMask = value; } }
internal int[] GATE_WAY { get { return gateWay; } set { gateWay = value; } }
internal int[] DNS_IPADDR { get { return dnsIpAddr; } set { dnsIpAddr = value; } }
internal int[] ADNS_IPADDR { get { return adnsIpAddr; } set { adnsIpAddr = value; } }
internal int[] MTU { get { return mtu; } set { mtu = value; } }
internal int[] WIFI_SSID_1 { get { return wifiSsid1; } set { wifiSsid1 = value; } }
internal int[] SSID_TABLE_ID { get { return ssidTableId; } set { ssidTableId = value; } }
internal int[] UNIQUE_KEY_1 { get { return uniqueKey1; } set { uniqueKey1 = value; } }
internal int[] UNIQUE_KEY_2 { get { return uniqueKey2; } set { uniqueKey2 = value; } }
internal int[] UNIQUE_KEY_3 { get { return uniqueKey3; } set { uniqueKey3 = value; } }
internal int[] UNIQUE_KEY_4 { get { return uniqueKey4; } set { uniqueKey4 = value; } }
internal int[] DEFAULT_RNDS { get { return defaultRnds; } set { defaultRnds = value; } }
internal int[] WIFI_WPA_PSK_1 { get { return wifiWpaPsk1; } set { wifiWpaPsk1 = value; } }
internal int[] WIFI_TX_POWER { get { return wifiTxPower; } set { wifiTxPower = value; } }
internal int[] WIFI_SETTINGS_LAST { get { return wifiSettingsLast; } set { wifiSettingsLast = value; } }
internal int[] LTS_URL { get { return ltsUrl; } set { ltsUrl = value; } }
internal int[] LTS_PORT { get { return ltsPort; } set { ltsPort = value; } }
internal int[] USERNAME { get { return userName; } set { userName = value; } }
internal int[] PASSWORD { get { return password; } set { password = value; } }
internal int[] LTS_ID { get { return ltsId; } set { ltsId = value; } }
internal int[] WIFI_FW_UPDATE_PATH { get { return wifiFwUpdatePath; } set { wifiFwUpdatePath = value; } }
internal int[] FCHKSUM { get { return fChkSum; } set { fChkSum = value; } }
internal int[] NUM_SSID { get { return numSsid; } set { numSsid = value; } }
internal int[] NEXT_SYSERR_PTR { get { return nextSysErrPtr; } set { nextSysErrPtr = value; } }
internal int[] MAC_ADDRESS { get { return macAddressRange; } set { macAddressRange = value; } }
internal int[] HARDWARE_CONFIG { get { return hardwareConfig; } set { hardwareConfig = value; } }

internal DeviceState State { get { return state; } set { state = value; } }
internal UiConstants.WiFiStatus WiFiState { get { return wifiState; } set { wifiState = value; } }
internal string Connection { get { return connection; } set { connection = value; } }
internal DeviceModel Model { get { return model; } set { model = value; } }
internal string SerialNumber { get { return serialNumber; } set { serialNumber = value; } }
internal string Description { get { return description; } set { description = value; } }
internal string MacAddress { get { return macAddress; } set { macAddress = value; } }

internal System.Collections.Generic.List<byte> Memory { get { return memory; } set { memory = value; } }
internal System.Collections.Generic.List<byte> SSIDTable { get { return ssidTable; } set { ssidTable = value; } }
internal DraveFen.SDK.DraveFenIO.ProductInfo ProductInfo { get { return productInfo; } set { productInfo = value; } }


/// <summary>
/// Changing IsInterface or Model after construction does not rebuild the layout pairs the
/// constructor chose.
/// </summary>
internal bool IsInterface { get { return isInterface; } set { isInterface = value; } }

internal bool GetInfoCompleted { get { return getInfoCompleted; } set { getInfoCompleted = value; } }
internal bool ConnectTest { get { return connectTest; } set { connectTest = value; } }
internal bool UpgradedUTRED30 { get { return upgradedUtred30; } set { upgradedUtred30 = value; } }
internal bool AirPlane { get { return airPlane; } set { airPlane = value; } }
internal bool Hibernated { get { return hibernated; } set { hibernated = value; } }
internal Client.AppLinks.NetworkEntry Result { get { return result; } set { result = value; } }
internal bool AirPlaneWarn { get { return airPlaneWarn; } set { airPlaneWarn = value; } }
} }
