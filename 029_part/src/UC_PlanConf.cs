/*
 * Edits one betting plan: a grid whose rows each carry two checkbox flags, a multiline amount box,
 * two mode combo boxes and an enable checkbox. initialize fills the combo boxes through GameTools,
 * then either seeds ten default rows or loads the saved PlanConf text with StructToForm.
 * FormToStruct validates the form with CheckThe, builds a PlanInfo holding a single group whose
 * locations mirror the grid rows, hands it to setBet and returns it as XML. StructToForm reverses
 * this by deserializing and repopulating the controls. The Load handler also loads from ConfXml,
 * so which text ends up shown depends on call order.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OpenForYouyi;
using Class_tools;
using YouYi_Delegate = OpenForYouyi.YouYi_Delegate;
using StructY = OpenForYouyi.StructY;
using GameType = OpenForYouyi.GameType;

namespace 跟上期上面取多
{
    public partial class UC_PlanConf : UserControl, I_UC_control
    {
        /// <summary>
        /// Backing field that initialize reads directly, so it must be set before initialize runs
        /// for a saved plan to appear.
        /// </summary>
        string PlanConf_;
        public string PlanConf
        {
            get { return PlanConf_; }
            set { PlanConf_ = value; }
        }

        public UC_PlanConf()
        {
            InitializeComponent();
        }

        public void initialize(GameType gameType = GameType.None)
        {
            // The helper instance is not kept, so any effect on these controls comes from its
            // constructor.
            var dgv = new Tu_DataGridViewMenuStrip(dataGridViewX_BetGroupConf, linkLabel2, textBoxX_BetMoeny);
            DataGridViewRow dr = new DataGridViewRow();
            GameTools.PlanFormInitialize(comboBoxEx_PlanMode, comboBoxEx_DoubleMode);

            // Empty or whitespace text means a fresh plan: ten rows labelled from indexes 1 to 10,
            // with both flags false.
            if (Tu_string.IsNullOrWhiteSpace(PlanConf_))
            {
                dataGridViewX_BetGroupConf.Rows.Clear();
                for (int l = 1; l <= 10; l++)
                {
                    dataGridViewX_BetGroupConf.Rows.Add("第" + l + "名", false, false);
                }
            }
            else
            {
                StructToForm(PlanConf_);
            }
        }

        /// <summary>
        /// Only the amount box is checked; if it is blank, a message is shown and serialization
        /// stops.
        /// </summary>
        public bool CheckThe()
        {
            if (string.IsNullOrWhiteSpace(textBoxX_BetMoeny.Text))
            {
                MessageBox.Show("金额是必填的!");
                return false;
            }
            return true;
        }

        public string FormToStruct(GameType gameType, YouYi_Delegate.InIPlan setBet, YouYi_Delegate.InIPlanGroup setGroup)
        {
            if (!CheckThe())
            {
                // An empty string tells the caller that validation failed.
                return "";
            }
            PlanInfo planInfo = new PlanInfo();
            planInfo.S_GameType = gameType;
            if (planInfo.ListGroup == null)
            {
                planInfo.ListGroup = new List<PlanGroup>();
            }
            // 1-based position for each LoationAndOff: the first row gets 1 and the tenth row gets
            // 10.
            int l = 1;
            PlanGroup planGroup = new PlanGroup();
            planGroup.PlanInfo = new StructY.Struct_PlanGroup();
            planGroup.PlanInfo.S_GroupName = "第" + 1 + "组";
            planGroup.DisposeLocation = new List<LoationAndOff>();
            planGroup.PlanInfo.S_OpenState = true;
            planGroup.PlanInfo.BetMoney = new StructY.Struct_InWinContentCutMode();
            planGroup.PlanInfo.BetMoney.CutContent = Tu_string.ObjectToListString(textBoxX_BetMoeny.Text);
            // Enum.Parse throws if the combo text is not a GroupCutMode name, for example when
            // nothing is selected.
            planGroup.PlanInfo.BetMoney.CutMode = (StructY.GroupCutMode)Enum.Parse(typeof(StructY.GroupCutMode), comboBoxEx_DoubleMode.Text);
            foreach (DataGridViewRow dr in dataGridViewX_BetGroupConf.Rows)
            {
                // Stops once l passes 11, so at most eleven rows are stored; the ten default rows
                // all fit.
                if (l > 11) { break; }
                var loa = new LoationAndOff();
                loa.Loation = l;
                // Cells 1 and 2 are the two flag columns; their formatted values are converted
                // with Tu_string.TryParseBool.
                loa.DaXiao = Tu_string.TryParseBool(dr.Cells[1].FormattedValue);
                loa.DanShuang = Tu_string.TryParseBool(dr.Cells[2].FormattedValue);
                planGroup.DisposeLocation.Add(loa);
                l++;
            }
            planInfo.ListGroup.Add(planGroup);
            // As with the cut mode, the plan-mode text must name a BetPlanMode member.
            planInfo.S_PlanMode = (BetPlanMode)Enum.Parse(typeof(BetPlanMode), comboBoxEx_PlanMode.Text);
            planInfo.S_QQGconf = (QiQiGunConf)0;
            GameTools.FormPlanInfoToConf(planInfo, checkBox_OpenPlan, comboBoxEx_PlanMode);

            // setBet gets the finished object before serialization; setGroup is never called.
            if (setBet != null)
                setBet(planInfo);
            return Class_Serialize.XmlSerializeObject(planInfo);
        }

        public void StructToForm(string conf)
        {
            PlanInfo planInfo = new PlanInfo();
            planInfo = (PlanInfo)Class_Serialize.XmlDeserialization(conf, planInfo);
            if (planInfo.R_PlanGroupList != null)
            {
                dataGridViewX_BetGroupConf.Rows.Clear();
                foreach (var pg in planInfo.ListGroup)
                {
                    foreach (var loa in pg.DisposeLocation)
                    {
                        // The row label is rebuilt from the stored Loation, in the stored order.
                        dataGridViewX_BetGroupConf.Rows.Add("第" + loa.Loation + "名", loa.DaXiao, loa.DanShuang);
                    }

                }
            }
            // The remaining controls are filled even when no grid rows were loaded.
            GameTools.PlanConfTuForm(planInfo, checkBox_OpenPlan, textBoxX_BetMoeny, comboBoxEx_DoubleMode, null, null, comboBoxEx_PlanMode);
        }

        public string ConfXml { get; set; }

        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            // Runs on Load from ConfXml, a separate source from the PlanConf text used by
            // initialize.
            if (!string.IsNullOrWhiteSpace(ConfXml))
            {
                StructToForm(ConfXml);
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var webb = new Form_webBrowser();
            PlanInfo plan = new PlanInfo();
            webb.Text = "【" + plan.R_PlanName + "】帮助说明";
            webb.StartPosition = FormStartPosition.CenterParent;
            webb.webUrl = @"http://help.example:88/help/005.html";
            webb.Show();
        }
    }
}
