// Stand-in for SharpDX.Direct3D9, the managed binding of Direct3D 9, which no package in reach
// serves. It has the types and members ElleRia's renderers use; there is no Direct3D 9 device
// here, so creating the Direct3D object throws NotSupportedException, as the binding does where
// d3d9.dll cannot be loaded, and the renderer is never built.
using System;
using SharpDX.Mathematics.Interop;

namespace SharpDX.Direct3D9
{
    public enum Format
    {
        Unknown = 0,
        A8R8G8B8 = 21,
        A2B10G10R10 = 31,
        A16B16G16R16F = 113
    }

    public enum Usage
    {
        None = 0,
        RenderTarget = 1
    }

    public enum Pool
    {
        Default = 0
    }

    public enum SwapEffect
    {
        Discard = 1
    }

    public enum PresentInterval
    {
        Default = 0
    }

    public enum DeviceType
    {
        Hardware = 1
    }

    [Flags]
    public enum CreateFlags
    {
        None = 0,
        FpuPreserve = 0x2,
        Multithreaded = 0x4,
        HardwareVertexProcessing = 0x40,
        MixedVertexProcessing = 0x80
    }

    public enum ResourceType
    {
        Surface = 1
    }

    public enum TextureFilter
    {
        Linear = 2
    }

    [Flags]
    public enum LockFlags
    {
        None = 0
    }

    public static class D3DX
    {
        /// <summary>
        /// A four-character code as Direct3D reads it: the first character in the lowest byte.
        /// </summary>
        public static Format MakeFourCC(byte c1, byte c2, byte c3, byte c4)
        {
            return (Format)(c1 | (c2 << 8) | (c3 << 16) | (c4 << 24));
        }
    }

    public struct DisplayMode
    {
        public int Width;
        public int Height;
        public int RefreshRate;
        public Format Format;
    }

    public class PresentParameters
    {
        public int BackBufferWidth { get; set; }
        public int BackBufferHeight { get; set; }
        public bool EnableAutoDepthStencil { get; set; }
        public bool Windowed { get; set; }
        public SwapEffect SwapEffect { get; set; }
        public IntPtr DeviceWindowHandle { get; set; }
        public PresentInterval PresentationInterval { get; set; }
    }

    public class Direct3D : ComObject
    {
        public Direct3D()
        {
            throw new NotSupportedException("Direct3D 9 is not available");
        }

        public DisplayMode GetAdapterDisplayMode(int adapter)
        {
            return new DisplayMode();
        }

        public bool CheckDeviceFormat(int adapter, DeviceType deviceType, Format adapterFormat, Usage usage, ResourceType resourceType, Format checkFormat)
        {
            return false;
        }

        public bool CheckDeviceFormatConversion(int adapter, DeviceType deviceType, Format sourceFormat, Format targetFormat)
        {
            return false;
        }
    }

    public class Direct3DEx : Direct3D
    {
    }

    public class Device : ComObject
    {
        public Device(Direct3D direct3D, int adapter, DeviceType deviceType, IntPtr controlHandle, CreateFlags createFlags, params PresentParameters[] presentParameters)
        {
            Direct3D = direct3D;
        }

        public Direct3D Direct3D { get; }

        public void StretchRectangle(Surface sourceSurface, Surface destSurface, TextureFilter filter)
        {
        }

        public void ColorFill(Surface surface, RawColorBGRA color)
        {
        }
    }

    public class DeviceEx : Device
    {
        public DeviceEx(Direct3DEx direct3D, int adapter, DeviceType deviceType, IntPtr controlHandle, CreateFlags createFlags, params PresentParameters[] presentParameters)
            : base(direct3D, adapter, deviceType, controlHandle, createFlags, presentParameters)
        {
        }
    }

    public class Resource : ComObject
    {
        public Resource()
        {
        }

        public Resource(IntPtr nativePtr) : base(nativePtr)
        {
        }

        public Device Device { get; protected set; }
    }

    public class Surface : Resource
    {
        public Surface(IntPtr nativePtr) : base(nativePtr)
        {
        }

        private Surface(Device device)
        {
            Device = device;
        }

        public DataRectangle LockRectangle(LockFlags flags)
        {
            return new DataRectangle(IntPtr.Zero, 0);
        }

        public void UnlockRectangle()
        {
        }

        public static Surface CreateOffscreenPlain(Device device, int width, int height, Format format, Pool pool)
        {
            return new Surface(device);
        }

        public static Surface CreateOffscreenPlainEx(DeviceEx device, int width, int height, Format format, Pool pool, Usage usage)
        {
            return new Surface(device);
        }
    }

    public class Texture : Resource
    {
        public Texture(Device device, int width, int height, int levelCount, Usage usage, Format format, Pool pool)
        {
            Device = device;
        }

        public Texture(Device device, int width, int height, int levelCount, Usage usage, Format format, Pool pool, ref IntPtr sharedHandle)
            : this(device, width, height, levelCount, usage, format, pool)
        {
        }

        public Surface GetSurfaceLevel(int level)
        {
            return Surface.CreateOffscreenPlain(Device, 0, 0, Format.Unknown, Pool.Default);
        }
    }
}
