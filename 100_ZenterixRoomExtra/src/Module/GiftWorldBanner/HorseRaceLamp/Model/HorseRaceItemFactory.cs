/*
 * Maps a queued banner model to the layout control that renders it, by its exact runtime type.
 * Each of the seven known model types gets its own layout with the model as DataContext.
 * GeneralTextHorseRaceModel also sets the control's Width from ShowWidth, and
 * TreasurePropertyModel is also passed to its layout's constructor.
 */
using BelvaTra.UILibrary.Wnd.Utils;
using Zenterix.RoomExtra.Module.GiftWorldBanner.HorseRaceLamp.Layout;
using System;
using System.Windows;

namespace Zenterix.RoomExtra.Module.GiftWorldBanner.HorseRaceLamp.Model
{
    public class HorseRaceItemFactory
    {
        /// <summary>
        /// 按模型类型构造一个子类条目
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static HorseRaceItemBase CreateItem(Object model)
        {
            // Matching uses GetType equality, so a subclass of a listed model falls through.
            // Unknown types, and a null model (which throws inside the try), all yield null, so
            // callers must handle a null item.
            try
            {
                if (model.GetType() == typeof(NobleModel))
                {
                    return new OpenOrRenewNobleLayout() { DataContext = model };
                }
                if (model.GetType() == typeof(GuardModel))
                {
                    return new OpenOrRenewGuardLayout() { DataContext = model };
                }
                if (model.GetType() == typeof(NobleEnterModel))
                {
                    return new NobleEnterLayout() { DataContext = model };
                }
                if (model.GetType() == typeof(GuardEnterModel))
                {
                    return new GuardEnterLayout() { DataContext = model };
                }
                if (model.GetType() == typeof(TreasurePropertyModel))
                {
                    return new TreasurePropertyLayout((model as TreasurePropertyModel)) { DataContext = model };
                }
                if (model.GetType() == typeof(TreasureResultModel))
                {
                    return new TreasureResultLayout() { DataContext = model };
                }
                if (model.GetType() == typeof(GeneralTextHorseRaceModel))
                {
                    GeneralTextHorseRaceModel generateTypeModel = model as GeneralTextHorseRaceModel;
                    if (generateTypeModel != null)
                    {
                        return new GeneralTextLayout() { DataContext = model, Width = generateTypeModel.ShowWidth };
                    }
                }
            }
            catch { }
            return null;
        }
    }
}
