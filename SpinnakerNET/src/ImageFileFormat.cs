/*
 * File format codes 0 to 7, plus FromFileExtension at -1, below them all.
 */
namespace SpinnakerNET
{
    public enum ImageFileFormat
    {
        FromFileExtension = -1,
        Pgm = 0,
        Ppm = 1,
        Bmp = 2,
        Jpeg = 3,
        Jpeg2000 = 4,
        Tiff = 5,
        Png = 6,
        Raw = 7,
    }

}
