/*
 * Shows a user's info card as its own window: InitUserInfo loads a card response into the view
 * model, InitCardUI then picks the background and border images, and showing the window moves the
 * pet image into the noble or normal layout and starts a looping frame animation. Card images come
 * from static pack resources chosen by noble level, or from per-user folders under the temp cache
 * that are found through an MD5 string from PropertyImpl. The animation state (the storyboard's
 * current track, the last level and pet id, and a small cache of built noble animations) persists
 * between showings, so an unchanged user only restarts the storyboard. The management buttons open
 * a popup menu after up to two chained network lookups that set fan and guild flags on the menu
 * info. The window hides itself when its close button is clicked or when it loses activation.
 */
using ZENTERIX;
using Zenterix.MsgBus;
using Zenterix.MsgBus.UPWork;
using Zenterix.RoomInteractive.Chat;
using Zenterix.RoomInteractive.Module.ToolBar;
using BelvaTra.Log;
using BelvaTra.Net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Wup;
using Zenterix.Converter.Interface;

namespace Zenterix.RoomInteractive.UserInfo
{
    /// <summary>
    /// UserInfoTips.xaml 的交互逻辑
    /// </summary>
    public partial class UserInfoTips : System.Windows.Window
    {
        /// <summary>
        /// Taken from UserInfoViewModel.Instance and also used as DataContext; most methods read
        /// the card's user, noble level and custom ids from it.
        /// </summary>
        private readonly UserInfoViewModel vm;

        /// <summary>
        /// Pet id of the animation now in ImageStoryBord; it is reset to 0 while a new one is
        /// built. Together with _iLastAnimationNobleLevel it decides whether the storyboard can
        /// simply restart.
        /// </summary>
        private long _lLastDiyPetId = 0;

        /// <summary>
        /// Track currently attached to ImageStoryBord, kept so it can be removed before another is
        /// added; the storyboard holds at most this one track.
        /// </summary>
        private ObjectAnimationUsingKeyFrames _lastAnimationFrame;

        /// <summary>
        /// Built noble animations keyed by level 1 to 6, or 66 for the iAttrType 66 case. Custom
        /// pet animations are never stored here. The dictionary is cleared whenever a fourth entry
        /// would be added, so it holds at most three.
        /// </summary>
        private readonly Dictionary<int, ObjectAnimationUsingKeyFrames> dicNobleAnimationFrames = new Dictionary<int, ObjectAnimationUsingKeyFrames>();

        /// <summary>
        /// Single storyboard that drives PetAnimationArea's Source; it is stopped when the window
        /// becomes hidden.
        /// </summary>
        private readonly Storyboard ImageStoryBord = new Storyboard();

        /// <summary>
        /// -1 means no animation is recorded. Otherwise it holds the noble level, or 66 when
        /// iAttrType was 66.
        /// </summary>
        private int _iLastAnimationNobleLevel = -1;

        /// <summary>
        /// Six pet name images in level order, read with index level - 1; _imgPetGod is used
        /// instead when iAttrType is 66.
        /// </summary>
        private static readonly BitmapImage[] _vPetImgs = null;
        private static readonly BitmapImage _imgPetGod = null;
        
        /// <summary>
        /// Noble backgrounds, six in level order and read with index level - 1, plus the image for
        /// iAttrType 66.
        /// </summary>
        private static readonly BitmapImage[] _vNobleBkImgs = null;
        private static readonly BitmapImage _imgBkGod = null;

        /// <summary>
        /// Noble borders, laid out the same way as the backgrounds.
        /// </summary>
        private static readonly BitmapImage[] _vNobleBorderImgs = null;
        private static readonly BitmapImage _imgBorderGod = null;

        /// <summary>
        /// Normal-card backgrounds: the big one is used when the user has a pet, the other
        /// otherwise.
        /// </summary>
        private static readonly BitmapImage _imgBkNormalCard = null;
        private static readonly BitmapImage _imgBkNormalCardBig = null;

        /// <summary>
        /// Speech text passed in with the card data and forwarded into the management menu info.
        /// </summary>
        private string _sUserSpeak = "";
        public UserInfoTips()
        {
            vm = UserInfoViewModel.Instance;
            // DataContext is set before InitializeComponent, so the bindings created from the XAML
            // find the view model as soon as they are made.
            DataContext = vm;
            InitializeComponent();
            UseLayoutRounding = true;
        }

        /// <summary>
        /// Loads every static card image once, from pack resources in this assembly. If any load
        /// throws, the exception is swallowed and that field and all later ones stay null, which
        /// the getters then hand back as a missing image.
        /// </summary>
        static UserInfoTips()
        {
            try
            {
                #region 宠物名字背景
                _vPetImgs = new BitmapImage[] {
                    new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/pet_name/jianshi.png" )),
                    new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/pet_name/qishi.png" )),
                    new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/pet_name/lingzhu.png" )),
                    new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/pet_name/gongjue.png" )),
                    new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/pet_name/junwang.png" )),
                    new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/pet_name/dadi.png" ))
                };

                _imgPetGod = new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/pet_name/chaoshen.png"));
                #endregion

                #region 贵族背景图
                _vNobleBkImgs = new BitmapImage[] {
                    new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/bg/bk_jianshi.png" )),
                    new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/bg/bk_qishi.png" )),
                    new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/bg/bk_lingzhu.png" )),
                    new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/bg/bk_gongjue.png" )),
                    new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/bg/bk_junwang.png" )),
                    new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/bg/bk_dadi.png" ))
                };

                _imgBkGod = new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/bg/bk_chaoshen.png"));
                #endregion

                #region 贵族边框图
                _vNobleBorderImgs = new BitmapImage[] {
    new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/border/border_jianshi.png" )),
    new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/border/border_qishi.png" )),
    new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/border/border_lingzhu.png" )),
    new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/border/border_gongjue.png" )),
    new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/border/border_junwang.png" )),
    new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/border/border_dadi.png" ))
                };
                _imgBorderGod = new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/border/border_chaoshen.png"));
                #endregion

                #region 普通用户卡片的图（有宠物和没宠物的）
                // The big variant is for users with a pet, matching the choice in
                // GetNormalCardBgImg.
                _imgBkNormalCard = new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/normal_card_bg.png"));
                _imgBkNormalCardBig = new BitmapImage(new Uri("pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/normal_card_bg_big.png"));
                #endregion

            }
            catch(Exception)
            {

            }
        }

        /// <summary>
        /// 初始化用户信息接口
        /// </summary>
        /// <param name="rsp"></param>
        public void InitUserInfo(GetUserCardRsp rsp,string sUserSpeak)
        {
            try
            {
                // Must run before InitCardUI and before the window is shown, since both read the
                // state it fills. If it throws, _sUserSpeak keeps its previous value.
                vm?.InitUserInfo(rsp);
                _sUserSpeak = sUserSpeak;
            }
            catch(Exception)
            {

            }
        }
        /// <summary>
        /// 根据用户信息初始化卡片UI
        /// </summary>
        public void InitCardUI()
        {
            try
            {
                //是不是贵族了
                if (vm.bNoble)
                {
                    // Noble cards get a background (custom if one is found) and a level border.
                    // The normal card is resized to the view model's height instead.
                    ImgNobleBk.Source = GetNobleCardBgImg();
                    imgNobleBorder.Source = GetNobleCardBorderImg();
                }
                else
                {
                    // The grid and its background image both take iCardShowHeight, so the image
                    // spans the same height as the card.
                    gdNormalUserCard.Height = vm.iCardShowHeight;
                    ImgBgNormalCard.Height = vm.iCardShowHeight;
                    ImgBgNormalCard.Source = GetNormalCardBgImg();
                }
                
                
            }
            catch(Exception)
            {

            }
        }
        /// <summary>
        /// 获取卡片的宽度
        /// </summary>
        /// <returns></returns>
        public int GetCardShowWidth()
        {
            // Returns 0 when there is no view model, so callers get an empty size instead of an
            // exception.
            if (vm != null)
            {
                return vm.iCardShowWidth;
            }
            return 0;
        }

        /// <summary>
        /// 获取卡片的高度
        /// </summary>
        /// <returns></returns>
        public int GetCardShowHeight()
        {

            if (vm != null)
            {
                return vm.iCardShowHeight;
            }
            return 0;
        }
        /// <summary>
        /// 关闭按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Hiding instead of closing keeps the window and its animation state for the next
            // showing.
            WndHide();
        }

        /// <summary>
        /// 开通贵族
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenNobleButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                //打开开通贵族的界面
                DispatcherProxy.ShowToRecharge(ShowRecharge.ShowType.isZenterix, ShowRecharge.RechargeType.bMonthPresent);
            }
            catch(Exception)
            {

            }
        }

        /// <summary>
        /// An element can have only one parent in WPF, so the image is taken out of its current
        /// Grid before it is added to parentGr. This lets PetAnimationArea and ImgPetName move
        /// between the noble and normal layouts.
        /// </summary>
        private void AddImageToGrid(Grid parentGr, Image img)
        {
            try
            {
                if (img.Parent != null)
                {
                    var parent = img.Parent as Grid;
                    if (parent != null) parent.Children.Remove(img);
                }

                if (img.Parent == null)
                {
                    parentGr.Children.Add(img);
                }
                else if (img.Parent != parentGr)
                {
                    (img.Parent as Grid)?.Children.Remove(img);
                    parentGr.Children.Add(img);
                }
            }
            catch (Exception)
            {

            }
        }

        //用户控件可见性改变
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is the boxed IsVisible value; parsing its text gives the new
                // visibility.
                var val = Boolean.Parse(e.NewValue.ToString());
                if (val)
                {
                    if (vm != null)
                    {
                        //是不是贵族
                        if (vm.bNoble)
                        {
                            // PetAnimationArea and ImgPetName are single elements shared by both
                            // layouts, so each showing moves them into the grid of the layout that
                            // matches the current user.
                            AddImageToGrid(gdNobleAnim, PetAnimationArea);
                            AddImageToGrid(gdNobleAnim, ImgPetName);
                        }
                        else
                        {
                            AddImageToGrid(gdNormalUserAnim, PetAnimationArea);
                            AddImageToGrid(gdNormalUserAnim, ImgPetName);
                        }

                        // This is the same 66 test that the image getters use; here it switches to
                        // the iAttrType 66 frames and cache key.
                        var bIsGod = (vm.tNobleLevel.iAttrType == 66);
                        StartNoblePetAnimation(vm.tNobleLevel.iNobleLevel, bIsGod, vm.lDiyPetId);

                        //展示名字
                        ImgPetName.Source = GetDiyPetNameImg();

                    }
                }
                else
                {
                    // 停掉动画
                    ImageStoryBord?.Stop();
                }
            }
            catch(Exception)
            {

            }
        }

        /// <summary>
        /// 开始贵族动画
        /// </summary>
        private void StartNoblePetAnimation(int iNobleLevel, bool bIsGod, long lDiyPetId)
        {
            try
            {
                // Example: any level with iAttrType 66 gives key 66, so a later showing with that
                // flag and the same pet id counts as unchanged.
                var iLastAniLevel = iNobleLevel;
                if (bIsGod)
                {
                    iLastAniLevel = 66;
                }
                // Same level key and pet id: the track already in the storyboard is reused and
                // only restarted.
                if (_iLastAnimationNobleLevel == iLastAniLevel &&_lLastDiyPetId == lDiyPetId)
                {
                    ImageStoryBord?.Begin();
                    return;

                }
                // 清掉上次的动画记录
                _iLastAnimationNobleLevel = -1;
                // Tracking is cleared before the rebuild, so that when no new track is produced
                // the next call rebuilds again instead of restarting.
                _lLastDiyPetId = 0;
                if (_lastAnimationFrame != null)
                    ImageStoryBord.Children.Remove(_lastAnimationFrame);

                // May come from the noble cache. It is null when the user has neither custom
                // frames nor a noble level 1 to 6, which leaves the storyboard with no track.
                _lastAnimationFrame = GetNoblePetAnimationFrames(iNobleLevel, bIsGod,lDiyPetId);
                if (_lastAnimationFrame != null)
                {
                    ImageStoryBord.Children.Add(_lastAnimationFrame);
                    _iLastAnimationNobleLevel = iLastAniLevel;
                    _lLastDiyPetId = lDiyPetId;

                    string sLog = $@"last level:{_iLastAnimationNobleLevel}， pet id:{_lLastDiyPetId}";
                    Logging.Impl.Info(sLog, null);
                }
                
                // Begin runs even when the storyboard has no track.
                ImageStoryBord.Begin();


            }
            catch(Exception)
            {

            }
        }
        /// <summary>
        /// 获取动画帧
        /// </summary>
        /// <param name="iNobleLevel"></param>
        /// <returns></returns>
        private ObjectAnimationUsingKeyFrames GetNoblePetAnimationFrames(int iNobleLevel,bool bIsGod,long lDiyPetd)
        {
            // Cache key: the noble level, or 66 for the iAttrType 66 case.
            var iLastAniLevel = iNobleLevel;
            if (bIsGod)
            {
                iLastAniLevel = 66;
            }
            try
            {
                //1.先加载自定义的宠物动态图
                List<BitmapImage> vPeDiyPetImgs = null;
                // Custom frames take priority; they are read from disk on each call and never
                // cached.
                if (lDiyPetd > 0)
                {
                    vPeDiyPetImgs = GetDiyPetImages(lDiyPetd);
                }

                bool bNeedAddToDic = false;
                int iPicFrameTimeSpan = 80;
                // An empty custom result (missing folder or no images) falls back to noble frames;
                // non-noble users get null.
                if (vPeDiyPetImgs == null || vPeDiyPetImgs.Count <= 0)
                {
                    if (!vm.bNoble)
                    {
                        return null;
                    }
                    //2.贵族的话，查找贵族动态
                    if (iNobleLevel < 1 || iNobleLevel > 6)
                    {
                        // Reached for levels outside 1 to 6, including when iAttrType is 66.
                        return null;
                    }
                    


                    // A cache hit returns the same object that may have been in the storyboard
                    // before; StartNoblePetAnimation removes the old track before adding this one.
                    if (dicNobleAnimationFrames.ContainsKey(iLastAniLevel))
                    {
                        return dicNobleAnimationFrames[iLastAniLevel];
                    }

                    vPeDiyPetImgs = GetNoblePetAnimationImages(iNobleLevel,bIsGod);
                    // The span is 80 ms for levels 1 to 6 and for the 66 case.
                    iPicFrameTimeSpan = GetNoblePetFrameTimeSpan(iNobleLevel, bIsGod);
                    bNeedAddToDic = true;
                }

                // One discrete keyframe per image, targeting PetAnimationArea.Source, looping
                // forever.
                var answer = new ObjectAnimationUsingKeyFrames();
                answer.RepeatBehavior = RepeatBehavior.Forever;
                Storyboard.SetTargetProperty(answer, new PropertyPath("Source"));
                Storyboard.SetTarget(answer, PetAnimationArea);

                int i = 0;
                foreach (var img in vPeDiyPetImgs)
                {
                    var frame = new DiscreteObjectKeyFrame();
                    // Frame i starts at i times the span; for example, 12 level-2 frames at 80 ms
                    // start at 0, 80, 160 … 880 ms.
                    frame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(i * iPicFrameTimeSpan));
                    frame.Value = img;
                    answer.KeyFrames.Add(frame);
                    ++i;
                }

                if (bNeedAddToDic)
                {
                    // Worked count: entries are added normally at counts 0, 1 and 2; at count 3
                    // the dictionary is cleared first, so it never holds more than three.
                    if(dicNobleAnimationFrames.Count>2)
                        dicNobleAnimationFrames.Clear();
                    dicNobleAnimationFrames.Add(iLastAniLevel, answer);
                }
                return answer;
            }
            catch(Exception)
            {

            }
            return null;

        }

        /// <summary>
        /// 加载自定义宠物动画图片
        /// </summary>
        /// <param name="lPetId"></param>
        /// <returns></returns>
        private List<BitmapImage> GetDiyPetImages( long lPetId)
        {
            // Returns an empty list, never null, when the MD5 is empty, the folder is missing or
            // nothing loads. An exception partway through returns the frames loaded so far.
            List<BitmapImage> vAnswer = new List<BitmapImage>();

            try
            {
                var sMd5 = PropertyImpl.GetPetResPackageMd5(lPetId);
                if (!string.IsNullOrEmpty(sMd5))
                {
                    var sPath = Path.Combine(Path.GetTempPath(), @"zenterix_pc\Cache\Pet\Res");
                    sPath = $@"{sPath}\{sMd5}\card_anim";
                    if (!Directory.Exists(sPath))
                    {
                        return vAnswer;
                    }
                    DirectoryInfo folder = new DirectoryInfo(sPath);

                    // Frames are added in the numeric order of the trailing number in their file
                    // names. Only the listed image extensions are loaded, compared in lower case,
                    // and any other file is skipped.
                    var vFiles = folder.GetFiles();
                    Array.Sort(vFiles, CompareFrameFile);
                    foreach (FileInfo file in vFiles)
                    {
                        var sExt = file.Extension.ToLower();
                        switch (sExt)
                        {
                            case ".png":
                            case ".bmp":
                            case ".jpg":
                            case ".jpeg":
                            case ".jpe":
                            {
                                var img = new BitmapImage();
                                img.BeginInit();
                                // OnLoad reads the whole file during EndInit, so the file is not
                                // kept open after loading.
                                img.CacheOption = BitmapCacheOption.OnLoad;
                                img.UriSource = new Uri(file.FullName);
                                img.EndInit();
                                vAnswer.Add(img);
                            }
                                break;
                        }
                    }
                }
            }
            catch { }

            return vAnswer;
        }

        /// <summary>
        /// Orders file names by the text before a trailing run of digits, ignoring case, and then
        /// by that number. Example: frame2.png sorts before frame10.png, because the prefixes
        /// "frame" match and 2 &lt; 10, whereas plain text order would put frame10 first.
        /// </summary>
        private static int CompareFrameFile(FileInfo a, FileInfo b)
        {
            string sA = Path.GetFileNameWithoutExtension(a.Name);
            string sB = Path.GetFileNameWithoutExtension(b.Name);
            // iA ends at the index where the trailing digits begin; a name with no trailing digits
            // keeps its full length.
            int iA = sA.Length;
            while (iA > 0 && char.IsDigit(sA[iA - 1])) --iA;
            int iB = sB.Length;
            while (iB > 0 && char.IsDigit(sB[iB - 1])) --iB;
            // Different prefixes decide the order alone, whatever the numbers are.
            int iPrefix = string.Compare(sA.Substring(0, iA), sB.Substring(0, iB), StringComparison.OrdinalIgnoreCase);
            if (iPrefix != 0) return iPrefix;
            long lA, lB;
            // Parsing fails when there are no digits or too many for a long. Equal numbers such as
            // 01 and 1 also fall through, and then the full names decide.
            if (long.TryParse(sA.Substring(iA), out lA) && long.TryParse(sB.Substring(iB), out lB) && lA != lB)
                return lA.CompareTo(lB);
            return string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 加载贵族动画图片
        /// </summary>
        /// <param name="iNobleLevel"></param>
        /// <returns></returns>
        private List<BitmapImage> GetNoblePetAnimationImages(int iNobleLevel, bool bIsGod)
        {
            List<BitmapImage> vAnswer = new List<BitmapImage>();

            try
            {
                // The folder is the level number, or chaoshen when bIsGod. Frames are named 0.png
                // up to count - 1, so level 3 loads 0.png to 6.png.
                string sLevel = iNobleLevel.ToString();
                if (bIsGod)
                {
                    sLevel = "chaoshen";
                }

                var iPicCount = GetNoblePetFrameCount(iNobleLevel,bIsGod);
                for (int i = 0; i < iPicCount; ++i)
                {
                    var sPath = string.Format($@"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/UserInfo/pet_animation/{sLevel}/{i}.png");
                    BitmapImage img = new BitmapImage();
                    img.BeginInit();
                    img.CacheOption = BitmapCacheOption.OnLoad;
                    img.UriSource = new Uri(sPath);
                    img.EndInit();
                    vAnswer.Add(img);
                }
            }
            catch(Exception)
            {

            }
            // A failed load ends the loop; the frames already loaded are still returned.
            return vAnswer;
        }
        /// <summary>
        /// 获取贵族宠物动画图片张数
        /// </summary>
        /// <param name="iNobleLevel"></param>
        /// <returns></returns>
        private int GetNoblePetFrameCount(int iNobleLevel, bool bIsGod)
        {
            // These counts are how many numbered files GetNoblePetAnimationImages requests from
            // each pet_animation folder; unknown levels give 0 frames.
            if (bIsGod)
                return 10;
            switch (iNobleLevel)
            {
                case 1 :
                    return 8;
                case 2:
                    return 12;
                case 3:
                    return 7;
                case 4:
                    return 8;
                case 5:
                    return 9;
                case 6:
                    return 10;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// The 100 ms default is not reached through GetNoblePetAnimationFrames, which only asks
        /// for levels 1 to 6.
        /// </summary>
        private int GetNoblePetFrameTimeSpan(int iNobleLevel, bool bIsGod)
        {
            if (bIsGod)
                return 80;
            switch (iNobleLevel)
            {
                case 1:
                    return 80;
                case 2:
                    return 80;
                case 3:
                    return 80;
                case 4:
                    return 80;
                case 5:
                    return 80;
                case 6:
                    return 80;
                default:
                    return 100;
            }
        }

        private void NormalUserMgrBtn_Click(object sender, RoutedEventArgs e)
        {
            // Works as a toggle: a second click closes the open popup instead of building the menu
            // again.
            if (NormalUserMgrBtnPopUp.IsOpen)
            {
                NormalUserMgrBtnPopUp.IsOpen = false;
                return;
            }
            //这里让菜单弹出来
            if (vm != null)
            {
                // Each click makes a fresh menu info object; the lookups in ShowManageMenu add
                // flags to it before it is shown.
                var info = new ChatMenuBaseInfo();
                info.lUid = vm.lUserId;
                info.sZenterixNum = vm.sZenterixNum;
                info.sNick = vm.sUserNick;
                info.sSpeak = _sUserSpeak;
                ShowManageMenu(NormalUserMgrBtnPopUp, info);
            }

        }

        /// <summary>
        /// Same flow as NormalUserMgrBtn_Click, for the noble layout's popup.
        /// </summary>
        private void NobleUserMgrBtn_Click(object sender, RoutedEventArgs e)
        {
            if (NobleUserMgrBtnPopUp.IsOpen)
            {
                NobleUserMgrBtnPopUp.IsOpen = false;
                return;
            }
            //这里让菜单弹出来
            if (vm != null)
            {
                var info = new ChatMenuBaseInfo();
                info.lUid = vm.lUserId;
                info.sZenterixNum = vm.sZenterixNum;
                info.sNick = vm.sUserNick;
                info.sSpeak = _sUserSpeak;
                ShowManageMenu(NobleUserMgrBtnPopUp, info);
            }
        }

        /// <summary>
        /// The chain ends in DoShowManageMenu. With a fan badge it goes through ReqVFanInfo and
        /// then ReqGuildVipInfo; otherwise it goes straight to ReqGuildVipInfo. Each step passes on
        /// even when its request is skipped or its reply cannot be used.
        /// </summary>
        private void ShowManageMenu(object objPopup, ChatMenuBaseInfo menuInfo)
        {
            if (vm == null)
            {
                return;
            }
            if (null != vm.fansInfo && vm.fansInfo.iBadgeLevel > 0)
            {
                ReqVFanInfo(objPopup, menuInfo);
                return;
            }
            ReqGuildVipInfo(objPopup, menuInfo);
        }

        private void ReqVFanInfo(object objPopup, ChatMenuBaseInfo menuInfo)
        {
            try
            {
                var lRoomPid = CenterInfo.Instance.lRoomPid;
                // Without a target user, a login or a room pid, the fan lookup is skipped but the
                // chain continues.
                if (menuInfo.lUid == 0 || !CenterInfo.Instance.UserInfo.bLogined || lRoomPid == 0)
                {
                    ReqGuildVipInfo(objPopup, menuInfo);
                    return;
                }
                var req = new BadgeInfoReq
                {
                    tUserId = CenterInfo.Instance.UserId(false),
                    lPid = lRoomPid,
                    lToUid = menuInfo.lUid
                };

                var tar = new TafReq()
                {
                    eReqMode = ReqMode.ONCE_ASY,
                    Pack = WupHelper.MakeupPacket(req, "liveui", "queryBadgeInfoV2")
                };
                // The reply handler always moves on to the guild step, so a null or unreadable
                // reply leaves bVFans unchanged and the menu still opens.
                tar.ActOnCall += (pack, i, arg3, arg4) =>
                {
                    try
                    {
                        if (pack != null)
                        {
                            var rsp = WupHelper.PacketToResp<BadgeInfo>(pack);
                            if (rsp != null)
                            {
                                // Set only when the badge level is above 0 and iVFlag is 1.
                                menuInfo.bVFans = rsp.iBadgeLevel > 0 && rsp.iVFlag == 1;
                            }
                        }
                    }
                    catch
                    {
                    }
                    ReqGuildVipInfo(objPopup, menuInfo);
                };
                // If building or sending the request throws, the chain ends here and no menu
                // opens.
                NetImpl.Req(tar);
            }
            catch
            {
            }
        }

        private void ReqGuildVipInfo(object objPopup, ChatMenuBaseInfo menuInfo)
        {
            try
            {
                // The guild id comes from the viewer's role in the watched room. A zero id, no
                // login or no target user skips the lookup.
                var lGuildId = CenterInfo.Instance.WatchRoomInfo.UserRoomRole.GuildId;
                if (menuInfo.lUid == 0 || !CenterInfo.Instance.UserInfo.bLogined || lGuildId == 0)
                {
                    DoShowManageMenu(objPopup, menuInfo);
                    return;
                }
                var req = new GetGuildVipIdReq
                {
                    tId = CenterInfo.Instance.UserId(false),
                    lUid = menuInfo.lUid,
                    lGuildId = lGuildId
                };
                var tar = new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(req, "guildui", "getGuildVipId")
                };
                tar.ActOnCall += (pack, i, arg3, arg4) =>
                {
                    try
                    {
                        if (pack != null)
                        {
                            var rsp = WupHelper.PacketToResp<GetGuildVipIdRsp>(pack);
                            if (rsp != null)
                            {
                                // bGuildVip is true only when the reply's tId.iVip is 1.
                                menuInfo.bGuildVip = rsp.tId.iVip == 1;
                            }
                        }
                    }
                    catch
                    {
                    }
                    DoShowManageMenu(objPopup, menuInfo);
                };
                NetImpl.Req(tar);
            }
            catch
            {
            }
        }

        private void DoShowManageMenu(object objPopup, ChatMenuBaseInfo menuInfo)
        {
            // The view model may have been loaded with another user while the lookups were in
            // flight; a reply for a user who is no longer on the card opens nothing.
            if (vm == null || menuInfo.lUid != vm.lUserId)
            {
                return;
            }

            // objPopup selects which menu and popup are filled; any other object opens nothing.
            if (Equals(objPopup, NobleUserMgrBtnPopUp))
            {
                // Invoke runs the menu setup on the window's dispatcher thread, because this
                // method can be reached from network reply handlers.
                Dispatcher?.Invoke(() =>
                {
                    try
                    {
                        // This local vm is the chat view model passed to the menu, not the card's
                        // field.
                        var vm = ChatViewModel.Instance;
                        NobleMgrBtnMenu.Initialize(menuInfo, vm);
                        NobleUserMgrBtnPopUp.IsOpen = true;
                    }
                    catch (Exception)
                    {
                    }
                });
            }
            else if (Equals(objPopup, NormalUserMgrBtnPopUp))
            {
                Dispatcher?.Invoke(() =>
                {
                    try
                    {
                        var vm = ChatViewModel.Instance;
                        NormalMgrBtnMenu.Initialize(menuInfo, vm);
                        NormalUserMgrBtnPopUp.IsOpen = true;
                    }
                    catch (Exception)
                    {
                    }
                });
            }
        }


        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A click on the normal card's background closes its management popup.
            if (NormalUserMgrBtnPopUp.IsOpen)
            {
                NormalUserMgrBtnPopUp.IsOpen = false;
            }
        }

        private void NobelUserTips_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A click on the noble card closes its management popup.
            if (NobleUserMgrBtnPopUp.IsOpen)
            {
                NobleUserMgrBtnPopUp.IsOpen = false;
            }
        }

        void NormalUserMgrBtnPopUp_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (vm == null)
                {
                    return;
                }

                // Shows the pull-up icons while the normal popup is open and the drop-down icons
                // after it closes.
                var val = Boolean.Parse(e.NewValue.ToString());
                if (val)
                {
                    vm.sNormalMgrBtnIcon = "/Zenterix.RoomInteractive;Component/Resources/UserInfo/icon_pull_up_2.png";
                    vm.sNormalMgrBtnHoverIcon = "/Zenterix.RoomInteractive;Component/Resources/UserInfo/icon_pull_up_2_hover.png";
                }
                else
                {
                    vm.sNormalMgrBtnIcon = "/Zenterix.RoomInteractive;Component/Resources/UserInfo/icon_drop_down_2.png";
                    vm.sNormalMgrBtnHoverIcon = "/Zenterix.RoomInteractive;Component/Resources/UserInfo/icon_drop_down_2_hover.png";
                }
            }
            catch(Exception)
            {

            }
        }

        void NobleUserMgrBtnPopUp_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (vm == null)
                {
                    return;
                }
                // Same icon swap for the noble button, using the _1 icon set.
                var val = Boolean.Parse(e.NewValue.ToString());
                if (val)
                {
                    vm.sNobelMgrBtnIcon = "/Zenterix.RoomInteractive;Component/Resources/UserInfo/icon_pull_up_1.png";
                    vm.sNobelMgrBtnHoverIcon = "/Zenterix.RoomInteractive;Component/Resources/UserInfo/icon_pull_up_1_hover.png";
                }
                else
                {
                    vm.sNobelMgrBtnIcon = "/Zenterix.RoomInteractive;Component/Resources/UserInfo/icon_drop_down_1.png";
                    vm.sNobelMgrBtnHoverIcon = "/Zenterix.RoomInteractive;Component/Resources/UserInfo/icon_drop_down_1_hover.png";
                }
            }
            catch(Exception)
            {

            }
        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
            // Any loss of activation hides the card, including a click outside it.
            WndHide();
        }

        private void WndHide()
        {
            try
            {
                this.Hide();
                // Topmost ends at its saved value; switching it to true and back raises the owner
                // window in the z-order once the card is hidden. If there is no Owner, the card is
                // still hidden and the exception is swallowed.
                var bTopmost = Owner.Topmost;
                Owner.Topmost = true;
                Owner.Topmost = bTopmost;
            }
            catch(Exception)
            {

            }
        }


        private BitmapImage GetDiyPetNameImg()
        {
            try
            {
                // Lookup order: the custom pet's pet_name.png from the cache, then the iAttrType
                // 66 image, then the level image (level 3 gives _vPetImgs[2]). Returns null when
                // none of these apply.
                if (vm.lDiyPetId > 0)
                {
                    var sMd5 = PropertyImpl.GetPetResPackageMd5(vm.lDiyPetId);
                    if(!string.IsNullOrEmpty(sMd5))
                    {
                        var sPath = Path.Combine(Path.GetTempPath(), @"zenterix_pc\Cache\Pet\Res");
                        sPath = $@"{sPath}\{sMd5}\pet_name.png";
                        if (File.Exists(sPath))
                        {
                            return new BitmapImage(new Uri(sPath));
                        }
                    }
                }

                if (vm.tNobleLevel.iAttrType == 66)
                {
                    return _imgPetGod;
                }

                if (vm.tNobleLevel.iNobleLevel > 0 && vm.tNobleLevel.iNobleLevel < 7)
                {
                    return _vPetImgs[vm.tNobleLevel.iNobleLevel - 1];
                }
            }
            catch(Exception)
            {

            }
            return null;
        }

        private BitmapImage GetNormalCardBgImg()
        {
            try
            {
                // Custom backgrounds are tried first; a failure there falls through to the
                // built-in images.
                if (vm.iDiyBgId > 0)
                {
                    var info = GetBgImgByDiyId(vm.iDiyBgId, false);
                    if (info != null)
                    {
                        return info;
                    }
                }
            }
            catch(Exception)
            {

            }
            if (vm.bHasPet)
            {
                return _imgBkNormalCardBig;
            }
            return _imgBkNormalCard;
        }

        private BitmapImage GetNobleCardBorderImg()
        {
            try
            {
                // Borders have no custom option. iAttrType 66 takes precedence over the level, and
                // levels outside 1 to 6 give null.
                if (vm.tNobleLevel.iAttrType == 66)
                {
                    return _imgBorderGod;
                }

                if (vm.tNobleLevel.iNobleLevel > 0 && vm.tNobleLevel.iNobleLevel < 7)
                {
                    return _vNobleBorderImgs[vm.tNobleLevel.iNobleLevel - 1];
                }
            }
            catch(Exception)
            {

            }
            return null;
        }

        private BitmapImage GetNobleCardBgImg()
        {
            try
            {
                // Custom background first, then the same 66-then-level order as the border.
                if (vm.iDiyBgId > 0)
                {
                    var info = GetBgImgByDiyId(vm.iDiyBgId, true);
                    if (info != null)
                    {
                        return info;
                    }
                }
                
                
                if (vm.tNobleLevel.iAttrType == 66)
                {
                    return _imgBkGod;
                }

                if (vm.tNobleLevel.iNobleLevel > 0 && vm.tNobleLevel.iNobleLevel < 7)
                {
                    return _vNobleBkImgs[vm.tNobleLevel.iNobleLevel - 1];
                }
            }
            catch(Exception)
            {

            }
            return null;
        }

        private BitmapImage GetBgImgByDiyId(int iDiyId,bool bIsNoble)
        {
            try
            {
                // Custom card images live at
                // <temp>\zenterix_pc\Cache\CommonRes\UserCard\Res\<md5>\<id>\<name>.png; for
                // example, id 5 on a noble card resolves to …\5\big.png.
                if (iDiyId <= 0)
                {
                    return null;
                }
                //用户卡片的底图 目前只有一种！所以类型写2
                var sMd5 = PropertyImpl.GetCommonResPackageMd5(2);
                if (!string.IsNullOrEmpty(sMd5))
                {
                    // Image name: big for noble cards, temp111 for normal cards with a pet, small
                    // otherwise.
                    var sImgName = "small";
                    if(bIsNoble)
                    {
                        sImgName = "big";
                    }else if(vm.bHasPet)
                    {
                        sImgName = "temp111";
                    }
                    var sPath = Path.Combine(Path.GetTempPath(), @"zenterix_pc\Cache\CommonRes\UserCard\Res");
                    sPath = $@"{sPath}\{sMd5}\{iDiyId}\{sImgName}.png";
                    // A missing file returns null, so callers fall back to their built-in images.
                    if (File.Exists(sPath))
                    {
                        return new BitmapImage(new Uri(sPath));
                    }
                }
            }catch(Exception)
            {

            }
            return null;
        }
    }
}
