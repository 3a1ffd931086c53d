/*
 * Handles this module's message-bus traffic. AllRegisters wires BusRecv in as the receive callback
 * and returns the two message type names it listens for. BusRecv matches the uri against those
 * names: a refresh returns the shown page to the top and records a page view, and a category
 * message decodes its payload and hands the id and name to the view model.
 */
namespace Zenterix.ClassPage
{
    using VelreNex.SolvoVo;
    using Zenterix.ClassPage.ViewModel;
    using BelvaTra.MsgBus;
    using BelvaTra.UI;
    using System; 
    using System.Collections.Generic;
    using Wup;
    using BelvaTra.Report;

    class MsgBusImpl : IMsgBus
    { 
        public System.Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }

        public List<string> AllRegisters()
        { 
            // The callback is assigned here, so messages reach BusRecv only after AllRegisters has
            // been called.
            InvokeBusRecv = BusRecv;
            return new List<string> { typeof(RefreshPage).ToString(), typeof(EnterCategory).ToString() };
        }

        public void BusRecv(string uri, List<byte> data,
                       IMsgBus sender = null, bool bcross = false, Dictionary<string, object> objMap = null)
        {
            try
            {
                if (uri == typeof(RefreshPage).ToString())
                {
                    // A refresh is ignored while the page is hidden.
                    if (ClassVM.Instance.IsUiShow)
                    {
                        ClassVM.Instance.ActScrollToHome?.Invoke();
                        WelriTo.ReportEventWithPropParam("pageview/page", "", null, "全部分类", "");
                    }
                }
                else if (uri == typeof(EnterCategory).ToString())
                {
                    // If decoding the payload fails, the catch below swallows the error and no
                    // category is entered.
                    var result = WupHelper.ByteToResp<EnterCategory>(data.ToArray());
                    ClassVM.Instance.EnterCategory(result.CategoryId, result.CategoryName);
                }
            }
            catch
            { }
        }
    }
}
