/*
 * Deglitch is 0, Debounce 1; the count member is implicitly 2.
 */
namespace SpinnakerNET
{
    public enum LineInputFilterSelectorEnums
    {
        Deglitch = 0,
        Debounce = 1,
        NUM_LINEINPUTFILTERSELECTOR,
    }

}
