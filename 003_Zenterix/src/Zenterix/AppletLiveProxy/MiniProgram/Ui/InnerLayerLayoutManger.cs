/*
 * Keeps one InnerLayoutControl per string key in a single instance that is created lazily.
 * CreateInnerLayerLayout returns the stored control for a key, or builds and stores a new one.
 * GetInnerLayout only looks a key up. RemoveInnerLayerLayout calls Clean on the control before it
 * drops the key. Every method catches all exceptions and returns null or does nothing, so a null
 * key, which makes the dictionary throw, yields null.
 */
using System;
using System.Collections.Generic;

namespace Zenterix.AppletLiveProxy.MiniProgram.Ui
{
    public class InnerLayerLayoutManger
    {
        public static InnerLayerLayoutManger Instance => lazyInstance.Value;

        public InnerLayerLayoutManger()
        {
        }

        private Dictionary<string, InnerLayoutControl> _innerLayoutDict = new Dictionary<string, InnerLayoutControl>();

        public InnerLayoutControl CreateInnerLayerLayout(string innerGuid)
        {
            try
            {
                // A key stored with a null value counts as absent, so a new control replaces it.
                if (_innerLayoutDict.ContainsKey(innerGuid) && _innerLayoutDict[innerGuid] != null)
                {
                    return _innerLayoutDict[innerGuid];
                }

                InnerLayoutControl newLayoutControl = new InnerLayoutControl(innerGuid);
                _innerLayoutDict[innerGuid] = newLayoutControl;
                return newLayoutControl;
            }
            catch
            {
            }

            return null;
        }

        public InnerLayoutControl GetInnerLayout(string innerGuid)
        {
            try
            {
                if (_innerLayoutDict.ContainsKey(innerGuid) )
                {
                    return _innerLayoutDict[innerGuid];
                }
            }
            catch
            {
            }

            return null;
        }

        public void RemoveInnerLayerLayout(string innerGuid)
        {
            try
            {
                if (_innerLayoutDict.ContainsKey(innerGuid) )
                {
                    _innerLayoutDict[innerGuid]?.Clean();
                    _innerLayoutDict.Remove(innerGuid);
                }
            }
            catch
            {
            }
        }


        private static readonly Lazy<InnerLayerLayoutManger> lazyInstance = new Lazy<InnerLayerLayoutManger>();
    }
}
