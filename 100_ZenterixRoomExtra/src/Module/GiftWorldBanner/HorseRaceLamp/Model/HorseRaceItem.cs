/*
 * Item kinds for opening, renewing or entering as noble or guard, numbered 0 to 5, plus the
 * scrolling item contract.
 */
using System;
using ZENTERIX;
using System.Resources;
using System.Reflection;
using System.Windows.Controls;
using System.Windows;

namespace Zenterix.RoomExtra.Module.GiftWorldBanner.HorseRaceLamp.Model
{
    public enum ModelType
    {
        MODELTYPE_OPENNOBLE,
        MODELTYPE_RENEWNOBLE,
        MODELTYPE_OPENGUARD,
        MODELTYPE_RENEWGUARD,
        MODELTYPE_NOBLEENTER,
        MODELTYPE_GUARDENTER
    }

    public interface HorseRaceItemBase
    {
        /// <summary>
        /// Builds the item control from from, to and duration values; the callback takes a
        /// UserControl.
        /// </summary>
        public abstract UserControl InitItemLayout(double from, double to, double duration, Action<UserControl> callBack);
        public abstract bool BeginAnimation();
    }
}
