/*
 * Bindable card data for one recommended game, holding either a PC game's appInfo or a mini game's
 * miniGameInfo. bIsMiniGame tells readers such as RecommendEmuAppItem which of the two to use.
 * Display fields go through the base Set helper. actUpdateBtnAppInfo is the hook a card control
 * fills in so that the owner can ask it to refresh its download button.
 */
using GameRecommend;
using BelvaTra.UI;
using System;
using System.Collections.Generic;

namespace Zenterix.ChatView.Module.GameHall.Model
{
	public class MixGameRankInfo : ViewModelBase
	{
		private bool _bShow = false;
		private string _sAppLogo = "";
		private string _sAppName = "";
		private string _sGameBrief = "";
		private List<string> _vGameTag = new List<string>();
		public GameDetailPc appInfo;
		public AD.MiniGameRankItem miniGameInfo;
		private bool _bIsMiniGame = false;
		private GameCardUIType _eUIType = GameCardUIType.Recommend;
		private GameCardSourceType _eSourceType;
		public MixGameDataType eType { get; set; }

		public Action actUpdateBtnAppInfo { get; set; } = null;
		public bool bShow
		{
			set => Set(nameof(bShow), ref _bShow, value);
			get => _bShow;
		}
		public string sAppLogo
		{
			set => Set(nameof(sAppLogo), ref _sAppLogo, value);
			get => _sAppLogo;
		}

		public string sAppName
		{
			set => Set(nameof(sAppName), ref _sAppName, value);
			get => _sAppName;
		}

		public string sGameBrief
		{
			set
			{
				// Line breaks are stripped before storing, so "a\r\nb" is kept as "ab".
				string s = value.Replace("\r", "");
				s = s.Replace("\n", "");
				Set(nameof(sGameBrief), ref _sGameBrief, s);
			}
			get => _sGameBrief;
		}

		public List<string> vGameTag
		{
			set => Set(nameof(vGameTag), ref _vGameTag, value);
			get => _vGameTag;
		}

		public bool bIsMiniGame
		{
			set => Set(nameof(bIsMiniGame), ref _bIsMiniGame, value);
			get => _bIsMiniGame;
		}

		public GameCardUIType eUIType
		{
			set => Set(nameof(eUIType), ref _eUIType, value);
			get => _eUIType;
		}

		public GameCardSourceType eSourceType
		{
			set => Set(nameof(eSourceType), ref _eSourceType, value);
			get => _eSourceType;
		}
		/// <summary>
		/// RecommendEmuAppItem passes this position as Index, and mpContext as MpContext, into the
		/// mini game message.
		/// </summary>
		public int iIndexPos = 0;
		public Dictionary<string, string> mpContext { get; set; } = null;
	}
}
