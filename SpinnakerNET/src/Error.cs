/*
 * Maps integer result codes to named errors, with zero for success and negative values grouped in
 * blocks of a thousand by source.
 */
namespace SpinnakerNET
{
    /// <summary>
    /// Every member except success is negative, so code &lt; 0 separates failures from success; an
    /// unlisted integer can still be cast to Error but has no name.
    /// </summary>
    public enum Error
    {
        /// local Errors
        SPINNAKER_ERR_SUCCESS = 0,
        /// <summary>
        /// Local codes run contiguously from -1001 to -1022, and integer division by 1000 gives the
        /// block, for example (int)SPINNAKER_ERR_TIMEOUT / 1000 is -1.
        /// </summary>
        SPINNAKER_ERR_ERROR = -1001,
        SPINNAKER_ERR_NOT_INITIALIZED = -1002,
        SPINNAKER_ERR_NOT_IMPLEMENTED = -1003,
        SPINNAKER_ERR_RESOURCE_IN_USE = -1004,
        SPINNAKER_ERR_ACCESS_DENIED = -1005,
        SPINNAKER_ERR_INVALID_HANDLE = -1006,
        SPINNAKER_ERR_INVALID_ID = -1007,
        SPINNAKER_ERR_NO_DATA = -1008,
        SPINNAKER_ERR_INVALID_PARAMETER = -1009,
        SPINNAKER_ERR_IO = -1010,
        SPINNAKER_ERR_TIMEOUT = -1011,
        SPINNAKER_ERR_ABORT = -1012,
        SPINNAKER_ERR_INVALID_BUFFER = -1013,
        SPINNAKER_ERR_NOT_AVAILABLE = -1014,
        SPINNAKER_ERR_INVALID_ADDRESS = -1015,
        SPINNAKER_ERR_BUFFER_TOO_SMALL = -1016,
        SPINNAKER_ERR_INVALID_INDEX = -1017,
        SPINNAKER_ERR_PARSING_CHUNK_DATA = -1018,
        SPINNAKER_ERR_INVALID_VALUE = -1019,
        SPINNAKER_ERR_RESOURCE_EXHAUSTED = -1020,
        SPINNAKER_ERR_OUT_OF_MEMORY = -1021,
        SPINNAKER_ERR_BUSY = -1022,

        /// GenICam Errors
        GENICAM_ERR_INVALID_ARGUMENT = -2001,
        /// <summary>
        /// GenICam codes fill -2001 to -2009; GENICAM_ERR_TIMEOUT (-2007) is a different value from
        /// SPINNAKER_ERR_TIMEOUT (-1011), so matching one does not match the other.
        /// </summary>
        GENICAM_ERR_OUT_OF_RANGE = -2002,
        GENICAM_ERR_PROPERTY = -2003,
        GENICAM_ERR_RUN_TIME = -2004,
        GENICAM_ERR_LOGICAL = -2005,
        GENICAM_ERR_ACCESS = -2006,
        GENICAM_ERR_TIMEOUT = -2007,
        GENICAM_ERR_DYNAMIC_CAST = -2008,
        GENICAM_ERR_GENERIC = -2009,

        /// Image Library Errors
        SPINNAKER_ERR_IM_CONVERT = -3001,
        /// <summary>
        /// Image library codes fill -3001 to -3008 and divide to -3, while SPINNAKER_ERR_CUSTOM_ID
        /// at -10000 divides to -10, outside all three blocks.
        /// </summary>
        SPINNAKER_ERR_IM_COPY = -3002,
        SPINNAKER_ERR_IM_MALLOC = -3003,
        SPINNAKER_ERR_IM_NOT_SUPPORTED = -3004,
        SPINNAKER_ERR_IM_HISTOGRAM_RANGE = -3005,
        SPINNAKER_ERR_IM_HISTOGRAM_MEAN = -3006,
        SPINNAKER_ERR_IM_MIN_MAX = -3007,
        SPINNAKER_ERR_IM_COLOR_CONVERSION = -3008,

        /// Custom errors
        SPINNAKER_ERR_CUSTOM_ID = -10000
    };
}
