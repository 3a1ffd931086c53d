using System;
using System.Windows;
using BelvaTra.UI;
using Zenterix.AngleLive.Module.PropBar.Model;

namespace Zenterix.AngleLive.Module.PropBar.ViewModel
{
    /// <summary>
    /// The prop bar's state: the room gifts go to, the hovered prop and the hover flags that keep
    /// its popups open.
    /// </summary>
    public class PropBarVM : ViewModelBase
    {
        static readonly Lazy<PropBarVM> _instance = new Lazy<PropBarVM>(() => new PropBarVM());
        public static PropBarVM Instance => _instance.Value;

        public long Pid { get; set; }
        public long RoomId { get; set; }
        /// <summary>9, the client, as ElteVio.SendModel has it.</summary>
        public int iFromType { get; set; } = 9;

        public object PropEntry { get; set; }
        public Action HideSendPropWinAction { get; set; }

        UIPropItem hoverPropItem_;
        public UIPropItem HoverPropItem { get { return hoverPropItem_; } set { Set("HoverPropItem", ref hoverPropItem_, value); } }

        Visibility isLeftVisible_ = Visibility.Hidden, isRightVisible_ = Visibility.Hidden;
        public Visibility IsLeftVisible { get { return isLeftVisible_; } set { Set("IsLeftVisible", ref isLeftVisible_, value); } }
        public Visibility IsRightVisible { get { return isRightVisible_; } set { Set("IsRightVisible", ref isRightVisible_, value); } }

        public bool bIsPropItemHover { get; set; }
        public bool bIsPropPopupHover { get; set; }
        public bool bIsSendToGridHover { get; set; }
        public bool bIsSendToPopHover { get; set; }
    }
}
