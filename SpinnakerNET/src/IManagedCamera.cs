/*
 * Declares the contract for a managed camera handle: a lifecycle (initialize, deinitialize,
 * dispose) plus one typed property per camera feature, each property typed as a GenApi node rather
 * than as a plain value. Init hands back an INodeMap, and the node-typed properties belong to the
 * same GenApi node family, so callers read, write or execute camera features through these node
 * objects. Many features come in groups keyed by a selector Enumeration, so the selector must be
 * written before the dependent nodes are touched. The only escape to native code is a raw pointer
 * getter, which forces callers into an unsafe context.
 */
using System;
using SpinnakerNET.GenApi;

namespace SpinnakerNET
{
    /// <summary>
    /// Implementations combine the members of IManagedCameraBase with IDisposable, so a camera can
    /// sit in a using block and be released deterministically. Because every feature property is
    /// declared with both get and set, the set accessor takes a node object, such as an Integer or
    /// a Command, not a number or string. Changing the camera's setting therefore goes through the
    /// node the getter returns, not through assignment to the property.
    /// </summary>
    public interface IManagedCamera : IManagedCameraBase, IDisposable
    {
        /// <summary>
        /// Returns an INodeMap, the GenApi tree that the node-typed properties below are drawn
        /// from. In Spinnaker a camera must be initialized before its feature nodes can be used, so
        /// call this first.
        /// </summary>
        INodeMap Init();
        /// <summary>
        /// Counterpart to Init. Once it has run, node objects obtained through this interface
        /// should not be relied on until Init is called again.
        /// </summary>
        void DeInit();
        /// <summary>
        /// Returns a raw pointer to a native Spinnaker.CameraPtr. Callers must compile with unsafe
        /// code enabled. The garbage collector does not track the pointer, so the caller must keep
        /// the managed camera alive while using it.
        /// </summary>
        unsafe Spinnaker.CameraPtr* GetNativeCameraPtr(); 

        /// <summary>
        /// LUT nodes form a selector group: LUTSelector picks the table, LUTIndex picks an entry in
        /// it, and LUTValue reads or writes that entry. Write them in that order, selector then
        /// index then value, or LUTValue addresses the wrong cell. LUTValueAll, further down, is a
        /// Register that exposes the selected table as one block.
        /// </summary>
        Integer LUTIndex { get; set; }
        BoolNode LUTEnable { get; set; }
        Integer LUTValue { get; set; }
        Enumeration LUTSelector { get; set; }
        /// <summary>
        /// ExposureTime is a Float node whose writability depends on ExposureAuto and ExposureMode,
        /// declared below. When the camera's automatic exposure is running, the camera, not the
        /// caller, drives this value.
        /// </summary>
        Float ExposureTime { get; set; }
        /// <summary>
        /// Command nodes perform an action when executed rather than holding a value.
        /// AcquisitionStart and AcquisitionStop bracket image capture, and settings locked during
        /// acquisition have to be changed outside that bracket.
        /// </summary>
        Command AcquisitionStop { get; set; }
        /// <summary>
        /// AcquisitionResultingFrameRate is the rate the camera will actually achieve given
        /// exposure, format and bandwidth. It can be lower than the requested AcquisitionFrameRate,
        /// so read it back after changing settings instead of assuming the request took effect.
        /// </summary>
        Float AcquisitionResultingFrameRate { get; set; }
        Float AcquisitionLineRate { get; set; }
        Command AcquisitionStart { get; set; }
        /// <summary>
        /// TriggerSoftware only produces a trigger when, for the trigger chosen by TriggerSelector,
        /// TriggerMode is on and TriggerSource selects the software source. Otherwise executing it
        /// has no effect on capture.
        /// </summary>
        Command TriggerSoftware { get; set; }
        Enumeration ExposureMode { get; set; }
        Enumeration AcquisitionMode { get; set; }
        /// <summary>
        /// AcquisitionFrameCount sets how many frames a multi-frame acquisition captures, so it
        /// matters only when AcquisitionMode selects that mode. AcquisitionBurstFrameCount plays
        /// the same role per trigger when triggering in bursts.
        /// </summary>
        Integer AcquisitionFrameCount { get; set; }
        Enumeration TriggerSource { get; set; }
        Enumeration TriggerActivation { get; set; }
        Enumeration SensorShutterMode { get; set; }
        Float TriggerDelay { get; set; }
        /// <summary>
        /// TriggerMode, TriggerSource, TriggerActivation, TriggerDelay and TriggerOverlap all apply
        /// to the trigger currently chosen by TriggerSelector. Set the selector first, then
        /// configure the rest.
        /// </summary>
        Enumeration TriggerMode { get; set; }
        Float AcquisitionFrameRate { get; set; }
        Enumeration TriggerOverlap { get; set; }
        Enumeration TriggerSelector { get; set; }
        /// <summary>
        /// AcquisitionFrameRateEnable gates AcquisitionFrameRate. While it is false the camera
        /// ignores the requested rate.
        /// </summary>
        BoolNode AcquisitionFrameRateEnable { get; set; }
        Enumeration ExposureAuto { get; set; }
        Integer AcquisitionBurstFrameCount { get; set; }
        /// <summary>
        /// Event data nodes hold the payload of the most recent event of each kind, typically with
        /// a Timestamp and a FrameID node beside it. EventTest has only a Timestamp, while
        /// EventError also carries EventErrorCode. Values are meaningful only after that event was
        /// enabled and has occurred.
        /// </summary>
        Integer EventTest { get; set; }
        Integer EventTestTimestamp { get; set; }
        Integer EventExposureEndFrameID { get; set; }
        Integer EventExposureEnd { get; set; }
        Integer EventExposureEndTimestamp { get; set; }
        Integer EventError { get; set; }
        Integer EventErrorTimestamp { get; set; }
        Integer EventErrorCode { get; set; }
        Integer EventErrorFrameID { get; set; }
        /// <summary>
        /// EventSelector chooses which event EventNotification turns on or off. Enabling an event
        /// is therefore two writes in order: selector, then notification.
        /// </summary>
        Enumeration EventSelector { get; set; }
        BoolNode EventSerialReceiveOverflow { get; set; }
        Integer EventSerialPortReceive { get; set; }
        Integer EventSerialPortReceiveTimestamp { get; set; }
        /// <summary>
        /// EventSerialData is a StringNode paired with EventSerialDataLength. Read the length
        /// together with the data rather than relying on the string's own length.
        /// </summary>
        StringNode EventSerialData { get; set; }
        Integer EventSerialDataLength { get; set; }
        Enumeration EventNotification { get; set; }
        /// <summary>
        /// LogicBlock nodes are a nested selector group. LogicBlockSelector picks the block,
        /// LogicBlockLUTSelector and LogicBlockLUTInputSelector pick the table and input, and
        /// LogicBlockLUTRowIndex picks the row that LogicBlockLUTOutputValue reads or writes.
        /// LogicBlockLUTOutputValueAll covers the outputs as one integer.
        /// </summary>
        Integer LogicBlockLUTRowIndex { get; set; }
        Enumeration LogicBlockSelector { get; set; }
        Enumeration LogicBlockLUTInputActivation { get; set; }
        Enumeration LogicBlockLUTInputSelector { get; set; }
        Enumeration LogicBlockLUTInputSource { get; set; }
        BoolNode LogicBlockLUTOutputValue { get; set; }
        Integer LogicBlockLUTOutputValueAll { get; set; }
        Enumeration LogicBlockLUTSelector { get; set; }
        /// <summary>
        /// ColorTransformationValue is addressed by two selectors: ColorTransformationSelector
        /// chooses the transform and ColorTransformationValueSelector chooses the matrix element.
        /// Both must be set before reading or writing the Float. ColorTransformationEnable decides
        /// whether the transform is applied at all.
        /// </summary>
        Float ColorTransformationValue { get; set; }
        BoolNode ColorTransformationEnable { get; set; }
        Enumeration ColorTransformationSelector { get; set; }
        Enumeration RgbTransformLightSource { get; set; }
        Float Saturation { get; set; }
        BoolNode SaturationEnable { get; set; }
        Enumeration ColorTransformationValueSelector { get; set; }
        /// <summary>
        /// TimestampLatchValue is filled when the TimestampLatch command executes, so execute the
        /// latch before reading it. TimestampReset restarts the camera's timestamp counter, which
        /// shifts every later Timestamp, event timestamp and chunk timestamp.
        /// </summary>
        Integer TimestampLatchValue { get; set; }
        Command TimestampReset { get; set; }
        /// <summary>
        /// The Device* StringNodes report identity, such as serial number, model, vendor and
        /// firmware. DeviceUserID is the writable one among them, usable to tell cameras apart.
        /// </summary>
        StringNode DeviceUserID { get; set; }
        Float DeviceTemperature { get; set; }
        Integer MaxDeviceResetTime { get; set; }
        Integer DeviceTLVersionMinor { get; set; }
        StringNode DeviceSerialNumber { get; set; }
        StringNode DeviceVendorName { get; set; }
        Enumeration DeviceRegistersEndianness { get; set; }
        StringNode DeviceManufacturerInfo { get; set; }
        Integer DeviceLinkSpeed { get; set; }
        Integer LinkUptime { get; set; }
        Integer DeviceEventChannelCount { get; set; }
        Command TimestampLatch { get; set; }
        Enumeration DeviceScanType { get; set; }
        /// <summary>
        /// DeviceReset and FactoryReset are Commands that act on the device itself. After either
        /// one runs, the connection and any cached node state should be treated as gone.
        /// </summary>
        Command DeviceReset { get; set; }
        Enumeration DeviceCharacterSet { get; set; }
        Integer DeviceLinkThroughputLimit { get; set; }
        StringNode DeviceFirmwareVersion { get; set; }
        Integer DeviceStreamChannelCount { get; set; }
        Enumeration DeviceTLType { get; set; }
        StringNode DeviceVersion { get; set; }
        Enumeration DevicePowerSupplySelector { get; set; }
        StringNode SensorDescription { get; set; }
        StringNode DeviceModelName { get; set; }
        Integer DeviceTLVersionMajor { get; set; }
        /// <summary>
        /// DeviceTemperatureSelector chooses which sensor DeviceTemperature reports. Similarly,
        /// DevicePowerSupplySelector chooses what PowerSupplyVoltage and PowerSupplyCurrent
        /// describe.
        /// </summary>
        Enumeration DeviceTemperatureSelector { get; set; }
        Integer EnumerationCount { get; set; }
        Float PowerSupplyCurrent { get; set; }
        StringNode DeviceID { get; set; }
        Integer DeviceUptime { get; set; }
        Integer DeviceLinkCurrentThroughput { get; set; }
        Integer DeviceMaxThroughput { get; set; }
        Command FactoryReset { get; set; }
        Float PowerSupplyVoltage { get; set; }
        Enumeration DeviceIndicatorMode { get; set; }
        Float DeviceLinkBandwidthReserve { get; set; }
        /// <summary>
        /// AasRoi nodes describe a rectangle using offsets, width and height, plus an enable flag.
        /// As with the image ROI, an offset plus its extent has to fit inside the frame, so shrink
        /// the size before moving the offset outward.
        /// </summary>
        Integer AasRoiOffsetY { get; set; }
        Integer AasRoiOffsetX { get; set; }
        Enumeration AutoExposureControlPriority { get; set; }
        /// <summary>
        /// The automatic exposure and white balance tuning nodes are mostly lower and upper limit
        /// pairs and damping factors. Each pair bounds what the automatic algorithm may choose, so
        /// keep the lower limit at or below the upper one when changing both.
        /// </summary>
        Float BalanceWhiteAutoLowerLimit { get; set; }
        Float BalanceWhiteAutoDamping { get; set; }
        Integer AasRoiHeight { get; set; }
        Float AutoExposureGreyValueUpperLimit { get; set; }
        Float AutoExposureTargetGreyValue { get; set; }
        Float AutoExposureGainLowerLimit { get; set; }
        Float AutoExposureGreyValueLowerLimit { get; set; }
        Enumeration AutoExposureMeteringMode { get; set; }
        Float AutoExposureExposureTimeUpperLimit { get; set; }
        Float AutoExposureGainUpperLimit { get; set; }
        Float AutoExposureControlLoopDamping { get; set; }
        Float AutoExposureEVCompensation { get; set; }
        Float AutoExposureExposureTimeLowerLimit { get; set; }
        Enumeration BalanceWhiteAutoProfile { get; set; }
        Enumeration AutoAlgorithmSelector { get; set; }
        Enumeration AutoExposureTargetGreyValueAuto { get; set; }
        BoolNode AasRoiEnable { get; set; }
        Enumeration AutoExposureLightingMode { get; set; }
        Integer AasRoiWidth { get; set; }
        Float BalanceWhiteAutoUpperLimit { get; set; }
        Integer LinkErrorCount { get; set; }
        BoolNode GevCurrentIPConfigurationDHCP { get; set; }
        Integer GevInterfaceSelector { get; set; }
        Integer GevSCPD { get; set; }
        Integer GevTimestampTickFrequency { get; set; }
        Integer GevSCPSPacketSize { get; set; }
        Integer GevCurrentDefaultGateway { get; set; }
        BoolNode GevSCCFGUnconditionalStreaming { get; set; }
        Integer GevMCTT { get; set; }
        BoolNode GevSCPSDoNotFragment { get; set; }
        Integer GevCurrentSubnetMask { get; set; }
        /// <summary>
        /// GevStreamChannelSelector chooses which stream channel the GevSC* nodes, such as
        /// GevSCPSPacketSize and GevSCPD, apply to. GevInterfaceSelector does the same for the
        /// per-interface address nodes.
        /// </summary>
        Integer GevStreamChannelSelector { get; set; }
        Integer GevCurrentIPAddress { get; set; }
        Integer GevMCSP { get; set; }
        Integer GevGVCPPendingTimeout { get; set; }
        Enumeration GevIEEE1588Status { get; set; }
        StringNode GevFirstURL { get; set; }
        Integer GevMACAddress { get; set; }
        Integer GevPersistentSubnetMask { get; set; }
        Integer GevMCPHostPort { get; set; }
        Integer GevSCPHostPort { get; set; }
        BoolNode GevGVCPPendingAck { get; set; }
        Integer GevSCPInterfaceIndex { get; set; }
        BoolNode GevSupportedOption { get; set; }
        Enumeration GevIEEE1588Mode { get; set; }
        BoolNode GevCurrentIPConfigurationLLA { get; set; }
        Integer GevSCSP { get; set; }
        BoolNode GevIEEE1588 { get; set; }
        BoolNode GevSCCFGExtendedChunkData { get; set; }
        Integer GevPersistentIPAddress { get; set; }
        BoolNode GevCurrentIPConfigurationPersistentIP { get; set; }
        Enumeration GevIEEE1588ClockAccuracy { get; set; }
        /// <summary>
        /// GevHeartbeatTimeout sets how long the camera waits for host traffic before dropping
        /// control. GevGVCPHeartbeatDisable turns that check off, which keeps the link alive while
        /// paused in a debugger.
        /// </summary>
        Integer GevHeartbeatTimeout { get; set; }
        Integer GevPersistentDefaultGateway { get; set; }
        Enumeration GevCCP { get; set; }
        Integer GevMCDA { get; set; }
        Integer GevSCDA { get; set; }
        Integer GevSCPDirection { get; set; }
        BoolNode GevSCPSFireTestPacket { get; set; }
        StringNode GevSecondURL { get; set; }
        Enumeration GevSupportedOptionSelector { get; set; }
        BoolNode GevGVCPHeartbeatDisable { get; set; }
        Integer GevMCRC { get; set; }
        BoolNode GevSCPSBigEndian { get; set; }
        Integer GevNumberOfInterfaces { get; set; }
        Integer TLParamsLocked { get; set; }
        /// <summary>
        /// PayloadSize gives the number of bytes one image buffer needs and follows from format and
        /// ROI. For example, a Width of 640, a Height of 480 and an 8-bit mono PixelFormat give 640
        /// × 480 × 1 = 307200. Reread it after changing Width, Height or PixelFormat.
        /// </summary>
        Integer PayloadSize { get; set; }
        Integer PacketResendRequestCount { get; set; }
        BoolNode SharpeningEnable { get; set; }
        /// <summary>
        /// BlackLevel, Gain and BalanceRatio are each addressed by their own selector:
        /// BlackLevelSelector, GainSelector and BalanceRatioSelector. GainAuto and BalanceWhiteAuto
        /// decide whether the camera overrides the manual values.
        /// </summary>
        Enumeration BlackLevelSelector { get; set; }
        BoolNode GammaEnable { get; set; }
        BoolNode SharpeningAuto { get; set; }
        BoolNode BlackLevelClampingEnable { get; set; }
        Float BalanceRatio { get; set; }
        Enumeration BalanceWhiteAuto { get; set; }
        Float SharpeningThreshold { get; set; }
        Enumeration GainAuto { get; set; }
        Float Sharpening { get; set; }
        Float Gain { get; set; }
        Enumeration BalanceRatioSelector { get; set; }
        Enumeration GainSelector { get; set; }
        Float BlackLevel { get; set; }
        Integer BlackLevelRaw { get; set; }
        Float Gamma { get; set; }
        /// <summary>
        /// DefectTableIndex chooses the table entry that DefectTableCoordinateX and
        /// DefectTableCoordinateY address, and DefectTablePixelCount bounds the index.
        /// DefectTableApply, DefectTableSave and DefectTableFactoryRestore are Commands acting on
        /// the table as a whole.
        /// </summary>
        Integer DefectTableIndex { get; set; }
        Command DefectTableFactoryRestore { get; set; }
        Integer DefectTableCoordinateY { get; set; }
        Command DefectTableSave { get; set; }
        Enumeration DefectCorrectionMode { get; set; }
        Integer DefectTableCoordinateX { get; set; }
        Integer DefectTablePixelCount { get; set; }
        BoolNode DefectCorrectStaticEnable { get; set; }
        Command DefectTableApply { get; set; }
        /// <summary>
        /// UserSetSave and UserSetLoad act on the set chosen by UserSetSelector. UserSetDefault
        /// chooses the set the camera starts from, so select before saving or loading.
        /// </summary>
        BoolNode UserSetFeatureEnable { get; set; }
        Command UserSetSave { get; set; }
        Enumeration UserSetSelector { get; set; }
        Command UserSetLoad { get; set; }
        Enumeration UserSetDefault { get; set; }
        /// <summary>
        /// Serial port nodes follow SerialPortSelector. Baud rate, data bits, parity and stop bits
        /// configure the port. The queue nodes report how full the transmit and receive queues are,
        /// and the error counters accumulate framing and parity faults.
        /// </summary>
        Enumeration SerialPortBaudRate { get; set; }
        Integer SerialPortDataBits { get; set; }
        Enumeration SerialPortParity { get; set; }
        Integer SerialTransmitQueueMaxCharacterCount { get; set; }
        Integer SerialReceiveQueueCurrentCharacterCount{ get; set; }
        Enumeration SerialPortSelector { get; set; }
        Enumeration SerialPortStopBits { get; set; }
        Command SerialReceiveQueueClear { get; set; }
        Integer SerialReceiveFramingErrorCount { get; set; }
        Integer SerialTransmitQueueCurrentCharacterCount { get; set; }
        Integer SerialReceiveParityErrorCount { get; set; }
        Enumeration SerialPortSource { get; set; }
        Integer SerialReceiveQueueMaxCharacterCount { get; set; }
        /// <summary>
        /// Sequencer editing follows a fixed order: turn SequencerMode off, turn
        /// SequencerConfigurationMode on, choose a set with SequencerSetSelector, adjust features,
        /// then execute SequencerSetSave. Finally turn configuration off and SequencerMode on.
        /// SequencerSetNext and SequencerSetStart define the path through the sets.
        /// </summary>
        Integer SequencerSetStart { get; set; }
        Enumeration SequencerMode { get; set; }
        Enumeration SequencerConfigurationValid { get; set; }
        Enumeration SequencerSetValid { get; set; }
        Integer SequencerSetSelector { get; set; }
        Enumeration SequencerTriggerActivation { get; set; }
        Enumeration SequencerConfigurationMode { get; set; }
        Command SequencerSetSave { get; set; }
        Enumeration SequencerTriggerSource { get; set; }
        Integer SequencerSetActive { get; set; }
        Integer SequencerSetNext { get; set; }
        Command SequencerSetLoad { get; set; }
        Integer SequencerPathSelector { get; set; }
        BoolNode SequencerFeatureEnable { get; set; }
        /// <summary>
        /// Transfer nodes control how captured blocks leave the camera. TransferStart and
        /// TransferStop bracket output, and the queue counters report block backlog, including
        /// overflow.
        /// </summary>
        Integer TransferBlockCount { get; set; }
        Command TransferStart { get; set; }
        Integer TransferQueueMaxBlockCount { get; set; }
        Integer TransferQueueCurrentBlockCount { get; set; }
        Enumeration TransferQueueMode { get; set; }
        Enumeration TransferOperationMode { get; set; }
        Command TransferStop { get; set; }
        Integer TransferQueueOverflowCount { get; set; }
        Enumeration TransferControlMode { get; set; }
        /// <summary>
        /// Chunk nodes read per-image metadata attached to each buffer. Chunk output requires
        /// ChunkModeActive, and each kind is switched on by choosing it with ChunkSelector and then
        /// setting ChunkEnable. The Chunk* value nodes describe the image they arrived with, not
        /// the current camera settings.
        /// </summary>
        Float ChunkBlackLevel { get; set; }
        Integer ChunkFrameID { get; set; }
        StringNode ChunkSerialData { get; set; }
        Float ChunkExposureTime { get; set; }
        Integer ChunkCompressionMode { get; set; }
        Float ChunkCompressionRatio { get; set; }
        BoolNode ChunkSerialReceiveOverflow { get; set; }
        Integer ChunkTimestamp { get; set; }
        BoolNode ChunkModeActive { get; set; }
        Integer ChunkExposureEndLineStatusAll { get; set; }
        Enumeration ChunkGainSelector { get; set; }
        Enumeration ChunkSelector { get; set; }
        Enumeration ChunkBlackLevelSelector { get; set; }
        Integer ChunkWidth { get; set; }
        Integer ChunkImage { get; set; }
        Integer ChunkHeight { get; set; }
        Enumeration ChunkPixelFormat { get; set; }
        Float ChunkGain { get; set; }
        Integer ChunkSequencerSetActive { get; set; }
        Integer ChunkCRC { get; set; }
        Integer ChunkOffsetX { get; set; }
        Integer ChunkOffsetY { get; set; }
        BoolNode ChunkEnable { get; set; }
        Integer ChunkSerialDataLength { get; set; }
        /// <summary>
        /// File access is a selector-driven sequence. Choose the file with FileSelector and the
        /// operation with FileOperationSelector, set FileOpenMode, FileAccessOffset and
        /// FileAccessLength as needed, then execute FileOperationExecute. FileOperationStatus and
        /// FileOperationResult report the outcome, and data passes through the FileAccessBuffer
        /// Register.
        /// </summary>
        Integer FileAccessOffset { get; set; }
        Integer FileAccessLength { get; set; }
        Enumeration FileOperationStatus { get; set; }
        Command FileOperationExecute { get; set; }
        Enumeration FileOpenMode { get; set; }
        Integer FileOperationResult { get; set; }
        Enumeration FileOperationSelector { get; set; }
        Enumeration FileSelector { get; set; }
        Integer FileSize { get; set; }
        Enumeration BinningSelector { get; set; }
        Integer PixelDynamicRangeMin { get; set; }
        Integer PixelDynamicRangeMax { get; set; }
        Integer OffsetY { get; set; }
        /// <summary>
        /// Binning and decimation, chosen by BinningSelector and DecimationSelector, shrink the
        /// readout. That can change WidthMax, HeightMax and PayloadSize, so reapply the ROI after
        /// changing them.
        /// </summary>
        Integer BinningHorizontal { get; set; }
        /// <summary>
        /// Width, Height, OffsetX and OffsetY define the image ROI inside WidthMax and HeightMax,
        /// so an offset plus its size must not exceed the maximum. For example, with WidthMax at
        /// 1440 and Width at 1000, OffsetX can be at most 440. To widen the image after moving it
        /// right, lower OffsetX first.
        /// </summary>
        Integer Width { get; set; }
        Enumeration TestPatternGeneratorSelector { get; set; }
        Float CompressionRatio { get; set; }
        Enumeration CompressionSaturationPriority { get; set; }
        BoolNode ReverseX { get; set; }
        BoolNode ReverseY { get; set; }
        Enumeration TestPattern { get; set; }
        Enumeration PixelColorFilter { get; set; }
        Integer WidthMax { get; set; }
        Enumeration AdcBitDepth { get; set; }
        Integer BinningVertical { get; set; }
        Enumeration DecimationHorizontalMode { get; set; }
        Enumeration BinningVerticalMode { get; set; }
        Integer OffsetX { get; set; }
        Integer HeightMax { get; set; }
        Integer DecimationHorizontal { get; set; }
        Enumeration PixelSize { get; set; }
        Integer SensorHeight { get; set; }
        Enumeration DecimationSelector { get; set; }
        BoolNode IspEnable { get; set; }
        BoolNode AdaptiveCompressionEnable { get; set; }
        Enumeration ImageCompressionMode { get; set; }
        Integer DecimationVertical { get; set; }
        Integer Height { get; set; }
        Enumeration BinningHorizontalMode { get; set; }
        Enumeration PixelFormat { get; set; }
        Integer SensorWidth { get; set; }
        Enumeration DecimationVerticalMode { get; set; }
        Command TestEventGenerate { get; set; }
        Command TriggerEventTest { get; set; }
        Integer GuiXmlManifestAddress { get; set; }
        /// <summary>
        /// Test0001 and V3_3Enable are declared with the same node types and accessors as every
        /// other feature.
        /// </summary>
        Integer Test0001 { get; set; }
        BoolNode V3_3Enable { get; set; }
        Enumeration LineMode { get; set; }
        Enumeration LineSource { get; set; }
        Enumeration LineInputFilterSelector { get; set; }
        /// <summary>
        /// UserOutputValue sets the output chosen by UserOutputSelector. UserOutputValueAll writes
        /// all outputs at once as a bit field, and UserOutputValueAllMask limits which bits that
        /// write affects.
        /// </summary>
        BoolNode UserOutputValue { get; set; }
        Integer UserOutputValueAll { get; set; }
        Enumeration UserOutputSelector { get; set; }
        BoolNode LineStatus { get; set; }
        Enumeration LineFormat { get; set; }
        Integer LineStatusAll { get; set; }
        Enumeration LineSelector { get; set; }
        Enumeration ExposureActiveMode { get; set; }
        BoolNode LineInverter { get; set; }
        Float LineFilterWidth { get; set; }
        /// <summary>
        /// Counter nodes follow CounterSelector. Trigger, event and reset sources each have an
        /// activation edge or level. CounterValueAtReset keeps the count captured when the counter
        /// was last reset, and CounterReset is the Command that resets it.
        /// </summary>
        Enumeration CounterTriggerActivation { get; set; }
        Integer CounterValue { get; set; }
        Enumeration CounterSelector { get; set; }
        Integer CounterValueAtReset { get; set; }
        Enumeration CounterStatus { get; set; }
        Enumeration CounterTriggerSource { get; set; }
        Integer CounterDelay { get; set; }
        Enumeration CounterResetSource { get; set; }
        Enumeration CounterEventSource { get; set; }
        Enumeration CounterEventActivation { get; set; }
        Integer CounterDuration { get; set; }
        Enumeration CounterResetActivation { get; set; }
        Enumeration DeviceType { get; set; }
        StringNode DeviceFamilyName { get; set; }
        /// <summary>
        /// DeviceSFNCVersionMajor, DeviceSFNCVersionMinor and DeviceSFNCVersionSubMinor form one
        /// version triple, with similar triples for the transport layer and manifests.
        /// DeviceManifestEntrySelector chooses which manifest entry the DeviceManifest* nodes
        /// describe.
        /// </summary>
        Integer DeviceSFNCVersionMajor { get; set; }
        Integer DeviceSFNCVersionMinor { get; set; }
        Integer DeviceSFNCVersionSubMinor { get; set; }
        Integer DeviceManifestEntrySelector { get; set; }
        Integer DeviceManifestXMLMajorVersion { get; set; }
        Integer DeviceManifestXMLMinorVersion { get; set; }
        Integer DeviceManifestXMLSubMinorVersion { get; set; }
        Integer DeviceManifestSchemaMajorVersion { get; set; }
        Integer DeviceManifestSchemaMinorVersion { get; set; }
        StringNode DeviceManifestPrimaryURL { get; set; }
        StringNode DeviceManifestSecondaryURL { get; set; }
        Integer DeviceTLVersionSubMinor { get; set; }
        Integer DeviceGenCPVersionMajor { get; set; }
        Integer DeviceGenCPVersionMinor { get; set; }
        /// <summary>
        /// DeviceConnectionSelector, DeviceLinkSelector and DeviceStreamChannelSelector each pick
        /// the instance that the DeviceConnection*, DeviceLink* and DeviceStreamChannel* nodes
        /// address, so set the selector before reading speed, status or packet size.
        /// </summary>
        Integer DeviceConnectionSelector { get; set; }
        Integer DeviceConnectionSpeed { get; set; }
        Enumeration DeviceConnectionStatus { get; set; }
        Integer DeviceLinkSelector { get; set; }
        Enumeration DeviceLinkThroughputLimitMode { get; set; }
        Integer DeviceLinkConnectionCount { get; set; }
        Enumeration DeviceLinkHeartbeatMode { get; set; }
        Float DeviceLinkHeartbeatTimeout { get; set; }
        Float DeviceLinkCommandTimeout { get; set; }
        Integer DeviceStreamChannelSelector { get; set; }
        Enumeration DeviceStreamChannelType { get; set; }
        Integer DeviceStreamChannelLink { get; set; }
        Enumeration DeviceStreamChannelEndianness { get; set; }
        Integer DeviceStreamChannelPacketSize { get; set; }
        /// <summary>
        /// DeviceFeaturePersistenceStart and DeviceFeaturePersistenceEnd bracket a batch of feature
        /// writes, as do DeviceRegistersStreamingStart and DeviceRegistersStreamingEnd.
        /// DeviceRegistersCheck is executed before reading DeviceRegistersValid, which reports
        /// whether the batch left the camera consistent.
        /// </summary>
        Command DeviceFeaturePersistenceStart { get; set; }
        Command DeviceFeaturePersistenceEnd { get; set; }
        Command DeviceRegistersStreamingStart { get; set; }
        Command DeviceRegistersStreamingEnd { get; set; }
        Command DeviceRegistersCheck { get; set; }
        BoolNode DeviceRegistersValid { get; set; }
        Enumeration DeviceClockSelector { get; set; }
        Float DeviceClockFrequency { get; set; }
        Enumeration DeviceSerialPortSelector { get; set; }
        Enumeration DeviceSerialPortBaudRate { get; set; }
        Integer Timestamp { get; set; }
        Enumeration SensorTaps { get; set; }
        Enumeration SensorDigitizationTaps { get; set; }
        Enumeration RegionSelector { get; set; }
        Enumeration RegionMode { get; set; }
        Enumeration RegionDestination { get; set; }
        Enumeration ImageComponentSelector { get; set; }
        BoolNode ImageComponentEnable { get; set; }
        Integer LinePitch { get; set; }
        Enumeration PixelFormatInfoSelector { get; set; }
        Integer PixelFormatInfoID { get; set; }
        Enumeration Deinterlacing { get; set; }
        Enumeration ImageCompressionRateOption { get; set; }
        Integer ImageCompressionQuality { get; set; }
        Float ImageCompressionBitrate { get; set; }
        Enumeration ImageCompressionJPEGFormatOption { get; set; }
        /// <summary>
        /// AcquisitionAbort and AcquisitionArm are Commands alongside AcquisitionStart and
        /// AcquisitionStop. AcquisitionStatus is a BoolNode reporting the state chosen by
        /// AcquisitionStatusSelector.
        /// </summary>
        Command AcquisitionAbort { get; set; }
        Command AcquisitionArm { get; set; }
        Enumeration AcquisitionStatusSelector { get; set; }
        BoolNode AcquisitionStatus { get; set; }
        /// <summary>
        /// TriggerDivider and TriggerMultiplier scale the incoming trigger rate for the selected
        /// trigger. For example, a divider of 2 turns a 100 Hz input into 50 triggers per second.
        /// </summary>
        Integer TriggerDivider { get; set; }
        Integer TriggerMultiplier { get; set; }
        Enumeration ExposureTimeMode { get; set; }
        Enumeration ExposureTimeSelector { get; set; }
        Enumeration GainAutoBalance { get; set; }
        Enumeration BlackLevelAuto { get; set; }
        Enumeration BlackLevelAutoBalance { get; set; }
        Enumeration WhiteClipSelector { get; set; }
        Float WhiteClip { get; set; }
        /// <summary>
        /// LUTValueAll is a Register, so it moves the selected LUT as a raw byte block rather than
        /// entry by entry through LUTIndex and LUTValue.
        /// </summary>
        Register LUTValueAll { get; set; }
        Integer UserOutputValueAllMask { get; set; }
        Command CounterReset { get; set; }
        /// <summary>
        /// Timer nodes follow TimerSelector. TimerDelay and TimerDuration shape the pulse,
        /// TimerTriggerSource and TimerTriggerActivation start it, and TimerValue and TimerStatus
        /// report progress.
        /// </summary>
        Enumeration TimerSelector { get; set; }
        Float TimerDuration { get; set; }
        Float TimerDelay { get; set; }
        Command TimerReset { get; set; }
        Float TimerValue { get; set; }
        Enumeration TimerStatus { get; set; }
        Enumeration TimerTriggerSource { get; set; }
        Enumeration TimerTriggerActivation { get; set; }
        /// <summary>
        /// Encoder nodes follow EncoderSelector. EncoderSourceA and EncoderSourceB name the two
        /// input lines, EncoderDivider scales the counted steps, and EncoderValueAtReset keeps the
        /// position captured at the last reset.
        /// </summary>
        Enumeration EncoderSelector { get; set; }
        Enumeration EncoderSourceA { get; set; }
        Enumeration EncoderSourceB { get; set; }
        Enumeration EncoderMode { get; set; }
        Integer EncoderDivider { get; set; }
        Enumeration EncoderOutputMode { get; set; }
        Enumeration EncoderStatus { get; set; }
        Float EncoderTimeout { get; set; }
        Enumeration EncoderResetSource { get; set; }
        Enumeration EncoderResetActivation { get; set; }
        Command EncoderReset { get; set; }
        Integer EncoderValue { get; set; }
        Integer EncoderValueAtReset { get; set; }
        Enumeration SoftwareSignalSelector { get; set; }
        Command SoftwareSignalPulse { get; set; }
        /// <summary>
        /// An action command is accepted only when ActionDeviceKey matches, ActionGroupKey matches,
        /// and ActionGroupMask ANDed with the command's mask is nonzero. For example, a mask of 0x3
        /// and a command mask of 0x2 give 0x2, so it fires, while a command mask of 0x4 gives 0, so
        /// it does not.
        /// </summary>
        Enumeration ActionUnconditionalMode { get; set; }
        Integer ActionDeviceKey { get; set; }
        Integer ActionQueueSize { get; set; }
        Integer ActionSelector { get; set; }
        Integer ActionGroupMask { get; set; }
        Integer ActionGroupKey { get; set; }
        /// <summary>
        /// From here on, each event appears as a triple: a value node, its Timestamp and its
        /// FrameID. The numbered variants, such as Counter0 and Counter1, Line0 and Line1, are
        /// separate events that are enabled separately through EventSelector.
        /// </summary>
        Integer EventAcquisitionTrigger { get; set; }
        Integer EventAcquisitionTriggerTimestamp { get; set; }
        Integer EventAcquisitionTriggerFrameID { get; set; }
        Integer EventAcquisitionStart { get; set; }
        Integer EventAcquisitionStartTimestamp { get; set; }
        Integer EventAcquisitionStartFrameID { get; set; }
        Integer EventAcquisitionEnd { get; set; }
        Integer EventAcquisitionEndTimestamp { get; set; }
        Integer EventAcquisitionEndFrameID { get; set; }
        Integer EventAcquisitionTransferStart { get; set; }
        Integer EventAcquisitionTransferStartTimestamp { get; set; }
        Integer EventAcquisitionTransferStartFrameID { get; set; }
        Integer EventAcquisitionTransferEnd { get; set; }
        Integer EventAcquisitionTransferEndTimestamp { get; set; }
        Integer EventAcquisitionTransferEndFrameID { get; set; }
        Integer EventAcquisitionError { get; set; }
        Integer EventAcquisitionErrorTimestamp { get; set; }
        Integer EventAcquisitionErrorFrameID { get; set; }
        Integer EventFrameTrigger { get; set; }
        Integer EventFrameTriggerTimestamp { get; set; }
        Integer EventFrameTriggerFrameID { get; set; }
        Integer EventFrameStart { get; set; }
        Integer EventFrameStartTimestamp { get; set; }
        Integer EventFrameStartFrameID { get; set; }
        Integer EventFrameEnd { get; set; }
        Integer EventFrameEndTimestamp { get; set; }
        Integer EventFrameEndFrameID { get; set; }
        Integer EventFrameBurstStart { get; set; }
        Integer EventFrameBurstStartTimestamp { get; set; }
        Integer EventFrameBurstStartFrameID { get; set; }
        Integer EventFrameBurstEnd { get; set; }
        Integer EventFrameBurstEndTimestamp { get; set; }
        Integer EventFrameBurstEndFrameID { get; set; }
        Integer EventFrameTransferStart { get; set; }
        Integer EventFrameTransferStartTimestamp { get; set; }
        Integer EventFrameTransferStartFrameID { get; set; }
        Integer EventFrameTransferEnd { get; set; }
        Integer EventFrameTransferEndTimestamp { get; set; }
        Integer EventFrameTransferEndFrameID { get; set; }
        Integer EventExposureStart { get; set; }
        Integer EventExposureStartTimestamp { get; set; }
        Integer EventExposureStartFrameID { get; set; }
        Integer EventStream0TransferStart { get; set; }
        Integer EventStream0TransferStartTimestamp { get; set; }
        Integer EventStream0TransferStartFrameID { get; set; }
        Integer EventStream0TransferEnd { get; set; }
        Integer EventStream0TransferEndTimestamp { get; set; }
        Integer EventStream0TransferEndFrameID { get; set; }
        Integer EventStream0TransferPause { get; set; }
        Integer EventStream0TransferPauseTimestamp { get; set; }
        Integer EventStream0TransferPauseFrameID { get; set; }
        Integer EventStream0TransferResume { get; set; }
        Integer EventStream0TransferResumeTimestamp { get; set; }
        Integer EventStream0TransferResumeFrameID { get; set; }
        Integer EventStream0TransferBlockStart { get; set; }
        Integer EventStream0TransferBlockStartTimestamp { get; set; }
        Integer EventStream0TransferBlockStartFrameID { get; set; }
        Integer EventStream0TransferBlockEnd { get; set; }
        Integer EventStream0TransferBlockEndTimestamp { get; set; }
        Integer EventStream0TransferBlockEndFrameID { get; set; }
        Integer EventStream0TransferBlockTrigger { get; set; }
        Integer EventStream0TransferBlockTriggerTimestamp { get; set; }
        Integer EventStream0TransferBlockTriggerFrameID { get; set; }
        Integer EventStream0TransferBurstStart { get; set; }
        Integer EventStream0TransferBurstStartTimestamp { get; set; }
        Integer EventStream0TransferBurstStartFrameID { get; set; }
        Integer EventStream0TransferBurstEnd { get; set; }
        Integer EventStream0TransferBurstEndTimestamp { get; set; }
        Integer EventStream0TransferBurstEndFrameID { get; set; }
        Integer EventStream0TransferOverflow { get; set; }
        Integer EventStream0TransferOverflowTimestamp { get; set; }
        Integer EventStream0TransferOverflowFrameID { get; set; }
        Integer EventSequencerSetChange { get; set; }
        Integer EventSequencerSetChangeTimestamp { get; set; }
        Integer EventSequencerSetChangeFrameID { get; set; }
        Integer EventCounter0Start { get; set; }
        Integer EventCounter0StartTimestamp { get; set; }
        Integer EventCounter0StartFrameID { get; set; }
        Integer EventCounter1Start { get; set; }
        Integer EventCounter1StartTimestamp { get; set; }
        Integer EventCounter1StartFrameID { get; set; }
        Integer EventCounter0End { get; set; }
        Integer EventCounter0EndTimestamp { get; set; }
        Integer EventCounter0EndFrameID { get; set; }
        Integer EventCounter1End { get; set; }
        Integer EventCounter1EndTimestamp { get; set; }
        Integer EventCounter1EndFrameID { get; set; }
        Integer EventTimer0Start { get; set; }
        Integer EventTimer0StartTimestamp { get; set; }
        Integer EventTimer0StartFrameID { get; set; }
        Integer EventTimer1Start { get; set; }
        Integer EventTimer1StartTimestamp { get; set; }
        Integer EventTimer1StartFrameID { get; set; }
        Integer EventTimer0End { get; set; }
        Integer EventTimer0EndTimestamp { get; set; }
        Integer EventTimer0EndFrameID { get; set; }
        Integer EventTimer1End { get; set; }
        Integer EventTimer1EndTimestamp { get; set; }
        Integer EventTimer1EndFrameID { get; set; }
        Integer EventEncoder0Stopped { get; set; }
        Integer EventEncoder0StoppedTimestamp { get; set; }
        Integer EventEncoder0StoppedFrameID { get; set; }
        Integer EventEncoder1Stopped { get; set; }
        Integer EventEncoder1StoppedTimestamp { get; set; }
        Integer EventEncoder1StoppedFrameID { get; set; }
        Integer EventEncoder0Restarted { get; set; }
        Integer EventEncoder0RestartedTimestamp { get; set; }
        Integer EventEncoder0RestartedFrameID { get; set; }
        Integer EventEncoder1Restarted { get; set; }
        Integer EventEncoder1RestartedTimestamp { get; set; }
        Integer EventEncoder1RestartedFrameID { get; set; }
        Integer EventLine0RisingEdge { get; set; }
        Integer EventLine0RisingEdgeTimestamp { get; set; }
        Integer EventLine0RisingEdgeFrameID { get; set; }
        Integer EventLine1RisingEdge { get; set; }
        Integer EventLine1RisingEdgeTimestamp { get; set; }
        Integer EventLine1RisingEdgeFrameID { get; set; }
        Integer EventLine0FallingEdge { get; set; }
        Integer EventLine0FallingEdgeTimestamp { get; set; }
        Integer EventLine0FallingEdgeFrameID { get; set; }
        Integer EventLine1FallingEdge { get; set; }
        Integer EventLine1FallingEdgeTimestamp { get; set; }
        Integer EventLine1FallingEdgeFrameID { get; set; }
        Integer EventLine0AnyEdge { get; set; }
        Integer EventLine0AnyEdgeTimestamp { get; set; }
        Integer EventLine0AnyEdgeFrameID { get; set; }
        Integer EventLine1AnyEdge { get; set; }
        Integer EventLine1AnyEdgeTimestamp { get; set; }
        Integer EventLine1AnyEdgeFrameID { get; set; }
        Integer EventLinkTrigger0 { get; set; }
        Integer EventLinkTrigger0Timestamp { get; set; }
        Integer EventLinkTrigger0FrameID { get; set; }
        Integer EventLinkTrigger1 { get; set; }
        Integer EventLinkTrigger1Timestamp { get; set; }
        Integer EventLinkTrigger1FrameID { get; set; }
        Integer EventActionLate { get; set; }
        Integer EventActionLateTimestamp { get; set; }
        Integer EventActionLateFrameID { get; set; }
        Integer EventLinkSpeedChange { get; set; }
        Integer EventLinkSpeedChangeTimestamp { get; set; }
        Integer EventLinkSpeedChangeFrameID { get; set; }
        /// <summary>
        /// FileAccessBuffer is the Register that data passes through during file reads and writes.
        /// Only FileAccessLength bytes of it are meaningful for one operation.
        /// </summary>
        Register FileAccessBuffer { get; set; }
        Integer SourceCount { get; set; }
        Enumeration SourceSelector { get; set; }
        /// <summary>
        /// TransferSelector chooses the transfer that the TransferTrigger* and TransferStatus nodes
        /// describe. Within it, TransferTriggerSelector and TransferStatusSelector add a second
        /// level of selection.
        /// </summary>
        Enumeration TransferSelector { get; set; }
        Integer TransferBurstCount { get; set; }
        Command TransferAbort { get; set; }
        Command TransferPause { get; set; }
        Command TransferResume { get; set; }
        Enumeration TransferTriggerSelector { get; set; }
        Enumeration TransferTriggerMode { get; set; }
        Enumeration TransferTriggerSource { get; set; }
        Enumeration TransferTriggerActivation { get; set; }
        Enumeration TransferStatusSelector { get; set; }
        BoolNode TransferStatus { get; set; }
        Enumeration TransferComponentSelector { get; set; }
        Integer TransferStreamChannel { get; set; }
        /// <summary>
        /// Scan3d nodes describe how raw 3D values map to coordinates: value = raw ×
        /// Scan3dCoordinateScale + Scan3dCoordinateOffset. For example, a raw value of 1000 with a
        /// scale of 0.05 and an offset of -10 gives 40. When Scan3dInvalidDataFlag is true,
        /// Scan3dInvalidDataValue marks points with no data.
        /// </summary>
        Enumeration Scan3dDistanceUnit { get; set; }
        Enumeration Scan3dCoordinateSystem { get; set; }
        Enumeration Scan3dOutputMode { get; set; }
        Enumeration Scan3dCoordinateSystemReference { get; set; }
        Enumeration Scan3dCoordinateSelector { get; set; }
        Float Scan3dCoordinateScale { get; set; }
        Float Scan3dCoordinateOffset { get; set; }
        BoolNode Scan3dInvalidDataFlag { get; set; }
        Float Scan3dInvalidDataValue { get; set; }
        Float Scan3dAxisMin { get; set; }
        Float Scan3dAxisMax { get; set; }
        Enumeration Scan3dCoordinateTransformSelector { get; set; }
        Float Scan3dTransformValue { get; set; }
        Enumeration Scan3dCoordinateReferenceSelector { get; set; }
        Float Scan3dCoordinateReferenceValue { get; set; }
        /// <summary>
        /// The remaining Chunk* nodes mirror live features, such as counter, timer, encoder, line
        /// status and transfer IDs, as captured for one image. Each selector-based one still needs
        /// its Chunk*Selector set before reading.
        /// </summary>
        Integer ChunkPartSelector { get; set; }
        Enumeration ChunkImageComponent { get; set; }
        Integer ChunkPixelDynamicRangeMin { get; set; }
        Integer ChunkPixelDynamicRangeMax { get; set; }
        Integer ChunkTimestampLatchValue { get; set; }
        Integer ChunkLineStatusAll { get; set; }
        Enumeration ChunkCounterSelector { get; set; }
        Integer ChunkCounterValue { get; set; }
        Enumeration ChunkTimerSelector { get; set; }
        Float ChunkTimerValue { get; set; }
        Enumeration ChunkEncoderSelector { get; set; }
        Integer ChunkScanLineSelector { get; set; }
        Integer ChunkEncoderValue { get; set; }
        Enumeration ChunkEncoderStatus { get; set; }
        Enumeration ChunkExposureTimeSelector { get; set; }
        Integer ChunkLinePitch { get; set; }
        Enumeration ChunkSourceID { get; set; }
        Enumeration ChunkRegionID { get; set; }
        Integer ChunkTransferBlockID { get; set; }
        Enumeration ChunkTransferStreamID { get; set; }
        Integer ChunkTransferQueueCurrentBlockCount { get; set; }
        Integer ChunkStreamChannelID { get; set; }
        /// <summary>
        /// ChunkScan3d* nodes repeat the Scan3d mapping as delivered with one image. Apply the same
        /// scale and offset formula using these values rather than the live ones.
        /// </summary>
        Enumeration ChunkScan3dDistanceUnit { get; set; }
        Enumeration ChunkScan3dOutputMode { get; set; }
        Enumeration ChunkScan3dCoordinateSystem { get; set; }
        Enumeration ChunkScan3dCoordinateSystemReference { get; set; }
        Enumeration ChunkScan3dCoordinateSelector { get; set; }
        Float ChunkScan3dCoordinateScale { get; set; }
        Float ChunkScan3dCoordinateOffset { get; set; }
        BoolNode ChunkScan3dInvalidDataFlag { get; set; }
        Float ChunkScan3dInvalidDataValue { get; set; }
        Float ChunkScan3dAxisMin { get; set; }
        Float ChunkScan3dAxisMax { get; set; }
        Enumeration ChunkScan3dCoordinateTransformSelector { get; set; }
        Float ChunkScan3dTransformValue { get; set; }
        Enumeration ChunkScan3dCoordinateReferenceSelector { get; set; }
        Float ChunkScan3dCoordinateReferenceValue { get; set; }
        Integer TestPendingAck { get; set; }
        Enumeration DeviceTapGeometry { get; set; }
        /// <summary>
        /// GevPhysicalLinkConfiguration requests a link arrangement, and
        /// GevCurrentPhysicalLinkConfiguration reports the one in effect. Compare the two instead
        /// of assuming the request applied.
        /// </summary>
        Enumeration GevPhysicalLinkConfiguration { get; set; }
        Enumeration GevCurrentPhysicalLinkConfiguration { get; set; }
        Integer GevActiveLinkCount { get; set; }
        BoolNode GevPAUSEFrameReception { get; set; }
        BoolNode GevPAUSEFrameTransmission { get; set; }
        Enumeration GevIPConfigurationStatus { get; set; }
        Integer GevDiscoveryAckDelay { get; set; }
        Enumeration GevGVCPExtendedStatusCodesSelector { get; set; }
        BoolNode GevGVCPExtendedStatusCodes { get; set; }
        Integer GevPrimaryApplicationSwitchoverKey { get; set; }
        Enumeration GevGVSPExtendedIDMode { get; set; }
        Integer GevPrimaryApplicationSocket { get; set; }
        Integer GevPrimaryApplicationIPAddress { get; set; }
        BoolNode GevSCCFGPacketResendDestination { get; set; }
        BoolNode GevSCCFGAllInTransmission { get; set; }
        Integer GevSCZoneCount { get; set; }
        Integer GevSCZoneDirectionAll { get; set; }
        BoolNode GevSCZoneConfigurationLock { get; set; }
        /// <summary>
        /// aPAUSEMACCtrlFramesTransmitted and aPAUSEMACCtrlFramesReceived are read-back counters
        /// typed as Integer, alongside GevPAUSEFrameReception and GevPAUSEFrameTransmission.
        /// </summary>
        Integer aPAUSEMACCtrlFramesTransmitted { get; set; }
        Integer aPAUSEMACCtrlFramesReceived { get; set; }
        Enumeration ClConfiguration { get; set; }
        Enumeration ClTimeSlotsCount { get; set; }
        Enumeration CxpLinkConfigurationStatus { get; set; }
        Enumeration CxpLinkConfigurationPreferred { get; set; }
        Enumeration CxpLinkConfiguration { get; set; }
        /// <summary>
        /// CxpConnectionSelector chooses the connection that the test mode and the error and packet
        /// counters describe. The CxpPoCxp* Commands and CxpPoCxpStatus sit outside that selection.
        /// </summary>
        Integer CxpConnectionSelector { get; set; }
        Enumeration CxpConnectionTestMode { get; set; }
        Integer CxpConnectionTestErrorCount { get; set; }
        Integer CxpConnectionTestPacketCount { get; set; }
        Command CxpPoCxpAuto { get; set; }
        Command CxpPoCxpTurnOff { get; set; }
        Command CxpPoCxpTripReset { get; set; }
        Enumeration CxpPoCxpStatus { get; set; }
        /// <summary>
        /// ChunkInferenceBoundingBoxResult is a Register, so its bytes come back as a raw block
        /// read per image, next to the Integer and Float inference chunks.
        /// </summary>
        Integer ChunkInferenceFrameId { get; set; }
        Integer ChunkInferenceResult { get; set; }
        Float ChunkInferenceConfidence { get; set; }
        Register ChunkInferenceBoundingBoxResult { get; set; }
    }
}
