/*
 * Empty marker command with no fields; its type alone is the message.
 */
using System.Windows;

namespace Zenterix.MessageBus.CMD.CmdJiaoYouOrder
{
    public class toShowGuruInfoWindow
    {
    }
}
