using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Threading;
using Wup;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdAudio;
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.Jiaoyou.MediaModule
{
    /// <summary>
    /// Runs one player process and its two pipes. The player opens "name2" to read what we send and
    /// "name1" to write back; each frame is a 4-byte little-endian length that counts itself,
    /// followed by a packet holding a PipeProtocol under "tRsp".
    /// </summary>
    public class ProcessManager
    {
        public event EventHandler EventError;
        public event EventHandler EventConntected;
        public event EventHandler<QuaneRex.ProcessToClientEventArgs> EventBusiness;

        private const string PlayerExeName = "playerMutilVideo.exe";
        private const int MaxFrameSize = 4 * 1024 * 1024;

        private readonly ModuleType _iModuleType;
        private readonly object _writeLock = new object();
        private Process _process = null;
        private NamedPipeServerStream _writePipe = null;
        private NamedPipeServerStream _readPipe = null;
        private bool _bWriteConnected = false;
        private bool _bReadConnected = false;
        // Set by detachProcess so that closing our own pipes is not reported as an error.
        private volatile bool _bDetached = false;

        public ProcessManager(ModuleType iType)
        {
            _iModuleType = iType;
        }

        /// <summary>
        /// Creates both pipes, then starts the player with the base64 start parameters as its only
        /// argument. The player sits in the Player folder beside the client's folder.
        /// </summary>
        public bool CreateVideoProcess(string sPipeName, string sParam)
        {
            try
            {
                _bDetached = false;
                _closePipes();
                _writePipe = new NamedPipeServerStream(sPipeName + "2", PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                _readPipe = new NamedPipeServerStream(sPipeName + "1", PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                var writePipe = _writePipe;
                var readPipe = _readPipe;
                ThreadPool.QueueUserWorkItem((obj) => _waitWritePipe(writePipe));
                new Thread(() => _readLoop(readPipe)) { IsBackground = true }.Start();

                string clientDir = Path.GetDirectoryName(Assembly.GetEntryAssembly()?.Location ?? AppDomain.CurrentDomain.BaseDirectory);
                string playerPath = Path.Combine(Directory.GetParent(clientDir)?.FullName ?? clientDir, "Player", PlayerExeName);
                _process = Process.Start(playerPath, sParam);
                if (_process == null)
                {
                    return false;
                }
                _process.EnableRaisingEvents = true;
                var process = _process;
                // A broken read pipe reports a player that had connected; this covers one that exits
                // before it ever connects.
                _process.Exited += (s, e) =>
                {
                    if (process == _process && !_bReadConnected)
                    {
                        _raiseError(String.Format("播放器进程退出 ModuleType={0}", _iModuleType));
                    }
                };
                CommImpl.Impl.PostMessage(new TafLog(String.Format("启动播放器 path={0},pid={1},ModuleType={2}", playerPath, _process.Id, _iModuleType), false));
                return true;
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("启动播放器异常：{0} ,ModuleType={1}", e.Message, _iModuleType), true));
                return false;
            }
        }

        public bool isActive()
        {
            try
            {
                return !_bDetached && _process != null && !_process.HasExited && _bReadConnected;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Closes our ends of the pipes and forgets the process; the player ends by itself when its
        /// pipes break.
        /// </summary>
        public void detachProcess()
        {
            _bDetached = true;
            _process = null;
            _closePipes();
        }

        /// <summary>
        /// A read loop whose pipe is no longer the current one ends without reporting an error.
        /// </summary>
        private void _closePipes()
        {
            var writePipe = _writePipe;
            var readPipe = _readPipe;
            _writePipe = null;
            _readPipe = null;
            _bWriteConnected = false;
            _bReadConnected = false;
            try
            {
                writePipe?.Dispose();
                readPipe?.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Data sent before the player has opened its read pipe is dropped; MediaModule resends its
        /// state once the player is up.
        /// </summary>
        public void Send<T>(T data, int iUri) where T : Wup.Jce.JceStruct
        {
            try
            {
                var pipe = _writePipe;
                if (!_bWriteConnected || pipe == null)
                {
                    return;
                }
                var proto = new QuaneRex.PipeProtocol { iUri = iUri, vData = WupHelper.RespToBytes(data).ToList() };
                byte[] body = WupHelper.MakeupPacket(proto, "bb", "aa", "tRsp").Encode();
                byte[] frame = new byte[body.Length + 4];
                Buffer.BlockCopy(BitConverter.GetBytes(frame.Length), 0, frame, 0, 4);
                Buffer.BlockCopy(body, 0, frame, 4, body.Length);
                lock (_writeLock)
                {
                    pipe.Write(frame, 0, frame.Length);
                    pipe.Flush();
                }
            }
            catch (Exception e)
            {
                _bWriteConnected = false;
                _raiseError(String.Format("管道写入异常：{0} ,ModuleType={1}", e.Message, _iModuleType));
            }
        }

        private void _waitWritePipe(NamedPipeServerStream pipe)
        {
            try
            {
                pipe.WaitForConnection();
                if (pipe == _writePipe)
                {
                    _bWriteConnected = true;
                }
            }
            catch { }
        }

        private void _readLoop(NamedPipeServerStream pipe)
        {
            try
            {
                pipe.WaitForConnection();
                if (pipe != _readPipe)
                {
                    return;
                }
                _bReadConnected = true;
                EventConntected?.Invoke(this, EventArgs.Empty);

                byte[] head = new byte[4];
                while (pipe == _readPipe)
                {
                    if (!_readAll(pipe, head, 4))
                    {
                        break;
                    }
                    int iLen = BitConverter.ToInt32(head, 0);
                    if (iLen < 4 || iLen > MaxFrameSize)
                    {
                        break;
                    }
                    byte[] body = new byte[iLen - 4];
                    if (!_readAll(pipe, body, body.Length))
                    {
                        break;
                    }
                    var packet = WupHelper.MakeupPacket(body);
                    var data = WupHelper.PacketToResp<QuaneRex.ProcessToClient>(packet);
                    if (data != null)
                    {
                        EventBusiness?.Invoke(this, new QuaneRex.ProcessToClientEventArgs { data = data });
                    }
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("管道读取异常：{0} ,ModuleType={1}", e.Message, _iModuleType), true));
            }
            if (pipe == _readPipe)
            {
                _bReadConnected = false;
                _raiseError(String.Format("管道断开 ModuleType={0}", _iModuleType));
            }
        }

        private static bool _readAll(Stream stream, byte[] buf, int iLen)
        {
            int r = 0;
            while (r < iLen)
            {
                int n = stream.Read(buf, r, iLen - r);
                if (n <= 0)
                {
                    return false;
                }
                r += n;
            }
            return true;
        }

        private void _raiseError(string sLog)
        {
            if (_bDetached)
            {
                return;
            }
            CommImpl.Impl.PostMessage(new TafLog(sLog, true));
            EventError?.Invoke(this, EventArgs.Empty);
        }
    }
}
