/*
 * Builds share-page URLs for four web share services and opens each one with Process.Start, so
 * sharing happens in the user's default browser rather than through an API call. Link, title and
 * description are URL-encoded, while the image URL is appended as given and so must already be
 * safe inside a query string. Each method swallows every exception, so callers get no signal when
 * a page could not be opened.
 */
using System;
using System.Diagnostics;
using System.Web;

namespace Zenterix.Association.Func
{
    internal class ShareToFunc
    {
        public static void ShareToWeibo(string link, string title, string imageUrl)
        {
            try
            {
                string appKey = "";
                // Only the link and title are encoded. For example, HttpUtility.UrlEncode turns "a
                // b" into "a+b", while imageUrl is inserted unchanged.
                string shareUrl = "http://service.weibo.com/share/share.php?" + "url=" + HttpUtility.UrlEncode(link) + "&title=" + HttpUtility.UrlEncode(title) + "&pic=" + imageUrl + "&ralateUid=&appkey=" + appKey + "&language=zh_cn";
                Process.Start(new ProcessStartInfo(shareUrl));
            }
            catch (Exception ex)
            {
            }
        }

        public static void ShareToQQ(string link, string title, string text, string imageUrl)
        {
            try
            {
                // The title parameter fills the title field and text fills desc. ShareToQQZone
                // differs: it places the title in summary instead.
                string shareUrl = "http://connect.qq.com/widget/shareqq/index.html?" + "url=" + HttpUtility.UrlEncode(link) + "&desc=" + HttpUtility.UrlEncode(text) + "&title=" + HttpUtility.UrlEncode(title) + "&pic=" + imageUrl;
                Process.Start(new ProcessStartInfo(shareUrl));
            }
            catch (Exception ex)
            {
            }
        }

        public static void ShareToQQZone(string link, string title, string text, string imageUrl)
        {
            try
            {
                string shareUrl = "http://sns.qzone.qq.com/cgi-bin/qzshare/cgi_qzshare_onekey?" + "url=" + HttpUtility.UrlEncode(link) + "&desc=" + HttpUtility.UrlEncode(text) + "&summary=" + HttpUtility.UrlEncode(title) + "&pic=" + imageUrl;
                Process.Start(new ProcessStartInfo(shareUrl));
            }
            catch (Exception ex)
            {
            }
        }

        public static void ShareToTieba(string link, string title, string text, string imageUrl)
        {
            try
            {
                // The title is sent twice, as title and as summary, next to the encoded text as
                // desc; the trailing fields are fixed values.
                string shareUrl = "http://tieba.baidu.com/f/commit/share/openShareApi?" + "url=" + HttpUtility.UrlEncode(link) + "&title=" + HttpUtility.UrlEncode(title) + "&desc=" + HttpUtility.UrlEncode(text) + "&summary=" + HttpUtility.UrlEncode(title) + "&pic=" + imageUrl + "&key=&sign=on&desc=" + "&to=tieba&type=text";
                Process.Start(new ProcessStartInfo(shareUrl));
            }
            catch (Exception ex)
            {
            }
        }
    }
}
