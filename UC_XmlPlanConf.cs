// The settings view of the plans that ship none of their own. Directory.Build.props compiles this file
// into every plan, and each such plan's src/UC_PlanConf.cs makes it that plan's UC_PlanConf.
// It shows the plan's settings as XML in a text box, for plans of either host (OpenForYouyi or OpenForBrinobex).
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi;

namespace PlanShared
{
    /// <summary>
    /// 方案设置界面:以 XML 显示和修改方案的设置
    /// </summary>
    public class UC_XmlPlanConf : UserControl, I_UC_control, OpenForBrinobex.I_UC_control
    {
        private readonly TextBox textBox_Conf = new TextBox()
        {
            Multiline = true,
            ScrollBars = ScrollBars.Both,
            WordWrap = false,
            Dock = DockStyle.Fill
        };

        public UC_XmlPlanConf()
        {
            this.Controls.Add(textBox_Conf);
            this.Size = new Size(640, 420);
            this.Load += (sender, e) =>
            {
                if (!string.IsNullOrWhiteSpace(ConfXml))
                {
                    StructToForm(ConfXml);
                }
            };
        }

        /// <summary>
        /// 要显示的方案 XML
        /// </summary>
        public string PlanConf { get; set; }

        /// <summary>
        /// 界面载入时恢复的方案 XML
        /// </summary>
        public string ConfXml { get; set; }

        /// <summary>
        /// 显示 PlanConf(或 ConfXml);都没有时显示该彩种的新方案
        /// </summary>
        public void initialize(GameType gameType = GameType.PK10)
        {
            Show(gameType);
        }

        void OpenForBrinobex.I_UC_control.initialize(OpenForBrinobex.GameType gameType)
        {
            Show(gameType);
        }

        private void Show(object gameType)
        {
            string conf = !string.IsNullOrWhiteSpace(PlanConf) ? PlanConf : ConfXml;
            if (string.IsNullOrWhiteSpace(conf))
            {
                dynamic plan = NewPlan();
                plan.S_GameType = (dynamic)gameType;
                conf = plan.GetConf();
            }
            StructToForm(conf);
        }

        /// <summary>
        /// 文本是否为本方案的有效设置
        /// </summary>
        public bool CheckThe()
        {
            return ReadPlan() != null;
        }

        /// <summary>
        /// 文本转为方案 XML(先交给 setBet 与各分组的 setGroup);无效时返回 ""
        /// </summary>
        public string FormToStruct(GameType gameType, YouYi_Delegate.InIPlan setBet, YouYi_Delegate.InIPlanGroup setGroup)
        {
            IPlanBet plan = ReadPlan();
            if (plan == null)
            {
                return "";
            }
            plan.S_GameType = gameType;
            setBet?.Invoke(plan);
            foreach (IPlanGroup group in plan.R_PlanGroupList)
            {
                setGroup?.Invoke(group);
            }
            return plan.GetConf();
        }

        string OpenForBrinobex.I_UC_control.FormToStruct(OpenForBrinobex.GameType gameType, OpenForBrinobex.BrinoBex_Delegate.InIPlan setBet, OpenForBrinobex.BrinoBex_Delegate.InIPlanGroup setGroup)
        {
            OpenForBrinobex.IPlanBet plan = ReadPlan();
            if (plan == null)
            {
                return "";
            }
            plan.S_GameType = gameType;
            setBet?.Invoke(plan);
            foreach (OpenForBrinobex.IPlanGroup group in plan.R_PlanGroupList)
            {
                setGroup?.Invoke(group);
            }
            return plan.GetConf();
        }

        /// <summary>
        /// 显示方案 XML
        /// </summary>
        public void StructToForm(string conf)
        {
            textBox_Conf.Text = conf;
        }

        /// <summary>
        /// 本方案的新实例(方案所在程序集中实现 IPlanBet 的类)
        /// </summary>
        private dynamic NewPlan()
        {
            Type planType = GetType().Assembly.GetTypes().First(a => !a.IsAbstract
                && (typeof(IPlanBet).IsAssignableFrom(a) || typeof(OpenForBrinobex.IPlanBet).IsAssignableFrom(a)));
            return Activator.CreateInstance(planType);
        }

        private dynamic ReadPlan()
        {
            return NewPlan().SetConf(textBox_Conf.Text, true);
        }
    }
}
