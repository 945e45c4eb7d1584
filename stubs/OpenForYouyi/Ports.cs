// Stand-in for the game-port interfaces of the host program (OpenForYouyi.dll, not in this repository): a port
// logs a user (or an agency) in to a betting site, reports its state and places the plans' bets. The host
// loads the port and calls these members; the structures carry what it hands over.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Class_tools.Struct;
using OpenForYouyi.StructY;

namespace OpenForYouyi.Interface
{
    /// <summary>
    /// 会员盘口
    /// </summary>
    public interface Interface_GameUserPort
    {
        /// <summary>
        /// 盘口的唯一标识
        /// </summary>
        string Guid { get; }
        /// <summary>
        /// 盘口属性
        /// </summary>
        Struct_PortAttribute_User PortAtt { get; set; }
        /// <summary>
        /// 一次最多投注的注数(0 = 不限)
        /// </summary>
        int MaxBetNum { get; }
        /// <summary>
        /// 导航网址(check 为真且已有地址时不再询问)
        /// </summary>
        List<string> GetNavUrls(bool check = false);
        /// <summary>
        /// 会员状态
        /// </summary>
        Enum_UserState GetUserState();
        /// <summary>
        /// 投注;失败时返回 false
        /// </summary>
        bool GoBet(GameType gameType, params Struct_UserBet[] betData);
        /// <summary>
        /// 登录
        /// </summary>
        bool LoginUser(Login login, out Enum_LoginResult errStr, out string OuthtmlCode);
        /// <summary>
        /// 释放
        /// </summary>
        void OnDispose();
        /// <summary>
        /// 一期结束
        /// </summary>
        void OnGameIndexEnd(GameType gameType);
        /// <summary>
        /// 设置导航网址
        /// </summary>
        void SetNavUrls(List<string> navUrls, Struct_NavUrlAndCode NavUrlAndCode, bool startAgainLogin);
        /// <summary>
        /// 需要重新登录
        /// </summary>
        void user_OnNeedLogin(string loginMsg, out Enum_LoginResult errMsg);
        /// <summary>
        /// 彩种当前一期(期号与开奖、封盘倒计时)
        /// </summary>
        Struct_GameInfo GetGameInfo(GameType gameType);
        /// <summary>
        /// 账户信息(额度、余额)
        /// </summary>
        Struct_UserInfo GetUserInfo();
    }

    /// <summary>
    /// 盘口同时是开奖来源(从投注网站采集开奖)
    /// </summary>
    public interface Interface_GameLotteryPort
    {
    }

    /// <summary>
    /// 代理盘口
    /// </summary>
    public interface Interface_GameAgencyPort
    {
        /// <summary>
        /// 盘口的唯一标识
        /// </summary>
        string Guid { get; }
        /// <summary>
        /// 版本
        /// </summary>
        double Versions { get; }
        /// <summary>
        /// 盘口属性
        /// </summary>
        Struct_PortAttribute_Agenycy PortAtt { get; set; }
        /// <summary>
        /// 缓存的导航网址
        /// </summary>
        List<string> InCacheGetNavUrls { get; }
        /// <summary>
        /// 取会员的投注,交给 PortAtt.OnAddBetdataToWait
        /// </summary>
        void GetBetData(GameType gameType, string targetUser, string userUid, out string errCode);
        /// <summary>
        /// 账户信息
        /// </summary>
        Struct_UserInfo GetUserInfo();
        /// <summary>
        /// 下线会员列表
        /// </summary>
        Dictionary<string, string> GetUserList(bool GetAll = false, bool onLine = false);
        /// <summary>
        /// 代理状态
        /// </summary>
        Enum_UserState GetUserState();
        /// <summary>
        /// 登录
        /// </summary>
        bool LoginAgency(Login login, out Enum_LoginResult LogingResult, out string LoginHtmlCode);
        /// <summary>
        /// 释放
        /// </summary>
        void OnDispose();
        /// <summary>
        /// 需要重新登录
        /// </summary>
        void user_OnNeedLogin(string loginMsg, out Enum_LoginResult errMsg);
        /// <summary>
        /// 设置导航网址
        /// </summary>
        void SetNavUrls(List<string> navUrls, Struct_NavUrlAndCode NavUrlAndCode, bool startAgainLogin);
    }
}

namespace OpenForYouyi.StructY
{
    /// <summary>
    /// 登录结果
    /// </summary>
    public enum Enum_LoginResult
    {
        DefaultType, LoginSucceed, UserError, UserOff, 未登陆, 密码错误, 账号被停用, 已登陆, 登陆成功, 正常
    }

    /// <summary>
    /// 会员状态
    /// </summary>
    public enum Enum_UserState
    {
        OnLine, 正常
    }

    /// <summary>
    /// 投注结果
    /// </summary>
    public enum Enum_BetState
    {
        Success, Fail, OverMaxBet
    }

    /// <summary>
    /// 会员盘口的属性
    /// </summary>
    public class Struct_PortAttribute_User
    {
        /// <summary>
        /// 已登录
        /// </summary>
        public bool IsLogin { get; set; }
        /// <summary>
        /// 盘口名称
        /// </summary>
        public string GetName { get; set; }
        /// <summary>
        /// 支持的彩种
        /// </summary>
        public List<GameType> SupportGame { get; set; }
        /// <summary>
        /// 当前登录的账号(掉线时盘口用它重新登录)
        /// </summary>
        public Login NowLogin { get; set; }
        /// <summary>
        /// 盘口报告一批投注(注单编号)的结果
        /// </summary>
        public Action<GameType, List<string>, Enum_BetState> OnUpdateBetDataReport { get; set; }
    }

    /// <summary>
    /// 代理盘口的属性
    /// </summary>
    public class Struct_PortAttribute_Agenycy
    {
        /// <summary>
        /// 已登录
        /// </summary>
        public bool IsLogin { get; set; }
        /// <summary>
        /// 盘口名称
        /// </summary>
        public string GetName { get; set; }
        /// <summary>
        /// 支持的彩种
        /// </summary>
        public List<GameType> SupportGame { get; set; }
        /// <summary>
        /// 当前登录的账号(掉线时盘口用它重新登录)
        /// </summary>
        public Login NowLogin { get; set; }
        /// <summary>
        /// 盘口交给宿主的会员投注(等待跟投)
        /// </summary>
        public Action<GameType, Struct_UserBet[]> OnAddBetdataToWait { get; set; }
    }

    /// <summary>
    /// 导航网址与安全码
    /// </summary>
    public class Struct_NavUrlAndCode
    {
        /// <summary>
        /// 导航网址
        /// </summary>
        public string NavUrl { get; set; }
        /// <summary>
        /// 安全码
        /// </summary>
        public string NavCode { get; set; }
    }

    /// <summary>
    /// 账户信息
    /// </summary>
    public class Struct_UserInfo
    {
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 信用额度
        /// </summary>
        public string credit { get; set; }
        /// <summary>
        /// 剩余额度
        /// </summary>
        public string re_credit { get; set; }
        /// <summary>
        /// 未结算金额
        /// </summary>
        public string total_amount { get; set; }
        /// <summary>
        /// 盈亏
        /// </summary>
        public string markMoney { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public Enum_UserState UserState { get; set; }
    }

    /// <summary>
    /// 彩种当前一期
    /// </summary>
    public class Struct_GameInfo
    {
        /// <summary>
        /// 期号
        /// </summary>
        public string GameIndex { get; set; }
        /// <summary>
        /// 距封盘的秒数
        /// </summary>
        public int CloseTime { get; set; }
        /// <summary>
        /// 距开奖的秒数
        /// </summary>
        public int OpenTime { get; set; }
        /// <summary>
        /// 彩种
        /// </summary>
        public GameType gameType { get; set; }
    }
}

namespace OpenForYouyi
{
    /// <summary>
    /// 盘口账号的类别
    /// </summary>
    public enum GameUserType
    {
        一般会员, 代理商
    }

    /// <summary>
    /// 输入导航网址与安全码的窗口
    /// </summary>
    public class Form_NavAndCode : Form
    {
        private readonly TextBox textBox_NavUrl = new TextBox() { Dock = DockStyle.Top };
        private readonly TextBox textBox_NavCode = new TextBox() { Dock = DockStyle.Top };

        public Form_NavAndCode()
        {
            this.Text = "导航网址与安全码";
            Button ok = new Button() { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            this.Controls.Add(textBox_NavCode);
            this.Controls.Add(textBox_NavUrl);
            this.Controls.Add(ok);
            this.AcceptButton = ok;
        }

        /// <summary>
        /// 导航网址
        /// </summary>
        public string NavUrl
        {
            get { return textBox_NavUrl.Text; }
            set { textBox_NavUrl.Text = value; }
        }

        /// <summary>
        /// 安全码
        /// </summary>
        public string NavCode
        {
            get { return textBox_NavCode.Text; }
            set { textBox_NavCode.Text = value; }
        }
    }
}
