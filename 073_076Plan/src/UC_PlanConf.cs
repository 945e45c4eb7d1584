/*
 * Provides the settings panel for the plan: it turns the money text box and the enable check box
 * into PlanInfo XML and fills them back from saved XML. FormToStruct always builds a plan with one
 * group, and StructToForm only reads the first group, so the two stay in step.
 */
using OpenForYouyi;
using System;
using System.Windows.Forms;
using static OpenForYouyi.YouYi_Delegate;
using System.Linq;
namespace _076_冠亚和下注_Plan
{
    public partial class UC_PlanConf : UserControl, I_UC_control
    {
        private string PlanConf_;

        public string PlanConf
        {
            get
            {
                return PlanConf_;
            }

            set
            {
                PlanConf_ = value;
            }
        }
        public UC_PlanConf()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Takes no action here. PlanInfo.UC_Control calls it after creating the control.
        /// </summary>
        public void initialize(GameType gameType = GameType.pk10) { }
        public bool CheckThe()
        {
            if (string.IsNullOrWhiteSpace(this.textBoxX_BetMoeny.Text))
            {
                MessageBox.Show("金额是必填的!");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 从界面获得方案配置信息
        /// </summary>
        /// <returns></returns>
        public string FormToStruct(GameType gameType, InIPlan setBet, InIPlanGroup setGroup)
        {
            // An empty or blank amount box makes the method return an empty string instead of XML.
            if (!this.CheckThe())
            {
                return "";
            }

            PlanInfo planConf = new PlanInfo();
            planConf.S_GameType = gameType;//游戏

            if (planConf.ListGroup == null)//方案组
            {
                planConf.ListGroup = new System.Collections.Generic.List<PlanGroup>();
            }

            PlanGroup group = new PlanGroup();

            group.PlanInfo = new OpenForYouyi.StructY.Struct_PlanGroup();
            // Always a single group with this fixed name. PlanInfo.SetConf matches groups by that
            // name when merging.
            group.PlanInfo.S_GroupName = "第1组";
            group.PlanInfo.S_OpenState = true;
            group.MoneyInfo = new System.Collections.Generic.List<MoneyConf>();
            // Each string that ObjectToListString returns for the box text becomes one money
            // level, in order, and its counters start at their defaults.
            Class_tools.Tu_string.ObjectToListString(textBoxX_BetMoeny.Text).ForEach(a => group.MoneyInfo.Add(new MoneyConf() {   Money=a}));

            planConf.ListGroup.Add(group);
            // Copies the check box state into the plan before the caller's setBet callback can
            // change it further.
            GameTools.FormPlanInfoToConf(planConf, this.checkBox_OpenPlan, null, null);
            if (setBet != null)
            {
                setBet(planConf);
            }
            return Class_tools.Class_Serialize.XmlSerializeObject(planConf);
        }
        public void StructToForm(string conf)
        {
            PlanInfo planConf = new PlanInfo();
            planConf = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(conf, planConf);
            if (planConf.R_PlanGroupList != null)
            {
                foreach (PlanGroup item in planConf.ListGroup)
                {
                    // Only the first group's levels are shown, one Money string per line, the same
                    // way FormToStruct reads them.
                    textBoxX_BetMoeny.Text = Class_tools.Tu_string.JoinList(item.MoneyInfo.Select(a=>a.Money), "\r\n");
                    break;
                }
            }
            GameTools.PlanConfTuForm(planConf, this.checkBox_OpenPlan, null, null, null, null, null, null);
        }
        /// <summary>
        /// 传入的方案配置信息
        /// </summary>
        public string ConfXml { get; set; }

        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(this.ConfXml))
            {
                // Saved XML given through ConfXml before the control loads is shown when the Load
                // event fires.
                this.StructToForm(this.ConfXml);
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Class_tools.Form_webBrowser form_WebBrowser = new Class_tools.Form_webBrowser();
            PlanInfo plan = new PlanInfo();
            form_WebBrowser.Text = "【" + plan.R_PlanName + "】帮助说明";
            form_WebBrowser.StartPosition = FormStartPosition.CenterParent;
            // The page name comes from GetBetween_K applied to the default S_Index with the
            // pattern [0-9]+.
            form_WebBrowser.webUrl = "http://www.help.example:88/help/" + Class_tools.Tu_string.GetBetween_K(plan.S_Index, "[0-9]+") + ".html";
            form_WebBrowser.Show();
        }
    }
}
