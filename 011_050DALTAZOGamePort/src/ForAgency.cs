/*
 * Acts as an agent-side port that logs into a betting backend over HTTP, lists the agent's
 * members, and reads each member's unsettled bets per game, handing them on in batches through
 * PortAtt.OnAddBetdataToWait. LoginAgency first gets a login URL from the navigation URL and code,
 * then posts signed credentials and keeps the returned api_url and ticket on the shared GoHttp
 * instance. Later API calls reuse that ticket and replace it whenever a response carries a new
 * one. GetUserList must run before GetBetData can return anything for a member, because it creates
 * the member's slot in GameListbool. Per-game dictionaries hold the odds lookup, the last round
 * seen, the highest bet id seen and the bet numbers already pushed, and each GameObject entry
 * serialises GetBetData for its game.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using _050_DALTAZO_GamePort.Properties;
using AuToSoft;
using Class_tools;
using Class_tools.Struct;
using OpenForYouyi;
using OpenForYouyi.Interface;
using OpenForYouyi.StructY;


namespace _050_DALTAZO_GamePort
{
    /// <summary>
    /// Implements Interface_GameAgencyPort; Initialize must run before GetUserList or GetBetData,
    /// since both use PortAtt and read nothing until it exists.
    /// </summary>
    public class ForAgency : Interface_GameAgencyPort
    {
        /// <summary>
        /// Shared HTTP client holding the navigation data, api_url and ticket; LoginAgency sets the
        /// last two and every API method reads and refreshes them.
        /// </summary>
        public GoHttp http = new GoHttp();

        /// <summary>
        /// Wires the HTTP client back to this port so that a lost session calls user_OnNeedLogin,
        /// which retries LoginAgency.
        /// </summary>
        public ForAgency()
        {
            http.UserType = GameUserType.代理商;
            http.AgencyPort = this;
            http.OnNeedLogin = user_OnNeedLogin;
            // Only games listed in GameNo get a history entry, so GetBetData can only be used for
            // those games; 北京逢七PK10 appears in other tables but not here.
            foreach (GameType game in GameNo.Keys)
            {
                LastGetUserBetNum[game] = new Dictionary<string, Dictionary<List<string>, string>>();
            }
        }

        /// <summary>
        /// Creates PortAtt on first use and reuses it afterwards, advertising every GameNo key as
        /// supported; always returns true.
        /// </summary>
        public bool Initialize()
        {
            // An existing PortAtt is kept so that a second call doesn't drop values such as
            // NowLogin set on it elsewhere.
            if (PortAtt == null)
            {
                PortAtt = new Struct_PortAttribute_Agenycy();
            }
            // GetUserList seeds member slots for exactly this list, so a game added to GameNo
            // becomes visible only after Initialize runs again.
            PortAtt.SupportGame = GameNo.Keys.ToList();
            PortAtt.GetName = "DALTAZO代理";
            return true;
        }

        /// <summary>
        /// 设置导航
        /// </summary>
        public void SetNavUrls(List<string> navUrls, Struct_NavUrlAndCode NavUrlAndCode, bool startAgainLogin)
        {
            // A null or empty list leaves the previous navigation URLs in place; a non-empty one
            // is copied, so later changes to the caller's list don't reach http.
            if (navUrls != null && navUrls.Count > 0)
            {
                http.NavUrls = new List<string>(navUrls);
            }
            // The navigation pair is copied into a fresh struct rather than shared, so edits to
            // the caller's object after this call have no effect on login.
            if (NavUrlAndCode != null && !Tu_string.IsNullOrWhiteSpace(NavUrlAndCode.NavUrl, NavUrlAndCode.NavCode))
            {
                http.Nav = new Struct_NavUrlAndCode
                {
                    NavUrl = NavUrlAndCode.NavUrl,
                    NavCode = NavUrlAndCode.NavCode
                };
            }
        }
        /// <summary>
        /// Fixed version number reported through the port interface.
        /// </summary>
        public double Versions
        {
            get
            {
                return 1.0;
            }
        }
        /// <summary>
        /// Fixed identifier string reported through the port interface.
        /// </summary>
        public string Guid
        {
            get
            {
                return "{E68B9E23-2DC0-4C06-B3D8-46A56F55D7E0}";
            }
        }
        /// <summary>
        /// Set by Initialize; also read in user_OnNeedLogin for NowLogin and IsLogin, so it must
        /// exist before a session can be recovered.
        /// </summary>
        public Struct_PortAttribute_Agenycy PortAtt { get; set; }
        /// <summary>
        /// Returns the client's own list, not a copy, so changes made through it change the URLs
        /// the client uses.
        /// </summary>
        public List<string> InCacheGetNavUrls
        {
            get
            {
                return http.NavUrls;
            }
        }
        /// <summary>
        /// 历史获取的爆机记录(防重复获取,一旦获取此记录为insert,直到投注号为空停止后删除此记录)
        /// </summary>
        public Dictionary<GameType, Dictionary<string, Dictionary<List<string>, string>>> LastGetUserBetNum = new Dictionary<GameType, Dictionary<string, Dictionary<List<string>, string>>>();


        /// <summary>
        /// 彩种代号
        /// </summary>
        public Dictionary<GameType, string> GameNo = new Dictionary<GameType, string>()
        {
            {GameType.香港六合彩, "11"},
            {GameType.北京赛车, "6"},
            {GameType.北京快乐8, "8"},
            {GameType.北京快三, "20"},
            {GameType.北京PK10, "21"},
            {GameType.北京飙艇,"21" },
            {GameType.北京幸运飞艇, "22"},
            {GameType.北京三分PK10, "23"},
            {GameType.北京双分PK10, "26"},
            {GameType.时时彩, "27"},
            {GameType.腾讯时时彩, "40"},
            {GameType.韩国1分快三, "38"},
            {GameType.分分彩, "28"},
            {GameType.加拿大3分快三, "37"},
            {GameType.加拿大2分快三, "36"},
            {GameType.加拿大2分11选5, "45"},
            {GameType.加拿大3分11选5, "44"},
            {GameType.PC28加拿大幸运飞艇, "10"},
            {GameType.加拿大快乐8, "35"},
            {GameType.加拿大3分时时彩,"83" },
            {GameType.加拿大3分PK10,"86" },
            {GameType.加拿大1分PK10,"81" },
            {GameType.加拿大1分快三,"82" },
            {GameType.加拿大2分PK10,"96" },
            {GameType.加拿大5分时时彩,"95" },
            {GameType.加拿大5分11选5,"91" },
            {GameType.加拿大1分11选5,"94" },
            {GameType.加拿大2分快三_,"92" },
            {GameType.加拿大2分时时彩,"95" },
            {GameType.加拿大1分时时彩,"93" },
            {GameType.加拿大2分PK10_,"96" },
        };
        /// <summary>
        /// 游戏图片(baseio64)
        /// 底色
        /// </summary>
        public Dictionary<GameType, string> GameStr = new Dictionary<GameType, string>()
        {
            {GameType.香港六合彩,Resources.pk},
            {GameType.北京赛车,Resources.ssc},
            {GameType.北京快乐8,Resources.klc},
            {GameType.北京快三,Resources.klc},
            {GameType.北京逢七PK10,Resources.pk},
            {GameType.北京飙艇,Resources.pk },
            {GameType.北京幸运飞艇,Resources.pk},
            {GameType.北京三分PK10,Resources.ssc},
            {GameType.北京双分PK10,Resources.pk},
            {GameType.时时彩,Resources.ssc},
            {GameType.腾讯时时彩,Resources.pk},
            {GameType.韩国1分快三,Resources.ssc},
            {GameType.分分彩,Resources.pk},
            {GameType.加拿大3分快三,Resources.ssc},
            {GameType.加拿大2分快三,Resources.ssc},
            {GameType.加拿大2分11选5,Resources.pk},
            {GameType.加拿大3分11选5,Resources.ssc},
            {GameType.PC28加拿大幸运飞艇, Resources.ssc},
            {GameType.加拿大快乐8, Resources.pk},
            {GameType.加拿大3分时时彩,Resources.ssc },
            {GameType.加拿大3分PK10,Resources.pk },
            {GameType.加拿大1分PK10,Resources.ssc },
            {GameType.加拿大1分快三,Resources.pk },
            {GameType.加拿大2分PK10,Resources.pk },
            {GameType.加拿大5分时时彩,Resources.pk },
            {GameType.加拿大5分11选5,Resources.ssc },
            {GameType.加拿大1分11选5,Resources.pk },
            {GameType.加拿大2分快三_,Resources.ssc },
            {GameType.加拿大2分时时彩,Resources.pk },
            {GameType.加拿大1分时时彩,Resources.ssc },
            {GameType.加拿大2分PK10_,Resources.pk },
            {GameType.北京PK10,Resources.pk },
        };

        /// <summary>
        /// 游戏集合(key:gameType,value:(key:index,value:容许的投注类型))
        /// </summary>
        public Dictionary<GameType, Dictionary<string, string>> GameListStr = new Dictionary<GameType, Dictionary<string, string>>()
        {
            {GameType.香港六合彩,new  Dictionary<string, string>() },
            {GameType.北京赛车,new  Dictionary<string, string>() },
            {GameType.北京快乐8,new  Dictionary<string, string>() },
            {GameType.北京快三,new  Dictionary<string, string>() },
            {GameType.北京逢七PK10,new  Dictionary<string, string>() },
            {GameType.北京飙艇,new  Dictionary<string, string>() },
            {GameType.北京幸运飞艇,new  Dictionary<string, string>() },
            {GameType.北京三分PK10,new  Dictionary<string, string>() },
            {GameType.北京双分PK10,new  Dictionary<string, string>() },
            {GameType.时时彩,new  Dictionary<string, string>() },
            {GameType.腾讯时时彩,new  Dictionary<string, string>() },
            {GameType.韩国1分快三,new  Dictionary<string, string>()},
            {GameType.分分彩,new  Dictionary<string, string>() },
            {GameType.加拿大3分快三,new  Dictionary<string, string>() },
            {GameType.加拿大2分快三,new  Dictionary<string, string>() },
            {GameType.加拿大2分11选5,new  Dictionary<string, string>() },
            {GameType.加拿大3分11选5,new  Dictionary<string, string>() },
            {GameType.PC28加拿大幸运飞艇, new  Dictionary<string, string>()},
            {GameType.加拿大快乐8, new  Dictionary<string, string>()},
            {GameType.加拿大3分时时彩,new Dictionary<string,string>() },
            {GameType.加拿大3分PK10,new Dictionary<string,string>() },
            {GameType.加拿大1分PK10,new Dictionary<string,string>() },
            {GameType.加拿大1分快三,new Dictionary<string,string>() },
            {GameType.加拿大2分PK10,new Dictionary<string,string>() },
            {GameType.加拿大5分时时彩,new Dictionary<string,string>() },
            {GameType.加拿大5分11选5,new Dictionary<string,string>() },
            {GameType.加拿大1分11选5,new Dictionary<string,string>() },
            {GameType.加拿大2分快三_,new Dictionary<string,string>() },
            {GameType.加拿大2分时时彩,new Dictionary<string,string>() },
            {GameType.加拿大1分时时彩,new Dictionary<string,string>() },
            {GameType.加拿大2分PK10_,new Dictionary<string,string>() },
            {GameType.北京PK10,  new  Dictionary<string, string>() },
        };
        /// <summary>
        /// 各游戏期数序号(获取一次初始化一次)
        /// 注意:
        /// 01.如果序号为0则无条件进入处理流程
        /// 02.如果序号不为0则与已解判断是否初始化,判断序号是否需要更新
        /// </summary>
        public Dictionary<GameType, string> GameListIndex = new Dictionary<GameType, string>()
        {
            {GameType.香港六合彩,""},
            {GameType.北京赛车,""},
            {GameType.北京快乐8,""},
            {GameType.北京快三,""},
            {GameType.北京逢七PK10,""},
            {GameType.北京飙艇,""},
            {GameType.北京幸运飞艇,""},
            {GameType.北京三分PK10,""},
            {GameType.北京双分PK10,""},
            {GameType.时时彩,""},
            {GameType.腾讯时时彩,""},
            {GameType.韩国1分快三,""},
            {GameType.分分彩,""},
            {GameType.加拿大3分快三,""},
            {GameType.加拿大2分快三,""},
            {GameType.加拿大2分11选5,""},
            {GameType.加拿大3分11选5,""},
            {GameType.PC28加拿大幸运飞艇,""},
            {GameType.加拿大快乐8,""},
            {GameType.加拿大3分时时彩,"" },
            {GameType.加拿大3分PK10,"" },
            {GameType.加拿大1分PK10,"" },
            {GameType.加拿大1分快三,"" },
            {GameType.加拿大2分PK10,"" },
            {GameType.加拿大5分时时彩,"" },
            {GameType.加拿大5分11选5,"" },
            {GameType.加拿大1分11选5,"" },
            {GameType.加拿大2分快三_,"" },
            {GameType.加拿大2分时时彩,"" },
            {GameType.加拿大1分时时彩,"" },
            {GameType.加拿大2分PK10_,"" },
            {GameType.北京PK10,"" },
        };
        /// <summary>
        /// 各游戏开始id标识(获取一次后与此经行判断)
        /// </summary>
        public Dictionary<GameType, string> GameIdNo = new Dictionary<GameType, string>()
        {
            {GameType.香港六合彩,"0"},
            {GameType.北京赛车,"0"},
            {GameType.北京快乐8,"0"},
            {GameType.北京快三,"0"},
            {GameType.北京逢七PK10,"0"},
            {GameType.北京飙艇,"0"},
            {GameType.北京幸运飞艇,"0"},
            {GameType.北京三分PK10,"0"},
            {GameType.北京双分PK10,"0"},
            {GameType.时时彩,"0"},
            {GameType.腾讯时时彩,"0"},
            {GameType.韩国1分快三,"0"},
            {GameType.分分彩,"0"},
            {GameType.加拿大3分快三,"0"},
            {GameType.加拿大2分快三,"0"},
            {GameType.加拿大2分11选5,"0"},
            {GameType.加拿大3分11选5,"0"},
            {GameType.PC28加拿大幸运飞艇,"0"},
            {GameType.加拿大快乐8,"0"},
            {GameType.加拿大3分时时彩,"0" },
            {GameType.加拿大3分PK10,"0" },
            {GameType.加拿大1分PK10,"0" },
            {GameType.加拿大1分快三,"0" },
            {GameType.加拿大2分PK10,"0" },
            {GameType.加拿大5分时时彩,"0" },
            {GameType.加拿大5分11选5,"0" },
            {GameType.加拿大1分11选5,"0" },
            {GameType.加拿大2分快三_,"0" },
            {GameType.加拿大2分时时彩,"0" },
            {GameType.加拿大1分时时彩,"0" },
            {GameType.加拿大2分PK10_,"0" },
            {GameType.北京PK10,"0" },
        };
        /// <summary>
        /// 各游戏的挂载对象
        /// </summary>
        public Dictionary<GameType, object> GameObject = new Dictionary<GameType, object>()
        {
            {GameType.香港六合彩,new object()},
            {GameType.北京赛车,new object()},
            {GameType.北京快乐8,new object()},
            {GameType.北京快三,new object()},
            {GameType.北京逢七PK10,new object()},
            {GameType.北京飙艇,new object()},
            {GameType.北京幸运飞艇,new object()},
            {GameType.北京三分PK10,new object()},
            {GameType.北京双分PK10,new object()},
            {GameType.时时彩,new object()},
            {GameType.腾讯时时彩,new object()},
            {GameType.韩国1分快三,new object()},
            {GameType.分分彩,new object()},
            {GameType.加拿大3分快三,new object()},
            {GameType.加拿大2分快三,new object()},
            {GameType.加拿大2分11选5,new object()},
            {GameType.加拿大3分11选5,new object()},
            {GameType.PC28加拿大幸运飞艇,new object()},
            {GameType.加拿大快乐8,new object()},
            {GameType.加拿大3分时时彩,new object() },
            {GameType.加拿大3分PK10,new object() },
            {GameType.加拿大1分PK10,new object() },
            {GameType.加拿大1分快三,new object() },
            {GameType.加拿大2分PK10,new object() },
            {GameType.加拿大5分时时彩,new object() },
            {GameType.加拿大5分11选5,new object() },
            {GameType.加拿大1分11选5,new object() },
            {GameType.加拿大2分快三_,new object() },
            {GameType.加拿大2分时时彩,new object() },
            {GameType.加拿大1分时时彩,new object() },
            {GameType.加拿大2分PK10_,new object() },
            {GameType.北京PK10,new object() },
        };
        /// <summary>
        /// 游戏用户集合
        /// 泛型表示游戏
        /// 列表表示用户名
        /// </summary>
        public Dictionary<GameType, List<string>> GameListUser = new Dictionary<GameType, List<string>>()
        {
            {GameType.香港六合彩,new List<string>()},
            {GameType.北京赛车,new List<string>()},
            {GameType.北京快乐8,new List<string>()},
            {GameType.北京快三,new List<string>()},
            {GameType.北京逢七PK10,new List<string>()},
            {GameType.北京飙艇,new List<string>()},
            {GameType.北京幸运飞艇,new List<string>()},
            {GameType.北京三分PK10,new List<string>()},
            {GameType.北京双分PK10,new List<string>()},
            {GameType.时时彩,new List<string>()},
            {GameType.腾讯时时彩,new List<string>()},
            {GameType.韩国1分快三,new List<string>()},
            {GameType.分分彩,new List<string>()},
            {GameType.加拿大3分快三,new List<string>()},
            {GameType.加拿大2分快三,new List<string>()},
            {GameType.加拿大2分11选5,new List<string>()},
            {GameType.加拿大3分11选5,new List<string>()},
            {GameType.PC28加拿大幸运飞艇,new List<string>()},
            {GameType.加拿大快乐8,new List<string>()},
            {GameType.加拿大3分时时彩,new List<string>() },
            {GameType.加拿大3分PK10,new List<string>() },
            {GameType.加拿大1分PK10,new List<string>() },
            {GameType.加拿大1分快三,new List<string>() },
            {GameType.加拿大2分PK10,new List<string>() },
            {GameType.加拿大5分时时彩,new List<string>() },
            {GameType.加拿大5分11选5,new List<string>() },
            {GameType.加拿大1分11选5,new List<string>() },
            {GameType.加拿大2分快三_,new List<string>() },
            {GameType.加拿大2分时时彩,new List<string>() },
            {GameType.加拿大1分时时彩,new List<string>() },
            {GameType.加拿大2分PK10_,new List<string>() },
            {GameType.北京PK10,new List<string>() },
        };
        /// <summary>
        /// Per game and member, maps each raw JSON response from the unsettled-bet query to whether
        /// it has been processed for that member (false means pending). One response is stored for
        /// every member, so a single fetch serves all of them.
        /// </summary>
        public Dictionary<GameType, Dictionary<string, Dictionary<string, bool>>> GameListbool = new Dictionary<GameType, Dictionary<string, Dictionary<string, bool>>>()
        {
            {GameType.香港六合彩,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.北京赛车,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.北京快乐8,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.北京快三,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.北京逢七PK10,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.北京飙艇,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.北京幸运飞艇,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.北京三分PK10,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.北京双分PK10,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.时时彩,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.腾讯时时彩,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.韩国1分快三,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.分分彩,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.加拿大3分快三,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.加拿大2分快三,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.加拿大2分11选5,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.加拿大3分11选5,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.PC28加拿大幸运飞艇,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.加拿大快乐8,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.加拿大3分时时彩 ,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.加拿大3分PK10,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.加拿大1分PK10,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.加拿大1分快三,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.加拿大2分PK10,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.加拿大5分时时彩,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.加拿大5分11选5,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.加拿大1分11选5,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.加拿大2分快三_,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.加拿大2分时时彩,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.加拿大1分时时彩,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.加拿大2分PK10_,new Dictionary<string, Dictionary<string, bool>>()},
            {GameType.北京PK10,new Dictionary<string, Dictionary<string, bool>>()},
        };
        /// <summary>
        /// 更新时间标识码
        /// </summary>
        public bool flag = false;
        /// <summary>
        /// 保存网络获取的html代码
        /// </summary>
        public string html = "";
        /// <summary>
        /// 缓存数据锁定对象
        /// </summary>
        public object Game = new object();
        /// <summary>
        /// 用户列表副本
        /// </summary>
        Dictionary<string, string> copy = new Dictionary<string, string>();
        /// <summary>
        /// 下注订单所需的key
        /// </summary>
        string key = "YOUR_WAGER_NO";
        /// <summary>
        /// Appended to the login string only while computing the sign; the request body that is
        /// actually posted carries the sign instead of this value.
        /// </summary>
        string codeKey = "YOUR_WAGER_KEY";
        /// <summary>
        /// Member number returned at login; sent as memberno in the bet query and agentno in the
        /// member list query, and stays empty until a login response sets it.
        /// </summary>
        string username = "";
        /// <summary>
        /// Reverse lookup in the odds table: GameListStr values are "odds[0]|odds[1]" and keys
        /// "odds[2]|odds[3]", so an id equal to "A|B" after trimming returns the key "C|D". The
        /// scan is linear, returns the first match and gives "" when nothing matches. A game
        /// missing from GameListStr throws.
        /// </summary>
        public string FromIDContent(GameType Game, string id)
        {
            foreach (var item in GameListStr[Game])
            {
                var value = item.Value.Trim();
                if (value.Equals(id.Trim()))
                {
                    return item.Key;
                }
            }
            return "";
        }
        /// <summary>
        /// Fetches unsettled bets for a game at most once per round of processing and shares the
        /// response among all members, then turns the target member's rows into Struct_UserBet
        /// orders, pushes them in batches of ten and records the pushed bet numbers so later calls
        /// skip them. Any exception, including a missing JSON key, ends the call silently.
        /// </summary>
        public void GetBetData(GameType gameType, string targetUser, string userUid, out string errCode)
        {
            // errCode is never changed after this, so callers always get this value.
            errCode = "未知";
            try
            {
                // The odds table is loaded once per game; if the server returns no odds it stays
                // empty and is requested again on the next call. An odds row ["A","B","C","D"]
                // stores key "C|D" with value "A|B".
                if (GameListStr[gameType].Count == 0)
                {
                    foreach (object[] odds in http.GetOdds(GameNo[gameType]))
                    {
                        GameListStr[gameType][odds[2] + "|" + odds[3]] = odds[0] + "|" + odds[1];
                    }
                }
                string url = string.Format("{0}/UnsettledDetailed.ashx", http.api_url);
                // Locks on the game's own object so two calls for the same game can't clear and
                // refill its response lists at the same time, while different games can run in
                // parallel.
                lock (GameObject[gameType])
                {
                    JavaScriptSerializer js = new JavaScriptSerializer();
                    // A new fetch happens only when the target member has no slot, has no stored
                    // response, or has processed every stored one. Clearing every member first
                    // means all of them then receive the same fresh response.
                    if (!GameListbool[gameType].ContainsKey(targetUser) || GameListbool[gameType][targetUser].Count == 0 || GameListbool[gameType][targetUser].All(item => item.Value))
                    {
                        for (int i = 0; i < GameListbool[gameType].Keys.Count; i++)
                        {
                            var user = GameListbool[gameType].Keys.ToList()[i];
                            GameListbool[gameType][user].Clear();
                        }
                        // idno sends the highest bet number seen so far for this game, which
                        // starts at "0"; the member list is left empty, so the response covers all
                        // members of the agent.
                        var postData = string.Format("ticket={0}&memberno={1}&memberlist=&gamestring={2}&mtype=2&idno={3}", http.ticket, username, GameNo[gameType], GameIdNo[gameType]);
                        string json = http.SeedPost(postData, url, HttpType.API, http.ticket, http.api_url);
                        var dic = js.Deserialize(json, typeof(object)) as Dictionary<string, object>;
                        // Any code other than "0" ends the call with every member's list empty, so
                        // the next call tries to fetch again.
                        var code = dic["code"].ToString();
                        if (string.IsNullOrWhiteSpace(code) || !code.Equals("0"))//返回码必须是0
                        {
                            return;
                        }
                        // A non-empty ticket in the response replaces the stored one, and later
                        // requests use it.
                        var ticket = dic["ticket"].ToString();
                        if (!string.IsNullOrWhiteSpace(ticket))
                        {
                            http.ticket = ticket;
                        }
                        // The round index is taken from field 4 of the first row only; when it
                        // differs from the stored one it is saved and every member's list is
                        // cleared.
                        var datas = dic["data"] as object[];
                        if (datas.Length > 0)
                        {
                            var first = datas[0] as object[];
                            var gameIndexOk = first[4].ToString();
                            if (!gameIndexOk.Equals(GameListIndex[gameType]))
                            {
                                GameListIndex[gameType] = gameIndexOk;
                                for (int i = 0; i < GameListbool[gameType].Keys.Count; i++)
                                {
                                    var user = GameListbool[gameType].Keys.ToList()[i];
                                    GameListbool[gameType][user].Clear();
                                }
                            }
                        }

                        // Gives every known member the same response as an unprocessed entry; the
                        // ContainsKey check avoids the exception Add would throw for a key already
                        // present.
                        for (int i = 0; i < GameListbool[gameType].Keys.Count; i++)
                        {
                            var user = GameListbool[gameType].Keys.ToList()[i];
                            if (!GameListbool[gameType][user].ContainsKey(json))
                            {
                                GameListbool[gameType][user].Add(json, false);
                            }
                        }
                    }
                    // Members that GetUserList hasn't registered, or whose list is still empty
                    // after the fetch, get nothing.
                    if (!GameListbool[gameType].ContainsKey(targetUser) || GameListbool[gameType][targetUser].Count == 0)
                    {
                        return;
                    }
                    // Walks the target member's stored responses and skips those already marked
                    // true or blank.
                    for (int i = 0; i < GameListbool[gameType][targetUser].Keys.Count; i++)
                    {
                        var json = GameListbool[gameType][targetUser].Keys.ToList()[i];
                        if (string.IsNullOrWhiteSpace(json) || GameListbool[gameType][targetUser][json])
                        {
                            continue;
                        }
                        // Marked as processed before parsing, so a response that throws part way
                        // is not parsed again for this member.
                        GameListbool[gameType][targetUser][json] = true;
                        var dic = js.Deserialize(json, typeof(object)) as Dictionary<string, object>;
                        var datas = dic["data"] as object[];
                        List<Struct_UserBet> orderInfos = new List<Struct_UserBet>();
                        for(int j1=0;j1< datas.Length; j1++)
                        {
                            var orderInfo = new Struct_UserBet();
                            var row = datas[j1] as object[];
                            string betNum = row[0].ToString();
                            // The game's highest seen bet number moves up before the game and
                            // member filters run, so rows for other members also advance it. With
                            // GameIdNo "0", a row 1205 sets it to "1205", and a later row 1190
                            // leaves it unchanged.
                            bool isNew=Tu_string.TryParseLong(betNum, false) > Tu_string.TryParseLong(GameIdNo[gameType], false);//如果是新订单号,则赋值
                            if(isNew)
                            {
                                GameIdNo[gameType] = betNum;
                            }

                            // Field 3 holds the game code; rows for any other code are dropped.
                            var gameNo = row[3].ToString();
                            if(!GameNo[gameType].Equals(gameNo))
                            {
                                continue;
                            }
                            // The member name in field 2 is compared without regard to case.
                            var member = row[2].ToString();
                            if (!member.ToLower().Equals(targetUser.ToLower()))
                            {
                                continue;
                            }
                            orderInfo.BetNum = betNum;
                            // True when the member's history already holds this bet number,
                            // meaning it was pushed on an earlier call.
                            bool orderExists = LastGetUserBetNum[gameType].ContainsKey(targetUser) && IDCTools.Exists(LastGetUserBetNum[gameType][targetUser], orderInfo.BetNum, false);

                            if (Tu_string.NotNullOrWhite(orderInfo.BetNum) && orderExists)//如果爆机过,则跳过此单
                            {
                                continue;
                            }
                            // Rows are also skipped when an order collected earlier in this pass
                            // has a BetNum containing this number, matched as a substring.
                            if (!orderInfos.Exists(existing => existing.BetNum.Contains(orderInfo.BetNum)) && Tu_string.NotNullOrWhite(orderInfo.BetNum))
                            {
                                orderInfo.BetTime = row[5].ToString();

                                // Fields 7 and 8 are joined and looked up in the odds table; rows
                                // with no match, or whose key lacks "|", are dropped.
                                var content = row[7].ToString() + "|" + row[8].ToString();
                                var betType = FromIDContent(gameType, content);
                                if (string.IsNullOrWhiteSpace(betType)||!betType.Contains("|"))
                                {
                                    continue;
                                }

                                orderInfo.BetContet = betType.Replace("|", " ") + "@" + row[9].ToString();
                                orderInfo.BetMoney = Tu_string.TryParseDouble(row[10].ToString(), false);
                                // The round value from field 4 goes through
                                // IDCTools.GameIndexProcess before being stored; it is also what
                                // the history check below compares against.
                                orderInfo.GameIndex = IDCTools.GameIndexProcess(gameType,row[4].ToString());
                                orderInfo.GameType = gameType;
                                orderInfo.GameTypeStr = gameType.ToString();
                                orderInfo.userName = targetUser;
                                orderInfos.Add(orderInfo);
                            }
                        }
                        #region 满10单推送一次
                        // More than ten orders are pushed in slices of ten followed by the
                        // remainder: 23 orders give two calls of ten (0 to 9 and 10 to 19) and one
                        // call of three (20 to 22). Exactly ten goes to the else branch as one
                        // call.
                        if (orderInfos.Count > 10)
                        {
                            for (int ii = 0; ii < orderInfos.Count / 10; ii++)//整除个数
                            {
                                PortAtt.OnAddBetdataToWait(gameType, orderInfos.Skip(10 * ii).Take(10).ToArray());
                            }
                            //余数个数
                            if (orderInfos.Count - orderInfos.Count / 10 * 10 > 0)
                            {
                                PortAtt.OnAddBetdataToWait(gameType, orderInfos.Skip(orderInfos.Count / 10 * 10).Take((orderInfos.Count - orderInfos.Count / 10 * 10)).ToArray());
                            }

                        }
                        else if (orderInfos.Count > 0)
                        {
                            PortAtt.OnAddBetdataToWait(gameType, orderInfos.ToArray());
                        }
                        #endregion
                        // The member's push history is created on first use and keyed by a list of
                        // bet numbers, with the first order's round index as the value.
                        if (orderInfos.Count > 0)
                        {
                            if (!LastGetUserBetNum[gameType].ContainsKey(targetUser))
                            {
                                LastGetUserBetNum[gameType].Add(targetUser, new Dictionary<List<string>, string>());
                            }
                            // When IDCTools.Exists, called with the round index and true, reports
                            // a match, the member's history is cleared before the new list is
                            // added.
                            if (IDCTools.Exists(LastGetUserBetNum[gameType][targetUser], orderInfos.First().GameIndex, true))
                            {
                                LastGetUserBetNum[gameType][targetUser].Clear();
                            }
                            // Only bet numbers not already in the history go into the new key
                            // list.
                            List<string> betNumList = new List<string>();
                            orderInfos.ForEach(bet =>
                            {
                                if (!IDCTools.Exists(LastGetUserBetNum[gameType][targetUser], bet.BetNum, false))
                                {
                                    betNumList.Add(bet.BetNum);
                                }
                            });
                            if (!IDCTools.ExistKey(LastGetUserBetNum[gameType][targetUser], betNumList))
                            {
                                LastGetUserBetNum[gameType][targetUser].Add(betNumList, orderInfos.First().GameIndex);
                            }

                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Returns an empty Struct_UserInfo and makes no request.
        /// </summary>
        public Struct_UserInfo GetUserInfo()
        {
            return new Struct_UserInfo();
        }

        /// <summary>
        /// Posts the member-list query for the logged-in agent and adds each row of type "2" to a
        /// cached dictionary, which is also returned on failure, so callers get the last known
        /// members rather than null.
        /// </summary>
        public Dictionary<string, string> GetUserList(bool GetAll = false, bool onLine = false)
        {
            try
            {
                var url = string.Format("{0}/GetMemberList.ashx", http.api_url);
                var postData = string.Format("ticket={0}&agentno={1}&mbtype=&online=&returntype=0", http.ticket, username.Trim());

                string json = http.SeedPost(postData, url, HttpType.API, http.ticket, http.api_url);
                var js = new JavaScriptSerializer();
                var dic = js.Deserialize(json, typeof(object)) as Dictionary<string, object>;
                var code = dic["code"].ToString();

                // A non-zero code returns the cache unchanged and leaves the stored ticket as it
                // was.
                if (string.IsNullOrWhiteSpace(code) || !code.Equals("0"))//返回码必须是0
                {
                    return copy;
                }
                var ticket = dic["ticket"].ToString();
                if (!string.IsNullOrWhiteSpace(ticket))
                {
                    http.ticket = ticket;
                }
                var datas = dic["data"] as object[];
                for (int i = 0; i < datas.Length; i++)
                {
                    var row = datas[i] as object[];
                    // Only rows whose field 3 equals "2" are taken; others never get a slot and
                    // are ignored by GetBetData.
                    var type = row[3].ToString();
                    if (!type.Equals("2"))
                    {
                        continue;
                    }
                    // Names are only added, never removed, so members that disappear from later
                    // responses stay in the result; every value is an empty string.
                    var user = row[1].ToString();
                    if (!copy.ContainsKey(user))
                    {
                        copy.Add(user, "");
                    }
                    // Seeds an empty response map for the member under each supported game;
                    // GetBetData returns early for members without one.
                    foreach (var game in PortAtt.SupportGame)
                    {
                        if (!GameListbool[game].ContainsKey(user))
                        {
                            GameListbool[game].Add(user, new Dictionary<string, bool>());
                        }
                    }
                }
                return copy;
            }
            catch (Exception)
            {
                // Parse errors or missing keys return the cache as it was before this call.
                return copy;
            }
        }

        /// <summary>
        /// Returns the enum's default (zero) value and makes no request.
        /// </summary>
        public Enum_UserState GetUserState()
        {
            return new Enum_UserState();
        }

        /// <summary>
        /// Two-step login: asks the navigation host for a login URL by code, then posts signed
        /// credentials to it. It returns true both on success and on a definite rejection (wrong
        /// password, locked account), and false on anything that may be worth retrying;
        /// LogingResult tells these apart.
        /// </summary>
        public bool LoginAgency(Login login, out Enum_LoginResult LogingResult, out string LoginHtmlCode)
        {
            LogingResult = Enum_LoginResult.未登陆;
            LoginHtmlCode = "未知";
            try
            {
                // Returns false without any request when Tu_string.IsNullOrWhiteSpace_K flags the
                // navigation URL and code.
                if (Tu_string.IsNullOrWhiteSpace_K(http.Nav.NavUrl,http.Nav.NavCode))
                {
                    return false;
                }
                // The first attempt uses http on the top-level host of the navigation URL.
                var getUrl = string.Format("http://{0}/get_bet_url.ashx", Tu_string.GetTopUrl(http.Nav.NavUrl.Trim()));
                var gdata = string.Format("code={0}", http.Nav.NavCode.Trim());
                var json = http.SeedPost(gdata, getUrl, HttpType.HttpS_HttpResponse_Json, "", "", true);
                var js = new JavaScriptSerializer();
                var dic = new Dictionary<string, object>();
                // If the http reply can't be parsed, the same request is sent once over https; a
                // second failure reaches the outer catch and returns false.
                try
                {
                    dic = js.Deserialize(json, typeof(object)) as Dictionary<string, object>;
                }
                catch (Exception)
                {
                    getUrl = string.Format("https://{0}/get_bet_url.ashx", Tu_string.GetTopUrl(http.Nav.NavUrl.Trim()));
                    gdata = string.Format("code={0}", http.Nav.NavCode.Trim());
                    json = http.SeedPost(gdata, getUrl, HttpType.HttpS_HttpResponse_Json, "", "", true);
                    dic = js.Deserialize(json, typeof(object)) as Dictionary<string, object>;
                }
                // login_url is read only when the code is "0"; otherwise getUrl stays empty and
                // the method returns false.
                var code = dic["code"].ToString();
                getUrl = "";
                if (code.Equals("0"))
                {
                    getUrl = dic["login_url"].ToString();
                }
                if (string.IsNullOrWhiteSpace(getUrl))
                {
                    return false;
                }
                // The sign is computed over a string that includes codeKey; the body actually
                // posted swaps extwagerkey for sign.
                gdata = string.Format("accounts={0}&pwd={1}&extwagerno={2}&extwagerkey={3}", login.userName.Trim(), login.passWord.Trim(), key, codeKey);
                var sign = IDCTools.md532(gdata);
                gdata = string.Format("accounts={0}&pwd={1}&extwagerno={2}&sign={3}", login.userName.Trim(), login.passWord.Trim(), key, sign);
                json = http.SeedPost(gdata, getUrl, HttpType.HttpS_HttpResponse_Json, "", "", false);
                dic = js.Deserialize(json,typeof(object)) as Dictionary<string, object>;
                var loginCode = dic["code"].ToString();
                var msg = dic["msg"].ToString();
                var apiUrl = dic["api_url"].ToString();
                var ticket = dic["ticket"].ToString();
                // username is saved before the result is checked, so a rejected login still
                // replaces it.
                username = dic["memberno"].ToString();
                // Returning true on a rejection stops the retry loop in user_OnNeedLogin, since
                // retrying the same credentials can't succeed.
                if (msg.Contains("帐号与密码不匹配"))
                {
                    LogingResult = Enum_LoginResult.密码错误;
                    Tu_System.log(LogRank.Debug, "密码错误");
                    return true;
                }
                else if (msg.Contains("帐号被锁定"))
                {
                    LogingResult = Enum_LoginResult.账号被停用;
                    Tu_System.log(LogRank.Debug, "账号被停用");
                    return true;
                }
                // Code "1", a blank code, or a missing api_url or ticket counts as a failure that
                // may be retried.
                if (string.IsNullOrWhiteSpace(loginCode) || loginCode.Equals("1") || string.IsNullOrWhiteSpace(apiUrl) || string.IsNullOrWhiteSpace(ticket))
                {
                    return false;
                }
                // api_url and ticket are stored only after every check passes, so a failed login
                // keeps the previous session values.
                http.api_url = apiUrl;
                http.ticket = ticket;
                LogingResult = Enum_LoginResult.已登陆;
                return true;
            }
            catch (Exception)
            {

            }
            return false;
        }

        /// <summary>
        /// Sets the flag that makes the login retry loop stop after its current attempt.
        /// </summary>
        public void OnDispose()
        {
            stopLogin = true;
            return;
        }

        /// <summary>
        /// Set only by OnDispose and never reset, so after disposal a lost session gets at most one
        /// login attempt.
        /// </summary>
        bool stopLogin = false;
        /// <summary>
        /// Called by GoHttp when the session is lost; retries LoginAgency with PortAtt.NowLogin up
        /// to six times, six seconds apart. It ends early on success, on a definite rejection, or
        /// when OnDispose has run.
        /// </summary>
        public void user_OnNeedLogin(string loginMsg, out Enum_LoginResult errMsg)
        {
            var msgHead = "掉线登陆";
            errMsg = Enum_LoginResult.未登陆;
            string LoginHtmlCode = "";
            // IsLogin is false for the whole retry period and becomes true again only on a
            // confirmed login.
            PortAtt.IsLogin = false;
            int i = 1;
            while (true)
            {
                if (LoginAgency(this.PortAtt.NowLogin, out errMsg, out LoginHtmlCode))
                {
                    break;
                }
                if (stopLogin)
                {
                    break;
                }
                // i counts attempts made: the sixth failure raises it to 7 and ends the loop, so
                // there are at most six attempts and five waits of 6000 ms.
                i++;
                if (i > 6)
                {
                    break;
                }
                Tu_System.log(LogRank.Debug, "登陆失败,将尝试第" + i.ToString() + "次........");
                Tu_System.Delay(6000);
            }
            // A rejection also ends the loop, but IsLogin is only set when the result is 已登陆, so
            // wrong passwords and locked accounts leave the port logged out.
            if (errMsg == Enum_LoginResult.已登陆)
            {
                PortAtt.IsLogin = true;
            }
        }


    }
}
