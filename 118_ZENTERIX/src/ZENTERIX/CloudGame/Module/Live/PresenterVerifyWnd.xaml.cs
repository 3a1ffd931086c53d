/*
 * Window that, once loaded, navigates its embedded browser wb to the presenter verify URL from
 * UserService, or logs an error when that URL is null or empty.
 */
using System.Windows;
using PeldaVo.Base.User;
using Zenterix.CloudGame.Utility;
namespace Zenterix.CloudGame.Module.Live
{
    /// <summary>
    /// PresenterVerifyWnd.xaml 的交互逻辑
    /// </summary>
    public partial class PresenterVerifyWnd : Window
    {
        public PresenterVerifyWnd()
        {
            InitializeComponent();

            Loaded += (sender, args) =>
            {
                // 加载网页
                if (!string.IsNullOrEmpty(UserService.Instance.PresenterVerifyUrl()))
                    this.wb.Navigate(UserService.Instance.PresenterVerifyUrl());
                else
                    LogHelper.LogError("url is empty.");
            };
        }
    }
}
