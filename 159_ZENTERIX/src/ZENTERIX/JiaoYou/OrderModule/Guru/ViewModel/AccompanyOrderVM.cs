/*
 * InfoProp holds the key–value pairs posted as event data. AccompanySkillLevel is a bindable
 * skill-level entry whose name, check state and all-check flag each raise change notification
 * through ViewModelBase.Set.
 */
using System.Windows;
using BelvaTra.Dispatcher;
using BelvaTra.MsgBox;
using BelvaTra.UILibrary.Helper;
using Zenterix.JiaoYou.OrderModule.Guru.View;
using Zenterix.MsgBus;
using Zenterix.MsgBus.Model.JiaoYou.PeiWan;
using ZENTERIX;

namespace Zenterix.JiaoYou.OrderModule.Guru.ViewModel
{
	public class InfoProp
	{
		public string sKey;
		public string sValue;
	}

	//技能分类
	public class AccompanySkillLevel : ViewModelBase
	{
		private string _levelName;
		private bool _levelCheck;
		private bool _allCheck;

		/// <summary>
		/// Both flags default to false, so a level built with only a name starts unchecked and is
		/// not the all-check entry.
		/// </summary>
		public AccompanySkillLevel(string ln, bool lc = false, bool isAllCheck = false)
		{
			LevelName = ln;
			LevelCheck = lc;
			AllCheck = isAllCheck;
		}

		public string LevelName
		{
			get { return _levelName; }
			set { Set(() => LevelName, ref _levelName, value); }
		}
		public bool LevelCheck
		{
			get { return _levelCheck; }
			set { Set(() => LevelCheck, ref _levelCheck, value); }
		}
		public bool AllCheck
		{
			get { return _allCheck; }
			set { Set(() => AllCheck, ref _allCheck, value); }
		}
	}
}
