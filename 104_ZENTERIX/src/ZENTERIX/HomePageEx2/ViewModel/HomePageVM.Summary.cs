using ZENTERIX;
using BelvaTra;
using BelvaTra.MsgBox;
using BelvaTra.Plugin;
using BelvaTra.Report;
using BelvaTra.Scheduler;
using BelvaTra.Tools;
using BelvaTra.UI;
using Zenterix.HomePageEx2.Model;
using Zenterix.HomePageEx2.View;
using VelreNex.SolvoVo;
using VelreNex.WeChatGame;
using System.Text.Json;
using System.Windows.Controls;
using System.Windows.Threading;
using Wup;
using Wup.Jce;
using BelvaTra.Plugin;
using System.Collections.Concurrent;
using BelvaTra.Log;
using System.Windows;
using System.Windows.Resources;
using AD;
using BelvaTra.Net;
using TeldaVio;
using System.Windows.Threading;
using BelvaTra.Net;
using System.Text.Json;

namespace Zenterix.HomePageEx2.ViewModel
{
    /// <summary>
    /// 主页ViewModel
    /// </summary>
    public partial class HomePageVM : ViewModelBase
    {
    }
}
