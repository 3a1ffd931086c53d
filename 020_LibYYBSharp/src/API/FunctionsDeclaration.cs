/*
 * Declares the managed signatures of the native exports that Functions binds by name. Every
 * delegate uses the Cdecl calling convention to match the native side. Data crosses the boundary
 * as an IntPtr address paired with an int length. Results come back either as an ErrorCode,
 * marshalled as its underlying int, or as a one-byte bool. The three handler delegates describe
 * callbacks that native code invokes with the same address-and-length pair.
 */
using LibYYBSharp.Models;
using System;
using System.Runtime.InteropServices;

namespace LibYYBSharp.API
{
    internal class FunctionsDeclaration
    {
        /// <summary>
        /// The IntPtr arguments are passed as raw addresses that the marshaller neither copies nor
        /// checks. The memory behind them must therefore be unmanaged or pinned for the whole call,
        /// or the GC could move it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate ErrorCode FixOghSdkEnvironment(IntPtr configStr, int len);

        /// <summary>
        /// MarshalAs I1 reads the result as a single byte. Without it, the marshaller assumes a
        /// four-byte Win32 BOOL and could read bytes the native function never set.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool CheckNeedFixOghSdkEnvironment(IntPtr configStr, int len);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate ErrorCode Initialize(IntPtr configStr, int len);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void Uninitialize();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool CheckEnvironment(IntPtr reportInfo, int len);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate ErrorCode CheckEnvironmentDetail(IntPtr pkgName, int pkgNameLen, IntPtr reportInfo, int reportInfoLen, IntPtr detail, int detailLen);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate ErrorCode DownloadEngine(IntPtr configStr, int len);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool CheckPcyyb();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool CheckEngine(IntPtr configStr, int len);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal delegate bool IsAppInstalled(IntPtr pkgName, int len);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate ErrorCode LaunchApp(IntPtr launchStr, int len);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate ErrorCode UninstallApp(IntPtr pkgName, int len);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate ErrorCode GetRunningApps(IntPtr runningApps, int len);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate ErrorCode GetInstalledAppInfos(IntPtr appInfos, int len);

        /// <summary>
        /// Callback signature called by native code. It is marked Cdecl so that the thunk created
        /// for a managed handler matches the native caller's convention.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void InstallStateChangeHandler(IntPtr info, int len);

        /// <summary>
        /// Keep a managed handler passed here referenced for as long as native code may call it.
        /// The marshalled thunk does not keep the delegate alive, and a collected delegate makes
        /// the later callback fail.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void RegisterStateChangeHandler(InstallStateChangeHandler handler);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void AppStateChangeHandler(IntPtr info, int len);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void RegisterAppStateChangeHandler(AppStateChangeHandler handler);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void AppLaunchStateChangeHandler(IntPtr info, int len);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate void RegisterAppLaunchStateChangeHandler(AppLaunchStateChangeHandler handler);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate ErrorCode GetInstalledApps(IntPtr installedApps, int len);

        /// <summary>
        /// Takes two address-and-length pairs, the package-name query first and the detail buffer
        /// second, each with its own length.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate ErrorCode BatchGetDetailAppInfos(IntPtr queryPkgNames, int queryPkgNamesLen, IntPtr detailAppInfos, int detailAppInfosLen);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate ErrorCode LoadZenterixGraphics(IntPtr graphicsStr, int graphicsStrLen);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate ErrorCode LaunchEngine(IntPtr launchStr, int len);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate ErrorCode ReportAppletExposure(IntPtr reportStr, int len);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate ErrorCode LaunchApplet(IntPtr launchStr, int len);
    }
}
