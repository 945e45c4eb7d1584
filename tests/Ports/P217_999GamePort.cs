using System.IO;
using System.Linq;
using Class_tools.Struct;
using PlanHost;
using Xunit;

namespace Tests.Ports
{
    public class P217_999GamePort
    {
        [Fact]
        public void LogsInAndTakesThePlansBets()
        {
            StringWriter output = new StringWriter();
            Login login = new Login() { userName = "user", passWord = "password" };
            PortRunner.Run(Path.Combine(PlanTest.Root, "217_999GamePort"), PlanTest.Plan("009_196Plan", "009_196Plan.xml"),
                PlanRunner.ReadDraws(PlanTest.Data("draws/pk10.txt")).Take(3).ToList(), login, output);
            string text = output.ToString();
            // The port's Initialize starts with the host's licence check, which the stand-in never passes.
            Assert.Contains("user initialize refused", text);
            Assert.Contains("user login: True 登陆成功", text);
            // The simulated port logs in with its own placeholder account.
            Assert.Equal("模拟会员账号", login.userName);
            Assert.Contains("agency login: True 登陆成功", text);
            Assert.Contains("user list: 0 user(s)", text);
            Assert.Contains("GoBet 733002: 3 bet(s) -> True", text);
            Assert.Contains("GoBet 733004: 3 bet(s) -> True", text);
        }
    }
}
