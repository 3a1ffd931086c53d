using SynoTec.MiniProgram.Api.Manager;

namespace SynoTec.MiniProgram.Api
{

    /// <summary>
    /// 小程序Api调用统一接口。
    /// </summary>
    internal interface IMiniProgramApi
    {
        /// <summary>
        /// 进行一些必要的初始化。
        /// </summary>
        /// <param name="apiManager"></param>
        bool Initialize(IApiManager apiManager);

        /// <summary>
        /// 根据提供的属性执行命令。
        /// </summary>
        /// <param name="apiProperty"></param>
        void StartExecute(Model.ApiProperty apiProperty);

        /// <summary>
        /// 清理。
        /// </summary>
        void CleanUp();
    }
}
