namespace BelvaTra.Kit
{
    public class Config
    {
        public static readonly Config Impl = new Config();

        /// <summary>Whether the client talks to the test servers (the dev environment).</summary>
        public bool IsInTestEnvironment()
        {
            return FXService.Instance.bDevEnv;
        }
    }
}
