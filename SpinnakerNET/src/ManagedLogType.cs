namespace SpinnakerNET
{
    /// <summary>
    /// Log source codes 0 to 3, with NONE last at 3.
    /// </summary>
    public enum ManagedLogType
    {
        GENTL = 0, 
        SPINNAKER = 1,
        SPINNAKERNET = 2,
        NONE = 3,
    }
    
}
