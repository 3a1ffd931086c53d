/*
 * Command payload: a raw byte list and an untyped, uninitialised parameter.
 */
using System.Collections.Generic;

namespace Zenterix.MessageBus.CMD.CmdJiaoYou
{
    /// <summary>
    /// 进入交友房命令
    /// </summary>
    public class EntryLivingRoom 
    {
        public List<byte> vData;
        public object param;
    }

}
