/*
 * Exposes a native live-player C API, called through Module1, as instance methods, converting
 * between managed IntPtr or long handles and raw pointers. A render context is created from a
 * parent window handle, passed to ChangeSize for resizing, and released with DestroyRenderCtx,
 * while stream calls are keyed by a ulong stream id.
 */
using System;
using System.Runtime.InteropServices;

namespace PeldaVo
{
    public class TeamPlayPlayerWrapper : IDisposable
    {
        public TeamPlayPlayerWrapper()
        {
        }

        private void ReleaseResources()
        {
        }

        /// <summary>
        /// The result is marshalled as a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Uninit()
        {
            Module1.HyLivePlayerCAPI_Uninit();
            // Always reports true, whatever the native uninit did.
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool SetUserInfo(uint appId, ulong uid)
        {
            return Module1.HyLivePlayerCAPI_SetUserInfo(appId, uid);
        }

        public IntPtr CreateRenderCtx(long hwndParent)
        {
            IntPtr result;
            unsafe
            {
                // On a 32-bit process, a handle value outside the 32-bit range makes this IntPtr
                // constructor throw an OverflowException.
                IntPtr ptr = new IntPtr(hwndParent);
                IntPtr ptr2 = ptr;
                void* renderCtx = Module1.HyLivePlayerCAPI_CreateRenderCtx(ptr2.ToPointer());
                // Callers keep this pointer for ChangeSize and DestroyRenderCtx.
                result = new IntPtr(renderCtx);
            }
            return result;
        }

        public void DestroyRenderCtx(IntPtr renderCtx)
        {
            unsafe
            {
                Module1.HyLivePlayerCAPI_DestroyRenderCtx(renderCtx.ToPointer());
            }
        }

        public void StopPlay(ulong streamId)
        {
            Module1.HyLivePlayerCAPI_StopPlay(streamId);
        }

        public int SetStreamVolume(ulong streamId, uint volume)
        {
            // The native status code is returned unchanged.
            return Module1.HyLivePlayerCAPI_SetStreamVolume(streamId, volume);
        }

        public void ChangeSize(IntPtr renderCtx)
        {
            unsafe
            {
                // The context must not yet have been passed to DestroyRenderCtx.
                Module1.HyLivePlayerCAPI_SetRenderAction(renderCtx.ToPointer(), HyLivePlayerCAPI_RenderCtxOption.Resize, 0);
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            // Stops any finalizer from running once disposal has happened explicitly.
            GC.SuppressFinalize(this);
        }
    }
}
