/*
 * Moves a betting-plan configuration between this control's widgets and an XML string. initialize
 * either builds one default grid row per location of the game type or, when PlanConf is set, fills
 * the form from that XML; the Load handler does the same from ConfXml. FormToStruct reads the form
 * into a PlanInfo with one PlanGroup per grid row and serializes it, and StructToForm reverses it.
 * The "=" joins and CRLF joins used when filling the form match how FormToStruct reads the grid
 * cells and the amount box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi;
using OpenForYouyi.StructY;
using Class_tools;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.Tools;
namespace 号码位置切换投注
{
    public partial class UC_PlanConf : UserControl, I_UC_control
    {
        public UC_PlanConf()
        {
            InitializeComponent();
        }
        //初始化控件
        public void initialize(GameType gameType = GameType.无)
        {
           // The helper is built over the grid, the auto-double link and the amount box; no
           // reference to it is kept here.
           Tu_DataGridViewMenuStrip Tu = new Tu_DataGridViewMenuStrip(dataGridViewX_BetGroupConf, linkLabel2, textBoxX_BetMoeny);
           DataGridViewRow a = new DataGridViewRow();
            GameTools.PlanFormInitialize(comboBoxEx_PlanMode, comboBoxEx_DoubleMode,comboBoxEx_QQGconf);
            // PlanConf must be assigned before initialize runs, or its value is ignored and
            // default rows are built instead.
            if ((PlanConf_) == null)
            {
                dataGridViewX_BetGroupConf.Rows.Clear();
                foreach (var item in StaticTools.GetGameScopeLoation(gameType))
                {
                    // Each default row has its switch column on, the location in the numbers
                    // column and an empty switch mode; the last two columns stay empty.
                    dataGridViewX_BetGroupConf.Rows.Add(new object[] { true, item ,""});
                }
            }
            else
            {
                StructToForm(PlanConf_);
            }
        }
        /// <summary>
        /// 检查必填项
        /// </summary>
        /// <returns></returns>
        public bool CheckThe()
        {
             // Both checks show a message and stop at the first failure, so FormToStruct then
             // returns an empty string.
             if (Tu_string.IsNullOrWhiteSpace(comboBoxEx_DoubleMode.Text))
            {
                MessageBox.Show(@"金额切换方式是必选的..");
                return false;
            }
             else if (string.IsNullOrWhiteSpace(textBoxX_BetMoeny.Text))
             {
                 MessageBox.Show(@"金额是必填的!");
                 return false;
             }
            return true;
        }

        /// <summary>
        /// 格式化为结构
        /// </summary>
        /// <returns></returns>
        public String FormToStruct(GameType gameType, YouYi_Delegate.InIPlan setBet, YouYi_Delegate.InIPlanGroup setGroup)
        {
            if (!CheckThe()) return "";
            PlanInfo p = new PlanInfo();
            p.S_GameType = gameType;
            p.CutConNum = Tu_string.ToInt(numericUpDown_CutConNum.Value);
            p.CutLoaOpen = checkBox_CutLoaOpen.Checked;
            p.CutNumOpen = checkBox_CutNumOpen.Checked;
            //步骤1.先装载组数据
            if (p.ListGroup == null)
            {
                p.ListGroup = new List<PlanGroup>();
            }
            // Groups are numbered from 1 in grid order: the third row becomes group 3 named "第3组".
            int rowIndex = 1;
            foreach (DataGridViewRow item in dataGridViewX_BetGroupConf.Rows)
            {
                PlanGroup g1 = new PlanGroup();
                g1.GroupIndex = rowIndex;//获取投注组序号
                g1.PlanInfo = new Struct_PlanGroup();//赋值默认初始化
                g1.PlanInfo.S_GroupName = "第" + rowIndex + "组";
                // Column order is fixed: 0 switch, 1 numbers, 2 numbers switch mode, 3 locations,
                // 4 locations switch mode. Reordering columns in the designer breaks this mapping.
                g1.PlanInfo.S_OpenState = Tu_string.TryParseBool(item.Cells[0].FormattedValue, false);
                g1.PlanInfo.BetMoney = new Struct_InWinContentCutMode();
                // Every group gets the same amount list and doubling mode, taken from the shared
                // controls rather than from the row.
                g1.PlanInfo.BetMoney.CutContent = Tu_string.ToListString(textBoxX_BetMoeny.Text, null);
                g1.PlanInfo.BetMoney.CutMode = StaticTools.ToCutMode(comboBoxEx_DoubleMode);
                //组投注位置配置
                g1.GroupBetNums = new Struct_InWinContentCutMode();
                // Cell text such as "1=2" is read with "=" as the separator, the same character
                // StructToForm uses to join the list back into the cell.
                g1.GroupBetNums.CutContent = Tu_string.ObjectToListString(item.Cells[1].Value, new string[] { "=" });
                g1.GroupBetNums.CutMode = StaticTools.ToCutMode(item.Cells[2]);
                g1.BetLocation = new Struct_InWinContentCutMode();
                g1.BetLocation.CutContent = Tu_string.ObjectToListString(item.Cells[3].Value, new string[] { "=" });
                g1.BetLocation.CutMode = StaticTools.ToCutMode(item.Cells[4]);

                // Monitor and follow counts are also copied into every group, so StructToForm can
                // restore them from any one group.
                g1.PlanInfo.S_MonitorGameIndex = (int)numericUpDown_MonitorGameIndex.Value;
                g1.PlanInfo.S_FollowGameIndexNum = (int)numericUpDown_FollowGameIndexNum.Value;

                p.ListGroup.Add(g1);
                rowIndex++;
            }
            //步骤2.再装载方案总数据
            p.S_OpenState = checkBox_OpenPlan.Checked;

            //步骤3 装载完整结构信息
            GameTools.FormPlanInfoToConf(p, checkBox_OpenPlan, comboBoxEx_PlanMode, comboBoxEx_QQGconf);
            if (setBet != null)
            {
                // The callback sees the finished PlanInfo before it is serialized, so changes it
                // makes end up in the returned XML.
                setBet(p);
            }

            return Class_Serialize.XmlSerializeObject(p);
        }



        /// <summary>
        /// 结构转换到窗体
        /// </summary>
        /// <param name="conf"></param>
        public void StructToForm(string conf)
        {
            PlanInfo p = new PlanInfo();
            // The grid is rebuilt from R_PlanGroupList, while the amount and doubling mode come
            // from the first entry of ListGroup.
            p = Class_Serialize.XmlDeserialization(conf, p) as PlanInfo;
            numericUpDown_CutConNum.Value = p.CutConNum;
            checkBox_CutLoaOpen.Checked = p.CutLoaOpen;
            checkBox_CutNumOpen.Checked = p.CutNumOpen;
            //步骤1先填充投注组
            if (p.R_PlanGroupList != null)
            {
                dataGridViewX_BetGroupConf.Rows.Clear();
                foreach (var item in p.R_PlanGroupList)
                {
                    PlanGroup p1 = (PlanGroup)item;
                    string bet = string.Join("=",p1.GroupBetNums.CutContent);
                    string pos = string.Join("=",p1.BetLocation.CutContent);//投注位置号码
                    
                    // The switch modes are written as enum names, which must match the texts in
                    // the column's drop-down items.
                    dataGridViewX_BetGroupConf.Rows.Add(new object[] { p1.PlanInfo.S_OpenState, bet ,p1.GroupBetNums.CutMode.ToString(),pos,p1.BetLocation.CutMode.ToString()});
                }
            }
            //步骤2再填充方案参数
            checkBox_OpenPlan.Checked = p.S_OpenState;

            //线填充方案中的参数
            if (p.ListGroup.Any() && p.ListGroup.First().PlanInfo.BetMoney != null)
                textBoxX_BetMoeny.Text = Tu_string.JoinList(p.ListGroup.First().PlanInfo.BetMoney.CutContent, "\r\n");
            // The amount and doubling mode are restored only when a first group with BetMoney
            // exists; otherwise the controls keep their current values.
            if (p.ListGroup.Any() && p.ListGroup.First().PlanInfo.BetMoney != null)
                comboBoxEx_DoubleMode.Text = p.ListGroup.First().PlanInfo.BetMoney.CutMode.ToString();
            GameTools.PlanConfTuForm(p, checkBox_OpenPlan, textBoxX_BetMoeny, comboBoxEx_DoubleMode,  numericUpDown_MonitorGameIndex, numericUpDown_FollowGameIndexNum, comboBoxEx_PlanMode,comboBoxEx_QQGconf);//填充投注设置
        }

        public string ConfXml { get; set; }
        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            // A blank ConfXml leaves the form as initialize or the designer set it.
            if (!string.IsNullOrWhiteSpace(ConfXml))
            {
                StructToForm(ConfXml);
            }
        }

        /// <summary>
        /// Read only by initialize, which uses it to choose between building default rows and
        /// restoring a saved plan.
        /// </summary>
        private string PlanConf_;
        public string PlanConf
        {
            get { return PlanConf_; }
            set { PlanConf_ = value; }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show(@"支持各种切换,支持资金搜哈!");
        }
    }



}
