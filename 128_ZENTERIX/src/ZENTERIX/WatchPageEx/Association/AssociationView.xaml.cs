/*
 * Hosts the button that opens the guild-recommendation popup. The view and the popup both bind to
 * the shared view-model instance. The popup is created on the first click, anchored to the button,
 * and handed to the view model so that a card click can close it.
 */
using System;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchPageEx.Association
{
    /// <summary>
    /// AssociationView.xaml 的交互逻辑
    /// </summary>
    public partial class AssociationView
    {
        public AssociationView()
        {
            this.DataContext = AssociationViewModel.Instance;
            InitializeComponent();
        }

        AssociationPopup associationPopup;
        private void OnClickAssociation(object sender, RoutedEventArgs e)
        {
            try
            {
                if(associationPopup == null)
                {
                    associationPopup = new AssociationPopup();
                    associationPopup.Closed += this.AssociationPopup_Closed;
                    associationPopup.PlacementTarget = this.AssoBtn;
                    AssociationViewModel.Instance.AssociationPopup = associationPopup;
                }
                // Rebound on every click because the Closed handler sets the popup's DataContext
                // to null.
                associationPopup.DataContext = AssociationViewModel.Instance;
                associationPopup.IsOpen = true;
            }
            catch { }
        }

        private void AssociationPopup_Closed(object sender, EventArgs e)
        {
            try
            {
                if (associationPopup != null)
                {
                    associationPopup.DataContext = null;
                }
            }
            catch { }
        }
    }
}
