/*
 * Splits each command-line argument of the form key=value and stores the pair in the
 * startupEventArgs map, where a later argument with the same key replaces an earlier one.
 */
using GalaSoft.MvvmLight.Messaging;
using ZENTERIX;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdJiaoYou;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdWin;
using NetImpl = Zenterix.MessageBus.NetImpl;
using MsgBus;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;
using Wup;
using Wup.Jce;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : GalaSoft.MvvmLight.ViewModelBase
    {


        //在线交朋友新增
        private void _initEnvironment()
        {
            String[] args = Environment.GetCommandLineArgs();
            foreach (String startupEvent in args)
            {
                // Arguments with no '=', such as the program path that GetCommandLineArgs returns
                // first, yield one part and are skipped. For "a=b=c" only "b" is kept.
                String[] paramPair = startupEvent.Split('=');
                if (paramPair.Length > 1)
                {
                    // The indexer assigns rather than adds, so a repeated key does not throw.
                    startupEventArgs[paramPair[0]] = paramPair[1];
                }
            }
        }






    }
}
