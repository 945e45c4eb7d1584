/*
 * Edits one plan as an XML string. initialize or the Load handler fills the controls from a stored
 * configuration, and FormToStruct reads them back into a PlanInfo and serializes it. Each grid row
 * is one group of selected positions, bet positions and count conditions. The bet-money text, cut
 * mode and the four numeric boxes apply to the whole plan. The bet-money text box and the
 * start-money box lock each other out through their change handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OpenForBrinobex;
using StructY = OpenForBrinobex.StructY;
using Class_tools;

namespace _057_统计号码指定数量
{
    /// <summary>
    /// 图形界面自定义用户控件
    /// </summary> 
    public partial class UC_PlanConf : UserControl, I_UC_control
    {
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX_BetGroupConf;
        private string PlanConf_;
        /// <summary>
        /// Read by initialize: when it is null, the grid is built from defaults instead of from
        /// stored XML.
        /// </summary>
        public string PlanConf
        {
            get { return PlanConf_; }
            set { PlanConf_ = value; }
        }
        public   UC_PlanConf()//构造函数 用户控件实例化后会调用构造函数
        {
            InitializeComponent(); //组件初始化
        }

        /// <summary>
        /// The cut-mode list is filled before StructToForm runs, so the list exists when a stored
        /// configuration is shown.
        /// </summary>
        public  void initialize(GameType gameType = GameType.时时彩)
        {
            //是否隐藏起始金额选择
            if (OpenForYouyi.Static_parms.SoftInfo.FunctionJd.HidePlanConf)
                numericUpDown_startMoney.Visible = false;

             
            //数据网格帮助菜单功能
            Tu_DataGridViewMenuStrip auto = new Tu_DataGridViewMenuStrip(this.dataGridViewX_BetGroupConf, null, textBox_betMoney);
            DataGridViewRow row = new DataGridViewRow();

            //1.计划下注模式
            this.comboBoxEx_DoubleMode.Items.Clear();
            // Every GroupCutMode name goes into the list except names that contain "none".
            foreach (string ss in System.Enum.GetNames(typeof(StructY.GroupCutMode)))
            {
                if (!ss.Contains("none"))
                    this.comboBoxEx_DoubleMode.Items.Add(ss);
            }
            if (PlanConf_ == null)
            {
                dataGridViewX_BetGroupConf.Rows.Clear();
                // Builds one enabled row per location returned for the game type. The location
                // goes in the select column, the bet column is empty and the count column is left
                // unset.
                foreach (int k in StaticTools.GetGameScopeLoation(gameType))
                {
                    dataGridViewX_BetGroupConf.Rows.Add(new object[] { true, k, "" });
                }
            }
            else//显示配置对应文字
            {
                StructToForm(PlanConf_);
            }
        }
        public bool CheckThe() { return true; }
        /// <summary>
        /// 界面数据转换成结构数据
        /// </summary>
        /// <returns></returns>
        public string FormToStruct(GameType gameType, BrinoBex_Delegate.InIPlan  setBet, BrinoBex_Delegate.InIPlanGroup  setGroup)
        {
            // CheckThe always returns true, so this early return is not taken as written.
            if (!CheckThe())
                return "";
            PlanInfo plan = new PlanInfo();

            plan.S_GameType = gameType;
            plan.StartMoney = (double)numericUpDown_startMoney.Value;
            plan.statisticsNum = (int)numericUpDown_statisticsNum.Value;
            plan.MaxMoney = (double)numericUpDown_MaxMoney.Value;
            plan.NoWinGiveUp = (int)numericUpDown_NoWinGiveUp.Value;
            //组
            if (plan.ListGroup == null)
                plan.ListGroup = new List< PlanGroup>();
            int GroupIndex = 1;
            // Rows become groups in grid order, numbered from 1, so the third row is named "第3组".
            // Each group's money settings are read from the same shared text box and combo box.
            foreach (DataGridViewRow r in dataGridViewX_BetGroupConf.Rows)//数据很容易 一键就获取出来 
            {
                PlanGroup group = new PlanGroup();
                //----------------
                group.PlanInfo = GameTools.PlanGroupFormToConf(textBox_betMoney, comboBoxEx_DoubleMode, null, null);
              
                group.PlanInfo.S_GroupName = "第" + GroupIndex + "组";
                // The first column is read through its formatted value and falls back to false
                // when it can't be parsed as a bool.
                group.PlanInfo.S_OpenState = Tu_string.TryParseBool(r.Cells[0].FormattedValue, false);
                group.SelectIndex = Tu_string.ObjectToListInt(r.Cells[选择位置.Index].Value);
                group.BetLoation = Tu_string.ObjectToListInt(r.Cells[投注位置.Index].Value);
                group.ApperNum = Tu_string.ObjectToListInt(r.Cells[数量条件.Index].Value);
               
                plan.ListGroup.Add(group);
                GroupIndex++;
            }
            
            //----------------------------
            GameTools.FormPlanInfoToConf(plan, checkBox_OpenPlan, null, null);
            
            //----------
            if (setBet != null)
                setBet(plan);
            //----------------------------
            return Class_tools.Class_Serialize.XmlSerializeObject(plan );
             
        }
        /// <summary>
        /// 结构数据转换成界面数据
        /// </summary>
        public void StructToForm(string conf)
        {
            PlanInfo plan = new PlanInfo();
            plan = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(conf, plan);
            //普通信息
            numericUpDown_startMoney.Value = (decimal)plan.StartMoney;
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its range.
            // Apart from the maximum-money box, these boxes keep the default 0 to 100 range, so a
            // stored value above 100 fails here.
            numericUpDown_statisticsNum.Value = (decimal)plan.statisticsNum;
            numericUpDown_MaxMoney.Value = (decimal)plan.MaxMoney;
            numericUpDown_NoWinGiveUp.Value = (decimal)plan.NoWinGiveUp;
            //组
            if (plan.R_PlanGroupList != null)//如果是空就不管了
            {
                // The grid is replaced only when R_PlanGroupList is non-null; otherwise whatever
                // rows the grid already holds remain.
                dataGridViewX_BetGroupConf.Rows.Clear();
                // Each group's lists are joined with commas back into the text cells that
                // FormToStruct parses again.
                foreach (PlanGroup g in plan.ListGroup)
                {

                    //----------------------
                    dataGridViewX_BetGroupConf.Rows.Add(new object[] { g.PlanInfo.S_OpenState, Tu_string.JoinList(g.SelectIndex, ",", -1, '0'),
                    Tu_string.JoinList(g.BetLoation, ",", -1, '0'), Tu_string.JoinList(g.ApperNum, ",", -1, '0')  });
                }
            }
            //公用基本信息
            GameTools.PlanConfTuForm(plan, checkBox_OpenPlan, textBox_betMoney, comboBoxEx_DoubleMode,
                  null, null, null, null);
            
        }
        /// <summary>
        /// Applied when the control loads, separately from PlanConf, which initialize uses.
        /// </summary>
        public string ConfXml { get; set; }
        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            // Blank or whitespace XML leaves the controls as they are.
            if (!string.IsNullOrWhiteSpace(ConfXml))
                StructToForm(ConfXml);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Form_webBrowser form = new Form_webBrowser();
            PlanInfo pl = new PlanInfo();
            // A throwaway PlanInfo is created here only to read its plan name for the window
            // title.
            form.Text = "【" + pl.R_PlanName+ "】帮助说明";
            form.StartPosition = FormStartPosition.CenterParent ;
            form.webUrl = "http://www.help-site.example:88/help/057.html";
            form.Show();
        }

        private void textBox_betMoney_TextChanged(object sender, EventArgs e)
        {
            // Any non-blank bet text zeroes and disables the start and maximum money boxes.
            // Clearing the text enables them again but leaves them at zero.
            if (Tu_string.NotNullOrWhite  ( textBox_betMoney.Text ))
            {
                // If the start value was above zero, this change fires its ValueChanged handler.
                // That handler re-enables the text box, because 0 is not greater than 0.
                numericUpDown_startMoney.Value = 0;
                numericUpDown_MaxMoney.Value = 0;
                numericUpDown_startMoney.Enabled = false;
                numericUpDown_MaxMoney.Enabled = false;
            }
            else
            {
                numericUpDown_startMoney.Enabled =  true;
                numericUpDown_MaxMoney.Enabled = true;
            }
        }

        private void numericUpDown_startMoney_ValueChanged(object sender, EventArgs e)
        {
            // A positive start amount disables the bet-money text box, so both ways of giving
            // money can't be typed in at once.
            if (numericUpDown_startMoney.Value > 0)
                textBox_betMoney.Enabled = false;
            else
                textBox_betMoney.Enabled = true;

        }
    }
}
