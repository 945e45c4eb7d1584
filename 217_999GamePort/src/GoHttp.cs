/*
 * Holds the navigation URL and code, and builds the URL list. When check is true and Nav already
 * holds values, GetNavUrls reuses them; otherwise it shows a modal Form_NavAndCode prefilled with
 * fixed text and takes whatever the user leaves in it. Empty input returns a new empty list and
 * leaves Nav's fields and NavUrls untouched. On success both values are written to Nav and NavUrls
 * becomes a single fixed entry.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using OpenForYouyi.StructY;
using LotteryData;
using OpenForYouyi;
using Class_tools;

namespace _999_模拟盘口_GamePort
{
    public class GoHttp
    {
		public Struct_NavUrlAndCode Nav { get; set; }
		public List<string> NavUrls { get; set; }

		public List<string> GetNavUrls(bool check = false)
		{

			string tempOpen = "模拟导航网址";

			string tempGuid = "模拟安全码";
			if (Nav != null && !Tu_string.IsNullOrWhiteSpace(Nav.NavUrl, Nav.NavCode) && check == true)
			{
				tempOpen = Nav.NavUrl;

				tempGuid = Nav.NavCode;
			}
			else
			{
				if (Nav == null)
				{
					Nav = new Struct_NavUrlAndCode();
				}

				tempOpen = Nav.NavUrl;

				tempGuid = Nav.NavCode;

				Form_NavAndCode ss = new Form_NavAndCode();

				ss.NavUrl = "模拟导航网址";

				ss.NavCode = "模拟安全码";


				// Blocks until the form closes; only its fields are read afterwards, not its
				// dialog result.
				ss.ShowDialog();

				tempOpen = ss.NavUrl;

				tempGuid = ss.NavCode;

				if (Tu_string.IsNullOrWhiteSpace(tempOpen) || Tu_string.IsNullOrWhiteSpace(tempGuid))
				{
					return new List<string>();
				}
			}

			Nav.NavUrl = tempOpen;

			Nav.NavCode = tempGuid;

			// Always the same single entry, whatever tempOpen holds.
			NavUrls = new List<string> { { "www.模拟网址.com" } };

			return NavUrls;

		}
	}
}
