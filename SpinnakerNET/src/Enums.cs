/*
 * Declares fixed integer codes for the choices of device features: pixel formats, region and
 * transfer selectors, triggers, timers, serial ports, 3D scan output and user sets, plus one
 * opaque fixed-size struct. Most enums give every member an explicit value counting up from 0 and
 * end with a NUM_ member whose value equals the number of real members. That sentinel can bound
 * loops or size lookup arrays but is not a valid choice itself. The stream, buffer and
 * transport-layer enums, and StatisticsChannel's count member, rely on implicit numbering instead.
 * Similar-looking enums do not always share numbering, so converting between them by integer value
 * is not name-preserving.
 */
using System.Runtime.InteropServices;

namespace SpinnakerNET
{
    /// <summary>
    /// Values run densely from 0 to 230 in declaration order, so each member's value is also its
    /// position. NUM_PIXELFORMATINFOSELECTOR is 231, the count of real formats, and is a bound
    /// rather than a format. Because every value is written out, adding a format in the middle
    /// means renumbering each later member by hand and updating the count.
    /// </summary>
    public enum PixelFormatInfoSelectorEnums
    {
        Mono1p = 0,
        Mono2p = 1,
        Mono4p = 2,
        Mono8 = 3,
        Mono8s = 4,
        Mono10 = 5,
        Mono10p = 6,
        Mono12 = 7,
        Mono12p = 8,
        Mono14 = 9,
        Mono16 = 10,
        Mono16s = 11,
        Mono32f = 12,
        BayerBG8 = 13,
        BayerBG10 = 14,
        BayerBG10p = 15,
        BayerBG12 = 16,
        BayerBG12p = 17,
        BayerBG16 = 18,
        BayerGB8 = 19,
        BayerGB10 = 20,
        BayerGB10p = 21,
        BayerGB12 = 22,
        BayerGB12p = 23,
        BayerGB16 = 24,
        BayerGR8 = 25,
        BayerGR10 = 26,
        BayerGR10p = 27,
        BayerGR12 = 28,
        BayerGR12p = 29,
        BayerGR16 = 30,
        BayerRG8 = 31,
        BayerRG10 = 32,
        BayerRG10p = 33,
        BayerRG12 = 34,
        BayerRG12p = 35,
        BayerRG16 = 36,
        RGBa8 = 37,
        RGBa10 = 38,
        RGBa10p = 39,
        RGBa12 = 40,
        RGBa12p = 41,
        RGBa14 = 42,
        RGBa16 = 43,
        RGB8 = 44,
        RGB8_Planar = 45,
        RGB10 = 46,
        RGB10_Planar = 47,
        RGB10p = 48,
        RGB10p32 = 49,
        RGB12 = 50,
        RGB12_Planar = 51,
        RGB12p = 52,
        RGB14 = 53,
        RGB16 = 54,
        RGB16s = 55,
        RGB32f = 56,
        RGB16_Planar = 57,
        RGB565p = 58,
        BGRa8 = 59,
        BGRa10 = 60,
        BGRa10p = 61,
        BGRa12 = 62,
        BGRa12p = 63,
        BGRa14 = 64,
        BGRa16 = 65,
        RGBa32f = 66,
        BGR8 = 67,
        BGR10 = 68,
        BGR10p = 69,
        BGR12 = 70,
        BGR12p = 71,
        BGR14 = 72,
        BGR16 = 73,
        BGR565p = 74,
        R8 = 75,
        R10 = 76,
        R12 = 77,
        R16 = 78,
        G8 = 79,
        G10 = 80,
        G12 = 81,
        G16 = 82,
        B8 = 83,
        B10 = 84,
        B12 = 85,
        B16 = 86,
        Coord3D_ABC8 = 87,
        Coord3D_ABC8_Planar = 88,
        Coord3D_ABC10p = 89,
        Coord3D_ABC10p_Planar = 90,
        Coord3D_ABC12p = 91,
        Coord3D_ABC12p_Planar = 92,
        Coord3D_ABC16 = 93,
        Coord3D_ABC16_Planar = 94,
        Coord3D_ABC32f = 95,
        Coord3D_ABC32f_Planar = 96,
        Coord3D_AC8 = 97,
        Coord3D_AC8_Planar = 98,
        Coord3D_AC10p = 99,
        Coord3D_AC10p_Planar = 100,
        Coord3D_AC12p = 101,
        Coord3D_AC12p_Planar = 102,
        Coord3D_AC16 = 103,
        Coord3D_AC16_Planar = 104,
        Coord3D_AC32f = 105,
        Coord3D_AC32f_Planar = 106,
        Coord3D_A8 = 107,
        Coord3D_A10p = 108,
        Coord3D_A12p = 109,
        Coord3D_A16 = 110,
        Coord3D_A32f = 111,
        Coord3D_B8 = 112,
        Coord3D_B10p = 113,
        Coord3D_B12p = 114,
        Coord3D_B16 = 115,
        Coord3D_B32f = 116,
        Coord3D_C8 = 117,
        Coord3D_C10p = 118,
        Coord3D_C12p = 119,
        Coord3D_C16 = 120,
        Coord3D_C32f = 121,
        Confidence1 = 122,
        Confidence1p = 123,
        Confidence8 = 124,
        Confidence16 = 125,
        Confidence32f = 126,
        BiColorBGRG8 = 127,
        BiColorBGRG10 = 128,
        BiColorBGRG10p = 129,
        BiColorBGRG12 = 130,
        BiColorBGRG12p = 131,
        BiColorRGBG8 = 132,
        BiColorRGBG10 = 133,
        BiColorRGBG10p = 134,
        BiColorRGBG12 = 135,
        BiColorRGBG12p = 136,
        SCF1WBWG8 = 137,
        SCF1WBWG10 = 138,
        SCF1WBWG10p = 139,
        SCF1WBWG12 = 140,
        SCF1WBWG12p = 141,
        SCF1WBWG14 = 142,
        SCF1WBWG16 = 143,
        SCF1WGWB8 = 144,
        SCF1WGWB10 = 145,
        SCF1WGWB10p = 146,
        SCF1WGWB12 = 147,
        SCF1WGWB12p = 148,
        SCF1WGWB14 = 149,
        SCF1WGWB16 = 150,
        SCF1WGWR8 = 151,
        SCF1WGWR10 = 152,
        SCF1WGWR10p = 153,
        SCF1WGWR12 = 154,
        SCF1WGWR12p = 155,
        SCF1WGWR14 = 156,
        SCF1WGWR16 = 157,
        SCF1WRWG8 = 158,
        SCF1WRWG10 = 159,
        SCF1WRWG10p = 160,
        SCF1WRWG12 = 161,
        SCF1WRWG12p = 162,
        SCF1WRWG14 = 163,
        SCF1WRWG16 = 164,
        YCbCr8 = 165,
        YCbCr8_CbYCr = 166,
        YCbCr10_CbYCr = 167,
        YCbCr10p_CbYCr = 168,
        YCbCr12_CbYCr = 169,
        YCbCr12p_CbYCr = 170,
        YCbCr411_8 = 171,
        YCbCr411_8_CbYYCrYY = 172,
        YCbCr422_8 = 173,
        YCbCr422_8_CbYCrY = 174,
        YCbCr422_10 = 175,
        YCbCr422_10_CbYCrY = 176,
        YCbCr422_10p = 177,
        YCbCr422_10p_CbYCrY = 178,
        YCbCr422_12 = 179,
        YCbCr422_12_CbYCrY = 180,
        YCbCr422_12p = 181,
        YCbCr422_12p_CbYCrY = 182,
        YCbCr601_8_CbYCr = 183,
        YCbCr601_10_CbYCr = 184,
        YCbCr601_10p_CbYCr = 185,
        YCbCr601_12_CbYCr = 186,
        YCbCr601_12p_CbYCr = 187,
        YCbCr601_411_8_CbYYCrYY = 188,
        YCbCr601_422_8 = 189,
        YCbCr601_422_8_CbYCrY = 190,
        YCbCr601_422_10 = 191,
        YCbCr601_422_10_CbYCrY = 192,
        YCbCr601_422_10p = 193,
        YCbCr601_422_10p_CbYCrY = 194,
        YCbCr601_422_12 = 195,
        YCbCr601_422_12_CbYCrY = 196,
        YCbCr601_422_12p = 197,
        YCbCr601_422_12p_CbYCrY = 198,
        YCbCr709_8_CbYCr = 199,
        YCbCr709_10_CbYCr = 200,
        YCbCr709_10p_CbYCr = 201,
        YCbCr709_12_CbYCr = 202,
        YCbCr709_12p_CbYCr = 203,
        YCbCr709_411_8_CbYYCrYY = 204,
        YCbCr709_422_8 = 205,
        YCbCr709_422_8_CbYCrY = 206,
        YCbCr709_422_10 = 207,
        YCbCr709_422_10_CbYCrY = 208,
        YCbCr709_422_10p = 209,
        YCbCr709_422_10p_CbYCrY = 210,
        YCbCr709_422_12 = 211,
        YCbCr709_422_12_CbYCrY = 212,
        YCbCr709_422_12p = 213,
        YCbCr709_422_12p_CbYCrY = 214,
        YUV8_UYV = 215,
        YUV411_8_UYYVYY = 216,
        YUV422_8 = 217,
        YUV422_8_UYVY = 218,
        Polarized8 = 219,
        Polarized10p = 220,
        Polarized12p = 221,
        Polarized16 = 222,
        BayerRGPolarized8 = 223,
        BayerRGPolarized10p = 224,
        BayerRGPolarized12p = 225,
        BayerRGPolarized16 = 226,
        LLCMono8 = 227,
        LLCBayerRG8 = 228,
        JPEGMono8 = 229,
        JPEGColor8 = 230,
        NUM_PIXELFORMATINFOSELECTOR = 231
    }

    /// <summary>
    /// This is the only enum here with a gap: 0 to 4 are sequential, then the custom ID jumps to
    /// 1000. It has no count member, so its values cannot index a dense array, and a loop from 0 to
    /// 4 never reaches the custom ID.
    /// </summary>
    public enum PixelFormatNamespaceID
    {
        SPINNAKER_PIXELFORMAT_NAMESPACE_UNKNOWN = 0,
        SPINNAKER_PIXELFORMAT_NAMESPACE_GEV = 1,
        SPINNAKER_PIXELFORMAT_NAMESPACE_IIDC = 2,
        SPINNAKER_PIXELFORMAT_NAMESPACE_PFNC_16BIT = 3,
        SPINNAKER_PIXELFORMAT_NAMESPACE_PFNC_32BIT = 4,
        SPINNAKER_PIXELFORMAT_NAMESPACE_CUSTOM_ID = 1000
    }

    /// <summary>
    /// Values are ordinal positions, not bit counts. For example, casting Bpp8 to int gives 3 and
    /// Bpp16 gives 7. A bit depth therefore has to come from a separate mapping, never from the
    /// numeric value.
    /// </summary>
    public enum PixelSizeEnums
    {
        Bpp1 = 0,
        Bpp2 = 1,
        Bpp4 = 2,
        Bpp8 = 3,
        Bpp10 = 4,
        Bpp12 = 5,
        Bpp14 = 6,
        Bpp16 = 7,
        Bpp20 = 8,
        Bpp24 = 9,
        Bpp30 = 10,
        Bpp32 = 11,
        Bpp36 = 12,
        Bpp48 = 13,
        Bpp64 = 14,
        Bpp96 = 15,
        /// <summary>
        /// Count of pixel sizes: one past Bpp96, which is 15.
        /// </summary>
        NUM_PIXELSIZE = 16
    }

    /// <summary>
    /// There is no count member. The four values 0 to 3 cover every member, so any other integer
    /// cast to this type matches no named quadrant.
    /// </summary>
    public enum PolarizationQuadrant
    {
        QUADRANT_I0 = 0,
        QUADRANT_I45 = 1,
        QUADRANT_I90 = 2,
        QUADRANT_I135 = 3
    }

    public enum RegionDestinationEnums
    {
        Stream0 = 0,
        Stream1 = 1,
        Stream2 = 2,
        NUM_REGIONDESTINATION = 3
    }

    public enum RegionModeEnums
    {
        Off = 0,
        On = 1,
        NUM_REGIONMODE = 2
    }

    /// <summary>
    /// All is a real member at 3 and is included in NUM_REGIONSELECTOR (4), so iterating from 0 to
    /// the count visits All as well as each single region.
    /// </summary>
    public enum RegionSelectorEnums
    {
        Region0 = 0,
        Region1 = 1,
        Region2 = 2,
        All = 3,
        NUM_REGIONSELECTOR = 4
    }

    public enum RgbTransformLightSourceEnums
    {
        General = 0,
        Tungsten2800K = 1,
        WarmFluorescent3000K = 2,
        CoolFluorescent4000K = 3,
        Daylight5000K = 4,
        Cloudy6500K = 5,
        Shade8000K = 6,
        Custom = 7,
        NUM_RGBTRANSFORMLIGHTSOURCE = 8
    }

    /// <summary>
    /// Same member names and values as Scan3dCoordinateTransformSelectorEnums. An integer cast
    /// between the two keeps the member name, although they remain distinct types that need an
    /// explicit cast.
    /// </summary>
    public enum Scan3dCoordinateReferenceSelectorEnums
    {
        RotationX = 0,
        RotationY = 1,
        RotationZ = 2,
        TranslationX = 3,
        TranslationY = 4,
        TranslationZ = 5,
        NUM_SCAN3DCOORDINATEREFERENCESELECTOR = 6
    }

    public enum Scan3dCoordinateSelectorEnums
    {
        CoordinateA = 0,
        CoordinateB = 1,
        CoordinateC = 2,
        NUM_SCAN3DCOORDINATESELECTOR = 3
    }

    public enum Scan3dCoordinateSystemEnums
    {
        Cartesian = 0,
        Spherical = 1,
        Cylindrical = 2,
        NUM_SCAN3DCOORDINATESYSTEM = 3
    }

    public enum Scan3dCoordinateSystemReferenceEnums
    {
        Anchor = 0,
        Transformed = 1,
        NUM_SCAN3DCOORDINATESYSTEMREFERENCE = 2
    }

    public enum Scan3dCoordinateTransformSelectorEnums
    {
        RotationX = 0,
        RotationY = 1,
        RotationZ = 2,
        TranslationX = 3,
        TranslationY = 4,
        TranslationZ = 5,
        NUM_SCAN3DCOORDINATETRANSFORMSELECTOR = 6
    }

    public enum Scan3dDistanceUnitEnums
    {
        Millimeter = 0,
        Inch = 1,
        NUM_SCAN3DDISTANCEUNIT = 2
    }

    /// <summary>
    /// Each linescan variant directly follows its non-linescan counterpart, for example CalibratedC
    /// at 5 and CalibratedC_Linescan at 6. The 11 output modes run 0 to 10, followed by the count.
    /// </summary>
    public enum Scan3dOutputModeEnums
    {
        UncalibratedC = 0,
        CalibratedABC_Grid = 1,
        CalibratedABC_PointCloud = 2,
        CalibratedAC = 3,
        CalibratedAC_Linescan = 4,
        CalibratedC = 5,
        CalibratedC_Linescan = 6,
        RectifiedC = 7,
        RectifiedC_Linescan = 8,
        DisparityC = 9,
        DisparityC_Linescan = 10,
        NUM_SCAN3DOUTPUTMODE = 11
    }

    /// <summary>
    /// Identical layout to SensorTapsEnums. Eight is 4 and Ten is 5, so the numeric value is a
    /// position, not the number of taps.
    /// </summary>
    public enum SensorDigitizationTapsEnums
    {
        One = 0,
        Two = 1,
        Three = 2,
        Four = 3,
        Eight = 4,
        Ten = 5,
        NUM_SENSORDIGITIZATIONTAPS = 6
    }

    public enum SensorShutterModeEnums
    {
        Global = 0,
        Rolling = 1,
        GlobalReset = 2,
        NUM_SENSORSHUTTERMODE = 3
    }

    public enum SensorTapsEnums
    {
        One = 0,
        Two = 1,
        Three = 2,
        Four = 3,
        Eight = 4,
        Ten = 5,
        NUM_SENSORTAPS = 6
    }

    public enum SequencerConfigurationModeEnums
    {
        Off = 0,
        On = 1,
        NUM_SEQUENCERCONFIGURATIONMODE = 2
    }

    public enum SequencerConfigurationValidEnums
    {
        No = 0,
        Yes = 1,
        NUM_SEQUENCERCONFIGURATIONVALID = 2
    }

    public enum SequencerModeEnums
    {
        Off = 0,
        On = 1,
        NUM_SEQUENCERMODE = 2
    }

    public enum SequencerSetValidEnums
    {
        No = 0,
        Yes = 1,
        NUM_SEQUENCERSETVALID = 2
    }

    /// <summary>
    /// Edges come first here, with RisingEdge at 0, as in the timer and transfer activation enums.
    /// TriggerActivationEnums instead puts levels first, so a plain integer cast from this enum
    /// into that one turns RisingEdge into LevelLow.
    /// </summary>
    public enum SequencerTriggerActivationEnums
    {
        RisingEdge = 0,
        FallingEdge = 1,
        AnyEdge = 2,
        LevelHigh = 3,
        LevelLow = 4,
        NUM_SEQUENCERTRIGGERACTIVATION = 5
    }

    public enum SequencerTriggerSourceEnums
    {
        Off = 0,
        FrameStart = 1,
        NUM_SEQUENCERTRIGGERSOURCE = 2
    }

    /// <summary>
    /// Values are positions, not rates: Baud9600 is 5 and Baud115200 is 10. The bits-per-second
    /// figure exists only in the member name.
    /// </summary>
    public enum SerialPortBaudRateEnums
    {
        Baud300 = 0,
        Baud600 = 1,
        Baud1200 = 2,
        Baud2400 = 3,
        Baud4800 = 4,
        Baud9600 = 5,
        Baud14400 = 6,
        Baud19200 = 7,
        Baud38400 = 8,
        Baud57600 = 9,
        Baud115200 = 10,
        Baud230400 = 11,
        Baud460800 = 12,
        Baud921600 = 13,
        NUM_SERIALPORTBAUDRATE = 14
    }

    public enum SerialPortParityEnums
    {
        None = 0,
        Odd = 1,
        Even = 2,
        Mark = 3,
        Space = 4,
        NUM_SERIALPORTPARITY = 5
    }

    public enum SerialPortSelectorEnums
    {
        SerialPort0 = 0,
        NUM_SERIALPORTSELECTOR = 1
    }

    /// <summary>
    /// Off comes last at 4 rather than at 0 as in the other enums with an Off member. As a result,
    /// the default value of this type is Line0, not Off.
    /// </summary>
    public enum SerialPortSourceEnums
    {
        Line0 = 0,
        Line1 = 1,
        Line2 = 2,
        Line3 = 3,
        Off = 4,
        NUM_SERIALPORTSOURCE = 5
    }

    public enum SerialPortStopBitsEnums
    {
        Bits1 = 0,
        Bits1AndAHalf = 1,
        Bits2 = 2,
        NUM_SERIALPORTSTOPBITS = 3
    }

    public enum SoftwareSignalSelectorEnums
    {
        SoftwareSignal0 = 0,
        SoftwareSignal1 = 1,
        SoftwareSignal2 = 2,
        NUM_SOFTWARESIGNALSELECTOR = 3
    }

    public enum SourceSelectorEnums
    {
        Source0 = 0,
        Source1 = 1,
        Source2 = 2,
        All = 3,
        NUM_SOURCESELECTOR = 4
    }

    /// <summary>
    /// NumberOfStatisticsChannels has no explicit value and follows Lightness at 6, so it is 7, the
    /// number of channels.
    /// </summary>
    public enum StatisticsChannel
    {
        Grey = 0,
        Red = 1,
        Green = 2,
        Blue = 3,
        Hue = 4,
        Saturation = 5,
        Lightness = 6,
        NumberOfStatisticsChannels
    }

    /// <summary>
    /// No values are written here, so Manual is 0, Auto is 1 and the count is 2. Inserting or
    /// reordering members renumbers every member after the change.
    /// </summary>
    public enum StreamBufferCountModeEnum
    {
        Manual,
        Auto,
        NUMSTREAMBUFFERCOUNTMODE
    }

    /// <summary>
    /// Implicitly numbered from OldestFirst at 0 to NewestFirst at 3, with the count at 4. The
    /// count's name lacks the underscore used by most other enums.
    /// </summary>
    public enum StreamBufferHandlingModeEnum
    {
        OldestFirst,
        OldestFirstOverwrite,
        NewestOnly,
        NewestFirst,
        NUMSTREAMBUFFERHANDLINGMODE
    }

    public enum StreamModeEnum
    {
        Socket,
        LWF,
        MVA,
        NUMSTREAMMODE
    }

    /// <summary>
    /// The first five members match TLTypeEnum by value, but Custom is 5 here while TLTypeEnum
    /// inserts Mixed at 5 and moves Custom to 6. An integer cast from this type therefore turns
    /// Custom into Mixed.
    /// </summary>
    public enum StreamTypeEnum
    {
        GigEVision,
        CameraLink,
        CameraLinkHS,
        CoaXPress,
        USB3Vision,
        Custom,
        NUMSTREAMTYPE
    }

    /// <summary>
    /// Declares no fields. The StructLayout Size forces the struct to occupy exactly 104 bytes with
    /// sequential layout, so it acts as an opaque block of that size that exposes no members to
    /// managed code.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 104)]
    internal struct SystemEventRedirector
    {
    }

    /// <summary>
    /// Implicit numbering: GigEVision is 0, Mixed is 5, Custom is 6 and NUMTLTYPE is 7.
    /// </summary>
    public enum TLTypeEnum
    {
        GigEVision,
        CameraLink,
        CameraLinkHS,
        CoaXPress,
        USB3Vision,
        Mixed,
        Custom,
        NUMTLTYPE
    }

    public enum TestPatternEnums
    {
        Off = 0,
        Increment = 1,
        SensorTestPattern = 2,
        NUM_TESTPATTERN = 3
    }

    public enum TestPatternGeneratorSelectorEnums
    {
        Sensor = 0,
        PipelineStart = 1,
        NUM_TESTPATTERNGENERATORSELECTOR = 2
    }

    public enum TimerSelectorEnums
    {
        Timer0 = 0,
        Timer1 = 1,
        Timer2 = 2,
        NUM_TIMERSELECTOR = 3
    }

    /// <summary>
    /// Four states, 0 to 3. TimerIdle is 0, so it is also the default value of the type.
    /// </summary>
    public enum TimerStatusEnums
    {
        TimerIdle = 0,
        TimerTriggerWait = 1,
        TimerActive = 2,
        TimerCompleted = 3,
        NUM_TIMERSTATUS = 4
    }

    public enum TimerTriggerActivationEnums
    {
        RisingEdge = 0,
        FallingEdge = 1,
        AnyEdge = 2,
        LevelHigh = 3,
        LevelLow = 4,
        NUM_TIMERTRIGGERACTIVATION = 5
    }

    /// <summary>
    /// Sources run 0 to 43 with Off at 0, so the default value is Off. Names shared with
    /// TransferTriggerSourceEnums carry different numbers here, for example Line0 is 14 here but 0
    /// there, so values must be converted by name, not by integer.
    /// </summary>
    public enum TimerTriggerSourceEnums
    {
        Off = 0,
        AcquisitionTrigger = 1,
        AcquisitionStart = 2,
        AcquisitionEnd = 3,
        FrameTrigger = 4,
        FrameStart = 5,
        FrameEnd = 6,
        FrameBurstStart = 7,
        FrameBurstEnd = 8,
        LineTrigger = 9,
        LineStart = 10,
        LineEnd = 11,
        ExposureStart = 12,
        ExposureEnd = 13,
        Line0 = 14,
        Line1 = 15,
        Line2 = 16,
        UserOutput0 = 17,
        UserOutput1 = 18,
        UserOutput2 = 19,
        Counter0Start = 20,
        Counter1Start = 21,
        Counter2Start = 22,
        Counter0End = 23,
        Counter1End = 24,
        Counter2End = 25,
        Timer0Start = 26,
        Timer1Start = 27,
        Timer2Start = 28,
        Timer0End = 29,
        Timer1End = 30,
        Timer2End = 31,
        Encoder0 = 32,
        Encoder1 = 33,
        Encoder2 = 34,
        SoftwareSignal0 = 35,
        SoftwareSignal1 = 36,
        SoftwareSignal2 = 37,
        Action0 = 38,
        Action1 = 39,
        Action2 = 40,
        LinkTrigger0 = 41,
        LinkTrigger1 = 42,
        LinkTrigger2 = 43,
        NUM_TIMERTRIGGERSOURCE = 44
    }

    /// <summary>
    /// Color components take 0 to 2 and All is 3, counted in NUM_TRANSFERCOMPONENTSELECTOR (4), as
    /// in the region and transfer selectors.
    /// </summary>
    public enum TransferComponentSelectorEnums
    {
        Red = 0,
        Green = 1,
        Blue = 2,
        All = 3,
        NUM_TRANSFERCOMPONENTSELECTOR = 4
    }

    public enum TransferControlModeEnums
    {
        Basic = 0,
        Automatic = 1,
        UserControlled = 2,
        NUM_TRANSFERCONTROLMODE = 3
    }

    public enum TransferOperationModeEnums
    {
        Continuous = 0,
        MultiBlock = 1,
        NUM_TRANSFEROPERATIONMODE = 2
    }

    /// <summary>
    /// Has a single real member, so NUM_TRANSFERQUEUEMODE is 1 and 0 is the only valid value.
    /// </summary>
    public enum TransferQueueModeEnums
    {
        FirstInFirstOut = 0,
        NUM_TRANSFERQUEUEMODE = 1
    }

    public enum TransferSelectorEnums
    {
        Stream0 = 0,
        Stream1 = 1,
        Stream2 = 2,
        All = 3,
        NUM_TRANSFERSELECTOR = 4
    }

    public enum TransferStatusSelectorEnums
    {
        Streaming = 0,
        Paused = 1,
        Stopping = 2,
        Stopped = 3,
        QueueOverflow = 4,
        NUM_TRANSFERSTATUSSELECTOR = 5
    }

    public enum TransferTriggerActivationEnums
    {
        RisingEdge = 0,
        FallingEdge = 1,
        AnyEdge = 2,
        LevelHigh = 3,
        LevelLow = 4,
        NUM_TRANSFERTRIGGERACTIVATION = 5
    }

    public enum TransferTriggerModeEnums
    {
        Off = 0,
        On = 1,
        NUM_TRANSFERTRIGGERMODE = 2
    }

    public enum TransferTriggerSelectorEnums
    {
        TransferStart = 0,
        TransferStop = 1,
        TransferAbort = 2,
        TransferPause = 3,
        TransferResume = 4,
        TransferActive = 5,
        TransferBurstStart = 6,
        TransferBurstStop = 7,
        NUM_TRANSFERTRIGGERSELECTOR = 8
    }

    /// <summary>
    /// Sources start directly at Line0 with no Off member, so the type's default value selects
    /// Line0.
    /// </summary>
    public enum TransferTriggerSourceEnums
    {
        Line0 = 0,
        Line1 = 1,
        Line2 = 2,
        Counter0Start = 3,
        Counter1Start = 4,
        Counter2Start = 5,
        Counter0End = 6,
        Counter1End = 7,
        Counter2End = 8,
        Timer0Start = 9,
        Timer1Start = 10,
        Timer2Start = 11,
        Timer0End = 12,
        Timer1End = 13,
        Timer2End = 14,
        SoftwareSignal0 = 15,
        SoftwareSignal1 = 16,
        SoftwareSignal2 = 17,
        Action0 = 18,
        Action1 = 19,
        Action2 = 20,
        NUM_TRANSFERTRIGGERSOURCE = 21
    }

    /// <summary>
    /// Levels come first here (LevelLow 0, LevelHigh 1), followed by edges (FallingEdge 2,
    /// RisingEdge 3, AnyEdge 4), the reverse of the sequencer, timer and transfer activation enums.
    /// The default value of this type is LevelLow.
    /// </summary>
    public enum TriggerActivationEnums
    {
        LevelLow = 0,
        LevelHigh = 1,
        FallingEdge = 2,
        RisingEdge = 3,
        AnyEdge = 4,
        NUM_TRIGGERACTIVATION = 5
    }

    public enum TriggerModeEnums
    {
        Off = 0,
        On = 1,
        NUM_TRIGGERMODE = 2
    }

    public enum TriggerOverlapEnums
    {
        Off = 0,
        ReadOut = 1,
        PreviousFrame = 2,
        NUM_TRIGGEROVERLAP = 3
    }

    public enum TriggerSelectorEnums
    {
        AcquisitionStart = 0,
        FrameStart = 1,
        FrameBurstStart = 2,
        NUM_TRIGGERSELECTOR = 3
    }

    /// <summary>
    /// Software is 0 and therefore the default value. Counter sources stop at Counter1 and logic
    /// blocks at LogicBlock1, and the count is 16.
    /// </summary>
    public enum TriggerSourceEnums
    {
        Software = 0,
        Line0 = 1,
        Line1 = 2,
        Line2 = 3,
        Line3 = 4,
        UserOutput0 = 5,
        UserOutput1 = 6,
        UserOutput2 = 7,
        UserOutput3 = 8,
        Counter0Start = 9,
        Counter1Start = 10,
        Counter0End = 11,
        Counter1End = 12,
        LogicBlock0 = 13,
        LogicBlock1 = 14,
        Action0 = 15,
        NUM_TRIGGERSOURCE = 16
    }

    public enum UserOutputSelectorEnums
    {
        UserOutput0 = 0,
        UserOutput1 = 1,
        UserOutput2 = 2,
        UserOutput3 = 3,
        NUM_USEROUTPUTSELECTOR = 4
    }

    /// <summary>
    /// Same members and values as UserSetSelectorEnums, so a value read from one maps by integer to
    /// the same-named member of the other.
    /// </summary>
    public enum UserSetDefaultEnums
    {
        Default = 0,
        UserSet0 = 1,
        UserSet1 = 2,
        NUM_USERSETDEFAULT = 3
    }

    public enum UserSetSelectorEnums
    {
        Default = 0,
        UserSet0 = 1,
        UserSet1 = 2,
        NUM_USERSETSELECTOR = 3
    }

    /// <summary>
    /// All is 0 here, first rather than last as in the region and transfer selectors, so the type's
    /// default value is All. Nine choices precede the count at 9.
    /// </summary>
    public enum WhiteClipSelectorEnums
    {
        All = 0,
        Red = 1,
        Green = 2,
        Blue = 3,
        Y = 4,
        U = 5,
        V = 6,
        Tap1 = 7,
        Tap2 = 8,
        NUM_WHITECLIPSELECTOR = 9
    }
}
