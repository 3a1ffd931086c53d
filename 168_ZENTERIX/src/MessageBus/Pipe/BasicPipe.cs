/*
 * Exchanges length-prefixed frames over a named pipe stream that a subclass supplies through
 * SetPipeStream. Each frame starts with a 4-byte BitConverter length that counts itself.
 * StartPipeReading reads frames on a background thread into one shared buffer and raises
 * ReadDataEvent through the WorkFxTask scheduler. Any framing or read failure raises
 * PipeReadErrorEvent once and stops the thread. WriteByteArray builds outgoing frames, and Close
 * drains and releases the stream.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.IO.Pipes;
using Zenterix.MsgBus;
using QuaneRex;

namespace MessageBus.Pipe
{
	public abstract class BasicPipe
	{
		internal const int HeadLen = 4;

		/// <summary>
		/// Reused for every frame; PipeDataEventArgs copies the payload out before the next frame
		/// overwrites it.
		/// </summary>
		private readonly byte[] _recvBuf = new byte[MaxLen];
		private PipeStream _pipeStream = null;
		public event EventHandler<PipeDataEventArgs> ReadDataEvent;
		public event EventHandler<EventArgs> PipeClosedEvent;
		public event EventHandler<PipeErrorEventArgs> PipeReadErrorEvent;

		private string _pipeName { get; set; } = "";
        object workLock = new object();
        private BelvaTra.Dispatcher.FxTaskScheduler workFxTask = null;
        public TaskScheduler WorkFxTask
        {
            get
            {
                lock (workLock)
                {
                    if (workFxTask == null)
                        workFxTask = new BelvaTra.Dispatcher.FxTaskScheduler(1, ThreadPriority.Normal);
                }

                return workFxTask;
            }
            private set { }
        }

        protected void SetPipeStream(PipeStream pipe, string pipeName)
		{
			_pipeStream = pipe;
			_pipeName = pipeName;
		}

		public bool IsConnected
		{
			get { return _pipeStream != null && _pipeStream.IsConnected; }
		}


		/// <summary>
		/// Waits for unread output to drain only while connected, then disposes and clears the
		/// stream. Any exception ends the method silently, so PipeClosedEvent fires only after
		/// disposal succeeds.
		/// </summary>
		public void Close()
		{
			try
			{
				if (_pipeStream == null)
					return;
				if (_pipeStream.IsConnected)
				{
					_pipeStream.WaitForPipeDrain();
					_pipeStream.Close();
				}
				_pipeStream.Dispose();
				_pipeStream = null;
				if (PipeClosedEvent != null)
					PipeClosedEvent(this, new EventArgs());
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// 开启协议分离线程
		/// </summary>
		public void StartPipeReading()
		{
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						try
						{
							Array.Clear(_recvBuf, 0, _recvBuf.Length);

							// A read shorter than the four header bytes, including 0 at end of
							// stream, is reported and ends the loop.
							int i = _pipeStream.Read(_recvBuf, 0, HeadLen);
							if (i != HeadLen)
							{
								PipeErrorEventArgs param = new PipeErrorEventArgs();
								param.PipeName = _pipeName;
								param.ErrCode = (int)PipeErrorCode.PIPE_ERRORCODE_LEN;
								param.ErrDesc = string.Format("协议长度字段读取失败:len={0}", i);
								if (PipeReadErrorEvent != null)
									PipeReadErrorEvent(this, param);
								break;
							}

							// The length counts the header itself, so 14 means a 10-byte payload;
							// values outside 4 to 8192 are reported and end the loop.
							int pkgLen = BitConverter.ToInt32(_recvBuf, 0);
							//限制协议包长度
							if (pkgLen < HeadLen || pkgLen > 8192)
							{
								PipeErrorEventArgs param = new PipeErrorEventArgs();
								param.PipeName = _pipeName;
								param.ErrCode = (int)PipeErrorCode.PIPE_ERRORCODE_PACKAGELEN;
								param.ErrDesc = string.Format("数据包长度异常:len={0}", pkgLen);
								if (PipeReadErrorEvent != null)
									PipeReadErrorEvent(this, param);
								break;
							}
							int dataLen = 0;
							// Reads until the rest of the frame arrives; with pkgLen 14 it loops
							// until 10 bytes sit at offsets 4 to 13.
							while (dataLen < pkgLen - HeadLen)
							{
								int n = _pipeStream.Read(_recvBuf, HeadLen + dataLen, pkgLen - dataLen - HeadLen);
								if (n <= 0)
									throw new System.IO.EndOfStreamException(string.Format("数据包读取不完整:len={0}", dataLen));
								dataLen += n;
							}


							//数据读完后处理
							object param1 = new PipeDataEventArgs(_recvBuf, dataLen);
							// The payload was copied on this thread just above, so handlers
							// dispatched here never see the buffer cleared for the next frame.
							Task.Factory.StartNew(() => ProcessReadData(param1), CancellationToken.None, TaskCreationOptions.None, WorkFxTask);
						}
						catch (Exception ex)
						{
							PipeErrorEventArgs param = new PipeErrorEventArgs();
							param.PipeName = _pipeName;
							param.ErrCode = (int)PipeErrorCode.PIPE_ERRORCODE_LEN;
							param.ErrDesc = ex.Message;
							if (PipeReadErrorEvent != null)
								PipeReadErrorEvent(this, param);
							break;
						}
					}
				}
				catch
				{ }
			}) { IsBackground = true }.Start();
		}


		private void ProcessReadData(object args)
		{
			try
			{
				PipeDataEventArgs param = args as PipeDataEventArgs;
				if (param != null && ReadDataEvent != null)
				{
					ReadDataEvent(this, param);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Sends nothing when disconnected or for null or empty input. A 10-byte payload goes out
		/// as 14 bytes with 14 in the prefix; write errors are swallowed.
		/// </summary>
		public void WriteByteArray(byte[] pBytes)
		{
			try
			{
				if (IsConnected && pBytes != null && pBytes.Length > 0)
				{
					var pData = new byte[pBytes.Length + HeadLen];
					Array.Copy(BitConverter.GetBytes(pBytes.Length + HeadLen), 0, pData, 0, HeadLen);
					Array.Copy(pBytes, 0, pData, HeadLen, pBytes.Length);
					_pipeStream?.Write(pData, 0, pData.Length);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Exceeds the 8192-byte cap checked in the read loop, so any accepted frame fits.
		/// </summary>
		static readonly int MaxLen = 8212;

		abstract internal int PipeId();
	}
}
