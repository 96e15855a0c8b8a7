/*
 * Shows a full Spinnaker camera session on the console. It prints the library and transport-layer
 * details and routes log events at info level to the console. It lists interfaces and cameras and
 * returns 1 if there is no camera. It configures the first camera for manual exposure and RGB8 at
 * 320 x 240, then grabs three frames. The third frame is converted to BGR8 and saved. Cleanup runs
 * in reverse: end acquisition, deinit, unregister the handler and clear the camera list, all
 * before the system is disposed.
 */
using System;
using System.IO;
using SpinnakerNET;
using SpinnakerNET.GenApi;

namespace SpinnakerNETExample
{
    /// <summary>Prints each logging event it receives.</summary>
    class PrintingLogHandler : ManagedLoggingEventHandler
    {
        public override void OnLogEvent(ManagedLoggingEventData loggingEventData)
        {
            Console.WriteLine("  log: {0} {1}", loggingEventData.PriorityName, loggingEventData.LogMessage);
        }
    }

    /// <summary>
    /// Lists the cameras with their transport-layer information, inits the first, sets its exposure
    /// and pixel format, acquires a few images, converts one and saves it.
    /// Usage: SpinnakerNETExample.exe [picture file, default spinnaker-example.png]
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            // Without an argument the picture goes to spinnaker-example.png in the temp folder.
            string file = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "spinnaker-example.png");
            using (ManagedSystem system = new ManagedSystem())
            {
                LibraryVersion version = system.GetLibraryVersion();
                Console.WriteLine("Spinnaker library {0}, transport layer {1} {2}", version, system.TLSystem.TLVendorName.Value, system.TLSystem.TLVersion.Value);
                PrintingLogHandler logHandler = new PrintingLogHandler();
                system.RegisterLoggingEventHandler(logHandler);
                system.SetLoggingEventPriorityLevel(ManagedLoggingLevel.LOG_LEVEL_INFO);

                ManagedInterfaceList interfaces = system.GetInterfaces();
                foreach (IManagedInterface iface in interfaces)
                    Console.WriteLine("interface {0}: {1}, {2} camera(s)", iface.TLInterface.InterfaceID.Value, iface.TLInterface.InterfaceDisplayName.Value, iface.TLInterface.DeviceCount.Value);
                // The interface list is only needed for printing, so it is released right away.
                system.DisposeInterfaces(interfaces);

                ManagedCameraList cameras = system.GetCameras();
                Console.WriteLine("{0} camera(s)", cameras.Count);
                if (cameras.Count == 0)
                    return 1;
                foreach (IManagedCamera cam in cameras)
                    Console.WriteLine("camera {0}: {1} {2}, version {3}, stream {4}", cam.TLDevice.DeviceSerialNumber.Value, cam.TLDevice.DeviceVendorName.Value, cam.TLDevice.DeviceModelName.Value, cam.TLDevice.DeviceVersion.Value, cam.TLStream.StreamID.Value);

                IManagedCamera camera = cameras[0];
                // Init comes before the node writes below.
                camera.Init();
                // Automatic exposure is turned off so that the fixed ExposureTime applies.
                camera.ExposureAuto.Value = "Off";
                camera.ExposureTime.Value = 20000;
                camera.PixelFormat.Value = "RGB8";
                camera.Width.Value = 320;
                camera.Height.Value = 240;
                Console.WriteLine("exposure {0} {1}, pixel format {2}, {3} x {4}", camera.ExposureTime.Value, camera.ExposureTime.Unit, camera.PixelFormat.Value, camera.Width.Value, camera.Height.Value);

                // Continuous mode is set before acquisition begins, so frames keep streaming
                // across the three reads.
                camera.AcquisitionMode.Value = "Continuous";
                camera.BeginAcquisition();
                for (int i = 0; i < 3; i++)
                {
                    // Each read waits up to 1000 ms for the next frame.
                    using (IManagedImage image = camera.GetNextImage(1000))
                    {
                        Console.WriteLine("image {0}: {1} x {2} {3}, timestamp {4}", image.FrameID, image.Width, image.Height, image.PixelFormatName, image.TimeStamp);
                        if (i == 2)
                        {
                            // The conversion demosaics with the HQ_LINEAR algorithm into BGR8
                            // before saving.
                            using (IManagedImage converted = image.Convert(PixelFormatEnums.BGR8, ColorProcessingAlgorithm.HQ_LINEAR))
                            {
                                converted.Save(file);
                                Console.WriteLine("converted to {0} and saved {1}", converted.PixelFormatName, file);
                            }
                        }
                        // Releasing the image returns its buffer to the stream so that later
                        // frames can use it.
                        image.Release();
                    }
                }
                camera.EndAcquisition();
                camera.DeInit();
                system.UnregisterLoggingEventHandler();
                // The camera list is cleared while the system is still alive, just before the
                // using block disposes it.
                cameras.Clear();
            }
            Console.WriteLine("done");
            return 0;
        }
    }
}
