/*
 * Runs the ticker strip: it pulls one model at a time from HorseRaceViewModel, turns it into a
 * sliding control through HorseRaceItemFactory, and tracks the controls that are moving on its
 * canvas. A one-second DispatcherTimer repeatedly calls Update, which adds a new entry only when
 * every current entry is fully inside the right edge, so entries never overlap as they enter. Each
 * entry's completion callback removes it from both the canvas and ItemsList. When the view model
 * has no more data, the timer stops. CleanEffect stops the timer and empties the strip.
 */
using Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp;
using Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp.Factory;
using Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp.Interface;
using Zenterix.WatchFrame.GiftWorldBanner.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Threading;

namespace Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp
{
    /// <summary>
    /// HorseRaceLayout.xaml 的交互逻辑
    /// </summary>
    public partial class HorseRaceLayout : UserControl
    {
        /// <summary>
        /// Ticks once per second to poll for the next entry; it is restarted each time an entry is
        /// added and stopped when no data is left.
        /// </summary>
        private DispatcherTimer nextTimer;
        /// <summary>
        /// Controls currently sliding, kept in step with canvas.Children by AddNewItem and
        /// ItemAnimaFinished.
        /// </summary>
        private List<UserControl> ItemsList = new List<UserControl>();

        public HorseRaceLayout()
        {
            InitializeComponent();

            // Registers this instance with the view model by assigning it to raceLayout.
            HorseRaceViewModel.Instance().raceLayout = this;
            nextTimer = new DispatcherTimer();
            nextTimer.Interval = TimeSpan.FromSeconds(1);
            nextTimer.Tick += NextTimer_Tick;
        }

        public void Update()
        {
            try
            {
                // A new entry waits until the previous one has fully entered the view, so entries
                // do not overlap on screen.
                if (!CanAddNewItem())
                {
                    return;
                }
                object model = HorseRaceViewModel.Instance().GetOneHorseRaceData();
                if (model == null)
                {
                    // Running out of data stops the polling; a later call to Update is needed to
                    // resume.
                    if(nextTimer.IsEnabled)
                    {
                        nextTimer.Stop();
                    }
                    return;
                }

                AddNewItem(model);
            }
            catch (System.Exception err)
            { }
        }

        private bool CanAddNewItem()
        {
            try
            {
                // An empty strip can always take an entry.
                if(ItemsList.Count == 0)
                {
                    return true;
                }

                foreach (UserControl item in ItemsList)
                {
                    double left = Canvas.GetLeft(item);
                    double width = item.ActualWidth;
                    // The right edge is the animated left position plus the rendered width. For
                    // example, with a canvas 800 wide, an item at left 500 with width 350 reaches
                    // 850, which blocks a new entry until the item has moved further left.
                    if (left + width >= canvas.ActualWidth)
                    {
                        return false;
                    }
                }
                return true;

            }
            catch (System.Exception err)
            { }

            return false;
        }

        private void AddNewItem(object model)
        {
            try
            {
                if (model == null || canvas == null)
                {
                    return;
                }

                HorseRaceItemInter layoutItem = HorseRaceItemFactory.CreateItem(model);
                if (layoutItem == null)
                {
                    return;
                }

                // Default end position for model types other than the two handled below: the item
                // stops 520 units left of the canvas origin.
                double toX = -520;

                Type model_type = model.GetType();

                if (model_type == typeof(TreasureResultModel))
                {
                    TreasureResultModel treasureModel = model as TreasureResultModel;
                    if (treasureModel != null && treasureModel.bMoreThanOneAwardUsers)
                    {
                        // Treasure results with more than one award user travel further, to -900;
                        // the others stop at -720.
                        toX = -900;
                    }
                    else
                    {
                        toX = -720;
                    }
                }
                else if (model_type == typeof(GeneralTextHorseRaceModel))
                {
                    GeneralTextHorseRaceModel genModel = model as GeneralTextHorseRaceModel;
                    if (genModel != null)
                    {
                        // General text ends at minus its declared ShowWidth, which moves an item
                        // of that width just past the left edge.
                        toX = -genModel.ShowWidth; 
                    }
                }

                // This keeps every entry at 150 units per second whatever its travel distance. For
                // example, a canvas 800 wide with toX -520 gives (800 + 520) / 150 = 8.8 seconds.
                double duration = (canvas.ActualWidth - toX) / 150.00;

                // Each entry starts at the canvas's right edge. A null result means the item
                // rejected its model or failed to build, so nothing is added.
                UserControl itemController = layoutItem.InitItemLayout(canvas.ActualWidth, toX, duration, ItemAnimaFinished);
                if (itemController != null)
                {
                    canvas.Children.Add(itemController);
                    ItemsList.Add(itemController);

                    layoutItem.BeginAnimation();
                    // Restarting the timer delays the next check by one full second after each
                    // entry is added.
                    if (nextTimer.IsEnabled)
                    {
                        nextTimer.Stop();
                    }
                    nextTimer.Start();
                }
            }
            catch (System.Exception err)
            { }
        }
        
        /// <summary>
        /// Completion callback passed to each item. It removes the finished control from both
        /// collections so that it no longer blocks CanAddNewItem.
        /// </summary>
        private void ItemAnimaFinished(UserControl item)
        {
            try
            {
                if (canvas != null && canvas.Children != null && canvas.Children.Contains(item))
                {
                    canvas.Children.Remove(item);
                }
                if (ItemsList != null && ItemsList.Contains(item))
                {
                    ItemsList.Remove(item);
                }
            }
            catch (System.Exception err)
            { }
        }

        private void NextTimer_Tick(object sender, EventArgs e)
        {
            // The timer's only job is to retry Update; Update itself decides whether to add an
            // entry or stop the timer.
            try
            {
                Update();
            }
            catch (System.Exception err)
            { }
        }

        /// <summary>
        /// Stops polling and discards every entry, clearing the tracking list and the canvas.
        /// </summary>
        public void CleanEffect()
        {
            try
            {
                if (nextTimer != null && nextTimer.IsEnabled)
                {
                    nextTimer.Stop();
                }
                if (ItemsList != null)
                {
                    ItemsList.Clear();
                }
                if (canvas != null && canvas.Children != null)
                {
                    canvas.Children.Clear();
                }
            }
            catch (System.Exception err)
            { }

        }
    }
}
