/*
 * Edits a betting plan as a grid of groups plus shared amount settings, and converts it to and
 * from an XML PlanInfo string. initialize must run first: it fills the cut-mode column's choices
 * and then either seeds default rows for the game type or restores the PlanConf string through
 * StructToForm. The Load event restores from ConfXml instead, which is a separate field from
 * PlanConf. FormToStruct validates the inputs, turns each grid row into a PlanGroup and serializes
 * the result, and StructToForm does the reverse.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using OpenForYouyi;
using StructY = OpenForYouyi.StructY;
using Class_tools;
using static OpenForYouyi.YouYi_Delegate;

namespace _256_期号尾数时间下注切换_Plan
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

        public void initialize(GameType gameType = GameType.Pk10)
        {
            Tu_DataGridViewMenuStrip dgv = new Tu_DataGridViewMenuStrip(dataGridViewX_BetGroupConf, this.linkLabel2, this.textBoxX_BetMoeny);
            DataGridViewRow rows = new System.Windows.Forms.DataGridViewRow();

            GameTools.PlanFormInitialize(null, comboBoxEx_DoubleMode, null);
            // Every GroupCutMode value except headtail becomes a choice in the grid's cut-mode
            // column, so headtail cannot be picked in the grid.
            切换方式.Items.Clear();
            foreach (var item in Enum.GetValues(typeof(StructY.GroupCutMode)))
            {
                var types = (StructY.GroupCutMode)item;
                if (types == StructY.GroupCutMode.headtail)
                    continue;
                切换方式.Items.Add(types);
                continue;
            }

            // With no saved config, each location from GetGameScopeLoation becomes an enabled row.
            // The location goes into the tail-number-or-time column, and the content column starts
            // empty.
            if (PlanConf_ == null)
            {
                dataGridViewX_BetGroupConf.Rows.Clear();

                foreach (var item in StaticTools.GetGameScopeLoation(gameType))
                {
                    dataGridViewX_BetGroupConf.Rows.Add(new object[] { true, item, "" });
                }
            }
            else
            {
                StructToForm(PlanConf_);
            }
        }

        /// <summary>
        /// Returns false after showing a message box when the amount-switch mode has no selection
        /// or the bet amount text is blank. FormToStruct relies on this to stop early.
        /// </summary>
        public bool CheckThe()
        {
            if (Tu_string.IsNullOrWhiteSpace(new ComboBox[] { comboBoxEx_DoubleMode, null, null })) { MessageBox.Show(" 金额切换方式 是必选的.."); return false; }
            if (string.IsNullOrWhiteSpace(textBoxX_BetMoeny.Text)) { MessageBox.Show("金额是必填的!"); return false; }

            return true;
        }

        /// <summary>
        /// 配置转结构体
        /// </summary>
        /// <returns>配置字符串</returns>
        public string FormToStruct(GameType gameType, InIPlan setBet, InIPlanGroup setGroup)
        {
            // A failed check yields an empty string rather than XML, so callers get "" for an
            // invalid form.
            if (!CheckThe())
                return "";
            PlanInfo _inPlan = new PlanInfo();
            _inPlan.S_GameType = gameType;

            
            if (_inPlan.ListGroup == null)
            {
                _inPlan.ListGroup = new List<PlanGroup>();
            }
            int index = 1;
            _inPlan.MaxBet = this.numericUpDown_maxBet.Value.ToInt();
            _inPlan.InTime = this.checkBox_InTime.Checked;
            PlanGroup _inPlanGroup;
            // Each row becomes one group, named in row order: with three rows the names are 第1组,
            // 第2组 and 第3组. PlanGroupFormToConf is called once per row, so every group gets its own
            // object built from the same shared amount and double-mode controls.
            foreach (DataGridViewRow rows in dataGridViewX_BetGroupConf.Rows)
            {
                _inPlanGroup = new PlanGroup();
                //公共进来
                _inPlanGroup.PlanInfo = GameTools.PlanGroupFormToConf(textBoxX_BetMoeny, comboBoxEx_DoubleMode, null, null);

                _inPlanGroup.PlanInfo.S_GroupName = "第" + index + "组";
                _inPlanGroup.PlanInfo.S_OpenState = rows.Cells[开关.Index].FormattedValue.TryParseBool();
                _inPlanGroup.LastNumOrTime = rows.Cells[尾数或时间.Index].Value.TryParseInt();

                _inPlanGroup.BetContent = new StructY.Struct_InWinContentCutMode();
                // Bet content is split on commas. StructToForm joins it back with commas, so the
                // two stay symmetric.
                _inPlanGroup.BetContent.CutContent = rows.Cells[投注内容.Index].Value.ObjectToListString(",");
                _inPlanGroup.BetContent.CutMode = rows.Cells[切换方式.Index].ToCutMode();
                _inPlan.ListGroup.Add(_inPlanGroup);
                index++;
            }
            GameTools.FormPlanInfoToConf(_inPlan, checkBox_OpenPlan, null, null);//开启
            // setBet sees the fully built plan before serialization, so anything it changes ends
            // up in the returned XML.
            if (setBet != null)
                setBet(_inPlan);
            return _inPlan.XmlSerializeObject();
            
        }

        public  void StructToForm(string conf)
        {
            
            PlanInfo _inPlan = new PlanInfo();
            _inPlan = (PlanInfo)Class_Serialize.XmlDeserialization(conf, _inPlan);

            // Setting NumericUpDown.Value outside the control's Minimum–Maximum range throws. The
            // designer leaves the defaults, so MaxBet must be between 0 and 100.
            this.numericUpDown_maxBet.Value = _inPlan.MaxBet;
            this.checkBox_InTime.Checked = _inPlan.InTime;

            // Existing rows are replaced only when R_PlanGroupList is non-null. The new rows are
            // then built from ListGroup, one per group, in the grid's column order.
            if (_inPlan.R_PlanGroupList != null)
            {
                dataGridViewX_BetGroupConf.Rows.Clear();
                foreach (var item in _inPlan.ListGroup)
                {

                    dataGridViewX_BetGroupConf.Rows.Add(
                        new object[] { item.PlanInfo.S_OpenState, item.LastNumOrTime, item.BetContent.CutContent.JoinList(","), item.BetContent.CutMode }
                        );
                }
            }

            GameTools.PlanConfTuForm(_inPlan, checkBox_OpenPlan, textBoxX_BetMoeny, comboBoxEx_DoubleMode, null,null, null, null);//开启

        }

        private string ac;
        public string ConfXml { get => ac; set=> ac= value; }
        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            // A blank ConfXml leaves whatever initialize put in the grid.
            if (!string.IsNullOrWhiteSpace(ConfXml))
            {
                StructToForm(ConfXml);
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The help window's title uses the plan name from a freshly constructed PlanInfo, not
            // from the plan being edited.
            var f = new Form_webBrowser();
            var p = new PlanInfo();
            f.Text= "【" + p.R_PlanName + "】帮助说明";
            f.StartPosition = FormStartPosition.CenterParent;
            f.webUrl = "http://www.help-site.example:88/help/256.html";
            f.Show();
        }
    }
}
