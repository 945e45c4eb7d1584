/*
 * Edits one bet plan through a grid, a few combo boxes, an amount text box and two length
 * spinners. The grid has one row per position and a last total row, with one checkbox column per
 * bet type. initialize builds the grid for a game type, either as blank rows or by rebuilding it
 * from the stored PlanConf string. FormToStruct checks the inputs, turns every checkbox cell into
 * one PlanGroup, going row by row and then column by column, and serializes the PlanInfo to XML.
 * StructToForm reverses this and relies on the groups being in that same order. When ConfXml is
 * not blank, it is loaded as the control fires Load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi;
using OpenForYouyi.StructY;
using Class_tools;
using DevComponents.DotNetBar.Controls;

namespace 跟反长龙
{
    public partial class UC_PlanConf : UserControl, I_UC_control
    {
        /// <summary>
        /// XML that the Load handler passes to StructToForm when it is not blank.
        /// </summary>
        public string ConfXml { get; set; }
        /// <summary>
        /// Stored plan XML; when it is not null, initialize rebuilds the grid from it instead of
        /// creating blank rows.
        /// </summary>
        string PlanConf_ = null;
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
        /// Prepares columns and combo items for a game type, then fills rows either blank or from
        /// PlanConf_.
        /// </summary>
        public void initialize(GameType gameType = GameType.pk10)
        {
            // The menu helper is created only while the grid has no context menu.
            if (dataGridViewX_BetGroupConf.ContextMenuStrip == null)
            {
                Tu_DataGridViewMenuStrip ccc = new Tu_DataGridViewMenuStrip(dataGridViewX_BetGroupConf, linkLabel2, textBoxX_BetMoeny);
            }
            // Marker text in the stored user data hides one side's three columns; "[隐藏反投" is
            // tested first, so if both markers appear only the reverse columns are hidden.
            if (Static_parms.EyInfo != null && (Tu_string.NotNullOrWhite(Static_parms.SoftInfo.OldUserData)))
            {
                string Bendi = Static_parms.SoftInfo.OldUserData;
                if (Bendi.Contains("[隐藏反投"))
                {
                    反投大小.Visible = false;
                    反投单双.Visible = false;
                    反投龙虎.Visible = false;
                }
                else if (Bendi.Contains("[隐藏正投"))
                {
                    正投大小.Visible = false;
                    正投单双.Visible = false;
                    正投龙虎.Visible = false;
                }
            }
            GameTools.PlanFormInitialize(comboBoxEx_PlanMode, comboBoxEx_DoubleMode, comboBoxEx_QQGconf);
            // The header test stops repeated initialize calls from adding the four nc/klc columns
            // a second time.
            if (((gameType == GameType.nc) || (gameType == GameType.klc)) && !dataGridViewX_BetGroupConf.Columns.Cast<DataGridViewColumn>().Any(c => c.HeaderText == "正投尾大小"))
            {
                dataGridViewX_BetGroupConf.Columns.Add(new DataGridViewCheckBoxXColumn() { HeaderText = "正投尾大小", CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Right });
                dataGridViewX_BetGroupConf.Columns.Add(new DataGridViewCheckBoxXColumn() { HeaderText = "反投尾大小", CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Right });
                dataGridViewX_BetGroupConf.Columns.Add(new DataGridViewCheckBoxXColumn() { HeaderText = "正投合数单双", CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Right });
                dataGridViewX_BetGroupConf.Columns.Add(new DataGridViewCheckBoxXColumn() { HeaderText = "反投合数单双", CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Right });
            }
            // Blank build for a game with N positions: i runs from 1 to N+1, rows 1..N are
            // labelled 第i名, and row N+1 is 冠亚 for pk10 or 总和 otherwise, so N=5 gives 6 rows.
            if (PlanConf_ == null)
            {
                this.dataGridViewX_BetGroupConf.Rows.Clear();
                var GameScopeLoation = StaticTools.GetGameScopeLoation(gameType);
                for (int i = 1; i <= GameScopeLoation.Count + 1; i++)
                {
                    DataGridViewRow dataGridViewRow = new DataGridViewRow();
                    if (i > GameScopeLoation.Count)
                    {
                        if (gameType == GameType.pk10)
                        {
                            dataGridViewRow.Cells.Add(new DataGridViewTextBoxCell() { Value = "冠亚" });
                        }
                        else
                        {
                            dataGridViewRow.Cells.Add(new DataGridViewTextBoxCell() { Value = "总和" });
                        }
                    }
                    else
                    {
                        dataGridViewRow.Cells.Add(new DataGridViewTextBoxCell() { Value = "第" + i + "名" });
                    }
                    dataGridViewRow.Cells.Add(new DataGridViewCheckBoxXCell() { Value = false });
                    // Each checkbox cell's Tag holds its BetType, which FormToStruct casts back,
                    // so every checkbox cell needs one; the chained assignment also leaves
                    // this.Tag set to the last type written.
                    dataGridViewRow.Cells[1].Tag = this.Tag = BetType.正投大小;
                    dataGridViewRow.Cells.Add(new DataGridViewCheckBoxXCell() { Value = false });
                    dataGridViewRow.Cells[2].Tag = this.Tag = BetType.反投大小;
                    dataGridViewRow.Cells.Add(new DataGridViewCheckBoxXCell() { Value = false });
                    dataGridViewRow.Cells[3].Tag = this.Tag = BetType.正投单双;
                    dataGridViewRow.Cells.Add(new DataGridViewCheckBoxXCell() { Value = false });
                    dataGridViewRow.Cells[4].Tag = this.Tag = BetType.反投单双;
                    dataGridViewRow.Cells.Add(new DataGridViewCheckBoxXCell() { Value = false });
                    dataGridViewRow.Cells[5].Tag = this.Tag = BetType.正投龙虎;
                    dataGridViewRow.Cells.Add(new DataGridViewCheckBoxXCell() { Value = false });
                    dataGridViewRow.Cells[6].Tag = this.Tag = BetType.反投龙虎;
                    // Cells 7 to 10 line up with the four extra columns added above for nc and
                    // klc.
                    if ((gameType == GameType.nc) || (gameType == GameType.klc))
                    {
                        dataGridViewRow.Cells.Add(new DataGridViewCheckBoxXCell() { Value = false });
                        dataGridViewRow.Cells[7].Tag = this.Tag = BetType.正投尾大小;
                        dataGridViewRow.Cells.Add(new DataGridViewCheckBoxXCell() { Value = false });
                        dataGridViewRow.Cells[8].Tag = this.Tag = BetType.反投尾大小;
                        dataGridViewRow.Cells.Add(new DataGridViewCheckBoxXCell() { Value = false });
                        dataGridViewRow.Cells[9].Tag = this.Tag = BetType.正投合数单双;
                        dataGridViewRow.Cells.Add(new DataGridViewCheckBoxXCell() { Value = false });
                        dataGridViewRow.Cells[10].Tag = this.Tag = BetType.反投合数单双;
                    }
                    int Index = this.dataGridViewX_BetGroupConf.Rows.Add(dataGridViewRow);
                }
            }
            else
            {
                // StructToForm calls initialize again, so PlanConf_ is nulled to make that nested
                // call take the blank branch and not loop back here; finally restores it even if
                // deserializing throws.
                string conf = PlanConf_;
                PlanConf_ = null;
                try
                {
                    StructToForm(conf);
                }
                finally
                {
                    PlanConf_ = conf;
                }
            }
        }

        /// <summary>
        /// 检查表单数据是否有错误
        /// </summary>
        /// <returns></returns>
        public bool CheckThe()
        {
            // All three combos need a value and the amount text must not be blank; on failure a
            // message is shown and false is returned.
            if (Tu_string.IsNullOrWhiteSpace(comboBoxEx_DoubleMode, comboBoxEx_PlanMode, comboBoxEx_QQGconf))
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

        /// <summary>
        /// Returns "" when CheckThe fails, otherwise the XML of the built PlanInfo.
        /// </summary>
        public string FormToStruct(GameType gameType, YouYi_Delegate.InIPlan setBet, YouYi_Delegate.InIPlanGroup setGroup)
        {
            if (!CheckThe()) { return ""; }
            var plan = new PlanInfo();
            plan.S_GameType = gameType;//设置游戏类型

            if (plan.ListGroup == null) { plan.ListGroup = new List<PlanGroup>(); }

            int GroupIndex = 1;
            int rowinde = 1;
            var GameScopeLoation = StaticTools.GetGameScopeLoation(gameType);
            // Checkbox columns per row: 10 for nc/klc and 6 for other games; column 0 is the
            // position label, so the inner loop starts at 1.
            int 计算列数 = ((gameType == GameType.nc) || (gameType == GameType.klc)) ? 10 : 6;
            foreach (DataGridViewRow dataGridViewRow in dataGridViewX_BetGroupConf.Rows)
            {
                // Only the first N+1 rows are read.
                if (rowinde > GameScopeLoation.Count + 1) { break; }
                for (int i = 1; i <= 计算列数; i++)
                {
                    PlanGroup planGroup = new PlanGroup();
                    // GroupIndex keeps counting across rows: with 6 columns, row 2 column 1 gets
                    // GroupIndex 7 and LoationIndex 2.
                    planGroup.GroupIndex = GroupIndex;
                    planGroup.LoationIndex = rowinde;
                    planGroup.PlanInfo = new Struct_PlanGroup();
                    planGroup.PlanInfo.S_GroupName = "第" + GroupIndex + "组"; ;
                    planGroup.PlanInfo.S_OpenState = Tu_string.TryParseBool(dataGridViewRow.Cells[i].FormattedValue, false);

                    planGroup.PlanInfo.BetMoney = new Struct_InWinContentCutMode();
                    // Every group receives the same amount list, cut mode and lengths;
                    // StructToForm reads these back from the first group only.
                    planGroup.PlanInfo.BetMoney.CutContent = textBoxX_BetMoeny.Text.ToListString();
                    // The combo text must be a GroupCutMode member name, because Enum.Parse throws
                    // on any other text; CheckThe only rules out blank text.
                    planGroup.PlanInfo.BetMoney.CutMode = (GroupCutMode)Enum.Parse(typeof(GroupCutMode), comboBoxEx_DoubleMode.Text);

                    planGroup.PlanInfo.S_MonitorGameIndex = 0;
                    planGroup.PlanInfo.S_FollowGameIndexNum = 0;
                    // Casting needs the cell's Tag to be a BetType, as set by initialize or
                    // StructToForm.
                    planGroup.BetContent = (BetType)dataGridViewRow.Cells[i].Tag;//投注类型枚举
                    planGroup.FollowLength = (int)numericUpDown_FollowLength.Value;
                    planGroup.StopBuyLength = (int)numericUpDown_StopBuyLength.Value;
                    plan.ListGroup.Add(planGroup);
                    GroupIndex++;
                }
                rowinde++;
            }
            plan.S_OpenState = checkBox_OpenPlan.Checked;
            plan.S_PlanMode = (BetPlanMode)Enum.Parse(typeof(BetPlanMode), comboBoxEx_PlanMode.Text);
            plan.S_QQGconf = (QiQiGunConf)Enum.Parse(typeof(QiQiGunConf), comboBoxEx_QQGconf.Text);
            // setBet receives the finished plan before it is serialized.
            if (setBet != null) { setBet(plan); }
            return Class_Serialize.XmlSerializeObject(plan);
        }

        /// <summary>
        /// Deserializes the XML, calls initialize for the stored game type to set up columns and
        /// combos, then replaces the grid rows with the stored states.
        /// </summary>
        public void StructToForm(string conf)
        {
            var plan = new PlanInfo();
            PlanInfo da = (PlanInfo)Class_Serialize.XmlDeserialization(conf, plan);
            initialize(da.S_GameType);
            int Index = 0;
            int 计算列数 = ((da.S_GameType == GameType.nc) || (da.S_GameType == GameType.klc)) ? 10 : 6;
            if (da.ListGroup != null)
            {
                this.dataGridViewX_BetGroupConf.Rows.Clear();
                var GameScopeLoation = StaticTools.GetGameScopeLoation(da.S_GameType);
                // Groups are taken in order through a running Index, so the list must hold (N+1)
                // times the column count in the row-major order that FormToStruct writes: N=5 with
                // 6 columns needs 36 groups.
                for (int i = 1; i <= GameScopeLoation.Count + 1; i++)
                {
                    DataGridViewRow dataGridViewRow = new DataGridViewRow();
                    if (i <= GameScopeLoation.Count)
                    {
                        dataGridViewRow.Cells.Add(new DataGridViewTextBoxCell() { Value = "第" + i + "名" });
                    }
                    else
                    {
                        if (da.S_GameType == GameType.pk10)
                        {
                            dataGridViewRow.Cells.Add(new DataGridViewTextBoxCell() { Value = "冠亚" });
                        }
                        else
                        {
                            dataGridViewRow.Cells.Add(new DataGridViewTextBoxCell() { Value = "总和" });
                        }

                    }
                    for (int j = 1; j <= 计算列数; j++)
                    {
                        int k1 = dataGridViewRow.Cells.Add(new DataGridViewCheckBoxXCell() { Value = da.ListGroup[Index].PlanInfo.S_OpenState });
                        // Restoring the Tag from BetContent lets a later FormToStruct produce the
                        // same bet types.
                        dataGridViewRow.Cells[j].Tag = da.ListGroup[Index].BetContent;
                        Index++;
                    }
                    this.dataGridViewX_BetGroupConf.Rows.Add(dataGridViewRow);
                }
            }
            // Amount text, cut mode and lengths are read from the first group, since FormToStruct
            // writes the same values into every group.
            checkBox_OpenPlan.Checked = da.S_OpenState;
            if (da.ListGroup.First().PlanInfo.BetMoney != null)
            {
                textBoxX_BetMoeny.Text = da.ListGroup.First().PlanInfo.BetMoney.CutContent.JoinList("\r\n");
            }
            if (da.ListGroup.First().PlanInfo.BetMoney != null)
            {
                comboBoxEx_DoubleMode.Text = da.ListGroup.First().PlanInfo.BetMoney.CutMode.ToString();
            }
            if (da.ListGroup.First().PlanInfo.BetMoney != null)
            {
                comboBoxEx_DoubleMode.Text = da.ListGroup.First().PlanInfo.BetMoney.CutMode.ToString();
            }
            // NumericUpDown.Value throws if the stored length falls outside the control's
            // Minimum..Maximum range.
            if (da.ListGroup.Count > 0)
            {
                numericUpDown_FollowLength.Value = da.ListGroup.First().FollowLength;
                numericUpDown_StopBuyLength.Value = da.ListGroup.First().StopBuyLength;
            }
            comboBoxEx_PlanMode.Text = da.S_PlanMode.ToString();
            comboBoxEx_QQGconf.Text = da.S_QQGconf.ToString();
        }

        /// <summary>
        /// Fills the form from ConfXml once the control loads, provided it is not blank.
        /// </summary>
        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(ConfXml))
            {
                StructToForm(ConfXml);
            }
        }

        /// <summary>
        /// Opens a non-modal browser window, centred on the parent, titled with a new PlanInfo's
        /// R_PlanName and showing the help page.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Class_tools.Form_webBrowser ss = new Class_tools.Form_webBrowser();
            PlanInfo plan = new PlanInfo();
            ss.Text = "【" + plan.R_PlanName + "】帮助说明";
            ss.StartPosition = FormStartPosition.CenterParent;
            ss.webUrl = "http://www.help-site.example:88/help/021.html";
            ss.Show();
        }
    }
}
