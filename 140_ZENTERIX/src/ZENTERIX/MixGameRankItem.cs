/*
 * Serializes a rank entry that pairs an int data type and an int UI type with two optional lists
 * of game entries from other namespaces and a string-to-string map of extras. WriteTo and ReadFrom
 * use tags 0, 2, 3, 4 and 5, and tag 1 is unused. The list and map fields start as null, so a
 * default instance carries no collections.
 */
#nullable disable
namespace ZENTERIX
{
    using Wup.Jce;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// Summary description for MixGameRankItem.
    /// </summary>
    public sealed class MixGameRankItem : JceStruct
    {
        private int _iDataType;
        private int _iUIType;

        /// <summary>
        /// Property iDataType.
        /// 
        /// </summary>
        public int iDataType
        {
            get => _iDataType;
            set => _iDataType = value;
        }

        /// <summary>
        /// Property tMiniGame.
        /// 
        /// </summary>
        public List<AD.MiniGameRankItem> tMiniGame { get; set; } = null;

        /// <summary>
        /// Property tPcGameDetail.
        /// 
        /// </summary>
        public List<GameRecommend.GameDetailPc> tPcGameDetail { get; set; } = null;

        /// <summary>
        /// Property iUIType.
        /// 
        /// </summary>
        public int iUIType
        {
            get => _iUIType;
            set => _iUIType = value;
        }

        /// <summary>
        /// mpExtra is a string-to-string map that is null by default and is carried under tag 5.
        /// </summary>
        public Dictionary<string, string> mpExtra { get; set; } = null;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iDataType, 0);
            // Both lists are cast to object so the general Write overload handles them; their
            // element types belong to the AD and GameRecommend namespaces.
            _os.Write((object)tMiniGame, 2);
            _os.Write((object)tPcGameDetail, 3);
            _os.Write(iUIType, 4);
            // Casting to IDictionary selects the library's map overload for the extras.
            _os.Write((IDictionary)mpExtra, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iDataType = _is.Read(iDataType, 0, false);
            // Each collection is read with its current value passed in and then cast back; a
            // mismatched runtime type would throw InvalidCastException.
            tMiniGame = (List<AD.MiniGameRankItem>)_is.Read(tMiniGame, 2, false);
            tPcGameDetail = (List<GameRecommend.GameDetailPc>)_is.Read(tPcGameDetail, 3, false);
            iUIType = _is.Read(iUIType, 4, false);
            mpExtra = (Dictionary<string, string>)_is.Read(mpExtra, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iDataType, "iDataType");
            _ds.Display(tMiniGame, "tMiniGame");
            _ds.Display(tPcGameDetail, "tPcGameDetail");
            _ds.Display(iUIType, "iUIType");
            _ds.Display(mpExtra, "mpExtra");
        }
    }
}
