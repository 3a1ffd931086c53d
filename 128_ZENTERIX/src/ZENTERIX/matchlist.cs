/*
 * Declares integer enums for live-room popups, chat decorations, match playback markers, gender
 * and relation operations, with no behavior of their own. Every member has an explicit value, so
 * the integers, not declaration order, define each member. Two enums use distinct powers of two
 * that can be combined as bit masks.
 */
namespace ZENTERIX {

  #region Enums
  /// <summary>
  /// Values start at 1, so a zero-initialized field matches no named trigger.
  /// </summary>
  public enum ELiveRoomPopupWindowTriggerType {
    E_LIVE_ROOM_PUP_UP_WINDOW_TRIGGER_TYPE_USER = 1,
    E_LIVE_ROOM_PUP_UP_WINDOW_TRIGGER_TYPE_PRESENTER = 2,
    E_LIVE_ROOM_PUP_UP_WINDOW_TRIGGER_TYPE_OPERATION = 3,
    E_LIVE_ROOM_PUP_UP_WINDOW_TRIGGER_TYPE_AUTO = 4,
  }

  /// <summary>
  /// Values double from 1 to 32, so several strategies fit in one int and are tested with bitwise
  /// AND; for example, 1|4 = 5 holds key and moment frequency control.
  /// </summary>
  public enum ELiveRoomPopupWindowStrategyType {
    E_LIVE_ROOM_POPUP_WINDOW_STRATEGY_TYPE_KEY_FREQ_CONTROL = 1,
    E_LIVE_ROOM_POPUP_WINDOW_STRATEGY_TYPE_TIME_UNIFIED = 2,
    E_LIVE_ROOM_POPUP_WINDOW_STRATEGY_TYPE_MOMENT_FREQ_CONTROL = 4,
    E_LIVE_ROOM_POPUP_WINDOW_STRATEGY_TYPE_NEGATIVE_FEEDBACK = 8,
    E_LIVE_ROOM_POPUP_WINDOW_STRATEGY_TYPE_NO_REPLACE_OTHERS = 16,
    E_LIVE_ROOM_POPUP_WINDOW_STRATEGY_TYPE_AGGREGATION_CONTROL = 32,
  }

  /// <summary>
  /// Zero is the non-income case, so an unset field reads as it.
  /// </summary>
  public enum ELiveRoomPopupWindowBusinessType {
    E_LIVE_ROOM_PUP_UP_WINDOW_BUSINESS_TYPE_NONE_INCOME = 0,
    E_LIVE_ROOM_PUP_UP_WINDOW_BUSINESS_TYPE_INCOME = 1,
  }

  /// <summary>
  /// The codes are sparse, running from 100 up to 100100, so comparisons must use these exact
  /// numbers rather than member positions.
  /// </summary>
  public enum EDecorationAppType {
    kDecorationAppTypeCommon = 100,
    kDecorationAppTypeContentBubble = 5000,
    kDecorationAppTypeContentBubbleNew = 5001,
    kDecorationAppTypeEffectsMessenger = 5002,
    kDecorationAppTypeMsgInterConnect = 5010,
    kDecorationAppTypeMsgLocation = 5011,
    kDecorationAppTypeChannel = 10000,
    kDecorationAppTypeGuildAdmin = 10090,
    kDecorationAppTypeAdmin = 10100,
    kDecorationAppTypeDaiyanClub = 10150,
    kDecorationAppTypeNoble = 10200,
    KDecorationAppTypeGuildVip = 10210,
    kDecorationAppTypeGuard = 10300,
    kDecorationAppTypeDiamondUser_V2 = 10310,
    kDecorationAppTypeTeamMedalV2 = 10350,
    kDecorationAppTypeTrialFans = 10399,
    kDecorationAppTypeFans = 10400,
    kDecorationAppTypeWatchTogetherVip = 10425,
    kDecorationAppTypeTeamMedal = 10450,
    kDecorationAppTypeVIP = 10500,
    kDecorationAppTypeUserProfile = 10560,
    kDecorationAppTyperPurpleDiamond = 10600,
    kDecorationAppTypeStamp = 10700,
    KDecorationAppTypeNobleEmoticon = 10800,
    KDecorationAppTypeAnotherAi = 10801,
    KDecorationAppTypePresenter = 10900,
    KDecorationAppTypeFirstRecharge = 11000,
    kDecorationAppTypeCheckRoom = 11100,
    kDecorationAppTypeTWatch = 11101,
    kDecorationAppTypeEasterEgg = 11102,
    kDecorationAppTypeRepeatMessengeFilter = 11103,
    kDecorationAppTypeEasterEggCounter = 11104,
    kDecorationAppTypeACOrderIntimacy = 12001,
    kDecorationAppTypeSuperWord = 13000,
    kDecorationAppTypeDiamondUser = 14000,
    kDecorationAppTypeRedBag = 15000,
    kDecorationAppTypeUsrAvatarDeco = 100009,
    kDecorationAppTypeUsrBeautyId = 100100,
  }

  /// <summary>
  /// Zero selects the customized view, which is also the default for an unset field.
  /// </summary>
  public enum EDecorationViewType {
    kDecorationViewTypeCustomized = 0,
    kDecorationViewTypeText = 1,
    kDecorationViewTypeIcon = 2,
  }

  public enum EMatchPlaybackEventTemplate {
    MATCHEVENT_KILL_TEMPLATE = 1,
    MATCHEVENT_EVENT_TEMPLATE = 2,
  }

  public enum EMatchPlaybackPointType {
    MATCHPOINT_KILL_SINGLE_TO_MULTI = 1,
    MATCHPOINT_KILL_MULTI_TO_MULTI = 2,
    MATCHPOINT_KILL_MULTI_LINE = 3,
    MTTCHPOINT_PURE_EVENT = 4,
  }

  /// <summary>
  /// MALE is 0, so an uninitialized EGender reads as MALE.
  /// </summary>
  public enum EGender {
    MALE = 0,
    FEMALE = 1,
  }

  /// <summary>
  /// Powers of two, like the strategy type; for example, ERO_SUBSCRIBE|ERO_BEGINLIVE_PUSH = 17.
  /// </summary>
  public enum ERelationOpCode {
    ERO_SUBSCRIBE = 1,
    ERO_UNSUBSCRIBE = 2,
    ERO_SET_BLACK = 4,
    ERO_CANCEL_BLACK = 8,
    ERO_BEGINLIVE_PUSH = 16,
    ERO_BEGINLIVE_UNPUSH = 32,
  }
  #endregion

}
