namespace Zenterix.RoomExtra.TreasureBox.Struct
{
    // The answer code of a treasure task whose time the server finds too big; the view model takes it
    // beside 0 (done), so it is no 0.
    public enum TimeState
    {
        TIME_STATE_TO_BIG = 1,
    }
}
