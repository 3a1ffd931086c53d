/*
 * Builds the scrolling banner item for a model by matching its exact runtime type to one layout
 * control. It sets the model as DataContext and returns the control as a HorseRaceItemInter.
 * Because the match uses exact type equality, subclasses of the listed models are not matched.
 * Unmatched types, a null model (GetType throws and the exception is caught) and any other
 * exception all give null.
 */
using System;
using Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp.Interface;
using Zenterix.WatchFrame.GiftWorldBanner.Model;
namespace Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp.Factory {
	class HorseRaceItemFactory {
		public static HorseRaceItemInter CreateItem(object model) {
			try {
                if (model.GetType() == typeof(NobleModel))
                {
					OpenOrRenewNobleLayout oItem = new OpenOrRenewNobleLayout();
					oItem.DataContext = model;
					return oItem;
				}else if(model.GetType() == typeof(GuardModel)) {
					OpenOrRenewGuardLayout oItem = new OpenOrRenewGuardLayout();
					oItem.DataContext = model;
					return oItem;
				} else if(model.GetType() == typeof(NobleEnterModel)) {
					NobleEnterLayout oItem = new NobleEnterLayout();
					oItem.DataContext = model;
					return oItem;
				} else if(model.GetType() == typeof(GuardEnterModel)) {
					GuardEnterLayout oItem = new GuardEnterLayout();
					oItem.DataContext = model;
					return oItem;
				}else if(model.GetType() == typeof(TreasureResultModel)) {
					TreasureResultLayout oItem = new TreasureResultLayout();
					oItem.DataContext = model;
					return oItem;
				} else if(model.GetType() == typeof(TreasurePropertyModel)) {
					// This layout also receives the model through its constructor and keeps its
					// own typed reference, which it uses instead of DataContext.
					TreasurePropertyLayout oItem = new TreasurePropertyLayout(model as TreasurePropertyModel);
					oItem.DataContext = model;
					return oItem;
				} else if(model.GetType() == typeof(GeneralTextHorseRaceModel)) {
					GeneralTextHorseRaceModel tmpModel = model as GeneralTextHorseRaceModel;
					if (tmpModel == null)
					{
						return null;
					}
					GeneralTextLayout oItem = new GeneralTextLayout();
					oItem.DataContext = model;
					// The general text item's width comes from the model's ShowWidth, not from
					// layout measurement.
					oItem.Width = tmpModel.ShowWidth;
					return oItem;
				}
			} catch(Exception) {
			}
			return null;
		}
	}
}
