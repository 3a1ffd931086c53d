/*
 * Contract for one API: it is set up with a manager, run with API properties, then cleaned up.
 */
using ExtComm;

namespace Zenterix.MiniProgram.Api
{
    /// <summary>
    /// 定义一个API
    /// </summary>
    interface IMiniProgramApi
    {
        bool Initialize(Manager.IApiManager apiManager);

        void StartExecute(Model.ApiProperty apiProperty);
        void CleanUp();
    }

}
