/*
 * Image status codes: IMAGE_NO_ERROR is the only zero, IMAGE_UNKNOWN_ERROR is -1, and each
 * specific failure has a positive code from 1 to 12.
 */
namespace SpinnakerNET
{
    public enum ImageStatus
    {
        IMAGE_UNKNOWN_ERROR = -1,
        IMAGE_NO_ERROR = 0,
        IMAGE_CRC_CHECK_FAILED = 1,
        IMAGE_DATA_OVERFLOW = 2,
        IMAGE_MISSING_PACKETS = 3,
        IMAGE_LEADER_BUFFER_SIZE_INCONSISTENT = 4,
        IMAGE_TRAILER_BUFFER_SIZE_INCONSISTENT = 5,
        IMAGE_PACKETID_INCONSISTENT = 6,
        IMAGE_MISSING_LEADER = 7,
        IMAGE_MISSING_TRAILER = 8,
        IMAGE_DATA_INCOMPLETE = 9,
        IMAGE_INFO_INCONSISTENT = 10,
        IMAGE_CHUNK_DATA_INVALID = 11,
        IMAGE_NO_SYSTEM_RESOURCES = 12,
    }

}
