/*
 * Implements the member-side port contract the same way as ForAgency, with navigation data kept in
 * its own GoHttp. Initialize additionally calls StaticTools.Validate before setting up PortAtt.
 * GetGameInfo is the only method that reads live data: it turns the next draw time from
 * LotteryData.Static_Lottery.GameNextInfo into a seconds countdown. GetUserInfo returns fixed zero
 * balances, and GoBet accepts every bet by returning true. Here user_OnNeedLogin reports 正常 rather
 * than 登陆成功.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OpenForYouyi;
using Class_tools;
using OpenForYouyi.Interface;
using OpenForYouyi.StructY;
using LotteryData.Modes;
using LotteryData;

namespace _999_模拟盘口_GamePort
{
	public class ForUser : Interface_GameUserPort
	{
		public GoHttp http = new GoHttp();

		#region 属性

		public string Guid
		{
			get { return "{804E09F6-04E8-4F27-AC88-4BD17DCC08F7}"; }
		}
		public double Versions
		{
			get { return 1.10; }
		}  // 版本
		public Struct_PortAttribute_User PortAtt { get; set; }
		public List<string> InCacheGetNavUrls
		{
			get
			{
				//会员有缓存
				return http.NavUrls;
			}
		}
		public Struct_NavUrlAndCode GetNavUrlAndCode
		{
			get
			{
				//会员有缓存
				return http.Nav;
			}
		}
		/// <summary>
		/// Returns 0 on every read.
		/// </summary>
		public int MaxBetNum
		{
			get { return 0; }
		}

		#endregion 属性

		#region 方法

		public List<string> GetNavUrls(bool check = false)
		{
			return http.GetNavUrls(check);
		}

		public bool Initialize()
		{
            // Runs before any PortAtt setup.
            StaticTools.Validate();

			if (PortAtt == null)
			{
				PortAtt = new Struct_PortAttribute_User();
			}

            PortAtt.SupportGame = new List<GameType> {   GameType.CQSSC, 
                                                         GameType.JSKLSF,
                                                         GameType.JSPK10,
                                                         GameType.SFFC,
                                                         GameType.THTL,
                                                         GameType.THTR,
                                                         GameType.XYE28 };
            PortAtt.GetName = "模拟盘口会员";


			return true;
		}
		public bool LoginUser(Class_tools.Struct.Login login, out Enum_LoginResult errStr, out string OuthtmlCode)
		{
			OuthtmlCode = "";

			login.userName = "模拟会员账号";

			login.passWord = "模拟会员密码";

            errStr = Enum_LoginResult.登陆成功;


			return true;
		}

		public void user_OnNeedLogin(string loginMsg, out Enum_LoginResult errMsg)
		{
            errMsg = Enum_LoginResult.正常;
          
			PortAtt.IsLogin = true;
		}
		public void SetNavUrls(List<string> navUrls, Struct_NavUrlAndCode NavUrlAndCode, bool startAgainLogin)
		{
            if (navUrls != null && navUrls.Count > 0)
            {
                http.NavUrls = new List<string>(navUrls);
            }

            if (NavUrlAndCode != null && !Tu_string.IsNullOrWhiteSpace(NavUrlAndCode.NavUrl, NavUrlAndCode.NavCode))
            {
                http.Nav = new Struct_NavUrlAndCode
                {
                    NavCode = NavUrlAndCode.NavCode,
                    NavUrl = NavUrlAndCode.NavUrl
                };
            }
		}

		public Struct_GameInfo GetGameInfo(GameType gameType)
		{
			// The conversion goes by numeric value, so each game must have the same number in both
			// enums.
			LotteryData.Enums.GameType Nowgid = (LotteryData.Enums.GameType)gameType;
			// Casting TotalSeconds to int truncates toward zero: a draw 95.7 seconds away gives
			// 95.
			int rmtime = (int)(((BaseHistory)LotteryData.Static_Lottery.GameNextInfo[Nowgid]).OpenTime).Subtract(DateTime.Now).TotalSeconds;
			// A draw time that has already passed is clamped to 0 instead of going negative.
			if (rmtime < 0) { rmtime = 0; }
			Struct_GameInfo gamei = new Struct_GameInfo()
			{
				GameIndex = LotteryData.Static_Lottery.GameNextInfo[Nowgid].GameIndex,
				CloseTime = rmtime - 10,
				OpenTime = rmtime,
				gameType = gameType
			};
			return gamei;
		}

		public Struct_UserInfo GetUserInfo()
		{
			Struct_UserInfo userInfo = new Struct_UserInfo();
			userInfo.UserName = "模拟";
			// Amounts are strings, so they are set to the text "0" rather than a number.
			userInfo.credit = "0";
			userInfo.re_credit = "0";
			userInfo.total_amount = "0";
			userInfo.markMoney = "0";
			userInfo.UserState = Enum_UserState.正常;
			return userInfo;
		}

		public Enum_UserState GetUserState()
		{
			return Enum_UserState.正常;
		}

		/// <summary>
		/// betData is never read; a call with no bets also returns true.
		/// </summary>
		public bool GoBet(GameType gameType, params Struct_UserBet[] betData)
		{
			return true;
		}

		public void OnGameIndexEnd(GameType gameType)
		{
		}

		public void OnDispose()
		{
		}

		#endregion 方法
	}
}
