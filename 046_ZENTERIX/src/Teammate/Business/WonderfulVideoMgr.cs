/*
 * Plays a looping list of videos for a room, keyed by a presenter id (`_lPid`). `Init` stores the
 * play, stop and seek callbacks. The entry points (`EntryRoomFromHall`, `EntryRoom`, `EndReach`)
 * all lead to `DoVideo`. `DoVideo` first asks the server for the room list until `_lPid`,
 * `RoomInfo.sVideoRoomId` and `_sVideoRoomId` agree, and only then asks for the video list. The
 * video-list reply gives a server offset, which `_playVideo` turns into a video index and a seek
 * position. All requests are asynchronous, and each callback reads the shared `_lPid` to decide
 * whether its reply still applies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTERIX;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdNet;
using Wup;
using Zenterix.Teammate.ViewModel.Model;

namespace Zenterix.Teammate.Business
{
    public class WonderfulVideoMgr
    {
        //播放视频 string url
        private Action<string> Play;
        //跳转 long offset
        private Action<long> Seek;
        //退出停止播放
        private Action Stop;

        /// <summary>
        /// Last list handed to `_playVideo`; it is kept as a reference, so `lAllTime` is recomputed
        /// only when a different list object arrives.
        /// </summary>
        private List<MAVRVideoInfo> VideoList;
        /// <summary>
        /// Sum of every duration in `VideoList`, used as the modulo divisor; if it is 0 the modulo
        /// throws, the catch swallows it and nothing plays.
        /// </summary>
        private long lAllTime;
        /// <summary>
        /// Current presenter id; 0 means no room, and `DoVideo` stops early for it.
        /// </summary>
        private long _lPid; 
        
        //房间信息
        public PresenterRoomInfo RoomInfo { get; set; }= new PresenterRoomInfo();
        /// <summary>
        /// Written only by `_ReqWonderfulRoomAndDo`; `DoVideo` fetches the video list only once
        /// this equals `RoomInfo.sVideoRoomId`.
        /// </summary>
        private string _sVideoRoomId="";

        public WonderfulVideoMgr(){}

        /// <summary>
        /// Also resets `_lPid` to 0; until this runs the callbacks are null, and every call to them
        /// is skipped.
        /// </summary>
        public void Init(Action<string> _play,Action _stop,Action<long> _seek)
        {
            try
            {
                this.Play=_play;
                this.Stop=_stop;
                this.Seek=_seek;
                _lPid=0;
            }
            catch{}
        }
        
        /// <summary>
        /// Reads only the first room of the reply; an empty or null list sets `bExist` false and
        /// starts no playback.
        /// </summary>
        private void _ReqWonderfulRoomAndDoVideo()
        {
            try
            {
                MAVRGetPresenterRoomListReq req = new MAVRGetPresenterRoomListReq();
                req.tId=new UserId();
                NetImpl.Impl.loginProxy.FillUserId(req.tId);
                req.lPid=_lPid;
                
                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "maui", "mavrGetPresenterRoomList");
                tafReq.eReqMode = TafReq.ReqModeTag.E_REQ_RSP;
                tafReq.act = (obj) =>
                {
                    try
                    {
                        // A null reply leaves `RoomInfo` as it was.
                        if (obj == null)
                        {
                            return;
                        }
                        var rsp = WupHelper.PacketToResp<MAVRGetPresenterRoomListRsp>(obj);
                        if(rsp!=null&&rsp.tVideoRoom!=null&&rsp.tVideoRoom.Count>0)
                        {
                            RoomInfo.bExist=true;
                            RoomInfo.sIcon=rsp.tVideoRoom[0].sCoverPic;
                            RoomInfo.sRoomName=rsp.tVideoRoom[0].sVideoRoomName;
                            RoomInfo.sRoomId=rsp.tVideoRoom[0].lOriginalRoomID.ToString();
                            RoomInfo.sVideoRoomId=rsp.tVideoRoom[0].sVideoRoomID; 
                            RoomInfo.sHotCount=rsp.tVideoRoom[0].iUserCount.ToString();
                            // `_sVideoRoomId` is not set here, so on a first hall entry this
                            // `DoVideo` finds it still `""`, sends the room-list request again
                            // through `_ReqWonderfulRoomAndDo`, and only then reaches the video
                            // list.
                            DoVideo(_lPid);
                        }
                        else
                        {
                            RoomInfo.bExist=false;
                        }
                    }
                    catch { }
                };

                NetImpl.Impl.NetRequest(tafReq);
            }
            catch { }
        }
         
        /// <summary>
        /// Same request as `_ReqWonderfulRoomAndDoVideo`, but it also records `_sVideoRoomId`,
        /// which is what lets the following `DoVideo` pass its check.
        /// </summary>
        private void _ReqWonderfulRoomAndDo()
        {
            try
            {
                MAVRGetPresenterRoomListReq req = new MAVRGetPresenterRoomListReq();
                req.tId=new UserId();
                NetImpl.Impl.loginProxy.FillUserId(req.tId);
                req.lPid=_lPid;
                
                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "maui", "mavrGetPresenterRoomList");
                tafReq.eReqMode = TafReq.ReqModeTag.E_REQ_RSP;
                tafReq.act = (obj) =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }
                        var rsp = WupHelper.PacketToResp<MAVRGetPresenterRoomListRsp>(obj);
                        if(rsp!=null&&rsp.tVideoRoom!=null&&rsp.tVideoRoom.Count>0)
                        {
                            RoomInfo.bExist=true;
                            RoomInfo.sIcon=rsp.tVideoRoom[0].sCoverPic;
                            RoomInfo.sRoomName=rsp.tVideoRoom[0].sVideoRoomName;
                            RoomInfo.sRoomId=rsp.tVideoRoom[0].lOriginalRoomID.ToString();
                            RoomInfo.sVideoRoomId=rsp.tVideoRoom[0].sVideoRoomID; 
                            RoomInfo.sHotCount=rsp.tVideoRoom[0].iUserCount.ToString();
                            _sVideoRoomId=rsp.tVideoRoom[0].sVideoRoomID; 
                            DoVideo(_lPid);
                        }
                        else
                        {
                            RoomInfo.bExist=false;
                        }
                    }
                    catch { }
                };

                NetImpl.Impl.NetRequest(tafReq);
            }
            catch { }
        }
        
        /// <summary>
        /// Re-requests the video list for the same id; playback restarts at whatever offset the
        /// server returns.
        /// </summary>
        public void EndReach()
        {
            try
            {
                DoVideo(_lPid);
            }
            catch { }
        }
        
        /// <summary>
        /// For a new id, `DoVideo` stops playback and fetches room info before any video.
        /// </summary>
        public void EntryRoom(long lPid)
        {
            try
            {
                DoVideo(lPid);
            }
            catch { }
        }
        
        public void EntryRoomFromHall(long lPid)
        {
            try
            {
                _lPid=lPid;
                _ReqWonderfulRoomAndDoVideo();
            }
            catch { }
        }
			
        /// <summary>
        /// Setting `_lPid` to 0 makes any video-list reply still in flight fail its `lPid` check
        /// and be dropped.
        /// </summary>
        public void ExitRoom()
        {
            try
            {
                _lPid=0;
                if(Stop!=null)Stop();
                if(VideoList!=null)VideoList.Clear();
            }
            catch { }
        }
        
        private void DoVideo(long lPid)
        {
            // Stops only when switching to another id; the same id keeps the player running until
            // the new URL arrives.
            if(lPid!=_lPid)
            {
                if(Stop!=null)Stop();
            }
            if(VideoList!=null)VideoList.Clear();
            if(lPid==0)
            {
                return;
            }
            try
            {
                MAVRGetVideoListReq req = new MAVRGetVideoListReq();
                req.tId=new UserId();
                NetImpl.Impl.loginProxy.FillUserId(req.tId);
                //获得房间信息
                if (_lPid != lPid || RoomInfo == null || RoomInfo.sVideoRoomId == null||_sVideoRoomId != RoomInfo.sVideoRoomId)
                {
                     // `_lPid` is updated before the request, so the callback's `DoVideo(_lPid)`
                     // passes the id check instead of stopping playback again.
                     _lPid=lPid;
                    _ReqWonderfulRoomAndDo();
                    return;
               }
              
                req.sVideoRoomID=RoomInfo.sVideoRoomId;
                
                
                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "maui", "mavrGetVideoList");
                tafReq.eReqMode = TafReq.ReqModeTag.E_REQ_RSP;
                tafReq.act = (obj) =>
                {
                    // Drops replies for an id that is no longer current, for example after
                    // `ExitRoom` or a switch of room.
                    if(lPid!=_lPid)return;
                    var rsp = WupHelper.PacketToResp<MAVRGetVideoListRsp>(obj);
                    if(rsp!=null&&rsp.tVideoList.Count>0)
                    {
                        _playVideo(rsp.offset,rsp.tVideoList);
                    }
                };

                NetImpl.Impl.NetRequest(tafReq);
            }
            catch { }
        }
        
        /// <summary>
        /// Example: durations 100, 200 and 300 give `lAllTime` 600. An offset of 1450 gives 1450 %
        /// 600 = 250. 250 is not below 100, so 150 remains at index 1. 150 is below 200, so it
        /// plays video 1 and seeks to 150.
        /// </summary>
        private void _playVideo(long offset,List<MAVRVideoInfo> tVideoList)
        {
            try
            {
                if(VideoList!=tVideoList)
                {
                    VideoList=tVideoList;
                    lAllTime=0;
                    foreach(var vInfo in VideoList)
                    {
                        lAllTime+=vInfo.duration;
                    }
                }
                long lStartOffset=offset%lAllTime;
                int iIndex=0;
                foreach(var vInfo in VideoList)
                {
                    if(lStartOffset<vInfo.duration)break;
                    lStartOffset-=vInfo.duration;
                    iIndex++;
                }
                
                // Falls back to the first video if the loop walked past the end.
                if(iIndex>=VideoList.Count)iIndex=0;
                
                // `Play` comes first because the seek value is a position inside the video just
                // chosen.
                if(Play!=null)Play(VideoList[iIndex].url);
                if(Seek!=null)Seek(lStartOffset);
            }
            catch { }
        }
    }
}
