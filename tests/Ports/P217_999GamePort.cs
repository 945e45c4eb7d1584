using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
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
            // The draws open every ten minutes from now, so the next draw opens in ten minutes.
            List<Draw> draws = PlanRunner.ReadDraws(PlanTest.Data("draws/pk10.txt")).Take(3).ToList();
            DateTime now = DateTime.Now;
            for (int i = 0; i < draws.Count; i++)
            {
                draws[i].OpenTime = now.AddMinutes(10 * i);
            }
            PortRunner.Run(Path.Combine(PlanTest.Root, "217_999GamePort"), PlanTest.Plan("009_196Plan", "009_196Plan.xml"), draws, login, output);
            string text = output.ToString();
            // The port's Initialize starts with the host's licence check, which the stand-in never passes.
            Assert.Contains("user initialize refused", text);
            Assert.Contains("user login: True 登陆成功", text);
            // The simulated port logs in with its own placeholder account.
            Assert.Equal("模拟会员账号", login.userName);
            Assert.Contains("agency initialize: True", text);
            Assert.Contains("agency login: True 登陆成功", text);
            Assert.Contains("user list: 0 user(s)", text);
            // The port reads the next draw the host holds: the following issue, the one after the last extrapolated.
            Match next = Regex.Match(text, @"next draw: 733002 opens in (\d+) s, closes in (-?\d+) s");
            Assert.InRange(int.Parse(next.Groups[1].Value), 590, 600);
            Assert.Equal(int.Parse(next.Groups[1].Value) - 10, int.Parse(next.Groups[2].Value));
            Assert.Matches(@"next draw: 733004 opens in 1[78]\d\d s", text);
            Assert.Contains("balance: 模拟 credit 0 left 0 unsettled 0 win/loss 0", text);
            Assert.Contains("GoBet 733002: 3 bet(s) -> True", text);
            Assert.Contains("GoBet 733004: 3 bet(s) -> True", text);
        }
    }
}
