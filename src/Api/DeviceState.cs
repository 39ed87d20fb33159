namespace Api
{
    /// <summary>
    /// Whether a device can be configured: Unknown until the scan reads it, IsValid once it was read
    /// without fault.
    /// </summary>
    internal enum DeviceState { Unknown, IsValid, UnableToConfigure }

    /// <summary>
    /// The kind of device: an LTCD interface, an LTC logger or an RFID interface.
    /// </summary>
    internal enum DeviceModel { LTCD, LTC, RFID }
}
