using BelvaTra.Tools;

namespace ShareGameCenterMsg
{
    /// <summary>
    /// 包名，需要与服务端那边保持一致。除了端游其他保持一致
    /// </summary>
    public static class PackageNameHelper
    {
        /// <summary>
        /// The model must not be null; its fields feed the overload below.
        /// </summary>
        public static string GetPackageName(GameManageModel gameManageModel)
        {
            return GetPackageName(gameManageModel.GameType,gameManageModel.PackageName,gameManageModel.GameId,gameManageModel.GameName);
        }

        /// <summary>
        /// A type-1 game with a non-blank name keeps its own name. Type 5 hashes gameId; every
        /// other case hashes gameName into "Zenterix_{type}_{md5}".
        /// </summary>
        public static string GetPackageName(int gameType,string packageName,string gameId,string gameName)
        {
            //端游包名
            if (gameType == 1 && !string.IsNullOrWhiteSpace(packageName))
            {
                return packageName;
            }
            string md5;
            string pkgName;
            if (gameType == 5)
            {
                md5 = StringTools.NewGetStringMD5(gameId);
                pkgName = string.Format("Zenterix_{0}_{1}", gameType, md5);
                return pkgName;
            }

            // Games of the same type and name get the same package name, so names must stay
            // stable.
            md5 = StringTools.NewGetStringMD5(gameName);
            pkgName = string.Format("Zenterix_{0}_{1}", gameType, md5);
            return pkgName;
        }
    }
}
