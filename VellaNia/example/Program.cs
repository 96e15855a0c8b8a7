/*
 * Runs one camera through a fixed sequence: open the first enumerated ID, fetch frames before and
 * after setting exposure and ROI, round-trip a parameter file, and write and read the serial
 * number. It then disposes the bitmap and closes, printing each result along the way. It exits
 * with 1 when no camera is found or opening fails, and with 0 otherwise.
 */
using System;
using System.Drawing;
using System.IO;
using VellaNia;

namespace VellaNiaExample
{
    /// <summary>
    /// Enumerates the cameras, opens the first, fetches frames, changes exposure and ROI, saves and
    /// loads a parameter file, sets and reads the serial number, and prints what happened.
    /// Usage: VellaNiaExample.exe [picture the camera sees]
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            // The variable is set before Enumerate, so it is already in the process environment
            // when cameras are looked up and opened.
            if (args.Length > 0)
                Environment.SetEnvironmentVariable("VELLANIA_IMAGE", args[0]);

            string[] ids = Camera.Enumerate();
            Console.WriteLine("cameras: {0}", string.Join(", ", ids));
            if (ids.Length == 0)
                return 1;
            Camera cam = Camera.GetCamera(ids[0]);
            if (!cam.Open())
            {
                Console.WriteLine("open failed: {0}", cam.LastError);
                return 1;
            }
            Console.WriteLine("opened {0}: {1}, sensor {2} x {3}", cam.SerialNumber, cam.Name, cam.Resolution.Width, cam.Resolution.Height);

            // bmp starts null and is passed by ref, so FetchImage supplies the bitmap that the
            // next line reads.
            Bitmap bmp = null;
            cam.SetImageFormat(System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            bool ok = cam.FetchImage(ref bmp);
            Console.WriteLine("fetch: {0}, {1} x {2} {3}, pixel (10,10) = {4}", ok, bmp.Width, bmp.Height, bmp.PixelFormat, bmp.GetPixel(10, 10));

            cam.Exposure = 40000;
            Console.WriteLine("exposure set to 40000: reads {0}", cam.Exposure);
            // The printout shows both SetROI's result and the rectangle GetROI reads back, so any
            // change to the requested size appears as a difference.
            ok = cam.SetROI(new Rectangle(16, 8, 203, 101));
            Rectangle roi;
            cam.GetROI(out roi);
            Console.WriteLine("ROI (16,8) 203 x 101: {0}, now {1}", ok, roi);
            ok = cam.FetchImage(ref bmp);
            Console.WriteLine("fetch: {0}, {1} x {2}", ok, bmp.Width, bmp.Height);

            string file = Path.Combine(Path.GetTempPath(), "vellania-example.xml");
            cam.SaveConfigFile(file);
            cam.Exposure = 1000;
            // Exposure and ROI are changed after saving, so the printout after LoadConfigFile
            // shows whether the file restored the saved values.
            cam.SetROI(new Rectangle(Point.Empty, cam.Resolution));
            ok = cam.LoadConfigFile(file);
            cam.GetROI(out roi);
            Console.WriteLine("saved {0}, changed, loaded back: {1}, exposure {2}, ROI {3}", file, ok, cam.Exposure, roi);

            // The name is fully qualified because the namespace and the class share it; the cast
            // throws if the camera is not of that class.
            VellaNia.VellaNia vn = (VellaNia.VellaNia)cam;
            string sn = "";
            vn.SetSN("12345");
            vn.GetSN(ref sn);
            Console.WriteLine("serial number set to 12345: reads {0}", sn);

            bmp.Dispose();
            cam.Close();
            Console.WriteLine("closed");
            return 0;
        }
    }
}
