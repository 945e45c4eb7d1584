/*
 * Implements the agency-side port contract with fixed results and no network traffic. Initialize
 * fills PortAtt with seven supported games and a name, the login methods always report success,
 * and the user and bet queries return empty or default objects. Navigation data lives in the
 * GoHttp held in http: the two cache properties read it, GetNavUrls delegates to it and SetNavUrls
 * overwrites it. Initialize has to run before user_OnNeedLogin, which writes to PortAtt without
 * creating it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OpenForYouyi;
using OpenForYouyi.Interface;
using OpenForYouyi.StructY;
using Class_tools;

namespace _999_模拟盘口_GamePort
{
	public class ForAgency : Interface_GameAgencyPort
	{
		/// <summary>
		/// Each ForAgency owns its own GoHttp, so its navigation cache is separate from the one a
		/// ForUser holds.
		/// </summary>
		public GoHttp http = new GoHttp();


		#region 属性

		public string Guid
		{
			get { return "{7E402141-C2B7-4FEA-B3B5-E62792D6A605}"; }
		}

		public double Versions
		{
			get { return 1.00; }  // 版本
		}

		public Struct_PortAttribute_Agenycy PortAtt { get; set; }

		/// <summary>
		/// Returns http.NavUrls as is, which stays null until GetNavUrls or SetNavUrls assigns it.
		/// </summary>
		public List<string> InCacheGetNavUrls
		{
			get
			{
				return http.NavUrls;
			}
		}

		public Struct_NavUrlAndCode GetNavUrlAndCode
		{
			get
			{
				return http.Nav;
			}
		}

		#endregion 属性

		#region 方法

		public List<string> GetNavUrls(bool check = false)
		{
			return http.GetNavUrls(check);
		}

		public bool Initialize()
		{
			// An existing PortAtt is kept, so values the caller set survive; only SupportGame and
			// GetName are overwritten below.
			if (PortAtt == null)
			{
				PortAtt = new Struct_PortAttribute_Agenycy();
			}

			PortAtt.SupportGame = new List<GameType> {   GameType.CQSSC, 
                                                         GameType.JSKLSF,
                                                         GameType.JSPK10,
                                                         GameType.SFFC,
                                                         GameType.THTL,
                                                         GameType.THTR,
                                                         GameType.XYE28 };
			PortAtt.GetName = "模拟盘口代理";

			return true;
		}

		public void OnDispose()
		{
		}

		public bool LoginAgency(Class_tools.Struct.Login login, out Enum_LoginResult LogingResult, out string LoginHtmlCode)
		{
			LoginHtmlCode = "";

			login.userName = "模拟代理账号";

			login.passWord = "模拟代理密码";

            LogingResult = Enum_LoginResult.登陆成功;

			return true;
		}

		/// <summary>
		/// Fetches nothing; it only clears errCode.
		/// </summary>
		public void GetBetData(GameType gameType, string targetUser, string userUid, out string errCode)
		{
			errCode = "";
		}

		public void user_OnNeedLogin(string loginMsg, out Enum_LoginResult errMsg)
		{
            errMsg = Enum_LoginResult.登陆成功;
            
            // Relies on Initialize having created PortAtt beforehand.
            PortAtt.IsLogin = true;
        }

		public void SetNavUrls(List<string> navUrls, Struct_NavUrlAndCode NavUrlAndCode, bool startAgainLogin)
		{
			// A null or empty list leaves the cached list unchanged; otherwise a copy is stored,
			// so later edits to the caller's list do not reach http.
			if (navUrls != null && navUrls.Count > 0)
			{
				http.NavUrls = new List<string>(navUrls);
			}

			// The nav pair is copied into a new object instead of keeping the caller's instance;
			// startAgainLogin is not used.
			if (NavUrlAndCode != null && !Tu_string.IsNullOrWhiteSpace(NavUrlAndCode.NavUrl, NavUrlAndCode.NavCode))
			{
				http.Nav = new Struct_NavUrlAndCode
				{
					NavCode = NavUrlAndCode.NavCode,
					NavUrl = NavUrlAndCode.NavUrl
				};
			}
		}

		/// <summary>
		/// Both flags are ignored and a new empty dictionary is returned on every call.
		/// </summary>
		public Dictionary<string, string> GetUserList(bool GetAll = false, bool onLine = false)
		{
			return new Dictionary<string, string>();
		}

		public Struct_UserInfo GetUserInfo()
		{
			Struct_UserInfo userInfo = new Struct_UserInfo();
			return userInfo;
		}

		public Enum_UserState GetUserState()
		{
			return Enum_UserState.正常;
		}

		#endregion 方法
	}
}
