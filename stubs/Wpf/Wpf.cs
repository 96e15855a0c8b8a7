// STAND-IN: WPF does not run under Mono. This file stands in for the WPF imaging types that
// SpinnakerNET's IManagedImage names (BitmapSource, WriteableBitmap and the namespace
// System.Windows.Resources), with only what the library uses: a picture of 32-bit BGRA pixels.
using System;

namespace System.Windows.Media.Imaging
{
    public class BitmapSource
    {
        private readonly byte[] m_auchPixels;

        public int PixelWidth { get; private set; }
        public int PixelHeight { get; private set; }

        public BitmapSource(int pixelWidth, int pixelHeight, byte[] bgraPixels)
        {
            PixelWidth = pixelWidth;
            PixelHeight = pixelHeight;
            m_auchPixels = bgraPixels;
        }

        /// <summary>Copies the BGRA pixels, rows of the given stride.</summary>
        public void CopyPixels(Array pixels, int stride, int offset)
        {
            for (int y = 0; y < PixelHeight; y++)
                Buffer.BlockCopy(m_auchPixels, y * PixelWidth * 4, pixels, offset + y * stride, PixelWidth * 4);
        }
    }

    public class WriteableBitmap : BitmapSource
    {
        public WriteableBitmap(int pixelWidth, int pixelHeight, byte[] bgraPixels) : base(pixelWidth, pixelHeight, bgraPixels)
        {
        }
    }
}

namespace System.Windows.Resources
{
    /// <summary>Stands for the namespace that IManagedImage imports; nothing in it is used.</summary>
    internal static class Placeholder
    {
    }
}
