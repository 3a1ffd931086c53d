/*
 * Code-behind for a game-tag picker window. The constructor builds a CustomLiveTagViewModel from
 * the caller's selected tags, binds it as DataContext and gives it this window, and the owner
 * reads results through HasModifidTag and GetSelectedTagItemList. Each text change restarts a 200
 * ms DispatcherTimer so a search runs once typing pauses, while a key press searches at once. An
 * empty box resets the category list instead of searching.
 */
namespace Zenterix.ViewFrame.HomePageEx {
	using ZENTERIX;
	using Zenterix.ViewFrame.HomePageEx.UI;
	using Zenterix.ViewFrame.HomePageEx.ViewModel;
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Threading;

	/// <summary>
	/// CustomGameTagWindow.xaml 的交互逻辑
	/// </summary>
	public partial class CustomGameTagWindow : Window
	{
		private CustomLiveTagViewModel vm;

		private DispatcherTimer SearchTimer;

		public CustomGameTagWindow(List<HomePageExViewModel.GameTagItem> vSelectedTagItemList)
		{
			// The view model is set as DataContext before InitializeComponent, so the XAML
			// bindings resolve against it as they load.
			this.vm = new CustomLiveTagViewModel(vSelectedTagItemList);
			this.DataContext = this.vm;
			this.InitializeComponent();

			this.vm.CurrentWindow = this;

			this.SearchTimer = new DispatcherTimer();

			this.SearchTimer.Interval = TimeSpan.FromMilliseconds(200);
			this.SearchTimer.Tick += new EventHandler(this.SearchTimer_Tick);
		}

		/// <summary>
		/// Any exception from the view model is swallowed and reported as false, which means
		/// unmodified.
		/// </summary>
		public bool HasModifidTag()
		{
			try
			{
				return this.vm.IsModfied();
			}
			catch
			{

			}

			return false;
		}

		public List<CustomLiveTagViewModel.SelectGameItemInfo> GetSelectedTagItemList()
		{
			// Builds a new list, so changes to the returned list do not touch the view model's
			// list. If copying throws partway through, the entries copied so far are returned.
			List<CustomLiveTagViewModel.SelectGameItemInfo> vSelectedTagItemList = new List<CustomLiveTagViewModel.SelectGameItemInfo>();

			try
			{
				for (int i = 0; i < this.vm.vSelectedGameItemList.Count; i++)
				{
					vSelectedTagItemList.Add(this.vm.vSelectedGameItemList[i]);
				}
			}
			catch
			{

			}

			return vSelectedTagItemList;
		}

		/// <summary>
		/// 搜索延时定时器
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SearchTimer_Tick(object sender, EventArgs e)
		{
			// Stopping first makes each tick one-shot: a pause in typing triggers a single search.
			this.SearchTimer.Stop();
			this._DoSearch();
		}


		private void _DoSearch()
		{
			if (this.SearchTextBox == null)
			{
				return;
			}

			try
			{
				if (this.SearchTextBox.Text.Length <= 0)
				{
					// 搜索框被清空
					this.vm.ResetGategoryList();
					return;
				}

				this.vm.SearchGameTag(this.SearchTextBox.Text);
			}
			catch
			{

			}
		}

		private void TitleLayout_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				if (e.ButtonState == MouseButtonState.Pressed)
				{
					DragMove();
				}
			}
			catch (Exception)
			{
			}
		}

		private void CloseButton_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}

		private void SearchTextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			this.SearchTimer.Stop();
			this.SearchTimer.Start(); // 延时搜索
		}

		private void SearchTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Stopping the pending timer prevents a second delayed search from the earlier text
			// change.
			this.SearchTimer.Stop();
			this._DoSearch();		// 直接搜索
		}
	}
}
