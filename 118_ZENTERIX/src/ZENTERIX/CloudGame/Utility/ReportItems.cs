namespace Zenterix.CloudGame.Utility
{
    // The parameters of the room's report events (WelritoReport.SendWithParams writes them as
    // JSON, under these names).

    public class AudioRoomCloudRC
    {
        public string uid { get; set; }
        public string game_id { get; set; }
        public string game_platform { get; set; }
    }

    public class GameReportRC : AudioRoomCloudRC
    {
        public string game_name { get; set; }
        public string platform { get; set; }
    }

    public class QueueReportRC : GameReportRC
    {
        public string session_id { get; set; }
    }

    public class QueueStartQPRC : QueueReportRC
    {
        public string queuestart_time { get; set; }
    }

    public class QSQueuePopupRC : QueueReportRC
    {
        public string queue_success_time { get; set; }
    }

    public class QSTQueuePopupRC : QueueReportRC
    {
        public string queue_success_timeout_time { get; set; }
    }

    public class QueueOutRC : QueueReportRC
    {
        public string queueout_confirm_time { get; set; }
    }

    public class QueueSuccessRC : QueueReportRC
    {
        public string queue_success_quitconfirm_time { get; set; }
    }

    public class QueueEnterGameRC : QueueReportRC
    {
        public string queue_success_entergame_time { get; set; }
    }

    public class RoomReportRC : GameReportRC
    {
        public string room_id { get; set; }
    }

    public class IdCheckRC : RoomReportRC
    {
    }

    public class StartShowRC : RoomReportRC
    {
    }

    public class StartShowSuccessRC : RoomReportRC
    {
    }

    public class StartUpRC : RoomReportRC
    {
        public string game_startup_time { get; set; }
        public string game_startfrom { get; set; }
    }
}
