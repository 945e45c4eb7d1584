/*
 * Edits a plan configuration: a grid of bet groups (on/off, bet location, pattern content), a
 * multi-line money rule box and shared money settings, converted to and from an XML-serialized
 * PlanInfo. initialize fills the cut-mode list, then either seeds one enabled row per game
 * location or, when PlanConf holds XML, loads it through StructToForm; the Load handler does the
 * same from ConfXml. FormToStruct validates with CheckThe, parses "+n=x" and "-n=x" lines into win
 * and loss tables, and builds one PlanGroup per grid row with the shared settings copied into
 * each. It passes the PlanInfo to the setBet callback and returns its XML; StructToForm reads the
 * shared settings back from the first group.
 */
using Class_tools;
using DevComponents.DotNetBar;
using OpenForYouyi;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace 双面组合路子
{
    public partial class UC_PlanConf : UserControl, OpenForYouyi.I_UC_control
    {
        /// <summary>
        /// XML read by initialize; when null, initialize builds default rows instead of calling
        /// StructToForm.
        /// </summary>
        string PlanConf_ = null;

        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX_BetGroupConf;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_MoenyCut;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OpenPlan;
        private DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn 开关;
        private System.Windows.Forms.DataGridViewTextBoxColumn 选择位置;
        private System.Windows.Forms.DataGridViewTextBoxColumn 投注位置;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_warkenMode;
        private DevComponents.DotNetBar.LabelX labelX2;
        private System.Windows.Forms.NumericUpDown numericUpDown_startMoney;
        private DevComponents.DotNetBar.LabelX labelX4;
        private System.Windows.Forms.NumericUpDown numericUpDown_MinMoney;
        private DevComponents.DotNetBar.LabelX labelX3;
        private System.Windows.Forms.NumericUpDown numericUpDown_ResetMoney;
        private DevComponents.DotNetBar.LabelX labelX5;
        private System.Windows.Forms.CheckBox checkBox_DoCheckWin;
        private System.Windows.Forms.NumericUpDown numericUpDown_ConReset;
        private DevComponents.DotNetBar.LabelX labelX6;


        public string PlanConf { get { return PlanConf_; } set { PlanConf_ = value; } }
        
        public UC_PlanConf()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 初始化窗体，设置投注组数DataGridView右键菜单，有加载现有配置设置到窗体相应位置
        /// </summary>
        /// <param name="gameType">游戏类型</param>
        public void initialize(GameType gameType = GameType.PK10)
        {
            {
                // The null check means a menu is attached only on the first call, so calling
                // initialize again does not build another one.
                if (dataGridViewX_BetGroupConf.ContextMenuStrip == null)
                {
                    Tu_DataGridViewMenuStrip MS1 = new Tu_DataGridViewMenuStrip(this.dataGridViewX_BetGroupConf, null, this.textBoxX_MoenyCut);
                }
                //投注类型
                this.comboBoxEx_warkenMode.Items.Clear();
                // Offers every GroupCutMode name except those containing "none"; the chosen text
                // is later converted back by ToCutMode.
                foreach (var mItem in Enum.GetNames(typeof(OpenForYouyi.StructY.GroupCutMode)))
                {
                    if (!mItem.ToString().Contains("none"))
                    {
                        this.comboBoxEx_warkenMode.Items.Add(mItem);
                    }
                }

                if (PlanConf_ == null)
                {
                    #region  投注组配置
                    this.dataGridViewX_BetGroupConf.Rows.Clear();
                    // One enabled row per location the game defines, with empty content; the
                    // location goes in cell 1, which FormToStruct reads as the bet location.
                    foreach (int mLocation in OpenForYouyi.StaticTools.GetGameScopeLoation(gameType))
                    {
                        this.dataGridViewX_BetGroupConf.Rows.Add(new object[] {
                            true,//任务开关
                            mLocation,//目标投注位置
                            ""//投注内容
                            });
                    }
                    #endregion
                }
                else
                {
                    StructToForm(PlanConf_);
                }
            }
        }
        /// <summary>
        /// 检查窗体内容准确性
        /// </summary>
        /// <returns></returns>
        public bool CheckThe()
        {
            // Both checks show a message and return false at the first failure, so the user sees
            // one problem at a time.
            if (string.IsNullOrWhiteSpace(this.textBoxX_MoenyCut.Text))
            {
                MessageBox.Show("金额是必填的!");
                return false;
            }

            if ((this.comboBoxEx_warkenMode.Text).IsNullOrWhiteSpace())
            {
                MessageBox.Show("进行方式是必须的!");
                return false;

            }
            return true;
        }
        /// <summary>
        /// 将窗体值序列化成结构体
        /// </summary>
        /// <returns></returns>
        public string FormToStruct(OpenForYouyi.GameType gameType, OpenForYouyi.YouYi_Delegate.InIPlan setBet, OpenForYouyi.YouYi_Delegate.InIPlanGroup setGroup)
        {
            // An empty string, not null, signals failure to the caller, both here and after the
            // rule checks below.
            if (!CheckThe()) return "";
            #region 窗体计划配置内容写入到结构体
            PlanInfo planInfo = new PlanInfo();
            planInfo.S_GameType = gameType;
            if (planInfo.ListGroup == null)
            {
                planInfo.ListGroup = new List<PlanGroup>();
            }
            // Counter for the group names, giving "第1组", "第2组" and so on in row order.
            int i1 = 1;
            {
                //输赢金额
                if (Class_tools.Tu_string.IsNullOrWhiteSpace_K(this.textBoxX_MoenyCut.Text, "资金算法不能为空!")) return "";
                var s1 = this.textBoxX_MoenyCut.Text;
                if (!Tu_string.Contains_K(s1, "="))
                {
                    MessageBox.Show("请确定资金算法中必须有等号间隔");
                    return "";
                }
                planInfo.MoneyCut_NoWin = new Tu_Dictionary<int, double>();
                planInfo.MoneyCut_Win = new Tu_Dictionary<int, double>();
                planInfo.ConReset = Tu_string.ToInt(this.numericUpDown_ConReset.Value);
                // Each line of the rule box is handled on its own; lines without "=", or with
                // neither "+" nor "-", are skipped silently.
                var ListItem = Tu_string.ToListString(textBoxX_MoenyCut.Text);
                foreach (var Item in ListItem)
                {
                    if (Item.Contains("="))
                    {
                        if (Item.Contains_K("+", "-"))
                        {

                            if (Item.Split('=').Length > 1)
                            {
                                // A leading "-" is a loss rule, so "-2=1.18" is stored in
                                // MoneyCut_NoWin under the key parsed from the left side, with
                                // value 1.18; a leading "+" goes to MoneyCut_Win the same way.
                                if (Item.StartsWith("-"))
                                {
                                    int key = Tu_string.TryParseInt(Item.Split('=')[0].Trim().GetRight_K("-"));
                                    double Value = Tu_string.TryParseDouble(Item.Split('=')[1].Trim());
                                    if (!planInfo.MoneyCut_NoWin.ContainsKey(key))
                                    {
                                        planInfo.MoneyCut_NoWin.Add(key, Value);
                                    }
                                    // Together with the Add above, a repeated key keeps the value
                                    // from the last line that names it.
                                    planInfo.MoneyCut_NoWin[key] = Value;
                                }
                                else if (Item.StartsWith("+"))
                                {
                                    int key = Tu_string.TryParseInt(Item.Split('=')[0].Trim().GetRight_K("+"));
                                    double Value = Tu_string.TryParseDouble(Item.Split('=')[1].Trim());
                                    if (!planInfo.MoneyCut_Win.ContainsKey(key))
                                    {
                                        planInfo.MoneyCut_Win.Add(key, Value);
                                    }
                                    planInfo.MoneyCut_Win[key] = Value;
                                }
                            }
                        }

                    }
                }
                //投注组配置
                foreach (DataGridViewRow mRow in this.dataGridViewX_BetGroupConf.Rows)
                {
                    PlanGroup planGroup = new PlanGroup();
                    planGroup.PlanInfo = new OpenForYouyi.StructY.Struct_PlanGroup();
                    planGroup.PlanInfo.S_GroupName = "第" + i1 + "组";
                    // Column 0 is the on/off switch; its formatted value is parsed as a bool.
                    planGroup.PlanInfo.S_OpenState = Tu_string.TryParseBool(mRow.Cells[0].FormattedValue);
                    // Start, minimum and reset money and DoCheckWin come from single controls, so
                    // every group gets the same values; StructToForm restores them only from the
                    // first group.
                    planGroup.StartMoney = (double)this.numericUpDown_startMoney.Value;
                    string betLocation = Tu_string.TryParseString(mRow.Cells[1].Value);
                    // The words "总和", "总合" and "冠亚" are replaced by one more than the number of
                    // game locations, so with 10 locations "冠亚" becomes "11" before the text is
                    // parsed into integers.
                    if (Tu_string.Contains_K(betLocation, "总和", "总合", "冠亚"))
                    {
                        betLocation = Tu_string.Replace_K(betLocation, (OpenForYouyi.StaticTools.GetGameScopeLoation(planInfo.S_GameType).Count + 1).ToString(), "总和", "总合", "冠亚");
                    }
                    planGroup.BetLocation = Tu_string.ObjectToListInt(betLocation);
                    planGroup.BetContent = new OpenForYouyi.StructY.Struct_InWinContentCutMode();
                    // Column 2 holds the pattern content and becomes the group's CutContent list.
                    planGroup.BetContent.CutContent = Tu_string.ObjectToListString(mRow.Cells[2].Value);
                    // Every group shares the cut mode picked in the combo box.
                    planGroup.BetContent.CutMode = comboBoxEx_warkenMode.ToCutMode();
                    // The (int) cast drops any fractional part of the control value.
                    planGroup.MinMoney = (int)this.numericUpDown_MinMoney.Value;
                    planGroup.ResetMoney = (int)this.numericUpDown_ResetMoney.Value;
                    planGroup.DoCheckWin = checkBox_DoCheckWin.Checked;
                    planInfo.ListGroup.Add(planGroup);
                    i1++;
                }

                planInfo.S_OpenState = this.checkBox_OpenPlan.Checked;
                // The callback, when given, receives the finished PlanInfo before serialization;
                // setGroup is not used here.
                setBet?.Invoke(planInfo);

            }
            #endregion
            // The returned XML is the form that StructToForm and the PlanConf and ConfXml
            // properties accept.
            return Class_tools.Class_Serialize.XmlSerializeObject(planInfo);
        }

        /// <summary>
        /// 将结构体设置到窗体上
        /// </summary>
        /// <param name="conf"></param>
        public void StructToForm(string conf)
        {
            #region 将计划配置结构体数据设置到【窗体】对应控件上
            var xstruct = new PlanInfo();
            // Deserializes into a fresh PlanInfo; the grid is rebuilt only when R_PlanGroupList is
            // not null.
            xstruct = (PlanInfo)Class_Serialize.XmlDeserialization(conf, xstruct);
            this.numericUpDown_ConReset.Value = xstruct.ConReset;
            if (xstruct.R_PlanGroupList != null)
            {
                this.dataGridViewX_BetGroupConf.Rows.Clear();
                foreach (var _item in xstruct.R_PlanGroupList)
                {
                    PlanGroup planGroup = (PlanGroup)_item;
                    // Locations are joined with commas, then the extra "one past the last
                    // location" number is shown as "冠亚" for PK10 and "总和" for other games,
                    // reversing the mapping in FormToStruct.
                    string betLocation = Tu_string.JoinList(planGroup.BetLocation, ",",-1,'0');
                    betLocation = betLocation.Replace((OpenForYouyi.StaticTools.GetGameScopeLoation(xstruct.S_GameType).Count + 1).ToString(), xstruct.S_GameType == GameType.PK10 ? "冠亚" : "总和");
                    this.dataGridViewX_BetGroupConf.Rows.Add
                        (
                        planGroup.PlanInfo.S_OpenState,
                        betLocation,
                        Tu_string.JoinList(planGroup.BetContent.CutContent, ",")

                        );
                }
            }
            //主界面启用开关
            this.checkBox_OpenPlan.Checked = xstruct.S_OpenState;
            // With fewer than 10 rows, ten blank rows are appended, not just enough to reach 10.
            if (this.dataGridViewX_BetGroupConf.Rows.Count < 10)
            {
                for (int i = 0; i < 10; i++)
                {
                    this.dataGridViewX_BetGroupConf.Rows.Add();
                }
            }

            // The loss lines are written first, then the win lines are appended, each as sign,
            // key, "=", value and a line break, matching the format FormToStruct parses.
            if (xstruct.MoneyCut_NoWin != null && xstruct.MoneyCut_NoWin.Count > 0)
            {
                string mMoneyCut = "";
                //输
                foreach (KeyValuePair<int, double> MItem in xstruct.MoneyCut_NoWin)
                {
                    mMoneyCut += "-" + MItem.Key + "=" + MItem.Value + "\r\n";
                }
                this.textBoxX_MoenyCut.Text = mMoneyCut;
            }
            if (xstruct.MoneyCut_Win != null && xstruct.MoneyCut_Win.Count > 0)
            {
                string mMoneyCut = "";
                //赢
                foreach (KeyValuePair<int, double> MItem in xstruct.MoneyCut_Win)
                {
                    mMoneyCut += "+" + MItem.Key + "=" + MItem.Value + "\r\n";
                }
                this.textBoxX_MoenyCut.Text += mMoneyCut;
            }

            // The shared controls come from the first group only, since FormToStruct writes the
            // same values into every group.
            if (xstruct.ListGroup.Count > 0)
            {

                comboBoxEx_warkenMode.Text = xstruct.ListGroup.First().BetContent.CutMode.ToString();
                this.numericUpDown_MinMoney.Value = xstruct.ListGroup.First().MinMoney;
                this.numericUpDown_ResetMoney.Value = (decimal)xstruct.ListGroup.First().ResetMoney;
                this.checkBox_DoCheckWin.Checked = xstruct.ListGroup.First().DoCheckWin;
                this.numericUpDown_startMoney.Value = (decimal)(xstruct.ListGroup.First().StartMoney);
            }
            #endregion
            // Applied last, after the enable checkbox has already been set from S_OpenState.
            OpenForYouyi.GameTools.PlanConfTuForm(xstruct, checkBox_OpenPlan);
        }

        private string confXml_;

        /// <summary>
        /// XML applied by the Load handler; unlike PlanConf, it is read only when the control
        /// loads.
        /// </summary>
        public string ConfXml
        {
            get
            {
                return confXml_;
            }

            set
            {
                confXml_ = value;
            }
        }

        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            // Blank or whitespace XML leaves the controls as the designer or initialize left them.
            if (!string.IsNullOrWhiteSpace(ConfXml))
            {
                this.StructToForm(this.ConfXml);
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a non-modal browser window titled with the plan name from a new PlanInfo.
            Class_tools.Form_webBrowser helpForm = new Class_tools.Form_webBrowser();
            var helpPlan = new PlanInfo();
            helpForm.Text = "【" + helpPlan.R_PlanName + "】帮助说明";
            helpForm.StartPosition = FormStartPosition.CenterParent;
            helpForm.webUrl = "http://www.planhelp.example:88/help/011.html";
            helpForm.Show();
        }
    }
}
