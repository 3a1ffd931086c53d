/*
 * Picks the banner item control that matches a model's runtime type and returns it with the model
 * set as its DataContext. Each layout's bindings and animation setup then read from that model.
 * Types are compared for exact equality, so a subclass of a listed model matches none of the
 * branches. Unknown types, a null model, or an exception while building the control all give null,
 * so callers receive either a ready HorseRaceItemInter or null.
 */
#region

using System;
using Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp.Interface;
using Zenterix.WatchFrame.GiftWorldBanner.Model;

#endregion

namespace Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp.Factory
{
    /// <summary>
    /// 赛马场Item生成工厂
    /// </summary>
    class HorseRaceItemFactory
    {
        /// <summary>
        /// 生成特定的Item布局
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static HorseRaceItemInter CreateItem(object model)
        {
            try
            {
                // Uses exact type equality rather than an is-check, so only the listed class
                // itself matches.
                if (model.GetType() == typeof(NobleModel))
                {
                    //开通&续费贵族布局
                    return new OpenOrRenewNobleLayout()
                               {
                                   DataContext = model,
                               };
                }

                if (model.GetType() == typeof(GuardModel))
                {
                    //开通&续费守护布局
                    return new OpenOrRenewGuardLayout()
                               {
                                   DataContext = model,
                               };
                }

                if (model.GetType() == typeof(NobleEnterModel))
                {
                    //贵族入场布局
                    return new NobleEnterLayout()
                    {
                        DataContext = model,
                    };
                }

                if (model.GetType() == typeof(GuardEnterModel))
                {
                    //守护入场布局
                    return new GuardEnterLayout()
                    {
                        DataContext = model,
                    };
                }

                if (model.GetType() == typeof(TreasureResultModel))
                {
                    //宝藏结果层
                    return new TreasureResultLayout()
                    {
                        DataContext = model,
                    };
                }

                // This layout also takes the model through its constructor and keeps its own
                // reference to it for the click check and the PlayVideo message.
                if (model.GetType() == typeof(TreasurePropertyModel))
                {
                    //宝藏属性层
                    return new TreasurePropertyLayout(model as TreasurePropertyModel)
                    {
                        DataContext = model,
                    };
                }

                if (model.GetType() == typeof(GeneralTextHorseRaceModel))
                {
                    // After the exact type check the cast succeeds. ShowWidth from the model sets
                    // the created item's width, so text items can differ in length.
                    GeneralTextHorseRaceModel obj = model as GeneralTextHorseRaceModel;
                    if (obj != null)
                    {
                        return new GeneralTextLayout()
                        {
                            DataContext = model,
                            Width = obj.ShowWidth,
                        };
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // Reached for unlisted model types, for a null model (GetType throws), or when a
            // layout constructor throws.
            return null;
        }
    }
}
