namespace IMPP.Common
{
    /// <summary>
    /// 用户扩展信息类型，按名称（不区分大小写）对应EmployeeExpansionDTO.property
    /// </summary>
    public enum UserInfoExpansionType
    {
        /// <summary>
        /// 头像
        /// </summary>
        Portrait,
        /// <summary>
        /// 头像图片路径
        /// </summary>
        FaceImagePath,
        /// <summary>
        /// 图片
        /// </summary>
        Image,
        /// <summary>
        /// 城市
        /// </summary>
        City,
        /// <summary>
        /// 天气城市
        /// </summary>
        CityWeather,
        /// <summary>
        /// 天气更新时间
        /// </summary>
        CityWeatherTime,
        /// <summary>
        /// 天气信息
        /// </summary>
        WeatherInfo,
        /// <summary>
        /// 身份证号
        /// </summary>
        IDCardNo,
        /// <summary>
        /// 用户类型
        /// </summary>
        UType,
        /// <summary>
        /// 是否客服
        /// </summary>
        IsCustomerService,
        /// <summary>
        /// 频道Jid
        /// </summary>
        ChanelJid,
        /// <summary>
        /// 群头衔
        /// </summary>
        GroupTitle,
        /// <summary>
        /// 状态是否启用
        /// </summary>
        StatusEnabled,
        /// <summary>
        /// 订阅我
        /// </summary>
        SubscribeMe,
        /// <summary>
        /// 通过手机号查找好友
        /// </summary>
        ExistFirendByPhoneNumber,
        /// <summary>
        /// 验证方式
        /// </summary>
        VERIFY_MODE,
        /// <summary>
        /// 好友验证请求类型
        /// </summary>
        BUDDY_CHECK_REQ_TYPE,
        /// <summary>
        /// 好友验证请求多选
        /// </summary>
        BUDDY_CHECK_REQ_MULTI,
        /// <summary>
        /// 好友消息显示
        /// </summary>
        BUDDY_MESSAGE_SHOW
    }
}
