/*
 * Callback that receives a pushed message as a topic string and an untyped payload.
 */
using System;
namespace SynoTec.MiniProgram.Api.Message.Client
{
    internal interface IClientMessenger
    {
        void OnPushMessage(String messageTopic, Object messageContent);
    }
}
