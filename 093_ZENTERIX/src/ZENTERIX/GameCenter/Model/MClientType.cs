namespace Zenterix.GameCenter.Model
{
    // Client type of a game task report; the code gives no numbers.
    public enum MClientType
    {
        PC,
        Mobile
    }
}
