using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Controls;
using Zenterix.JiaoYouRoom.ViewModel;
using GalaSoft.MvvmLight.Messaging;

namespace Zenterix.JiaoYouRoom
{
    public partial class RoomIntroduce : Window
    {





     }
}
