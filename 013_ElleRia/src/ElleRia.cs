/*
 * Displays decoded video frames in a WPF Image control through one of three IRender
 * implementations that RenderFactory picks from a RenderStrategy value. Each frame arrives as a
 * VideoBlock carrying width, height, a format code matching ENUM_FRAME_FORMAT, a managed byte
 * buffer and a native handle. D3d11Render reopens a D3D11 shared texture as a Direct3D9 render
 * target, D3d9Render uploads CPU data or copies a DXVA2 surface into a target texture, and both
 * present through a D3DImage; RgbRender converts YUV to 24-bit RGB on the CPU and writes a
 * WriteableBitmap. Renderers keep their devices, textures and image source between calls and
 * rebuild them only when the frame requires it. Because Render sets Image.Source and touches
 * D3DImage, calls must run on the thread that owns the Image.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Direct3D9;
using SharpDX.Mathematics.Interop;
using DXFormat = SharpDX.DXGI.Format;
using D3DFormat = SharpDX.Direct3D9.Format;
using D3DDevice = SharpDX.Direct3D9.Device;
using Device11 = SharpDX.Direct3D11.Device;
using Texture2D = SharpDX.Direct3D11.Texture2D;
using D3DResource = SharpDX.Direct3D9.Resource;

namespace ElleRia
{
    /// <summary>
    /// Holds no state and has only a parameterless constructor.
    /// </summary>
    public class LogWrapper
    {
        public LogWrapper()
        {
        }
    }
}
namespace ElleRia
{
    /**
     * D3D11共享纹理视频上屏
     */
    internal class D3d11Render : IRender, IDisposable
    {
        /// <summary>
        /// Created on the first Render call and bound to image.Source once; later frames only swap
        /// its back buffer.
        /// </summary>
        private D3DImage d3dImage;
        private Texture2D texture;
        private Device11 d3d11Device;
        private D3DDevice d3d9Device;
        /// <summary>
        /// Rebuilt on every frame around the shared surface of the incoming texture; the previous
        /// one is disposed first.
        /// </summary>
        private SharpDX.Direct3D9.Texture renderTarget;
        /// <summary>
        /// Direct3D9Ex factory that owns d3d9Device; Dispose releases it after the device.
        /// </summary>
        private Direct3DEx d3D9Ex;
        /// <summary>
        /// D3D9的可应用于Direct3D的DEVICE参数
        /// </summary>
        /// <returns>创建D3D9使用的参数对象</returns>
        private static PresentParameters GetPresentParameters()
        {
            // The device window comes from Application.Current.MainWindow, so the renderer must be
            // constructed after the main window exists; no depth buffer is requested because the
            // device only wraps shared textures.
            PresentParameters presentParameters = new PresentParameters();
            presentParameters.EnableAutoDepthStencil = false;
            //使用窗口模式
            presentParameters.Windowed = true;
            //替换内容swapeffect丢弃
            presentParameters.SwapEffect = SwapEffect.Discard;
            // set the window to be used by Direct3D
            presentParameters.DeviceWindowHandle = new WindowInteropHelper(Application.Current.MainWindow).Handle;
            presentParameters.PresentationInterval = PresentInterval.Default;
            return presentParameters;
        }

        private readonly Image image;

        /// <summary>
        /// Both devices are created up front: the D3D11 device opens shared texture handles and the
        /// D3D9Ex device turns them into surfaces D3DImage accepts. The dispatcher argument is not
        /// stored.
        /// </summary>
        public D3d11Render(Image img, Dispatcher renderDispatcher)
        {
            image = img;
            //创建设备
            d3d11Device = new Device11(DriverType.Hardware);
            d3D9Ex = new Direct3DEx();
            // Multithreaded lets the device be called from more than one thread, and FpuPreserve
            // keeps the caller's floating-point precision instead of letting Direct3D lower it.
            d3d9Device = new DeviceEx(d3D9Ex, 0, DeviceType.Hardware, IntPtr.Zero, CreateFlags.HardwareVertexProcessing | CreateFlags.Multithreaded | CreateFlags.FpuPreserve, GetPresentParameters());
        }

        /// <summary>
        /// Releases the render target and texture before the devices that created them, and the
        /// Direct3DEx factory last.
        /// </summary>
        public void Dispose()
        {
            renderTarget?.Dispose();
            texture?.Dispose();
            d3d11Device?.Dispose();
            d3d9Device?.Dispose();
            d3D9Ex?.Dispose();
        }

        /// <summary>
        /// Per frame: open the shared D3D11 texture, map its format, wrap the same memory as a D3D9
        /// render target, then point the D3DImage back buffer at its level-0 surface.
        /// </summary>
        public virtual void Render(VideoBlock incomingBlock)
        {
            if (d3dImage == null)
            {
                d3dImage = new D3DImage();
                image.Source = d3dImage;
            }
            // For this renderer Handle is read as a DXGI shared handle of a D3D11 texture.
            IntPtr sharedHandle = incomingBlock.Handle;

            // intialize a new Direct3DX9 texture using the shared handle.
            // Due to its resource flag, this texture can be desired as render target
            var medis_texture = d3d11Device.OpenSharedResource<Texture2D>(sharedHandle);

            // Only the four formats handled by DXGIFormatToDX9Format can be shown; any other
            // returns Unknown and the frame is dropped, leaving the previous image on screen.
            var d3d9Format = DXGIFormatToDX9Format(medis_texture.Description.Format);
            if (d3d9Format == D3DFormat.Unknown)
            {
                return;
            }

            // The handle is read back through the DXGI interface of the opened texture rather than
            // reused from incomingBlock.Handle.
            var handle = GetSharedHandle(medis_texture);

            // Releasing the old target first means at most one D3D9 view of a shared texture is
            // held at a time.
            renderTarget?.Dispose();
            // Passing a non-zero handle by ref makes Direct3D9Ex open the existing shared resource
            // instead of allocating new memory, so width, height and format must match the D3D11
            // texture exactly.
            renderTarget = new SharpDX.Direct3D9.Texture(d3d9Device, medis_texture.Description.Width, medis_texture.Description.Height, 1 /* Levels*/, SharpDX.Direct3D9.Usage.RenderTarget, d3d9Format,
                         SharpDX.Direct3D9.Pool.Default, ref handle);

            // Level 0 is the only mip level because the texture was created with Levels = 1.
            using (var surface = renderTarget.GetSurfaceLevel(0))
            {
                // Lock and Unlock bracket the back-buffer change; the dirty rect is sized from the
                // surface just set, so the whole frame is redrawn.
                d3dImage.Lock();
                d3dImage.SetBackBuffer(D3DResourceType.IDirect3DSurface9, surface.NativePointer);
                d3dImage.AddDirtyRect(new Int32Rect(0, 0, d3dImage.PixelWidth, d3dImage.PixelHeight));
                d3dImage.Unlock();
            }
            // Only the D3D11 view is released here; renderTarget keeps referring to the shared
            // surface until the next frame or Dispose.
            medis_texture?.Dispose();
        }
        /// <summary>
        /// The shared handle value stays usable after the temporary DXGI interface is released by
        /// the using block.
        /// </summary>
        private IntPtr GetSharedHandle(SharpDX.Direct3D11.Texture2D texture)
        {

            using (var resource = texture.QueryInterface<SharpDX.DXGI.Resource>())

                return resource.SharedHandle;
        }
        /// <summary>
        /// DXGI names list channels from low to high bits and D3D9 names from high to low, so
        /// R16G16B16A16_Float and A16B16G16R16F describe the same layout; NV12 uses the FourCC
        /// value from D3d9Render.
        /// </summary>
        private static D3DFormat DXGIFormatToDX9Format(SharpDX.DXGI.Format format)
        {
            switch (format)
            {
                case DXFormat.R16G16B16A16_Float:
                    return D3DFormat.A16B16G16R16F;
                case DXFormat.R10G10B10A2_UNorm:
                    return D3DFormat.A2B10G10R10;
                case DXFormat.B8G8R8A8_UNorm:
                    return D3DFormat.A8R8G8B8;
                case DXFormat.NV12:
                    return D3d9Render.D3DFormatNV12;
                default:
                    return D3DFormat.Unknown;
            }
        }
    }
}
namespace ElleRia
{
    /*
     * D3D9 渲染（YV12、NV12、ARGB、DXVA2）
     */
    internal partial class D3d9Render : IRender, IDisposable
    {
        /// <summary>
        /// MakeFourCC packs four ASCII characters into one 32-bit format code; Direct3D9 identifies
        /// YUV formats such as YV12 and NV12 this way.
        /// </summary>
        public static D3DFormat D3DFormatYV12 = SharpDX.Direct3D9.D3DX.MakeFourCC((byte)'Y', (byte)'V', (byte)'1', (byte)'2');
        public static D3DFormat D3DFormatNV12 = SharpDX.Direct3D9.D3DX.MakeFourCC((byte)'N', (byte)'V', (byte)'1', (byte)'2');
        /// <summary>
        /// Created lazily in Render and bound to image.Source only if the Image has no source yet.
        /// </summary>
        D3DImage d3dImage;
        /// <summary>
        /// Either created in InitD3D9 or taken from the device of the first DXVA2 surface.
        /// </summary>
        Direct3D direct3D;
        /// <summary>
        /// Mode of adapter 0; its Format is used for the target texture and for the CheckFormat
        /// tests.
        /// </summary>
        DisplayMode displayMode;
        Texture stageTex0;
        Texture stageTex1;
        Texture stageTex2;
        /// <summary>
        /// Render target in the display format; its level-0 surface is what D3DImage presents.
        /// </summary>
        Texture targetTex;
        /// <summary>
        /// Offscreen surface in the source pixel format that receives CPU frame data before being
        /// stretched into targetTex.
        /// </summary>
        Surface inputSurface;
        D3DDevice device;
        readonly Image image;
        /// <summary>
        /// Cached once so every later call picks the same Ex or non-Ex creation path.
        /// </summary>
        readonly bool isVistaOrBetter;
        /// <summary>
        /// Together with surfaceHeight and surfaceFormat, remembers the last size and format so
        /// CreateResource can skip rebuilding.
        /// </summary>
        int surfaceWidth;
        int surfaceHeight;
        D3DFormat surfaceFormat;

        public D3d9Render(Image img, Dispatcher renderDispatcher)
        {
            image = img;
            isVistaOrBetter = IsVistaOrBetter;
        }

        public void Dispose()
        {
            stageTex0?.Dispose();
            stageTex1?.Dispose();
            stageTex2?.Dispose();
            targetTex?.Dispose();
            device?.Dispose();
            direct3D?.Dispose();
        }

        /// <summary>
        /// Windows Vista is NT 6.0 and later releases report 6 or higher, so this selects the
        /// Direct3D9Ex path on them.
        /// </summary>
        private static bool IsVistaOrBetter => Environment.OSVersion.Version.Major >= 6;

        /// <summary>
        /// Packs four channels into one int; for example GetArgb(255, 16, 32, 64) gives bit pattern
        /// 0xFF102040, and any alpha of 128 or more makes the int negative with the same bits.
        /// </summary>
        static int GetArgb(byte a, byte r, byte g, byte b)
        {
            return (a << 24) + (r << 16) + (g << 8) + b;
        }

        /// <summary>
        /// Needs InitD3D9 to have set direct3D and displayMode. The first test checks that a
        /// surface of the format can be created under the current display format; the second checks
        /// that hardware can convert it to that format, which StretchRectangle relies on.
        /// </summary>
        bool CheckFormat(D3DFormat d3dFormat, int adapterId = 0)
        {
            if (!direct3D.CheckDeviceFormat(adapterId, DeviceType.Hardware, displayMode.Format, Usage.None, ResourceType.Surface, d3dFormat))
                return false;
            return direct3D.CheckDeviceFormatConversion(adapterId, DeviceType.Hardware, d3dFormat, displayMode.Format);
        }

        /// <summary>
        /// The CPU-data formats follow the same order: create the device, verify the format, create
        /// or reuse the surfaces, upload the pixels, then stretch into targetTex; DXVA2 frames skip
        /// the upload and copy the decoder surface instead.
        /// </summary>
        public virtual void Render(VideoBlock incomingBlock)
        {
            var width = (int)incomingBlock.Width;
            var height = (int)incomingBlock.Height;
            if (d3dImage == null)
                d3dImage = new D3DImage();
            if (incomingBlock.Format == (uint)ENUM_FRAME_FORMAT.IMAGE_FORMAT_YUV420)
            {
                InitD3D9(width, height);
                var d3dFormat = D3DFormatYV12;
                // Throws when the adapter cannot use YV12 surfaces with the current display
                // format, before any surface is created.
                if (!CheckFormat(d3dFormat)) throw new NotSupportedException();
                CreateResource(width, height, d3dFormat);
                I420ToTex(incomingBlock.BufferData, width, height);
                RenderToTarget(width, height, d3dFormat);
            }
            else if (incomingBlock.Format == (uint)ENUM_FRAME_FORMAT.IMAGE_FORMAT_NV12)
            {
                InitD3D9(width, height);
                var d3dFormat = D3DFormatNV12;
                if (!CheckFormat(d3dFormat)) throw new NotSupportedException();
                CreateResource(width, height, d3dFormat);
                NV12ToTex(incomingBlock.BufferData, width, height);
                RenderToTarget(width, height, d3dFormat);
            }
            else if (incomingBlock.Format == (uint)ENUM_FRAME_FORMAT.IMAGE_FORMAT_ARGB)
            {
                InitD3D9(width, height);
                var d3dFormat = D3DFormat.A8R8G8B8;
                if (!CheckFormat(d3dFormat)) throw new NotSupportedException();
                CreateResource(width, height, d3dFormat);
                RGBToTex(incomingBlock.BufferData, width, height);
                RenderToTarget(width, height, d3dFormat);
            }
            else if (incomingBlock.Format == (uint)ENUM_FRAME_FORMAT.IMAGE_FORMAT_DXVA2)
            {
                // DXVA2 frames arrive through Handle, not BufferData.
                RenderDXVA2(incomingBlock.Handle, (int)incomingBlock.Width, (int)incomingBlock.Height);
            }
            else
            {
                // IMAGE_FORMAT_D3D11 and any unknown code end here; D3D11 shared textures are
                // handled by D3d11Render instead.
                throw new NotSupportedException();
            }

            // Every branch that reaches this point leaves targetTex holding the frame, so its
            // level-0 surface becomes the D3DImage back buffer.
            d3dImage.Lock();
            using (var backSurface = targetTex.GetSurfaceLevel(0))
                d3dImage.SetBackBuffer(D3DResourceType.IDirect3DSurface9, backSurface.NativePointer);
            // An Image that already has a source keeps it; d3dImage is assigned only when Source
            // is null.
            _ = image.Source ??= d3dImage;
            d3dImage.AddDirtyRect(new Int32Rect(0, 0, d3dImage.PixelWidth, d3dImage.PixelHeight));
            d3dImage.Unlock();
        }

        /// <summary>
        /// The Direct3D object and device are created once and reused, while the display mode is
        /// re-read on every call so the format checks follow mode changes.
        /// </summary>
        private void InitD3D9(int width, int height)
        {
            direct3D ??= isVistaOrBetter ? (Direct3D)new SharpDX.Direct3D9.Direct3DEx() : new SharpDX.Direct3D9.Direct3D();
            displayMode = direct3D.GetAdapterDisplayMode(0);

            if (device == null)
            {
                // The back buffer takes the first frame's size; later frames of other sizes reuse
                // this device because drawing goes to offscreen and target textures rather than
                // the back buffer.
                var d3dpp =
                    new PresentParameters
                    {
                        Windowed = true,
                        SwapEffect = SwapEffect.Discard,
                        BackBufferWidth = width,
                        BackBufferHeight = height
                    };
                // The cast to Direct3DEx holds because direct3D was created as Direct3DEx under
                // the same isVistaOrBetter flag.
                device ??= isVistaOrBetter ?
                    new DeviceEx((Direct3DEx)direct3D,
            0
            , DeviceType.Hardware
            , IntPtr.Zero
            , CreateFlags.MixedVertexProcessing
            , d3dpp)
                     : new D3DDevice(direct3D, 0, DeviceType.Hardware, IntPtr.Zero, CreateFlags.MixedVertexProcessing, d3dpp);
            }
        }

        /// <summary>
        /// Treats the handle as an IDirect3DSurface9 pointer. The first call adopts that surface's
        /// device and Direct3D object and creates targetTex at the frame size; later calls reuse
        /// targetTex whatever their size, which relies on later surfaces belonging to the same
        /// device.
        /// </summary>
        private void RenderDXVA2(IntPtr bufferData, int width, int height)
        {
            // Width and height come from uint casts, so values above int.MaxValue turn negative
            // and are rejected here; for example 0x80000000 becomes -2147483648 and throws, while
            // zero passes.
            if (width < 0 || height < 0)
                throw new ArgumentOutOfRangeException();
            var pSurface = CppObject.FromPointer<Surface>(bufferData);
            if (targetTex == null)
            {
                device = ((D3DResource)pSurface).Device;
                direct3D = device.Direct3D;
                displayMode = direct3D.GetAdapterDisplayMode(0);
                targetTex = new Texture(device, width, height, 1, Usage.RenderTarget, displayMode.Format, Pool.Default);
            }
            // StretchRectangle converts the decoder surface format to the display format in
            // hardware and scales it to targetTex.
            using (var targetSurface = targetTex.GetSurfaceLevel(0))
                device.StretchRectangle(pSurface, targetSurface, TextureFilter.Linear);
        }

        /// <summary>
        /// Rebuilds the surfaces only when size or format changes; for example a 1280x720 YV12
        /// frame followed by a 1280x720 NV12 frame differs in format, so both surfaces are released
        /// and recreated.
        /// </summary>
        private void CreateResource(int width, int height, D3DFormat format)
        {
            if (surfaceFormat == format &&
               surfaceWidth == width &&
               surfaceHeight == height)
            {
                return;
            }

            ReleaseResource();
            surfaceWidth = width;
            surfaceHeight = height;
            surfaceFormat = format;

            // ReleaseResource has just set both fields to null, so these assignments always create
            // new objects here.
            targetTex ??= new Texture(device, width, height, 1, Usage.RenderTarget, displayMode.Format, Pool.Default);
            inputSurface ??= isVistaOrBetter
                ? Surface.CreateOffscreenPlainEx((DeviceEx)device, width, height, format, Pool.Default, default)
                : Surface.CreateOffscreenPlain(device, width, height, format, Pool.Default);
            // Clears the new input surface to opaque black so it holds defined content before the
            // first upload.
            device?.ColorFill(inputSurface, new RawColorBGRA(0, 0, 0, 255));
        }

        /// <summary>
        /// Setting the fields to null after disposing lets CreateResource recreate them.
        /// </summary>
        private void ReleaseResource()
        {
            targetTex?.Dispose();
            inputSurface?.Dispose();
            targetTex = null;
            inputSurface = null;
        }

        /// <summary>
        /// Input and target were created at the same size, so this copy only converts the pixel
        /// format and does no scaling.
        /// </summary>
        private void RenderToTarget(int width, int height, D3DFormat format)
        {
            using (var targetSurface = targetTex.GetSurfaceLevel(0))
                device?.StretchRectangle(inputSurface, targetSurface, TextureFilter.Linear);
        }
    }
}
namespace ElleRia
{
    /// <summary>
    /// A simple container describing an video frame, with all observable fields
    /// </summary>
    public class VideoRenderFrame
    {
        /// <summary>
        /// Plain public fields; the numeric ones start at zero and handle, strides and data start
        /// unset.
        /// </summary>
        public int width = 0;
        public int height = 0;
        public int format = 0;
        public long pts = 0;
        public IntPtr handle;
        public List<int> strides;
        public byte[] data;
    }
}
namespace ElleRia
{
    /// <summary>
    /// A simple factory to create an render
    /// </summary>
    public class RenderFactory
    {
        /// <summary>
        /// The dispatcher is passed through to each renderer's constructor; any value outside the
        /// three defined strategies, such as a cast integer, throws ArgumentException.
        /// </summary>
        public static IRender CreateRender(RenderStrategy renderStrategy, Image image, Dispatcher videoDispatcher)
        {
            IRender render = null;
            switch (renderStrategy)
            {
                case RenderStrategy.D3D11_RENDER:
                    render = new D3d11Render(image, videoDispatcher);
                    break;
                case RenderStrategy.D3D9_RENDER:
                    render = new D3d9Render(image, videoDispatcher);
                    break;
                case RenderStrategy.RGB_RENDER:
                    render = new RgbRender(image, videoDispatcher);
                    break;
                default:
                    throw new ArgumentException("Unsupported render strategy");
            }
            return render;
        }
    }

    /// <summary>
    /// Enum for image data format
    /// </summary>
    public enum ENUM_FRAME_FORMAT
    {
        /// <summary>
        /// These numeric values are compared against VideoBlock.Format in D3d9Render and hard-coded
        /// as 1 and 2 in RgbRender, so renumbering them changes which branch a frame takes.
        /// </summary>
        IMAGE_FORMAT_ARGB = 0 /**< RAW RGBA/ARGB, no padding between scanlines */,
        IMAGE_FORMAT_YUV420 = 1 /**< Chromeo U/V planes with 2x2 decimation */,
        IMAGE_FORMAT_NV12 = 2 /**< U/V plane with [UVUVUVXX] layout */,
        IMAGE_FORMAT_D3D11 = 3 /**< Hardware D3D11 SharedHandle texture */,
        IMAGE_FORMAT_DXVA2 = 4 /**< The surface_handle can be safely downcast to a LPDIRECT3DSURFACE9 object */,
    }

    /**
     * A render for rgb format
     **/
    internal class RgbRender : IRender
    {
        private System.Windows.Controls.Image image;
        /// <summary>
        /// Conversion buffer of 3 bytes per pixel, reused across frames and reallocated only when
        /// Width*Height*3 changes; a 640x480 frame needs 921600 bytes.
        /// </summary>
        private byte[] rgbData;

        public RgbRender(System.Windows.Controls.Image img, System.Windows.Threading.Dispatcher renderDispatcher)
        {
            image = img;
        }

        public void clear()
        {
        }

        public void start()
        {
        }

        public void stop()
        {
        }

        /// <summary>
        /// Frames with zero width, zero height or an empty buffer are skipped and the current
        /// bitmap stays on screen.
        /// </summary>
        public virtual void Render(VideoBlock incomingBlock)
        {
            if (incomingBlock.Width == 0 || incomingBlock.Height == 0 || incomingBlock.BufferData == null || incomingBlock.BufferData.Length == 0)
            {
                return;
            }

            // 分配 RGB 数据
            if (rgbData == null || rgbData.Length != incomingBlock.Width * incomingBlock.Height * 3)
            {
                rgbData = new byte[incomingBlock.Width * incomingBlock.Height * 3];
            }

            // 格式转换
            if (incomingBlock.Format == 1) // IMAGE_FORMAT_YUV420
            {
                I420ToRgb(incomingBlock.BufferData, rgbData, (int)incomingBlock.Width, (int)incomingBlock.Height);
            }
            else if (incomingBlock.Format == 2) // IMAGE_FORMAT_NV12
            {
                NV12ToRgb(incomingBlock.BufferData, rgbData, (int)incomingBlock.Width, (int)incomingBlock.Height);
            }

            // 更新显示
            if (image.Source == null
                || ((System.Windows.Media.Imaging.BitmapSource)image.Source).PixelWidth != (int)incomingBlock.Width
                || ((System.Windows.Media.Imaging.BitmapSource)image.Source).PixelHeight != (int)incomingBlock.Height)
            {
                System.Windows.Media.Imaging.WriteableBitmap bitmap = new System.Windows.Media.Imaging.WriteableBitmap(
                    (int)incomingBlock.Width, (int)incomingBlock.Height,
                    96, 96, System.Windows.Media.PixelFormats.Rgb24, null);
                // The stride is Width*3 because Rgb24 uses 3 bytes per pixel and rgbData has no
                // row padding.
                bitmap.WritePixels(new System.Windows.Int32Rect(0, 0, (int)incomingBlock.Width, (int)incomingBlock.Height),
                    rgbData, (int)incomingBlock.Width * 3, 0);
                image.Source = bitmap;
            }
            else
            {
                // The else branch further requires the existing source to be a WriteableBitmap,
                // which holds when this renderer created it.
                System.Windows.Media.Imaging.WriteableBitmap bitmap = (System.Windows.Media.Imaging.WriteableBitmap)image.Source;
                bitmap.WritePixels(new System.Windows.Int32Rect(0, 0, (int)incomingBlock.Width, (int)incomingBlock.Height),
                    rgbData, (int)incomingBlock.Width * 3, 0);
            }
        }
        public void Dispose()
        {
        }

        /// <summary>
        /// Expects a tightly packed I420 buffer: a Y plane of width*height bytes, then a U plane
        /// and a V plane of a quarter of that each; the stride fields of VideoBlock are not
        /// consulted. For a 4x2 frame, pixel (row 1, column 3) reads Y at 7, U at 8+1 = 9 and V at
        /// 8+2+1 = 11.
        /// </summary>
        private void I420ToRgb(byte[] srcData, byte[] dstData, int width, int height)
        {
            int ySize = width * height;
            int uSize = ySize / 4;
            int xSize = width;

            for (int h = 0; h < height; h++)
            {
                for (int w = 0; w < width; w++)
                {
                    // 获取 YUV 分量
                    int yIndex = h * xSize + w;
                    // Each 2x2 block of pixels shares one U and one V sample, so row and column
                    // are halved; U and V use the same offset inside their own planes.
                    int uIndex = h / 2 * (xSize / 2) + w / 2;
                    int vIndex = h / 2 * (xSize / 2) + w / 2;

                    byte y = srcData[yIndex];
                    byte u = srcData[ySize + uIndex];
                    byte v = srcData[ySize + uSize + vIndex];

                    // YUV 转 RGB
                    int r = (298 * (y - 16) + 409 * (v - 128) + 128) >> 8;
                    int g = (298 * (y - 16) - 100 * (u - 128) - 208 * (v - 128) + 128) >> 8;
                    int b = (298 * (y - 16) + 516 * (u - 128) + 128) >> 8;

                    // 限幅处理
                    dstData[yIndex * 3] = (byte)Math.Max(0, Math.Min(255, r));
                    dstData[yIndex * 3 + 1] = (byte)Math.Max(0, Math.Min(255, g));
                    dstData[yIndex * 3 + 2] = (byte)Math.Max(0, Math.Min(255, b));
                }
            }
        }

        /// <summary>
        /// Expects a Y plane of width*height bytes followed by one interleaved UV plane whose rows
        /// are width bytes long, so each UV pair serves a 2x2 block of pixels.
        /// </summary>
        private static void NV12ToRgb(byte[] srcData, byte[] dstData, int width, int height)
        {
            int ySize = width * height;
            int chromaSize = ySize;
            int chromaWidth = width;

            for (int h = 0; h < height; h++)
            {
                for (int w = 0; w < width; w++)
                {
                    // 获取 YUV 分量
                    int yIndex = h * width + w;
                    // For width 4, pixel (row 3, column 3) uses chroma row 1, so uvIndex is 4, U
                    // sits at 4+2 = 6 and V at 7, all offset by the Y plane size.
                    int uvIndex = h/2 * chromaWidth;  // NV12 颜色分量是交织存储的
                    int uIndex = uvIndex + (w / 2) * 2;
                    int vIndex = uIndex + 1;

                    byte y = srcData[yIndex];
                    byte u = srcData[chromaSize + uIndex];
                    byte v = srcData[chromaSize + vIndex];

                    // YUV 转 RGB
                    int r = (298 * (y - 16) + 409 * (v - 128) + 128) >> 8;
                    int g = (298 * (y - 16) - 100 * (u - 128) - 208 * (v - 128) + 128) >> 8;
                    int b = (298 * (y - 16) + 516 * (u - 128) + 128) >> 8;

                    // 限幅处理
                    int rgbIndex = yIndex * 3;
                    dstData[rgbIndex] = (byte)Math.Max(0, Math.Min(255, r));
                    dstData[rgbIndex + 1] = (byte)Math.Max(0, Math.Min(255, g));
                    dstData[rgbIndex + 2] = (byte)Math.Max(0, Math.Min(255, b));
                }
            }
        }
        /// <summary>
        /// Same layout and arithmetic as NV12ToRgb, with rows spread across thread-pool threads by
        /// Parallel.For; each row writes only its own Width*3 bytes of dstData.
        /// </summary>
        private static void NV12ToRgbParallel(byte[] srcData, byte[] dstData, int width, int height)
        {
            int ySize = width * height;
            int chromaOffset = ySize;

            // 并行处理每一行
            Parallel.For(0, height, i =>
            {
                for (int j = 0; j < width; j++)
                {
                    // 计算索引
                    int yIndex = i * width + j;
                    int uvIndex = (i / 2) * width;
                    int uIndex = uvIndex + (j / 2) * 2;
                    int vIndex = uIndex + 1;

                    // 获取 YUV 分量
                    byte y = srcData[yIndex];
                    byte u = srcData[chromaOffset + uIndex];
                    byte v = srcData[chromaOffset + vIndex];

                    // YUV 转 RGB
                    int r = (298 * (y - 16) + 409 * (v - 128) + 128) >> 8;
                    int g = (298 * (y - 16) - 100 * (u - 128) - 208 * (v - 128) + 128) >> 8;
                    int b = (298 * (y - 16) + 516 * (u - 128) + 128) >> 8;

                    // 限幅处理并写入目标数组
                    int rgbIndex = yIndex * 3;
                    // Each pixel's three stores are made while holding the lock on dstData.
                    lock (dstData) // 确保线程安全
                    {
                        dstData[rgbIndex] = (byte)Math.Max(0, Math.Min(255, r));
                        dstData[rgbIndex + 1] = (byte)Math.Max(0, Math.Min(255, g));
                        dstData[rgbIndex + 2] = (byte)Math.Max(0, Math.Min(255, b));
                    }
                }
            });
        }
    }
}
namespace ElleRia
{
    public class VideoBlock : IDisposable
    {
        #region ConfigProperty

        /// <summary>
        /// Set only by reAllocate and always equal to the length of the current BufferData.
        /// </summary>
        public uint BufferSize
        {
            get;
            private set;
        }

        public byte[] BufferData
        {
            get;
            private set;
        }


        private uint width;
        public uint Width
        {
            get
            {
                return this.width;
            }
            set
            {
                this.width = value;
            }
        }
        private uint height;
        public uint Height
        {
            get
            {
                return this.height;
            }
            set
            {
                this.height = value;
            }
        }
        /// <summary>
        /// Used by getInteropBitmap as the row stride in bytes of the mapped section.
        /// </summary>
        private uint yStride;
        public uint YStride
        {
            get
            {
                return this.yStride;
            }
            set
            {
                this.yStride = value;
            }
        }
        private uint uStride;
        public uint UStride
        {
            get
            {
                return this.uStride;
            }
            set
            {
                this.uStride = value;
            }
        }
        private uint vStride;
        public uint VStride
        {
            get
            {
                return this.vStride;
            }
            set
            {
                this.vStride = value;
            }
        }
        private uint format;
        public uint Format
        {
            get
            {
                return this.format;
            }
            set
            {
                this.format = value;
            }
        }
        /// <summary>
        /// Byte offset of the first pixel inside the memory section passed to getInteropBitmap.
        /// </summary>
        private uint dataOffset;
        public uint DataOffset
        {
            get
            {
                return this.dataOffset;
            }
            set
            {
                this.dataOffset = value;
            }
        }
        private ulong timestamp;
        public ulong Timestamp
        {
            get
            {
                return this.timestamp;
            }
            set
            {
                this.timestamp = value;
            }
        }
        /// <summary>
        /// Read differently by each consumer: a DXGI shared texture handle in D3d11Render, an
        /// IDirect3DSurface9 pointer for DXVA2 frames in D3d9Render, and a memory section handle in
        /// getInteropBitmap.
        /// </summary>
        private nint handle;
        public nint Handle
        {
            get
            {
                return this.handle;
            }
            set
            {
                this.handle = value;
            }
        }

        public InteropBitmap interopBuffer;

        public InteropBitmap getInteropBitmap()
        {
            // Wraps the memory section named by Handle as a Bgra32 bitmap over the mapped memory,
            // so the pixels are not copied; each call creates and stores a new InteropBitmap.
            interopBuffer = (InteropBitmap)Imaging.CreateBitmapSourceFromMemorySection(Handle, (int)width, (int)height, PixelFormats.Bgra32, (int)yStride, (int)DataOffset);
            return interopBuffer;
        }
        private readonly object SyncLock = new object();
        public VideoBlock()
        {
            this.BufferSize = 0;
        }
        /// <summary>
        /// Reallocates only when the length changes, discarding old contents; an unchanged length
        /// keeps the existing array, for example 3110400 bytes for every 1920x1080 I420 frame.
        /// </summary>
        public void reAllocate(uint length)
        {
            if (length != BufferSize)
            {
                BufferData = new byte[length];
                BufferSize = length;
            }
        }
        public void assginFrame(byte[] data, uint size)
        {
            // The uint size converts to long for Array.Copy, which throws when size exceeds either
            // array's length, so reAllocate must first have sized BufferData to at least size.
            Array.Copy(data, this.BufferData, size);
        }
        ~VideoBlock()
        {
            // The finalizer routes through Dispose, which clears the managed references.
            Dispose();
        }

        /// <summary>
        /// Only drops the buffer and bitmap references so the GC can reclaim them; SuppressFinalize
        /// stops the finalizer from running again after an explicit call.
        /// </summary>
        public void Dispose()
        {
            // managed objects
            this.BufferData = null;
            this.interopBuffer = null;
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>
    /// The interface for a render
    /// </summary>
    public interface IRender
    {
        /// <summary>
        /// Called once per frame with the block to display; the renderers in this namespace update
        /// an Image control from it.
        /// </summary>
        void Render(VideoBlock incomingBlock);
    }

    /// <summary>
    /// Enumeration of video rendering strategies
    /// </summary>
    public enum RenderStrategy
    {
        /// <summary>
        /// Each value maps to one renderer class in RenderFactory.CreateRender.
        /// </summary>
        D3D11_RENDER,   //D3D11共享纹理上屏
        D3D9_RENDER,    //D3D9 渲染
        RGB_RENDER      //rgb format
    }
}
