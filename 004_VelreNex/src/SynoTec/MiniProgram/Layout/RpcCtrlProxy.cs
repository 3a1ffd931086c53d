using System.Linq;
using SynoTec.MsgBus;
using VelreNex.Applet;
using VelreNex.NORRORIA;
using Wup;
using Wup.Jce;

namespace SynoTec.MiniProgram.Layout
{
    /// <summary>
    /// Tells the main client what a mini program panel control (the page drawn here, shown in the
    /// client) does: its creation and end, its shared memory, its cursor and its layout. Each goes
    /// as an RpcControlMsg (the program's uuid, the control's id, the RpcControlMessageType and its
    /// Jce args) on the applet pipe.
    /// </summary>
    internal static class RpcCtrlProxy
    {
        private static void Send(string extUuid, long internalId, RpcControlMessageType type, JceStruct args)
        {
            var msg = new RpcControlMsg
            {
                sGuid = extUuid ?? "",
                lInternalId = internalId,
                iMsgType = (int)type,
                vData = WupHelper.RespToBytes(args).ToList(),
            };
            AppletClient.Instance.SendToServer(msg, PrimaryPackType.kSecPackTypeAppletRpcCtrlMsg);
        }

        /// <summary>
        /// The control's container and level order it among the client's panels; the weight is
        /// not carried by CreateControlArgs.
        /// </summary>
        public static void SendCreateControl(string extUuid, long internalId, int popupContainer, int popupLevel, int popupWeight, string innerGuid)
        {
            Send(extUuid, internalId, RpcControlMessageType.CreateControl, new CreateControlArgs
            {
                iLayer = popupContainer,
                iLevel = popupLevel,
                innerGuid = innerGuid ?? "",
                isCefSharp = CenterInfo.Instance.bEnableCefSharpOffScreen,
            });
        }

        public static void SendDestoryControl(string extUuid, long internalId, int destoryCode)
        {
            Send(extUuid, internalId, RpcControlMessageType.DestoryControl, new DestoryControlArgs { iDestoryCode = destoryCode });
        }

        public static void SendCreateMMF(string extUuid, long internalId, string mmfGuid)
        {
            Send(extUuid, internalId, RpcControlMessageType.CreateMMF, new CreateMMFArgs
            {
                sMmfGuid = mmfGuid ?? "",
                bUseNewMmfShare = CenterInfo.Instance.bUseNewMmfShare,
            });
        }

        public static void SendDestoryMMF(string extUuid, long internalId, int destoryCode)
        {
            Send(extUuid, internalId, RpcControlMessageType.DestoryMMF, new DestoryMMFArgs { iDestoryCode = destoryCode });
        }

        public static void SendCursorChanged(string extUuid, long internalId, int cursorType)
        {
            Send(extUuid, internalId, RpcControlMessageType.CursorChanged, new CursorChangedArgs { iCursorType = cursorType });
        }

        public static void SetLayout(string extUuid, long internalId, bool visible, double x, double y, double width, double height, double alpha, int duration, bool animate)
        {
            Send(extUuid, internalId, RpcControlMessageType.SetLayout, new SetLayoutArgs
            {
                visible = visible,
                x = x,
                y = y,
                width = width,
                height = height,
                alpha = alpha,
                duration = duration,
                animate = animate,
            });
        }
    }
}
