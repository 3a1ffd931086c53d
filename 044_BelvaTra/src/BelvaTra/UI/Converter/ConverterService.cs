using System;
using System.IO;
using System.Reflection;
using BelvaTra.UI.Converter.Interface;

namespace BelvaTra.UI.Converter
{
    public class ConverterService
    {
        private static readonly Lazy<ConverterService> LazyInstance = new Lazy<ConverterService>(() => new ConverterService());

        public static ConverterService Instance
        {
            get { return LazyInstance.Value; }
        }

        private NobleIconInterface _nobleIcon;

        /// <summary>
        /// Takes the noble images and levels from BelvaTra.NobleAgent, which references this
        /// assembly and so is found by name (or, beside the client, by its file).
        /// </summary>
        public void UsingNobleToImage()
        {
            Type type = Type.GetType("BelvaTra.NobleAgent.NobleIcon, BelvaTra.NobleAgent");
            if (type == null)
            {
                // The client does not reference the agent, so its dependency list lacks it: load it from the client folder.
                string path = Path.Combine(FXService.GetInstallDir(), "BelvaTra.NobleAgent.dll");
                if (File.Exists(path))
                {
                    type = Assembly.LoadFrom(path).GetType("BelvaTra.NobleAgent.NobleIcon");
                }
            }
            if (type != null)
            {
                _nobleIcon = Activator.CreateInstance(type) as NobleIconInterface;
            }
        }

        /// <summary>
        /// The level as the local images number it; the level unchanged until UsingNobleToImage
        /// has found the agent.
        /// </summary>
        public int GetLocalNobleLevel(int iNobleLevel, int iAttrType)
        {
            return _nobleIcon != null ? _nobleIcon.GetNobleLevel(iNobleLevel, iAttrType) : iNobleLevel;
        }
    }
}
