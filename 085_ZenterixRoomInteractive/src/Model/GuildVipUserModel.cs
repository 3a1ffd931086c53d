/*
 * Plain holder for a user's nickname and uid; the nickname defaults to an empty string.
 */
using Zenterix.MsgBus;
using BelvaTra.Dispatcher;
using BelvaTra.Net;
using BelvaTra.UILibrary.Helper;
using System;
using System.Windows;
using Wup;

namespace Zenterix.RoomInteractive.Model
{
    internal class GuildVipUserModel
    {
        public String userNick { get; set; } = "";
        public long Uid { get; set; }
    }
}
