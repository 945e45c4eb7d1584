/*
 * Builds a plan configuration panel and turns it into XML and back. initialize rebuilds the
 * one-row grid of per-position check boxes for a game type, FormToStruct validates the inputs and
 * serializes a PlanInfo with one group per non-empty cell, and StructToForm deserializes such XML
 * and calls initialize before filling the grid and inputs. Every group shares the same bet
 * amounts, switch mode and two counters. On Load, a ConfXml set beforehand is replayed through
 * StructToForm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi;
using StructY = OpenForYouyi.StructY;

using static OpenForYouyi.YouYi_Delegate;

namespace welleria
{
    public partial class UC_PlanConf : UserControl, I_UC_control
    {
        private string PlanConf_;
        public string PlanConf
        {
            get { return PlanConf_; }
            set { PlanConf_ = value; ; }
        }

        public UC_PlanConf()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Drops the designer's columns and adds one check-box column per winning number for the
        /// game. Headers end in 名 for PK10 and in 球 for any other game. The single added row is row
        /// 0, which FormToStruct and StructToForm both read. The combo box is filled here, so this
        /// must run before FormToStruct parses its text.
        /// </summary>
        public void initialize(GameType gameType = GameType.PK10)
        {
            this.dataGridView_LoationOpen.Columns.Clear();

            GameTools gameTools = new GameTools();

            int winNum = gameTools.GetGameWinningNum(gameType);

            string flagNmae = "名";
            if (gameType != GameType.PK10)
            {
                flagNmae = "球";
            }
            this.dataGridView_LoationOpen.Rows.Clear();


            for (int i = 1; i <= winNum; i++)
            {
                DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn coum= new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
                coum.HeaderText = "第" + i + flagNmae;
                this.dataGridView_LoationOpen.Columns.Add(coum);
            }
            this.dataGridView_LoationOpen.Rows.Add();
            new Tu_DataGridViewMenuStrip(this.dataGridView_LoationOpen, this.linkLabel2, this.textBoxX_BetMoeny);

            GameTools.PlanFormInitialize(null, this.comboBoxEx_DoubleMode, null);
        }

        /// <summary>
        /// Shows a message and returns false at the first empty required input, either the switch
        /// mode or the bet amounts.
        /// </summary>
        public bool CheckThe()
        {

            if (Tu_string.IsNullOrWhiteSpace(this.comboBoxEx_DoubleMode))
            {
                MessageBox.Show("金额切换方式是必选的..");
                return false;

            }
            if ( string.IsNullOrWhiteSpace(textBoxX_BetMoeny.Text))
            {
                MessageBox.Show("金额是必填的!");
                return false;
            }
  
            return true;
        }
        /// <summary>
        /// Returns an empty string when validation fails; setGroup is not read.
        /// </summary>
        public string FormToStruct(GameType gameType,InIPlan setBet, InIPlanGroup setGroup)
        {

            if(!CheckThe())
            {
                return "";
            }
            PlanInfo plan_ = new PlanInfo();
            plan_.S_GameType = gameType;
            if(plan_.ListGroup==null)
            {
                plan_.ListGroup = new List<PlanGroup>();
            }
            int groupIndex = 1;

            GameTools tool = new GameTools();
            int winNumCount = tool.GetGameWinningNum(gameType);

            // A group is made only when its cell's formatted value is not blank, and groupIndex
            // counts only those groups. For example, if only cells 0 and 2 qualify, they become
            // groups 1 and 2, and their LoationIndex values are 1 and 2.
            for (int j = 0; j < winNumCount; j++)
            {
                DataGridViewRow dataGrid = this.dataGridView_LoationOpen.Rows[0];

                PlanGroup group = new PlanGroup();
                group.GroupIndex = groupIndex;
                if (!string.IsNullOrWhiteSpace(dataGrid.Cells[j].FormattedValue.ToString()))
                {
                    group.PlanInfo = new StructY.Struct_PlanGroup();
                    group.PlanInfo.S_GroupName = "第" + groupIndex + "组";


                    group.PlanInfo.S_OpenState = Tu_string.TryParseBool(dataGrid.Cells[j].FormattedValue, false);
                    group.PlanInfo.BetMoney = new StructY.Struct_InWinContentCutMode();
                    group.PlanInfo.BetMoney.CutContent = Tu_string.ToListString(this.textBoxX_BetMoeny.Text);
                    // Enum.Parse needs the combo text to be a GroupCutMode member name, and it
                    // throws otherwise. StructToForm writes CutMode.ToString() back, so the text
                    // round-trips.
                    group.PlanInfo.BetMoney.CutMode = (StructY.GroupCutMode)Enum.Parse(typeof(StructY.GroupCutMode), this.comboBoxEx_DoubleMode.Text);

                    group.PlanInfo.S_MonitorGameIndex = 0;
                    group.PlanInfo.S_FollowGameIndexNum = 0;
                    group.LoationIndex = groupIndex;

                    // The casts to int cannot overflow because both spinners are capped at
                    // 88888888.
                    group.NoApperNum =(int)this.numericUpDown_getNum.Value;
                    group.MinNoApperGameIndexNum = (int)this.numericUpDown_maxApperNum.Value;

                    plan_.ListGroup.Add(group);
                    groupIndex++;
                }
            }


            //计划信息
            plan_.S_GameType = gameType;
            plan_.S_OpenState = checkBox_OpenPlan.Checked;
            plan_.S_PlanMode = BetPlanMode.FreePlan;
            plan_.S_QQGconf = QiQiGunConf.DisableQQGun;

            // The callback receives the finished plan before serialization, so any changes it
            // makes end up in the XML.
            if (setBet != null)
            {
                setBet(plan_);
            }

            return Class_Serialize.XmlSerializeObject(plan_);
        }
        /// <summary>
        /// The grid is rebuilt from the stored game type first, so columns exist before any cell is
        /// set.
        /// </summary>
        public void StructToForm(string conf)
        {
            PlanInfo plan_ = new PlanInfo();

            plan_ = (PlanInfo)Class_Serialize.XmlDeserialization(conf, plan_);

            this.initialize(plan_.S_GameType);

            if(plan_.R_PlanGroupList!=null)
            {
                foreach (PlanGroup group in plan_.ListGroup)
                {
                   // The upper bound guard skips groups whose position is past the rebuilt column
                   // count. A LoationIndex of n writes cell n-1.
                   if(group.LoationIndex<= this.dataGridView_LoationOpen.Rows[0].Cells.Count)
                    {
                        this.dataGridView_LoationOpen.Rows[0].Cells[group.LoationIndex-1].Value = group.PlanInfo.S_OpenState;
                    }

                }
            }
            checkBox_OpenPlan.Checked = plan_.S_OpenState;
            // With no groups, only the enable flag is restored. The amounts, mode and counters
            // keep whatever values they already had.
            if (plan_.ListGroup.Count == 0)
            {
                return;
            }

            if (plan_.ListGroup.First().PlanInfo.BetMoney != null)
            {
                textBoxX_BetMoeny.Text = Tu_string.JoinList(Enumerable.First((IEnumerable<PlanGroup>)plan_.ListGroup).PlanInfo.BetMoney.CutContent, "\r\n");
            }
            if (plan_.ListGroup.First().PlanInfo.BetMoney != null)
            {
                comboBoxEx_DoubleMode.Text = Enumerable.First((IEnumerable<PlanGroup>)plan_.ListGroup).PlanInfo.BetMoney.CutMode.ToString();
            }

            // These read the first group only, matching FormToStruct, which gives every group the
            // same values.
            numericUpDown_getNum.Value = Enumerable.First((IEnumerable<PlanGroup>)plan_.ListGroup).NoApperNum;
            numericUpDown_maxApperNum.Value = Enumerable.First((IEnumerable<PlanGroup>)plan_.ListGroup).MinNoApperGameIndexNum;
            if (plan_.ListGroup.First().PlanInfo.BetMoney != null)
            {
                comboBoxEx_DoubleMode.Text = Enumerable.First((IEnumerable<PlanGroup>)plan_.ListGroup).PlanInfo.BetMoney.CutMode.ToString();
            }

        }



        public string ConfXml { get; set; }



        /// <summary>
        /// ConfXml must be set before the control loads for it to be applied here.
        /// </summary>
        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(this.ConfXml))
            {
                this.StructToForm(this.ConfXml);
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Class_tools.Form_webBrowser webBrowser = new Form_webBrowser();
            PlanInfo info = new PlanInfo();
            webBrowser.Text = "【" + info.R_PlanName + "】帮助说明";
            webBrowser.StartPosition = FormStartPosition.CenterParent;

            webBrowser.webUrl = "http://www.help-site.example:88/help/010.html";
            webBrowser.Show();
           
        }
    }
}
