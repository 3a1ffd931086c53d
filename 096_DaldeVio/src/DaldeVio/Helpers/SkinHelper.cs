/*
 * Holds the global dark-skin flag, true by default, that UpdateSkin sets.
 */
using System.Windows;
using DaldeVio.Module;
using DaldeVio.Module.Watch;
using DaldeVio.ToolUnity;
using BelvaTra;

namespace DaldeVio.Helpers
{
    public class SkinHelper
    {
        public static bool bDarkSkin { get; set; } = true;
    }
}
