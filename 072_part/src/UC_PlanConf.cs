/*
 * Edits a bet plan as an XML string. initialize fills the mode list and then either builds default
 * group rows from the game's positions or reloads saved XML through StructToForm. FormToStruct
 * reads each grid row into a PlanGroup, hands the finished PlanInfo to the setBet callback and
 * returns its XML, and StructToForm rebuilds the grid from such XML. The mode box is a drop-down
 * list whose Text is set from a saved mode name, so its items should already be filled by
 * initialize when a plan is loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using OpenForYouyi;
using StructY = OpenForYouyi.StructY;
using Class_tools;
namespace 双面组合路子_金额转换
{
    public partial class UC_PlanConf : UserControl, I_UC_control
    {
        /// <summary>
        /// 生成的方案对象序列化
        /// </summary>
        private string PlanConf_;
        /// <summary>
        /// When this holds XML, initialize rebuilds the grid from it instead of laying out default
        /// rows.
        /// </summary>
        public string PlanConf { get { return PlanConf_; } set { PlanConf_ = value; } }

        public UC_PlanConf()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 公开初始化函数供外部调用
        /// </summary>
        public void initialize(GameType gameType = GameType.PK10)
        {
            Tu_DataGridViewMenuStrip menu = new Tu_DataGridViewMenuStrip(this.dataGridViewX_BetGroupConf);
            GameTools.PlanFormInitialize();
            comboBoxEx_warkenMode.Items.Clear();
            // The enum names become the only choices, and these names are what StructToForm later
            // writes back through Text.
            foreach (string item in Enum.GetNames(typeof(StructY.GroupCutMode)))
            {
                comboBoxEx_warkenMode.Items.Add(item);
            }
            if (PlanConf_ == null)
            {
                int i = 1;
                dataGridViewX_BetGroupConf.Rows.Clear();
                // Makes one row per position number. For example, three positions give 第1组 to 第3组
                // plus a fourth row for 冠亚 or 总和, with the 路子 cell left empty.
                foreach (int item in StaticTools.GetGameScopeLoation(gameType))
                {
                    dataGridViewX_BetGroupConf.Rows.Add("第" + (i++) + "组", item, "");
                }
                if (StaticTools.ExceptGame(gameType, GameType.PK10))
                {
                    dataGridViewX_BetGroupConf.Rows.Add("第" + (i++) + "组", "冠亚", "");
                }
                else
                {
                    dataGridViewX_BetGroupConf.Rows.Add("第" + (i++) + "组", "总和", "");
                }

            }
            else
            {
                StructToForm(PlanConf_);
            }

        }
        /// <summary>
        /// 检查值是否符合规范
        /// </summary>
        public bool CheckThe()
        {
            // Only the mode is required here, and grid cells are not checked.
            if (Tu_string.IsNullOrWhiteSpace(comboBoxEx_warkenMode.Text))
            {
                MessageBox.Show("进行方式是必须的!");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 輸入參數轉換為XML字符串
        /// </summary>
        public string FormToStruct(GameType gameType, YouYi_Delegate.InIPlan setBet, YouYi_Delegate.InIPlanGroup setGroup)
        {
            if (!CheckThe())
            { return ""; }
            PlanInfo plan = new PlanInfo();
            plan.S_GameType = gameType;
            plan.S_OpenState = this.checkBox_OpenPlan.Checked;   
            //先創建空對象
            if (plan.ListGroup == null)
            { plan.ListGroup = new List<PlanGroup>(); }
            // Groups are numbered from 1 in grid order, so GroupIndex and the group name follow
            // row position rather than the 小组 cell text.
            int arrayCount = 1;
            plan.InputServer = this.checkBox_InputServer.Checked;
            foreach (DataGridViewRow row in dataGridViewX_BetGroupConf.Rows)
            {
                PlanGroup planGroup = new PlanGroup();
                planGroup.GroupIndex = arrayCount;
                List<int> gameSectionLocation = StaticTools.GetGameScopeLoation(gameType);
           
                planGroup.PlanInfo = new StructY.Struct_PlanGroup();
                planGroup.PlanInfo.S_GroupName = "第" + arrayCount + "组";
                planGroup.PlanInfo.BetMoney = new StructY.Struct_InWinContentCutMode() { CutContent = Tu_string.ObjectToListString(row.Cells[投注金额.Index].Value), CutMode = StructY.GroupCutMode.Normal };                    
                planGroup.MaxMoneyIndex = Tu_string.TryParseInt(row.Cells[最大轮次.Index].Value);
                planGroup.ConverGroup = Tu_string.TryParseInt(row.Cells[转换小组.Index].Value);
         
                string bet="";
                // Cells[1] is the 选择位置 column, headed 投注位置, and Cells[2] is 投注位置, headed 路子. A
                // word label is turned into the number one past the last position: with 10
                // positions, 冠亚 becomes "11", which StructToForm turns back into a word.
                if (row.Cells[1].Value != null && Tu_string.Contains_K(row.Cells[1].Value.ToString(),"总和","总合","冠亚"))
                {
                    bet = row.Cells[1].Value.ToString().Replace_K((gameSectionLocation.Count + 1).ToString(), "总和", "总合", "冠亚");
                }
                else  if(row.Cells[1].Value != null)
                {
                    bet = row.Cells[1].Value.ToString();
                }
              

                // A null Cells[1] leaves bet empty before it is parsed.
                planGroup.BetLocation = Tu_string.ObjectToListInt(bet);
                // Every group takes its cut mode from the single mode box.
                planGroup.BetContent = new StructY.Struct_InWinContentCutMode() { CutContent = Tu_string.ObjectToListString(row.Cells[2].Value), CutMode = StaticTools.ToCutMode(this.comboBoxEx_warkenMode) };
                plan.ListGroup.Add(planGroup);
                arrayCount++;
            }
            // Writes the mode just read from the first group back to the box.
            if (plan.ListGroup.Count > 0 && plan.ListGroup.First().BetContent != null)
            {
                comboBoxEx_warkenMode.Text = plan.ListGroup.First().BetContent.CutMode.ToString();
            }
            // The callback sees the plan before it is serialized and is skipped when null.
            setBet?.Invoke(plan);
            return Class_tools.Class_Serialize.XmlSerializeObject(plan);
        }

        /// <summary>
        /// 輸入XML配置解析為輸出界面
        /// </summary>
        /// <param name="conf">XML文本</param>
        public void StructToForm(string conf)
        {
            PlanInfo plan = new PlanInfo();
            plan = Class_tools.Class_Serialize.XmlDeserialization(conf, plan);
     
            // The position count comes from the saved game type, so the number matches the one
            // FormToStruct produced for that game.
            List<int> gameSectionLocation=StaticTools.GetGameScopeLoation(plan.S_GameType);
         
            this.checkBox_InputServer.Checked = plan.InputServer;
            // The grid is cleared only when this check passes, and otherwise the existing rows
            // stay.
            if (plan.R_PlanGroupList != null)
            {
                dataGridViewX_BetGroupConf.Rows.Clear();
                int count = 0;
                foreach (PlanGroup group in plan.ListGroup)
                {

                    count++;
                    PlanGroup one = group;
                    // A group without BetContent gets no row but still advances count, so later
                    // rows keep their numbers, for example 第1组 then 第3组.
                    if (one.BetContent != null)
                    {

                        // Reverses FormToStruct's numbering, choosing the word by the same
                        // ExceptGame test that initialize uses for the extra row.
                        string bet = Tu_string.JoinList(one.BetLocation, ",", -1, '0').Replace(gameSectionLocation.Count + 1 + "", StaticTools.ExceptGame(plan.S_GameType, GameType.PK10) ? "冠亚" : "总和");
                        dataGridViewX_BetGroupConf.Rows.Add("第" + count + "组",
                        bet,
                        Tu_string.JoinList(one.BetContent.CutContent, ","),
                        Tu_string.JoinList(group.PlanInfo.BetMoney.CutContent, ","),
                        group.MaxMoneyIndex,
                        group.ConverGroup
                        );
                    }
                }
            }
            if (plan.ListGroup != null && plan.ListGroup.Count > 0 && plan.ListGroup.First().BetContent != null)
            {
                comboBoxEx_warkenMode.Text = plan.ListGroup.First().BetContent.CutMode.ToString();
            }
            // The saved plan's open state is handed to GameTools together with the enable check
            // box.
            GameTools.PlanConfTuForm(plan, checkBox_OpenPlan);
        }
      /// <summary>
      /// 传全局配置
      /// </summary>
       public  string ConfXml { get;set; }
        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            // On Load a non-blank ConfXml replaces whatever rows initialize may already have
            // built.
            if (!string.IsNullOrWhiteSpace(ConfXml))
            {
               StructToForm(ConfXml);
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Form_webBrowser form = new Form_webBrowser();
            PlanInfo plan = new PlanInfo();
            // The title and page come from a new PlanInfo, not from the plan being edited.
            form.Text = "【" + plan.R_PlanName + "】帮助说明";
            form.StartPosition = FormStartPosition.CenterParent;
            form.webUrl = "http://www.help-site.example:88/help/" + plan.S_Index.GetBetween_K("[0-9]+") + ".html";
            form.Show();
        }
        
    }}
