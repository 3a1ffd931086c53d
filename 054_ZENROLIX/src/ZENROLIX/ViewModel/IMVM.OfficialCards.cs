/*
 * Lets the user manage private-message sessions: remove a user from the blacklist, switch message
 * notifications, check whether a user is banned, delete a session and open the customer-service
 * group window. It also keeps the order-state labels and images of official invitation cards and
 * recommended-master cards up to date. Each server call builds a request, encodes it with
 * WupHelper, sends it through IMService.Instance.Net.TafReq and handles the reply in a callback.
 * Changes to bound collections and the current session's UI state are queued on the WPF
 * dispatcher. Server order statuses become local card states through dictNeedHandleOrderState, so
 * InitOrderStateSet must run before any order update.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using ZENROLIX.JiaoyouOrder.CustomerService;
using ZENROLIX.Model;
using ZENROLIX.MsgBox;
using ZENTERIX;
using MsgSession = ZENROLIX.Model.MsgSession;
using MsgItem = ZENROLIX.Model.MsgItem;
using RALVAZA;
using Wup;
using Packet = Wup.UniPacket;

namespace ZENROLIX.ViewModel
{
	public partial class IMVM : ViewModelBase
	{
		/// <summary>
		/// Asks the server to remove lUid from the blacklist. On success it removes the entry from
		/// the blacklist views and, if that user's chat is open, shows a system notice there.
		/// </summary>
		public void ReqCancelBlacklistOther(long lUid)
		{
			try
			{
				ModRelationReq req = new ModRelationReq();
				req.tId = IMService.Instance.userId;
				req.lUid = lUid;
				req.iOp = 8;
				Packet packet = WupHelper.MakeupPacket<ModRelationReq>(req, "huyauserui", "delBlack");
				// The callback ignores reqContext. lUid is captured by the closure instead, so
				// each reply updates the session and blacklist entry it was sent for.
				IMService.Instance.Net.TafReq(packet.Encode(), req, delegate(int iSuccess, int retCode, object reqContext, byte[] rspPack)
				{
					try
					{
						LogHelper.LogInfo(string.Format("IMVM ReqCancelBlacklistOther Response: id={0}, ret={1}, lUid={2}", iSuccess, retCode, lUid));
						// A failed call or an empty reply leaves every local state unchanged and
						// shows nothing to the user.
						if (iSuccess != 0 || rspPack == null)
						{
							return;
						}
						ModRelationRsp rsp = new ModRelationRsp();
						UniPacket rspPacket = new UniPacket();
						rspPacket.Decode(rspPack, 0);
						int ret = WupHelper.PacketToResp<ModRelationRsp>(rspPacket, out rsp);
						if (ret == 0)
						{
							// Local state changes only when the call succeeds and sMessage is
							// empty. A successful reply with a non-empty sMessage only sets
							// bBlacklistChecked.
							if (rsp.sMessage == "")
							{
								MsgItem mi = new MsgItem
								{
									iDataType = 2,
									sessionNotify = 
									{
										sBody = "\u5df2\u79fb\u51fa\u9ed1\u540d\u5355\uff0c\u4f60\u53ef\u4ee5\u6536\u5230\u5bf9\u65b9\u7684\u79c1\u4fe1"
									}
								};
								// This session relation is updated on the callback's own thread,
								// before the dispatcher block runs.
								if (this.dictMsgSession.ContainsKey(lUid))
								{
									this.dictMsgSession[lUid].iRelation = rsp.iNewRelation;
								}
								Application.Current.Dispatcher.InvokeAsync(delegate()
								{
									// vBlacklistItem and dictBlacklist hold the same entries, so
									// both must be removed together. The dictionary lookup gives
									// the exact object to remove from the bound list.
									if (this.dictBlacklist.ContainsKey(lUid))
									{
										this.vBlacklistItem.Remove(this.dictBlacklist[lUid]);
										this.dictBlacklist.Remove(lUid);
									}
									// The notice item and the tip flags apply only while the
									// affected user's session is the one on screen.
									if (this.curMsgSession.lId == lUid)
									{
										this.vMsgItemToShow.Add(mi);
										this.bBlacklistTips = false;
										this.bBlacklistChecked = false;
									}
								});
								return;
							}
							this.bBlacklistChecked = true;
						}
					}
					catch
					{
					}
				}, 1);
			}
			catch (Exception ex)
			{
				LogHelper.LogError("IMVM ReqCancelBlacklistOther Exception: " + ex.Message);
			}
		}

		/// <summary>
		/// Sends the new notification switch for a session. It then updates the unread badge and
		/// the do-not-disturb flag on the UI thread, whatever iSuccess and retCode say.
		/// </summary>
		public void SetMsgNotifySwitch(long lSessionId, bool bNotify)
		{
			try
			{
				SwitchMsgNotifyReq req = new SwitchMsgNotifyReq();
				req.tUserId = IMService.Instance.userId;
				req.lId = lSessionId;
				// The request carries 1 when bNotify is true and 0 when it is false. The
				// customer-service branch below reads this value back from req.
				req.iSwitch = (bNotify ? 1 : 0);
				Packet packet = WupHelper.MakeupPacket<SwitchMsgNotifyReq>(req, "huyauserui", "switchIMMsgNotify");
				IMService.Instance.Net.TafReq(packet.Encode(), req, delegate(int iSuccess, int retCode, object reqContext, byte[] rspPack)
				{
					try
					{
						LogHelper.LogInfo(string.Format("IMVM SetMsgNotifySwitch Response: id:{0}, bNotify:{1}, iSuccess={2}, ret={3}", new object[]
						{
							lSessionId,
							bNotify,
							iSuccess,
							retCode
						}));
						Application.Current.Dispatcher.InvokeAsync(delegate()
						{
							// While the customer-service group window is open, the cached session
							// for lSessionId is updated from the value that was sent. Otherwise
							// the open session is changed instead.
							if (this.bShowKeFuGroupWindow)
							{
								MsgSession keFuMs;
								if (this.dictMsgSession.TryGetValue(lSessionId, out keFuMs))
								{
									int iSwitch = req.iSwitch;
									// A non-zero switch means do-not-disturb, so the badge is
									// shown only when the switch is 0 and iNewMsgCount is above 0.
									// Example: switch 0 with 3 unread shows the badge, and switch
									// 1 with 3 unread hides it.
									bool bNotDisturb = iSwitch != 0;
									Visibility newMsgVisi = Visibility.Hidden;
									if (!bNotDisturb && keFuMs.iNewMsgCount > 0)
									{
										newMsgVisi = Visibility.Visible;
									}
									keFuMs.iNotifySwitch = iSwitch;
									keFuMs.visiNewMsg = newMsgVisi;
								}
							}
							else
							{
								// This branch flips curMsgSession.iNotifySwitch from its current
								// value and never reads bNotify. Calling it twice for the same
								// session turns the switch back.
								if (this.curMsgSession.iNotifySwitch == 0)
								{
									this.curMsgSession.iNotifySwitch = 1;
									this.curMsgSession.visiNewMsg = Visibility.Hidden;
									this.bNotDisturb = true;
								}
								else
								{
									this.curMsgSession.iNotifySwitch = 0;
									this.bNotDisturb = false;
									if (this.curMsgSession.iNewMsgCount > 0)
									{
										this.curMsgSession.visiNewMsg = Visibility.Visible;
									}
									else
									{
										this.curMsgSession.visiNewMsg = Visibility.Hidden;
									}
								}
								// The cached session entry copies the switch and badge state from
								// curMsgSession so the session list and the open chat show the
								// same state.
								if (this.dictMsgSession.ContainsKey(lSessionId))
								{
									this.dictMsgSession[lSessionId].iNotifySwitch = this.curMsgSession.iNotifySwitch;
									this.dictMsgSession[lSessionId].visiNewMsg = this.curMsgSession.visiNewMsg;
								}
							}
						});
					}
					catch
					{
					}
				}, 1);
			}
			catch (Exception ex)
			{
				LogHelper.LogError("IMVM SetMsgNotifySwitch Exception: " + ex.Message);
			}
		}

		/// <summary>
		/// Asks the ban service whether luid is banned and records the answer in dictBannedList.
		/// The banned tip is shown only if that user's session is open.
		/// </summary>
		public void ReqUserBanInfo(long luid)
		{
			try
			{
				QueryBanInfoReq req = new QueryBanInfoReq();
				req.header = new BanRequestHeader();
				// The header assigned on the previous line is replaced by the cached signed header
				// from GenerateThirdAuthCommonHeader.
				req.header = this.GenerateThirdAuthCommonHeader();
				req.uid = luid;
				Packet packet = WupHelper.MakeupPacket<QueryBanInfoReq>(req, "banproxyui", "getBanInfoByUid");
				IMService.Instance.Net.TafReq(packet.Encode(), req, delegate(int iSuccess, int retCode, object reqContext, byte[] rspPack)
				{
					try
					{
						LogHelper.LogInfo(string.Format("IMVM ReqUserBanInfo Response: id={0}, ret={1}, lUid={2}", iSuccess, retCode, luid));
						if (iSuccess != 0 || rspPack == null)
						{
							LogHelper.LogInfo(string.Format("IMVM ReqUserBanInfo packet = null", Array.Empty<object>()));
						}
						else
						{
							UniPacket rspPacket = new UniPacket();
							rspPacket.Decode(rspPack, 0);
							QueryBanInfoRsp rsp = WupHelper.PacketToResp<QueryBanInfoRsp>(rspPacket);
							bool bIsBanned = false;
							// A missing reply, a non-zero header returnCode or a status other than
							// 1 all count as not banned. Any decoded reply therefore overwrites
							// the entry with false.
							if (rsp != null && rsp.header.returnCode == 0 && rsp.userBanInfo.status == 1)
							{
								bIsBanned = true;
							}
							// A plain insert-or-replace, so each uid keeps only the latest result.
							if (this.dictBannedList.ContainsKey(luid))
							{
								this.dictBannedList[luid] = bIsBanned;
							}
							else
							{
								this.dictBannedList.Add(luid, bIsBanned);
							}
							if (this._curMsgSession.lId == luid)
							{
								this.bBannedTips = bIsBanned;
							}
						}
					}
					catch (Exception)
					{
					}
				}, 3);
			}
			catch (Exception ex)
			{
				LogHelper.LogError("IMVM ReqUserBanInfo Exception: " + ex.Message);
			}
		}

		/// <summary>
		/// Builds the ban-service request header on first use and caches it in banReqHeader. Every
		/// later call returns the same object.
		/// </summary>
		private BanRequestHeader GenerateThirdAuthCommonHeader()
		{
			try
			{
				if (this.banReqHeader == null)
				{
					this.banReqHeader = new BanRequestHeader();
					this.banReqHeader.appid = IMVM.kThirdPartyAuthAppId;
					this.banReqHeader.appVer = IMVM.kThirdPartyAuthAppVersion;
					// The sign is the MD5 of app id, app version and app key joined in that order,
					// with the text encoded by Encoding.Default. The result therefore depends on
					// the system code page if any of these contain non-ASCII characters.
					string inputStr = IMVM.kThirdPartyAuthAppId + IMVM.kThirdPartyAuthAppVersion + IMVM.kThirdPartyAuthAppKey;
					byte[] result = MD5.Create().ComputeHash(Encoding.Default.GetBytes(inputStr));
					string md5Str = this._ByteArrayToHexString(result);
					// MD5 gives 16 bytes, which become 32 hex characters, so the sign is the first
					// 8 lowercase hex characters. The ToLower call keeps it lowercase even though
					// the hex is already lowercase.
					if (md5Str.Length > 8)
					{
						md5Str = md5Str.Substring(0, 8);
					}
					md5Str = md5Str.ToLower();
					this.banReqHeader.appSign = md5Str;
				}
			}
			catch
			{
			}
			// If building the header throws, banReqHeader may stay null or be only partly filled,
			// and that value is returned.
			return this.banReqHeader;
		}

		/// <summary>
		/// Writes each byte as two lowercase hex digits, so byte 0x0A becomes "0a" and 16 bytes
		/// become 32 characters. A null array throws inside the try and gives an empty string.
		/// </summary>
		private string _ByteArrayToHexString(byte[] data)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < data.Length; i++)
				{
					sb.Append(data[i].ToString("x2"));
				}
				return sb.ToString();
			}
			catch (Exception)
			{
			}
			return "";
		}

		/// <summary>
		/// First exchanges strUrl for a tokenized URL through GetWebTokenUri. It then shows an
		/// information box on the UI thread whose OK button opens that URL.
		/// </summary>
		private void MessageBox(string strOk, string strCancel, string strText, string strUrl)
		{
			try
			{
				IMService.Instance.Util.GetWebTokenUri(strUrl, delegate(string url)
				{
					Application.Current.Dispatcher.InvokeAsync(delegate()
					{
						MsgBoxOption option = new MsgBoxOption();
						option.MsgText = strText;
						option.OkContent = strOk;
						// An empty strCancel hides the Cancel button, so only OK is shown.
						if (strCancel != "")
						{
							option.CancelContent = strCancel;
						}
						else
						{
							option.CancelVisible = false;
						}
						option.Icon = IconType.Information;
						option.Act = (Action<bool>)Delegate.Combine(option.Act, new Action<bool>(delegate(bool para)
						{
							// para is turned into text and then parsed back to the same bool. The
							// URL opens only when OK was pressed and the tokenized URL is not
							// empty.
							if (System.Convert.ToBoolean(para.ToString()) && url != "")
							{
								this.OpenUrl(url);
							}
						}));
						ZENROLIX.MsgBox.MessageBox.Instance.ShowAsync(option);
					});
				});
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Marks the session as deleted on the server up to lLastMsgId, with iClearOnly set to 0.
		/// The reply is only logged and local state is not touched.
		/// </summary>
		private void ReqMarkDelSession(long lSessionId, long lLastMsgId)
		{
			try
			{
				MarkDelReq req = new MarkDelReq();
				req.tUserId = IMService.Instance.userId;
				req.lId = lSessionId;
				req.lLatestMsgId = lLastMsgId;
				req.iClearOnly = 0;
				Packet packet = WupHelper.MakeupPacket<MarkDelReq>(req, "huyauserui", "markDelIMMsg");
				IMService.Instance.Net.TafReq(packet.Encode(), req, delegate(int iSuccess, int retCode, object reqContext, byte[] rspPack)
				{
					LogHelper.LogInfo(string.Format("\u5220\u9664\u4f1a\u8bdd\u56de\u5305: retCode={0}, session id={1}, lMsgId={2}", retCode, lSessionId, lLastMsgId));
				}, 1);
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Opens the customer-service group window for sessions of type ST_KeFuGroup only. Null
		/// sessions and all other session types are ignored.
		/// </summary>
		private void HandleOpenSession(MsgSession ms)
		{
			if (ms == null)
			{
				return;
			}
			if (ms.iSessionType != (int)SessionType.ST_KeFuGroup)
			{
				return;
			}
			// The URL is looked up on the calling thread and captured. Only the window display is
			// queued on the dispatcher.
			string url = this.GetLocalKeFuSessionUrlById(ms.lId);
			Application.Current.Dispatcher.InvokeAsync(delegate()
			{
				this.DoShowKeFuGroupWnd(ms.lId, url);
			});
		}

		/// <summary>
		/// Opening the group window closes ImWin first and sets bShowKeFuGroupWindow.
		/// SetMsgNotifySwitch reads that flag to choose which session to update.
		/// </summary>
		public void DoShowKeFuGroupWnd(long lSessionId, string sUrl)
		{
			try
			{
				// An empty or null URL only logs an error, so no window opens and the flag stays
				// unchanged.
				if (string.IsNullOrEmpty(sUrl))
				{
					LogHelper.LogError(string.Format("[KFGroup] \u6253\u5f00\u5f39\u7a97\u5931\u8d25\uff0curl\u4e3a\u7a7a, session id:{0}", lSessionId));
				}
				else
				{
					this.ImWin?.Close();
					this.bShowKeFuGroupWindow = true;
					IMService.Instance.Util.ShowKeFuGroupWindow(lSessionId, sUrl);
					this.lCurKeFuWndSessionId = lSessionId;
					LogHelper.LogInfo(string.Format("[KFGroup] \u663e\u793a\u5f39\u7a97\uff0csession id:{0}, url:{1}", lSessionId, sUrl));
				}
			}
			catch (Exception e)
			{
				LogHelper.LogError(e.Message);
			}
		}

		/// <summary>
		/// Asks the server to push a message-list refresh for the logged-in user. The uid is passed
		/// as the request context so the reply handler can log it.
		/// </summary>
		private void DoDeliverMsgPullNotify()
		{
			try
			{
				DeliverMsgPullNotifyReq req = new DeliverMsgPullNotifyReq();
				req.tId = IMService.Instance.userId;
				req.lUid = req.tId.lUid;
				Packet packet = WupHelper.MakeupPacket<DeliverMsgPullNotifyReq>(req, "wupui", "deliverMsgPullNotify");
				// req.lUid is boxed as the context object. OnDeliverMsgPullNotifyAction unboxes it
				// with a (long) cast, so the two types must match.
				IMService.Instance.Net.TafReq(packet.Encode(), req.lUid, new Action<int, int, object, byte[]>(this.OnDeliverMsgPullNotifyAction), 3);
				LogHelper.LogInfo(string.Format("[KFGroup] \u901a\u77e5\u5237\u65b0\u4e00\u7ea7\u5217\u8868, uid:{0}", IMService.Instance.userId.lUid));
			}
			catch (Exception e)
			{
				LogHelper.LogError(e.Message);
			}
		}

		/// <summary>
		/// Only logs the reply. The finally block writes uid, iSuccess, retCode and the server
		/// message even when decoding throws. iSuccess is never checked.
		/// </summary>
		private void OnDeliverMsgPullNotifyAction(int iSuccess, int retCode, object reqContext, byte[] rspPack)
		{
			string sMsg = "";
			long lUid = 0L;
			try
			{
				if (reqContext != null)
				{
					lUid = (long)reqContext;
				}
				if (rspPack == null)
				{
					sMsg = "\u56de\u5305\u4e3a\u7a7a";
				}
				else
				{
					UniPacket packet = new UniPacket();
					packet.Decode(rspPack, 0);
					DeliverMsgPullNotifyRsp rsp = WupHelper.PacketToResp<DeliverMsgPullNotifyRsp>(packet);
					if (rsp == null)
					{
						sMsg = "\u56de\u5305\u4e3a\u7a7a";
					}
					else
					{
						sMsg = rsp.sMessage;
					}
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
			finally
			{
				LogHelper.LogInfo(string.Format("[KFGroup] \u901a\u77e5\u5237\u65b0\u4e00\u7ea7\u5217\u8868\u56de\u5305, uid:{0}, iSuccess:{1}, retCode:{2}, msg:{3}", new object[]
				{
					lUid,
					iSuccess,
					retCode,
					sMsg
				}));
			}
		}

		/// <summary>
		/// Fills the table that maps server order statuses to local card states. Several server
		/// statuses share one local state, for example 1 and 28. Any status not in this table is
		/// treated as local state 1 by the update code.
		/// </summary>
		private void InitOrderStateSet()
		{
			try
			{
				// Dictionary.Add throws on a duplicate key. A second call therefore fails on this
				// first line, is logged, and leaves the table as it was.
				this.dictNeedHandleOrderState.Add(1, OfficialInvitationOrderLocalState.kNotPaid);
				this.dictNeedHandleOrderState.Add(28, OfficialInvitationOrderLocalState.kNotPaid);
				this.dictNeedHandleOrderState.Add(2, OfficialInvitationOrderLocalState.kHadPaid);
				this.dictNeedHandleOrderState.Add(5, OfficialInvitationOrderLocalState.kHadPaid);
				this.dictNeedHandleOrderState.Add(6, OfficialInvitationOrderLocalState.kHadPaid);
				this.dictNeedHandleOrderState.Add(7, OfficialInvitationOrderLocalState.kHadPaid);
				this.dictNeedHandleOrderState.Add(16, OfficialInvitationOrderLocalState.kHadPaid);
				this.dictNeedHandleOrderState.Add(23, OfficialInvitationOrderLocalState.kHadPaid);
				this.dictNeedHandleOrderState.Add(17, OfficialInvitationOrderLocalState.kTimeOut);
				this.dictNeedHandleOrderState.Add(19, OfficialInvitationOrderLocalState.kTimeOut);
				this.dictNeedHandleOrderState.Add(12, OfficialInvitationOrderLocalState.kCompleted);
				this.dictNeedHandleOrderState.Add(14, OfficialInvitationOrderLocalState.kCompleted);
				this.dictNeedHandleOrderState.Add(20, OfficialInvitationOrderLocalState.kCompleted);
				this.dictNeedHandleOrderState.Add(21, OfficialInvitationOrderLocalState.kCompleted);
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Sends every card whose iOrderState is not 3, 4 or 5 for one batch state refresh. Icon
		/// loading is still started for every card, including the skipped ones.
		/// </summary>
		private void HandleOfficialInvitationCardMsgList(Dictionary<string, OfficialInvitationCardInfo> mpCard)
		{
			try
			{
				if (mpCard.Count != 0)
				{
					Dictionary<string, OfficialInvitationCardInfo> mpBatchUpdate = new Dictionary<string, OfficialInvitationCardInfo>();
					foreach (KeyValuePair<string, OfficialInvitationCardInfo> kv in mpCard)
					{
						OfficialInvitationCardInfo card = kv.Value;
						if (card.iOrderState != 3 && card.iOrderState != 4 && card.iOrderState != 5)
						{
							mpBatchUpdate.Add(kv.Key, card);
						}
						this.HandleOfficialInvitationCardImage(card);
					}
					// UpdateOfficialInvitationCardOrderStateBatch returns early on an empty
					// dictionary, so a batch where every card was skipped sends no request.
					this.UpdateOfficialInvitationCardOrderStateBatch(mpBatchUpdate);
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Starts an icon download only when the card has no image yet, so cards that are handled
		/// again are not fetched again.
		/// </summary>
		private void HandleOfficialInvitationCardImage(OfficialInvitationCardInfo card)
		{
			try
			{
				if (card != null)
				{
					if (card.imgIcon == null)
					{
						this.DownloadOfficialInvitationCardImageIcon(card.sSkillIcon, card, 24);
					}
				}
			}
			catch
			{
			}
		}

		private void HandleOfficialInvitationCardMasterImage(OfficialInvitationCardExtraInfo info)
		{
			try
			{
				if (info != null)
				{
					if (info.imgMasterAvatar == null)
					{
						this.DownloadOfficialInvitationCardMasterImage(info.sMasterAvatar, info, 16);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Loads the game icon and master avatar of a recommended-master card if they are missing.
		/// It also builds the tag if the card has one that is not yet shown.
		/// </summary>
		private void HandleOfficialRcmdMasterCardMsg(MsgItem msg)
		{
			try
			{
				OfficialRcmdMasterCardInfo master = msg.OfficialRcmdMasterInfo;
				if (master != null)
				{
					if (master.imgIcon == null)
					{
						this.DownloadOfficialRcmdMasterCardImageIcon(IMVM.CardIcomType.kGameIcon, master.sSkillIcon, msg, 14);
					}
					if (master.imgMasterAvatar == null)
					{
						this.DownloadOfficialRcmdMasterCardImageIcon(IMVM.CardIcomType.kAvatar, master.sMasterAvatar, msg, 70);
					}
					// bShowTag becomes true only once a tag is ready. A card whose tag icon failed
					// to load is tried again the next time it is handled.
					if (master.bHasTag && !master.infoTag.bShowTag)
					{
						this.HandleOfficialRcmdMasterTag(master);
					}
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// An empty URL, or a download that returns no bitmap, sets the default avatar. The card
		/// therefore always ends up with an image once the callback runs.
		/// </summary>
		private void DownloadOfficialInvitationCardImageIcon(string sUrl, OfficialInvitationCardInfo card, int iImgWidth)
		{
			try
			{
				if (string.IsNullOrEmpty(sUrl))
				{
					card.imgIcon = this.imgDefaultAvatar;
				}
				else
				{
					ImageFunc.GetIconImageOnCallBack(sUrl, iImgWidth, 0, false, true, delegate(ImageFunc.CallBackInfo obj, BitmapImage bmp)
					{
						try
						{
							card.imgIcon = (bmp ?? this.imgDefaultAvatar);
						}
						catch (Exception ex)
						{
							LogHelper.LogError(ex.Message);
						}
					}, null, 6000);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Same fallback rule as the card icon, applied to the master avatar in the extra info.
		/// </summary>
		private void DownloadOfficialInvitationCardMasterImage(string sUrl, OfficialInvitationCardExtraInfo info, int iImgWidth)
		{
			try
			{
				if (string.IsNullOrEmpty(sUrl))
				{
					info.imgMasterAvatar = this.imgDefaultAvatar;
				}
				else
				{
					ImageFunc.GetIconImageOnCallBack(sUrl, iImgWidth, 0, false, true, delegate(ImageFunc.CallBackInfo obj, BitmapImage bmp)
					{
						try
						{
							info.imgMasterAvatar = (bmp ?? this.imgDefaultAvatar);
						}
						catch (Exception ex)
						{
							LogHelper.LogError(ex.Message);
						}
					}, null, 6000);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// eImgType picks which of the two image fields of OfficialRcmdMasterInfo gets the result,
		/// both for an empty URL and in the download callback.
		/// </summary>
		private void DownloadOfficialRcmdMasterCardImageIcon(IMVM.CardIcomType eImgType, string sUrl, MsgItem msg, int iImgWidth)
		{
			try
			{
				if (string.IsNullOrEmpty(sUrl))
				{
					if (eImgType == IMVM.CardIcomType.kAvatar)
					{
						msg.OfficialRcmdMasterInfo.imgMasterAvatar = this.imgDefaultAvatar;
					}
					else
					{
						msg.OfficialRcmdMasterInfo.imgIcon = this.imgDefaultAvatar;
					}
				}
				else
				{
					ImageFunc.GetIconImageOnCallBack(sUrl, iImgWidth, 0, false, true, delegate(ImageFunc.CallBackInfo obj, BitmapImage bmp)
					{
						try
						{
							if (eImgType == IMVM.CardIcomType.kAvatar)
							{
								msg.OfficialRcmdMasterInfo.imgMasterAvatar = (bmp ?? this.imgDefaultAvatar);
							}
							else
							{
								msg.OfficialRcmdMasterInfo.imgIcon = (bmp ?? this.imgDefaultAvatar);
							}
						}
						catch (Exception ex)
						{
							LogHelper.LogError(ex.Message);
						}
					}, null, 6000);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Builds the tag display from master.tag according to infoTag.iType. Type 1 is an image
		/// only, type 2 is text only, and type 3 is text on a gradient with an optional leading
		/// icon. A missing image URL or name leaves the tag hidden, and any other iType does
		/// nothing.
		/// </summary>
		private void HandleOfficialRcmdMasterTag(OfficialRcmdMasterCardInfo master)
		{
			try
			{
				ACCommonMasterTag tag = master.tag;
				MasterTagInfo info = master.infoTag;
				switch (info.iType)
				{
				case 1:
					if (string.IsNullOrEmpty(tag.sImageUrl))
					{
						return;
					}
					this.DownloadRcmdMasterTagIcon(info, tag.sImageUrl, 16);
					break;
				case 2:
					if (string.IsNullOrEmpty(tag.sName))
					{
						return;
					}
					info.sTagText = tag.sName;
					info.bShowTag = true;
					break;
				case 3:
				{
					if (string.IsNullOrEmpty(tag.sName))
					{
						return;
					}
					info.sTagText = tag.sName;
					string start;
					// Each colour from mpExtra is copied only if present and non-empty. A missing
					// one keeps whatever value info already held.
					if (tag.mpExtra.TryGetValue("gradientStartColor", out start) && !string.IsNullOrEmpty(start))
					{
						info.sTagBgStart = start;
					}
					string end;
					if (tag.mpExtra.TryGetValue("gradientEndColor", out end) && !string.IsNullOrEmpty(end))
					{
						info.sTagBgEnd = end;
					}
					string textColor;
					if (tag.mpExtra.TryGetValue("textColor", out textColor) && !string.IsNullOrEmpty(textColor))
					{
						info.sTagTextForeground = textColor;
					}
					// The gradient is passed on as "start,end", built from the final start and end
					// values after the overrides above.
					info.sTagLinearGradientBg = info.sTagBgStart + "," + info.sTagBgEnd;
					// With no icon, fixed 4-pixel side margins are used and the tag is shown at
					// once. With an icon, the margins are set by DownloadRcmdMasterTagIcon once
					// the image arrives.
					if (string.IsNullOrEmpty(tag.sIconUrl))
					{
						info.TagTextMargin = new Thickness(4.0, 0.0, 4.0, 0.0);
						info.bShowTag = true;
					}
					else
					{
						this.DownloadRcmdMasterTagIcon(info, tag.sIconUrl, 20);
					}
					break;
				}
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Fetches a tag icon at a fixed height and width 0. The tag is shown only if a bitmap
		/// arrives, and a failure only logs.
		/// </summary>
		private void DownloadRcmdMasterTagIcon(MasterTagInfo tagInfo, string sUrl, int iImgHeight)
		{
			try
			{
				ImageFunc.GetIconImageOnCallBack(sUrl, 0, iImgHeight, false, true, delegate(ImageFunc.CallBackInfo obj, BitmapImage bmp)
				{
					try
					{
						if (bmp != null)
						{
							tagInfo.imgIcon = bmp;
							if (tagInfo.iType == 3)
							{
								// For type 3 the text starts at half the icon width and its margin
								// adds 2 pixels. Example: a 20-pixel-wide icon gives a left offset
								// of 10 and a left margin of 12.
								int offset = bmp.PixelWidth / 2;
								tagInfo.TagTextLeftOffset = new Thickness((double)offset, 0.0, 0.0, 0.0);
								tagInfo.TagTextMargin = new Thickness((double)(offset + 2), 0.0, 4.0, 0.0);
							}
							tagInfo.bShowTag = true;
						}
						else
						{
							LogHelper.LogError(string.Format("\u63a8\u8350\u8fbe\u4eba\u6807\u7b7e \u56fe\u7247\u4e0b\u8f7d\u5931\u8d25\uff0c iImgHeight\uff1a{0}\uff0c url:{1}", iImgHeight, sUrl));
						}
					}
					catch (Exception ex)
					{
						LogHelper.LogError(ex.Message);
					}
				}, null, 6000);
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Wraps one card in a dictionary keyed by its sOrderId so the batch method can match the
		/// reply by order id.
		/// </summary>
		private void UpdateOfficialInvitationCardOrderState(OfficialInvitationCardInfo card)
		{
			try
			{
				if (card != null)
				{
					Dictionary<string, OfficialInvitationCardInfo> tmp = new Dictionary<string, OfficialInvitationCardInfo>();
					tmp.Add(card.sOrderId, card);
					this.UpdateOfficialInvitationCardOrderStateBatch(tmp);
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Requests the current server status of every order in mpCard in one call. Each reply
		/// entry is matched back to its card by order id, and cards whose local state changed are
		/// saved. mpCard keys must be order ids, because the reply is looked up by tOrderBase.sId.
		/// </summary>
		private void UpdateOfficialInvitationCardOrderStateBatch(Dictionary<string, OfficialInvitationCardInfo> mpCard)
		{
			try
			{
				if (mpCard.Count != 0)
				{
					ACGetOrderInfoBatchReq req = new ACGetOrderInfoBatchReq();
					req.tId = IMService.Instance.userId;
					req.vOrderIds = new List<string>();
					foreach (KeyValuePair<string, OfficialInvitationCardInfo> kv in mpCard)
					{
						req.vOrderIds.Add(kv.Value.sOrderId);
					}
					Packet packet = WupHelper.MakeupPacket<ACGetOrderInfoBatchReq>(req, "accompanyui", "acGetOrderInfoBatch");
					// The uid is captured before sending. A reply that arrives after a different
					// account has logged in is dropped instead of changing that account's cards.
					long lTmpCurLoginUid = req.tId.lUid;
					IMService.Instance.Net.TafReq(packet.Encode(), null, delegate(int iSuccess, int retCode, object reqContext, byte[] rspPack)
					{
						try
						{
							if (lTmpCurLoginUid != IMService.Instance.userId.lUid)
							{
								LogHelper.LogError(string.Format("\u5ffd\u7565\u6279\u91cf\u83b7\u53d6\u8ba2\u5355\u56de\u5305  uid ={0},cur uid:{1}", lTmpCurLoginUid, IMService.Instance.userId.lUid));
							}
							else if (iSuccess != 0 || retCode != 0)
							{
								LogHelper.LogError(string.Format("\u6279\u91cf\u83b7\u53d6\u8ba2\u5355\u4fe1\u606f\u5931\u8d25,iSuccess:{0} ,iRet ={1}", iSuccess, retCode));
							}
							else
							{
								UniPacket rspPacket = new UniPacket();
								rspPacket.Decode(rspPack, 0);
								ACGetOrderInfoBatchRsp rsp = WupHelper.PacketToResp<ACGetOrderInfoBatchRsp>(rspPacket);
								if (rsp == null)
								{
									LogHelper.LogInfo("\u6279\u91cf\u83b7\u53d6\u8ba2\u5355\u4fe1\u606f\u5931\u8d25, rsp \u4e3a\u7a7a");
								}
								else if (rsp.vOrderList == null)
								{
									LogHelper.LogInfo("\u6279\u91cf\u83b7\u53d6\u8ba2\u5355\u4fe1\u606f\u5931\u8d25, vOrderList \u4e3a\u7a7a");
								}
								else
								{
									int iValidCount = 0;
									List<OfficialInvitationCardInfo> mpChangedState = new List<OfficialInvitationCardInfo>();
									foreach (ACOrderInfo info in rsp.vOrderList)
									{
										ACOrderBase tOrderBase = info.tOrderBase;
										if (tOrderBase != null)
										{
											OfficialInvitationCardInfo card = null;
											if (!mpCard.TryGetValue(tOrderBase.sId, out card))
											{
												LogHelper.LogError("\u670d\u52a1\u5668\u8fd4\u56de\u4e86\u4e0d\u5339\u914d\u7684\u8ba2\u5355id :" + tOrderBase.sId);
											}
											else
											{
												// Example: server status 28 maps to kNotPaid through
												// the table. A status missing from the table, such
												// as 99, becomes local state 1, and a card at state
												// 2 would change to 1 and be saved.
												int iLocalState = 0;
												int iServerState = tOrderBase.iStatus;
												if (this.dictNeedHandleOrderState.ContainsKey(iServerState))
												{
													iLocalState = (int)this.dictNeedHandleOrderState[iServerState];
												}
												else
												{
													iLocalState = 1;
												}
												// Cards already in local state 4 or 5 are never
												// overwritten. Only real changes are collected, so
												// the save below sees only cards whose state
												// changed.
												if (iLocalState != card.iOrderState && card.iOrderState != 4 && card.iOrderState != 5)
												{
													card.iOrderState = iLocalState;
													mpChangedState.Add(card);
												}
											}
										}
									}
									// The changed cards are saved in one batch call, and only when
									// at least one changed.
									if (mpChangedState.Count > 0)
									{
										this.AddOfficialOrderLocalStateBatch(mpChangedState);
									}
									LogHelper.LogInfo(string.Format("\u6536\u5230\u6279\u91cf\u83b7\u53d6\u8ba2\u5355\u4fe1\u606f\u7684\u56de\u5305, count:{0}, \u6709\u6548\u6570\u91cf\uff1a{1}", rsp.vOrderList.Count, iValidCount));
								}
							}
						}
						catch (Exception ex)
						{
							LogHelper.LogError("\u6279\u91cf\u83b7\u53d6\u8ba2\u5355\u4fe1\u606f error:" + ex.ToString());
						}
					}, 3);
					LogHelper.LogInfo(string.Format("\u6279\u91cf\u83b7\u53d6\u8ba2\u5355\u4fe1\u606f\uff0ccount\uff1a{0}", mpCard.Count));
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Handles a pushed order-status change while logged in. Only orders whose master uid is
		/// the customer-service uid are handled.
		/// </summary>
		private void OnPeiWanOrderStateChangeNotice(List<byte> data)
		{
			try
			{
				if (IMService.Instance.bLogined)
				{
					ACOrderInfo orderInfo = WupHelper.ByteToResp<ACOrderInfo>(data.ToArray());
					if (orderInfo != null)
					{
						ACOrderBase tOrderBase = orderInfo.tOrderBase;
						if (tOrderBase != null)
						{
							if (tOrderBase.lMasterUid == this.lPeiWanCustomerServiceUid)
							{
								// The customer-service top header is refreshed only if that
								// customer-service chat is the current session.
								bool bUpdateTopHeader = this.curMsgSession.lId == this.lPeiWanCustomerServiceUid;
								if (bUpdateTopHeader)
								{
									ZENROLIX.JiaoyouOrder.CustomerService.ViewModel.Instance.UpdateOfficialServiceTopHeaderInfo();
								}
								OfficialInvitationCardInfo card = null;
								object obj = this.dictOfficialInvitationCardCache;
								// The card cache is read under a lock on the dictionary itself,
								// and the same object is the lock elsewhere too. The card found is
								// then changed outside the lock.
								lock (obj)
								{
									this.dictOfficialInvitationCardCache.TryGetValue(tOrderBase.sId, out card);
								}
								bool bUpdateDB = false;
								int iOrderServerState = tOrderBase.iStatus;
								if (card != null)
								{
									int iLocalState = 0;
									if (this.dictNeedHandleOrderState.ContainsKey(iOrderServerState))
									{
										iLocalState = (int)this.dictNeedHandleOrderState[iOrderServerState];
									}
									else
									{
										iLocalState = 1;
									}
									// The same mapping and rules as the batch update: unknown
									// statuses become 1, and states 4 and 5 are never overwritten.
									// A change is saved with AddOfficialOrderLocalState, and
									// orders that are not cached are only logged.
									if (iLocalState != card.iOrderState && card.iOrderState != 4 && card.iOrderState != 5)
									{
										card.iOrderState = iLocalState;
										bUpdateDB = true;
									}
									if (bUpdateDB)
									{
										this.AddOfficialOrderLocalState(card);
									}
								}
								LogHelper.LogInfo(string.Format("\u6536\u5230\u6ef4\u6ef4\u4e0a\u5206\u9171\u8ba2\u5355\u72b6\u6001\u53d8\u5316\u63a8\u9001\uff0cid\uff1a{0}, status:{1}, bUpdateTopHeader:{2},hasCache:{3},bUpdateDB:{4}", new object[]
								{
									tOrderBase.sId,
									iOrderServerState,
									bUpdateTopHeader,
									card != null,
									bUpdateDB
								}));
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError(ex.Message);
			}
		}

		/// <summary>
		/// The command is created on first access and reused after that. It only acts on a MsgItem
		/// that has both invitation card info and extra info; it opens the pay confirmation window
		/// and then reports the card click with false.
		/// </summary>
		public DelegateCommand payOfficialInvitationOrderCmd
		{
			get
			{
				return this._payOfficialInvitationOrderCmd ?? (this._payOfficialInvitationOrderCmd = new DelegateCommand(delegate(object obj)
				{
					try
					{
						if (obj != null)
						{
							if (obj is MsgItem)
							{
								MsgItem msg = obj as MsgItem;
								OfficialInvitationCardInfo card = msg.OfficialInvitationInfo;
								OfficialInvitationCardExtraInfo extraInfo = msg.OfficialInvitationExtraInfo;
								if (card != null && extraInfo != null)
								{
									this.ShowOrderPayConfirmWnd(card, extraInfo);
									ZENROLIX.JiaoyouOrder.CustomerService.Model.EventReporter.ReportOfficialInvitationCardClick(card.sOrderId, false);
								}
							}
						}
					}
					catch (Exception ex)
					{
						LogHelper.LogError(ex.Message);
					}
				}));
			}
		}
	}
}
