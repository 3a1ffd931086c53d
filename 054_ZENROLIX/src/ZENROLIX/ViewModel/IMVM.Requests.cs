/*
 * Sends requests to the messaging and relation backends through IMService, decodes the replies in
 * callbacks and pushes the results into the view model's bound state. Each request method builds a
 * ZENTERIX request and encodes it with WupHelper.MakeupPacket. It hands the packet to Net.TafReq
 * with a callback, and that callback decodes a UniPacket into the matching response type. Paging
 * state such as _iPageContacts, _iPageBlacklist, the search page numbers and totals, and the bMore
 * flags lives in fields, so each call continues from where the previous reply left off.
 * Dictionaries keyed by user id (dictContacts, dictBlacklist, dictMsgSession) are checked before
 * items are added to the observable collections, and most collection changes are marshalled onto
 * the UI dispatcher. Subscription changes are also broadcast on MsgBus through UpdateSubscribe.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows;
using System.Text;
using System.Threading;
using System.Collections.ObjectModel;
using ZENROLIX.Model;
using ZENROLIX.Wrapper;

namespace ZENROLIX.ViewModel
{
    public partial class IMVM : ViewModelBase
    {
		//获取消息接收设置
		public void GetReceiveConfig(bool bFetchHistoryMsg)
		{
			// Fetches the message-center settings and applies them to the receive mode and the
			// stranger-notice state. When bFetchHistoryMsg is true, it can also start the history
			// request. Exceptions thrown while the request is built or sent are swallowed by the
			// outer catch.
			try
			{
				ZENTERIX.MsgCenterSettingReq tReq = new ZENTERIX.MsgCenterSettingReq();
				tReq.tId = IMService.Instance.userId;
				IMService.Instance.Net.TafReq(
				Wup.WupHelper.MakeupPacket(tReq, "huyauserui", "getMsgCenterSetting").Encode(),
				tReq,
				(iSuccess, retCode, reqContext, rspPack) =>
				{
					try
                    {
						LogHelper.LogInfo(string.Format("getMsgCenterSetting Response: iSuccess={0}, ret={1}", iSuccess, retCode));
						// On a failed call or an empty package, nothing is changed, so the receive
						// mode and the notice setting keep their previous values.
						if (iSuccess != 0 || rspPack == null)
							return;
						Wup.UniPacket rsp = new Wup.UniPacket();
						rsp.Decode(rspPack, 0);
						ZENTERIX.MsgCenterSettingRsp tRsp = Wup.WupHelper.PacketToResp<ZENTERIX.MsgCenterSettingRsp>(rsp);
                        if (tRsp == null)
                        {
							LogHelper.LogInfo(string.Format("getMsgCenterSetting retInfo:packet is null"));
							return;
						}

						// An empty sMsgRecvSet becomes 0, which matches none of the branches
						// below, so eReceiveMode stays as it was. For example, "2" gives 2 and
						// selects RM_Subscribed. A non-numeric string makes int.Parse throw, and
						// the callback's catch logs it.
						int iIndex = int.Parse(tRsp.sMsgRecvSet.Length == 0 ? "0" : tRsp.sMsgRecvSet);
						LogHelper.LogInfo(string.Format("[IM]GetReceiveConfig return, value:{0}", iIndex));
						// The bound properties and counters are changed only on the dispatcher
						// thread. tRsp and iIndex are captured by the lambda.
						Application.Current.Dispatcher.InvokeAsync(() =>
						{
							try
							{
								if (1 == iIndex)
								{
									eReceiveMode = Convert.ReceiveMode.RM_All;
									sReceSetting = "所有人";
								}
								else if (2 == iIndex)
								{
									eReceiveMode = Convert.ReceiveMode.RM_Subscribed;
									sReceSetting = "我关注的人";
								}
								else if (3 == iIndex)
								{
									eReceiveMode = Convert.ReceiveMode.RM_SubscribeEachOther;
									sReceSetting = "互相关注的人";
								}
								// The stranger session's unread count moves into or out of
								// iNewMsgTotal only when the setting actually changes. For
								// example, with a total of 12 and strangerMsg.iNewMsgCount of 5, a
								// switch to "off" leaves 7, and any other new value adds the 5
								// back. A repeated identical reply leaves the total untouched.
								if (tRsp.sMsgNumNotice != sStrangerMsgNotice)
								{
									if (tRsp.sMsgNumNotice == "off")
										iNewMsgTotal -= strangerMsg.iNewMsgCount;
									else
										iNewMsgTotal += strangerMsg.iNewMsgCount;
								}
								// Stored after the adjustment, so the next reply is compared
								// against this value.
								sStrangerMsgNotice = tRsp.sMsgNumNotice;
                                
								if (bFetchHistoryMsg)
								{
									int iCount = 0;
									// The increment and the read happen together under
									// lockSyncMsg. Only the reply that moves _iPushCount from 0 to
									// 1 starts ReqMsgHistory, and later fetching replies only
									// raise the counter.
									lock (lockSyncMsg)
									{
										_iPushCount++;
										iCount = _iPushCount;
									};
									if (iCount == 1)
									{
										ReqMsgHistory();
									}
									LogHelper.LogInfo(string.Format("[IM] _iPushCount = {0}", _iPushCount));
								}
							}
							catch(Exception ea)
							{
								LogHelper.LogError("IMVM GetReceiveConfig Exception: " + ea.Message);
							}
						});
					}
					catch(Exception ea)
                    {
						LogHelper.LogError("IMVM GetReceiveConfig Exception: " + ea.Message);
                    }
				}, 3);
			}
			catch (Exception)
			{
			}
		}

		//发送已读状态
		public void ReqReadMsg(Int64 lChatId, Int64 lMsgId)
		{
			// Tells the server that lChatId is read up to lMsgId. The callback then sets the local
			// session table entry for lChatId to 0 whatever iSuccess and retCode are.
			try
			{				
				ZENTERIX.MarkReadReq tReq = new ZENTERIX.MarkReadReq();
				tReq.tUserId = IMService.Instance.userId;
				tReq.lId = lChatId;
				tReq.lLatestMsgId = lMsgId;
				IMService.Instance.Net.TafReq(
				Wup.WupHelper.MakeupPacket(tReq, "huyauserui", "markReadIMMsg").Encode(),
				tReq,
				(iSuccess, retCode, reqContext, rspPack) =>
				{
					LogHelper.LogInfo(string.Format("IMVM markReadIMMsg Response: id={0}, ret={1}, lChatId={2}, lMsgId={3}"
						, 0, retCode, lChatId, lMsgId));
					UpdateMsgSessionTable(lChatId, 0);
				}, 1);
			}
			catch (Exception e)
			{
				LogHelper.LogError("IMVM ReqReadMsg Exception: " + e.Message);
			}
		}

		/// <summary>
		/// 好友会话列表全部已读
		/// </summary>
		/// <param name="vSession"></param>
		public void ReqReadMsgBatch(List<MsgSession> vSession)
        {
			string sTempId;

			try
			{
				// The timestamp serves as a request id that pairs the request log line with the
				// response log line. It has one-second resolution, so two batches sent in the same
				// second share an id.
				sTempId = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
				ZENTERIX.MarkReadBatchReq tReq = new ZENTERIX.MarkReadBatchReq();

				List<ZENTERIX.MarkReadItem> vItem = new List<ZENTERIX.MarkReadItem>();
				StringBuilder sKeyListBuild = new StringBuilder();
				sKeyListBuild.Append(string.Format("req read msg batch reqId={0}, count:{1} session id:", sTempId, vSession.Count));
				// Adds one MarkReadItem per session, with the session's lLatestMsgId as the read
				// marker. An empty vSession still sends a request with an empty vItem.
				for (int i = 0; i < vSession.Count; i++)
                {
					ZENTERIX.MarkReadItem tItem = new ZENTERIX.MarkReadItem();
					tItem.lId = vSession[i].lId;
					tItem.lLatestMsgId = vSession[i].lLatestMsgId;
					
					vItem.Add(tItem);
					sKeyListBuild.Append(string.Format("{0},", vSession[i].lId));
				}
				tReq.tUserId = IMService.Instance.userId;
				tReq.vItem = vItem;
				byte[] tReqPacket = Wup.WupHelper.MakeupPacket(tReq, "huyauserui", "markReadIMMsgBatch").Encode();
				IMService.Instance.Net.TafReq(
				tReqPacket,
				tReq,
				(iSuccess, retCode, reqContext, rspPack) =>
				{
					try
					{
						LogHelper.LogInfo(string.Format("read msg batch Response: reqId={0}, ret={1}", sTempId, retCode));						
						// Applies the read state to the whole batch locally once the callback
						// runs, without checking iSuccess. Exceptions from the update are
						// swallowed.
						UpdateMsgSessionTableReadBatch(vSession);
					}
					catch
                    {
					}
				}, 1);
				// The request log line is written only after TafReq has been called, so it can
				// appear after the response line.
				LogHelper.LogInfo(sKeyListBuild.ToString());
			}
			catch(Exception ea)
            {
				LogHelper.LogError(string.Format("ReqReadMsgBatch error：{0}", ea));
			}
        }

		//获取关注列表
		public void ReqRelationList(int iRelation = 1)
		{
			// Each call requests the page number in _iPageContacts. Once a reply reports no more
			// pages, bMoreContacts is false and later calls return here without a request.
			try
			{
				if (!bMoreContacts)
				{
					return;
				}
				ZENTERIX.RelationListExReq tReq = new ZENTERIX.RelationListExReq();
				tReq.tId = IMService.Instance.userId;
				tReq.lUid = tReq.tId.lUid;
				tReq.iRelation = iRelation;
				tReq.iPage = _iPageContacts;


                // Filled in the callback and copied into vContactsItem on the dispatcher, so the
                // bound collection only changes on the UI thread.
                ObservableCollection<ContactsItem> collecContacts = new ObservableCollection<ContactsItem>();
				byte[] tReqPacket = Wup.WupHelper.MakeupPacket(tReq, "huyauserui", "getRelationListEx").Encode();
				IMService.Instance.Net.TafReq(
				tReqPacket,
				tReq,
				(iSuccess, retCode, reqContext, rspPack) =>
				{
					try
					{
						LogHelper.LogInfo(string.Format("IMVM ReqRelationList Response: iSuccess={0}, ret={1}, iRelation={2}", iSuccess, retCode, iRelation));
						if (iSuccess != 0 || rspPack == null)
							return;
						Wup.UniPacket rsp = new Wup.UniPacket();
						rsp.Decode(rspPack, 0);
						ZENTERIX.RelationListExRsp tRsp = Wup.WupHelper.PacketToResp<ZENTERIX.RelationListExRsp>(rsp);
						if (tRsp == null)
						{
							LogHelper.LogInfo(string.Format("IMVM ReqRelationList packet = null"));
							return;
						}

						foreach (ZENTERIX.RelationItem ri in tRsp.vItems)
						{
							// Users already in dictContacts are skipped. A user without a profile
							// in mUserProfile is only logged and never reaches dictContacts, so a
							// later page can bring it back.
							if (!dictContacts.ContainsKey(ri.lUid))
							{
								ContactsItem ci = new ContactsItem();
								// Bit value 1 of iRelation means subscribed. For example, 5 gives
								// true and 4 gives false.
								ci.bSubscribe = (ri.iRelation & 1) != 0;
								ci.lUid = ri.lUid;
								if (true == tRsp.mUserProfile.TryGetValue(ci.lUid, out ZENTERIX.UserProfile up))
								{
									// The presenter level is used when iIsPresenter is 1, and
									// otherwise the user level. The nick prefers a non-empty
									// presenter name over the user nickname.
									ci.iLevel = (1 == up.tPresenterBase.iIsPresenter) ? up.tPresenterBase.iPresenterLevel : up.tUserBase.iUserLevel;
									ci.sNick = up.tPresenterBase.sPresenterName.Length > 0 ? up.tPresenterBase.sPresenterName : up.tUserBase.sNickName;
									ci.sSign = up.tUserBase.sSign;
									ci.sAvatar = up.tUserBase.sAvatarUrl;
									// Joins the area and the location with a space, so two empty
									// parts give a single space.
									ci.sLocation = up.tUserBase.sArea + " " + up.tUserBase.sLocation;
									ci.iFansNum = up.tUserBase.iSubscribedCount;
									ci.iSubscribeNum = up.tUserBase.iSubscribeToCount;

									collecContacts.Add(ci);
									dictContacts.Add(ri.lUid, ci);

								}
								else
								{
									LogHelper.LogInfo(string.Format("[IM]getRelation relation list UserProfile doesn't contain {0}", ci.lUid));
								}
							}
						}
						// iHasMore equal to 1 advances the page for the next call. Any other value
						// ends paging for the contact list.
						if (1 == tRsp.iHasMore)
						{
							_iPageContacts++;
						}
						else
						{
							bMoreContacts = false;
						}

						Application.Current.Dispatcher.InvokeAsync(() =>
						{
							try
							{
								foreach (var vi in collecContacts)
									vContactsItem.Add(vi);
							}
							catch
                            {
							}
						});
					}
					catch (Exception e)
					{
						LogHelper.LogError("IMVM ReqRelationList Exception: " + e.Message);
					}
				}, 1);
			}
			catch (Exception e)
			{
				LogHelper.LogError("IMVM ReqRelationList Exception: " + e.Message);
			}
		}

		//获取黑名单
		public void ReqBlacklist()
		{
			try
            {
				// The whole request runs on a background thread, including the bMoreBlacklist
				// check. It uses the same getRelationListEx call as the contact list, but with
				// iRelation 4 and its own page counter and flag.
				Thread thread = new Thread(() =>
				{
					if (!bMoreBlacklist)
					{
						return;
					}
					ZENTERIX.RelationListExReq tReq = new ZENTERIX.RelationListExReq();
					tReq.tId = IMService.Instance.userId;
					tReq.lUid = tReq.tId.lUid;
					tReq.iRelation = 4;
					tReq.iPage = _iPageBlacklist;

                    ObservableCollection<BlacklistItem> blacklist = new ObservableCollection<BlacklistItem>();
					byte[] tReqPacket = Wup.WupHelper.MakeupPacket(tReq, "huyauserui", "getRelationListEx").Encode();
					IMService.Instance.Net.TafReq(
					tReqPacket,
					tReq,
					(iSuccess, retCode, reqContext, rspPack) =>
					{
						try
						{
							LogHelper.LogInfo(string.Format("IMVM ReqBlacklist Response: iSuccess={0}, ret={1}", iSuccess, retCode));
							if (iSuccess != 0 || rspPack == null)
								return;
							Wup.UniPacket rsp = new Wup.UniPacket();
							rsp.Decode(rspPack, 0);
							ZENTERIX.RelationListExRsp tRsp = Wup.WupHelper.PacketToResp<ZENTERIX.RelationListExRsp>(rsp);
							if (tRsp == null)
							{
								LogHelper.LogInfo(string.Format("IMVM ReqBlacklist packet = null"));
								return;
							}

							foreach (ZENTERIX.RelationItem ri in tRsp.vItems)
							{
								if (!dictBlacklist.ContainsKey(ri.lUid))
								{
									BlacklistItem bi = new BlacklistItem();
									bi.lUid = ri.lUid;

									if (true == tRsp.mUserProfile.TryGetValue(bi.lUid, out ZENTERIX.UserProfile up))
									{
										bi.sNick = up.tPresenterBase.sPresenterName.Length > 0 ? up.tPresenterBase.sPresenterName : up.tUserBase.sNickName;
										bi.sAvatar = up.tUserBase.sAvatarUrl;
										blacklist.Add(bi);
										// The indexer is used here where the contact list uses
										// Add. A key already present is overwritten rather than
										// throwing, and the ContainsKey check above normally keeps
										// out duplicates.
										dictBlacklist[bi.lUid] = bi;
									}
									else
									{
										LogHelper.LogInfo(string.Format("[IM] ReqBlacklist relation list UserProfile doesn't contain {0}", bi.lUid));
									}
								}
							}
							if (1 == tRsp.iHasMore)
							{
								_iPageBlacklist++;
							}
							else
							{
								bMoreBlacklist = false;
							}

							Application.Current.Dispatcher.InvokeAsync(() =>
							{
								try
								{
									foreach (var bi in blacklist)
										vBlacklistItem.Add(bi);
								}
								catch
								{
								}
							});
						}
						catch (Exception e)
						{
							LogHelper.LogError("IMVM ReqBlacklist Exception: " + e.Message);
						}
					}, 1);
				})
				{IsBackground = true};
				thread.Start();
			}
			catch (Exception e)
			{
				LogHelper.LogError("IMVM ReqBlacklist Exception: " + e.Message);
			}
		}

		//搜索
		public void ReqSearch(string strKeyword, bool bScroll = false)
		{
			try
			{
				// Routes the keyword to the search for the active tab. Any other tab mode sends
				// nothing.
				if (SearchTabMode.STM_Anchor == eSearchTabMode)
				{
					ReqSearchAnchor(strKeyword, bScroll);
				}
				else if (SearchTabMode.STM_User == eSearchTabMode)
				{
					ReqSearchUser(strKeyword, bScroll);
				}
			}
			catch
            {
            }
		}

		//搜索主播
		private void ReqSearchAnchor(string strKeyword, bool bScroll)
		{
			try
			{
				// A new keyword restarts at page 1. The same keyword without bScroll returns, so a
				// repeated search is not resent. With bScroll the page advances and stops once it
				// passes the last page.
				if (_strAnchorKeyword != strKeyword)
				{
					_strAnchorKeyword = strKeyword;
					_iAnchorSearchPageNum = 1;
				}
				else
				{
					if (!bScroll)
						return;
					_iAnchorSearchPageNum++;
					// The page count is the total divided by the page size, rounded up. For
					// example, a total of 45 with a page size of 20 gives 2 + 1 = 3, so page 4
					// returns here. A total of -1 skips the limit.
					if (_iAnchorSearchPageNum != 0 && _iAnchorSearchTotal != -1 &&
						_iAnchorSearchPageNum > (_iAnchorSearchTotal / _iPageSize + (_iAnchorSearchTotal % _iPageSize > 0 ? 1 : 0)))
						return;
				}

				ZENTERIX.GetResultByKeyWordReq tReq = new ZENTERIX.GetResultByKeyWordReq();
				tReq.tId = IMService.Instance.userId;
				tReq.sKeyWord = strKeyword;
				tReq.iTerminalType = 1;
				// The same page number and page size are sent for the live, article and presenter
				// sections, but only the presenter results are read from the reply.
				tReq.iLiveFirstPageNum = tReq.iArtFirstPageNum = tReq.iPresentFirstPageNum = _iAnchorSearchPageNum;
				tReq.iLivePageSize = tReq.iArtPageSize = tReq.iPresentPageSize = _iPageSize;
				tReq.iForLoLBox = 0;

				ObservableCollection<ContactsItem> collecSearchResult = new ObservableCollection<ContactsItem>();
				byte[] tReqPacket = Wup.WupHelper.MakeupPacket(tReq, "liveui", "getResultByKeyWord").Encode();
				IMService.Instance.Net.TafReq(
				tReqPacket,
				tReq,
				(iSuccess, retCode, reqContext, rspPack) =>
				{
					try
					{
						LogHelper.LogInfo(string.Format("IMVM ReqSearchAnchor Response: iSuccess={0}, ret={1}", iSuccess, retCode));
						if (iSuccess != 0 || rspPack == null)
							return;
						Wup.UniPacket rsp = new Wup.UniPacket();
						rsp.Decode(rspPack, 0);
						ZENTERIX.GetResultByKeyWordRsp tRsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetResultByKeyWordRsp>(rsp);
						if (tRsp == null)
						{
							LogHelper.LogInfo(string.Format("IMVM ReqSearchAnchor packet = null"));
							return;
						}

						// iPresentTotalNum becomes the paging limit for the next scroll and
						// decides between SR_Found and SR_Empty.
						_iAnchorSearchTotal = tRsp.iPresentTotalNum;
						if (_iAnchorSearchTotal > 0)
						{
							eSearchResult = SearchResult.SR_Found;
						}
						else
						{
							eSearchResult = SearchResult.SR_Empty;
						}

						if (tRsp.bGetSearchResult)
						{
							foreach (var si in tRsp.vPresenterInfo)
							{
								ContactsItem ci = new ContactsItem();
								ci.lUid = si.lPresenterId;
								ci.iFansNum = (Int32)si.lSubscribe;
								ci.iLevel = (Int32)si.iLevel;
								ci.sAvatar = si.sAvatarUrl;
								ci.sNick = si.sNickName;
								collecSearchResult.Add(ci);
							}
						}
						Application.Current.Dispatcher.InvokeAsync(() =>
						{
							// The anchor results are replaced with this page alone, unlike the
							// user search, which appends.
							vSearchAnchorItem = collecSearchResult;
						});
					}
					catch (Exception e)
					{
						LogHelper.LogError("IMVM ReqSearchAnchor Exception: " + e.Message);
					}
				}, 1);
			}
			catch (Exception e)
			{
				LogHelper.LogError("IMVM ReqSearchAnchor Exception: " + e.Message);
			}
		}

		//搜索用户
		private void ReqSearchUser(string strKeyword, bool bScroll)
		{
			try
			{
				// User search pages start at 0. A new keyword clears lsSearchUser at once and
				// clears vSearchUserItem on the dispatcher before the first page is requested.
				if (_strUserKeyword != strKeyword)
				{
					_strUserKeyword = strKeyword;
					_iUserSearchPageNum = 0;
					lsSearchUser.Clear();
					Application.Current.Dispatcher.InvokeAsync(() =>
					{
						vSearchUserItem.Clear();
					});
				}
				else
				{
					if (!bScroll)
						return;
					_iUserSearchPageNum++;
					// The limit uses integer division. For example, a total of 45 with a page size
					// of 20 gives 2, so pages 0 to 2 are requested and page 3 returns here.
					if (_iUserSearchTotal != -1 && _iUserSearchPageNum > _iUserSearchTotal / _iPageSize)
						return;
				}

				ZENTERIX.AdminUserNickSearchReq tReq = new ZENTERIX.AdminUserNickSearchReq();
				tReq.tId = IMService.Instance.userId;
				// The search goes by nickname only: lUid is sent as 0 and sNick carries the
				// keyword.
				tReq.lUid = 0;
				tReq.sNick = _strUserKeyword;
				tReq.iPageNum = _iUserSearchPageNum;
				tReq.iPageSize = _iPageSize;

				byte[] tReqPacket = Wup.WupHelper.MakeupPacket(tReq, "commui", "adminUserNickSearch").Encode();
				IMService.Instance.Net.TafReq(
				tReqPacket,
				tReq,
				(iSuccess, retCode, reqContext, rspPack) =>
				{
					try
					{
						LogHelper.LogInfo(string.Format("IMVM ReqSearchAnchor Response: id={0}, ret={1}", iSuccess, retCode));
						Wup.UniPacket rsp = new Wup.UniPacket();
						rsp.Decode(rspPack, 0);
						ZENTERIX.AdminUserNickSearchRsp tRsp = Wup.WupHelper.PacketToResp<ZENTERIX.AdminUserNickSearchRsp>(rsp);
						if (tRsp == null)
						{
							LogHelper.LogInfo(string.Format("IMVM ReqSearchAnchor packet = null"));
							return;
						}

						_iUserSearchTotal = tRsp.iTotal;
						if (_iUserSearchTotal > 0)
						{
							eSearchResult = SearchResult.SR_Found;
						}
						else
						{
							eSearchResult = SearchResult.SR_Empty;
						}

						// lsNewUser holds only this page, so the dispatcher appends just the new
						// rows, while lsSearchUser keeps every page for the current keyword.
						List<ContactsItem> lsNewUser = new List<ContactsItem>();
						foreach (var si in tRsp.vUserNickInfo)
						{
							ContactsItem ci = new ContactsItem();
							ci.iLevel = si.iUserLevel;
							ci.lUid = si.lUid;
							ci.sAvatar = si.sAvatarUrl;
							ci.sNick = si.sNick;
							lsSearchUser.Add(ci);
							lsNewUser.Add(ci);
						}
						Application.Current.Dispatcher.InvokeAsync(() =>
						{
							foreach (ContactsItem ci in lsNewUser)
							{
								vSearchUserItem.Add(ci);
							}
						});
					}
					catch (Exception e)
					{
						LogHelper.LogError("IMVM ReqSearchAnchor Exception: " + e.Message);
					}
				}, 1);
			}
			catch (Exception e)
			{
				LogHelper.LogError("IMVM ReqSearchAnchor Exception: " + e.Message);
			}
		}

		//关注好友
		public void ReqSubscribeOther(long lUid)
		{
			// Sends an addSubscribe request with iOp 1 for lUid and handles the result both in the
			// UI and on MsgBus.
			try
			{
				ZENTERIX.ModRelationReq tReq = new ZENTERIX.ModRelationReq();
				tReq.tId = IMService.Instance.userId;
				tReq.lUid = lUid;
				tReq.iOp = 1;
				byte[] tReqPacket = Wup.WupHelper.MakeupPacket(tReq, "huyauserui", "addSubscribe").Encode();
				IMService.Instance.Net.TafReq(
				tReqPacket,
				tReq,
				(iSuccess, retCode, reqContext, rspPack) =>
				{
					try
					{
						LogHelper.LogInfo(string.Format("IMVM ReqSubscribeOther Response: id={0}, ret={1}", iSuccess, retCode));
						// For retCode 929, a UserSafeVerify message is serialized and posted on
						// MsgBus, and the response package is not decoded.
						if (retCode == 929)
						{
							VelreNex.WelriVo.UserSafeVerify tMsg = new VelreNex.WelriVo.UserSafeVerify();
							Wup.Jce.JceOutputStream os = new Wup.Jce.JceOutputStream();
							tMsg.WriteTo(os);
							IMService.Instance.MsgBus.PostMsg(tMsg.ToString(), os.toByteArray());
						}
						else
						{
							ZENTERIX.ModRelationRsp tRsp = new ZENTERIX.ModRelationRsp();
							Wup.UniPacket rsp = new Wup.UniPacket();
							rsp.Decode(rspPack, 0);
							// This overload returns a result code and fills tRsp. Success needs
							// both iResult 0 and an empty sMessage.
							int iResult = Wup.WupHelper.PacketToResp<ZENTERIX.ModRelationRsp>(rsp, out tRsp);
							LogHelper.LogInfo(string.Format("[IM]subscribe, error:{0}", tRsp.sMessage));
							if (iResult == 0)
							{
								_tipsTimer.Start();
								Application.Current.Dispatcher.InvokeAsync(() =>
								{
									if (tRsp.sMessage == "")
									{
										// The item marked as subscribed and inserted into the
										// contacts is curContacts, not an item looked up by lUid.
										curContacts.bSubscribe = true;
										sTips = "关注成功";
										bShowSubscribeTips = true;
										if (dictMsgSession.ContainsKey(lUid))
                                        {
											dictMsgSession[lUid].iRelation = tRsp.iNewRelation;
										}
										// The contact is added at the top only when the new
										// relation has bit value 1 set and the user is not yet in
										// dictContacts. This keeps the list and the dictionary in
										// step.
										if ((tRsp.iNewRelation & 1) == 1 && !dictContacts.ContainsKey(lUid))
										{
											vContactsItem.Insert(0, curContacts);
											dictContacts.Add(lUid, curContacts);
										}
										// Set before UpdateSubscribe posts the state change on
										// MsgBus.
										_ownClickSubscribed = true;
										UpdateSubscribe(lUid, true);
									}
									else
									{
										curContacts.bSubscribe = false;
										LogHelper.LogInfo(string.Format("[IM]subscribe error:{0}", tRsp.sMessage));
									}
								});			
                            }
							else if (903 == iResult)
							{
								MessageBox("去整理", "知道了", tRsp.sMessage, "https://i.portal.example/index.php?m=Subscribe");
							}
                            else if (905 == iResult)
                            {
								MessageBox("去看看", "知道了", tRsp.sMessage, "https://i.portal.example/index.php?m=UserLevel");
							}
							else if (907 == iResult)
							{
								MessageBox("去看看", "知道了", tRsp.sMessage, "https://i.portal.example/index.php?m=UserLevel");
							}
							else if (914 == iResult)
							{
								MessageBox("立即绑定", "以后再说", tRsp.sMessage, "https://i.portal.example/index.php?m=Subscribe");
							}
							else
							{
								MessageBox("确定", "", tRsp.sMessage, "");
							}
						}
					}
					catch (Exception e)
					{
						LogHelper.LogError(e.Message);
					}
				}, 1);
			}
			catch (Exception e)
			{
				LogHelper.LogError("IMVM ReqSubscribeOther Exception: " + e.Message);
			}
		}

		//关注好友状态变更信号
		public void UpdateSubscribe(long pid, bool subscribe)
		{
			try
			{
				// Serializes an UpdateSubscribeState with Jce and posts it on MsgBus under the
				// message's ToString name. Failures are swallowed.
				VelreNex.WelriVo.UpdateSubscribeState tUSSMsg = new VelreNex.WelriVo.UpdateSubscribeState();
				tUSSMsg.lPid = pid;
				tUSSMsg.bSubscribe = subscribe;
				Wup.Jce.JceOutputStream os = new Wup.Jce.JceOutputStream();
				tUSSMsg.WriteTo(os);
				IMService.Instance.MsgBus.PostMsg(tUSSMsg.ToString(), os.toByteArray());
			}
			catch
            {
            }
		}

		//取消关注
		public void ReqUnsubscribeOther(long lUid)
		{
			try
			{
				ZENTERIX.ModRelationReq tReq = new ZENTERIX.ModRelationReq();
				tReq.tId = IMService.Instance.userId;
				tReq.lUid = lUid;
				// The mirror of ReqSubscribeOther, using iOp 2 and delSubscribe. Here the success
				// tips are set directly in the callback, and the contact is not removed from
				// vContactsItem.
				tReq.iOp = 2;
				byte[] tReqPacket = Wup.WupHelper.MakeupPacket(tReq, "huyauserui", "delSubscribe").Encode();
				IMService.Instance.Net.TafReq(
				tReqPacket,
				tReq,
				(iSuccess, retCode, reqContext, rspPack) =>
				{
					try
					{
						LogHelper.LogInfo(string.Format("IMVM ReqUnsubscribeOther Response: id={0}, ret={1}", iSuccess, retCode));
						if (retCode == 929)
						{
							VelreNex.WelriVo.UserSafeVerify tMsg = new VelreNex.WelriVo.UserSafeVerify();
							Wup.Jce.JceOutputStream os = new Wup.Jce.JceOutputStream();
							tMsg.WriteTo(os);
							IMService.Instance.MsgBus.PostMsg(tMsg.ToString(), os.toByteArray());
                        }
                        else
                        {
							ZENTERIX.ModRelationRsp tRsp = new ZENTERIX.ModRelationRsp();
							Wup.UniPacket rsp = new Wup.UniPacket();
							rsp.Decode(rspPack, 0);
							int iResult = Wup.WupHelper.PacketToResp<ZENTERIX.ModRelationRsp>(rsp, out tRsp);
							if (iResult == 0)
							{
								_tipsTimer.Start();
								if (tRsp.sMessage == "")
								{
									sTips = "取消关注成功";
									bShowSubscribeTips = true;
									UpdateSubscribe(lUid, false);
								}
								else
								{
									// A non-empty sMessage means the server declined, so
									// curContacts is shown as subscribed again.
									curContacts.bSubscribe = true;
									LogHelper.LogInfo("[IM]unsubscribe err:" + tRsp.sMessage);
								}
							}
							else
							{
								LogHelper.LogInfo(string.Format("[IM]unsubscribe err:{0}", tRsp.sMessage));
								// A non-zero result is logged and its message shown in a dialog.
								MessageBox("确定", "", tRsp.sMessage, "");
							}
						}
					}
					catch (Exception e)
					{
						LogHelper.LogError("IMVM ReqSearchAnchor Exception: " + e.Message);
					}
				}, 1);
			}
			catch (Exception e)
			{
				LogHelper.LogError("IMVM ReqUnsubscribeOther Exception: " + e.Message);
			}
		}

		//拉黑好友
		public void ReqBlacklistOther(long lUid)
		{
			try
			{
				ZENTERIX.ModRelationReq tReq = new ZENTERIX.ModRelationReq();
				tReq.tId = IMService.Instance.userId;
				tReq.lUid = lUid;
				// Blocks lUid with iOp 4 and addBlack. On success it moves the user out of the
				// session and contact lists into the blacklist.
				tReq.iOp = 4;
				byte[] tReqPacket = Wup.WupHelper.MakeupPacket(tReq, "huyauserui", "addBlack").Encode();
				IMService.Instance.Net.TafReq(
				tReqPacket,
				tReq,
				(iSuccess, retCode, reqContext, rspPack) =>
				{
					try
					{
						LogHelper.LogInfo(string.Format("IMVM ReqBlacklistOther Response: id={0}, ret={1}, lUid={2}", iSuccess, retCode, lUid));
						if (iSuccess != 0 || rspPack == null)
							return;
						ZENTERIX.ModRelationRsp tRsp = new ZENTERIX.ModRelationRsp();
						Wup.UniPacket rsp = new Wup.UniPacket();
						rsp.Decode(rspPack, 0);
						int iResult = Wup.WupHelper.PacketToResp<ZENTERIX.ModRelationRsp>(rsp, out tRsp);
						if (iResult == 0)
						{
							if (tRsp.sMessage == "")
							{
								BlacklistItem bi = new BlacklistItem();
								// The session is taken from dictMsgSession, then from
								// curMsgSession if its id matches, and otherwise an empty
								// MsgSession supplies blank fields.
								MsgSession ms = dictMsgSession.ContainsKey(lUid) ? dictMsgSession[lUid] : (curMsgSession.lId == lUid ? curMsgSession : new MsgSession());
								bi.sNick = ms.sTitle;
								bi.sAvatar = ms.sIcon;
								bi.lUid = lUid;
								// bi.iRelation is copied before the session's relation is updated
								// below, so it holds the relation from before the block.
								bi.iRelation = ms.iRelation;
								if (ms.lId != lUid && dictContacts.ContainsKey(lUid))
								{
									bi.sNick = dictContacts[lUid].sNick;
									bi.sAvatar = dictContacts[lUid].sAvatar;
								}

								if (dictMsgSession.ContainsKey(lUid))
                                {
                                                // The new relation is written to the stored session,
                                                // which the dispatcher block then removes.
                                                dictMsgSession[lUid].iRelation = tRsp.iNewRelation;
                                }
                                // A user already in dictBlacklist stops here. No UI change is made
                                // and DeleteSessionItem is not queued.
                                if (dictBlacklist.ContainsKey(bi.lUid))
                                {
                                    return;
                                }
                                // The blocked item is built from the session stored for lUid, or
                                // from the contact entry when no such session exists.
                                dictBlacklist[bi.lUid] = bi;
                                // On the UI thread: clears the selection and nick, puts the
                                // blocked user first in vBlacklistItem, and removes the user's
                                // sessions and contact entry.
                                Application.Current.Dispatcher.InvokeAsync(() =>
                                {
                                    eMsgMode = MsgMode.MM_Unselected;
                                    sCurNick = "";
                                    vBlacklistItem.Insert(0, bi);
                                    bBlacklistTips = true;
                                    // bi.lUid was set to lUid, so bBlacklistChecked comes from bit
                                    // value 4 of the earlier relation. For example, 5 gives true
                                    // and 1 gives false.
                                    if (bi.lUid == lUid)
                                    {
                                        bBlacklistChecked = ((bi.iRelation & 4) != 0);
                                    }
                                    if (dictMsgSession.ContainsKey(bi.lUid))
                                    {
                                        // A stranger session is removed from the stranger list and
                                        // dictionary, and the stranger summary is refreshed. Any
                                        // other session is removed from vFriendMsgSession.
                                        if (dictStrangerMsgSession.ContainsKey(bi.lUid))
                                        {
                                                        vStrangerMsgSession.Remove(dictStrangerMsgSession[bi.lUid]);
                                            dictStrangerMsgSession.Remove(bi.lUid);
                                            UpdateStrangerLatestMsg();
                                        }
                                        else
                                        {
                                                        vFriendMsgSession.Remove(dictMsgSession[bi.lUid]);
                                        }
                                        dictMsgSession.Remove(bi.lUid);
                                    }
                                    if (dictContacts.ContainsKey(bi.lUid))
                                    {
                                        vContactsItem.Remove(dictContacts[bi.lUid]);
                                        dictContacts.Remove(bi.lUid);
                                    }
                                    if (lUid == curMsgSession.lId)
                                    {
                                        curMsgSession = new MsgSession();
                                    }
                                });
                                // DeleteSessionItem runs on the thread pool, so it can finish
                                // before or after the dispatcher block above.
                                System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(delegate (object state1)
                                {
									DeleteSessionItem(bi.lUid);
                                }));
                            }
							else
							{
								// A non-empty sMessage clears the blacklist check state. A
								// non-zero iResult changes nothing.
								bBlacklistChecked = false;
							}
						}
					}
					catch
					{
					}
				}, 1);
			}
			catch (Exception e)
			{
				LogHelper.LogError("IMVM ReqBlacklistOther Exception: " + e.Message);
			}
		}

	}
}
