/*
 * Code-behind for an account picker: an editable account combo box and a password box whose
 * DataContext is the shared LoginViewModel from LoginServer. Insertions typed into the focused
 * account box ask the view model to autocomplete a saved account, filling the password and
 * selecting the completed tail; other edits, clearing or picking a record reset the login info and
 * the password box. Mouse presses on parts of the control are forwarded as numeric event ids to an
 * AccountLoginGrid held in Tag. The view model's ClearUIPassword event is subscribed on Loaded and
 * removed on Unloaded.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GalaSoft.MvvmLight.Threading;
using Zenterix.Login.LocalProtocol;
using Zenterix.Login.ViewModel;
using Zenterix.Login.Views;

namespace Zenterix.Login.Control
{
	/// <summary>
	/// Logic for UserListBoxCtrl.xaml
	/// </summary>
	public partial class UserListBoxCtrl : UserControl
	{
		/// <summary>
		/// Taken once in the constructor; every handler that uses it checks it for null first.
		/// </summary>
		private LoginViewModel vm;

		/// <summary>
		/// 定义一个转发函数，表示鼠标响应操作发送
		/// </summary>
		/// <param name="iEventId"></param>
		private void AddClick( int iEventId )
		{
			try
			{
				// Does nothing unless Tag holds an AccountLoginGrid, and any exception from the
				// forwarded call is swallowed.
				if( this.Tag != null && this.Tag is AccountLoginGrid )
				{
					AccountLoginGrid ctrl = this.Tag as AccountLoginGrid;
					if( ctrl != null )
					{
						ctrl.AddClickEvent( iEventId );
					}
				}
			}
			catch{}
		}

		public UserListBoxCtrl()
		{
			InitializeComponent();
			vm = LoginServer.Instance().LoginVm;

			this.DataContext = vm;
		}

		
		private void UserAccountTextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			try
			{
				if( vm == null )
				{
					return;
				}
				TextBox tb = sender as TextBox;
				// Ignores changes made while the box is unfocused, such as Text set from code.
				if( tb == null || tb.IsFocused == false )
				{
					return;
				}

				if(e.Changes!=null&& e.Changes.Count>0 )
				{
					// Only the first change is inspected, and only an insertion can autocomplete;
					// deletions fall to the reset branch, so backspacing never completes again.
					if( e.Changes.ElementAt(0).AddedLength > 0 )
					{
						string oldstr = tb.Text;
						if( vm.SearchUserAccout( oldstr ) )
						{
							txPassword.Password = vm.sPassword;
							//先设属性才生效 不知道为什么先设置selectstrat再Text无法生效
							tb.Text = vm.sUser;
							tb.SelectionStart = oldstr.Length;
							// Typing "ab" when the saved account is "abc123" sets Text to
							// "abc123", SelectionStart 2 and SelectionLength 4, so the suggested
							// tail stays selected and the next keystroke replaces it.
							tb.SelectionLength = vm.sUser.Length - oldstr.Length;
							return;
						}
						else
						{
							vm.ResetLoginInfo();
							txPassword.Password = "";
						}	
					} else
					{
						vm.ResetLoginInfo();
						txPassword.Password = "";
					}	
				}
				else
				{
					vm.ResetLoginInfo();
					txPassword.Password = "";
				}	
			}
			catch( Exception )
			{
			}
		}
 

		private void DelItemIconButton_Click( object sender, RoutedEventArgs e )
		{
			try
			{
				if( vm != null )
				{
					IconButton btn = sender as IconButton;
					if( btn != null )
					{
						// The button's Tag text names the record to delete.
						vm.DeleteLoginRecord( btn.Tag.ToString() );
					}
				}
			}
			catch( Exception )
			{
			}
		}

		private void txPassword_PasswordChanged( object sender, RoutedEventArgs e )
		{
			try
			{
				if( vm != null )
				{
					vm.sPassword = txPassword.Password;
				}
			}
			catch( Exception )
			{
			}
		}
		
		private void ComboBox_SelectionChanged( object sender, SelectionChangedEventArgs e )
		{
			try
			{
				if( vm != null )
				{
					vm.ResetLoginInfo();
					// Login info is reset before the selection is read, so a null selection leaves
					// it reset.
					LocalLoginRecord comb = (LocalLoginRecord)AccoutCbx.SelectedItem;
					if( comb != null )
					{
						string pass = vm.SelectUserAccout( comb.UserAccout );
						txPassword.Password = pass;
					}
				}
			}
			catch( Exception )
			{
			}
		}

		private void AccoutTextBox_PreviewMouseLeftButtonDown( object sender, MouseButtonEventArgs e )
		{
			try
			{
				AccoutCbx.IsDropDownOpen = false;
			}
			catch( Exception )
			{
			}
		}

		private void Item_PreviewMouseLeftButtonDown( object sender, MouseButtonEventArgs e )
		{
			try
			{
				//最近登录
				AddClick(10);
				// The click is forwarded even when vm is null or the item carries no record.
				if( vm != null )
				{
					FrameworkElement item = sender as FrameworkElement;
					if( item == null )
					{
						return;
					}
					LocalLoginRecord record = item.Tag as LocalLoginRecord;
					if( record == null )
					{
						return;
					}
					string pass = vm.SelectUserAccout( record.UserAccout );
					txPassword.Password = pass;
				}
			}
			catch( Exception )
			{
			}
		}

		private void ClearBtn_Click( object sender, RoutedEventArgs e )
		{
			try
			{
				if( vm != null )
				{
					// Walks the combo box's visual tree two levels deep: its first child, then a
					// Grid named TotalGrid, then a TextBox named UserTB; if the template renames
					// or nests these differently, nothing is cleared.
					DependencyObject cmbobj = VisualTreeHelper.GetChild(AccoutCbx,0);
					if( cmbobj == null )
					{
						return;
					}

					DependencyObject grid = null ,tb = null ;
					for( int i = 0 ; i <= VisualTreeHelper.GetChildrenCount( cmbobj ) - 1 ; i++ )
					{
						grid = VisualTreeHelper.GetChild( cmbobj, i );
						if( grid != null && grid is Grid && ( (Grid)grid ).Name == "TotalGrid" )
						{
							for( int j = 0 ; j <= VisualTreeHelper.GetChildrenCount( grid ) - 1 ; j++ )
							{
								tb = VisualTreeHelper.GetChild( grid, j );
								if( tb != null && tb is TextBox && ( (TextBox)tb ).Name == "UserTB" )
								{
									( (TextBox)tb ).Text = ""; ;
									vm.ResetLoginInfo();
									txPassword.Password = "";
									( (TextBox)tb ).Focus();

									return;
								}
							}
						}
					}	
				}
			}
			catch( Exception  )
			{
			}
		}
		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				if( vm != null )
				{
					// Subscribing on Loaded and removing on Unloaded keeps the singleton's view
					// model from holding this control through its handler after it is unloaded.
					vm.ClearUIPassword += new Action(Vm_ClearUIPassword);
				}
			}
			catch( Exception )
			{
			}
		}

		void Vm_ClearUIPassword()
		{
			try
			{
				// Runs the clear directly when already on the UI thread, otherwise queues it
				// through the dispatcher.
				DispatcherHelper.CheckBeginInvokeOnUI( () =>
	{
		try
		{
			txPassword.Password = "";
		}
		catch( Exception  )
		{
		}
	} );
	}
	catch( Exception)
	{
	}
		}

		private void UserControl_Unloaded(object sender, RoutedEventArgs e)
		{
			try
			{
				if( vm != null )
				{
					// A fresh delegate removes the earlier subscription because delegates compare
					// equal by target and method.
					vm.ClearUIPassword -= new Action(Vm_ClearUIPassword);
				}
			}
			catch
			{
			}
		}

		private void TxPassword_PreviewMouseDown( object sender, MouseButtonEventArgs e )
		{
			// Ids 7 to 10 are passed to the host grid unchanged.
			AddClick(8);
		}

		private void UserTB_PreviewMouseLeftButtonDown( object sender, MouseButtonEventArgs e )
		{
			AddClick(7);
		}

		private void DrapDownBtn_PreviewMouseLeftButtonDown( object sender, MouseButtonEventArgs e )
		{
			AddClick( 9 );
		}

	}
}
