/*
 * A WinForms user control that edits a plan as a grid of groups plus shared money and period
 * fields, and converts between that form and a PlanInfo object serialized as XML. initialize
 * either builds one default row per game position or, when PlanConf_ holds XML, fills the form
 * through StructToForm; it then loads the two drop-down columns from enum names. FormToStruct
 * reads every grid row into a PlanGroup, can pass the finished PlanInfo to a caller-supplied
 * delegate, and returns the XML. StructToForm does the reverse. ConfXml, when non-blank, is loaded
 * into the form on the Load event.
 */
using System;
using System.Windows.Forms;
using OpenForYouyi;
using StructY = OpenForYouyi.StructY;
using Class_tools;
using System.Collections.Generic;

namespace _054_位置相同正反统计
{
    public partial class UC_PlanConf : UserControl, I_UC_control
    {
        /// <summary>
        /// Stored plan XML; while it is null, initialize builds default rows instead of loading a
        /// saved plan.
        /// </summary>
        private string PlanConf_;
        public string PlanConf
        {
            get { return PlanConf_; }
            set { PlanConf_ = value; }
        }

        #region 整个方案配软件用配置项
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX_BetGroupConf;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private System.Windows.Forms.NumericUpDown numericUpDown_MonitorGameIndex;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OpenPlan;
        private NumericUpDown numericUpDown_FollowGameIndexNum;
        private DevComponents.DotNetBar.LabelX labelX8;
        private NumericUpDown numericUpDown_statisticsNum;
        private DevComponents.DotNetBar.LabelX labelX3;
        private NumericUpDown numericUpDown_startMoney;
        private NumericUpDown numericUpDown_MaxMoney;
        private DevComponents.DotNetBar.LabelX labelX9;
        private CheckBox checkBox_winAddMoney;
        #endregion
        #region 输掉数据
        #endregion
        /// <summary>
        /// 自定义控制项
        /// </summary>
        public UC_PlanConf()
        {
            InitializeComponent();
        }
        public void initialize(GameType gameType = GameType.PK10)
        {
            Tu_DataGridViewMenuStrip x = new Tu_DataGridViewMenuStrip(dataGridViewX_BetGroupConf);
            DataGridViewRow newRow = new DataGridViewRow();
            if (PlanConf_ == null)
            {
                dataGridViewX_BetGroupConf.Rows.Clear();
                foreach (var item in StaticTools.GetGameScopeLoation(gameType))
                {
                    // Each default row sets the switch on, puts the position in the second column
                    // and leaves the hot/cold cell empty; the two drop-down cells get no value.
                    dataGridViewX_BetGroupConf.Rows.Add(true, item, "");
                }
            }
            else
            {
                StructToForm(PlanConf_);
            }
            // Items are cleared first so that calling initialize more than once does not add
            // duplicate choices.
            切换方式.Items.Clear();
            foreach (string item in Enum.GetNames(typeof(StructY.GroupCutMode)))
            {
                切换方式.Items.Add(item);
            }
            统计类型.Items.Clear();
            foreach (string item in Enum.GetNames(typeof(StructY.Struct_ShuangMianGroup)))
            {
                // Enum names for which Tu_string.Contains_K matches 尾 or 合 are not offered as
                // statistics types.
                if (!Tu_string.Contains_K(item, new string[] { "尾", "合" }))
                {
                    统计类型.Items.Add(item);
                }
            }
        }
        #region 基础功能定义--所有UC_PlanConf都有的属性
        /// <summary>
        /// 检查整个方案的容错处理
        /// </summary>
        /// <returns></returns>
        public bool CheckThe()
        {
            // Always returns true, so FormToStruct currently never takes its empty-string return.
            return true;
        }
        /// <summary>
        /// 整个方案输出
        /// </summary>
        /// <param name="setBet"></param>
        /// <param name="setGroup"></param>
        /// <returns>返回xml格式的方案配置</returns>
        public string FormToStruct(GameType gameType, YouYi_Delegate.InIPlan setBet, YouYi_Delegate.InIPlanGroup setGroup)
        {
            if (CheckThe() == false)
            {
                return "";
            }
            PlanInfo planInfo = new PlanInfo();
            planInfo.S_GameType = gameType;
            planInfo.StartMoney = (double)numericUpDown_startMoney.Value;
            planInfo.statisticsNum = (int)numericUpDown_statisticsNum.Value;
            planInfo.MaxMoney = (double)numericUpDown_MaxMoney.Value;
            planInfo.WinAddMoney = checkBox_winAddMoney.Checked;
            if (planInfo.ListGroup == null)
            {
                planInfo.ListGroup = new List<PlanGroup>();
            }
            // Group names are 1-based, so three rows give 第1组, 第2组 and 第3组.
            int index = 1;//组索引
            foreach (DataGridViewRow item in dataGridViewX_BetGroupConf.Rows)
            {
                PlanGroup groupInfo = new PlanGroup();
                #region 方案组配置
                // Each group gets its own settings object, but all of them are built from the same
                // monitor and follow period controls, so these two values are shared by every
                // group.
                groupInfo.PlanInfo = GameTools.PlanGroupFormToConf(null, null, numericUpDown_MonitorGameIndex, numericUpDown_FollowGameIndexNum);
                groupInfo.PlanInfo.S_GroupName = "第" + index + "组";
                // The checkbox is read through FormattedValue rather than Value.
                groupInfo.PlanInfo.S_OpenState = Tu_string.TryParseBool(item.Cells[开关.Index].FormattedValue);
                groupInfo.SelectIndex = Tu_string.ObjectToListInt(item.Cells[选择位置.Index].Value);
                groupInfo.LengSheType = new StructY.Struct_InWinContentCutMode();
                groupInfo.LengSheType.CutContent = Tu_string.ObjectToListString(item.Cells[冷热索引.Index].Value);
                groupInfo.LengSheType.CutMode = StaticTools.ToCutMode(item.Cells[切换方式.Index]);
                groupInfo.StatisticsType = StaticTools.ToShuangMianGroup(item.Cells[统计类型.Index]);
                planInfo.ListGroup.Add(groupInfo);
                index++;
                #endregion
            }
            #region 方案配置
            GameTools.FormPlanInfoToConf(planInfo, checkBox_OpenPlan);
            #endregion
            // The delegate is optional and runs before serialization, so any change it makes to
            // planInfo appears in the returned XML.
            if (setBet != null)
            {
                setBet(planInfo);
            }
            return Class_Serialize.XmlSerializeObject(planInfo);
        }
        /// <summary>
        /// 加载整个方案配置
        /// </summary>
        /// <param name="conf"></param>
        public void StructToForm(string conf)
        {
            PlanInfo planInfo = new PlanInfo();
            planInfo = (PlanInfo)Class_Serialize.XmlDeserialization(conf, planInfo);
            // Setting NumericUpDown.Value outside the control's Minimum to Maximum range throws
            // ArgumentOutOfRangeException, so a stored amount must fit the designer limits.
            numericUpDown_startMoney.Value = (decimal)planInfo.StartMoney;
            numericUpDown_statisticsNum.Value = planInfo.statisticsNum;
            numericUpDown_MaxMoney.Value = (decimal)planInfo.MaxMoney;
            checkBox_winAddMoney.Checked = planInfo.WinAddMoney;
            if (planInfo.R_PlanGroupList != null)
            {
                // Saved groups replace all current rows rather than being merged with them.
                dataGridViewX_BetGroupConf.Rows.Clear();
                foreach (var groupConf in planInfo.ListGroup)
                {
                    // Values follow the column order. Positions and hot/cold contents are joined
                    // with commas, and the two enums are written as their names so that they match
                    // the drop-down items that initialize adds.
                    dataGridViewX_BetGroupConf.Rows.Add(groupConf.PlanInfo.S_OpenState,
                        Tu_string.JoinList(groupConf.SelectIndex, ",", -1, '0'),
                        Tu_string.JoinList(groupConf.LengSheType.CutContent, ","),
                        groupConf.LengSheType.CutMode.ToString(),
                         groupConf.StatisticsType.ToString()
                        );
                }
            }
            #region 方案配置
            // Restores the enable checkbox and the monitor and follow periods, which FormToStruct
            // writes into each group.
            GameTools.PlanConfTuForm(planInfo, checkBox_OpenPlan, null, null, numericUpDown_MonitorGameIndex, numericUpDown_FollowGameIndexNum);
            #endregion
        }
        #endregion
        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            // Blank or missing XML leaves the form as the designer and initialize set it.
            if (!string.IsNullOrWhiteSpace(ConfXml))
            {
                StructToForm(ConfXml);
            }
        }
        #region I_UC_control 成员


        /// <summary>
        /// Backed by the designer field temp and kept separate from PlanConf, which initialize
        /// reads instead.
        /// </summary>
        public string ConfXml
        {
            get { return temp; }
            set { temp = value; }
        }
        #endregion

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Form_webBrowser helpForm = new Form_webBrowser();
            PlanInfo x = new PlanInfo();
            // The title uses R_PlanName from a freshly constructed PlanInfo, not from the plan
            // being edited; the help window opens without blocking this control.
            helpForm.Text = "【" + x.R_PlanName + "】帮助说明";
            helpForm.StartPosition = FormStartPosition.CenterParent;
            helpForm.webUrl = "http://www.help-site.example:88/help/053.html";
            helpForm.Show();
        }

    }
}
