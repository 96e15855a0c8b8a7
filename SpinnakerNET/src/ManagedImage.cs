/*
 * Holds camera frames, and images derived from them, as wrappers around a native image reached
 * through a heap handle, with conversion, export and statistics built on top. Every pixel
 * operation goes through Convert, which decodes each source pixel into RGBA plus a 16-bit gray
 * value and re-encodes it into a destination reset to the target format. bitmap, the WPF views,
 * statistics and PNM saving all convert first and then work on a managed copy of the result. reset
 * is the one place that reallocates an image's memory. Saving picks a format from the option type
 * or the file extension.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Media.Imaging;
using Spinnaker;

namespace SpinnakerNET
{
    public enum ColorProcessingAlgorithm
    {
        DEFAULT,
        NO_COLOR_PROCESSING,
        NEAREST_NEIGHBOR,
        BILINEAR,
        EDGE_SENSING,
        HQ_LINEAR
    }

    public class BmpOption { public bool indexedColor_8bit; }
    public class PngOption { public bool interlaced; public uint compressionLevel = 6; }
    public class JpegOption { public bool progressive; public uint quality = 75; }
    public class TiffOption { public TiffCompressionMethod compression = TiffCompressionMethod.LZW; }
    public class PgmOption { public bool binaryFile = true; }
    public class PpmOption { public bool binaryFile = true; }
    public class Jpg2Option { public uint quality = 16; }
    public enum TiffCompressionMethod { NONE, LZW }

    /// <summary>The chunk data sent with a frame.</summary>
    public class ManagedChunkData
    {
        public ulong FrameID { get; internal set; }
        public ulong Timestamp { get; internal set; }
        public long Width { get; internal set; }
        public long Height { get; internal set; }
        public long OffsetX { get; internal set; }
        public long OffsetY { get; internal set; }
        public string PixelFormat { get; internal set; }
        public double ExposureTime { get; internal set; }
        public double Gain { get; internal set; }
    }

    /// <summary>Histogram, range and mean of each channel of an image, filled by CalculateStatistics.</summary>
    public class ManagedImageStatistics
    {
        public enum StatisticsChannel { GREY, RED, GREEN, BLUE }

        /// <summary>
        /// Index 0 is gray, then red, green and blue in StatisticsChannel order. The entries stay
        /// null until set runs, so reads before CalculateStatistics get null.
        /// </summary>
        private readonly int[][] m_anHistogram = new int[4][];

        public int[] GetHistogram(StatisticsChannel channel)
        {
            return m_anHistogram[(int)channel];
        }

        public void GetRange(StatisticsChannel channel, out uint min, out uint max)
        {
            int[] histogram = m_anHistogram[(int)channel];
            // Finds the first and last non-empty bins. A histogram with no counts gives -1 for
            // both, which the cast turns into uint.MaxValue.
            min = (uint)Array.FindIndex(histogram, n => n > 0);
            max = (uint)Array.FindLastIndex(histogram, n => n > 0);
        }

        public double GetMean(StatisticsChannel channel)
        {
            int[] histogram = m_anHistogram[(int)channel];
            long sum = 0, count = 0;
            // Example: 10 counts at 0 and 10 at 255 give 2550 / 20 = 127.5. An empty histogram
            // gives 0.
            for (int v = 0; v < 256; v++)
            {
                sum += (long)v * histogram[v];
                count += histogram[v];
            }
            return count == 0 ? 0 : sum / (double)count;
        }

        internal void set(byte[] bgra, byte[] gray)
        {
            for (int c = 0; c < 4; c++)
                m_anHistogram[c] = new int[256];
            foreach (byte v in gray)
                m_anHistogram[0][v]++;
            // bgra holds 4 bytes per pixel in B, G, R, A order, so red sits at i + 2 and blue at
            // i. Alpha is not counted.
            for (int i = 0; i < bgra.Length; i += 4)
            {
                m_anHistogram[1][bgra[i + 2]]++;
                m_anHistogram[2][bgra[i + 1]]++;
                m_anHistogram[3][bgra[i]]++;
            }
        }
    }

    /// <summary>
    /// An image: a frame from a camera's stream, or one made by Convert, DeepCopy or ResetImage.
    /// </summary>
    public class ManagedImage : IManagedImage
    {
        private unsafe ImagePtr* m_pNativeImage;
        private ColorProcessingAlgorithm m_eColorProcessing = ColorProcessingAlgorithm.DEFAULT;
        /// <summary>
        /// True only for frames created through the internal constructor, and only until Release.
        /// </summary>
        private bool m_bInUse;

        public unsafe ManagedImage()
        {
            // A fresh image is Mono8 and has no pixel memory until reset gives it some.
            m_pNativeImage = NativeHeap.Wrap<ImagePtr>(new NativeImage { PixelFormat = PixelFormatEnums.Mono8 });
        }

        internal unsafe ManagedImage(NativeImage pImage)
        {
            m_pNativeImage = NativeHeap.Wrap<ImagePtr>(pImage);
            m_bInUse = true;
        }

        ~ManagedImage()
        {
            // The finalizer runs the same cleanup as Dispose.
            Dispose(false);
        }

        private unsafe NativeImage image
        {
            get
            {
                NativeImage pImage = (NativeImage)NativeHeap.Target(m_pNativeImage);
                // A null target, as after Dispose, makes every member that reads image throw
                // ObjectDisposedException.
                if (pImage == null)
                    throw new ObjectDisposedException(ToString());
                return pImage;
            }
        }

        public ManagedChunkData ChunkData
        {
            get
            {
                NativeImage p = image;
                // A snapshot taken at the moment of the call; later changes to the image do not
                // reach it.
                return new ManagedChunkData { FrameID = p.FrameID, Timestamp = p.TimeStamp, Width = p.Width, Height = p.Height, OffsetX = p.OffsetX, OffsetY = p.OffsetY, PixelFormat = p.PixelFormat.ToString(), ExposureTime = p.ExposureTime, Gain = p.Gain };
            }
        }

        public unsafe byte* NativeData { get { return (byte*)image.Data; } }
        public unsafe byte* PrivateData { get { return null; } }
        public IntPtr DataPtr { get { return image.Data; } }

        public byte[] ManagedData
        {
            get
            {
                // Returns a fresh managed copy on every read, so callers can change it without
                // touching the image. A size of 0 gives an empty array without touching Data.
                byte[] data = new byte[image.Size];
                if (data.Length > 0)
                    Marshal.Copy(image.Data, data, 0, data.Length);
                return data;
            }
        }

        public ulong ID { get { return image.ID; } }
        public uint Width { get { return (uint)image.Width; } }
        public uint Height { get { return (uint)image.Height; } }
        /// <summary>
        /// Integer arithmetic with no row padding: 640 pixels at 24 bits give 640 * 24 / 8 = 1920.
        /// </summary>
        public uint Stride { get { return Width * BitsPerPixel / 8; } }
        public uint BitsPerPixel { get { return (uint)NativeCall.Call(() => NativeImage.BitsPerPixel(image.PixelFormat)); } }
        public uint OffsetX { get { return (uint)image.OffsetX; } }
        public uint OffsetY { get { return (uint)image.OffsetY; } }
        public uint XPadding { get { return 0; } }
        public uint YPadding { get { return 0; } }
        public ulong FrameID { get { return image.FrameID; } }
        public uint PayloadType { get { return (uint)PayloadTypeInfoIDs.PAYLOAD_TYPE_IMAGE; } }
        public uint TLPayloadType { get { return PayloadType; } }
        public uint ValidPayloadSize { get { return (uint)image.Size; } }
        public ulong ChunkLayoutID { get { return 0; } }
        public ulong TimeStamp { get { return image.TimeStamp; } }

        /// <summary>The pixel format's GenICam (PFNC) code.</summary>
        public ulong TLPixelFormat
        {
            get
            {
                // Any format outside these six gives 0.
                switch (image.PixelFormat)
                {
                    case PixelFormatEnums.Mono8: return 0x01080001;
                    case PixelFormatEnums.Mono16: return 0x01100007;
                    case PixelFormatEnums.RGB8: return 0x02180014;
                    case PixelFormatEnums.BGR8: return 0x02180015;
                    case PixelFormatEnums.RGBa8: return 0x02200016;
                    case PixelFormatEnums.BGRa8: return 0x02200017;
                    default: return 0;
                }
            }
        }

        public string PixelFormatName { get { return image.PixelFormat.ToString(); } }
        public PixelFormatEnums PixelFormat { get { return image.PixelFormat; } }
        public bool IsIncomplete { get { return image.Status != ImageStatus.IMAGE_NO_ERROR; } }
        public uint DataSize { get { return (uint)image.Size; } }
        public ImageStatus ImageStatus { get { return image.Status; } }
        public bool HasCRC { get { return false; } }
        public bool CheckCRC { get { return true; } }
        public bool IsInUse { get { return m_bInUse; } }
        public uint ImageSize { get { return (uint)image.Size; } }

        private static bool isMono(PixelFormatEnums format)
        {
            return format == PixelFormatEnums.Mono8 || format == PixelFormatEnums.Mono16;
        }

        private static bool hasAlpha(PixelFormatEnums format)
        {
            return format == PixelFormatEnums.BGRa8 || format == PixelFormatEnums.RGBa8;
        }

        /// <summary>A System.Drawing picture: 8-bit gray for mono images, 24-bit or 32-bit for colour ones.</summary>
        public Bitmap bitmap
        {
            get
            {
                // Mono formats go to Mono8, formats with alpha go to BGRa8, and everything else
                // goes to BGR8. BGR8's B, G, R byte order matches what Format24bppRgb stores.
                PixelFormatEnums eTarget = isMono(PixelFormat) ? PixelFormatEnums.Mono8 : hasAlpha(PixelFormat) ? PixelFormatEnums.BGRa8 : PixelFormatEnums.BGR8;
                System.Drawing.Imaging.PixelFormat eFormat = eTarget == PixelFormatEnums.Mono8 ? System.Drawing.Imaging.PixelFormat.Format8bppIndexed
                    : eTarget == PixelFormatEnums.BGR8 ? System.Drawing.Imaging.PixelFormat.Format24bppRgb : System.Drawing.Imaging.PixelFormat.Format32bppArgb;
                // The temporary conversion is disposed once the bitmap is filled. The caller owns
                // the returned Bitmap.
                using (IManagedImage converted = Convert(eTarget))
                {
                    Bitmap bmp = new Bitmap((int)Width, (int)Height, eFormat);
                    if (eFormat == System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
                    {
                        ColorPalette pal = bmp.Palette;
                        // An indexed bitmap needs a gray palette so that index i shows as gray
                        // level i.
                        for (int i = 0; i < 256; i++)
                            pal.Entries[i] = Color.FromArgb(i, i, i);
                        bmp.Palette = pal;
                    }
                    BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.WriteOnly, eFormat);
                    byte[] pixels = converted.ManagedData;
                    int nRow = (int)converted.Stride;
                    // Rows are copied one at a time because GDI+ pads each bitmap row to a
                    // multiple of 4 bytes. A 5-pixel BGR8 row is 15 bytes here but 16 in the
                    // bitmap.
                    for (int y = 0; y < bmp.Height; y++)
                        Marshal.Copy(pixels, y * nRow, data.Scan0 + y * data.Stride, nRow);
                    bmp.UnlockBits(data);
                    return bmp;
                }
            }
        }

        private byte[] bgra()
        {
            // The temporary conversion is disposed before returning. The returned bytes are a
            // managed copy, so they outlive it.
            using (IManagedImage converted = Convert(PixelFormatEnums.BGRa8))
                return converted.ManagedData;
        }

        public BitmapSource bitmapsource
        {
            get { return new BitmapSource((int)Width, (int)Height, bgra()); }
        }

        public WriteableBitmap writeableBitmap
        {
            get { return new WriteableBitmap((int)Width, (int)Height, bgra()); }
        }

        public ColorProcessingAlgorithm GetColorProcessing()
        {
            return m_eColorProcessing;
        }

        /// <summary>Gives the image new dimensions and format over the given memory, or its own when none.</summary>
        private void reset(int nWidth, int nHeight, int nOffsetX, int nOffsetY, PixelFormatEnums eFormat, IntPtr pData)
        {
            // Size in bytes: 4 x 2 pixels of Mono16 give 4 * 2 * 16 / 8 = 16.
            int nSize = nWidth * nHeight * NativeCall.Call(() => NativeImage.BitsPerPixel(eFormat)) / 8;
            NativeImage p = image;
            // Any earlier memory is released before the fields change.
            p.Release();
            p.Width = nWidth;
            p.Height = nHeight;
            p.OffsetX = nOffsetX;
            p.OffsetY = nOffsetY;
            p.PixelFormat = eFormat;
            p.Size = nSize;
            p.OwnsData = pData == IntPtr.Zero;
            // Memory the image allocates itself is at least 1 byte, even for size 0, and is
            // zero-filled. Caller memory is used as given and not owned.
            p.Data = p.OwnsData ? Marshal.AllocHGlobal(Math.Max(nSize, 1)) : pData;
            if (p.OwnsData)
                Marshal.Copy(new byte[nSize], 0, p.Data, nSize);
            p.Status = ImageStatus.IMAGE_NO_ERROR;
        }

        /// <summary>
        /// Converts each pixel through RGBA and a 16-bit gray value; gray from colour is
        /// 0.299 R + 0.587 G + 0.114 B.
        /// </summary>
        public void Convert(IManagedImage destinationImage, PixelFormatEnums format, ColorProcessingAlgorithm colorAlgorithm)
        {
            ManagedImage dst = destinationImage as ManagedImage;
            if (dst == null)
                throw new SpinnakerException("Destination image is not a ManagedImage", Error.SPINNAKER_ERR_INVALID_PARAMETER);
            NativeImage src = image;
            // Bytes per pixel come from integer division of the bit count.
            int nSrcBytes = (int)BitsPerPixel / 8;
            // A managed copy of the source pixels, taken before the destination is reset.
            byte[] from = ManagedData;
            dst.reset(src.Width, src.Height, src.OffsetX, src.OffsetY, format, IntPtr.Zero);
            int nDstBytes = (int)dst.BitsPerPixel / 8;
            byte[] to = new byte[dst.image.Size];
            for (int i = 0, n = src.Width * src.Height; i < n; i++)
            {
                int s = i * nSrcBytes, d = i * nDstBytes;
                // Alpha defaults to 255 unless the source carries one. A gray16 of -1 marks that
                // gray still has to be derived from the colour channels.
                int r, g, b, a = 255, gray16;
                switch (src.PixelFormat)
                {
                    // A Mono8 value v widens to v * 257, so 200 becomes 51400 and shifts back to
                    // 200 when written as Mono8.
                    case PixelFormatEnums.Mono8: r = g = b = from[s]; gray16 = from[s] * 257; break;
                    // Mono16 is read low byte first; the colour channels take its high byte.
                    case PixelFormatEnums.Mono16: gray16 = from[s] | from[s + 1] << 8; r = g = b = gray16 >> 8; break;
                    case PixelFormatEnums.RGB8: r = from[s]; g = from[s + 1]; b = from[s + 2]; gray16 = -1; break;
                    case PixelFormatEnums.RGBa8: r = from[s]; g = from[s + 1]; b = from[s + 2]; a = from[s + 3]; gray16 = -1; break;
                    case PixelFormatEnums.BGR8: b = from[s]; g = from[s + 1]; r = from[s + 2]; gray16 = -1; break;
                    // Any other source format, BGRa8 included, is read as B, G, R, A.
                    default: b = from[s]; g = from[s + 1]; r = from[s + 2]; a = from[s + 3]; gray16 = -1; break;
                }
                if (gray16 < 0)
                    gray16 = (r * 299 + g * 587 + b * 114 + 500) / 1000 * 257;
                switch (format)
                {
                    case PixelFormatEnums.Mono8: to[d] = (byte)(gray16 >> 8); break;
                    case PixelFormatEnums.Mono16: to[d] = (byte)gray16; to[d + 1] = (byte)(gray16 >> 8); break;
                    case PixelFormatEnums.RGB8: to[d] = (byte)r; to[d + 1] = (byte)g; to[d + 2] = (byte)b; break;
                    case PixelFormatEnums.RGBa8: to[d] = (byte)r; to[d + 1] = (byte)g; to[d + 2] = (byte)b; to[d + 3] = (byte)a; break;
                    case PixelFormatEnums.BGR8: to[d] = (byte)b; to[d + 1] = (byte)g; to[d + 2] = (byte)r; break;
                    // Any other target format, BGRa8 included, is written as B, G, R, A.
                    default: to[d] = (byte)b; to[d + 1] = (byte)g; to[d + 2] = (byte)r; to[d + 3] = (byte)a; break;
                }
            }
            Marshal.Copy(to, 0, dst.image.Data, to.Length);
            dst.image.FrameID = src.FrameID;
            dst.image.TimeStamp = src.TimeStamp;
            dst.image.ID = src.ID;
            // The algorithm is recorded on the destination; the pixel arithmetic above does not
            // branch on it.
            dst.m_eColorProcessing = colorAlgorithm;
        }

        public void Convert(IManagedImage destinationImage, PixelFormatEnums format)
        {
            Convert(destinationImage, format, ColorProcessingAlgorithm.DEFAULT);
        }

        public IManagedImage Convert(PixelFormatEnums format, ColorProcessingAlgorithm colorAlgorithm)
        {
            // A new image that the caller owns and disposes.
            ManagedImage converted = new ManagedImage();
            Convert(converted, format, colorAlgorithm);
            return converted;
        }

        public IManagedImage Convert(PixelFormatEnums format)
        {
            return Convert(format, ColorProcessingAlgorithm.DEFAULT);
        }

        /// <summary>Gives a frame back to the stream; its memory is released.</summary>
        public void Release()
        {
            // Only an in-use frame can be released. A second Release, or one on a converted or
            // copied image, throws.
            if (!m_bInUse)
                throw new SpinnakerException("Image is not in use", Error.SPINNAKER_ERR_INVALID_BUFFER);
            image.Release();
            m_bInUse = false;
        }

        public uint GetBufferSize()
        {
            return (uint)image.Size;
        }

        public void DeepCopy(IManagedImage srcImage)
        {
            // Always allocates the image's own memory, so the copy stays valid after the source is
            // released.
            reset((int)srcImage.Width, (int)srcImage.Height, (int)srcImage.OffsetX, (int)srcImage.OffsetY, srcImage.PixelFormat, IntPtr.Zero);
            byte[] data = srcImage.ManagedData;
            Marshal.Copy(data, 0, image.Data, data.Length);
            image.FrameID = srcImage.FrameID;
            image.TimeStamp = srcImage.TimeStamp;
            image.ID = srcImage.ID;
            image.Status = srcImage.ImageStatus;
            m_eColorProcessing = srcImage.GetColorProcessing();
        }

        private void saveGdi(string fileName, ImageFormat format, EncoderParameters parameters)
        {
            using (Bitmap bmp = bitmap)
            {
                if (parameters == null)
                {
                    bmp.Save(fileName, format);
                    return;
                }
                // First throws if no installed encoder matches the format.
                ImageCodecInfo codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == format.Guid);
                bmp.Save(fileName, codec, parameters);
            }
        }

        /// <summary>PGM (gray) or PPM (RGB), binary or plain text; 16-bit gray keeps its 16 bits.</summary>
        private void savePnm(string fileName, bool bGray, bool bBinary)
        {
            bool b16 = bGray && PixelFormat == PixelFormatEnums.Mono16;
            byte[] data;
            // 16 bits are kept only for a gray save of a Mono16 image. Other gray saves use Mono8,
            // and colour saves use RGB8.
            using (IManagedImage converted = Convert(b16 ? PixelFormatEnums.Mono16 : bGray ? PixelFormatEnums.Mono8 : PixelFormatEnums.RGB8))
                data = converted.ManagedData;
            int nMax = b16 ? 65535 : 255;
            // Example: a binary 640 x 480 8-bit gray file starts with the lines P5, 640 480 and
            // 255.
            string header = string.Format("{0}\n{1} {2}\n{3}\n", bGray ? (bBinary ? "P5" : "P2") : (bBinary ? "P6" : "P3"), Width, Height, nMax);
            using (FileStream file = File.Create(fileName))
            {
                byte[] head = Encoding.ASCII.GetBytes(header);
                file.Write(head, 0, head.Length);
                if (b16)
                {
                    // PNM stores 16-bit samples most significant byte first, while Mono16 data is
                    // low byte first, so each pair is swapped.
                    for (int i = 0; i < data.Length; i += 2)
                    {
                        byte low = data[i];
                        data[i] = data[i + 1];
                        data[i + 1] = low;
                    }
                }
                if (bBinary)
                {
                    file.Write(data, 0, data.Length);
                    return;
                }
                StringBuilder text = new StringBuilder();
                for (int i = 0; i < data.Length; i += b16 ? 2 : 1)
                    text.Append(b16 ? (data[i] << 8 | data[i + 1]) : data[i]).Append((i / (b16 ? 2 : 1) + 1) % 16 == 0 ? '\n' : ' ');
                byte[] body = Encoding.ASCII.GetBytes(text.ToString());
                file.Write(body, 0, body.Length);
            }
        }

        public void Save(string fileName, BmpOption option)
        {
            saveGdi(fileName, ImageFormat.Bmp, null);
        }

        public void Save(string fileName, Jpg2Option option)
        {
            throw new SpinnakerException("JPEG 2000 is not supported", Error.SPINNAKER_ERR_IM_NOT_SUPPORTED);
        }

        public void Save(string fileName, JpegOption option)
        {
            EncoderParameters parameters = new EncoderParameters(1);
            // Quality comes from JpegOption, whose default is 75.
            parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)option.quality);
            saveGdi(fileName, ImageFormat.Jpeg, parameters);
        }

        public void Save(string fileName, TiffOption option)
        {
            EncoderParameters parameters = new EncoderParameters(1);
            // Maps the option onto the GDI+ LZW or no-compression encoder value.
            parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (long)(option.compression == TiffCompressionMethod.LZW ? EncoderValue.CompressionLZW : EncoderValue.CompressionNone));
            saveGdi(fileName, ImageFormat.Tiff, parameters);
        }

        public void Save(string fileName, PgmOption option)
        {
            savePnm(fileName, true, option.binaryFile);
        }

        public void Save(string fileName, PpmOption option)
        {
            savePnm(fileName, false, option.binaryFile);
        }

        public void Save(string fileName, PngOption option)
        {
            saveGdi(fileName, ImageFormat.Png, null);
        }

        public void Save(string fileName, ImageFileFormat format)
        {
            if (format == ImageFileFormat.FromFileExtension)
            {
                // Extension matching ignores case, so .JPG selects JPEG. An unknown extension
                // throws before anything is written.
                switch (Path.GetExtension(fileName).ToLowerInvariant())
                {
                    case ".pgm": format = ImageFileFormat.Pgm; break;
                    case ".ppm": format = ImageFileFormat.Ppm; break;
                    case ".bmp": format = ImageFileFormat.Bmp; break;
                    case ".jpg":
                    case ".jpeg": format = ImageFileFormat.Jpeg; break;
                    case ".jp2": format = ImageFileFormat.Jpeg2000; break;
                    case ".tif":
                    case ".tiff": format = ImageFileFormat.Tiff; break;
                    case ".png": format = ImageFileFormat.Png; break;
                    case ".raw": format = ImageFileFormat.Raw; break;
                    default: throw new SpinnakerException("Unknown file extension of " + fileName, Error.SPINNAKER_ERR_INVALID_PARAMETER);
                }
            }
            switch (format)
            {
                case ImageFileFormat.Pgm: Save(fileName, new PgmOption()); break;
                case ImageFileFormat.Ppm: Save(fileName, new PpmOption()); break;
                case ImageFileFormat.Bmp: Save(fileName, new BmpOption()); break;
                case ImageFileFormat.Jpeg: Save(fileName, new JpegOption()); break;
                case ImageFileFormat.Jpeg2000: Save(fileName, new Jpg2Option()); break;
                case ImageFileFormat.Tiff: Save(fileName, new TiffOption()); break;
                case ImageFileFormat.Png: Save(fileName, new PngOption()); break;
                // Raw, and any format without a case here, writes the pixel bytes as they are,
                // with no header.
                default: File.WriteAllBytes(fileName, ManagedData); break;
            }
        }

        public void Save(string fileName)
        {
            Save(fileName, ImageFileFormat.FromFileExtension);
        }

        public void ConvertToBitmapSource(PixelFormatEnums format, IManagedImage destImage, ColorProcessingAlgorithm algorithm)
        {
            // Only converts into destImage; no WPF object is created here.
            Convert(destImage, format, algorithm);
        }

        public void ConvertToBitmapSource(PixelFormatEnums format, IManagedImage destImage)
        {
            ConvertToBitmapSource(format, destImage, ColorProcessingAlgorithm.DEFAULT);
        }

        public void ConvertToWriteAbleBitmap(PixelFormatEnums format, IManagedImage destImage, ColorProcessingAlgorithm algorithm)
        {
            Convert(destImage, format, algorithm);
        }

        public void ConvertToWriteAbleBitmap(PixelFormatEnums format, IManagedImage destImage)
        {
            ConvertToWriteAbleBitmap(format, destImage, ColorProcessingAlgorithm.DEFAULT);
        }

        public void CalculateStatistics(ManagedImageStatistics statistics)
        {
            using (IManagedImage gray = Convert(PixelFormatEnums.Mono8))
                statistics.set(bgra(), gray.ManagedData);
        }

        public unsafe void ResetImage(uint width, uint height, uint offsetX, uint offsetY, PixelFormatEnums pixelFormat, void* pData)
        {
            // Caller memory is used in place, neither owned nor copied, and the uint sizes are
            // cast to int.
            reset((int)width, (int)height, (int)offsetX, (int)offsetY, pixelFormat, (IntPtr)pData);
        }

        public void ResetImage(uint width, uint height, uint offsetX, uint offsetY, PixelFormatEnums pixelFormat)
        {
            reset((int)width, (int)height, (int)offsetX, (int)offsetY, pixelFormat, IntPtr.Zero);
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            // Releases the native memory first, then frees the heap slot and nulls the pointer.
            NativeImage p = (NativeImage)NativeHeap.Target(m_pNativeImage);
            if (p != null)
                p.Release();
            NativeHeap.free(m_pNativeImage);
            m_pNativeImage = null;
        }

        public void Dispose()
        {
            Dispose(true);
            // The finalizer is skipped because the cleanup has already run.
            GC.SuppressFinalize(this);
        }
    }
}
