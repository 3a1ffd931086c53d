/*
 * Runs a separate keyboard-hook helper executable and exchanges window messages with it so that
 * push-to-talk keys are reported. startHookProcess subscribes WndMsgHandle to the main window's
 * messages and starts a background loop. While bPressKeyToSpeakingState is on, that loop launches
 * the helper with the main window handle, restarts it after it exits, and kills it when its
 * messages stop; it also kills the helper when push-to-talk is switched off. The helper reports
 * its window handle, heartbeats and key states. Keys to watch are kept in hookkeys and posted to
 * the helper, and they are posted again whenever a new handle arrives, so a restarted helper gets
 * the full list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using RalsaVel;
using System.Windows.Interop;


namespace LansaRia
{
    public class hookMgr
    {
        /// <summary>
        /// Win32 PostMessage queues the message and returns without waiting; false means the
        /// message could not be queued.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern bool PostMessage(IntPtr wnd, int msg, IntPtr wP, IntPtr lP);
 
        /// <summary>
        /// Application-defined messages just above WM_USER (0x0400), shared with the helper: add
        /// key, remove key, key state, heartbeat and helper window handle.
        /// </summary>
        private const int ADD_KEY_MSG = 0x0401;
        private const int SUB_KEY_MSG = 0x0402;
        private const int KEY_STATE_MSG = 0x0403;
        private const int HEART_BEAT_MSG = 0x0404;
        private const int WND_HANDLE_MSG = 0x0405;
        private const int WM_KEYDOWN = 0x0100;      //WM_KEYDOWN
        private const int WM_KEYUP = 0x0101;        // WM_KEYUP
        /// <summary>
        /// How many times toMsg tries PostMessage before it gives up.
        /// </summary>
        private const int POST_MSG_COUNT = 3;
        
        /// <summary>
        /// 按键按下委托
        /// </summary>
        /// <param name="key"></param>
        public delegate void KeyDonw(KeyBoardKeys key);
        public KeyDonw KeyDonwEvent;
        /// <summary>
        /// 按键松开委托
        /// </summary>
        /// <param name="key"></param>
        public delegate void KeyUp(KeyBoardKeys key);
        public KeyUp KeyUpEvent;

        /// <summary>
        /// The helper's window handle. It is zero until the helper sends WND_HANDLE_MSG, and while
        /// it is zero toMsg posts nothing.
        /// </summary>
        IntPtr hkWndHandle = new IntPtr(0);
        /// <summary>
        /// Time of the last key-state or heartbeat message. The watchdog loop reads it to detect a
        /// stalled helper.
        /// </summary>
        DateTime lastMsgTick = DateTime.Now;
        // 收集需要监听的按键
        List<KeyBoardKeys> hookkeys = new List<KeyBoardKeys>();

        /// <summary>
        /// Only controls logging, so a held key is logged once; the events still fire for every
        /// message.
        /// </summary>
        bool bKeyStatePress = false;

        /// <summary>
        /// wpf启动流程
        /// </summary>
        public void startHookProcess()
        {
            // Without the main window there is no handle to pass to the helper, so nothing starts.
            if (App.mainWnd == null)
            {
                DataCenter.logMsg("Error 主窗口对像为空。");
                return;
            }
            // 启动HOOK进程
            IntPtr hwnd = new WindowInteropHelper(App.mainWnd).Handle;
            App.mainWnd.msgdelegate += WndMsgHandle;
            // The loop runs on a thread-pool thread and has no exit. Each pass waits about a
            // second or more, either in WaitForExit or in a Sleep.
            ThreadPool.QueueUserWorkItem(state => {
                string hkexe = AppDomain.CurrentDomain.BaseDirectory + "\\\\" + "ZenterixHKBoardModule.exe";
                Process hkProcess = null;
                while (true)
                {
                    try
                    {
                        if (hkProcess == null)
                        {
                            if (App.dataCenter.bPressKeyToSpeakingState)
                            {
                                // The main window handle, written as a decimal integer, is the
                                // helper's only argument. The 1.5 s pause follows the start.
                                hkProcess = Process.Start(hkexe, ((int)hwnd).ToString());
                                Thread.Sleep(1500);
                            }
                        }
                        if (hkProcess == null)
                        {
                            if(App.dataCenter.bPressKeyToSpeakingState)
                                DataCenter.logMsg(" 创建HOOK进程失败。{0}" ,hkexe) ;
                            Thread.Sleep(1000);
                            continue;
                        }
                        // Waits up to 1 s for the helper to end. After an exit it pauses 5 s
                        // before a new start is allowed.
                        if (hkProcess.WaitForExit(1000))
                        {
                            DataCenter.logMsg(" HOOK进程退出。{0}", hkexe);
                            Thread.Sleep(5000);
                            hkProcess = null;
                        }
                        else
                        {
                            // 是否等待心跳超时
                            TimeSpan t = (DateTime.Now - lastMsgTick);
                            // TimeSpan.Seconds is the seconds component (0 to 59), not the total.
                            // For example, 6.2 s elapsed gives 6, so the helper is killed and a
                            // new one starts on a later pass.
                            if (t.Seconds > 5)
                            {
                                // 就是内部进程异常了
                                hkProcess.Kill();
                                hkProcess = null;
                                DataCenter.logMsg(" HOOK进程{0} S超时没有发心跳过来." , t.Seconds);
                            }
                        }
                        // If hkProcess was cleared just above, this throws and the catch
                        // swallows it; the next pass then starts a new helper.
                        if (!App.dataCenter.bPressKeyToSpeakingState)
                        {
                            hkProcess.Kill();
                            hkProcess = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure, including Process.Start or Kill throwing, is logged, and
                        // the loop tries again after 1 s.
                        DataCenter.logMsg(" HOOK进程异常。{0}", ex.Message);
                        Thread.Sleep(1000);
                    }
                }
            });
        }

        /// <summary>
        /// wpf 消息处理
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        public void WndMsgHandle(int msg,IntPtr wParam,IntPtr lParam)
        {
            // msg is compared as a long against the int constants; unknown messages are ignored.
            switch ((long)msg)
            {
                case KEY_STATE_MSG:
                    // A key-state message also counts as a heartbeat for the watchdog.
                    lastMsgTick = DateTime.Now;
                    // lParam carries WM_KEYDOWN or WM_KEYUP, and wParam carries the key code,
                    // which is cast to KeyBoardKeys.
                    if ((long)lParam == WM_KEYDOWN)
                    {
                        if (!bKeyStatePress)
                        {
                            DataCenter.logMsg("按钮按下消息。{0}" , (long)wParam);
                        }
                        bKeyStatePress = true;
                        KeyDonwEvent?.Invoke((KeyBoardKeys)(int)wParam);
                    }
                    else if ((long)lParam == WM_KEYUP)
                    {
                        if (bKeyStatePress)
                        {
                            DataCenter.logMsg("按钮松开消息。{0}" , (long)wParam);
                        }
                        bKeyStatePress = false;
                        KeyUpEvent?.Invoke((KeyBoardKeys)(int)wParam);
                    }
                    break;
                case HEART_BEAT_MSG:
                    // 心跳消息
                    lastMsgTick = DateTime.Now;
                    break;
                case WND_HANDLE_MSG:
                    DataCenter.logMsg("HOOK进程初始化完成消息。");
                    // A new handle comes from a newly started helper, so every recorded key is
                    // posted to it again.
                    hkWndHandle = wParam;
                    foreach (var key in hookkeys)
                    {
                        toMsg(hkWndHandle, ADD_KEY_MSG, key,0);
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 增加按键
        /// </summary>
        /// <param name="key"></param>
        public void addKey(KeyBoardKeys key)
        {
            // Recorded first, so the key is still sent on the next WND_HANDLE_MSG even when no
            // helper is running yet and the post below does nothing.
            hookkeys.Add(key);
            toMsg(hkWndHandle, ADD_KEY_MSG, key, 0);
        }
        /// <summary>
        /// 删除按键
        /// </summary>
        /// <param name="key"></param>
        public void removeKey(KeyBoardKeys key)
        {
            // List.Remove drops only the first matching entry, so a key added twice stays recorded
            // once.
            hookkeys.Remove(key);
            toMsg(hkWndHandle, SUB_KEY_MSG, key, 0);
        }

        /// <summary>
        /// Returns false at once for a zero handle. Otherwise it posts up to POST_MSG_COUNT times,
        /// stops at the first success and logs each attempt. The key goes in wParam and state in
        /// lParam.
        /// </summary>
        bool toMsg(IntPtr hWnd, int msg, KeyBoardKeys key, int state)
        {
            if (hWnd != IntPtr.Zero)
            {
                bool ok = false;
                for(int i=0;i< POST_MSG_COUNT && !ok; i++)
                {
                    ok = PostMessage(hWnd, msg, (IntPtr)(int)key, (IntPtr)state);
                    DataCenter.logMsg(" msg={0},key={1},state={2}" , msg, key, state);
                }
                return ok;
            }
            return false;
        }
    }
}
