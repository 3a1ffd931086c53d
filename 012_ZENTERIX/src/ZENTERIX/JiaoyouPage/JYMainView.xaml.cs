/*
 * A view created once through a lazy singleton and bound to JiaoyouVM.Instance. Its visibility
 * starts and stops the view model's data cache timer, and grid size changes prompt the view model
 * to recheck its native layout info.
 */
using Zenterix.JiaoyouPage.Module.Apply;
using Zenterix.JiaoyouPage.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.JiaoyouPage
{
	/// <summary>
	/// 交游主界面
	/// </summary>
	public partial class JYMainView : UserControl
	{
		public static JYMainView Instance
		{
			get
			{
				return JYMainView.lazyInstance.Value;
			}
		}

		public JYMainView()
		{
			this.InitializeComponent();
			base.DataContext = JiaoyouVM.Instance;
			base.IsVisibleChanged += this.JYMainView_IsVisibleChanged;
		}

		private void JYMainView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				// Starting only when the timer is not enabled, and stopping only when it is, keeps
				// each visibility change to at most one Start or Stop call.
				if (bool.Parse(e.NewValue.ToString()))
				{
					if (!JiaoyouVM.Instance.m_dataCacheTimer.Enabled)
					{
						JiaoyouVM.Instance.m_dataCacheTimer.Start();
					}
				}
				else if (JiaoyouVM.Instance.m_dataCacheTimer.Enabled)
				{
					JiaoyouVM.Instance.m_dataCacheTimer.Stop();
				}
			}
			catch
			{
			}
		}

		private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			JiaoyouVM.Instance.CheckNoticeAppletNativeLayoutInfo();
		}

		/// <summary>
		/// Lazy built with a factory uses its default thread-safe mode, so the first Instance
		/// access constructs the view and every later access returns that same object.
		/// </summary>
		private static Lazy<JYMainView> lazyInstance = new Lazy<JYMainView>(() =>
		{
			return new JYMainView();
		});
	}
}
