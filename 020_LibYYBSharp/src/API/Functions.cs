/*
 * Loads a native library when constructed and binds its exported functions to typed managed
 * delegates, which it exposes as read-only properties. The constructor picks a platform loader,
 * loads the module, then resolves each export by name through GetDelegate. If an export is
 * missing, its property is left null and construction still succeeds. Every delegate shares the
 * one module handle, which stays loaded until Destroy frees it; after that, none of the properties
 * may be invoked.
 */
using LibYYBSharp.LibraryLoader;
using LibYYBSharp.LibraryLoader.DynLoader;
using LibYYBSharp.Models;
using System;
using System.Runtime.InteropServices;

namespace LibYYBSharp.API
{
    internal class Functions
    {
        /// <summary>
        /// Platform-specific loader. Only Windows has one, so construction on any other OS throws
        /// before any library is touched.
        /// </summary>
        private readonly IDynamicLibraryLoader _libraryLoader;
        /// <summary>
        /// Module handle returned by LoadLibrary. It is needed both for symbol lookup and for
        /// Destroy, and it is nonzero because the loader throws on a zero handle.
        /// </summary>
        private readonly IntPtr _libraryHandler;
        internal Functions(string libraryPath)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                _libraryLoader = new Win32Loader();
            }
            else
            {
                // Thrown before the library load, so a failed construction leaves no handle that
                // would need freeing.
                throw new NotSupportedException("current platform is not supported.");
            }
            // A failed load throws out of the constructor, so a constructed instance holds a
            // nonzero handle.
            _libraryHandler = _libraryLoader.LoadLibrary(libraryPath);
            // Each lookup uses the default optional flag. An export absent from the library yields
            // a null property, so callers must null-check a delegate before invoking it.
            FixOghSdkEnvironment = GetDelegate<FunctionsDeclaration.FixOghSdkEnvironment>("FixOghSdkEnvironment");
            CheckNeedFixOghSdkEnvironment = GetDelegate<FunctionsDeclaration.CheckNeedFixOghSdkEnvironment>("CheckNeedFixOghSdkEnvironment");
            Initialize = GetDelegate<FunctionsDeclaration.Initialize>("Initialize");
            Uninitialize = GetDelegate<FunctionsDeclaration.Uninitialize>("Uninitialize");
            CheckEnvironment = GetDelegate<FunctionsDeclaration.CheckEnvironment>("CheckEnvironment");
            CheckEnvironmentDetail = GetDelegate<FunctionsDeclaration.CheckEnvironmentDetail>("CheckEnvironmentDetail");
            DownloadEngine = GetDelegate<FunctionsDeclaration.DownloadEngine>("DownloadEngine");
            CheckPcyyb = GetDelegate<FunctionsDeclaration.CheckPcyyb>("CheckPcyyb");
            CheckEngine = GetDelegate<FunctionsDeclaration.CheckEngine>("CheckEngine");
            IsAppInstalled = GetDelegate<FunctionsDeclaration.IsAppInstalled>("IsAppInstalled");
            LaunchApp = GetDelegate<FunctionsDeclaration.LaunchApp>("LaunchApp");
            UninstallApp = GetDelegate<FunctionsDeclaration.UninstallApp>("UninstallApp");
            GetRunningApps = GetDelegate<FunctionsDeclaration.GetRunningApps>("GetRunningApps");
            GetInstalledAppInfos = GetDelegate<FunctionsDeclaration.GetInstalledAppInfos>("GetInstalledAppInfos");
            RegisterStateChangeHandler = GetDelegate<FunctionsDeclaration.RegisterStateChangeHandler>("RegisterStateChangeHandler");
            RegisterAppStateChangeHandler = GetDelegate<FunctionsDeclaration.RegisterAppStateChangeHandler>("RegisterAppStateChangeHandler");
            // The export looked up here is named RegisterAppLaunchStateHandler, which differs from
            // the property and delegate names. The string, not the property name, is what must
            // match the library.
            RegisterAppLaunchStateChangeHandler = GetDelegate<FunctionsDeclaration.RegisterAppLaunchStateChangeHandler>("RegisterAppLaunchStateHandler");
            GetInstalledApps = GetDelegate<FunctionsDeclaration.GetInstalledApps>("GetInstalledApps");
            BatchGetDetailAppInfos = GetDelegate<FunctionsDeclaration.BatchGetDetailAppInfos>("BatchGetDetailAppInfos");
            LoadZenterixGraphics = GetDelegate<FunctionsDeclaration.LoadZenterixGraphics>("LoadZenterixGraphics");
            LaunchEngine = GetDelegate<FunctionsDeclaration.LaunchEngine>("LaunchEngine");
            ReportAppletExposure = GetDelegate<FunctionsDeclaration.ReportAppletExposure>("ReportAppletExposure");
            LaunchApplet = GetDelegate<FunctionsDeclaration.LaunchApplet>("LaunchApplet");
        }

        internal FunctionsDeclaration.FixOghSdkEnvironment FixOghSdkEnvironment { get; }
        internal FunctionsDeclaration.CheckNeedFixOghSdkEnvironment CheckNeedFixOghSdkEnvironment { get; }
        internal FunctionsDeclaration.Initialize Initialize { get; }
        internal FunctionsDeclaration.Uninitialize Uninitialize { get; }
        internal FunctionsDeclaration.CheckEnvironment CheckEnvironment { get; }
        internal FunctionsDeclaration.CheckEnvironmentDetail CheckEnvironmentDetail { get; }
        internal FunctionsDeclaration.DownloadEngine DownloadEngine { get; }
        internal FunctionsDeclaration.CheckPcyyb CheckPcyyb { get; }
        internal FunctionsDeclaration.CheckEngine CheckEngine { get; }
        internal FunctionsDeclaration.IsAppInstalled IsAppInstalled { get; }
        internal FunctionsDeclaration.LaunchApp LaunchApp { get; }
        internal FunctionsDeclaration.UninstallApp UninstallApp { get; }
        internal FunctionsDeclaration.GetRunningApps GetRunningApps { get; }
        internal FunctionsDeclaration.GetInstalledAppInfos GetInstalledAppInfos { get; }
        internal FunctionsDeclaration.RegisterStateChangeHandler RegisterStateChangeHandler { get; }
        internal FunctionsDeclaration.RegisterAppStateChangeHandler RegisterAppStateChangeHandler { get; }
        internal FunctionsDeclaration.RegisterAppLaunchStateChangeHandler RegisterAppLaunchStateChangeHandler { get; }
        internal FunctionsDeclaration.GetInstalledApps GetInstalledApps { get; }
        internal FunctionsDeclaration.BatchGetDetailAppInfos BatchGetDetailAppInfos { get; }
        internal FunctionsDeclaration.LoadZenterixGraphics LoadZenterixGraphics { get; }
        internal FunctionsDeclaration.LaunchEngine LaunchEngine { get; }
        internal FunctionsDeclaration.ReportAppletExposure ReportAppletExposure { get; }
        internal FunctionsDeclaration.LaunchApplet LaunchApplet { get; }

        /// <summary>
        /// Resolves an export to a delegate of type TDelegate. With optional true, the loader
        /// returns IntPtr.Zero for a missing symbol, Marshal.GetDelegateForFunctionPointer then
        /// throws on the null pointer, and the catch turns that into a null delegate. With optional
        /// false, any exception propagates to the caller.
        /// </summary>
        private TDelegate GetDelegate<TDelegate>(string name, bool optional = true) where TDelegate : Delegate
        {
            try
            {
                return Marshal.GetDelegateForFunctionPointer<TDelegate>(_libraryLoader.GetProcAddress(_libraryHandler, name, optional));
            }
            catch
            {
                if (!optional)
                {
                    throw;
                }
                return default;
            }
        }

        /// <summary>
        /// Releases the module handle with FreeLibrary. The delegate properties are not cleared and
        /// still point into the module, so they must not be called afterwards.
        /// </summary>
        public void Destroy()
        {
            _libraryLoader.FreeLibrary(_libraryHandler);
        }
    }
}
