/*
 * Rewarded ad model: picks video or image mode and a duration in milliseconds, sets the show ratio
 * and, for ratio 2, splits the title into phrases spread over two display lines. GetVerDesc
 * rotates the phrase list, so each call returns the next phrase.
 */
using System;
using System.Collections.Generic;
using BelvaTra;

namespace DaldeVio.Module.Advertise.Model
{
    public class RewardAdvInfo : BaseAdvInfo
    {
        public double dOpacity1 { get; set; } = 1.0;
        public double dOpacity2 { get; set; }

        public int iAdvLength { get; set; }
        public int iAdvIndex { get; set; }

        public List<string> vTitleVer { get; set; }
        public string sTitleVer1 { get; set; }
        public string sTitleVer2 { get; set; }

        /// <summary>
        /// 更新广告信息
        /// </summary>
        public override void UpdateAdvInfo()
        {
            try
            {
                base.UpdateAdvInfo();
                if (String.IsNullOrEmpty(sVideoUrl) == false)
                {
                    iDuration = advVideoInfo.VideoDuration;
                    bHasVideo = true;
                }
                else if (String.IsNullOrEmpty(sImageUrl) == false)
                {
                    bHasVideo = false;
                    // ShowSec is scaled to milliseconds, so 10 gives 10000; 0 falls back to 15000.
                    iDuration = advInfo.ShowSec * 1000;
                    if (iDuration == 0)
                    {
                        iDuration = 15000;
                    }
                }
                else
                {
                    bHasVideo = false;
                    iDuration = 0;
                    LogHelper.AdvLogError(eAdvShowType, "sTransferVideoUrl, sVideoUrl and sImageUrl is empty!");
                }

                iShowRatio = 1;
                if (!bHasVideo)
                {
                    iShowRatio = advInfo.ImageMaterialShowRatio;
                }
                else
                {
                    iShowRatio = advVideoInfo.VideoMaterialShowRatio;
                }

                // 广告词条处理
                vTitleVer = new List<string>();
                // sTitleVer1 defaults to the whole title; sTitleVer2 keeps its previous value
                // unless the split below sets it.
                sTitleVer1 = sTitle;//默认用原有字段
                if (2 == iShowRatio)
                {
                    // Splits on ASCII and full-width comma, period and exclamation mark. Example:
                    // "Play now! Win prizes" gives "Play now" and "Win prizes", so sTitleVer1 is
                    // "Play now", sTitleVer2 is "Win prizes" and two rotations put the list back
                    // in order. "Hello." also splits into two parts but yields one phrase, so both
                    // lines become "Hello". A null title throws and is logged.
                    char[] delimiterChars = { ',', '，', '.', '。', '!', '！' };
                    var vStr = sTitle.Split(delimiterChars);
                    if (vStr.Length > 1)
                    {
                        foreach (var str in vStr)
                        {
                            var temp = str.Trim();
                            if (!String.IsNullOrEmpty(temp))
                            {
                                vTitleVer.Add(temp);
                            }
                        }

                        var temp1 = GetVerDesc();
                        if (!string.IsNullOrEmpty(temp1))
                        {
                            sTitleVer1 = temp1;
                        }
                        var temp2 = GetVerDesc();
                        if (!string.IsNullOrEmpty(temp2))
                        {
                            sTitleVer2 = temp2;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(eAdvShowType, ex.ToString() ?? "");
            }
        }

        /// <summary>
        /// Returns the head phrase and moves it to the tail; an empty list gives "", and a null
        /// list throws, is logged and also gives "".
        /// </summary>
        public string GetVerDesc()
        {
            try
            {
                if (vTitleVer.Count > 0)
                {
                    var temp = vTitleVer[0];
                    vTitleVer.RemoveAt(0);
                    vTitleVer.Add(temp);
                    return temp;
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(eAdvShowType, ex.ToString() ?? "");
            }

            return "";
        }
    }
}
