/*
 * Runs a one-lane scrolling banner on a canvas, taking items one at a time from the
 * HorseRaceViewModel singleton and building them through HorseRaceItemFactory. Each item slides
 * from the right edge to a negative end position. A one-second DispatcherTimer calls Update, which
 * adds an item only once every item already on the canvas has fully entered, and stops the timer
 * when the view model returns nothing. Each item's finished callback removes it from both the
 * canvas and ItemsList, which keeps the two in step.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Media.Animation;
using Zenterix.RoomExtra.Module.GiftWorldBanner.HorseRaceLamp.Model;
using System.Windows.Threading;
using System;

namespace Zenterix.RoomExtra.Module.GiftWorldBanner.HorseRaceLamp
{
    /// <summary>
    /// HorseRaceLayout.xaml 的交互逻辑
    /// </summary>
    public partial class HorseRaceLayout : UserControl
    {
        /// <summary>
        /// Items currently on the canvas, in the order they were added; CanAddNewItem measures
        /// these.
        /// </summary>
        private List<UserControl> ItemsList = new List<UserControl>();

        private DispatcherTimer nextTimer;

        public HorseRaceLayout()
        {
            InitializeComponent();

            // Registers this instance on the shared view model, so a layout constructed later
            // replaces this one there.
            HorseRaceViewModel.Instance.raceLayout = this;
            this.nextTimer = new DispatcherTimer();
            this.nextTimer.Interval = TimeSpan.FromSeconds(1);
            this.nextTimer.Tick += this.NextTimer_Tick;
        }

        private void NextTimer_Tick(object sender, System.EventArgs e)
        {
            try
            {
                this.Update();
            }
            catch { }
        }

        /// <summary>
        /// Stops polling and drops every item from the list and the canvas at once, without waiting
        /// for their animations to end.
        /// </summary>
        public void CleanEffect()
        {
            try
            {
                if (this.nextTimer != null)
                {
                    if (this.nextTimer.IsEnabled)
                    {
                        this.nextTimer.Stop();
                    }
                }
                if (this.ItemsList != null)
                {
                    this.ItemsList.Clear();
                }
                if (this.canvas != null)
                {
                    if (this.canvas.Children != null)
                    {
                        this.canvas.Children.Clear();
                    }
                }
            }
            catch { }
        }

        public void Update()
        {
            try
            {
                // While the lane is busy nothing is taken from the view model, and a later tick
                // tries again.
                if (!this.CanAddNewItem())
                {
                    return;
                }

                object item = HorseRaceViewModel.Instance.GetOneHorseRaceData();
                if (item == null)
                {
                    // With no data, polling stops and resumes only after something calls Update
                    // again and it adds an item.
                    if (this.nextTimer.IsEnabled)
                    {
                        this.nextTimer.Stop();
                    }

                    return;
                }

                this.AddNewItem(item);
            }
            catch { }
        }

        /// <summary>
        /// Allows a new item only when every current item's right edge (left plus width) is left of
        /// the canvas's right edge; on a 1200-wide canvas, an item at left 800 with width 400
        /// reaches 1200 and blocks. A NaN position or width, meaning the item is not laid out yet,
        /// also blocks, and an exception counts as no.
        /// </summary>
        private bool CanAddNewItem()
        {
            try
            {
                if (this.ItemsList.Count == 0)
                {
                    return true;
                }

                foreach (UserControl uc in this.ItemsList)
                {
                    double x = Canvas.GetLeft(uc);
                    double ActualWidth = uc.ActualWidth;

                    if (double.IsNaN(x) || double.IsNaN(ActualWidth))
                    {
                        return false;
                    }

                    if (x + ActualWidth >= this.canvas.ActualWidth)
                    {
                        return false;
                    }
                }

                return true;
            }
            catch { }

            return false;
        }

        private void AddNewItem(object model)
        {
            try
            {
                if (model == null)
                {
                    return;
                }
                if (this.canvas == null)
                {
                    return;
                }

                HorseRaceItemBase item = HorseRaceItemFactory.CreateItem(model);
                if (item == null)
                {
                    return;
                }

                // End X for the item's left edge, beyond the canvas's left side: -520 by default,
                // -900 for a treasure result with more than one award user, -720 for other
                // treasure results, and minus ShowWidth for general text items.
                double OutLength = -520;
                Type modelType = model.GetType();
                if (modelType == typeof(TreasureResultModel))
                {
                    TreasureResultModel treasureModel = model as TreasureResultModel;
                    if (treasureModel != null && treasureModel.bMoreThanOneAwardUsers)
                    {
                        OutLength = -900;
                    }
                    else
                    {
                        OutLength = -720;
                    }
                }
                else if (modelType == typeof(GeneralTextHorseRaceModel))
                {
                    GeneralTextHorseRaceModel textModel = model as GeneralTextHorseRaceModel;
                    if (textModel != null)
                    {
                        OutLength = -textModel.ShowWidth;
                    }
                }
                // Duration grows with the travel distance at 150 width units per time unit; canvas
                // width 1200 and OutLength -520 give 1720 / 150 ≈ 11.47.
                double timeLength = (this.canvas.ActualWidth - OutLength) / 150;

                UserControl uc = item.InitItemLayout(this.canvas.ActualWidth, OutLength, timeLength, this.ItemAnimaFinished);
                if (uc != null)
                {
                    this.canvas.Children.Add(uc);
                    this.ItemsList.Add(uc);

                    item.BeginAnimation();

                    // Restarting resets the interval, so the next check comes a full second after
                    // this add.
                    if (nextTimer.IsEnabled)
                    {
                        nextTimer.Stop();
                    }
                    nextTimer.Start();
                }
            }
            catch { }
        }

        /// <summary>
        /// Passed to each item as its animation-finished callback; the Contains checks make a
        /// repeated call, or a call after CleanEffect, do nothing.
        /// </summary>
        private void ItemAnimaFinished(UserControl item)
        {
            try
            {
                if (this.canvas != null)
                {
                    if (this.canvas.Children != null)
                    {
                        if (this.canvas.Children.Contains(item))
                        {
                            this.canvas.Children.Remove(item);
                        }
                    }
                }
                if (this.ItemsList != null)
                {
                    if (this.ItemsList.Contains(item))
                    {
                        this.ItemsList.Remove(item);
                    }
                }
            }
            catch { }
        }
    }
}
