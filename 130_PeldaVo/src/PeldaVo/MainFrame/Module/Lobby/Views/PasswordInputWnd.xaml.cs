/*
 * A modal password prompt. ShowWnd sets the owner to the given parent or the main window and
 * blocks in ShowDialog. It returns true only after OK, when password holds the text box contents.
 * Closing or cancelling returns false.
 */
using System;
using System.Windows;
using System.Windows.Input;
using BelvaTra.UI.Controls.Buttons;
using PeldaVo.MainFrame.Module.Lobby.Controls;
using System.Windows.Controls;

namespace PeldaVo.MainFrame.Module.Lobby.Views
{
	public partial class PasswordInputWnd : Window
	{
		private bool bRet { get; set; }
		public string password = "";
		public PasswordInputWnd()
		{
			InitializeComponent();
		}
		private void OnClickClose(object sender, RoutedEventArgs e)
		{
			try
			{
				SetResult(false);
			}
			catch { }
		}

		private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// DragMove throws unless the left button is down, hence the state check.
				if (e.ButtonState == MouseButtonState.Pressed)
					this.DragMove();
			}
			catch { }
		}
		void SetResult(bool bOk)
		{
			try
			{
				bRet = bOk;
				this.Close();
			}
			catch (Exception e)
			{

			}
		}
		private void OnClickOK(object sender, RoutedEventArgs e)
		{
			try
			{
				password = pwdTextBox.Text;
				SetResult(true);
			}
			catch { }
		}
		private void OnClickCancel(object sender, RoutedEventArgs e)
		{
			try
			{
				SetResult(false);
			}
			catch { }
		}
		public bool ShowWnd(Window parent = null)
		{
			try
			{
				Owner = parent ?? Application.Current.MainWindow;
				this.ShowDialog();
			}
			catch (Exception e)
			{
			}
			// Closing by any route other than OK leaves bRet at its default false.
			return bRet;
		}
	}
}
