using System;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Threading;
using ElleRia;
using TeldaVio.Common;

namespace TeldaVio
{
    /// <summary>
    /// How the player view draws: SharedHandler shows the player's shared memory section itself.
    /// </summary>
    public enum RenderStrategy
    {
        SharedHandler
    }

    /// <summary>
    /// Draws the bound video source into the image on its own thread, posting each frame to the UI
    /// dispatcher; reports the video size when it changes.
    /// </summary>
    internal class RenderWorker
    {
        /// <summary>How long a reader waits for the player's frame mutex, in milliseconds.</summary>
        public const int WaitTimeMesc = 15;
        private const int RenderIntervalMs = 15;

        private readonly Image m_image;
        private readonly Dispatcher m_uiDispatcher;
        private RenderStrategy m_strategy;
        private VideoSource m_source;
        private Thread m_thread;
        private volatile bool m_threadRunning;
        private volatile bool m_rendering;
        private Action<int> m_renderEventCallback;
        private Action<int, int> m_videoAreaInfoNotify;
        private uint m_lastWidth;
        private uint m_lastHeight;
        private readonly object m_lock = new object();

        public RenderWorker(Image image, Dispatcher uiDispatcher, RenderStrategy strategy)
        {
            m_image = image;
            m_uiDispatcher = uiDispatcher;
            m_strategy = strategy;
        }

        public void Initialize(RenderStrategy strategy)
        {
            m_strategy = strategy;
            m_lastWidth = 0;
            m_lastHeight = 0;
        }

        public void setRenderEventCallback(Action<int> callback)
        {
            m_renderEventCallback = callback;
        }

        public void setPlayVideoAreaInfoNotify(Action<int, int> notify)
        {
            m_videoAreaInfoNotify = notify;
        }

        public void updateQueueMode(bool isQueueMode)
        {
            lock (m_lock)
            {
                m_source?.setIsQueueMode(isQueueMode);
            }
        }

        public void bindVideoSource(VideoSource source)
        {
            lock (m_lock)
            {
                m_source = source;
            }
        }

        public bool IsWorking()
        {
            return m_threadRunning;
        }

        public void startRender()
        {
            m_rendering = true;
        }

        public void stopRender()
        {
            // Waits for a frame in progress, so the caller may dispose the source afterwards.
            lock (m_lock)
            {
                m_rendering = false;
            }
        }

        public void StartRenderThread()
        {
            if (m_threadRunning)
            {
                return;
            }
            m_threadRunning = true;
            m_thread = new Thread(RenderLoop);
            m_thread.IsBackground = true;
            m_thread.Name = "RenderWorker";
            m_thread.Start();
        }

        public void StopRenderThread()
        {
            m_threadRunning = false;
            m_rendering = false;
            m_thread = null;
        }

        public void Clean()
        {
            lock (m_lock)
            {
                m_source = null;
            }
            m_lastWidth = 0;
            m_lastHeight = 0;
            m_uiDispatcher.BeginInvoke(new Action(() => m_image.Source = null));
        }

        public void Close()
        {
            StopRenderThread();
            Clean();
        }

        private void RenderLoop()
        {
            while (m_threadRunning)
            {
                try
                {
                    RenderOnce();
                }
                catch (Exception e)
                {
                    Logger.Instance.Error("RenderWorker render failed: " + e.Message);
                    m_renderEventCallback?.Invoke(-1);
                }
                Thread.Sleep(RenderIntervalMs);
            }
        }

        private void RenderOnce()
        {
            lock (m_lock)
            {
                VideoBlockProvider provider = m_source as VideoBlockProvider;
                if (!m_rendering || provider == null || !provider.acquireReaderLock())
                {
                    return;
                }
                VideoBlock block = null;
                try
                {
                    block = provider.Read();
                    if (block == null)
                    {
                        return;
                    }
                    if (block.Width != m_lastWidth || block.Height != m_lastHeight)
                    {
                        m_lastWidth = block.Width;
                        m_lastHeight = block.Height;
                        m_videoAreaInfoNotify?.Invoke((int)block.Width, (int)block.Height);
                    }
                    m_uiDispatcher.Invoke(new Action(() => provider.updateImage(block, m_image)));
                }
                finally
                {
                    provider.ReleaseReaderLock(block);
                }
            }
        }
    }
}
