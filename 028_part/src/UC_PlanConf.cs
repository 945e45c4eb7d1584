/*
 * A WinForms user control that edits one betting plan as a grid of groups plus a shared amount
 * list and amount switch mode, and converts between that form and an XML-serialized PlanInfo.
 * initialize fills the two switch-mode columns from GroupCutMode names, then either seeds one row
 * per location from GetGameScopeLoation or, when PlanConf holds XML, rebuilds the rows through
 * StructToForm. FormToStruct validates with CheckThe, builds one PlanGroup per grid row, hands the
 * plan to setBet when that delegate is not null, and returns the plan as XML. On Load, a non-blank
 * ConfXml is read back into the form the same way.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OpenForYouyi;
using Class_tools;
using OpenForYouyi.StructY;
using StructY = OpenForYouyi.StructY;

namespace 高级号码切换投注
{
    public partial class UC_PlanConf : UserControl, I_UC_control
    {
        /// <summary>
        /// Backing field for PlanConf; null makes initialize seed default rows instead of
        /// deserializing.
        /// </summary>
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

        /// <summary>
        /// 计划界面初始化
        /// </summary>
        public void initialize(GameType gameType = GameType.CQSSC)
        {
            Tu_DataGridViewMenuStrip tu_DataGridViewMenuStrip = 
                new Tu_DataGridViewMenuStrip(dataGridViewX_BetGroupConf, linkLabel2, textBoxX_BetMoeny);
            DataGridViewRow row = new DataGridViewRow();
            GameTools.PlanFormInitialize(null, comboBoxEx_DoubleMode);
            // Clearing drops the designer's preset items, so the dropdowns offer only enum names;
            // StructToForm writes CutMode.ToString() into these cells, so the two must match.
            切换方式.Items.Clear();
            投注位置切换方式.Items.Clear();
            //添加方式
            foreach (string item in Enum.GetNames(typeof(StructY.GroupCutMode)))
            {
                // This is a case-sensitive substring test, so any enum name containing "no"
                // anywhere is left out of both dropdowns.
                if (item.Contains("no")) continue;
                切换方式.Items.Add(item);
                投注位置切换方式.Items.Add(item);
            }

            if(PlanConf_ == null)
            {
                dataGridViewX_BetGroupConf.Rows.Clear();
                //添加默认值
                foreach (int _item in StaticTools.GetGameScopeLoation(gameType))
                {
                    // Default row: switch checked, empty numbers, no switch mode, and the location
                    // value in the bet-location column; the wait-index cell stays empty.
                    dataGridViewX_BetGroupConf.Rows.Add(new object[] {true, "", null, _item});
                }
            }
            else
            {
                StructToForm(PlanConf_);
            }
        }

        /// <summary>
        /// 检测合法性
        /// </summary>
        public bool CheckThe()
        {
            // Checks run in order and stop at the first failure, showing a message box and
            // returning false.
            if (comboBoxEx_DoubleMode.Text.IsNullOrWhiteSpace())
            {
                MessageBox.Show("金额切换方式是必选的..");
                return false;
            }
            if (string.IsNullOrWhiteSpace(textBoxX_BetMoeny.Text))
            {
                MessageBox.Show("金额是必填的!");
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// 表单内容转为结构
        /// </summary>
        public string FormToStruct(GameType gameType,YouYi_Delegate.InIPlan setBet, YouYi_Delegate.InIPlanGroup setGroup)
        {
            if (!CheckThe())
            {
                // An empty string tells the caller validation failed; no plan is built and setBet
                // is not called.
                return "";
            }
            PlanInfo planInfo = new PlanInfo();
            planInfo.S_GameType = gameType;
            if (planInfo.ListGroup == null)
            {
                planInfo.ListGroup = new List<PlanGroup>();
            }
            //添加组遍历
            int _item = 1;
            // Each grid row becomes one group, numbered from 1, so the third row is named "第3组".
            foreach (DataGridViewRow item in this.dataGridViewX_BetGroupConf.Rows)
            {
                PlanGroup planGroup = new PlanGroup();
                planGroup.GroupIndex =_item;
                planGroup.PlanInfo = new Struct_PlanGroup();
                planGroup.PlanInfo.S_GroupName = "第"+ _item + "组";
                // The checkbox's formatted value is parsed, and false is used when it cannot be
                // read as a bool.
                planGroup.PlanInfo.S_OpenState = item.Cells[ 0].FormattedValue.TryParseBool(false);
                //投注金额
                planGroup.PlanInfo.BetMoney = new Struct_InWinContentCutMode();
                // Every group gets the same amount list and amount mode from the shared text box
                // and combo box.
                planGroup.PlanInfo.BetMoney.CutContent = textBoxX_BetMoeny.Text.ObjectToListString();
                planGroup.PlanInfo.BetMoney.CutMode = this.comboBoxEx_DoubleMode.ToCutMode();
                //投注号码
                planGroup.GroupBetNums = new Struct_InWinContentCutMode();
                // Cells are split on "=", so "1=2=3" yields three entries that the cut mode
                // switches between.
                planGroup.GroupBetNums.CutContent = item.Cells[1].Value.ObjectToListString(new string[] { "=" });
                planGroup.GroupBetNums.CutMode = item.Cells[2].ToCutMode();
                //等待索引
                planGroup.PlanInfo.WaitInfo = new Struct_WaitInfo();
                // Cell indexes 0 to 5 follow the designer's column order; reordering the columns
                // breaks this mapping.
                planGroup.PlanInfo.WaitInfo.WaitList = item.Cells[5].Value.ObjectToListInt();
                //投注位置
                planGroup.BetLocation = new Struct_InWinContentCutMode();
                planGroup.BetLocation.CutContent = item.Cells[3].Value.ObjectToListString(new string[] { "=" });
                planGroup.BetLocation.CutMode = item.Cells[4].ToCutMode();

                planInfo.ListGroup.Add(planGroup);
                _item++;
            }
            planInfo.S_PlanMode = BetPlanMode.NormalPlanary;//计划类型
            planInfo.S_QQGconf = QiQiGunConf.No_QiQiGun;//保时捷开关
            //计划配置
            GameTools.FormPlanInfoToConf(planInfo, this.checkBox_OpenPlan, null, null);
            //返回委托
            if(setBet !=null) setBet(planInfo);
            return Class_Serialize.XmlSerializeObject(planInfo);
        }
        /// <summary>
        /// 结构体装换为表单内容
        /// </summary>
        /// <param name="conf"></param>
        public void StructToForm(string conf)
        {
            PlanInfo planInfo = new PlanInfo();
            planInfo = (PlanInfo)Class_Serialize.XmlDeserialization(conf, planInfo);
            // Rows are replaced only when the group list is present; otherwise the existing rows
            // stay, but the plan-level settings below are still applied.
            if(planInfo.R_PlanGroupList !=null)
            {
                this.dataGridViewX_BetGroupConf.Rows.Clear();
                //切换分组数
                foreach (var pg in planInfo.R_PlanGroupList)
                {
                    var planGroup = (PlanGroup)pg;
                    string Num = string.Join("=", planGroup.GroupBetNums.CutContent);
                    string Num2 = string.Join("=", planGroup.BetLocation.CutContent);
                    // Values follow the column order; wait indexes are joined with ",", while
                    // numbers and locations use "=", matching how FormToStruct splits them.
                    this.dataGridViewX_BetGroupConf.Rows.Add(new object[] {
                        planGroup.PlanInfo.S_OpenState,
                        Num,
                        planGroup.GroupBetNums.CutMode.ToString(),
                        Num2,
                        planGroup.BetLocation.CutMode.ToString(),
                    planGroup.PlanInfo.WaitInfo !=null ?planGroup.PlanInfo.WaitInfo.WaitList.JoinList(",") :""
                });
                }

            }
            //切换计划配置
            GameTools.PlanConfTuForm(planInfo, this.checkBox_OpenPlan, this.textBoxX_BetMoeny ,this.comboBoxEx_DoubleMode);
        }

        /// <summary>
        /// This is separate from PlanConf: ConfXml is read on Load, while PlanConf is read by
        /// initialize.
        /// </summary>
        public string ConfXml
        {
            get { return _Xml; }
            set { _Xml = value; }
        }

        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            //重新载入
            if(!ConfXml.IsNullOrWhiteSpace())
            {
                StructToForm(ConfXml);
            }

        }
        #region 显示帮助
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Form_webBrowser frm = new Form_webBrowser();
            PlanInfo planInfo = new PlanInfo();
            // The title takes its name from a fresh PlanInfo, not from the loaded plan.
            frm.Text = "【"+planInfo.R_PlanName+"】帮助说明";
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.webUrl = ("http://www.plan-help.example:88/help/004.html");
            frm.Show();
        }
        #endregion

        #region 字段功能
        private string _Xml;
        #endregion
    }
}
