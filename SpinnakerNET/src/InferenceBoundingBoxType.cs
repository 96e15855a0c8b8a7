/*
 * Bounding box shape codes, 0 to 2, with no count member.
 */
namespace SpinnakerNET
{
    public enum InferenceBoundingBoxType
    {
        RECTANGLE = 0,
        CIRCLE = 1,
        ROTATED_RECTANGLE = 2,
    }
}
