/*
 * Loads a native library at construction and binds seven of its exported functions to typed
 * delegates exposed as properties. The loader is chosen by OS, and the handle is kept for the
 * object's lifetime until Destroy releases it. Delegates obtained from this object must not be
 * called after Destroy, since their code lives in the freed library.
 */
using System;
using System.Runtime.InteropServices;

namespace Zenterix.GameServerProxy.UACServer.API
{
    /// <summary>
    /// 《互玩引擎sdkapi.pdf》
    /// </summary>
    internal class Functions
    {
        private readonly Zenterix.GameServerProxy.LibraryLoader.IDynamicLibraryLoader _libraryLoader;
        private readonly IntPtr _libraryHandler;

        public HuyasvcInit HuyasvcInit { get; }
        public HuyasvcQueryInfo HuyasvcQueryInfo { get; }
        public HuyasvcInstall HuyasvcInstall { get; }
        public HuyasvcUninstall HuyasvcUninstall { get; }
        public HuyasvcStart HuyasvcStart { get; }
        public HuyasvcStop HuyasvcStop { get; }
        public HuyasvcLaunch HuyasvcLaunch { get; }

        public Functions(string libraryPath)
        {
            // Linux and macOS share UnixLoader, and Windows uses Win32Loader. Any other platform
            // throws NotSupportedException before anything is loaded.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                _libraryLoader = new Zenterix.GameServerProxy.LibraryLoader.UnixLoader();
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                _libraryLoader = new Zenterix.GameServerProxy.LibraryLoader.Win32Loader();
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                _libraryLoader = new Zenterix.GameServerProxy.LibraryLoader.UnixLoader();
            }
            else
            {
                throw new NotSupportedException("current os is not support");
            }

            _libraryHandler = _libraryLoader.LoadLibrary(libraryPath);

            // Every export is requested with optional left false, so a failed lookup throws out of
            // the constructor instead of leaving a property unbound.
            HuyasvcInit = GetDelegate<HuyasvcInit>("huyasvc_init");
            HuyasvcQueryInfo = GetDelegate<HuyasvcQueryInfo>("huyasvc_query_info");
            HuyasvcInstall = GetDelegate<HuyasvcInstall>("huyasvc_install");
            HuyasvcUninstall = GetDelegate<HuyasvcUninstall>("huyasvc_uninstall");
            HuyasvcStart = GetDelegate<HuyasvcStart>("huyasvc_start");
            HuyasvcStop = GetDelegate<HuyasvcStop>("huyasvc_stop");
            HuyasvcLaunch = GetDelegate<HuyasvcLaunch>("huyasvc_launch");
        }

        private TDelegate GetDelegate<TDelegate>(string name, bool optional = false)
            where TDelegate : Delegate
        {
            // The marshaller wraps the raw address from the loader into a callable delegate of the
            // requested type.
            return Marshal.GetDelegateForFunctionPointer<TDelegate>(_libraryLoader.GetProcAddress(_libraryHandler, name, optional));
        }
        
        public void Destroy()
        {
            _libraryLoader.FreeLibrary(_libraryHandler);
        }
    }
}
