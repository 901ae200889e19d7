namespace WelvoLor
{
    /// <summary>
    /// 服务器消息
    /// </summary>
    public enum GlobalServerMsg
    {
        /// <summary>
        /// Members after BEGIN take implicit values counting up from 100, so SERVER_LOGIN_SUCCEED
        /// is 101 (0x65). Inserting or reordering an entry shifts every later code.
        /// </summary>
        SERVER_MSG_BEGIN = 100,
        SERVER_LOGIN_SUCCEED, //0x65
        SERVER_PROPERTY_TABLE, //0x66
        SERVER_RECORD_TABLE, //0x67
        SERVER_ENTRY_SCENE, //0x68 进场景
        SERVER_EXIT_SCENE, //0x69 退场景
        SERVER_ADD_OBJECT, //0x6A 增加物体
        SERVER_REMOVE_OBJECT, //0x6B
        SERVER_SCENE_PROPERTY, //0x6C
        SERVER_OBJECT_PROPERTY, //0x6D
        SERVER_CREATE_VIEW, //0x6E 创建视图
        SERVER_DELETE_VIEW, //0x6F 删除视图
        SERVER_VIEW_PROPERTY, //0x70
        SERVER_VIEW_ADD, //0x71 视图添加物体
        SERVER_VIEW_REMOVE, //0x72
        SERVER_VIEW_CHANGE, //0x73
        SERVER_RECORD_ADDROW, //0x74
        SERVER_RECORD_DELROW, //0x75
        SERVER_RECORD_GRID, //0x76
        SERVER_RECORD_CLEAR, //0x77
        SERVER_SPEECH, //0x78
        SERVER_SYSTEM_INFO, //0x79
        SERVER_MENU, //0x7A
        SERVER_CLEAR_MENU,
        SERVER_CUSTOM, //自定义消息
        SERVER_LOCATION, //角色位置
        SERVER_MOVING, //角色移动
        SERVER_ALL_DEST, //全部玩家的目标
        SERVER_WARNING,
        SERVER_FROM_GMCC, //来自后台的消息
        SERVER_ALL_PROP, //全部属性
        SERVER_ADD_MORE_OBJECT, //批量
        SERVER_REMOVE_MORE_OBJECT, //批量
        SERVER_SERVER_INFO, //服务器信息
        SERVER_SET_VERIFY, // 设置服务器用的校验值
        SERVER_SET_ENCODE, //设置加解密
        SERVER_ERROR_CODE, //传递错误码
        SERVER_WORLD_INFO, //大世界信息
        SERVER_IDLE, //空闲通知
        SERVER_QUEUE, //排队通知
        SERVER_TERMINATE, //服务器断开
        SERVER_LINK_TO, //开始连接分服
        SERVER_UNLINK, //断开分服
        SERVER_LINK_MOVE, //分服传送
        SERVER_CREATE_BLKING,
        SERVER_ROLE_TRANSFERED,
        SERVER_LOGIN_STRING,
        SERVER_FPS_CHARACTER_MOVING,
        SERVER_FPS_CHARACTER_EYE_FIELD,
        /// <summary>
        /// The last implicit entry is 149. New entries must stay below SERVER_MSG_END (199).
        /// </summary>
        SERVER_FPS_CHARACTER_POSE,

        SERVER_MSG_END = 199,

        SERVER_CP_MSG_BEGIN = 200,
        /// <summary>
        /// Declared out of order. With the explicit values, ADD_OBJECT is 201, RECORD_ADDROW 202,
        /// VIEW_ADD 203, CUSTOM 204, ALL_DEST 205, ALL_PROP 206 and ADD_MORE_OBJECT 207.
        /// </summary>
        SERVER_CP_CUSTOM = 204,
        SERVER_CP_ADD_OBJECT = 201,
        SERVER_CP_RECORD_ADDROW,
        SERVER_CP_VIEW_ADD,
        /// <summary>
        /// Set explicitly so that ALL_DEST does not collide with CUSTOM at 204.
        /// </summary>
        SERVER_CP_ALL_DEST = 205,
        SERVER_CP_ALL_PROP,
        SERVER_CP_ADD_MORE_OBJECT,
        SERVER_CP_MSG_END = 299,
    }
}
