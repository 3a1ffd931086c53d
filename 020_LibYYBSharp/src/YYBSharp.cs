/*
 * Wraps a native SDK behind a managed API. Each public method first checks that its native entry
 * point in Functions is present and throws LoadApiFailException if it is not. String arguments are
 * passed as pinned NUL-terminated UTF-8 with their byte length. Methods that return text hand
 * native code a pinned pooled buffer, double it and retry while the result is BufferInsufficient,
 * then decode UTF-8 up to the first zero byte. A successful Initialize registers three native
 * callbacks that raise the state events and send any managed exception to ExceptionEvent.
 */
using System.Buffers;
using System.Runtime.InteropServices;
using System.Text;
using LibYYBSharp.API;
using LibYYBSharp.EventArgs;
using LibYYBSharp.Memory;
using LibYYBSharp.Models;

namespace LibYYBSharp;

public sealed class YYBSharp : IDisposable
{
    /// <summary>
    /// The wrappers treat a null entry as an entry point that failed to load and throw instead of
    /// calling it.
    /// </summary>
    private readonly Functions _functions;

    /// <summary>
    /// These delegates are held in fields so they live as long as this instance; a delegate given
    /// to native code only as a temporary could be garbage-collected while native code still calls
    /// it.
    /// </summary>
    private readonly FunctionsDeclaration.InstallStateChangeHandler _installStateChangeHandler;
    private readonly FunctionsDeclaration.AppStateChangeHandler _appStateChangeHandler;
    private readonly FunctionsDeclaration.AppLaunchStateChangeHandler _appLaunchStateChangeHandler;

    // event

    /// <summary>安装状态事件</summary>
    public event EventHandler<EventCallbackArgs>? InstallStateEvent;

    /// <summary>应用程序状态事件</summary>
    public event EventHandler<EventCallbackArgs>? AppStateEvent;

    /// <summary>应用程序启动事件</summary>
    public event EventHandler<EventCallbackArgs>? AppLaunchStateEvent;

    /// <summary>异常事件</summary>
    public event EventHandler<ExceptionArgs>? ExceptionEvent;

    /// <summary>
    /// Native code calls this with a pointer to len bytes of UTF-8 JSON, which are copied into a
    /// managed string before subscribers run. Exceptions are caught so they do not unwind into the
    /// native caller. They are raised on ExceptionEvent with FuncName set to this method's name,
    /// and are silently dropped when nothing subscribes.
    /// </summary>
    private void OnInstallStateEvent(nint jsonData, int len)
    {
        try
        {
            var jsonString = Marshal.PtrToStringUTF8(jsonData, len);
            InstallStateEvent?.Invoke(this, new EventCallbackArgs(jsonString));
        }
        catch (Exception ex)
        {
            ExceptionEvent?.Invoke(this, new ExceptionArgs(ex));
        }
    }

    /// <summary>
    /// Same conversion and exception routing as OnInstallStateEvent, raising AppStateEvent.
    /// </summary>
    private void OnAppStateEvent(nint jsonData, int len)
    {
        try
        {
            var jsonString = Marshal.PtrToStringUTF8(jsonData, len);
            AppStateEvent?.Invoke(this, new EventCallbackArgs(jsonString));
        }
        catch (Exception ex)
        {
            ExceptionEvent?.Invoke(this, new ExceptionArgs(ex));
        }
    }

    /// <summary>
    /// Same conversion and exception routing as OnInstallStateEvent, raising AppLaunchStateEvent.
    /// </summary>
    private void OnAppLaunchStateEvent(nint jsonData, int len)
    {
        try
        {
            var jsonString = Marshal.PtrToStringUTF8(jsonData, len);
            AppLaunchStateEvent?.Invoke(this, new EventCallbackArgs(jsonString));
        }
        catch (Exception ex)
        {
            ExceptionEvent?.Invoke(this, new ExceptionArgs(ex));
        }
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="libraryPath">库路径,默认为pcyyb_sdk_dll.dll</param>
    public YYBSharp(string libraryPath)
    {
        // The delegates are created once here; Initialize later gives these same instances to
        // native code.
        _installStateChangeHandler = OnInstallStateEvent;
        _appStateChangeHandler = OnAppStateEvent;
        _appLaunchStateChangeHandler = OnAppLaunchStateEvent;
        _functions = new Functions(libraryPath);
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    public YYBSharp() : this("pcyyb_sdk_dll.dll")
    {
    }

    /// <summary>
    /// All four entry points are checked up front, so a missing registration export throws before
    /// native Initialize runs. Callbacks are registered only after Success; on any other code that
    /// code is returned and no events will fire.
    /// </summary>
    public ErrorCode Initialize(string configJson)
    {
        if (_functions.Initialize == null)
            throw new LoadApiFailException(nameof(_functions.Initialize));

        if (_functions.RegisterStateChangeHandler == null)
            throw new LoadApiFailException(nameof(_functions.RegisterStateChangeHandler));

        if (_functions.RegisterAppStateChangeHandler == null)
            throw new LoadApiFailException(nameof(_functions.RegisterAppStateChangeHandler));

        if (_functions.RegisterAppLaunchStateChangeHandler == null)
            throw new LoadApiFailException(nameof(_functions.RegisterAppLaunchStateChangeHandler));

        // 初始化
        using var utf8Config = new Utf8CString(configJson);
        // The implicit conversion passes the pinned address, and the length excludes the
        // terminator, e.g. "{}" is sent as 2. The copy is unpinned only when the method exits,
        // after the native call returns.
        var errCode = _functions.Initialize(utf8Config, utf8Config.StrLen);

        if (errCode != ErrorCode.Success)
            return errCode;
        
        // 注册回调函数
        _functions.RegisterStateChangeHandler(_installStateChangeHandler);
        _functions.RegisterAppStateChangeHandler(_appStateChangeHandler);
        _functions.RegisterAppLaunchStateChangeHandler(_appLaunchStateChangeHandler);
        
        return errCode;
    }

    /// <summary>
    /// Only the native side is uninitialized; the stored callback delegates and event subscribers
    /// stay as they are.
    /// </summary>
    public void Uninitialize()
    {
        if (_functions.Uninitialize == null)
            throw new LoadApiFailException(nameof(_functions.Uninitialize));

        _functions.Uninitialize();
    }

    /// <summary>
    /// As in the other single-string wrappers, a null argument makes Utf8CString throw
    /// ArgumentNullException before any native call is made.
    /// </summary>
    public bool CheckNeedFixOghSdkEnvironment(string configJson)
    {
        if (_functions.CheckNeedFixOghSdkEnvironment == null)
            throw new LoadApiFailException(nameof(_functions.CheckNeedFixOghSdkEnvironment));

        using var utf8Config = new Utf8CString(configJson);
        return _functions.CheckNeedFixOghSdkEnvironment(utf8Config, utf8Config.StrLen);
    }

    public ErrorCode FixOghSdkEnvironment(string configJson)
    {
        if (_functions.FixOghSdkEnvironment == null)
            throw new LoadApiFailException(nameof(_functions.FixOghSdkEnvironment));

        using var utf8Config = new Utf8CString(configJson);
        return _functions.FixOghSdkEnvironment(utf8Config, utf8Config.StrLen);
    }

    public bool CheckEnvironment(string reportInfo)
    {
        if (_functions.CheckEnvironment == null)
            throw new LoadApiFailException(nameof(_functions.CheckEnvironment));

        // Null or empty input goes to native code as a null pointer with length 0 rather than as
        // an empty UTF-8 string.
        if (string.IsNullOrEmpty(reportInfo))
            return _functions.CheckEnvironment(IntPtr.Zero, 0);

        using var utf8Config = new Utf8CString(reportInfo);
        return _functions.CheckEnvironment(utf8Config, utf8Config.StrLen);
    }

    /// <summary>
    /// Both strings must be non-null. The sizes tried are 1024, 2048, 4096 and 8192 bytes; if all
    /// four report BufferInsufficient, detail is null and that code is returned.
    /// </summary>
    public ErrorCode CheckEnvironmentDetail(string pkgName, string reportInfo, out string? detail)
    {
        if (_functions.CheckEnvironmentDetail == null)
            throw new LoadApiFailException(nameof(_functions.CheckEnvironmentDetail));

        using var utf8Config   = new Utf8CString(pkgName);
        using var utf8Config1  = new Utf8CString(reportInfo);

        var bufferSize = DefaultBufferSize;
        var buffer     = ArrayPool<byte>.Shared.Rent(bufferSize);

        try
        {
            var errCode = ErrorCode.Success;
            
            for (var i = 0; i < BufferExpandCount; i++)
            {
                // Only the first bufferSize bytes are cleared, because a rented array can be
                // longer and hold old data; any bytes native code leaves unwritten then read as
                // terminators.
                Array.Clear(buffer, 0, bufferSize);
                // The array is re-pinned on each attempt because the buffer changes between
                // attempts; the using declaration unpins it at the end of every iteration,
                // including after continue.
                using var cByteArray = new CByteArray(buffer);
                errCode = _functions.CheckEnvironmentDetail(utf8Config, utf8Config.StrLen, utf8Config1, utf8Config1.StrLen, cByteArray, bufferSize);
                if (errCode == ErrorCode.BufferInsufficient)
                {
                    // After the fourth failure this still rents a 16384-byte array; the loop then
                    // ends without using it, and the finally block returns it.
                    bufferSize *= 2;
                    ArrayPool<byte>.Shared.Return(buffer);
                    buffer = ArrayPool<byte>.Shared.Rent(bufferSize);
                    continue;
                }

                // Any other error stops the retries at once and gives a null result.
                if (errCode != ErrorCode.Success)
                {
                    detail = null;
                    return errCode;
                }

                break;
            }

            // Reached only when every attempt reported BufferInsufficient.
            if (errCode == ErrorCode.BufferInsufficient)
            {
                detail = null;
                return errCode;
            }

            // The span is bounded by bufferSize because the rented array may be longer. If no zero
            // byte is found (end is -1) or the text is empty (end is 0), detail is null even
            // though Success is returned.
            var span = new ReadOnlySpan<byte>(buffer, 0, bufferSize);
            var end = span.IndexOf((byte)0);
            detail = end > 0 ? Encoding.UTF8.GetString(span[..end]) : null;
            return errCode;
        }
        finally
        {
            // Returns whichever buffer is current, on every exit path, including exceptions thrown
            // from native code.
            ArrayPool<byte>.Shared.Return(buffer);
        }
    }

    public bool CheckPcyyb()
    {
        if (_functions.CheckPcyyb == null)
            throw new LoadApiFailException(nameof(_functions.CheckPcyyb));

        return _functions.CheckPcyyb();
    }

    public bool CheckEngine(string configJson)
    {
        if (_functions.CheckEngine == null)
            throw new LoadApiFailException(nameof(_functions.CheckEngine));

        using var utf8Config = new Utf8CString(configJson);
        return _functions.CheckEngine(utf8Config, utf8Config.StrLen);
    }

    public ErrorCode DownloadEngine(string configJson)
    {
        if (_functions.DownloadEngine == null)
            throw new LoadApiFailException(nameof(_functions.DownloadEngine));

        using var utf8Config = new Utf8CString(configJson);
        return _functions.DownloadEngine(utf8Config, utf8Config.StrLen);
    }


    public bool IsAppInstalled(string pkgName)
    {
        if (_functions.IsAppInstalled == null)
            throw new LoadApiFailException(nameof(_functions.IsAppInstalled));
     
        using var utf8Config = new Utf8CString(pkgName);
        return _functions.IsAppInstalled(utf8Config, utf8Config.StrLen);
    }

    public ErrorCode LaunchApp(string launchInfoJson)
    {
        if (_functions.LaunchApp == null)
            throw new LoadApiFailException(nameof(_functions.LaunchApp));

        using var utf8Config = new Utf8CString(launchInfoJson);
        return _functions.LaunchApp(utf8Config, utf8Config.StrLen);
    }

    public ErrorCode UninstallApp(string pkgName)
    {
        if (_functions.UninstallApp == null)
            throw new LoadApiFailException(nameof(_functions.UninstallApp));

        using var utf8Config = new Utf8CString(pkgName);
        return _functions.UninstallApp(utf8Config, utf8Config.StrLen);
    }

    /// <summary>
    /// Uses the same grow-and-retry read as CheckEnvironmentDetail but takes no input string.
    /// </summary>
    public ErrorCode GetInstalledAppInfo(out string? installedAppInfos)
    {
        if (_functions.GetInstalledAppInfos == null)
            throw new LoadApiFailException(nameof(_functions.GetInstalledAppInfos));

        var bufferSize = DefaultBufferSize;
        var buffer     = ArrayPool<byte>.Shared.Rent(bufferSize);

        try
        {
            var errCode = ErrorCode.Success;
            
            for (var i = 0; i < BufferExpandCount; i++)
            {
                Array.Clear(buffer, 0, bufferSize);
                using var cByteArray = new CByteArray(buffer);
                errCode = _functions.GetInstalledAppInfos(cByteArray, bufferSize);
                if (errCode == ErrorCode.BufferInsufficient)
                {
                    bufferSize *= 2;
                    ArrayPool<byte>.Shared.Return(buffer);
                    buffer = ArrayPool<byte>.Shared.Rent(bufferSize);
                    continue;
                }

                if (errCode != ErrorCode.Success)
                {
                    installedAppInfos = null;
                    return errCode;
                }

                break;
            }

            if (errCode == ErrorCode.BufferInsufficient)
            {
                installedAppInfos = null;
                return errCode;
            }

            var span = new ReadOnlySpan<byte>(buffer, 0, bufferSize);
            var end = span.IndexOf((byte)0);
            installedAppInfos = end > 0 ? Encoding.UTF8.GetString(span[..end]) : null;
            return errCode;
        }
        finally
        {
            ArrayPool<byte>.Shared.Return(buffer);
        }
    }

    /// <summary>
    /// Same pattern as GetInstalledAppInfo, calling the GetInstalledApps export.
    /// </summary>
    public ErrorCode GetInstalledApps(out string? installedApps)
    {
        if (_functions.GetInstalledApps == null)
            throw new LoadApiFailException(nameof(_functions.GetInstalledApps));

        var bufferSize = DefaultBufferSize;
        var buffer     = ArrayPool<byte>.Shared.Rent(bufferSize);

        try
        {
            var errCode = ErrorCode.Success;
            
            for (var i = 0; i < BufferExpandCount; i++)
            {
                Array.Clear(buffer, 0, bufferSize);
                using var cByteArray = new CByteArray(buffer);
                errCode = _functions.GetInstalledApps(cByteArray, bufferSize);
                if (errCode == ErrorCode.BufferInsufficient)
                {
                    bufferSize *= 2;
                    ArrayPool<byte>.Shared.Return(buffer);
                    buffer = ArrayPool<byte>.Shared.Rent(bufferSize);
                    continue;
                }

                if (errCode != ErrorCode.Success)
                {
                    installedApps = null;
                    return errCode;
                }

                break;
            }

            if (errCode == ErrorCode.BufferInsufficient)
            {
                installedApps = null;
                return errCode;
            }

            var span = new ReadOnlySpan<byte>(buffer, 0, bufferSize);
            var end = span.IndexOf((byte)0);
            installedApps = end > 0 ? Encoding.UTF8.GetString(span[..end]) : null;
            return errCode;
        }
        finally
        {
            ArrayPool<byte>.Shared.Return(buffer);
        }
    }

    /// <summary>
    /// The query string is pinned once for all attempts, since only the output buffer changes
    /// between retries; a null query throws before any buffer is rented.
    /// </summary>
    public ErrorCode BatchGetDetailAppInfos(string queryPkgNames, out string? detailAppInfos)
    {
        if (_functions.BatchGetDetailAppInfos == null)
            throw new LoadApiFailException(nameof(_functions.BatchGetDetailAppInfos));

        using var utf8Config = new Utf8CString(queryPkgNames);

        var bufferSize = DefaultBufferSize;
        var buffer     = ArrayPool<byte>.Shared.Rent(bufferSize);

        try
        {
            var errCode = ErrorCode.Success;
            
            for (var i = 0; i < BufferExpandCount; i++)
            {
                Array.Clear(buffer, 0, bufferSize);
                using var cByteArray = new CByteArray(buffer);
                errCode = _functions.BatchGetDetailAppInfos(utf8Config, utf8Config.StrLen, cByteArray, bufferSize);
                if (errCode == ErrorCode.BufferInsufficient)
                {
                    bufferSize *= 2;
                    ArrayPool<byte>.Shared.Return(buffer);
                    buffer = ArrayPool<byte>.Shared.Rent(bufferSize);
                    continue;
                }

                if (errCode != ErrorCode.Success)
                {
                    detailAppInfos = null;
                    return errCode;
                }

                break;
            }

            if (errCode == ErrorCode.BufferInsufficient)
            {
                detailAppInfos = null;
                return errCode;
            }

            var span = new ReadOnlySpan<byte>(buffer, 0, bufferSize);
            var end = span.IndexOf((byte)0);
            detailAppInfos = end > 0 ? Encoding.UTF8.GetString(span[..end]) : null;
            return errCode;
        }
        finally
        {
            ArrayPool<byte>.Shared.Return(buffer);
        }
    }

    /// <summary>
    /// Same grow-and-retry read, calling the GetRunningApps export.
    /// </summary>
    public ErrorCode GetRunningApps(out string? runningApps)
    {
        if (_functions.GetRunningApps == null)
            throw new LoadApiFailException(nameof(_functions.GetRunningApps));

        var bufferSize = DefaultBufferSize;
        var buffer     = ArrayPool<byte>.Shared.Rent(bufferSize);

        try
        {
            var errCode = ErrorCode.Success;
            
            for (var i = 0; i < BufferExpandCount; i++)
            {
                Array.Clear(buffer, 0, bufferSize);
                using var cByteArray = new CByteArray(buffer);
                errCode = _functions.GetRunningApps(cByteArray, bufferSize);
                if (errCode == ErrorCode.BufferInsufficient)
                {
                    bufferSize *= 2;
                    ArrayPool<byte>.Shared.Return(buffer);
                    buffer = ArrayPool<byte>.Shared.Rent(bufferSize);
                    continue;
                }

                if (errCode != ErrorCode.Success)
                {
                    runningApps = null;
                    return errCode;
                }

                break;
            }

            if (errCode == ErrorCode.BufferInsufficient)
            {
                runningApps = null;
                return errCode;
            }

            var span = new ReadOnlySpan<byte>(buffer, 0, bufferSize);
            var end = span.IndexOf((byte)0);
            runningApps = end > 0 ? Encoding.UTF8.GetString(span[..end]) : null;
            return errCode;
        }
        finally
        {
            ArrayPool<byte>.Shared.Return(buffer);
        }
    }

    /// <summary>
    /// The JSON is passed through without managed-side validation, and the native ErrorCode is
    /// returned unchanged.
    /// </summary>
    public ErrorCode LoadZenterixGraphics(string zenterixGraphicsInfoJson)
    {
        if (_functions.LoadZenterixGraphics == null)
            throw new LoadApiFailException(nameof(_functions.LoadZenterixGraphics));

        using var utf8Config = new Utf8CString(zenterixGraphicsInfoJson);
        return _functions.LoadZenterixGraphics(utf8Config, utf8Config.StrLen);
    }

    public ErrorCode LaunchEngine(string launchInfo)
    {
        if (_functions.LaunchEngine == null)
            throw new LoadApiFailException(nameof(_functions.LaunchEngine));

        using var utf8Config = new Utf8CString(launchInfo);
        return _functions.LaunchEngine(utf8Config, utf8Config.StrLen);
    }

    public ErrorCode ReportAppletExposure(string exposureInfo)
    {
        if (_functions.ReportAppletExposure == null)
            throw new LoadApiFailException(nameof(_functions.ReportAppletExposure));

        using var utf8Config = new Utf8CString(exposureInfo);
        return _functions.ReportAppletExposure(utf8Config, utf8Config.StrLen);
    }

    public ErrorCode LaunchApplet(string launchInfo)
    {
        if (_functions.LaunchApplet == null)
            throw new LoadApiFailException(nameof(_functions.LaunchApplet));

        using var utf8Config = new Utf8CString(launchInfo);
        return _functions.LaunchApplet(utf8Config, utf8Config.StrLen);
    }


    /// <summary>
    /// With four attempts starting at 1024 bytes, the largest buffer offered to native code is 8192
    /// bytes.
    /// </summary>
    private const int DefaultBufferSize = 1024;
    private const int BufferExpandCount = 4;

    /// <summary>
    /// On the finalizer path, disposal only sets the flag below.
    /// </summary>
    ~YYBSharp()
    {
        Dispose(false);
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    private bool _disposed;

    /// <summary>
    /// Only records disposal; it neither calls Uninitialize nor touches _functions, so native
    /// cleanup happens only through an explicit Uninitialize.
    /// </summary>
    private void Dispose(bool disposing)
    {
        if (_disposed)
            return;

        _disposed = true;
    }
}
