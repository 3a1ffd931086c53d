/*
 * Static entry point that lazily creates two views, the interactive view and the super gift effect
 * layout, keeps one instance of each, and attaches it to whatever host Grid the caller passes. It
 * also builds a routing table that maps numeric message ids to handlers from the chat and effect
 * view models, then appends the fans and emoji module tables. It also starts the chat, fans, view
 * and room manager modules together, or the emoji module alone. Every method except ChatStart
 * swallows its exceptions, so failures show up only as missing views, entries or startup.
 */
#region using declarations

using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Zenterix.WatchFrame.InteractiveView.ViewModel;
using Zenterix.WatchFrame.InteractiveView.RoomManager;
using Zenterix.WatchFrame.InteractiveView.Effect;
using Zenterix.WatchFrame.EmojiView;
using Zenterix.WatchFrame.FansView;

#endregion

namespace Zenterix.WatchFrame.InteractiveView
{
    /// <summary>
    /// 项目暴露接口
    /// </summary>
    public class Impl
    {
        /// <summary>
        /// 视图单一入口，保持与界面其它模块结构的风格一致
        /// </summary>
        /// <returns></returns>
        public static InteractiveView ViewInstance()
        {
            // Created on the first call and cached in _view, so every later call returns the same
            // control; CreateView depends on this to move one instance between grids instead of
            // creating a second one.
            return _view ?? (_view = new InteractiveView());
        }

        /// <summary>
        /// 超级大礼物特效
        /// </summary>
        public static SuperBigGiftEffectLayout SuperEffectViewInstance()
        {
            // Same lazy caching as ViewInstance, kept in _layoutSuperEffect.
            return _layoutSuperEffect ?? (_layoutSuperEffect = new SuperBigGiftEffectLayout());
        }

        /// <summary>
        /// 显示互动视图
        /// </summary>
        /// <param name="gr"></param>
        public static void CreateView(Grid gr)
        {
            // Any exception is swallowed, so a failed attach leaves the view where it was with no
            // signal to the caller.
            try
            {

                // 少了判断parent，导致Add多次
                if (ViewInstance().Parent == null)
                {
                    // A WPF element can have only one logical parent, and adding it to a second
                    // one throws, so the free case is handled first.
                    gr.Children.Add(ViewInstance());
                    return;
                }

                // 有Parent且不属于gr，先Remove再Add
                if (ViewInstance().Parent != null && ViewInstance().Parent != gr)
                {
                    (ViewInstance().Parent as Grid).Children.Remove(ViewInstance());
                    // The view is removed from its old grid before it is added here; when its
                    // parent is already gr, neither branch runs, so calling again with the same
                    // grid does nothing.
                    gr.Children.Add(ViewInstance());
                    return;
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 显示超级大礼物特效层
        /// </summary>
        /// <param name="gr"></param>
        public static void CreateSuperEffectView(Grid gr)
        {
            try
            {
                if (SuperEffectViewInstance().Parent == null)
                {
                    gr.Children.Add(SuperEffectViewInstance());
                    return;
                }

                // Same move logic as CreateView; a parent equal to gr falls through and does
                // nothing.
                if (SuperEffectViewInstance().Parent != null && SuperEffectViewInstance().Parent != gr)
                {
                    (SuperEffectViewInstance().Parent as Grid).Children.Remove(SuperEffectViewInstance());
                    gr.Children.Add(SuperEffectViewInstance());
                    return;
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// 设置自动滚动信息到最后
        /// </summary>
        /// <param name="bAuto"></param>
        public static void SetAutoScrollToEnd(bool bAuto)
        {
            try
            {
                // Only sets a flag on the shared chat view model; the scrolling itself happens
                // there.
                ChatViewModel.Instance().bAutoScrollToEnd = bAuto;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 接口注册列表
        /// </summary>
        public static Dictionary<long, Action<long, List<byte>>> GetRegisterList()
        {
            // Keys are message ids; each handler receives a long and the payload bytes.
            var dicRet = new Dictionary<long, Action<long, List<byte>>>();
            try
            {
                dicRet.Add(1400, ChatViewModel.Instance().OnCallMessageNotice);
                dicRet.Add(6501, ChatViewModel.Instance().OnCallPropNotice);
                dicRet.Add(6110, ChatViewModel.Instance().OnCallNobelNotice);
                dicRet.Add(6605, ChatViewModel.Instance().OnCallBroadCast);
                dicRet.Add(6298, ChatViewModel.Instance().OnCallTV);
                dicRet.Add(6616, ChatViewModel.Instance().OnCallLottery);
                dicRet.Add(1001, ChatViewModel.Instance().OnCallNewNobel);
                dicRet.Add(6115, ChatViewModel.Instance().OnCallAudioRoomEnter);
                dicRet.Add(1420, ChatViewModel.Instance().OnCallEmoticonNotice);
                // Only this id goes to the effect view model; the other ids listed here go to the
                // chat view model.
                dicRet.Add(6508, EffectViewModel.Instance().DoActivityEffectNotice);
                dicRet.Add(6513, ChatViewModel.Instance().OnCallQQVipEntryMessageNotice);

                // Dictionary.Add throws on a duplicate key, and the catch below wraps the whole
                // fill, so a duplicate id stops the loop; for example, if the fans table also held
                // 1400, none of the emoji handlers would be added.
                foreach (var pair in FansImpl.GetRegisterList())
                {
                    dicRet.Add(pair.Key, pair.Value);
                }

                foreach (var pair in EmojiImpl.GetRegisterList())
                {
                    dicRet.Add(pair.Key, pair.Value);
                }

            }
            catch (Exception)
            {
            }

            // Returned even after an exception, so the result can be partial but is never null.
            return dicRet;
        }

        /// <summary>
        /// 开始
        /// </summary>
        /// <param name="bStart"></param>
        public static void ChatStart(bool bStart)
        {
            // This method has no try/catch, so an exception from one module reaches the caller and
            // the modules after it in this order are not started.
            ChatViewModel.Instance().DoStart(bStart);
            FansImpl.DoStart(bStart);
            InteractiveViewViewModel.Instance().DoStart(bStart);
            RoomMgrViewModel.Instance().DoStart(bStart);
        }

        /// <summary>
        /// 表情开始
        /// </summary>
        /// <param name="pid"></param>
        public static void EmojiStart(long pid, int gameid)
        {
            try
            {
                // Any failure in emoji startup is swallowed.
                EmojiImpl.DoStart(pid, gameid);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Process-wide instances that the accessors above create on first use.
        /// </summary>
        private static InteractiveView _view;
        private static SuperBigGiftEffectLayout _layoutSuperEffect;
    }
}
