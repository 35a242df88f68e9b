/*
 * Declares enumerations for device modes, update stages and update failure reasons.
 */
using CU_SDK;


namespace firmwareUpdate
{
    public enum cuState { BootLoaderMode, ApplicationMode };
    public enum updateState { None, Initialize, Start, Uploading, Flashing, Finalize };
    /// <summary>
    /// The value none comes first, so it is this enum's default value.
    /// </summary>
    public enum updateError { none, NotConnected, ErrorInConfig, FileNotFound, BatteryLow, CommunicationError, NothingToBeProgrammed };
}
