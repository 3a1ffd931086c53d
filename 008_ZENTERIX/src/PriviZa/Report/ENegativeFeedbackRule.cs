/*
 * Negative feedback rules One to Five map directly onto the values 1 to 5.
 */
namespace PriviZa.Report
{
    public enum ENegativeFeedbackRule
    {
        None = 0,
        One = 1,
        Two = 2,
        Three = 3,
        Four = 4,
        Five = 5
    }
}
