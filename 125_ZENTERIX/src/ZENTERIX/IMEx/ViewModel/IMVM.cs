/*
 * A lazily created singleton view model that holds the login flag and the unread-message count for
 * bindings. Changes are raised through ViewModelBase.Set.
 */
using VelreNex.IM;
using Zenterix.IMEx.LocalUI;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using System;
using System.Net.Http.Headers;
using Wup.Jce;

namespace Zenterix.IMEx.ViewModel
{
    class IMVM : ViewModelBase
    {
        #region singleMode
        private static Lazy<IMVM> lazyVM = new Lazy<IMVM>(() => new IMVM());
        public static IMVM Instance => lazyVM.Value;
        #endregion
        #region BindingProperty
        bool _bLogin = false;
        public bool bLogin
        {
            get
            {
                return this._bLogin;
            }
            set
            {
                Set(ref _bLogin, value);
            }
        }

        int _iNewMsgTotal = 0;
        public int iNewMsgTotal
        {
            get
            {
                return this._iNewMsgTotal;
            }
            set
            {
                // Negative counts are clamped to zero, and MsgCountToWeb is posted only when Set
                // reports a change. For example, setting -3 while the total is already 0 stores 0
                // and posts nothing.
                if(value < 0)
                {
                    value = 0;
                }
                if (this.Set(ref _iNewMsgTotal, value))
                {
                    MsgService.PostMsg(new VelreNex.IM.MsgCountToWeb() { iNewMsgTotal = value});
                }
            }
        }
        #endregion
    }
}
