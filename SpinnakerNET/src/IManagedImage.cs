using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.Resources;

namespace SpinnakerNET
{
    /// <summary>
    /// An image handed out by GetNextImage holds a stream buffer until Release is called. Dispose
    /// is also available through IDisposable.
    /// </summary>
    public interface IManagedImage : System.IDisposable
    {
        /// <summary>
        /// Chunk Data information of image
        /// </summary>
        ManagedChunkData ChunkData
        {
            get;
        }

        /// <summary>
        /// address of image data
        /// </summary>
        unsafe System.Byte* NativeData
        {
            get;
        }

        /// <summary>
        /// address of the private data buffer
        /// </summary>
        unsafe System.Byte* PrivateData
        {
            get;
        }

        /// <summary>
        /// address of image data
        /// </summary>
        IntPtr DataPtr
        {
            get ;
        }

        /// <summary>
        /// Managed byte array view of the image data, as opposed to the raw pointers NativeData and
        /// DataPtr.
        /// </summary>
        Byte[] ManagedData
        {
            get ;
        }

        /// <summary>
        /// unique ID of image
        /// </summary>
        UInt64 ID
        {
            get ;
        }

        /// <summary>
        /// width of image (in pixels)
        /// </summary>
        UInt32 Width
        {
            get ;
        }

        /// <summary>
        /// height of image (in pixels)
        /// </summary>
        UInt32 Height
        {
            get ;
        }

        /// <summary>
        /// stride of image (in bytes)
        /// </summary>
        UInt32 Stride
        {
            get ;
        }

        /// <summary>
        /// Color bits per pixel
        /// </summary>
        UInt32 BitsPerPixel
        {
            get ;
        }

        /// <summary>
        /// X offset of image (in pixels)
        /// </summary>
        UInt32 OffsetX
        {
            get ;
        }

        /// <summary>
        /// Y offset of image (in pixels)
        /// </summary>
        UInt32 OffsetY
        {
            get ;
        }

        /// <summary>
        /// X padding of image (in bytes)
        /// </summary>
        UInt32 XPadding
        {
            get ;
        }

        /// <summary>
        /// Y padding of image (in bytes)
        /// </summary>
        UInt32 YPadding
        {
            get;
        }

        /// <summary>
        /// Frame ID of image
        /// </summary>
        UInt64 FrameID
        {
            get ;
        }

        /// <summary>
        /// payload data type of image
        /// </summary>
        UInt32 PayloadType
        {
            get ;
        }

        /// <summary>
        /// Payload type as reported by the transport layer, kept apart from PayloadType.
        /// </summary>
        UInt32 TLPayloadType
        {
            get;
        }

        /// <summary>
        /// number of bytes transferred for current data 
        /// </summary>
        UInt32 ValidPayloadSize
        {
            get ;
        }

        /// <summary>
        /// Identifies the chunk layout. A change in this value between images means the chunk
        /// structure differs.
        /// </summary>
        UInt64 ChunkLayoutID
        {
            get ;
        }

        /// <summary>
        /// Timestamp carried with the image buffer.
        /// </summary>
        UInt64 TimeStamp
        {
            get ;
        }

        /// <summary>
        /// pixel format as named by GenTL
        /// </summary>
        UInt64 TLPixelFormat
        {
            get ;
        }

        /// <summary>
        /// A GDI+ bitmap representation of the image.
        /// This method always copies the data so it is not ideal
        /// for performance critical situations.
        /// </summary>
        Bitmap bitmap
        {
            get;
        }

        /// <summary>
        ///  A WPF bitmap representation of the image.  This should be
        /// used over converting to a bitmap and then going to this format.
        /// </summary>
        BitmapSource bitmapsource
        {
            get;
        }

        /// <summary>
        ///  A WPF WriteableBitmap representation of the image.
        /// This should be used over converting to a bitmap and then going to this format.
        /// </summary>
        WriteableBitmap writeableBitmap
        {
            get ;
        }

        /// <summary>
        /// Pixel format as a string, next to the enum value in PixelFormat.
        /// </summary>
        string PixelFormatName
        {
            get ;
        }

        /// <summary>
        /// Values come from PixelFormatEnums.
        /// </summary>
        PixelFormatEnums PixelFormat
        {
            get ;
        }

        /// <summary>
        /// complete/incomplete property
        /// </summary>
        Boolean IsIncomplete
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get ;
        }

        /// <summary>
        /// size in bytes of buffer data
        /// </summary>
        UInt32 DataSize
        {
            get ;
        }

        /// <summary>
        /// retrieves status code of image
        /// </summary>
        ImageStatus ImageStatus
        {
            get ;
        }

        /// <summary>
        /// Determines whether or not image contains a CRC size
        /// </summary>
        Boolean HasCRC
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get ;
        }

        /// <summary>
        /// checks the CRC of the image
        /// </summary>
        Boolean CheckCRC
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get ;
        }

        /// <summary>
        /// True while the image object is still in use.
        /// </summary>
        Boolean IsInUse
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get ;
        }

        /// <summary>
        /// Image size in bytes. This can differ from GetBufferSize, which reports the allocated
        /// size.
        /// </summary>
        UInt32 ImageSize
        {
            get;
        }

        #region GetColorProcessing
        /// This method returns the current image varient's color
        /// processing property.
        /// <returns>Color Processing Enum.</returns>
        /// <i>Note: Only valid if image is pixel format BayerXX.</i>
        ColorProcessingAlgorithm GetColorProcessing();
        #endregion

        #region Convert
        /// <summary>
        /// Converts image data to destination image pixel format of output image.
        /// 
        /// Note:Convert now accepts a color processing different from the same
        /// in pixel format Default for transform.
        /// </summary>
        /// <param name="destinationImage">Destination image. Must also contain at least 
        /// valid buffer data</param>
        void Convert( IManagedImage destinationImage, 
                             PixelFormatEnums format, 
                             ColorProcessingAlgorithm colorAlgorithm);

        /// <summary>
        /// Same as the three-argument Convert without an explicit color processing algorithm.
        /// </summary>
        void Convert( IManagedImage destinationImage, PixelFormatEnums format);

        /// <summary>
        /// Returns a converted pointer to a image buffer.
        /// 
        /// Note: Convert now accepts a color processing different
        /// from the same in pixel format Default for transform.
        /// </summary>
        /// <param name="format">Destination pixel format. Must be different
        /// from the default pixel format. Also must contain at least valid data</param>
        IManagedImage Convert( PixelFormatEnums format, ColorProcessingAlgorithm colorAlgorithm);

        /// <summary>
        /// Same as the two-argument Convert without an explicit color processing algorithm. It
        /// returns a new image.
        /// </summary>
        IManagedImage Convert( PixelFormatEnums format);
        #endregion

        /// <summary>
        /// Releases the managed image's image data buffer.  
        /// This call is always required when finished with a retrieved image.
        /// </summary>
        void Release();

        /// <summary>
        /// Retrieves the total allocated image buffer size.
        /// </summary>
        /// <returns>The total allocated size of the internel data buffer</returns>
        UInt32 GetBufferSize();

        /// <summary>
        /// Deep copies pointer's data into Image's data
        /// The image data will be resized according to the new image
        /// if necessary.
        /// </summary>
        /// <param name="srcImage">Image to be copied from.</param>
        void DeepCopy( IManagedImage srcImage);


        #region Save(Methods)
        /// <summary>
        /// Saves image to a specified file.
        /// </summary>
        /// <param name="fileName">The name of the file to save to.</param>
        void Save( String fileName, BmpOption option);
    
        /// <summary>
        /// Each Save overload selects the file format through its option type.
        /// </summary>
        void Save(String fileName, Jpg2Option option);

        void Save(String fileName, JpegOption option);

        void Save(String fileName, TiffOption option);

        void Save(String fileName, PgmOption option);

        void Save(String fileName, PpmOption option);

        void Save(String fileName, PngOption option);

        /// <summary>
        /// ImageFileFormat.FromFileExtension (-1) picks the format from the name's extension.
        /// </summary>
        void Save(String fileName, ImageFileFormat format);

        #endregion

        /// <summary>
        /// Saves without explicit options.
        /// </summary>
        void Save( String fileName);

        /// <summary>
        /// Converts the image to a destination BitmapSource.
        /// </summary>
        void ConvertToBitmapSource(PixelFormatEnums format, 
                                       IManagedImage destImage,
                                       ColorProcessingAlgorithm algorithm);

        /// <summary>
        /// Overload without an explicit color processing algorithm.
        /// </summary>
        void ConvertToBitmapSource(PixelFormatEnums format, 
                                       IManagedImage destImage);

        /// <summary>
        /// Converts the image to a destination writeable bitmap.
        /// </summary>
        /// This should only be called from the UI thread.

        void ConvertToWriteAbleBitmap(PixelFormatEnums format, 
                                         IManagedImage destImage , 
                                         ColorProcessingAlgorithm algorithm);

        /// <summary>
        /// Overload without an explicit color processing algorithm. It carries the same UI-thread
        /// rule as the overload above.
        /// </summary>
        void ConvertToWriteAbleBitmap(PixelFormatEnums format, 
                                         IManagedImage destImage);

        /// <summary>
        /// Calculate the moment statistics of the image.
        /// </summary>
        /// <param name="statistics">Statistics object to fill.</param>
        void CalculateStatistics( ManagedImageStatistics statistics);

        /// <summary>
        /// Reset an image by setting its height, width,
        /// offset, pixel format, and data
        /// </summary>
        /// <param name="width">Width of image.</param>
        /// <param name="height">Height of image.</param>
        /// <param name="offsetX">Offset in X</param>
        /// <param name="offsetY">Offset in Y</param>
        /// <param name="pixelFormat">Pixel format for image.</param>
        /// <param name="pData">Data buffer</param>

        unsafe void ResetImage(UInt32 width,
                               UInt32 height,
                               UInt32 offsetX,
                               UInt32 offsetY,
                               PixelFormatEnums pixelFormat,
                               void* pData);

        // For CSharp wrapper
        void ResetImage(UInt32 width,
                               UInt32 height,
                               UInt32 offsetX,
                               UInt32 offsetY,
                               PixelFormatEnums pixelFormat);
    }
}
