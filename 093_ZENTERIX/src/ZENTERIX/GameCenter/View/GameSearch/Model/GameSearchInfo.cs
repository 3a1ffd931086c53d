/*
 * Search result item: a GameInfo plus a flag for showing the tag row and the tag list that
 * GameSearchVm fills with at most two tags.
 */
using System.Collections.Generic;
using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.View.GameSearch.Model
{
    class GameSearchInfo : GameInfo
    {
        public bool IsShowNewTags
        {
            get => _isShowNewTags;
            set
            {
                SetProperty(ref _isShowNewTags, value);
            }
        }
        private bool _isShowNewTags = false;
       
        public List<GameTagInfo> NewGameTags
        {
            get => _gameTags;
            set
            {
                SetProperty(ref _gameTags, value);
            }
        }
        /// <summary>
        /// Starts as an empty list so that tags can be added without a null check.
        /// </summary>
        private List<GameTagInfo> _gameTags = new List<GameTagInfo>();
    }
}
