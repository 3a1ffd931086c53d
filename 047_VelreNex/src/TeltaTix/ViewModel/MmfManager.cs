/*
 * Keeps one MmfModel per mapped-memory name and recreates it when the requested image size
 * changes; Dispose releases every cached model.
 */
using TeltaTix.Model;
using System;
using System.Collections.Generic;

namespace TeltaTix.ViewModel
{
    internal class MmfManager : IDisposable
    {
        private static readonly Lazy<MmfManager> lazeVM =
        new Lazy<MmfManager>(() => new MmfManager());
        internal static MmfManager Instance => lazeVM.Value;
        /// <summary>
        /// Null until Init runs, so Init must be called before GetMmf or Dispose.
        /// </summary>
        Dictionary<string, MmfModel> data;
        /// <summary>
        /// 初始化。
        /// </summary>
        public void Init()
        {
            data = new Dictionary<string, MmfModel>();
        }

        /// <summary>
        /// Reuses a cached model only if it exists, reports its mapping as created, and has the
        /// same ImageSize. In every other case any old model is disposed and a new one is stored.
        /// Example: "a" is cached at size 1000 and size 2000 is requested, so the old model is
        /// disposed and a new model of size 2000 replaces it.
        /// </summary>
        public MmfModel GetMmf(string sMmfName,long ImageSize)
        {
            if (data.ContainsKey(sMmfName))
            {
                var Model = data[sMmfName];
                if (Model != null && Model.IsMemoryMappedFileCreated()&&Model.ImageSize == ImageSize)
                {
                    return Model;
                }
                else if(Model != null && Model.IsMemoryMappedFileCreated() && Model.ImageSize != ImageSize)
                {
                    Model.Dispose();
                    data[sMmfName] = Model = new MmfModel(sMmfName, ImageSize);
                    return Model;
                }
                else
                {
                    Model?.Dispose();
                    data[sMmfName] = Model = new MmfModel(sMmfName, ImageSize);
                    return Model;
                }
            }
            else
            {
                var Model = new MmfModel(sMmfName, ImageSize);
                data.Add(sMmfName, Model);
                return Model;
            }
           
        }
        public void Dispose()
        {
            foreach (var Model in data)
            {
                Model.Value.Dispose();
            }
        }
    }
}
