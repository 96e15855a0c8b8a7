/*
 * Enumerates image components as fixed codes 0 to 7, with NUM_IMAGECOMPONENTSELECTOR holding the
 * count, 8.
 */
using System;

namespace SpinnakerNET
{
    public enum ImageComponentSelectorEnums
    {
        Intensity = 0,
        Color = 1,
        Infrared = 2,
        Ultraviolet = 3,
        Range = 4,
        Disparity = 5,
        Confidence = 6,
        Scatter = 7,
        NUM_IMAGECOMPONENTSELECTOR = 8,
    }
}
