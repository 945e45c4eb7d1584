// The lottery-data library's enums (their file is missing from the first commit; written from the callers).
namespace LotteryData.Enums
{
    /// <summary>
    /// 彩种。游戏端口按数值在它与 OpenForYouyi.GameType 之间转换,所以两边共有的彩种数值相同:
    /// xyft 同名;六合彩 即 OpenForYouyi 的 香港六合彩。其余彩种从 1000 起,不与宿主的彩种相撞。
    /// </summary>
    public enum GameType
    {
        /// <summary>
        /// Numbers from 1000 run without a gap in listing order up to ygxyssc = 1104, so 1105 is
        /// the next free one; Static_Lottery unions these values with keys 0 to 999 for the host's
        /// games, so a member below 1000 merges with that key instead of clashing in ToDictionary.
        /// </summary>
        MOAjscq = 1000,
        MOAjssc = 1001,
        aozxy10 = 1002,
        aozxy5 = 1003,
        bsfb10 = 1004,
        bsfb5 = 1005,
        comxyft = 1006,
        comxyftm3 = 1007,
        comxysscm3 = 1008,
        dmjscq = 1009,
        dmjssc = 1010,
        dmpk = 1011,
        dmssc = 1012,
        eosfive = 1013,
        eospk = 1014,
        eosssc = 1015,
        eosxyft = 1016,
        epspk = 1017,
        epspk300 = 1018,
        eth3D = 1019,
        eth3L = 1020,
        ethAirship = 1021,
        ethF1 = 1022,
        ethLottery = 1023,
        ethLucky5 = 1024,
        gdfive = 1025,
        gxk3 = 1026,
        gxklc = 1027,
        happync = 1028,
        happypk = 1029,
        happyssc = 1030,
        hljscq = 1031,
        hljssc = 1032,
        hlpk = 1033,
        hlssc = 1034,
        hqft = 1035,
        hqjscq = 1036,
        hqjscqsd = 1037,
        hqjssc = 1038,
        hqjsscsd = 1039,
        hqklc = 1040,
        hqklcsd = 1041,
        hx1fc = 1042,
        hx1fsc = 1043,
        hx3fc = 1044,
        hx3fsc = 1045,
        hx5fc = 1046,
        hx5fsc = 1047,
        hxfb103 = 1048,
        hxfb105 = 1049,
        jndpk10 = 1050,
        jndssc = 1051,
        jscq = 1052,
        jsfb10 = 1053,
        jsfb5 = 1054,
        jsft = 1055,
        jsk3 = 1056,
        jssc = 1057,
        klcClass = 1058,
        klpk = 1059,
        lvdc5 = 1060,
        lvpk10 = 1061,
        ncClass = 1062,
        newbwhappypk = 1063,
        newbwhappyssc = 1064,
        newbwxyft = 1065,
        newwshjpk = 1066,
        newwshjssc = 1067,
        newwsklpk = 1068,
        newwsklssc = 1069,
        ohqjscq = 1070,
        ohqjssc = 1071,
        pk10Class = 1072,
        sdfive = 1073,
        sgft = 1074,
        sgssc = 1075,
        sscClass = 1076,
        superk5 = 1077,
        superk5m3 = 1078,
        superk5m5 = 1079,
        taiwanbg = 1080,
        tcletou10 = 1081,
        tjssc = 1082,
        twpk = 1083,
        twssc = 1084,
        tycaozxy10 = 1085,
        tycaozxy5 = 1086,
        tycjscq = 1087,
        tycjsft = 1088,
        tycjssc = 1089,
        tycxyft = 1090,
        vipaoz10 = 1091,
        vipaoz5 = 1092,
        viphappyjscq = 1093,
        viphappyjssc = 1094,
        viphappypk = 1095,
        viphappyssc = 1096,
        vipxyftII = 1097,
        vwsjscq = 1098,
        vwsjssc = 1099,
        xgpm = 1100,
        xjssc = 1101,
        /// <summary>
        /// xyft keeps the host's number 18 though it sits alphabetically between xjssc and xyft168,
        /// which is why the 1000 series steps from 1101 straight to 1102; since games convert by
        /// number, changing 18 would map this game to a different host game.
        /// </summary>
        xyft = 18,
        xyft168 = 1102,
        xyssc = 1103,
        ygxyssc = 1104,
        /// <summary>
        /// 六合彩 = 28 likewise matches the host; any other host number below 1000, cast here, is an
        /// unnamed GameType, yet Static_Lottery still holds a key for it, so a lookup finds an
        /// entry holding null or the default value.
        /// </summary>
        六合彩 = 28
    }

    /// <summary>
    /// 开奖来源支持的方式
    /// </summary>
    public enum SiteMode
    {
        /// <summary>
        /// 取下一期
        /// </summary>
        GetNextOpen,
        /// <summary>
        /// 取历史
        /// </summary>
        GetHistory
    }
}
