/*
 * Turns the control's inputs into a two-group plan configuration in XML and back again.
 * FormToStruct checks the inputs with CheckThe, builds a PlanInfo with one group per diagonal
 * direction, lets GameTools add the plan-level settings, hands the result to setBet and returns
 * the XML, or an empty string when the check fails. StructToForm does the reverse. It runs from
 * initialize when PlanConf is set and from the Load event when ConfXml is set, so those properties
 * must be assigned before these run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi;

namespace _250_全部位置相同斜号_Plan
{
    public partial class UC_PlanConf : UserControl, I_UC_control
    {
        private string PlanConf_;
        public string PlanConf
        {
            get { return PlanConf_; }
            set { PlanConf_ = value; }
        }
        public UC_PlanConf()
        {
            InitializeComponent();
        }
        public void initialize(GameType gameType = GameType.PK10)
        {
            Tu_DataGridViewMenuStrip tu_dataGridViewMenuStrip = new Tu_DataGridViewMenuStrip(null, linkLabel2, textBoxX_BetMoeny);
            DataGridViewRow d_row = new DataGridViewRow();
            // The switch-mode combo box goes through GameTools setup before any stored
            // configuration is applied to the form.
            GameTools.PlanFormInitialize(null, comboBoxEx_DoubleMode, null);
            if (PlanConf_ != null)
            {
                StructToForm(PlanConf_);
            }
        }
        public bool CheckThe()
        {
            // On an empty switch-mode box or empty bet amount text, a message is shown and false
            // is returned, which FormToStruct turns into an empty string.
            if (Tu_string.IsNullOrWhiteSpace(new ComboBox[] { comboBoxEx_DoubleMode, null, null }))
            {
                MessageBox.Show("投注模式,金额切换方式,和期期滚选项是必选的..");
                return false;
            }
            if (string.IsNullOrWhiteSpace(textBoxX_BetMoeny.Text))
            {
                MessageBox.Show("金额是必填的!");
                return false;
            }
            return true;
        }
        //调用接口
        public string FormToStruct(GameType gameType, YouYi_Delegate.InIPlan setBet, YouYi_Delegate.InIPlanGroup setGroup)
        {
            if (!CheckThe())
            { return ""; }
            //数据修改放这里
            PlanInfo planinfo = new PlanInfo();
            planinfo.S_GameType = gameType;
            if (planinfo.ListGroup == null)
            {
                planinfo.ListGroup = new List<PlanGroup>();
            }
            // i yields the names 第1组 for the left-diagonal group and 第2组 for the right-diagonal
            // group, added in that order.
            int i = 1;
            PlanGroup planGroup = new PlanGroup();
            planGroup.PlanInfo = GameTools.PlanGroupFormToConf(textBoxX_BetMoeny, comboBoxEx_DoubleMode);
            planGroup.PlanInfo.S_GroupName = "第" + i + "组";
            // Both groups read the same amount text box and combo box, so they differ only in
            // direction and in which check box sets their open state.
            planGroup.PlanInfo.S_OpenState = checkBox_zuoXie.Checked;
            planGroup.Xie = Xie.左斜;
            // Both groups take the same count, so a spinner value of 3 stores 3 in each group.
            planGroup.SameNum = Tu_string.ToInt(numericUpDown_sameNum.Value);
            planinfo.ListGroup.Add(planGroup);

            planGroup = new PlanGroup();
            planGroup.PlanInfo =  GameTools.PlanGroupFormToConf( textBoxX_BetMoeny,  comboBoxEx_DoubleMode);
            planGroup.PlanInfo.S_GroupName = "第" + (i + 1) + "组";
            planGroup.PlanInfo.S_OpenState = checkBox_youXie.Checked;
            planGroup.Xie = Xie.右斜;
            planGroup.SameNum = Tu_string.ToInt(numericUpDown_sameNum.Value);
            planinfo.ListGroup.Add(planGroup);

            //方案计划或者下注
            GameTools.FormPlanInfoToConf(planinfo, checkBox_OpenPlan);
            //委托方法
            if (setBet != null)
            {
                // The delegate gets the finished PlanInfo, plan-level settings included, before it
                // is serialized.
                setBet(planinfo);
            }
            return Class_Serialize.XmlSerializeObject(planinfo);
        }
        public void StructToForm(string conf)
        {
            PlanInfo planinfo = new PlanInfo();
            planinfo = Class_Serialize.XmlDeserialization(conf, planinfo) as PlanInfo;
            if (planinfo.R_PlanGroupList != null)
            {
                // Groups are found by their Xie value rather than by position in the list.
                checkBox_zuoXie.Checked =planinfo.ListGroup.Find(a=>a.Xie==Xie.左斜).PlanInfo.S_OpenState;
                checkBox_youXie.Checked  = planinfo.ListGroup.Find(a => a.Xie == Xie.右斜).PlanInfo.S_OpenState;
                // Reading the first group is enough because FormToStruct writes the same SameNum
                // into both groups.
                numericUpDown_sameNum.Value = planinfo.ListGroup.First().SameNum;
            }
            GameTools.PlanConfTuForm(planinfo, checkBox_OpenPlan, textBoxX_BetMoeny, comboBoxEx_DoubleMode);
        }
        private string confXml_;
        public string ConfXml
        {
            get => confXml_;
            set => confXml_ = value;
        }
        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            // Whitespace-only or empty ConfXml leaves the controls at their designer defaults.
            if (!string.IsNullOrWhiteSpace(ConfXml))
            {
                StructToForm(ConfXml);
            }
          
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Form_webBrowser webBrowser = new Form_webBrowser();
            PlanInfo planInfo = new PlanInfo();
            // The window title takes the plan name from a new PlanInfo.
            webBrowser.Text = "【" + planInfo.R_PlanName + "】帮助说明";
            webBrowser.StartPosition = FormStartPosition.CenterParent;
            webBrowser.webUrl = "http://www.plan-help.example:88/help/250.html";
            webBrowser.Show();
        }   
    }
}
