using System;
using System.Collections.Generic;
using Zenterix.MiniProgram.Layout;
using Zenterix.MiniProgram.Util;

namespace Zenterix.MiniProgram
{
    /// <summary>
    /// Entry of the mini-program host: the rooms' layout panels (by layout type and level) and the
    /// program views opened in them.
    /// </summary>
    public partial class MiniProgramImpl
    {
        /// <summary>
        /// Popups show in the host's pop-up endpoint; a popup's own popups are thus kept apart from
        /// its parent's (PopupViewApi keys them by extUuid and ext type).
        /// </summary>
        private const string POPUP_EXT_TYPE = "pc_popup";

        public static MiniProgramImpl TheInstance { get; } = new MiniProgramImpl();

        private readonly Dictionary<(int, int), LayoutMangerCtrl> _layoutMangerCtrls = new Dictionary<(int, int), LayoutMangerCtrl>();
        private readonly PopupMiniProgramManager _popupManager = new PopupMiniProgramManager();

        /// <summary>
        /// The room's activity view (085's ActivityMiniProgramCtrl) and its entrance buttons (100's tool
        /// bar) take the programs through these; each room view sets them as it is built.
        /// </summary>
        public Action<MiniActivityInfo> actMiniProgramActivity { get; set; }
        public Action<List<MiniButtonInfo>> actUpdateMiniProgramButtons { get; set; }

        public void InitInstance()
        {
            MiniProgramsManager.TheManager.Initialize();
        }

        /// <summary>
        /// Entering a room asks its programs again; leaving hides the ones shown.
        /// </summary>
        public void DoOnRoomChanged(bool bEnter)
        {
            if (!bEnter)
            {
                actMiniProgramActivity?.Invoke(new MiniActivityInfo { bShow = false });
            }
            MiniProgramsManager.TheManager.ResetMiniPrograms(bEnter);
        }

        /// <summary>
        /// A new panel replaces the one of the same type and level, the older view being gone.
        /// </summary>
        public LayoutMangerCtrl CreateLayoutMangerCtrl(int layoutType, int layoutLevel)
        {
            var layoutMangerCtrl = new LayoutMangerCtrl(layoutLevel);
            _layoutMangerCtrls[(layoutType, layoutLevel)] = layoutMangerCtrl;
            return layoutMangerCtrl;
        }

        public LayoutMangerCtrl GetLayoutMangerCtrl(int layoutType, int layoutLevel)
        {
            return _layoutMangerCtrls.TryGetValue((layoutType, layoutLevel), out var layoutMangerCtrl) ? layoutMangerCtrl : null;
        }

        /// <summary>
        /// Null when the panel is missing or the view fails to start.
        /// </summary>
        public MiniProgramHostCtrl CreatePopupViewProgram(ExtMainTypeInfo extMainType, int popupContainer, int popupLevel, int weight, string urlParam = "")
        {
            var viewCtrl = _popupManager.CreateAndRunView(extMainType, popupContainer, popupLevel, weight, urlParam);
            viewCtrl?.ViewModel?.ApiInvoker?.SetCurExtType(POPUP_EXT_TYPE);
            return viewCtrl;
        }

        public void StopAndFreeView(long id)
        {
            _popupManager.StopAndFreeView(id);
        }
    }

    public class MiniButtonInfo
    {
        public bool bShow { get; set; }
        public MiniProgramEntranceButton button { get; set; }
    }

    public class MiniActivityInfo
    {
        public bool bShow { get; set; }
        public MiniProgramHostCtrl webImgCtrl { get; set; }
    }
}
