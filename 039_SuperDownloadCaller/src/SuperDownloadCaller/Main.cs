/*
 * Public entry point that turns each download operation into a typed request, sends it to the
 * server process through one owned PipeClient, and turns the reply back into a result. Every
 * method follows the same steps: fill a request struct, serialize it with WupHelper into
 * RequestCommand.Data under a method name from IpcProtocol, await RequestAsync, throw when
 * ErrorMessage is non-empty, then decode Data into the matching response struct. Connection reuse
 * and server start-up happen inside PipeClient, and Dispose releases its cached pipes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using JceSharp;
using SuperDownloadCaller.IPC;
using SuperDownloadCaller.Models;

namespace SuperDownloadCaller
{
    public class Main : IDisposable
    {
        /// <summary>
        /// Owned by this instance and disposed with it; all requests share its pool of cached
        /// pipes.
        /// </summary>
        private readonly PipeClient _pipeClient;
        private bool _disposed;

        /// <summary>
        /// The logger is optional; a null logger only turns off PipeClient's log messages.
        /// </summary>
        public Main(bool isDev, string logPath, ZenterixUserId zenterixUserId, ILogger? logger = null)
        {
            _pipeClient = new PipeClient(isDev, logPath, zenterixUserId, logger);
        }

        /// <summary>
        /// 开启一个新的下载任务
        /// </summary>
        /// <param name="url">地址</param>
        /// <param name="savePath">保存的路径</param>
        /// <param name="limitRuleId">限速规则 ID</param>
        /// <param name="infoTag">Json 格式的 文件信息 Message。添加到下载列表时，需要展示这个 Message</param>
        /// <param name="maxRunSeconds">轮询的秒数，必须大于 0，否则无法获取到轮询任务</param>
        /// <returns>下载 Id</returns>
        /// <exception cref="Exception">轮询超时，后台任务开启失败，网络请求错误</exception>
        public async ValueTask<int> StartDownloadAsync(string url, string savePath, int limitRuleId, string infoTag,
            int maxRunSeconds = -1)
        {
            // maxRunSeconds is forwarded as given, including the default of -1; nothing checks it
            // on this side.
            StartDownloadReq req = new()
            {
                Url = url,
                SavePath = savePath,
                MaxRunSeconds = maxRunSeconds,
                LimitRuleId = limitRuleId,
                InfoTag = infoTag
            };
            RequestCommand requestCommand = new()
            {
                MethodName = IpcProtocol.StartDownload,
                Data = WupHelper.RespToBytes(req)
            };
            ResponseCommand responseCommand = await _pipeClient.RequestAsync(requestCommand);
            // ErrorMessage is tested before Data is decoded, because Data is an optional field and
            // need not hold a StartDownloadRsp when the server reports an error.
            if (!string.IsNullOrEmpty(responseCommand.ErrorMessage))
            {
                throw new Exception(responseCommand.ErrorMessage);
            }

            // The returned TaskId is the value later passed to GetDownloadInfoAsync,
            // PauseDownloadAsync and CancelDownloadAsync.
            StartDownloadRsp rsp = WupHelper.ByteToResp<StartDownloadRsp>(responseCommand.Data);
            return rsp.TaskId;
        }

        /// <summary>
        /// 获取一个下载任务的信息
        /// </summary>
        /// <param name="taskId">下载 Id</param>
        /// <returns>下载信息</returns>
        /// <exception cref="Exception">读取超时，后台任务读取失败</exception>
        public async ValueTask<DownloadInfo> GetDownloadInfoAsync(int taskId)
        {
            GetDownloadInfoReq req = new()
            {
                TaskId = taskId
            };
            RequestCommand requestCommand = new()
            {
                MethodName = IpcProtocol.GetDownloadInfo,
                Data = WupHelper.RespToBytes(req)
            };
            ResponseCommand responseCommand = await _pipeClient.RequestAsync(requestCommand);
            if (!string.IsNullOrEmpty(responseCommand.ErrorMessage))
            {
                throw new Exception(responseCommand.ErrorMessage);
            }

            GetDownloadInfoRsp rsp = WupHelper.ByteToResp<GetDownloadInfoRsp>(responseCommand.Data);
            // DownloadType arrives as an int and is cast without a range check, so an unknown code
            // becomes an unnamed enum value rather than an error. InfoTag can be null when the
            // server left out that optional field.
            DownloadInfo info = new()
            {
                DownloadType = (DownloadType) rsp.DownloadType,
                TotalLength = rsp.TotalSize,
                CompleteLength = rsp.CompleteSize,
                SavePath = rsp.SavePath,
                Speed = rsp.Speed,
                InfoTag = rsp.InfoTag
            };
            return info;
        }

        /// <summary>
        /// 取消一个下载任务，会删除当前文件
        /// </summary>
        /// <param name="taskId">下载 Id</param>
        /// <exception cref="Exception">等待超时，后台任务读取失败</exception>
        public async ValueTask CancelDownloadAsync(int taskId)
        {
            CancelDownloadReq req = new()
            {
                TaskId = taskId
            };
            RequestCommand requestCommand = new()
            {
                MethodName = IpcProtocol.CancelDownload,
                Data = WupHelper.RespToBytes(req)
            };
            ResponseCommand responseCommand = await _pipeClient.RequestAsync(requestCommand);
            // The cancel reply has no payload, so only ErrorMessage is checked and no response
            // struct is decoded.
            if (!string.IsNullOrEmpty(responseCommand.ErrorMessage))
            {
                throw new Exception(responseCommand.ErrorMessage);
            }
        }

        /// <summary>
        /// 暂停一个下载任务
        /// </summary>
        /// <param name="taskId">下载 Id</param>
        /// <exception cref="Exception">等待超时，后台任务读取失败</exception>
        public async ValueTask PauseDownloadAsync(int taskId)
        {
            PauseDownloadReq req = new()
            {
                TaskId = taskId
            };
            RequestCommand requestCommand = new()
            {
                MethodName = IpcProtocol.PauseDownload,
                Data = WupHelper.RespToBytes(req)
            };
            ResponseCommand responseCommand = await _pipeClient.RequestAsync(requestCommand);
            // As with cancel, success is judged only by an empty ErrorMessage; PauseDownloadRsp is
            // never decoded.
            if (!string.IsNullOrEmpty(responseCommand.ErrorMessage))
            {
                throw new Exception(responseCommand.ErrorMessage);
            }
        }

        /// <summary>
        /// 删除一个下载记录，一般来说只有在下载完成之后需要删除记录节约时间
        /// 这个操作不会遍历任务，可以放心在下载开始或结束后调用
        /// </summary>
        /// <param name="url">下载 Url</param>
        public async ValueTask DeleteDownloadRecordAsync(string url)
        {
            DeleteDownloadRecordReq req = new()
            {
                Url = url
            };
            RequestCommand requestCommand = new()
            {
                MethodName = IpcProtocol.DeleteDownloadRecord,
                Data = WupHelper.RespToBytes(req)
            };
            ResponseCommand responseCommand = await _pipeClient.RequestAsync(requestCommand);
            // Only ErrorMessage decides the outcome here; no response struct is decoded.
            if (!string.IsNullOrEmpty(responseCommand.ErrorMessage))
            {
                throw new Exception(responseCommand.ErrorMessage);
            }
        }

        /// <summary>
        ///  创建一个限速规则
        /// </summary>
        /// <param name="maxSpeed">单文件有效，提供让当前任务限速的能力，单位字节（不是 KB，也不是 Kb。）</param>
        /// <returns>规则 ID，用于开启任务</returns>
        /// <exception cref="Exception">等待超时，后台任务读取失败</exception>
        public async ValueTask<int> CreateLimitRule(int maxSpeed)
        {
            // maxSpeed replaces the CreateLimitRuleReq default of 1,048,576 bytes and goes to the
            // server unchecked, so zero or negative values are left for the server to handle.
            CreateLimitRuleReq req = new()
            {
                MaxSpeed = maxSpeed
            };
            RequestCommand requestCommand = new()
            {
                MethodName = IpcProtocol.CreateLimitRule,
                Data = WupHelper.RespToBytes(req)
            };
            ResponseCommand responseCommand = await _pipeClient.RequestAsync(requestCommand);
            if (!string.IsNullOrEmpty(responseCommand.ErrorMessage))
            {
                throw new Exception(responseCommand.ErrorMessage);
            }

            // The rule ID is the value that StartDownloadAsync takes as limitRuleId and that
            // DeleteLimitRule removes.
            CreateLimitRuleRsp rsp = WupHelper.ByteToResp<CreateLimitRuleRsp>(responseCommand.Data);
            return rsp.RuleId;
        }

        /// <summary>
        /// 删除限速规则
        /// </summary>
        /// <param name="ruleId">规则 ID</param>
        /// <exception cref="Exception">等待超时，后台任务读取失败</exception>
        public async ValueTask DeleteLimitRule(int ruleId)
        {
            DeleteLimitRuleReq req = new()
            {
                RuleId = ruleId
            };
            RequestCommand requestCommand = new()
            {
                MethodName = IpcProtocol.DeleteLimitRule,
                Data = WupHelper.RespToBytes(req)
            };
            ResponseCommand responseCommand = await _pipeClient.RequestAsync(requestCommand);
            // Success is judged only by an empty ErrorMessage; DeleteLimitRuleRsp is not decoded.
            if (!string.IsNullOrEmpty(responseCommand.ErrorMessage))
            {
                throw new Exception(responseCommand.ErrorMessage);
            }
        }

        /// <summary>
        /// 是否有下载录制
        /// </summary>
        /// <param name="url">下载文件的 Uri</param>
        /// <returns>true or false</returns>
        /// <exception cref="Exception">等待超时，后台任务读取失败</exception>
        public async ValueTask<bool> HaveDownloadRecordAsync(string url)
        {
            GetDownloadRecordReq req = new()
            {
                Url = url
            };
            RequestCommand requestCommand = new()
            {
                MethodName = IpcProtocol.GetDownloadRecord,
                Data = WupHelper.RespToBytes(req)
            };
            ResponseCommand responseCommand = await _pipeClient.RequestAsync(requestCommand);
            if (!string.IsNullOrEmpty(responseCommand.ErrorMessage))
            {
                throw new Exception(responseCommand.ErrorMessage);
            }

            // The answer is the single required bool in GetDownloadRecordRsp.
            GetDownloadRecordRsp rsp = WupHelper.ByteToResp<GetDownloadRecordRsp>(responseCommand.Data);
            return rsp.HaveRecord;
        }

        /// <summary>
        /// 仅供统计使用，会遍历任务，不要高频使用用来查询任务状态
        /// </summary>
        /// <returns>任务列表</returns>
        public async ValueTask<Dictionary<string, int>> GetDownloadingInfosAsync()
        {
            // Sends an empty byte array as Data instead of serializing a GetDownloadingInfosReq.
            RequestCommand requestCommand = new()
            {
                MethodName = IpcProtocol.GetDownloadingInfos,
                Data = new byte[0]
            };
            ResponseCommand responseCommand = await _pipeClient.RequestAsync(requestCommand);
            if (!string.IsNullOrEmpty(responseCommand.ErrorMessage))
            {
                throw new Exception(responseCommand.ErrorMessage);
            }

            GetDownloadingInfosRsp rsp = WupHelper.ByteToResp<GetDownloadingInfosRsp>(responseCommand.Data);
            // Returns the decoded dictionary object itself, with its string keys and int values
            // exactly as the server sent them.
            return rsp.DownloadingInfos;
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }

        /// <summary>
        /// The first call disposes the PipeClient; later calls return at once.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposing || _disposed)
            {
                return;
            }

            _disposed = true;
            _pipeClient.Dispose();
        }
    }
}
