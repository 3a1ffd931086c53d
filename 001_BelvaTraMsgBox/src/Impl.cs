/*
 * Shows the library's message boxes and keeps at most one box of each window type open, using the
 * two static fields as busy flags. ShowAsync posts the request to the UI dispatcher and routes it:
 * timeout options go to ImplShowTimeOut and other options go to Show, and each of these paths
 * reports back through the option's act callback. Show, ShowWithOnce and ShowWithOnceEx create a
 * NormalWnd, block in its modal dialog, pass the result to act and then clear the flag. While the
 * flag is set, further calls return false or 0 without showing anything.
 */
using BelvaTra.MsgBox.Option;
using System;
using System.Windows;
using System.Windows.Threading;

namespace BelvaTra.MsgBox
{
    public class Impl
    {
        /// <summary>
        /// Busy flag for NormalWnd dialogs: non-null while one is showing. ShowDialog keeps pumping
        /// the dispatcher, so a queued ShowAsync can run during it and will find the flag set.
        /// </summary>
        private static NormalWnd _zenterixMsgBox;
        /// <summary>
        /// Separate flag for RichWnd, so a rich box and a normal box can be open at the same time.
        /// </summary>
        private static RichWnd _richMsgBox;

        /// <summary>
        /// Returns at once. The result reaches the caller only through act, which is invoked on the
        /// UI thread.
        /// </summary>
        public static void ShowAsync(MessageBoxOption opt)
        {
            try
            {
                if (null == opt)
                {
                    return;
                }

                Application.Current.Dispatcher.InvokeAsync(() =>
                    {
                        try
                        {
                            // The casts are needed because MessageBoxTimeOutOption hides act with
                            // an Action<int>. Here opt.act would be the base Action<bool>.
                            if (opt is MessageBoxTimeOutOption)
                            {
                                int retVal = ImplShowTimeOut((MessageBoxTimeOutOption)opt);
                                ((MessageBoxTimeOutOption)opt).act?.Invoke(retVal);
                            }
                            else if (null == opt.MsgText || opt.MsgText.Length == 0 ||
                                     null != _zenterixMsgBox)
                            {
                                // If the text is empty or a box is already open, the request is
                                // dropped, but act still gets false.
                                opt.act?.Invoke(false);
                            }
                            else
                            {
                                Show(opt);
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    });
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Blocks until the dialog closes. Returns true only for OK. It returns false for a null
        /// option or text, empty text, an open box, the close button, or any exception, including
        /// one thrown by act after OK.
        /// </summary>
        public static bool Show(MessageBoxOption opt)
        {
            try
            {
                if (null == opt ||
                    opt.MsgText.Length == 0)
                {
                    return false;
                }

                if (null == _zenterixMsgBox)
                {
                    _zenterixMsgBox = new NormalWnd();
                    try
                    {
                        bool retVal = _zenterixMsgBox.ShowWndNormal(opt);
                        opt.act?.Invoke(retVal);

                        return retVal;
                    }
                    finally
                    {
                        // The guard is cleared after the callback returns, and also when the
                        // dialog or the callback throws.
                        _zenterixMsgBox = null;
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        /// <summary>
        /// Returns whether the "no more" check box was ticked, and passes the same value to act.
        /// Returns false when nothing was shown.
        /// </summary>
        public static bool ShowWithOnce(MessageBoxOnceOption opt)
        {
            try
            {
                if (null == opt ||
                    opt.MsgText.Length == 0)
                {
                    return false;
                }

                if (null == _zenterixMsgBox)
                {
                    _zenterixMsgBox = new NormalWnd();
                    try
                    {
                        bool retVal = _zenterixMsgBox.ShowWndWithOnce(opt);
                        opt.act?.Invoke(retVal);

                        return retVal;
                    }
                    finally
                    {
                        _zenterixMsgBox = null;
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        /// <summary>
        /// Returns the bit flags from NormalWnd.ShowWndWithOnceEx, or 0 when nothing was shown.
        /// </summary>
        public static int ShowWithOnceEx(MessageBoxOnceExOption opt)
        {
            try
            {
                if (null == opt ||
                    opt.MsgText.Length == 0)
                {
                    return 0;
                }

                if (null == _zenterixMsgBox)
                {
                    _zenterixMsgBox = new NormalWnd();
                    try
                    {
                        int retVal = _zenterixMsgBox.ShowWndWithOnceEx(opt);
                        opt.act?.Invoke(retVal);

                        return retVal;
                    }
                    finally
                    {
                        _zenterixMsgBox = null;
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return 0;
        }

        /// <summary>
        /// Returns -1 on timeout or a null option, 1 for OK and 0 for cancel. It also returns 0
        /// when another box is open and bShowNewWnd is false, so that case looks the same as
        /// cancel.
        /// </summary>
        private static int ImplShowTimeOut(MessageBoxTimeOutOption opt)
        {
            int retVal = 0;
            if (null == opt)
            {
                return -1;
            }

            try
            {
                // A new-window request skips the busy flag, so it can stack on top of an open box
                // and leaves the flag free for other requests.
                if (opt.bShowNewWnd)
                {
                    NormalWnd wnd = new NormalWnd();
                    retVal = wnd.ShowWndMsgTimeOut(opt);
                }
                else
                {
                    if (null == _zenterixMsgBox)
                    {
                        _zenterixMsgBox = new NormalWnd();
                        retVal = _zenterixMsgBox.ShowWndMsgTimeOut(opt);
                        _zenterixMsgBox = null;
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return retVal;
        }

        /// <summary>
        /// Returns true only for OK. Returns false for a null option, a rich box that is already
        /// open, or an exception.
        /// </summary>
        public static bool ShowRichBox(RichMessageBoxOption opt)
        {
            try
            {
                if (null == opt)
                {
                    return false;
                }

                if (null == _richMsgBox)
                {
                    _richMsgBox = new RichWnd();
                    bool retVal = _richMsgBox.ShowWndNormal(opt);
                    _richMsgBox = null;

                    return retVal;
                }
            }
            catch (Exception ex)
            {
            }

            return false;
        }
    }
}
