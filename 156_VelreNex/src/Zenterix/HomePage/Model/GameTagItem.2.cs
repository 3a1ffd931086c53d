/*
 * Plain record that ties a tag's position and name to a game id.
 */
using System;

namespace Zenterix.HomePage.Model
{
    public class GameTagItem
    {
        public int Index { get; set; }
        public string sName { get; set; }

        public int iGameID { get; set; }
    }
}
