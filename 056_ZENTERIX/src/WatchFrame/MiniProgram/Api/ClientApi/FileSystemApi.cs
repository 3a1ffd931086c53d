/*
 * Lets script upload one image chosen by the user. uploadImg waits for user authorization, then
 * opens a file dialog on the UI thread. The chosen file is checked for existence and size, an
 * upload policy is requested over the network, and the response handler uploads the file and
 * returns its URL. Each failing step reports an error to the script and stops the chain.
 */
using System;
using System.IO;
using ExtComm;
using GalaSoft.MvvmLight.Threading;
using ZENTERIX;
using Zenterix.MessageBus.CmdNet;
using Zenterix.WatchFrame.MiniProgram.Api.Model;
using Zenterix.WatchFrame.MiniProgram.Api.Util;
using Zenterix.WatchFrame.MiniProgram.Util;
using MsgBus;
using Wup;

namespace Zenterix.WatchFrame.MiniProgram.Api.ClientApi
{
    class FileSystemApi : ClientBaseApi
    {
        /// <summary>
        /// Upper bound on the chosen image; larger files are refused before any network request is
        /// made.
        /// </summary>
        private readonly FileSize _imgSizeLimit = FileSize.FromMB(1);

        public void uploadImg(ApiProperty apiProperty)
        {
            OnGrantedUserAuthorization(apiProperty,
                () =>
                {
                    // The dialog must run on the UI thread, so it is dispatched there;
                    // CheckBeginInvokeOnUI runs it directly when already on that thread.
                    DispatcherHelper.CheckBeginInvokeOnUI(() => ShowSelectFileDialog(apiProperty));
                }
            );
        }

        private void ShowSelectFileDialog(ApiProperty apiProperty)
        {
            try
            {
                var selectFileUI = new SelectFileUI
                {
                    Title = "请选择需要上传的图片文件",
                    Filter = "图片文件(*.jpeg;*.jpg;*.gif;*.png)|*.jpeg;*.jpg;*.gif;*.png",
                };

                if (selectFileUI.ChooseFile(apiProperty.HostWindow) == false)
                {
                    OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, "用户取消选择文件!");
                    return;
                }

                if(selectFileUI.FileExist() == false)
                {
                    OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, "用户选择的文件不存在!");
                    return;
                }

                FileInfo fileInfo = new FileInfo(selectFileUI.FileSelected);
                // Bytes over the limit: a file 10 bytes above the limit gives 10 and fails, while
                // a file exactly at the limit gives 0 and passes.
                var extendSize = fileInfo.Length - _imgSizeLimit.Bytes;
                if (extendSize > 0)
                {
                    OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, $"选择的图片文件太大，当前限制{_imgSizeLimit}，当前文件大小{FileSize.FromBytes(fileInfo.Length)}，超出大小{FileSize.FromBytes(extendSize)}");
                    return;
                }

                // Exceptions thrown while building or sending the request land in the catch below,
                // because this call runs inside the try.
                ReqAliCloudParams(apiProperty, selectFileUI.FileSelected);
            }
            catch (Exception e)
            {
                OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, $"选择文件失败！ exception=>{e}");
            }
        }

        private void ReqAliCloudParams(ApiProperty apiProperty, string fileSelected)
        {
            var extMain = apiProperty.ExtMain;
            // The request identifies the mini program, extension, room and user, taken from
            // ExtMain and CenterInfo.
            var request = new GetPicUploadPolicyReq
            {
                appId = extMain.authorAppId,
                extUuid = extMain.extUuid,
                pid = CenterInfo.Instance().lRoomPid,
                request = new ExtCommonRequest(),
                tId = CenterInfo.Instance().UserId(),
                roomId = (int) CenterInfo.Instance().lRoomID,
            };

            // Packs the request for the extCapabilityUI service's getPicUploadPolicy function; act
            // receives the reply packet and carries the chosen path on to the handler.
            var reqAliSts = new TafReq
            {
                Pack = WupHelper.MakeupPacket(request, "extCapabilityUI", "getPicUploadPolicy"),
                act = packet =>
                {
                    OnHandleGetPicUploadPolicyResponse(packet, apiProperty, fileSelected);
                },
            };
            Zenterix.MessageBus.NetImpl.Impl.NetRequest(reqAliSts);
        }

        private void OnHandleGetPicUploadPolicyResponse(UniPacket packet, ApiProperty apiProperty, string fileSelected)
        {
            try
            {
                var resp = WupHelper.PacketToResp<GetPicUploadPolicyResp>(packet);
                // On a missing or non-zero response an error is sent back to script, so the
                // caller's callback still fires for that case.
                if (resp?.response == null || resp.response.res != 0)
                {
                    OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, $"获取上传策略失败! res=>{resp?.response?.res}");
                    return;
                }
                // Fills the uploader from the policy reply; Prepare runs before UploadFile, and
                // the URL is read only after the upload returns.
                AliCloudFileUploader fileUploader = new AliCloudFileUploader
                {
                    host = resp.uploadHost,
                    policy = resp.policy,
                    OSSAccessKeyId = resp.accessId,
                    callback = resp.callback,
                    signature = resp.signature,
                    file = fileSelected,
                    uploadDir = resp.uploadDir,
                };
                fileUploader.Prepare();
                fileUploader.UploadFile();
                OnExecuteFinish(apiProperty, new UploadImageResult {url = fileUploader.GetUploadedImageUrl()});
            }
            catch (Exception e)
            {
                OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, $"上传图片失败! exception=>{e}");
            }
        }
    }
}
