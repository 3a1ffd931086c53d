namespace ZENTERIX
{
    /// <summary>
    /// Codes group by range: -1 system, 0 OK, 1 to 11 general, 100 to 111 item and order, 20001
    /// recharge, 30001 to 30003 repeated transactions or blocklist, 40001 to 40002 store items.
    /// </summary>
    public enum CP_ERRORCODE
    {
        // 系统错误
        CPEC_SYSTEMERR = -1,
        // OK
        CPEC_OK = 0,
        // 未知错误
        CPEC_UNKOWN = 1,
        // 业务系统内部错误
        CPEC_MYCLIENT = 2,
        // 内存超限
        CPEC_NOMEMORY = 4,
        // 权限不足
        CPEC_PERMISSIONDENIED = 5,
        // 缺失客户端参数
        CPEC_NOCLIENTID = 6,
        // 没有sess分片
        CPEC_NOSHARD = 7,
        // 余额不足
        CPEC_NOENOUGH = 8,
        // 非预期值
        CPEC_INVALID = 9,
        // 功能失败
        CPEC_FAILED = 10,
        // 资源没找到 
        CPEC_NOTFOUND = 11,
        // 参数错误
        CPEC_PARAMERROR = 100,
        // 道具已过期
        CPEC_ITEM_EXPIRED = 101,
        // 道具不足
        CPEC_NOT_ENOUGH = 102,
        // 道具使用失败
        CPEC_USEITEM_ERR = 103,
        // 获取道具失败
        CPEC_GET_ITEM_ERR = 104,
        // 容量已满 
        CPEC_ITEM_OVERFLOW = 105,
        // 批量购买部分成功 
        CPEC_NOTALLSUCC = 106,
        // 订单已存在(重复购买) 
        CPEC_REORDER = 107,
        // 订单不合法
        CPEC_ORDERINVALID = 108,
        // 删除道具失败
        CPEC_DELITEM_ERR = 109,
        // 业务事务超时
        CPEC_TRAN_TIMEOUT = 110,
        // 该类型不可进行此操作
        CPEC_USE_TYPE_INVALID = 111,
        // 充值失败
        CPEC_RECHARDFAILED = 20001,
        // 充值事务存在,重复充值
        CPEC_RECHARGEAGAIN = 30001,
        // 使用道具事务存在,重复使用
        CPEC_USEAGAIN = 30002,
        // 在禁用名单
        CPEC_USERINBLACKLIST = 30003,
        // 商场道具不存在
        CPEC_STORAGE_NOT_EXIST = 40001,
        // 商场道具未通过
        CPEC_STORAGE_NOT_PASSED = 40002
    }
}
