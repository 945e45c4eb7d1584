/*
 * Edits one betting plan's settings through a grid of rows (switch, calculation positions, result,
 * bet numbers), a bet-location text box, an amount box, three combo boxes and two check boxes.
 * initialize fills the combo boxes, then either adds default grid rows for the game type or
 * reloads the XML in PlanConf through StructToForm. FormToStruct validates with CheckThe and
 * builds a PlanInfo holding one PlanGroup per location listed in the bet-location box. Every group
 * receives the same values read from the grid rows; the PlanInfo goes to the setBet callback and
 * is returned as XML. StructToForm reverses this, and the Load handler also applies ConfXml when
 * it is not blank.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi;
using Class_tools;
using System.Xml.Serialization;
using static OpenForYouyi.YouYi_Delegate;

namespace _210_位置相加位置投注_Plan
{
    public partial class UC_PlanConf : UserControl, I_UC_control
    {
        /// <summary>
        /// Saved plan XML read by initialize; null there means the grid gets default rows instead.
        /// </summary>
        public string PlanConf
        {
            get { return PlanConf_; }
            set { PlanConf_ = value; }
        }
        string PlanConf_ = null;

        public UC_PlanConf()
        {
            InitializeComponent();
        }

        public void initialize(GameType gameType= GameType.PK102)
        {
            Tu_DataGridViewMenuStrip dataGridViewMenuStrip = new Tu_DataGridViewMenuStrip(this.dataGridViewX_BetGroupConf, linkLabel2, textBoxX_BetMoeny);
            DataGridViewRow dataGridViewRow = new DataGridViewRow();
            // Runs before StructToForm so the combo boxes are prepared before saved values are
            // applied to them.
            GameTools.PlanFormInitialize(comboBoxEx_PlanMode, comboBoxEx_DoubleMode, comboBoxEx_QQGconf);
            if (PlanConf_ == null)
            {
                dataGridViewX_BetGroupConf.Rows.Clear();
                    // Adds one row per location in the game's scope, with the switch on, that
                    // location as the calculation position and an empty result; a scope of [1,2,3]
                    // gives three rows.
                    List<int> listScope = StaticTools.GetGameScopeLoation(gameType);
                    listScope.ForEach(a => { dataGridViewX_BetGroupConf.Rows.Add(new object[] { true, a, "" }); });
            }
            else
            {
                StructToForm(PlanConf_);
            }
        }

        /// <summary>
        /// 窗体保存时检测..
        /// </summary>
        public bool CheckThe()
        {
            // When this returns false, FormToStruct returns an empty string, so callers must treat
            // "" as nothing saved.
            if (Tu_string.IsNullOrWhiteSpace(new ComboBox[] { comboBoxEx_DoubleMode, comboBoxEx_PlanMode, comboBoxEx_QQGconf }))
            {
                MessageBox.Show("投注模式,期期滚选项, 金额切换方式选项是必选的..");
                return false;
            }

            if (string.IsNullOrWhiteSpace(textBoxX_BetMoeny.Text))
            {
                MessageBox.Show("金额是必填的!");
                return false;
            }

            return true;
        }

        public string FormToStruct(GameType gameType, InIPlan setBet, InIPlanGroup setGroup)
        {

            if (!CheckThe())
            {
               return "";
            }

            PlanInfo info = new PlanInfo();
            info.S_GameType = gameType;

            if (info.ListGroup == null) info.ListGroup = new List<PlanGroup>();

            // Numbers the groups from 1 in the order the locations are typed; "3,5" gives 第1组
            // betting location 3 and 第2组 betting location 5.
            int index = 1;
            info.UseJian = checkBoxX_UseJian.Checked;

            Class_tools.Tu_string.ObjectToListInt(textBox_BetLoation.Text).ForEach(a => 
            {
                PlanGroup planGroup = new PlanGroup();
                // Each group gets its own settings object built from the amount text and doubling
                // mode, and is then forced open.
                planGroup.PlanInfo = GameTools.PlanGroupFormToConf(textBoxX_BetMoeny, comboBoxEx_DoubleMode);
                planGroup.PlanInfo.S_OpenState = true;
                planGroup.PlanInfo.S_GroupName = "第" + index + "组";
                planGroup.BetLoation = a;
                planGroup.CutList = new List<BetInfo>();
                // All grid rows are copied into every group, so all groups share the same rows.
                foreach (DataGridViewRow row in dataGridViewX_BetGroupConf.Rows)
                {
                    BetInfo betInfo = new BetInfo();
                    // Column 0 is the switch column; a value that cannot be parsed counts as off.
                    betInfo.OpenState = Tu_string.TryParseBool(row.Cells[0].FormattedValue, false);
                    betInfo.SelectIndex = Tu_string.ObjectToListInt(row.Cells[this.计算位置.Index].Value);
                    betInfo.CutResult = Tu_string.TryParseInt(row.Cells[this.结果.Index].Value, false);
                    betInfo.BetNums = Tu_string.ObjectToListInt(row.Cells[this.投注号码.Index].Value);

                    planGroup.CutList.Add(betInfo);
                }

                info.ListGroup.Add(planGroup);
                index++;
            });            

            // Plan-level fields (enabled flag, plan mode, QQG option) are set after the groups are
            // built.
            GameTools.FormPlanInfoToConf(info, checkBox_OpenPlan, comboBoxEx_PlanMode, comboBoxEx_QQGconf);

            // The callback receives the object before it is turned into XML.
            if (setBet != null) setBet(info);

            return Class_tools.Class_Serialize.XmlSerializeObject(info);
        }

        public void StructToForm(string conf)
        {
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(conf, info);

            // When this check fails, the grid and the location box keep their current contents.
            if (info.R_PlanGroupList != null)
            {
                dataGridViewX_BetGroupConf.Rows.Clear();

                textBox_BetLoation.Text = Tu_string.JoinList(info.ListGroup.Select(a => a.BetLoation), ",");

                // Take(1) shows only the first group's rows, since FormToStruct writes identical
                // rows into every group; an empty group list leaves the grid empty.
                foreach (BetInfo betInfo in info.ListGroup.Take(1).SelectMany(g => g.CutList))
                {
                    dataGridViewX_BetGroupConf.Rows.Add(new object[] { 
                        betInfo.OpenState,                        
                        Tu_string.JoinList(betInfo.SelectIndex, ","),
                        betInfo.CutResult,
                        Tu_string.JoinList(betInfo.BetNums, ",")
                    });
                }
            }

            checkBoxX_UseJian.Checked = info.UseJian;

            GameTools.PlanConfTuForm(info, checkBox_OpenPlan, textBoxX_BetMoeny, comboBoxEx_DoubleMode, null, null, comboBoxEx_PlanMode, comboBoxEx_QQGconf);            
            
        }

        public string ConfXml { get { return _confXml; } set { _confXml = value; } }
        string _confXml = null;

        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            // An empty or whitespace ConfXml leaves the form as it is.
            if (!string.IsNullOrWhiteSpace(ConfXml))
            {
                StructToForm(ConfXml);
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            // A fresh PlanInfo is created only to read the plan name for the help window's title;
            // the window is shown without blocking.
            PlanInfo info = new PlanInfo();
            Class_tools.Form_webBrowser f = new Form_webBrowser();
            f.Text = "【" + info.R_PlanName + "】帮助说明";
            f.StartPosition = FormStartPosition.CenterParent;
            f.webUrl = "http://www.help.example:88/help/000.html";
            f.Show();
        }
    }
}
