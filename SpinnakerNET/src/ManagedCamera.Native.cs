using System;
using Spinnaker;
using SpinnakerNET.GenApi;
using SpinnakerNET.Types;

namespace SpinnakerNET
{
    public partial class ManagedCamera
    {
        private unsafe CameraPtr* m_pNativeCamera;

        internal unsafe ManagedCamera(NativeCamera pCamera)
        {
            Attach(pCamera);
            m_pNativeCamera = NativeHeap.Wrap<CameraPtr>(pCamera);
        }

        /// <summary>Initialises the camera and binds each feature property to the node of its name.</summary>
        public virtual INodeMap Init()
        {
            INodeMap map = InitBase();
            FeatureBinder.Bind(this, (NodeMap)map);
            return map;
        }

        public virtual void DeInit()
        {
            DeInitBase();
            FeatureBinder.Bind(this, null);
        }

        public virtual unsafe CameraPtr* GetNativeCameraPtr()
        {
            if (m_pNativeCamera == null)
                throw new ObjectDisposedException(ToString());
            return m_pNativeCamera;
        }

        /// <summary>Devices appearing on the bus may change what the nodes show: they are read anew.</summary>
        private void RefreshNodesForNewDevices()
        {
            if (m_pNodeMap != null)
                m_pNodeMap.InvalidateNodes();
        }
    }
}

namespace SpinnakerNET.Types
{
    /// <summary>
    /// Binds the camera's feature properties to a node map: each to the node of its name, null where
    /// the map lacks it or the node is of another kind.
    /// </summary>
    internal static class FeatureBinder
    {
        public static void Bind(ManagedCamera camera, NodeMap map)
        {
            foreach (System.Reflection.PropertyInfo property in typeof(IManagedCamera).GetProperties())
            {
                if (!typeof(Node).IsAssignableFrom(property.PropertyType))
                    continue;
                object node = null;
                try
                {
                    Node temp = map.GetNode<Node>(property.Name);
                    node = Activator.CreateInstance(property.PropertyType, map, temp.Handle);
                }
                catch (Exception)
                {
                    node = null;
                }
                property.SetValue(camera, node);
            }
        }
    }
}
