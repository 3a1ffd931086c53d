/*
 * Defines tagged Jce message structs in several namespaces, plus a named-pipe server that carries
 * such messages as length-prefixed frames. Each struct's WriteTo emits its properties under fixed
 * numeric tags, and its ReadFrom reads the same tags back, so the tag numbers, not the property
 * order, decide compatibility with the peer. ChannelPipeServer serves one pipe client at a time
 * and reads frames made of a 4-byte big-endian length and a payload. It turns each frame into a
 * UniPacket through WupHelper and queues it on an unbounded channel. A separate loop drains that
 * channel into ActionReceived, and SendMessage writes packets back using the same framing.
 */
#pragma warning disable 1591
#pragma warning disable 612
#pragma warning disable 108

using System;
using System.Text;
using System.Threading.Channels;
using System.Threading.Tasks;
using System.Net.Sockets;
using System.Collections.Generic;
using Wup;
using Wup.Jce;

namespace VelreNex.Applet
{
/// <summary>
/// Carries nine fields under tags 0 to 8; sNobleName starts as an empty string, so a freshly
/// constructed instance has no null string to write.
/// </summary>
public class UserNobleInfo : JceStruct {
    public long lUid
    {
        get;
        set;
    }

    public long lPid
    {
        get;
        set;
    }

    public long lValidDate
    {
        get;
        set;
    }

    public string sNobleName
    {
        get;
        set;
    } = "";

    public int iNobleLevel
    {
        get;
        set;
    }

    public int iNoblePet
    {
        get;
        set;
    }

    public int iNobleStatus
    {
        get;
        set;
    }

    public int iNobleType
    {
        get;
        set;
    }

    public int iRemainDays
    {
        get;
        set;
    }

    /// <summary>
    /// OR-ing a value with 0 leaves it unchanged, so each numeric field is written as is; the
    /// second argument is the tag ReadFrom must use to find the field again.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) 
    {
        _os.Write(this.lUid | 0, 0);
        _os.Write(this.lPid | 0, 1);
        _os.Write(this.lValidDate | 0, 2);
        _os.Write(this.sNobleName, 3, require: true);
        _os.Write(this.iNobleLevel | 0, 4);
        _os.Write(this.iNoblePet | 0, 5);
        _os.Write(this.iNobleStatus | 0, 6);
        _os.Write(this.iNobleType | 0, 7);
        _os.Write(this.iRemainDays | 0, 8);
    }

    /// <summary>
    /// Each Read is given the property's current value and its tag, and the result is assigned
    /// back; keep these tags identical to WriteTo's or fields land in the wrong properties.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) 
    {
        this.lUid = _is.Read(this.lUid, 0, require: false);
        this.lPid = _is.Read(this.lPid, 1, require: false);
        this.lValidDate = _is.Read(this.lValidDate, 2, require: false);
        this.sNobleName = _is.Read(this.sNobleName, 3, require: false);
        this.iNobleLevel = _is.Read(this.iNobleLevel, 4, require: false);
        this.iNoblePet = _is.Read(this.iNoblePet, 5, require: false);
        this.iNobleStatus = _is.Read(this.iNobleStatus, 6, require: false);
        this.iNobleType = _is.Read(this.iNobleType, 7, require: false);
        this.iRemainDays = _is.Read(this.iRemainDays, 8, require: false);
    }
}

/// <summary>
/// Request struct with seven fields under tags 0 to 6; its three string fields start as empty
/// strings.
/// </summary>
public class GetNextVedioReq : JceStruct {
    public long lUId
    {
        get;
        set;
    }

    public int iMode
    {
        get;
        set;
    }

    public string sTaskId
    {
        get;
        set;
    } = "";

    public int iRound
    {
        get;
        set;
    }

    public int iRoundMax
    {
        get;
        set;
    }

    public string sADuuid
    {
        get;
        set;
    } = "";

    public string sReqType
    {
        get;
        set;
    } = "";

    /// <summary>
    /// Tags run 0 to 6 in declaration order; a new field needs a new tag rather than a renumbering,
    /// because ReadFrom on the other side locates each field by its tag.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) 
    {
        _os.Write(this.lUId | 0, 0);
        _os.Write(this.iMode | 0, 1);
        _os.Write(this.sTaskId, 2, require: true);
        _os.Write(this.iRound | 0, 3);
        _os.Write(this.iRoundMax | 0, 4);
        _os.Write(this.sADuuid, 5, require: true);
        _os.Write(this.sReqType, 6, require: true);
    }

    public override void ReadFrom(JceInputStream _is) 
    {
        this.lUId = _is.Read(this.lUId, 0, require: false);
        this.iMode = _is.Read(this.iMode, 1, require: false);
        this.sTaskId = _is.Read(this.sTaskId, 2, require: false);
        this.iRound = _is.Read(this.iRound, 3, require: false);
        this.iRoundMax = _is.Read(this.iRoundMax, 4, require: false);
        this.sADuuid = _is.Read(this.sADuuid, 5, require: false);
        this.sReqType = _is.Read(this.sReqType, 6, require: false);
    }
}
}

namespace VelreNex.Anchor
{
/// <summary>
/// ReadFrom is declared before WriteTo here, but both use tags 0 to 3 for the same four fields,
/// which keeps them symmetric.
/// </summary>
public class StartAnchorLauncherNotice : JceStruct 
{
    public string sLogDir
    {
        get;
        set;
    } = "";

    public string sPresentNick
    {
        get;
        set;
    } = "";

    public long lPid
    {
        get;
        set;
    }

    public string sVersion
    {
        get;
        set;
    } = "";


    public override void ReadFrom(JceInputStream _is) 
    {
        this.sLogDir = _is.Read(this.sLogDir, 0, require: false);
        this.sPresentNick = _is.Read(this.sPresentNick, 1, require: false);
        this.lPid = _is.Read(this.lPid, 2, require: false);
        this.sVersion = _is.Read(this.sVersion, 3, require: false);
    }

    public override void WriteTo(JceOutputStream _os) 
    {
        _os.Write(this.sLogDir, 0, require: true);
        _os.Write(this.sPresentNick, 1, require: true);
        _os.Write(this.lPid | 0, 2);
        _os.Write(this.sVersion, 3, require: true);
    }
}

/// <summary>
/// Carries a single 64-bit value under tag 0.
/// </summary>
public class AnchorLogUploadStartCheckNotice : JceStruct 
{
    public long lUid
    {
        get;
        set;
    }

    public override void ReadFrom(JceInputStream _is) 
    {
        this.lUid = _is.Read(this.lUid, 0, require: false);
    }

    public override void WriteTo(JceOutputStream _os) 
    {
        _os.Write(this.lUid | 0, 0);
    }
}
}
namespace ELCrossMsg
{
/// <summary>
/// Pairs an integer iUri at tag 0 with an opaque byte payload vData at tag 1; vData has no
/// initializer and stays null until it is set or read.
/// </summary>
public class CrossMsg : JceStruct 
{
    public int iUri
    {
        get;
        set;
    }

    public List<byte> vData
    {
        get;
        set;
    }

    public override void ReadFrom(JceInputStream _is) 
    {
        this.iUri = _is.Read(this.iUri, 0, require: false);
        this.vData = (List<byte>)_is.Read(this.vData, 1, require: false);
    }

    public override void WriteTo(JceOutputStream _os) 
    {
        _os.Write(this.iUri | 0, 0);
        _os.Write(this.vData, 1);
    }
}

internal class CrossReady : JceStruct 
{
    public long lWndHandle
    {
        get;
        set;
    }

    public override void ReadFrom(JceInputStream _is) 
    {
        this.lWndHandle = (int)_is.Read(this.lWndHandle, 0, require: false);
    }

    public override void WriteTo(JceOutputStream _os) 
    {
        _os.Write(this.lWndHandle, 0);
    }
}

/// <summary>
/// Pairs a request id at tag 0 with a key and an argument string; JsonValueRsp uses the same tags 0
/// and 1 for the id and key and puts its value string at tag 2.
/// </summary>
internal class JsonValueReq : JceStruct 
{
    public int iReqId
    {
        get;
        set;
    }

    public string sKey
    {
        get;
        set;
    }

    public string sArgs
    {
        get;
        set;
    }

    public override void ReadFrom(JceInputStream _is) 
    {
        this.iReqId = _is.Read(this.iReqId, 0, require: false);
        this.sKey = _is.Read(this.sKey, 1, require: false);
        this.sArgs = _is.Read(this.sArgs, 2, require: false);
    }

    public override void WriteTo(JceOutputStream _os) 
    {
        _os.Write(this.iReqId | 0, 0);
        _os.Write(this.sKey, 1, require: true);
        _os.Write(this.sArgs, 2, require: true);
    }
}

public class JsonValueRsp : JceStruct 
{
    public int iReqId
    {
        get;
        set;
    }

    public string sKey
    {
        get;
        set;
    }

    public string sValue
    {
        get;
        set;
    }

    public override void ReadFrom(JceInputStream _is) 
    {
        this.iReqId = _is.Read(this.iReqId, 0, require: false);
        this.sKey = _is.Read(this.sKey, 1, require: false);
        this.sValue = _is.Read(this.sValue, 2, require: false);
    }

    public override void WriteTo(JceOutputStream _os) 
    {
        _os.Write(this.iReqId | 0, 0);
        _os.Write(this.sKey, 1, require: true);
        _os.Write(this.sValue, 2, require: true);
    }
}

/// <summary>
/// Key and value strings at tags 0 and 1; unlike the Applet structs, neither string has an
/// initializer, so both start null.
/// </summary>
internal class JsonData : JceStruct 
{
    public string sKey
    {
        get;
        set;
    }

    public string sValue
    {
        get;
        set;
    }

    public override void ReadFrom(JceInputStream _is) 
    {
        this.sKey = _is.Read(this.sKey, 0, require: false);
        this.sValue = _is.Read(this.sValue, 1, require: false);
    }

    public override void WriteTo(JceOutputStream _os) 
    {
        _os.Write(this.sKey, 0, require: true);
        _os.Write(this.sValue, 1, require: true);
    }
}

/// <summary>
/// Same layout as MsgGoWebRouter, with the path at tag 0 and the parameters at tag 1, so the two
/// types encode to identical bytes for equal field values.
/// </summary>
internal class MsgGoLocalRouter : JceStruct
{
    public string sPath
    {
        get;
        set;
    }

    public string sParams
    {
        get;
        set;
    }

    public override void ReadFrom(JceInputStream _is)
    {
        this.sPath = _is.Read(this.sPath, 0, require: false);
        this.sParams = _is.Read(this.sParams, 1, require: false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.sPath, 0, require: true);
        _os.Write(this.sParams, 1, require: true);
    }
}

internal class MsgGoWebRouter : JceStruct
{
    public string sPath
    {
        get;
        set;
    }

    public string sParams
    {
        get;
        set;
    }

    public override void ReadFrom(JceInputStream _is)
    {
        this.sPath = _is.Read(this.sPath, 0, require: false);
        this.sParams = _is.Read(this.sParams, 1, require: false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.sPath, 0, require: true);
        _os.Write(this.sParams, 1, require: true);
    }
}
/// <summary>
/// Key at tag 0 and argument string at tag 1, the same shape as JsonData but with its own type
/// name.
/// </summary>
internal class MsgNotify : JceStruct
{
    public string sKey
    {
        get;
        set;
    }

    public string sArgs
    {
        get;
        set;
    }

    public override void ReadFrom(JceInputStream _is)
    {
        this.sKey = _is.Read(this.sKey, 0, require: false);
        this.sArgs = _is.Read(this.sArgs, 1, require: false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.sKey, 0, require: true);
        _os.Write(this.sArgs, 1, require: true);
    }
}

public class MsgShowWebWnd : JceStruct 
{
    public bool bShow
    {
        get;
        set;
    }

    public override void ReadFrom(JceInputStream _is) 
    {
        this.bShow = _is.Read(this.bShow, 0, require: false);
    }

    public override void WriteTo(JceOutputStream _os) 
    {
        _os.Write(this.bShow, 0);
    }
}

/// <summary>
/// Both iUri and iMsgId are long here, unlike CrossMsg's int iUri, so the two structs do not share
/// an encoding even though both carry a byte payload.
/// </summary>
internal class MsgTafPush : JceStruct 
{
    public long iUri
    {
        get;
        set;
    }

    public long iMsgId
    {
        get;
        set;
    }

    public List<byte> vData
    {
        get;
        set;
    }

    public override void ReadFrom(JceInputStream _is) 
    {
        this.iUri = _is.Read(this.iUri, 0, require: false);
        this.iMsgId = _is.Read(this.iMsgId, 1, require: false);
        this.vData = (List<byte>)_is.Read(this.vData, 2, require: false);
    }

    public override void WriteTo(JceOutputStream _os) 
    {
        _os.Write(this.iUri | 0, 0);
        _os.Write(this.iMsgId | 0, 1);
        _os.Write(this.vData, 2);
    }
}

/// <summary>
/// MsgTafReq and MsgTafRsp share one layout, a byte list at tag 0, so their encoded forms cannot be
/// told apart by content alone.
/// </summary>
internal class MsgTafReq : JceStruct 
{
    public List<byte> vData
    {
        get;
        set;
    }

    public override void ReadFrom(JceInputStream _is) 
    {
        this.vData = (List<byte>)_is.Read(this.vData, 0, require: false);
    }

    public override void WriteTo(JceOutputStream _os) 
    {
        _os.Write(this.vData, 0);
    }
}

internal class MsgTafRsp : JceStruct 
{
    public List<byte> vData
    {
        get;
        set;
    }

    public override void ReadFrom(JceInputStream _is) 
    {
        this.vData = (List<byte>)_is.Read(this.vData, 0, require: false);
    }

    public override void WriteTo(JceOutputStream _os) 
    {
        _os.Write(this.vData, 0);
    }
}

/// <summary>
/// Tags 0 to 3 hold the numeric id, two strings and an integer type; the two strings start null.
/// </summary>
internal class MsgUpdateUserId : JceStruct 
{
    public long lUid
    {
        get;
        set;
    }

    public string sGuid
    {
        get;
        set;
    }

    public string sToken
    {
        get;
        set;
    }

    public int iTokenType
    {
        get;
        set;
    }

    public override void ReadFrom(JceInputStream _is) 
    {
        this.lUid = _is.Read(this.lUid, 0, require: false);
        this.sGuid = _is.Read(this.sGuid, 1, require: false);
        this.sToken = _is.Read(this.sToken, 2, require: false);
        this.iTokenType = _is.Read(this.iTokenType, 3, require: false);
    }

    public override void WriteTo(JceOutputStream _os) 
    {
        _os.Write(this.lUid | 0, 0);
        _os.Write(this.sGuid, 1, require: true);
        _os.Write(this.sToken, 2, require: true);
        _os.Write(this.iTokenType | 0, 3);
    }
}

    /// <summary>
    /// Despite its deeper indentation, this is a namespace-level type in ELCrossMsg; it carries a
    /// pipe name at tag 0 and a log directory at tag 1.
    /// </summary>
    public class StartParams : JceStruct
    {
        public string sPipeName
        {
            get;
            set;
        }
        public string sLogDir
        {
            get;
            set;
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sPipeName = _is.Read(this.sPipeName, 0, require: false);
            this.sLogDir = _is.Read(this.sLogDir, 1, require: false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sPipeName, 0, require: true);
            _os.Write(this.sLogDir, 1, require: true);
        }
    }

/// <summary>
/// Width at tag 0 and height at tag 1, both plain ints.
/// </summary>
internal class MsgWndMsg : JceStruct 
{
    public int width
    {
        get;
        set;
    }

    public int height
    {
        get;
        set;
    }

    public override void ReadFrom(JceInputStream _is) 
    {
        this.width = _is.Read(this.width, 0, require: false);
        this.height = _is.Read(this.height, 1, require: false);
    }

    public override void WriteTo(JceOutputStream _os) 
    {
        _os.Write(this.width | 0, 0);
        _os.Write(this.height | 0, 1);
    }
}
}

namespace ChannelPipe
{
using System.Buffers;
using System.Net.Sockets;
using System.Runtime;


    #region 客户端进程
    /// <summary>
    /// Serves one connected client at a time: a background task accepts a connection, reads frames
    /// until the connection ends, then opens a new pipe instance and waits again. Received packets
    /// pass through m_channelPackets, so ActionReceived runs on RunMsgLoop rather than on the read
    /// loop.
    /// </summary>
    internal class ChannelPipeServer
    {
        /// <summary>
        /// Unbounded, so WriteAsync from the reader completes without waiting for the consumer;
        /// packets accumulate in memory while ActionReceived falls behind.
        /// </summary>
        Channel<UniPacket> m_channelPackets = Channel.CreateUnbounded<UniPacket>();
        public ChannelPipeServer()
        {
        }

        /// <summary>
        /// Invoked from RunMsgLoop once per decoded packet; an exception it throws is logged and
        /// does not stop later deliveries.
        /// </summary>
        public Action<UniPacket> ActionReceived { get; set; }

        //成功回调
        public Action ActionConnected { get; set; }
        //关闭回调
        public Action ActionClosed { get; set; }

        /// <summary>
        /// Both log delegates start null, and each use goes through ?.Invoke, so with no delegate
        /// assigned the messages are dropped without error.
        /// </summary>
        Action<string> LogInfoAction = null;
        Action<string> LogErrorAction = null;

        /// <summary>
        /// Returns at once; the work runs on a thread-pool task. RunMsgLoop is started before the
        /// accept loop, so the consumer is already draining the channel when the first client
        /// connects. Each call starts its own accept loop and its own RunMsgLoop.
        /// </summary>
        public void StartListen(string name)
        {
            var pipename = name;
            Task.Run(async () => 
            {
                try
                {
                    RunMsgLoop();
                    // Endless accept loop: after HandleClientAsync returns because the client left
                    // or a frame was rejected, a fresh server stream is created for the next
                    // client.
                    while (true)
                    {
                        try 
                        { 
                            // -1 allows as many instances of this pipe name as the system permits.
                            // Byte mode keeps no message boundaries, which is why
                            // HandleClientAsync reads a length prefix, and the Asynchronous option
                            // lets the awaited calls run without blocking a thread.
                            var serverStream = new System.IO.Pipes.NamedPipeServerStream(pipename, System.IO.Pipes.PipeDirection.InOut, -1, System.IO.Pipes.PipeTransmissionMode.Byte, System.IO.Pipes.PipeOptions.Asynchronous);
                            await serverStream.WaitForConnectionAsync();
                            //连接成功
                            LogInfoAction?.Invoke(pipename + " pipe connected");
                            // SendMessage writes to this field; it is assigned only here, when a
                            // client connects, and is not reset when that client leaves.
                            m_serverStream = serverStream;
                            m_bConnected = true;
                            //执行回调
                            ActionConnected?.Invoke();
                            // Awaited, so no other client is accepted until this one's read loop
                            // ends; HandleClientAsync disposes the stream and clears m_bConnected
                            // before it returns.
                            await HandleClientAsync(m_serverStream);
                            serverStream = null;
                        }catch(Exception e){
                            // Logs and loops, so a failure in creating or waiting on a pipe leads
                            // straight to another attempt with no delay between tries.
                            LogErrorAction?.Invoke("StartListen exception="+e.Message);
                        }
                    }
                }
                catch
                {
                }
            }
            );
        }
        System.IO.Pipes.NamedPipeServerStream m_serverStream = null;//接收客户端连接

        bool m_bConnected = false;
        public bool IsConnected()
        {
            return m_bConnected;
        }

        /// <summary>
        /// async void: it is started without being awaited; an exception from a handler is logged
        /// and delivery continues with the next packet.
        /// </summary>
        private async void RunMsgLoop()
        {
            try
            {
                // ReadAllAsync ends only when the channel's writer is completed; no code in this
                // class completes it, so the loop runs for the life of the object.
                await foreach (var packet in m_channelPackets.Reader.ReadAllAsync())
                {
                    try
                    {
                        ActionReceived?.Invoke(packet);
                    }
                    catch (Exception ex)
                    {
                        LogErrorAction?.Invoke("ActionReceived exception=" + ex.Message);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 10 * 1024 * 1024 = 10485760 bytes; a length prefix above this ends the connection.
        /// </summary>
        const int MAX_PACKET_SIZE = 1024*1024*10;
        /// <summary>
        /// Reads frames made of a 4-byte big-endian length followed by that many payload bytes, the
        /// same framing SendMessage writes. For example, prefix bytes 00 00 01 2C give a 300-byte
        /// payload, which fits the initial 10240-byte buffer.
        /// </summary>
        private async Task HandleClientAsync(System.IO.Pipes.NamedPipeServerStream pipeStream)
        {
            try
            {
                using (pipeStream)
                {
                    byte[] lenBuffer = new byte[4];
                    // Reused across frames and only ever grown, so after one large frame the
                    // larger array is kept for the rest of the connection.
                    byte[] buffer = new byte[10240];
                    while (true)
                    {
                        var len = await pipeStream.ReadAsync(lenBuffer, 0, 4);
                        // A result of 0 means the client closed the pipe; any count other than 4
                        // also ends the loop and leads to the finally block's disconnect handling.
                        if (len != 4)
                        {
                            break;
                        }
                        var iDataLen = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(new ReadOnlySpan<byte>(lenBuffer, 0, 4));
                        if(iDataLen > MAX_PACKET_SIZE)
                        {
                            LogErrorAction?.Invoke($"server pipe read data too big! size:{iDataLen}");
                            // Returning here still runs the using disposal and the finally block,
                            // so the pipe is closed and ActionClosed fires.
                            return;
                        }
                        // Example: a prefix of 20000 exceeds 10240, so a 20000-byte array replaces
                        // the buffer, and a later 500-byte frame reuses that larger array.
                        if (iDataLen > buffer.Length)//扩充缓冲区
                        {
                            buffer = new byte[iDataLen];
                        }

                        int pos = 0;
                        // One ReadAsync can return fewer bytes than requested, so reading repeats
                        // at offset pos until the whole payload has arrived.
                        while (iDataLen > pos)
                        {
                            int read = await pipeStream.ReadAsync(buffer, pos, iDataLen - pos);
                            // Zero means the stream ended mid-frame; the partial payload is
                            // dropped and the connection is treated as closed.
                            if (read <= 0)
                            {
                                return;
                            }
                            pos += read;
                        }

                        // The length is passed separately because the buffer can be longer than
                        // the current payload; a null result drops this frame, and reading
                        // continues with the next one.
                        var jcePacket = WupHelper.MakeupPacket2(buffer, iDataLen);
                        if (jcePacket != null)
                        {
                            await m_channelPackets.Writer.WriteAsync(jcePacket);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogErrorAction?.Invoke($"handle client error "+ex.Message);
            }
            finally
            {
                // Runs on each exit, including the early returns and caught exceptions, so the
                // connected flag and ActionClosed follow the end of every connection.
                m_bConnected = false;
                //执行回调
                ActionClosed?.Invoke();
            }
        }

        /// <summary>
        /// async void, so callers cannot await it or observe its errors; failures are only logged.
        /// When no client is connected, the packet is discarded without any notice.
        /// </summary>
        public async void SendMessage(UniPacket pack)
        {
            try
            {
                if (m_bConnected && m_serverStream != null)
                {
                    byte[] dataBuffer = pack.Encode();
                    // The pool may hand back an array larger than requested, which is why the
                    // write below uses dataBuffer.Length + 4 rather than sharedBuffer.Length.
                    byte[] sharedBuffer = ArrayPool<byte>.Shared.Rent(dataBuffer.Length + 4);
                    try
                    {
                        // Example: a 300-byte encoded packet gets the prefix 00 00 01 2C, and 304
                        // bytes are written, matching what HandleClientAsync expects.
                        System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(new Span<byte>(sharedBuffer, 0, 4), dataBuffer.Length);
                        System.Buffer.BlockCopy(dataBuffer, 0, sharedBuffer, 4, dataBuffer.Length);
                        await m_serverStream?.WriteAsync(sharedBuffer, 0, dataBuffer.Length + 4);
		            }
                    finally
                    {
                        // Returned only after the awaited write finishes, so the pool cannot hand
                        // the array out again while it is still being written.
                        ArrayPool<byte>.Shared.Return(sharedBuffer);
                    }
                }
            }
            catch (Exception ex)
            {
                LogErrorAction?.Invoke("server pipe send message exption=" + ex.Message);
            }
        }
    }
    #endregion
}

namespace PresenterServer {
    /// <summary>
    /// Ten layout values at tags 0 to 9, with explicit backing fields initialized to zero or an
    /// empty string; Display prints them by name in the same order as the tags.
    /// </summary>
    public sealed class AdLayout : JceStruct {
        int _layoutType = 0;
        int _templateW = 0;
        int _templateH = 0;
        double _ratioW = 0;
        double _ratioH = 0;
        int _width = 0;
        int _height = 0;
        int _outerFrameW = 0;
        int _outerFrameH = 0;
        string _outerFrameUrl = "";

        public int layoutType
        {
            get
            {
                return _layoutType;
            }
            set
            {
                _layoutType = value;
            }
        }

        public int templateW
        {
            get
            {
                return _templateW;
            }
            set
            {
                _templateW = value;
            }
        }

        public int templateH
        {
            get
            {
                return _templateH;
            }
            set
            {
                _templateH = value;
            }
        }

        public double ratioW
        {
            get
            {
                return _ratioW;
            }
            set
            {
                _ratioW = value;
            }
        }

        public double ratioH
        {
            get
            {
                return _ratioH;
            }
            set
            {
                _ratioH = value;
            }
        }

        public int width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }

        public int height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }

        public int outerFrameW
        {
            get
            {
                return _outerFrameW;
            }
            set
            {
                _outerFrameW = value;
            }
        }

        public int outerFrameH
        {
            get
            {
                return _outerFrameH;
            }
            set
            {
                _outerFrameH = value;
            }
        }

        public string outerFrameUrl
        {
            get
            {
                return _outerFrameUrl;
            }
            set
            {
                _outerFrameUrl = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(layoutType, 0);
            _os.Write(templateW, 1);
            _os.Write(templateH, 2);
            // ratioW and ratioH are doubles and go through the double overloads of Write and Read;
            // changing their type would change the encoding the peer expects at tags 3 and 4.
            _os.Write(ratioW, 3);
            _os.Write(ratioH, 4);
            _os.Write(width, 5);
            _os.Write(height, 6);
            _os.Write(outerFrameW, 7);
            _os.Write(outerFrameH, 8);
            _os.Write(outerFrameUrl, 9, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            layoutType = _is.Read(layoutType, 0, false);
            templateW = _is.Read(templateW, 1, false);
            templateH = _is.Read(templateH, 2, false);
            ratioW = _is.Read(ratioW, 3, false);
            ratioH = _is.Read(ratioH, 4, false);
            width = _is.Read(width, 5, false);
            height = _is.Read(height, 6, false);
            outerFrameW = _is.Read(outerFrameW, 7, false);
            outerFrameH = _is.Read(outerFrameH, 8, false);
            outerFrameUrl = _is.Read(outerFrameUrl, 9, false);
        }
        /// <summary>
        /// Appends each field with its name to the builder through JceDisplayer at the given
        /// nesting level; it produces text only and has no effect on encoding.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(layoutType, "layoutType");
            _ds.Display(templateW, "templateW");
            _ds.Display(templateH, "templateH");
            _ds.Display(ratioW, "ratioW");
            _ds.Display(ratioH, "ratioH");
            _ds.Display(width, "width");
            _ds.Display(height, "height");
            _ds.Display(outerFrameW, "outerFrameW");
            _ds.Display(outerFrameH, "outerFrameH");
            _ds.Display(outerFrameUrl, "outerFrameUrl");
        }

    }
} 

namespace PresenterServer {

    /// <summary>
    /// An id string at tag 0 and an integer lastTime at tag 1, both starting at empty or zero.
    /// </summary>
    public sealed class AdStatus : JceStruct {
        string _id = "";
        int _lastTime = 0;

        public string id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public int lastTime
        {
            get
            {
                return _lastTime;
            }
            set
            {
                _lastTime = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(id, 0, true);
            _os.Write(lastTime, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            id = _is.Read(id, 0, false);
            lastTime = _is.Read(lastTime, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(id, "id");
            _ds.Display(lastTime, "lastTime");
        }

    }
} 

namespace PresenterServer {

    /// <summary>
    /// userId is declared first but encoded last, at tag 4, after the four numeric fields; it has
    /// no initializer and starts null.
    /// </summary>
    public sealed class ConfigReq : JceStruct {

        public ZENTERIX.UserId userId {
            get;
            set;
        }

        long _presenterId = 0;
        int _os = 0;
        int _from = 0;
        int _gameId = 0;

        public long presenterId
        {
            get
            {
                return _presenterId;
            }
            set
            {
                _presenterId = value;
            }
        }

        public int os
        {
            get
            {
                return _os;
            }
            set
            {
                _os = value;
            }
        }

        public int from
        {
            get
            {
                return _from;
            }
            set
            {
                _from = value;
            }
        }

        public int gameId
        {
            get
            {
                return _gameId;
            }
            set
            {
                _gameId = value;
            }
        }

        /// <summary>
        /// Inside this method the parameter _os is the output stream and hides the field _os; the
        /// property os still reads the field, so the two names mean different things here.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(presenterId, 0);
            _os.Write(os, 1);
            _os.Write(from, 2);
            _os.Write(gameId, 3);
            // The cast selects the JceStruct overload of Write, which encodes userId as a nested
            // struct under tag 4.
            _os.Write((JceStruct)userId, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            presenterId = _is.Read(presenterId, 0, false);
            os = _is.Read(os, 1, false);
            from = _is.Read(from, 2, false);
            gameId = _is.Read(gameId, 3, false);
            userId = (ZENTERIX.UserId)_is.Read(userId, 4, false);
        }
        /// <summary>
        /// Here _os is the StringBuilder parameter, which again hides the field of the same name.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(presenterId, "presenterId");
            _ds.Display(os, "os");
            _ds.Display(from, "from");
            _ds.Display(gameId, "gameId");
            _ds.Display(userId, "userId");
        }

    }
} 

namespace PresenterServer {

    /// <summary>
    /// A single string at tag 0, starting empty.
    /// </summary>
    public sealed class PermanentSlotConfig : JceStruct {
        string _permanentSlotCode = "";

        public string permanentSlotCode
        {
            get
            {
                return _permanentSlotCode;
            }
            set
            {
                _permanentSlotCode = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(permanentSlotCode, 0, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            permanentSlotCode = _is.Read(permanentSlotCode, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(permanentSlotCode, "permanentSlotCode");
        }

    }
} 

namespace PresenterServer {

    /// <summary>
    /// A numeric id at tag 0 and five strings at tags 1 to 5, each starting as an empty string.
    /// </summary>
    public sealed class RewardAdActivityConfig : JceStruct {
        long _id = 0;
        string _name = "";
        string _mainTitle = "";
        string _subTitle = "";
        string _landingUrl = "";
        string _coverImg = "";

        public long id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string mainTitle
        {
            get
            {
                return _mainTitle;
            }
            set
            {
                _mainTitle = value;
            }
        }

        public string subTitle
        {
            get
            {
                return _subTitle;
            }
            set
            {
                _subTitle = value;
            }
        }

        public string landingUrl
        {
            get
            {
                return _landingUrl;
            }
            set
            {
                _landingUrl = value;
            }
        }

        public string coverImg
        {
            get
            {
                return _coverImg;
            }
            set
            {
                _coverImg = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(id, 0);
            _os.Write(name, 1, true);
            _os.Write(mainTitle, 2, true);
            _os.Write(subTitle, 3, true);
            _os.Write(landingUrl, 4, true);
            _os.Write(coverImg, 5, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            id = _is.Read(id, 0, false);
            name = _is.Read(name, 1, false);
            mainTitle = _is.Read(mainTitle, 2, false);
            subTitle = _is.Read(subTitle, 3, false);
            landingUrl = _is.Read(landingUrl, 4, false);
            coverImg = _is.Read(coverImg, 5, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(id, "id");
            _ds.Display(name, "name");
            _ds.Display(mainTitle, "mainTitle");
            _ds.Display(subTitle, "subTitle");
            _ds.Display(landingUrl, "landingUrl");
            _ds.Display(coverImg, "coverImg");
        }

    }
} 

#pragma warning restore 1591
