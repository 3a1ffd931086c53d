/*
 * One applicant in the room owner's pending game-request list, built by ToolBarVm from a decoded
 * GameApplyReq; the text fields default to empty strings and the uid to 0.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using PeldaVo.Base.Communicate;
using PeldaVo.Base.Room;
using Zenterix.CloudGame.Utility;

namespace Zenterix.CloudGame.ViewModel.Model
{
    public class ApplyGameListItem: BelvaTra.UI.ViewModelBase
    {
        public string sAvatarUri
        {
            get; set;
        }=  "";

        public string sNick
        {
            get; set;
        }=  "";

        public long lUid
        {
            get;set;
        }

        public string sStreamName
        {
            get; set;
        }="";

    }
}
