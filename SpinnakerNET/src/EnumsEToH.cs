/*
 * Declares integer-backed enumerations for event, exposure, gain, file-access, Gev-prefixed and
 * IEEE 1588 settings, plus heatmap colours. Every enum except HeatmapColor numbers its members
 * contiguously from zero and ends with a NUM member equal to the count of real members. A loop
 * from 0 up to, but not including, that member visits each valid value once. No type here holds
 * state or calls another, so values only take meaning when cast to or from int.
 */
using System;

namespace SpinnakerNET
{
    /// <summary>
    /// On is 0 and Off is 1 here, the reverse of GevGVSPExtendedIDModeEnums, so assuming zero means
    /// off, or casting a bool-derived 0 or 1, picks the wrong member; compare against the named
    /// members instead.
    /// </summary>
    public enum EventNotificationEnums
    {
        On = 0,
        Off = 1,

        /// <summary>
        /// Sentinel rather than a setting: with two real members it equals 2, so any value at or
        /// above it is out of range.
        /// </summary>
        NUM_EVENTNOTIFICATION = 2,
    }

    public enum EventSelectorEnums
    {
        Error = 0,
        ExposureEnd = 1,
        SerialPortReceive = 2,

        NUM_EVENTSELECTOR = 3,
    }

    public enum ExposureActiveModeEnums
    {
        Line1 = 0,
        AnyPixels = 1,
        AllPixels = 2,

        NUM_EXPOSUREACTIVEMODE = 3,
    }

    public enum ExposureAutoEnums
    {
        Off = 0,
        Once = 1,
        Continuous = 2,

        NUM_EXPOSUREAUTO = 3,
    }

    public enum ExposureModeEnums
    {
        Timed = 0,
        TriggerWidth = 1,

        NUM_EXPOSUREMODE = 2,
    }

    public enum ExposureTimeModeEnums
    {
        Common = 0,
        Individual = 1,

        NUM_EXPOSURETIMEMODE = 2,
    }

    public enum ExposureTimeSelectorEnums
    {
        Common = 0,
        Red = 1,
        Green = 2,
        Blue = 3,
        Cyan = 4,
        Magenta = 5,
        Yellow = 6,
        Infrared = 7,
        Ultraviolet = 8,
        Stage1 = 9,
        Stage2 = 10,

        /// <summary>
        /// Value 11 follows Stage2 = 10, so for (int i = 0; i &lt; (int)NUM_EXPOSURETIMESELECTOR;
        /// i++) yields Common through Stage2, eleven selectors in all.
        /// </summary>
        NUM_EXPOSURETIMESELECTOR = 11,
    }

    public enum FileOpenModeEnums
    {
        Read = 0,
        Write = 1,
        ReadWrite = 2,

        NUM_FILEOPENMODE = 3,
    }

    public enum FileOperationSelectorEnums
    {
        Open = 0,
        Close = 1,
        Read = 2,
        Write = 3,
        Delete = 4,

        NUM_FILEOPERATIONSELECTOR = 5,
    }

    public enum FileOperationStatusEnums
    {
        Success = 0,
        Failure = 1,
        Overflow = 2,

        NUM_FILEOPERATIONSTATUS = 3,
    }

    public enum FileSelectorEnums
    {
        UserSetDefault = 0,
        UserSet0 = 1,
        UserSet1 = 2,
        UserFile1 = 3,
        SerialPort0 = 4,

        NUM_FILESELECTOR = 5,
    }

    public enum FilterDriverStatusEnum
    {
        NotSupported = 0,
        Disabled = 1,
        Enabled = 2,
        /// <summary>
        /// This count member has no underscore, like NUMGUIXMLLOCATION, NUMGENICAMXMLLOCATION and
        /// NUMGEVCCP, so matching on a NUM_ prefix misses these four.
        /// </summary>
        NUMFILTERDRIVERSTATUS = 3,
    }

    public enum GUIXMLLocationEnum
    {
        Device = 0,
        Host = 1,
        NUMGUIXMLLOCATION = 2,
    }

    public enum GainAutoBalanceEnums
    {
        Off = 0,
        Once = 1,
        Continuous = 2,

        NUM_GAINAUTOBALANCE = 3,
    }

    public enum GainAutoEnums
    {
        Off = 0,
        Once = 1,
        Continuous = 2,

        NUM_GAINAUTO = 3,
    }

    /// <summary>
    /// With the single member All = 0, the count is 1 and zero is the only valid value.
    /// </summary>
    public enum GainSelectorEnums
    {
        All = 0,

        NUM_GAINSELECTOR = 1,
    }

    public enum GenICamXMLLocationEnum
    {
        Device = 0,
        Host = 1,
        NUMGENICAMXMLLOCATION = 2,
    }

    /// <summary>
    /// Holds the same three values as GevCCPEnums under longer names, so an int cast converts
    /// between them: (GevCCPEnums)GevCCPEnum.EnumEntry_GevCCP_ControlAccess is
    /// GevCCPEnums.ControlAccess, both 2.
    /// </summary>
    public enum GevCCPEnum
    {
        EnumEntry_GevCCP_OpenAccess = 0,
        EnumEntry_GevCCP_ExclusiveAccess = 1,
        EnumEntry_GevCCP_ControlAccess = 2,
        NUMGEVCCP = 3,
    }

    public enum GevCCPEnums
    {
        OpenAccess = 0,
        ExclusiveAccess = 1,
        ControlAccess = 2,

        NUM_GEVCCP = 3,
    }

    public enum GevCurrentPhysicalLinkConfigurationEnums
    {
        SingleLink = 0,
        MultiLink = 1,
        StaticLAG = 2,
        DynamicLAG = 3,

        NUM_GEVCURRENTPHYSICALLINKCONFIGURATION = 4,
    }

    public enum GevGVCPExtendedStatusCodesSelectorEnums
    {
        Version1_1 = 0,
        Version2_0 = 1,

        NUM_GEVGVCPEXTENDEDSTATUSCODESSELECTOR = 2,
    }

    public enum GevGVSPExtendedIDModeEnums
    {
        Off = 0,
        On = 1,

        NUM_GEVGVSPEXTENDEDIDMODE = 2,
    }

    public enum GevIEEE1588ClockAccuracyEnums
    {
        Unknown = 0,

        NUM_GEVIEEE1588CLOCKACCURACY = 1,
    }

    public enum GevIEEE1588ModeEnums
    {
        Auto = 0,
        SlaveOnly = 1,

        NUM_GEVIEEE1588MODE = 2,
    }

    /// <summary>
    /// Nine states numbered 0 to 8, so NUM_GEVIEEE1588STATUS is 9 and Slave is the highest valid
    /// value.
    /// </summary>
    public enum GevIEEE1588StatusEnums
    {
        Initializing = 0,
        Faulty = 1,
        Disabled = 2,
        Listening = 3,
        PreMaster = 4,
        Master = 5,
        Passive = 6,
        Uncalibrated = 7,
        Slave = 8,

        NUM_GEVIEEE1588STATUS = 9,
    }

    public enum GevIPConfigurationStatusEnums
    {
        None = 0,
        PersistentIP = 1,
        DHCP = 2,
        LLA = 3,
        ForceIP = 4,

        NUM_GEVIPCONFIGURATIONSTATUS = 5,
    }

    public enum GevPhysicalLinkConfigurationEnums
    {
        SingleLink = 0,
        MultiLink = 1,
        StaticLAG = 2,
        DynamicLAG = 3,

        NUM_GEVPHYSICALLINKCONFIGURATION = 4,
    }

    public enum GevSupportedOptionSelectorEnums
    {
        UserDefinedName = 0,
        SerialNumber = 1,
        HeartbeatDisable = 2,
        LinkSpeed = 3,
        CCPApplicationSocket = 4,
        ManifestTable = 5,
        TestData = 6,
        DiscoveryAckDelay = 7,
        DiscoveryAckDelayWritable = 8,
        ExtendedStatusCodes = 9,
        Action = 10,
        PendingAck = 11,
        EventData = 12,
        Event = 13,
        PacketResend = 14,
        WriteMem = 15,
        CommandsConcatenation = 16,
        IPConfigurationLLA = 17,
        IPConfigurationDHCP = 18,
        IPConfigurationPersistentIP = 19,
        StreamChannelSourceSocket = 20,
        MessageChannelSourceSocket = 21,

        /// <summary>
        /// Equals 22 because the options run from UserDefinedName = 0 to MessageChannelSourceSocket
        /// = 21 with no gaps.
        /// </summary>
        NUM_GEVSUPPORTEDOPTIONSELECTOR = 22,
    }

    /// <summary>
    /// Values start at 1 and there is no count member, so default(HeatmapColor), which is 0, names
    /// no colour and Enum.IsDefined reports it undefined; the seven colours span 1 to 7.
    /// </summary>
    public enum HeatmapColor
    {
        HEATMAP_BLACK = 1,
        HEATMAP_BLUE = 2,
        HEATMAP_CYAN = 3,
        HEATMAP_GREEN = 4,
        HEATMAP_YELLOW = 5,
        HEATMAP_RED = 6,
        HEATMAP_WHITE = 7,
    }
}
