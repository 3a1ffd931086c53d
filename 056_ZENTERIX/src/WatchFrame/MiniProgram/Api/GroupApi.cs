/*
 * Composite API that initializes child APIs with this group's manager and offers each call to them
 * in order, stopping at the first that handles it. Cleanup reaches every child.
 */
using System.Collections.Generic;
using System.Linq;
using Zenterix.WatchFrame.MiniProgram.Api.Model;

namespace Zenterix.WatchFrame.MiniProgram.Api
{
    internal class GroupApi : MiniProgramApi
    {
        private readonly IList<MiniProgramApi> _mApiList = new List<MiniProgramApi>();

        public void AddApi(MiniProgramApi api)
        {
            // A child whose Initialize returns false is dropped. The group must be initialized
            // first, because the child receives this group's ApiManager.
            if(api.Initialize(ApiManager)) _mApiList.Add(api);
        }

        public override bool OnExecute(ApiProperty apiProperty)
        {
            return _mApiList.Any(clientBaseApi => clientBaseApi.OnExecute(apiProperty));
        }

        public override void CleanUp()
        {
            base.CleanUp();
            foreach (var item in _mApiList)
            {
                item.CleanUp();
            }
        }
    }
}
