using System.Windows;
using Zenterix.OrderModule.Convert;

namespace ZENTERIX {
  /// <summary>来源</summary>
  public enum ACOrderSource {
    /// <summary>
    /// These are fixed numeric codes with gaps at 8, 14 and 18. Renumbering or reordering members
    /// changes the code each one sends or matches.
    /// </summary>
    AC_SRC_ROOM = 0, //KVC_SHOW_DETAIL  房间
    AC_SRC_LETTER = 1, //KVC_SHOW_DETAIL  私信
    AC_SRC_HISTORY = 2, //KVC_SHOW_DETAIL  我的约玩－>订单报
    AC_SRC_HOMEPAGE = 3, //KVC_SHOW_DETAIL  首页
    AC_SRC_OTHER = 4,
    AC_SRC_H5 = 5, //KVC_SHOW_DETAIL  其他H5调用--
    AC_SRC_MT_M_RANK = 6, //KVC_MT_M_RANK  技能师家族排行榜
    AC_SRC_ONE_BUTTON_CREATE_ORDER = 7, //KVC_SHOW_DETAIL  一键快捷下单
    AC_SRC_INTCOM = 9, //KVC_SHOW_DETAIL  推荐banner流程
    AC_SRC_SUB_MOMENT = 10,

    AC_SRC_PERSONAL_PAGE = 11, //主播动态 主播个人页透出
    AC_SRC_LIVEROOM_MOMENT = 12, //主播动态 直播间@主播透出
    AC_SRC_TOPIC_SQUARE = 13, //主播动态 话题广场透出

    AC_SRC_LIVEROOM_GIFT_BANNER = 15, //直播间观众端礼物banner下单
    AC_SRC_SKILL_PAGE = 16, //用户技能详情页下单(h5)

    AC_SRC_MY_ORDER_INROOM = 17, //直播间我的约玩下单

    AC_SRC_QUICKORDER = 19, //快捷下单

    AC_SRC_PC_LIVEROOM = 100, //直播间下单
    AC_SRC_PC_IM = 101, //私信下单
    AC_SRC_PC_LIST = 102, //约玩-技能页下单
    // 159's guru order module's names: the room (PC live room), the guru detail card (the
    // room's KVC_SHOW_DETAIL) and the room's "my orders" entry.
    SRC_ROOM = AC_SRC_PC_LIVEROOM,
    SRC_DETAIL = AC_SRC_ROOM,
    SRC_ROOM_EXT = AC_SRC_MY_ORDER_INROOM,
  }

  /// <summary>
  /// 订单状态
  /// </summary>
  public enum ACOrderStatus {
    /// <summary>
    /// No member is 0, so default(ACOrderStatus) or an unset status matches none of these.
    /// </summary>
    AC_ORDER_TO_BE_PAID = 1, // 待支付
    AC_ORDER_TO_BE_CONFIRMED = 2, //待确认
    AC_ORDER_CANCELED = 3, //已取消         终态
    AC_ORDER_REJECTED = 4, //已拒绝         终态
    AC_ORDER_TO_BE_SERVICE = 5, //待服务
    AC_ORDER_TO_BE_SERVICE_MT_REQ_SERVE = 6, // 新状态 师傅请求服务
    AC_ORDER_IN_SERVICE = 7, //已进入服务中    服务中
    AC_ORDER_IN_REFUND = 8, //申请退款        逻辑终态
    AC_ORDER_MASTER_REJECT_REFUND = 9, //师傅拒绝退款    退款中
    AC_ORDER_REFUNDED = 10, //已退款         终态
    AC_ORDER_IN_COMPLAIN = 11, //申请投诉        逻辑终态
    AC_ORDER_FINISHED = 12, //已完成         终态
    AC_ORDER_CLOSED = 13, //已关闭         终态
    AC_ORDER_FINISHED_CS = 14, //由客服关闭订单  终态
    AC_ORDER_REFUNDED_CS = 15, // 由客服退款订单  终态
    AC_ORDER_TO_BE_SERVICE_REJECT_NOW = 16, // 用户发起拒绝，待师傅确认
    AC_ORDER_CANCELED_TIMEOUT_MTAFFI = 17, // 师傅超时未同意，约玩团队介入判责师傅，该订单状态为 约玩团队处理已取消 ，如果consume_flag为1，则退款给用户
    AC_ORDER_MT_PROOF = 18, //师傅申请举证
    AC_ORDER_CANCELED_TIMEOUT_NOT_PAY = 19, // 师傅确认，但用户未在10min内支付， 终态取消
    AC_ORDER_FINISHED_INGTIMEOUT = 20, // 已服务，已结算
    
    AC_ORDER_FINISHED_REJECT_REFUND_CT_TIMEOUT = 21, // 师傅拒绝退款，7天后仍未处理 仲裁完成终态
    AC_ORDER_REFUNDED_MTTIMEOUT = 22, //师傅用户双方协商超时退款 仲裁完成
    AC_ORDER_REQSERVICE_RSP_CTTIMEOUT = 23, //师傅请求服务， 超时未响应	仲裁完成终态
    AC_ORDER_MT_COMPLAIN = 24, //进入仲裁流程
    AC_ORDER_MT_COMPLAIN_CT_PROOF = 25, // 师傅申诉成功
    AC_ORDER_MT_COMPLAIN_CS_AGREE = 26, // 客服同意退款终态
    AC_ORDER_MT_COMPLAIN_CS_REJECT = 27, // 客服不同意退
  }

  /// <summary>
  /// 支付类型
  /// </summary>
  public enum ACPayType {
    /// <summary>
    /// The only payment type, so it is also the default value 0.
    /// </summary>
    AC_ZENTERIX_BI = 0 // 平台币
  }

  /// <summary>
  /// 师傅操作
  /// </summary>
  public enum AC_MASTER_OPT {
    /// <summary>
    /// Each agree/reject pair differs by one: even codes agree and odd codes reject.
    /// </summary>
    AC_AFFIRM_AGREE = 0, //  同意	单次确认订单
    AC_AFFIRM_REJECT = 1, //   拒绝  单次确认订单
    AC_ASKSERVE_AGREE = 2, //  同意	发起服务
    AC_ASKSERVE_REJECT = 3, //  拒绝  发起服务
  }

  /// <summary>
  /// Values are implicit (MALE = 0, FEMALE = 1), so MALE is the default. Inserting a member before
  /// FEMALE shifts its code.
  /// </summary>
  public enum EGender
  {
    MALE,
    FEMALE
  }

  /// <summary>
  /// RatingRoomUserType 用户类型
  /// </summary>
  public enum EAuditorUserType {
    /// <summary>
    /// Codes start at 1, so 0 matches no user type.
    /// </summary>
    EAR_SUPER_MANAGER = 1, //非房主超管
    EAR_NORMAL_MANAGER = 2, //普通管理员
    EAR_MUTED_USER = 3, //禁言用户
    EAR_NORMAL_USER = 4, //普通用户
    EAR_BLACK_USER = 5, //黑名单用户
    EAR_OWVP_USER = 6, // 被管理员超管禁言的用户
    EUT_LivePresenterOwner = 7,
    EUT_Mgr = 8,
    EUT_ExtPresenter = 9,
  }
}
