/*
 * Runs a searchable game picker. Typing in the search box filters vGameInfosBak into
 * vGurGameInfos, and focusing the box opens the drop-down. Clicking an item's text restores the
 * full list and selects that game. The resulting selection change stores the game's id and name in
 * AssociationViewModel.VM and requests the potential presenter list. vGameInfosBak is only read
 * here, so it serves as the unfiltered source.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Zenterix.Association.Func;
using Zenterix.Association.Model;
using Zenterix.Association.ViewModel;


namespace Zenterix.Association.Layout
{
    /// <summary>
    /// GameCombox.xaml 的交互逻辑
    /// </summary>
    public partial class GameCombox : UserControl
    {
        public GameCombox()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }

        /// <summary>
        /// Out-of-range indices, including -1, are ignored rather than clearing the selection. With
        /// 3 items, index 3 does nothing and index 2 selects the last item.
        /// </summary>
        public void SetSelectIndex(int index)
        {
            try
            {
                if (this.GameCbx == null || index < 0 || index >= GameCbx.Items.Count)
                {
                    return;
                }
                GameCbx.SelectedIndex = index;
            }
            catch (Exception ex)
            { }
        }

        private void GameCbx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Marking the routed event handled keeps this selection change from bubbling to
                // selectors in ancestor elements.
                e.Handled = true;
                ComboBox comboBox = sender as ComboBox;
                if (comboBox == null)
                {
                    return;
                }
                //当前选择游戏
                InvitationGameModel gameModel = comboBox.SelectedItem as InvitationGameModel;
                if (gameModel == null)
                {
                    return;
                }

                // Both the current game id and name are updated before the presenter list is
                // requested. A null or non-game selection changes nothing.
                AssociationViewModel.VM.CurGameId = gameModel.GameId;
                AssociationViewModel.VM.CurGameName = gameModel.DisplayName;
                AssociationViewModel.VM.ReqPotentialPresenterList();
            }
            catch (Exception ex)
            { }
        }
      

        private void SearchTB_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Handling the right-button release keeps the search box's default context menu
                // from opening.
                e.Handled = true;
            }
            catch (Exception ex)
            { }
        }

        private void SearchTB_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Tab is ignored so that moving focus into the box does not re-run the filter.
                if (e.Key == Key.Tab)
                {
                    return;
                }
                TextBox textBox = sender as TextBox;
                if (textBox == null)
                {
                    return;
                }
                var gameInfosBak = AssociationViewModel.VM.vGameInfosBak;
                if (gameInfosBak == null)
                {
                    return;
                }
                // An empty or all-space query restores the full list. Otherwise each game is kept
                // if its DisplayName contains the query, ignoring case, so "ra" matches "Racing"
                // and "Terra". Each keystroke builds a new collection.
                string text = textBox.Text.Trim();
                if (string.IsNullOrEmpty(text))
                {
                    AssociationViewModel.VM.vGurGameInfos = gameInfosBak;
                    return;
                }
                var searchList = new ObservableCollection<InvitationGameModel>();
                foreach (var item in gameInfosBak)
                {
                    if (item.DisplayName.ToLower().Contains(text.ToLower()))
                    {
                        searchList.Add(item);
                    }
                }
                AssociationViewModel.VM.vGurGameInfos = searchList;
            }
            catch (Exception ex)
            {}
        }

        private void ItemTB_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                TextBlock textBlock = sender as TextBlock;
                if (textBlock == null)
                {
                    return;
                }
                object gameObj = textBlock.Tag;
                InvitationGameModel gameModel = gameObj as InvitationGameModel;
                if (gameModel == null)
                {
                    return;
                }
                // The name comes from the clicked text. The full list is put back before
                // SelectedItem is set, and setting it raises GameCbx_SelectionChanged when the
                // game differs from the current selection.
                AssociationViewModel.VM.CurGameName = textBlock.Text;
                AssociationViewModel.VM.vGurGameInfos = AssociationViewModel.VM.vGameInfosBak;
                GameCbx.SelectedItem = gameModel;
                GameCbx.IsDropDownOpen = false;
            }
            catch (Exception ex)
            { }
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opening the drop-down on focus keeps the results visible while typing.
                if (!GameCbx.IsDropDownOpen)
                {
                    GameCbx.IsDropDownOpen = true;
                }
            }
            catch (Exception ex)
            { }
        }
    }
}
