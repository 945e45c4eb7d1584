/*
 * Edits a plan made of groups in a grid and converts between those rows and XML for a PlanInfo.
 * initialize fills the two drop-down columns, then either adds one default row per game location
 * or loads PlanConf through StructToForm. FormToStruct reads every row into a PlanGroup and
 * serializes the plan, and StructToForm reverses that. The bet-money box and the doubling combo
 * are shared, so every group gets the same money and doubling settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using OpenForYouyi;
using StructY = OpenForYouyi.StructY;
using Class_tools;
namespace _184_长龙单向投注_切换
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

        //初使化窗口
        public void initialize(GameType gameType = GameType.ALL)
        {
            // Attaches a context menu to the grid, linked to the shared bet-money box.
            Tu_DataGridViewMenuStrip menuStrip = new Tu_DataGridViewMenuStrip(dataGridViewX_BetGroupConf, null, textBox_BetMoney);
            GameTools.PlanFormInitialize(null, comboBoxEx_DoubleMode, null);
			//---------------------------------------------------------------------------------------
            #region//此区域初使化属性代码

			判断类型.Items.Clear();
			foreach (string item in Enum.GetNames(typeof(ShuangMianBallType)))
			{
				// Only enum names one character long are offered as judgement types.
				if (item.Length == 1)
					判断类型.Items.Add(item);
			}

			切换方式.Items.Clear();
			foreach (StructY.GroupCutMode item in Enum.GetValues(typeof(StructY.GroupCutMode))) 
			{
				// The 不切 mode is never offered as a switch mode.
				if (item == StructY.GroupCutMode.不切)
					continue;
				切换方式.Items.Add(item.ToString());
			}
			#endregion
			//---------------------------------------------------------------------------------------
			if (PlanConf_ == null)
            {
                dataGridViewX_BetGroupConf.Rows.Clear();
                // With no saved config there is one enabled row per location of the game type,
                // with empty conditions and content.
                foreach (int  I in StaticTools.GetGameScopeLoation(gameType))
                {
                    dataGridViewX_BetGroupConf.Rows.Add(true, I, "");
                }
            }
            else
            {
                StructToForm(PlanConf_);
            }
        }

		//检测窗口是否输入正确
		public bool CheckThe()
        {
            // Always passes, so FormToStruct never returns an empty string through this check.
            return true;
        }

        //把窗口转换成实体类
        public string FormToStruct(GameType gameType, YouYi_Delegate.InIPlan setBet,YouYi_Delegate.InIPlanGroup setGroup)
        {
            if (!CheckThe())
                return "";
            PlanInfo plan = new PlanInfo(  );
            plan.S_GameType = gameType;
            plan.MaxBetNum= (int)numericUpDown_MaxBetNum.Value ;
			plan.StatisticsNum = (int)numericUpDown_StatisticsNum.Value;		
				if (plan.ListGroup == null)
				{
                plan.ListGroup = new List<PlanGroup>();
				}
                // Group numbers start at 1, so the third row becomes "第3组".
                int I = 1;
                #region//此区域为列表控件生成对应属性的代码
                foreach (DataGridViewRow item in dataGridViewX_BetGroupConf.Rows)
                {
                    PlanGroup group = new PlanGroup();
                    // Each group reads the same money text and doubling mode, so all groups share
                    // them.
                    group.PlanInfo = GameTools.PlanGroupFormToConf(textBox_BetMoney, comboBoxEx_DoubleMode, null,null);
                    group.PlanInfo.S_GroupName = "第" + I + "组";
					// The first cell is the on/off checkbox column.
					group.PlanInfo.S_OpenState = item.Cells[0].FormattedValue.TryParseBool();
					// "冠亚" is stored as position 11, so "1,冠亚" parses to [1, 11]; StructToForm
					// maps 11 back to "冠亚".
					group.SelectIndex = item.Cells[选择位置.Index].Value.TryParseString().Replace("冠亚","11").ObjectToListInt();
					group.ApperList = item.Cells[数量条件.Index].Value.ObjectToListInt();
					group.SmType = item.Cells[判断类型.Index].ToShuangMianType();
					group.BetContent = new StructY.Struct_InWinContentCutMode();
					group.BetContent.CutContent = item.Cells[投注内容.Index].Value.ObjectToListString();
					group.BetContent.CutMode = item.Cells[切换方式.Index].ToCutMode();
					plan.ListGroup.Add(group);
                    I++;
                }
                #endregion
                GameTools.FormPlanInfoToConf(plan, checkBox_OpenPlan, null, null);
 
                // The callback gets the finished plan before it is serialized.
                if (setBet != null)
                {
                    setBet(plan);
                }
            return Class_tools.Class_Serialize.XmlSerializeObject(plan);
        }
              
        /// <summary>
        /// 把玩法实体类转换为配置显示在窗口
        /// </summary>
        /// <param name="conf">玩法规则实体类PlanInfo的XML配置</param>
        public void StructToForm(string conf)
        {
            PlanInfo plan = new PlanInfo();
            // Replaces the fresh instance with the plan deserialized from the XML.
            plan = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(conf, plan);
            // NumericUpDown throws if the saved count is outside 0 to 88888888.
            numericUpDown_MaxBetNum.Value = plan.MaxBetNum;
            numericUpDown_StatisticsNum.Value = plan.StatisticsNum;
            // When this list is null, the grid keeps its current rows.
            if (plan.R_PlanGroupList != null)
            {
                dataGridViewX_BetGroupConf.Rows.Clear();
                foreach (PlanGroup item in plan.ListGroup)
                {
                    // Cell order must match the column order: switch, position, judgement type,
                    // count condition, content, switch mode.
                    dataGridViewX_BetGroupConf.Rows.Add(
                    item.PlanInfo.S_OpenState ,
					item.SelectIndex.JoinList(",").Replace("11","冠亚"),
					item.SmType.ToString(),
					item.ApperList.JoinList(","),
					item.BetContent.CutContent.JoinList(","),
					item.BetContent.CutMode.ToString()
				);
                }
            }
            GameTools.PlanConfTuForm(plan, checkBox_OpenPlan, textBox_BetMoney, comboBoxEx_DoubleMode, null, null, null, null);
        }
        public string ConfXml { get; set; }

        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            // A blank ConfXml leaves the grid as it is. Otherwise the saved XML replaces the rows
            // when the control loads.
            if (!string.IsNullOrWhiteSpace(ConfXml))
            {
                StructToForm(ConfXml);
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var browser = new Class_tools.Form_webBrowser();
            // A new PlanInfo is created only to read the plan name for the window title.
            var plan = new PlanInfo();
            browser.Text = "【" + plan.R_PlanName + "】帮助说明";
            browser.StartPosition = FormStartPosition.CenterParent;
            browser.webUrl = @"http://www.help-site.example:88/help/184.html";
            browser.Show();
        }
    }
}
