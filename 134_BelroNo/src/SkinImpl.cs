/*
 * Provides one lazily created instance that merges XAML resource dictionaries into the
 * application's resources. Init loads the Color, Button and Icon dictionaries at most once,
 * switching to the application dispatcher when called from another thread. UpdateSkin then adds
 * the dark dictionary for 0 or the light one for 1, and caches each loaded dictionary for reuse.
 * Exceptions are caught and logged through LogHelper.LogError rather than thrown.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace BelroNo
{
    public class SkinImpl
    {
        #region Instance
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the instance once, thread-safely, on the first
        /// read of Instance.
        /// </summary>
        private static readonly Lazy<SkinImpl> lazyVM = new(() => new SkinImpl());
        public static SkinImpl Instance => lazyVM.Value;
        #endregion

        private ResourceDictionary dictThemeLight;
        private ResourceDictionary dictThemeDark;

        /// <summary>
        /// The last type passed to UpdateSkin; it starts at -1, so the first call with 0 or 1 is
        /// not skipped.
        /// </summary>
        private int iSkinType = -1;
        private bool bInit = false;

        public SkinImpl()
        {
        }

        public void Init()
        {
            if (bInit == true)
            {
                return;
            }

            // Off the UI thread, DoInit is queued with InvokeAsync, so this call returns before
            // any resources are loaded.
            if (Application.Current.Dispatcher.CheckAccess() == false)
            {
                Application.Current?.Dispatcher?.InvokeAsync(DoInit);
                return;
            }

            DoInit();
        }

        private void DoInit()
        {
            try
            {
                // Checked again because several queued calls can run after an earlier one has
                // already finished.
                if (bInit == true)
                {
                    return;
                }

                // Set before loading, so a load that fails is not retried by later Init calls.
                bInit = true;
                LoadGeneralResource();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 加载通用资源
        /// </summary>
        private void LoadGeneralResource()
        {
            try
            {
                Uri uri1 = new Uri("/BelroNo;Component/GeneralStyle/Color.xaml", UriKind.RelativeOrAbsolute);
                ResourceDictionary dict1 = Application.LoadComponent(uri1) as ResourceDictionary;
                // Each dictionary is appended, and later merged dictionaries win key lookups, so
                // Icon overrides Button, which overrides Color.
                Application.Current.Resources.MergedDictionaries.Add(dict1);

                Uri uri2 = new Uri("/BelroNo;Component/GeneralStyle/Button.xaml", UriKind.RelativeOrAbsolute);
                ResourceDictionary dict2 = Application.LoadComponent(uri2) as ResourceDictionary;
                Application.Current.Resources.MergedDictionaries.Add(dict2);

                Uri uri3 = new Uri("/BelroNo;Component/GeneralStyle/Icon.xaml", UriKind.RelativeOrAbsolute);
                ResourceDictionary dict3 = Application.LoadComponent(uri3) as ResourceDictionary;
                Application.Current.Resources.MergedDictionaries.Add(dict3);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public void UpdateSkin(int iType)
        {
            try
            {
                if (iType == iSkinType)
                {
                    return;
                }

                // Recorded before loading, so repeating the same value returns early even if this
                // load threw; values other than 0 and 1 are recorded but load nothing.
                iSkinType = iType;

                if (iType == 0)
                {
                    if (dictThemeDark == null)
                    {
                        Uri uri = new Uri("/BelroNo;Component/SkinTheme/Dark.xaml", UriKind.RelativeOrAbsolute);
                        dictThemeDark = Application.LoadComponent(uri) as ResourceDictionary;
                    }

                    if (dictThemeDark != null)
                    {
                        // Appended to the end of the merged list, so its keys take precedence over
                        // same-named keys in dictionaries added earlier.
                        Application.Current.Resources.MergedDictionaries.Add(dictThemeDark);
                    }
                }
                else if (iType == 1)
                {
                    if (dictThemeLight == null)
                    {
                        Uri uri = new Uri("/BelroNo;Component/SkinTheme/Light.xaml", UriKind.RelativeOrAbsolute);
                        dictThemeLight = Application.LoadComponent(uri) as ResourceDictionary;
                    }

                    if (dictThemeLight != null)
                    {
                        Application.Current.Resources.MergedDictionaries.Add(dictThemeLight);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

    }
}
