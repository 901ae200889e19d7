namespace WelvoLor
{
    /// <summary>
    /// 错误码
    /// </summary>
    public enum ErrCode
    {
        /// <summary>
        /// Each following code counts up by one. MGS_ERR_REPEAT_LOGIN is 20102 and
        /// MGS_ERR_DENY_ENTRY_SCENE is 20124. An insertion shifts every later code.
        /// </summary>
        MGS_ERR_VERSION = 20101,       //版本检查失败
        MGS_ERR_REPEAT_LOGIN,          //重复登陆
        MGS_ERR_LAND_SCENE,            //场景错误	
        MGS_ERR_NO_CONNECT,            // 没有连接上分服
        MGS_ERR_BLOCK_MOMENT,          //顶号屏蔽
        MGS_ERR_TIME_OUT,              //verify key 超时
        MGS_ERR_QUEUE_FULL,            //登陆队列满
        MGS_ERR_STORAGE_FAILED,        //存储失败
        MGS_ERR_CHAREGE_FAILED,        //续费失败
        MGS_ERR_SWITCH_SCENE,          //切换场景登陆服务器超时
        MGS_ERR_ACCOUNT_LOGGED,        //账号已登陆
        MGS_ERR_ACCOUNT_INVALID,       //账号无效
        MGS_ERR_CHARGE_BREAK,          //续费中断
        MGS_ERR_PLAYER_FULL,           //服务器人满了
        MGS_ERR_NO_ANY_SCENE,          //没有可切换的场景
        MGS_ERR_KICK_OUT,              //被踢下线
        MGS_ERR_IN_PROCESSING,         //请求已在进行中
        MGS_ERR_CANT_PROCESS,          //请求不能进行
        MGS_ERR_MESSAGE_ILLEGAL,       //客户端到服务器的消息中包含非法内容
        MGS_ERR_ACCOUNT_IN_GAME,       //账号已经在服务器中
        MGS_ERR_CANT_REPLACE,          //账号已经在服务器中，不能顶号
        MGS_ERR_SUPERVISOR_KICK_OUT,   //被踢下线
        MGS_ERR_SUPERVISOR_LOGGED,     //管理员已登陆
        MGS_ERR_DENY_ENTRY_SCENE,      //拒绝进入场景

        //角色错误消息
        MGS_ERR_ROLE_DUPLICATE = 21101, //角色重名
        /// <summary>
        /// Codes count up from MGS_ERR_ROLE_DUPLICATE (21101). MGS_ERR_NAME_EXCEED is 21134.
        /// </summary>
        MGS_ERR_ROLE_PROTECT,           // 角色记录保护
        MGS_ERR_ROLE_SAVE_FAIL,         // 角色存盘失败
        MGS_ERR_ROLE_DATA,              // 角色数据错误字符
        MGS_ERR_ROLE_TOO_MANY,          // 角色数量超过
        MGS_ERR_ROLE_INDEX,             // 角色栏位错误
        MGS_ERR_ROLE_NOT_FOUND,         // 角色未找到
        MGS_ERR_NAME_REPEAT,            //角色创建时名称重复
        MGS_ERR_NAME_INVALID,           //角色名称有误
        MGS_ERR_NAME_EXISTS,            //角色已存在
        MGS_ERR_STORAGE_BUSY,           //存储忙
        MGS_ERR_CHARGE_BUSY,            //续费忙
        MGS_ERR_LETTER_TOO_MANY,        //发送邮件超量
        MGS_ERR_NO_ROLE_UID,            //角色主键未生成
        MGS_ERR_SWITCH_NO_SERVER,       //服务器未响应
        MGS_ERR_SWITCH_CAN_NOT,         //无法切线
        MGS_ERR_ROLE_TOO_BIG,           //角色数据太大
        MGS_ERR_STATUS_CHANGED,         //状态改变
        MGS_ERR_SET_LAND_SCENE,         //设置初始场景失败
        MGS_ERR_NEW_ROLE_FAILED,        //创建角色失败
        MGS_ERR_ROLE_BLOCKED,           //角色已被屏蔽
        MGS_ERR_LOGON_FAILED,           //切线登陆失败
        MGS_ERR_LOAD_ROLE_FAILED,       //载入角色失败
        MGS_ERR_GET_ROLES_FAILED,       //获取角色列表失败
        MGS_ERR_CREATE_ROLE_FAILED,     // 创建角色失败
        MGS_ERR_DELETE_ROLE_FAILED,     // 删除角色失败
        MGS_ERR_RECEIVER_NOT_FOUND,     // 接收者未找到
        MGS_ERR_ROLE_IN_USE,            // 角色使用中
        MGS_ERR_VALIDATE_FAILED,        // 验证失败
        MGS_ERR_CONTINUE_FAILED,        // 继续验证失败
        MGS_ERR_ROLE_LOCKED,            //角色已锁定
        MGS_ERR_DENY_CREATE_ROLE,       //端禁止建立角色
        MGS_ERR_BLK_CREATE_ROLE,        //账号禁止建立角色
        MGS_ERR_NAME_EXCEED,            //角色名过长

        //来自登陆服务器的一些错误代码
        CAS_ERR_SERVER_ID = 50001,     // 服务器标识错误
        /// <summary>
        /// The login server codes are all explicit, so these members can be reordered without
        /// changing any value.
        /// </summary>
        CAS_ERR_SERVER_FORBID = 50002, // 这个服务器被禁止
        CAS_ERR_SERVER_IP = 50003,     // IP被禁止
        CAS_ERR_GAME_ID = 50004,       // 游戏未找到

        CAS_ERR_NO_ACCOUNT = 51001,    // 账号不存在
        CAS_ERR_ACCOUNT_PSWD = 51002,  // 账号或者密码错误
        CAS_ERR_ACCOUNT_BLOCK = 51003, // 账号被停止了
        CAS_ERR_ACCOUNT_ONLY = 51004,  // 一个账号点数卡只能一个玩家做
        CAS_ERR_ACCOUNT_DENIED = 51005,// 账号被禁止登陆
        CAS_ERR_ILLEGAL_GM = 51006,    // 玩家权限不够

        CAS_ERR_UNACTIVE = 51007,      //账号未激活
        CAS_ERR_EXPIRED = 51008,       //账号已过期
        CAS_ERR_SAVE_LOG = 51009,      // 保存登陆记录的时候出错
        CAS_ERR_GET_ITEM = 51010,      // 禁止玩家取自己的操作日志

        CAS_ERR_ACCOUNT_LOGGED = 51011, //账号已登陆
        CAS_ERR_ACCOUNT_LOCKED = 51012, //账号锁定
        CAS_ERR_ACCOUNT_FORBID = 51013, //帐号禁止登录

        /// <summary>
        /// Values in this group start at 52000, not 52001 as in the other groups.
        /// </summary>
        CAS_ERR_CARD_ACCOUNT = 52000,       // 点数卡卡号错误
        CAS_ERR_CARD_PSWD = 52001,          // 点数卡密码错误
        CAS_ERR_CARD_INVALID = 52002,       // 点数卡不可用
        CAS_ERR_CARD_BLOCK = 52003,         // 点数卡被锁定
        CAS_ERR_CARD_DISCARD = 52004,       // 点数卡已经废弃
        CAS_ERR_NO_POINTS = 52005,          // 账号中没有点数
        CAS_ERR_CARD_FILL = 52006,          // 充值时超过账号充值上限
        CAS_ERR_CARD_TYPE = 52007,          // 充值中的点数卡类型不对
        CAS_ERR_CARD_SELLED = 52008,        // 该卡已经被销售了
        CAS_ERR_CARD_CANCEL = 52009,        // 冲销点数卡时发生错误
        CAS_ERR_CARD_SELL_CANCEL = 52010,   // 终止一张点数卡的销售时发生错误
        CAS_ERR_CARD_CANT_CANCEL = 52011,   // 冲销的点数卡数额超过账户可用数额
        CAS_ERR_ITEM_NOT_FOUND = 52012,     // 该物品未找到
        CAS_ERR_ITEM_AMOUNT_PRICE = 52013,  // 单价乘以数量不等于总价
        CAS_ERR_ITEM_PRICE_CHANGE = 52014,  // 物品单价被修改过了
    }
}
