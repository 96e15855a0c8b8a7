/*
 * Payload type codes fall in two contiguous runs: 0 to 10, then 1000 to 1006 starting at
 * PAYLOAD_TYPE_CUSTOM_ID. There is no count member and the runs leave a gap, so the number of
 * members cannot be read from the last value.
 */
namespace SpinnakerNET
{
    public enum PayloadTypeInfoIDs
    {
        PAYLOAD_TYPE_UNKNOWN = 0,
        PAYLOAD_TYPE_IMAGE = 1,
        PAYLOAD_TYPE_RAW_DATA = 2,
        PAYLOAD_TYPE_FILE = 3,
        PAYLOAD_TYPE_CHUNK_DATA = 4,
        PAYLOAD_TYPE_JPEG = 5,
        PAYLOAD_TYPE_JPEG2000 = 6,
        PAYLOAD_TYPE_H264 = 7,
        PAYLOAD_TYPE_CHUNK_ONLY = 8,
        PAYLOAD_TYPE_DEVICE_SPECIFIC = 9,
        PAYLOAD_TYPE_MULTI_PART = 10,
        PAYLOAD_TYPE_CUSTOM_ID = 1000,
        PAYLOAD_TYPE_EXTENDED_CHUNK = 1001,
        PAYLOAD_TYPE_LOSSLESS_COMPRESSED = 1002,
        PAYLOAD_TYPE_LOSSY_COMPRESSED = 1003,
        PAYLOAD_TYPE_JPEG_LOSSLESS_COMPRESSED = 1004,
        PAYLOAD_TYPE_CHUNK_DATA_LOSSLESS_COMPRESSED = 1005,
        PAYLOAD_TYPE_CHUNK_DATA_LOSSY_COMPRESSED = 1006, 
    };

}
