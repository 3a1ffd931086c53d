
/*
 * Holds an empty class whose constructor does nothing.
 */
namespace Zenterix.JiaoYouRoom
{
    public class JiaoYouImpl
    {
        public JiaoYouImpl(){}

    }
}
