/*
 * Bridge between a web view window and the api layer. It is initialized with a script invoker,
 * recognizes and invokes api URIs, pushes topic messages, and exposes authorization and ExtMain.
 */
using System;
using System.Windows;
using Zenterix.WatchFrame.MiniProgram.Api.Authorize;
using Zenterix.WatchFrame.MiniProgram.Api.Message;
using ZENTERIX;

namespace Zenterix.WatchFrame.MiniProgram.Api.Manager
{
  internal interface IApiInvoker
  {
    void Initialize(Window webViewWindow, IJsInvoker jsInvoker);

    bool IsApiCall(Uri apiUri);

    bool InvokeApi(Uri apiUri);

    void PushMessage(TopicMessage message);

    void CleanUp();

    IUserAuthorization GetUserAuthorization();

    ExtMain GetExtMain();
  }
}
