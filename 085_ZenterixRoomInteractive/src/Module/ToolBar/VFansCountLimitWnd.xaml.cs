/*
 * A notice window about the VFans count limit. Initialize stores one count before the window is
 * shown, and Window_Loaded writes that same value into both the curCount and maxCount text
 * elements, so the two always read alike. Closing and dragging are the window's only other
 * interactions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.MsgBox.Option;
using BelvaTra.UILibrary;
using Zenterix.RoomInteractive.Model;
using Zenterix.RoomInteractive.Ui;

namespace Zenterix.RoomInteractive.Module.ToolBar
{
    public partial class VFansCountLimitWnd : Window
    {
        public VFansCountLimitWnd()
        {
            InitializeComponent();
        }

        private int FansMaxCount { get; set; }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception)
            {
            }
        }

        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);

                if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Must be called before the window loads, because the value is read only in Window_Loaded.
        /// </summary>
        public void Initialize(int _Count)
        {
            try
            {
                FansMaxCount = _Count;
            }
            catch (Exception)
            {
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.curCount.Text = FansMaxCount.ToString();
                this.maxCount.Text = FansMaxCount.ToString();
            }
            catch (Exception)
            {

            }
        }   
    }
} 
