using System;
using System.Collections.ObjectModel;
using BelvaTra.UI;

namespace Zenterix.OrderModule.ViewModel
{
    /// <summary>
    /// The appeal of an order: its text and the pictures the user uploads with it.
    /// </summary>
    public class GuruOrderApealVM : ViewModelBase
    {
        private static readonly Lazy<GuruOrderApealVM> lazy = new Lazy<GuruOrderApealVM>(() => new GuruOrderApealVM());
        public static GuruOrderApealVM Instance { get { return lazy.Value; } }

        public ObservableCollection<ApealPicItem> vPicItems { get; } = new ObservableCollection<ApealPicItem>();

        public class ApealPicItem : ViewModelBase
        {
            public enum UPLOAD_STATE
            {
                init,
                uploading,
                stop,
                success,
                failt,
                file_not_exist
            }

            private UPLOAD_STATE _eState = UPLOAD_STATE.init;
            public UPLOAD_STATE eState
            {
                get => _eState;
                set => Set("eState", ref _eState, value);
            }

            public string sPath { get; set; } = "";

            /// <summary>
            /// 0 is a picture of the appeal; any other value is the slot that adds one.
            /// </summary>
            public int iItemType { get; set; }
        }
    }
}
