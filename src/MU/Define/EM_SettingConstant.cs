namespace MU.Define
{
  /// <summary>
  /// 设置常量
  /// </summary>
  public enum EM_SettingConstant
  {
    /// <summary>
    /// All members are implicit from 0 in declaration order, so only append new keys at the end;
    /// reordering changes every later value.
    /// </summary>
    ResDownLoadURL,  //资源下载地址
    ServerListUrl,  //服务器列表地址
    NoticeURL,  //公告地址
    ImportServerUrl,  //带入角色服URL
    UserServerUrl,  //用户最近登录的服务器
    ClickStateUrl,  //流点击URL
    ServerIP,  //服务器IP
    ServerPort,  //服务器端口
    ServerState,  //服务器状态
    ServerId,  //服务器Id
    ServerName,  //服务器名称
    AutoOpenTime,  //自动开始聊天时间
    AppVer,  //APP版本号
    ConfigVer,  //配置版本号
    ArtVer,  //美术版本号
    BuildType,  //打包类型
    LoginName,  //登陆账号
    PlayerId,  //角色Id
    AbCommonFile,  //全部AB包列表文件
    LimitFps,  //设定的最大帧率
    ApkVer,  //apk版本号
    ArtVer80,  //原D4美术Ab版本号
    UserId,  //useid
    SdkToken,  //平台会话token
    DllVerSion,  //dll版本号
    DllMd5,  //dllmd5值
    NoSdk,  //是否是无SDK渠道
    ChargeDate,  //上次充值日期
    BuildPackage,//打包名
    ScreenResolution,  //游戏分辨率
    Version,  //最新版本号
    Language,	//游戏语言
    /// <summary>
    /// 资源更新标志
    /// </summary>
    UpdateFlag,
    /// <summary>
    /// 本地化补丁包MD5
    /// </summary>
    LocalizationMd5,
    /// <summary>
    /// 本地化补丁包Version
    /// </summary>
    LocalizationVersion,
    /// <summary>
    /// 配置表Version
    /// </summary>
    ConfigVersion,
    /// <summary>
    /// 特殊配置标识
    /// </summary>
    SpecialConfig,
    /// <summary>
    /// 特殊加载背景图
    /// </summary>
    SpecialLoadingBg,
    /// <summary>
    /// 信息
    /// </summary>
    GameInfo,
    /// <summary>
    /// 新手剧情开关
    /// </summary>
    NewerStory,
    /// <summary>
    /// 试玩开关
    /// </summary>
    TryPlay,
    /// <summary>
    /// 试玩IP
    /// </summary>
    TryPlayIP,
    /// <summary>
    /// 试玩端口
    /// </summary>
    TryPlayPort,
    //Bundle版本号
    BundleVersion,
    /// <summary>
    /// 语音识别地址 (VoiceMgr), 语音令牌地址, 翻译地址 (TranslateMgr); from urlConfig
    /// </summary>
    VoiceServerURL,
    VoiceTokenURL,
    TranslateURL
  }
}
