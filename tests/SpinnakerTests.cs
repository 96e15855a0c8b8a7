/*
 * Drives the managed camera API against a simulated transport layer and checks its behaviour. The
 * simulated camera has one known serial, and every test looks that camera up. Discovery, system
 * events, logging, node map features, access errors, enumerations, raw port access, action
 * commands and the init/deinit lifecycle each get their own test. Some tests change the shared
 * NativeSystem.Instance directly, adding cameras or interfaces, to simulate devices being plugged
 * in and removed. Camera tests run through WithCamera, which puts the camera back into a known
 * state afterwards so the next test starts from the same settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spinnaker;
using SpinnakerNET;
using SpinnakerNET.GenApi;
using Xunit;

namespace Tests
{
    public class SpinnakerTests
    {
        /// <summary>
        /// Serial number of the one simulated camera, used both to look it up and to check the
        /// serial the transport layer and node map report.
        /// </summary>
        internal const string Serial = "20000001";

        /// <summary>Runs the action on the initialised simulated camera; the camera is put back afterwards.</summary>
        internal static void WithCamera(Action<IManagedCamera, ManagedSystem> action)
        {
            using (ManagedSystem system = new ManagedSystem())
            {
                IManagedCamera cam = system.GetCameras().GetBySerial(Serial);
                cam.Init();
                try { action(cam, system); }
                finally
                {
                    if (cam.IsStreaming())
                        cam.EndAcquisition();
                    cam.TriggerMode.Value = "Off";
                    cam.AcquisitionMode.Value = "Continuous";
                    cam.SetBufferOwnership(BufferOwnership.SPINNAKER_BUFFER_OWNERSHIP_SYSTEM);
                    cam.DeInit();
                }
            }
        }

        /// <summary>
        /// Prefixes arrivals with "+" and removals with "-", so one list records both kinds of
        /// event in the order they were raised.
        /// </summary>
        class Events : ManagedSystemEventHandler
        {
            public readonly List<string> Seen = new List<string>();
            protected override void OnInterfaceArrival(string interfaceID) { Seen.Add("+" + interfaceID); }
            protected override void OnInterfaceRemoval(string interfaceID) { Seen.Add("-" + interfaceID); }
        }

        /// <summary>
        /// Keeps every logging event it receives, so a test can check priority names, messages and
        /// counts afterwards.
        /// </summary>
        class Log : ManagedLoggingEventHandler
        {
            public readonly List<ManagedLoggingEventData> Seen = new List<ManagedLoggingEventData>();
            public override void OnLogEvent(ManagedLoggingEventData e) { Seen.Add(e); }
        }

        [Fact]
        public void DiscoveryFindsTheInterfaceAndCameraWithTheirTransportLayerInformation()
        {
            using (ManagedSystem system = new ManagedSystem())
            {
                Assert.Equal("2.6.0.156", system.GetLibraryVersion().ToString());
                Assert.Equal("SimulatedTL", system.TLSystem.TLID.Value);
                Assert.Equal(1, system.TLSystem.GenTLVersionMajor.Value);
                Assert.Null(system.TLSystem.TLFileName);   // the system's map lacks it

                ManagedInterfaceList interfaces = system.GetInterfaces();
                Assert.Equal(1u, interfaces.GetSize());
                IManagedInterface iface = interfaces.GetByIndex(0);
                Assert.Equal("SimInterface0", iface.TLInterface.InterfaceID.Value);
                Assert.Equal(1, iface.TLInterface.DeviceCount.Value);
                Assert.Equal(Serial, iface.TLInterface.DeviceSerialNumber.Value);
                Assert.True(iface.IsValid());
                // The first call's result is ignored because it may pick up changes; the second,
                // with nothing changed since, must report false.
                iface.UpdateCameras();
                Assert.False(iface.UpdateCameras());
                // Adding a native camera to the first simulated interface acts as a hot-plug:
                // system.UpdateCameras reports the change and the interface's list grows from 1 to
                // 2.
                NativeCamera plugged = new NativeCamera(NativeSystem.Instance, "20000002");
                NativeSystem.Instance.Interfaces[0].Cameras.Add(plugged);
                Assert.True(system.UpdateCameras());
                Assert.Equal(2, iface.GetCameras().Count);
                // Removing the camera again is reported as a change by the interface's own
                // UpdateCameras.
                NativeSystem.Instance.Interfaces[0].Cameras.Remove(plugged);
                Assert.True(iface.UpdateCameras());
                // An index out of range throws, while an unknown serial in GetBySerial returns
                // null (checked below).
                Assert.Throws<SpinnakerException>(() => interfaces.GetByIndex(5));

                ManagedCameraList cameras = iface.GetCameras();
                Assert.Single(cameras);
                IManagedCamera cam = cameras.GetBySerial(Serial);
                // Lists from the interface and from the system hand out the same camera object,
                // not separate wrappers.
                Assert.Same(cam, system.GetCameras()[0]);
                Assert.Null(cameras.GetBySerial("1"));
                Assert.Equal("SimCam 1280", cam.TLDevice.DeviceModelName.Value);
                Assert.Equal("Simulated Vision", cam.TLDevice.DeviceVendorName.Value);
                Assert.Equal("1.2.0", cam.TLDevice.DeviceVersion.Value);
                Assert.Equal("Stream0", cam.TLStream.StreamID.Value);
                Assert.Equal("OldestFirst", cam.TLStream.StreamBufferHandlingMode.Value.String);
                Assert.Equal(Serial, cam.GetUniqueID());

                // Append keeps duplicates: the system list's single camera has the same serial, so
                // the count becomes 2. RemoveBySerial then takes out one entry, RemoveByIndex(0)
                // takes out the other, and a third removal by serial throws.
                cameras.Append(system.GetCameras());
                Assert.Equal(2, cameras.Count);
                cameras.RemoveBySerial(Serial);
                cameras.RemoveByIndex(0);
                Assert.Empty(cameras);
                Assert.Throws<SpinnakerException>(() => cameras.RemoveBySerial(Serial));

                // Disposing the interface list invalidates the interfaces it handed out.
                // Afterwards the system finds no camera changes to report.
                system.DisposeInterfaces(interfaces);
                Assert.False(iface.IsValid());
                iface.Dispose();   // twice is harmless
                Assert.False(system.UpdateCameras());
            }
        }

        /// <summary>
        /// Interfaces are added and removed on the native side, and UpdateInterfaceList is what
        /// makes the managed system notice and raise events.
        /// </summary>
        [Fact]
        public void SystemEventHandlerHearsOfInterfacesArrivingAndLeaving()
        {
            using (ManagedSystem system = new ManagedSystem())
            {
                Events events = new Events();
                system.RegisterEventHandler(events);
                NativeInterface added = NativeSystem.Instance.AddInterface();
                system.UpdateInterfaceList();
                // 2 means the simulated system's original interface plus the one just added.
                Assert.Equal(2, system.GetInterfaces().Count);
                NativeSystem.Instance.RemoveInterface(added);
                system.UpdateInterfaceList();
                Assert.Equal(new[] { "+" + added.ID, "-" + added.ID }, events.Seen);

                // Once the handler is unregistered, another add-and-remove cycle must leave its
                // list at two entries. A second unregister of the same handler throws.
                system.UnregisterEventHandler(events);
                NativeSystem.Instance.RemoveInterface(NativeSystem.Instance.AddInterface());
                system.UpdateInterfaceList();
                Assert.Equal(2, events.Seen.Count);
                Assert.Throws<SpinnakerException>(() => system.UnregisterEventHandler(events));
            }
        }

        /// <summary>
        /// At INFO level, Init and DeInit each log one INFO event and the Gain write logs below the
        /// level, giving exactly two events.
        /// </summary>
        [Fact]
        public void LoggingHandlerReceivesEventsUpToTheLevel()
        {
            using (ManagedSystem system = new ManagedSystem())
            {
                Log log = new Log();
                system.RegisterLoggingEventHandler(log);
                try
                {
                    system.SetLoggingEventPriorityLevel(ManagedLoggingLevel.LOG_LEVEL_INFO);
                    Assert.Equal(ManagedLoggingLevel.LOG_LEVEL_INFO, system.GetLoggingEventPriorityLevel());
                    IManagedCamera cam = system.GetCameras()[0];
                    cam.Init();
                    cam.Gain.Value = 3;            // a debug event, under the level
                    cam.DeInit();
                    Assert.Equal(new[] { "INFO", "INFO" }, log.Seen.Select(e => e.PriorityName));
                    Assert.Contains("initialized", log.Seen[0].LogMessage);

                    // At ERROR level, the INFO events from Init and DeInit are filtered out and
                    // only the refused Width write gets through, so the total goes from 2 to 3.
                    system.SetLoggingEventPriorityLevel(ManagedLoggingLevel.LOG_LEVEL_ERROR);
                    cam.Init();
                    Assert.Throws<SpinnakerException>(() => cam.Width.Value = 3);
                    cam.DeInit();
                    Assert.Equal("ERROR", log.Seen.Last().PriorityName);
                    Assert.Equal(3, log.Seen.Count);
                }
                finally
                {
                    // Unregistering in finally keeps a failed assertion from leaving the handler
                    // attached to the system. The Init/DeInit after it must not add a fourth
                    // event.
                    system.UnregisterLoggingEventHandler();
                }
                system.GetCameras()[0].Init();
                system.GetCameras()[0].DeInit();
                Assert.Equal(3, log.Seen.Count);
            }
        }

        [Fact]
        public void InitBindsTheFeaturesWhichReadAndWriteTheCamera()
        {
            WithCamera((cam, system) =>
            {
                Assert.True(cam.IsInitialized());
                // ExposureAuto is turned off first because ExposureTime is only writable while it
                // is Off (see RangeAndAccessErrors).
                cam.ExposureAuto.Value = "Off";
                cam.ExposureTime.Value = 12345;
                Assert.Equal(12345, cam.ExposureTime.Value);
                // The feature property and the node fetched by name share one value, and a write
                // through the node map shows up in the property.
                Assert.Equal(12345, cam.GetNodeMap().GetNode<Float>("ExposureTime").Value);
                INodeMap map = cam.GetNodeMap();
                map.GetNode<Integer>("Width").Value = 400;
                Assert.Equal(400, cam.Width.Value);
                // PayloadSize is derived from the image size: with Width 400 and, for example,
                // Height 300, it must read 120000.
                Assert.Equal(400 * cam.Height.Value, cam.PayloadSize.Value);
                Assert.Equal(Serial, cam.DeviceSerialNumber.Value);
                Assert.True(map.ContainsKey("PixelFormat"));
                Assert.Same(map["Width"], map.GetNode<INode>("Width"));

                // missing nodes and nodes of another type
                Assert.Null(cam.LUTIndex);
                // GetNode returns null both for a missing name and for an existing node of another
                // type. Gain exists but is not an Integer node.
                Assert.Null(map.GetNode<Integer>("LUTIndex"));
                Assert.Null(map.GetNode<Integer>("Gain"));
                // BlackLevel is bound as a property but reports that it is not implemented, unlike
                // LUTIndex, which is null.
                Assert.False(cam.BlackLevel.IsImplemented);
            });
        }

        [Fact]
        public void RangeAndAccessErrors()
        {
            WithCamera((cam, system) =>
            {
                // Range errors carry GENICAM_ERR_OUT_OF_RANGE, while writes to read-only nodes
                // such as SensorWidth carry GENICAM_ERR_ACCESS.
                SpinnakerException e = Assert.Throws<SpinnakerException>(() => cam.Width.Value = 2000);
                Assert.Equal(Error.GENICAM_ERR_OUT_OF_RANGE, e.ErrorCode);
                Assert.Throws<SpinnakerException>(() => cam.Width.Value = 401);   // not a step of 4
                Assert.Throws<SpinnakerException>(() => cam.Gain.Value = 60);
                e = Assert.Throws<SpinnakerException>(() => cam.SensorWidth.Value = 5);
                Assert.Equal(Error.GENICAM_ERR_ACCESS, e.ErrorCode);
                Assert.Throws<SpinnakerException>(() => cam.DeviceSerialNumber.Value = "1");

                // exposure time follows ExposureAuto
                cam.ExposureAuto.Value = "Continuous";
                Assert.False(cam.ExposureTime.IsWritable);
                Assert.Throws<SpinnakerException>(() => cam.ExposureTime.Value = 100);
                cam.ExposureAuto.Value = "Off";
                Assert.True(cam.ExposureTime.IsWritable);

                // an imposed access mode narrows the node
                cam.Gain.ImposeAccessMode(AccessMode.RO);
                // The imposed RO mode must be lifted with RW before Gain accepts writes again.
                Assert.Equal(AccessMode.RO, cam.Gain.AccessMode);
                Assert.Throws<SpinnakerException>(() => cam.Gain.Value = 1);
                cam.Gain.ImposeAccessMode(AccessMode.RW);
                cam.Gain.Value = 1;
            });
        }

        [Fact]
        public void EnumerationEntriesCommandsAndRegisters()
        {
            WithCamera((cam, system) =>
            {
                // Symbolics come back in the entry order shown, and each entry's Value is the
                // matching PixelFormatEnums number.
                Assert.Equal(new[] { "Mono8", "Mono16", "BGR8", "BGRa8", "RGB8" }, cam.PixelFormat.Symbolics);
                Assert.Equal((long)PixelFormatEnums.RGB8, cam.PixelFormat.GetEntryByName("RGB8").Value);
                Assert.Null(cam.PixelFormat.GetEntryByName("Bayer"));
                // The enumeration value can be set by number, by name through FromString, or by
                // string assignment. An unknown name throws.
                cam.PixelFormat.Value = (long)PixelFormatEnums.BGR8;
                Assert.Equal("BGR8", cam.PixelFormat.Value.String);
                cam.PixelFormat.FromString("Mono8");
                Assert.Equal((long)PixelFormatEnums.Mono8, cam.PixelFormat.Value.Int);
                Assert.Throws<SpinnakerException>(() => cam.PixelFormat.Value = "Bayer");
                Assert.Equal(new[] { "TriggerMode", "TriggerSource" }, cam.TriggerSelector.SelectedFeatures.Select(f => f.Name));

                Assert.False(cam.IsStreaming());
                // Executing the start and stop commands switches the camera's streaming state,
                // just as BeginAcquisition and EndAcquisition do.
                cam.AcquisitionStart.Execute();
                Assert.True(cam.IsStreaming());
                cam.AcquisitionStop.Execute();
                Assert.False(cam.IsStreaming());

                // Writing 3 bytes and reading back gives a longer buffer whose 4th byte is 0, so
                // only the first 4 bytes are compared.
                cam.LUTValueAll.Write(new byte[] { 1, 2, 3 });
                byte[] back;
                cam.LUTValueAll.Read(out back);
                Assert.Equal(new byte[] { 1, 2, 3, 0 }, back.Take(4));

                // a node map connected to a port reads registers through it
                byte[] memory = new byte[0x200];
                memory[0x100] = 9;
                ((NodeMap)cam.GetNodeMap()).Connect(new Port(memory));
                cam.LUTValueAll.Read(out back);
                Assert.Equal(9, back[0]);
                ((NodeMap)cam.GetNodeMap()).Connect(null);

                // Two polls of 600 each are expected to raise DeviceTemperature's Updated event
                // exactly once.
                int updates = 0;
                cam.DeviceTemperature.Updated += n => updates++;
                cam.GetNodeMap().Poll(600);
                cam.GetNodeMap().Poll(600);
                Assert.Equal(1, updates);
            });
        }

        [Fact]
        public void PortReadsAndWritesCameraMemory()
        {
            WithCamera((cam, system) =>
            {
                // Write and read go through the same camera memory, so the 3 bytes written at 0x10
                // come back unchanged.
                cam.WritePort(0x10, new byte[] { 7, 8, 9 }, 3);
                byte[] buffer = new byte[3];
                cam.ReadPort(0x10, buffer, 3);
                Assert.Equal(new byte[] { 7, 8, 9 }, buffer);
                // A 3-byte read starting at 4095 is expected to fail with
                // SPINNAKER_ERR_INVALID_ADDRESS.
                SpinnakerException e = Assert.Throws<SpinnakerException>(() => cam.ReadPort(4095, buffer, 3));
                Assert.Equal(Error.SPINNAKER_ERR_INVALID_ADDRESS, e.ErrorCode);
            });
        }

        [Fact]
        public void ActionCommandReachesTheCameraWithMatchingKeys()
        {
            WithCamera((cam, system) =>
            {
                // The camera answers an action command only if the device key matches, the group
                // key matches and the group mask ANDed with the camera's mask is non-zero. Mask
                // 0b01 AND 0b10 is 0, and group key 2 differs, so neither of the first two
                // commands gets a result.
                cam.ActionDeviceKey.Value = 0x1234;
                cam.ActionGroupKey.Value = 1;
                cam.ActionGroupMask.Value = 0b10;
                Assert.Empty(system.SendActionCommand(0x1234, 1, 0b01, null));
                Assert.Empty(system.SendActionCommand(0x1234, 2, 0b10, null));

                cam.TriggerMode.Value = "On";
                cam.TriggerSource.Value = "Action0";
                cam.BeginAcquisition();
                // While the trigger waits on Action0, no frame arrives within 20 ms and
                // GetNextImage throws.
                Assert.Throws<SpinnakerException>(() => cam.GetNextImage(20));
                // Mask 0b11 AND 0b10 is 0b10, so this command matches: one result with status 0,
                // and the triggered frame can be fetched.
                List<ActionCommandResult> results = system.SendActionCommand(0x1234, 1, 0b11, null);
                Assert.Single(results);
                Assert.Equal(0u, results[0].Status);
                using (IManagedImage image = cam.GetNextImage(1000))
                    Assert.Equal(cam.Width.Value, image.Width);
                // WithCamera resets trigger mode and acquisition mode but not the trigger source,
                // so the test puts the source back itself.
                cam.TriggerSource.Value = "Software";
            });
        }

        [Fact]
        public void DeInitClearsTheFeaturesAndDisposeTwiceIsHarmless()
        {
            // No using block here: the test disposes the system and the camera twice itself, to
            // check that repeated Dispose calls throw nothing.
            ManagedSystem system = new ManagedSystem();
            IManagedCamera cam = system.GetCameras()[0];
            // Before Init, the node map and acquisition are unavailable and throw.
            Assert.Throws<SpinnakerException>(() => cam.GetNodeMap());
            Assert.Throws<SpinnakerException>(() => cam.BeginAcquisition());
            cam.Init();
            Assert.NotNull(cam.Width);
            cam.DeInit();
            Assert.Null(cam.Width);
            Assert.False(cam.IsInitialized());
            system.Dispose();
            system.Dispose();
            cam.Dispose();
            cam.Dispose();
        }
    }
}
