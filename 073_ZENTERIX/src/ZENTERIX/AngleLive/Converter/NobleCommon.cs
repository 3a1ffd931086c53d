/*
 * Normalises a bound object into a ZENTERIX.NobleLevelInfo, the one shape that all the noble level
 * converters read.
 */
using System;

namespace Zenterix.AngleLive.Converter
{
    /// <summary>
    /// 贵族共用类
    /// </summary>
    public class NobleCommon
    {
        public static ZENTERIX.NobleLevelInfo GenerateNobleLevelInfoByObject(object obj)
        {
            ZENTERIX.NobleLevelInfo nobleLevelInfo = null;
            try
            {
                if (obj == null)
                {
                    return null;
                }
                // A NobleInfo is copied into a new NobleLevelInfo holding its level and, when
                // tLevelAttr is present, its attribute type. A NobleLevelInfo is returned as the
                // same instance, and any other type gives null.
                if (obj is ZENTERIX.NobleInfo nobleInfo)
                {
                    nobleLevelInfo = new ZENTERIX.NobleLevelInfo();
                    if (nobleInfo.tLevelAttr != null)
                    {
                        nobleLevelInfo.iAttrType = nobleInfo.tLevelAttr.iAttrType;
                    }
                    nobleLevelInfo.iNobleLevel = nobleInfo.iNobleLevel;
                }
                else if (obj is ZENTERIX.NobleLevelInfo tmp)
                {
                    nobleLevelInfo = tmp;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
            }
            return nobleLevelInfo;
        }
    }
}
