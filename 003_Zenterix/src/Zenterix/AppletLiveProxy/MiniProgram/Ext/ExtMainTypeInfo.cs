/*
 * Binds an ExtMain to one of the endpoints in its extVersionDetail.extEndpoints, chosen by a
 * case-insensitive match on extType, and builds the plugin address from that endpoint. GetUrl
 * picks the test form when extVersionType is 1 and the formal form otherwise. Each builder
 * swallows exceptions and returns an empty string.
 */
using ZENTERIX;
using System;
using System.Linq;

namespace Zenterix.AppletLiveProxy.MiniProgram.Ext
{
    public class ExtMainTypeInfo
    {
        public ExtMain ExtMain { get; set; } = null;
        public ExtComEndpoint ExtEndpoint { get; set; } = null;
        public string ExtType { get; set; } = "pc_panel";

        /**
        * 初始化目标ExtMian对象的扩展点，确定后续使用情况
        * extType 设置使用的扩展点对象，预期底部使用 pc_panel, 顶部使用 pc_fullscreen
        */
        public ExtMainTypeInfo(ExtMain extMain, string extType = "pc_panel")
        {
            if (extMain == null)
            {
                // A null extMain leaves every property at its default, and ReSetExtType then
                // always returns false.
                return;
            }

            ExtMain = extMain;
            ExtType = extType;

            var tar = extMain.extVersionDetail.extEndpoints.Where((endpoint) =>
            {
                return string.Compare(endpoint.extType, ExtType, StringComparison.OrdinalIgnoreCase) == 0;
            });

            // Only the first match is kept. With no match, ExtEndpoint stays null although ExtType
            // already holds the requested value.
            foreach (var p in tar)
            {
                ExtEndpoint = p;
                break;
            }
        }

        /**
        * 重设新的扩展点接口
        */
        public bool ReSetExtType(string extType)
        {
            if (ExtMain == null)
            {
                return false;
            }

            var tar = ExtMain.extVersionDetail.extEndpoints.Where((endpoint) =>
            {
                return string.Compare(endpoint.extType, extType, StringComparison.OrdinalIgnoreCase) == 0;
            });

            foreach (var p in tar)
            {
                // Both properties change only on a match, so a failed reset keeps the previous
                // selection.
                ExtType = extType;
                ExtEndpoint = p;
                return true;
            }

            return false;
        }

        /**
        * 标记，获取目标插件地址， Uri
        */
        public string GetUrl()
        {
            if (ExtMain.extVersionDetail.extVersionType == 1)
            {
                return GetDevelopUrl();
            }
            return GetFormalUrl();
        }
        
        /**
        * 正式版的插件地址生成
        */
        private string GetFormalUrl()
        {
            try
            {
                return ExtMain.extFrontDomain + ExtEndpoint?.extViewerPath;
            }
            catch
            {
            }

            return "";
        }

        /**
        * 测试版的插件地址生成
        */
        private string GetDevelopUrl()
        {
            try
            {
                Uri uri = new Uri(new Uri(ExtMain.extVersionDetail.extTestUri), ExtEndpoint?.extViewerPath);
                return uri.AbsoluteUri;
            }
            catch
            {
            }
            return "";
        }
    }
}
