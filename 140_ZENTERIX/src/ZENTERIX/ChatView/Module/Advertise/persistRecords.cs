namespace Zenterix.ChatView.Module.Advertise
{
    /// <summary>
    /// The play record a video ad's report carries as JSON (sMePlayAmsJson): the request target,
    /// the progress in milliseconds, the first-play flag, then the finish state and the kind of end.
    /// </summary>
    public class persistRecords<T1, T2, T3, T4, T5, T6, T7>
    {
        public T1 bt { get; set; }
        public T2 by { get; set; }
        public T3 bf { get; set; }
        public T4 p4 { get; set; }
        public T5 p5 { get; set; }
        public T6 p6 { get; set; }
        public T7 p7 { get; set; }

        public persistRecords(T1 bt, T2 by, T3 bf, T4 p4, T5 p5, T6 p6, T7 p7)
        {
            this.bt = bt;
            this.by = by;
            this.bf = bf;
            this.p4 = p4;
            this.p5 = p5;
            this.p6 = p6;
            this.p7 = p7;
        }
    }
}
