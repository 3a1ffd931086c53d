/*
 * A chat-session list entry that draws nothing itself: OnRender hands a fixed 230 by 60 rectangle
 * and the current MsgSession to the parent ChatUserOwnDraw's DrawItem. Call SetDataContex first,
 * because it sets _bInit and every other method returns early or does nothing until then.
 * SetShowInfo then assigns the session and its list index and forces a repaint. A click runs the
 * view model's SessionCmd and reports the index to the parent. A right-click opens the template's
 * delete popup and records the session id on IMVM.Instance.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using ZENROLIX.ViewModel;
using ZENROLIX.Model;

namespace ZENROLIX.LocalUI
{
	public class ChatUserOwnDrawSelItem : RadioButton
	{
		public Typeface _typeface = new Typeface("微软雅黑");
		private ChatUserOwnDraw _parentCtrl = null;

		public ChatUserImageCacheHelp _imgCache;
		public IMVM vm;

		System.Windows.Controls.Primitives.Popup _deletePopup = null;
		StackPanel _deletePopupStackPanel = null;

		MenuItemUI _delSessionMenu = null;

		private MsgSession gameInfo = null;
		private int _selectIndex = -1;
		const int _itemWidth = 230;
		const int _itemHeight = 60;
		bool _bInit = false;
		int _dataType;
		static ChatUserOwnDrawSelItem()
		{
			// Points the default style key at this type so WPF looks up a style keyed by
			// ChatUserOwnDrawSelItem, which supplies the named template parts read in
			// OnApplyTemplate.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ChatUserOwnDrawSelItem), new FrameworkPropertyMetadata(typeof(ChatUserOwnDrawSelItem)));
		}

		public override void OnApplyTemplate()
		{
			this._deletePopup = this.GetTemplateChild("pop_deleteSession") as System.Windows.Controls.Primitives.Popup;
			this._deletePopupStackPanel = this.GetTemplateChild("popDelSession_StackPanel") as StackPanel;
			this._delSessionMenu = this.GetTemplateChild("popDelSession_Menu") as MenuItemUI;
			if (this._deletePopupStackPanel != null)
			{
				this._deletePopupStackPanel.MouseLeave += new System.Windows.Input.MouseEventHandler(DeleteSession_MouseLeave);
			}
			if (this._delSessionMenu != null)
			{
				this._delSessionMenu.Click += new System.Windows.RoutedEventHandler(DeleteSession_Click);
			}

			// Sharing one group name makes WPF uncheck the other list items when this one is
			// checked.
			GroupName = "ChatList";
			base.OnApplyTemplate();
		}

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			e.Handled = true;
		}
		public void SetParent(ChatUserOwnDraw parentCtrl)
		{
			_parentCtrl = parentCtrl;
		}

		public void SetDataContex(ref IMVM VM, ref ChatUserImageCacheHelp imageCache, int iDataType)
		{
			// The _bInit gate subscribes the handlers only once; later calls are ignored entirely,
			// so the view model, cache and data type cannot be replaced.
			if (_bInit == false)
			{
				_dataType = iDataType;
				_imgCache = imageCache;
				vm = VM;
				DataContext = vm;
				_bInit = true;
				this.MouseRightButtonUp += OnMouseRightButtonUp;
				this.MouseMove += OnMouseMove;
				this.Checked += new RoutedEventHandler(OnCheckedChange);
				this.Unchecked += new RoutedEventHandler(OnCheckedChange);
				this.Click += OnClick;
			}
		}

		void OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
		{
			try
			{
				if (_bInit == false || gameInfo == null)
					return;

				if (_deletePopup != null)
				{
					_deletePopup.IsOpen = true;
					// The id is stored on the shared instance, where the delete menu's action can
					// read it after the popup closes.
					IMVM.Instance.deleteSessionId = gameInfo.lId;
				}
				
				e.Handled = true;
			}
			catch (Exception)
			{
			}
		}

		void OnCheckedChange(object sender, RoutedEventArgs e)
		{
			//刷新UI
			_parentCtrl?.RefreshUI();
		}

		private void OnClick(Object sender, RoutedEventArgs e)
		{
			if (_bInit == false || gameInfo == null)
				return;

			vm?.SessionCmd?.Execute(gameInfo);
			_parentCtrl?.SetShowIndex(_selectIndex);
		}

		public void SetShowInfo(MsgSession info, int selectIndex)
		{
			if (_bInit == false)
				return;

			gameInfo = info;
			_selectIndex = selectIndex;
			InvalidateVisual();
		}


		public void DeleteSession_MouseLeave(object sender, MouseEventArgs e)
		{
			if (_deletePopup != null)
			{
				_deletePopup.IsOpen = false;
			}
		}

		private void DeleteSession_Click(object sender, RoutedEventArgs e)
		{
			if (_deletePopup != null)
			{
				_deletePopup.IsOpen = false;
			}

            // Passes -1, the same value _selectIndex holds before SetShowInfo is called.
            _parentCtrl?.SetSelected(-1);
            e.Handled = true;
		}

		public void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				if (_bInit == false || gameInfo == null)
					return;

				vm?.SessionCmd?.Execute(gameInfo);
				_parentCtrl?.SetShowIndex(_selectIndex);
			}
			catch (Exception)
			{
			}
		}

		protected override void OnRender(DrawingContext dc)
		{
			if (_bInit == false)
				return;

			try
			{
				// Exceptions from the parent's drawing are swallowed, leaving the item unpainted
				// rather than failing the render pass.
				_parentCtrl.DrawItem(ref dc, ref gameInfo, new Rect(0, 0, _itemWidth, _itemHeight), true);
			}
			catch (Exception)
			{
			}
		}
	}
}
