/*
 * Wraps a natively allocated animated image reached through a raw pointer, reading canvas size,
 * frame count, alpha flag and per-frame pixels at fixed byte offsets from it and freeing it
 * through Module1. Every getter returns zero, false or null while the pointer is null, as it is
 * after construction and after CleanUp. GetFrameAt copies a frame into a new managed array, so the
 * returned bytes stay valid after disposal.
 */
using System;

namespace DaldaLix
{
    public class WebpAnim : IDisposable
    {
        private unsafe AnimatedImage* m_p_image_;
        private bool m_ok_;

        void DestroyInstance()
        {
            CleanUp();
        }

        void FinalizeInstance()
        {
            CleanUp();
        }


        public unsafe bool GetFrameAt(int index, out byte[] bytes, ref int duration)
        {
            bytes = null;
            uint size, pointer;
            AnimatedImage* tempVar = m_p_image_;
            if (tempVar == null)
            {
                return false;
            }
            // The unsigned comparison also rejects negative indexes: -1 becomes 4294967295, above
            // any count read from the same field GetFrameCount returns.
            if ((uint)index >= (uint)(*(int*)((byte*)tempVar + 24)))
            {
                return false;
            }
            // Frame entries lie 12 bytes apart, starting at the address stored at offset 20; index
            // 2 lands 24 bytes past that address.
            DecodedFrame* tempVar2 = (DecodedFrame*)(index * 12 + *(int*)((byte*)tempVar + 20));
            pointer = (uint)*(int*)tempVar2;
            // A zero address means the frame has no pixels, so the call fails with bytes left
            // null.
            if (pointer == 0)
            {
                return false;
            }
            // Width from offset 4 times height from offset 8, shifted left by 2, gives four bytes
            // per canvas cell; a 10 by 20 canvas copies 800 bytes.
            size = (uint)(*(int*)((byte*)tempVar + 8) * *(int*)((byte*)tempVar + 4) << 2);
            byte[] array = new byte[size];
            System.Runtime.InteropServices.Marshal.Copy((IntPtr)(int)pointer, array, 0, (int)size);
            bytes = array;


            // Duration is written only on success; every failing path leaves the caller's value
            // unchanged.
            duration = *(int*)((byte*)tempVar2 + 4);

            return true;
        }

        /// <summary>
        /// Get the number of frames
        /// </summary>
        /// <returns>Returns the number of frames</returns>
        public unsafe int GetFrameCount()
        {
            AnimatedImage* tempVar = m_p_image_;
            if (tempVar != null)
            {
                return *(int*)((byte*)tempVar + 24);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Get the width
        /// </summary>
        /// <returns>Returns the width</returns>
        public unsafe int GetCavWidth()
        {
            AnimatedImage* tempVar = m_p_image_;
            if (tempVar == null)
            {
                return 0;
            }
            return *(int*)((byte*)tempVar + 4);
        }

        /// <summary>
        /// Get the height
        /// </summary>
        /// <returns>Returns the hright</returns>
        public unsafe int GetCavHeight()
        {
            AnimatedImage* tempVar = m_p_image_;
            if (tempVar == null)
            {
                return 0;
            }
            return *(int*)((byte*)tempVar + 8);
        }

        /// <summary>
        /// Get the transparent flag
        /// </summary>
        /// <returns>Non-zero transparent, zero opaque</returns>
        public unsafe int GetHasAlpha()
        {
            AnimatedImage* tempVar = m_p_image_;
            if (tempVar == null)
            {
                return 0;
            }
            return *(int*)((byte*)tempVar + 32);
        }

        /// <summary>
        /// Get the success flag
        /// </summary>
        /// <returns>Return True for success, False for failure</returns>
        public bool GetOK()
        {
            return m_ok_;
        }

        /// <summary>
        /// Release resources
        /// </summary>
        protected unsafe void CleanUp()
        {
            AnimatedImage* tempVar = m_p_image_;
            if (tempVar != null)
            {
                // The image contents are cleared before the block itself is deleted.
                Module1.ClearAnimatedImage(tempVar);
                Module1.delete((void*)m_p_image_);
                // Nulling the pointer makes later CleanUp calls do nothing and makes the getters
                // return their empty values.
                m_p_image_ = null;
                m_ok_ = false;
            }
            // Keeps this object reachable until the native release above has finished.
            GC.KeepAlive(this);
        }

        public unsafe WebpAnim()
        {
            m_p_image_ = null;
            m_ok_ = false;
        }

        /// <summary>
        /// Used to free data when WebpAnim instance is no longer needed.
        /// </summary>
        protected virtual void Dispose(bool A_0)
        {
            if (A_0)
            {
                //call cleanup directly
                CleanUp();
            }
            else
            {
                CleanUp();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Resources are already released, so no finalization pass is needed.
            GC.SuppressFinalize(this);
        }
    }
}
