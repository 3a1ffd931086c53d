/*
 * Backs a search control with three word lists: a history of recent searches, loaded from and
 * saved to LocalSearchRecord; associate words fetched for typed text; and hot keywords fetched on
 * a schedule. The constructor schedules a task that starts the timers. One fires after 3 seconds
 * to load history on a new thread, one re-requests hot words every 20 minutes, and one rotates the
 * placeholder hot word every 30 seconds. Network replies arrive through OnCallRsp callbacks, which
 * build fresh collections and assign them on the UI thread. On app exit the history is written
 * back.
 */
namespace Zenterix.SearchPage.ViewModel
{
    using DaldeVio.Module.Search.Model;
    using DaldeVio.Module.Search.UI;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Timers;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using BelvaTra;
    using BelvaTra.Net;
    using BelvaTra.Report;
    using BelvaTra.UI;
    using Wup;
    using ReportHelper = BelvaTra.Report.WelriTo;

    public class SearchCtrlVM : ViewModelBase
	{
		#region Field
		/// <summary>
		/// Shared instance handed out by Instance(); the public constructor does not set it.
		/// </summary>
		public static SearchCtrlVM _instance = null;
		private static object LockInstance = new Object();
		private System.Timers.Timer ReadSettingTimer;
		public System.Timers.Timer RefreshHotKey;
		private System.Timers.Timer ReqHotKey;
		/// <summary>
		/// Position of the next hot word to show. ShowHotKeyInSearchCtrl wraps it with a modulo so
		/// it stays in range after the list shrinks: index 7 with 5 words shows the word at index
		/// 2.
		/// </summary>
		private int HotKeyShowingIndex = 0;

		private ObservableCollection<string> _searchRecord = new ObservableCollection<string>();
		public ObservableCollection<string> SearchRecord
		{
			get => _searchRecord;
			set => Set(nameof(SearchRecord), ref _searchRecord, value);
		}
		public Action<string> SetSearchBoxContentAct { get; set; }

		private List<ColorTextModel> _associateWordWithColor = new List<ColorTextModel>();
		public List<ColorTextModel> AssociateWordWithColor  //联想数组指向属性
		{
			get => _associateWordWithColor;
			set => Set(nameof(AssociateWordWithColor), ref _associateWordWithColor, value);
		}

		private ObservableCollection<HotKeyWithIndex> _hotKeyWord = new ObservableCollection<HotKeyWithIndex>();
		public ObservableCollection<HotKeyWithIndex> HotKeyWord //热搜词数组指向属性
		{
			get => _hotKeyWord;
			set => Set(nameof(HotKeyWord), ref _hotKeyWord, value);
		}

		private string _HotKeyShowInSearchCtrl = "";
		public string HotKeyShowInSearchCtrl
		{
			get => _HotKeyShowInSearchCtrl;
			set => Set(nameof(HotKeyShowInSearchCtrl), ref _HotKeyShowInSearchCtrl, value);
		}
		#endregion Field
		#region ctor
		public static SearchCtrlVM Instance() //单例
		{
			if (_instance == null)
			{
				lock (LockInstance) //初始化前锁定
				{
					if (_instance == null) //二次判断null，保证线程安全
					{
						_instance = new SearchCtrlVM();
					}
				}
			}
			return _instance;
		}

		public SearchCtrlVM()
		{
			try
			{
				// Timer setup and the first hot-word request run as a task on TaskService.Current,
				// and any exception inside it is swallowed.
				_ = Task.Factory.StartNew(() =>
				{
					try
					{
						ReadSettingTimer = new System.Timers.Timer();
						ReadSettingTimer.Interval = 3000;
						ReadSettingTimer.Elapsed += ReadSettingTimer_Elapsed;
						ReadSettingTimer.Start();
						//请求热词app心跳计时器
						ReqHotKey = new System.Timers.Timer();
						ReqHotKey.Interval = 1200000;
						ReqHotKey.Elapsed += ReqHotKey_Elapsed;
						ReqHotKey.Start();

						// Created but not started here; GetHotKeyWordAction starts it once the
						// first hot list arrives.
						RefreshHotKey = new System.Timers.Timer();
						RefreshHotKey.Interval = 30000;
						RefreshHotKey.Elapsed += RefreshHotKey_Elapsed;
						GetAssociateAndHotKeyWord("");
					}
					catch
					{ }
				}, CancellationToken.None, TaskCreationOptions.None, BelvaTra.Scheduler.TaskService.Current);
				// Hooks app exit so the history is saved through SaveSearchRecord.
				FXService.Instance.ActAppExit += DoOnAppExited;
			}
			catch
			{

			}
		}
		private void ReqHotKey_Elapsed(object sender, ElapsedEventArgs e)
		{
			GetAssociateAndHotKeyWord("");
		}
		private void RefreshHotKey_Elapsed(object sender, ElapsedEventArgs e)
		{
			ShowHotKeyInSearchCtrl();
		}
		/// <summary>
		/// An empty hot list clears the placeholder and stops the rotation timer. Otherwise the
		/// word at the wrapped index is shown and the index moves on by one.
		/// </summary>
		private void ShowHotKeyInSearchCtrl()
		{
			try
			{
				if (HotKeyWord.Count < 1)
				{
					HotKeyShowInSearchCtrl = "";
					RefreshHotKey.Stop();
					return;
				}
				HotKeyShowingIndex = HotKeyShowingIndex % HotKeyWord.Count;
				HotKeyShowInSearchCtrl = HotKeyWord[HotKeyShowingIndex].HotKey;
				HotKeyShowingIndex++;
			}
			catch { }
		}
		private void ReadSettingTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			try
			{
				// Stopping first makes the 3-second timer load the history only once.
				ReadSettingTimer.Stop();
				// The history is read on a separate thread, so the SearchRecord assignment happens
				// off the timer thread.
				Thread thread = new Thread(delegate () {
					initRecord();
				});
				thread.Start();
			}
			catch
			{ }
		}

		#endregion ctor
		#region private Methods
		/*
        程序退出方法
         */
		private void DoOnAppExited()
		{
			try
			{
				SaveSearchRecord();
			}
			catch
			{

			}
		}

		//加载搜索记录
		public void initRecord()
		{
			try
			{
				ReadSearchRecord();
			}
			catch
			{

			}
		}
		//插入一条历史搜索记录
		public void insertRecord(string keyword)
		{
			try
			{
				// A null keyword throws here and is swallowed by the catch.
				if (keyword.Length <= 0)
					return;
				// A keyword already present moves to the front. Otherwise, if 10 or more entries
				// exist, the last one is dropped first. For example, 10 entries plus a new word
				// gives 10, with the new word at index 0.
				if (SearchRecord.Contains(keyword))
				{
					SearchRecord.Remove(keyword);
				}
				else if (SearchRecord.Count > 9)
				{
					SearchRecord.RemoveAt(SearchRecord.Count - 1);
				}
				SearchRecord.Insert(0, keyword);
			}
			catch
			{ }
		}
		//删除一条历史搜索记录[目前未用到],保留api方便扩展
		public void DeleteRecord(string keyword)
		{
			try
			{
				if (keyword.Length <= 0)
					return;

				//先查找历史记录是否存在该记录，如果存在则删除
				if (!SearchRecord.Contains(keyword))
				{
					return;
				}
				else
				{
					SearchRecord.Remove(keyword);
				}
			}
			catch
			{ }
		}
		//删除所有历史搜索记录
		public void DeleteAllRecord()
		{
			try
			{
				// Replaces the collection rather than clearing it, so the setter raises the change
				// for SearchRecord.
				SearchRecord = new ObservableCollection<string>();
			}
			catch
			{ }
		}
		/*
		 同时请求热门搜索词和联想搜索词 
		 */
		public void GetAssociateAndHotKeyWord(string _keyWord)
		{
			try
			{
				// A null keyword sends nothing, an empty one asks for hot words, and any other
				// text asks for associate words.
				if (_keyWord == null)
					return;
				TafReq newTafReq = new TafReq();
				//有搜索词请求联想搜索门搜词
				if (_keyWord != "")
				{
					ZENTERIX.GetAssociateKeyWordReq tGetAssociateKeyWordReq = new ZENTERIX.GetAssociateKeyWordReq();
					tGetAssociateKeyWordReq.sKeyWord = _keyWord;
					newTafReq.reqPack = WupHelper.MakeupPacket(tGetAssociateKeyWordReq, "liveui", "getAssociateKeyWord");
					// The keyword rides along as reqContext so the reply handler can highlight it.
					newTafReq.reqContext = _keyWord;
					newTafReq.OnCallRsp += GetAssociateKeyWordAction;
				}
				//无搜索词则请求默认的热门搜索词
				else if (_keyWord == "")
				{
					newTafReq.reqPack = new UniPacket();
					newTafReq.reqPack.ServantName = "liveui";
					newTafReq.reqPack.FuncName = "getFinalHotKeywords";
					newTafReq.OnCallRsp += GetHotKeyWordAction;
				}
				NetService.Instance.Req(newTafReq);
				LogHelper.LogInfo("GetAssociateAndHotKeyWordReq Is Sended");
			}
			catch (Exception e)
			{
				LogHelper.LogError(e.Message.ToString());
			}
		}
		//填装联想搜索词
		private void GetAssociateKeyWordAction(TafRsp obj)
		{
			List<ColorTextModel> associateKeyItem;
			try
			{
				// A reply with no packet, or one that will not decode, leaves the current
				// associate list as it is.
				if (obj == null || obj.rspPack == null)
					return;

				ZENTERIX.GetAssociateKeyWordRsp resp = WupHelper.PacketToResp<ZENTERIX.GetAssociateKeyWordRsp>(obj.rspPack);
				if (resp == null || resp.vAssociateWordWithType == null)
					return;
				string inputKeyWord = obj.reqContext.ToString();
				associateKeyItem = new List<ColorTextModel>();
				// At most 10 associate words are kept.
				for (int i = 0; i < resp.vAssociateWordWithType.Count && i < 10; i++)//联想长度限制
				{
					ColorTextModel item = new ColorTextModel();
					item.text = resp.vAssociateWordWithType[i].sAssociateWord;
					// When there is no keyword, or the word does not contain it, the word becomes
					// a single run in the skin's plain color.
					if (string.IsNullOrEmpty(inputKeyWord) || resp.vAssociateWordWithType[i].sAssociateWord.IndexOf(inputKeyWord) == -1)
					{
						if (SkinHelper.bDarkSkin)
						{
							item.textInfoCollection = new TextInfoCollection() {
								new TextInfo("#8CFFFFFF",resp.vAssociateWordWithType[i].sAssociateWord,"",false)
							};
						}
						else
						{
							item.textInfoCollection = new TextInfoCollection() {
								new TextInfo("#222222",resp.vAssociateWordWithType[i].sAssociateWord,"",false)
							};
						}
					}
					else
					{
						item.textInfoCollection = new TextInfoCollection();
						// Splits around the first occurrence of the keyword. For keyword "ab" in
						// "xaby", this gives "x" plain, "ab" orange and "y" plain; empty parts are
						// skipped.
						int count = resp.vAssociateWordWithType[i].sAssociateWord.IndexOf(inputKeyWord);
						string black1 = resp.vAssociateWordWithType[i].sAssociateWord.Substring(0, count);
						string yellow = inputKeyWord;
						string black2 = resp.vAssociateWordWithType[i].sAssociateWord.Substring(count + inputKeyWord.Length);
						if (!string.IsNullOrEmpty(black1))
						{
							if (SkinHelper.bDarkSkin)
							{
								item.textInfoCollection.Add(new TextInfo("#8CFFFFFF", black1, "", false));
							}
							else
							{
								item.textInfoCollection.Add(new TextInfo("#222222", black1, "", false));
							}
						}
						if (!string.IsNullOrEmpty(yellow))
						{
							item.textInfoCollection.Add(new TextInfo("#ff8800", yellow, "", false));
						}
						if (!string.IsNullOrEmpty(black2))
						{
							if (SkinHelper.bDarkSkin)
							{
								item.textInfoCollection.Add(new TextInfo("#8CFFFFFF", black2, "", false));
							}
							else
							{
								item.textInfoCollection.Add(new TextInfo("#222222", black2, "", false));
							}
						}
					}
					item.iWordType = resp.vAssociateWordWithType[i].iWordType;
					item.lId = resp.vAssociateWordWithType[i].lId;
					item.lPid = resp.vAssociateWordWithType[i].lPid;
					associateKeyItem.Add(item);
				}
				// Only the texts are compared, so the list is reassigned only when the count or
				// some text differs.
				bool isTextChangedInL = false;
				if (AssociateWordWithColor == null || associateKeyItem.Count != AssociateWordWithColor.Count)
				{
					isTextChangedInL = true;
				}
				else
				{
					for (int i = 0, ie = associateKeyItem.Count; i < ie; ++i)
					{
						if (associateKeyItem[i].text != AssociateWordWithColor[i].text)
						{
							isTextChangedInL = true;
							break;
						}
					}
				}
				if (isTextChangedInL)
				{
					// The assignment is posted to the UI thread because this handler runs on the
					// network callback.
					Helper.InvokeOnUIAsync(() =>
					{
						AssociateWordWithColor = associateKeyItem;
					});
				}
				LogHelper.LogInfo("GetAssociateKeyWordAction Is Successed");
			}
			catch (Exception)
			{
			}
		}
		//填装热搜索词
		private void GetHotKeyWordAction(TafRsp obj)
		{
			ObservableCollection<HotKeyWithIndex> hotKeyItem;
			try
			{
				if (obj == null || obj.rspPack == null)
					return;

				var resp = WupHelper.PacketToResp<ZENTERIX.SMGetFinalHotKeywordsRsp>(obj.rspPack);
				if (resp == null || resp.vHotKeys == null || resp.vHotKeys.Count < 0)
					return;
				hotKeyItem = new ObservableCollection<HotKeyWithIndex>();
				// At most 10 hot words are kept, and Index is numbered from 1.
				for (int i = 0; i < resp.vHotKeys.Count && i < 10; i++)//热搜词长度限制
				{
					HotKeyWithIndex item = new HotKeyWithIndex();
					item.Index = i + 1;
					item.HotKey = resp.vHotKeys[i];
					// Reads vHotKeyWithType at the same position as vHotKeys. If it has fewer
					// entries, the exception ends the handler through the catch.
					item.iWordType = resp.vHotKeyWithType[i].iWordType;
					item.lId = resp.vHotKeyWithType[i].lId;
					item.lPid = resp.vHotKeyWithType[i].lPid;
					hotKeyItem.Add(item);
				}
				Helper.InvokeOnUIAsync(() => {
					try
					{
						HotKeyWord = hotKeyItem;
						// Rotation starts only while no word is shown. Later refreshes just swap
						// the list, and the running timer keeps cycling through it by the wrapped
						// index.
						if (HotKeyShowInSearchCtrl == "")
						{
							ShowHotKeyInSearchCtrl();
							RefreshHotKey.Start();
						}
					}
					catch
					{ }
				});
				LogHelper.LogInfo("GetHotKeyWordAction Successed");
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Reports a click with the keyword's 1-based position in the history or hot list. An
		/// unknown source, or a keyword not found, reports position 1. A hot word at index 2
		/// reports ".../HotSearch/No3".
		/// </summary>
		public void ReportClickEvent(string _ground, string _keyword)
		{
			try
			{
				int _pos = -1;
				if (_ground == "History")
				{
					if (this.SearchRecord.Count > 0)
					{
						for (int i = 0; i < SearchRecord.Count; i++)
						{
							if (_keyword == this.SearchRecord[i])
							{
								_pos = i + 1;
								break;
							}
						}
					}

				}
				else if (_ground == "HotSearch")
				{
					if (HotKeyWord != null && HotKeyWord.Count > 0)
					{
						for (int i = 0; i < HotKeyWord.Count; i++)
						{
							if (_keyword == HotKeyWord[i].HotKey)
							{
								_pos = i + 1;
								break;
							}
						}
					}

				}
				if (-1 == _pos)
				{
					_pos = 1;
				}
				ReportHelper.ReportEvent("Click/Audience/TopColumn/SearchBar/" + _ground + "/No" + _pos.ToString(), "");
			}
			catch (Exception)
			{

			}
		}
		#endregion private Methods
		#region Wup06----------------------------
		//通过Wup06本地Search接口读取搜索记录
		private void ReadSearchRecord()
		{
			try
			{
				// Goes through the property setter so bindings see the loaded history. It is
				// called from initRecord on the thread started by ReadSettingTimer_Elapsed.
				SearchRecord = LocalSearchRecord.Instance.vSearch;
			}
			catch (Exception)
			{

			}
		}
		//通过Wup06本地Search接口搜索记录
		private void SaveSearchRecord()
		{
			try
			{
				// Hands the current history to LocalSearchRecord and then persists it.
				// DoOnAppExited calls this when the app exits.
				LocalSearchRecord.Instance.vSearch = this.SearchRecord;
				LocalSearchRecord.Instance.SaveSearchRecord();
			}
			catch (Exception)
			{

			}
		}
		#endregion Wup06
	}
}
