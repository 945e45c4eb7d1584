/*
 * Lets the user edit a betting plan and converts between the form and an XML-serialized PlanInfo.
 * initialize fills the cut-mode list and either seeds the grid with default rows or, when
 * PlanConf_ holds XML, rebuilds the form through StructToForm. FormToStruct checks the input and
 * parses the money-algorithm text into loss and win tables. It then builds one PlanGroup per grid
 * row, all sharing the same money settings, passes the result to setBet and returns it as XML.
 * StructToForm does the reverse, taking the shared settings from the first group; the Load handler
 * also calls it when ConfXml is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi;
using System.Xml.Serialization;
using Class_tools;
namespace 双面组合路子加强
{
    public partial class UC_PlanConf : UserControl, OpenForYouyi.I_UC_control
    {
        string PlanConf_;

        /// <summary>
        /// Holds the XML that initialize reads; null makes initialize seed the grid with default
        /// rows instead of restoring a saved plan.
        /// </summary>
        public string PlanConf
        {
            get { return PlanConf_; }
            set { PlanConf_ = value;  }
        }
        public UC_PlanConf()
        {
            InitializeComponent();
        }
        public void initialize(GameType gameType = GameType.GDpk10)
        {
            // The menu helper for the grid and the money text box is only constructed while the
            // grid has no ContextMenuStrip.
            if (this.dataGridViewX_BetGroupConf.ContextMenuStrip == null)
            {
                Tu_DataGridViewMenuStrip MenuStrip = new Tu_DataGridViewMenuStrip(this.dataGridViewX_BetGroupConf, null, this.textBoxX_MoenyCut);
            }

            // Cleared first so that calling initialize again does not list every mode twice; enum
            // names containing the lowercase text "none" are left out.
            comboBoxEx_warkenMode.Items.Clear();
            foreach (var info in Enum.GetNames(typeof(OpenForYouyi.StructY.GroupCutMode)))
            {
                if (!info.ToString().Contains("none"))
                {
                    comboBoxEx_warkenMode.Items.Add(info);
                }
            }
            // With no stored XML, each location from GetGameScopeLoation becomes an enabled row
            // with an empty road column; otherwise the saved plan is restored.
            if (this.PlanConf_ == null)
            {
                this.dataGridViewX_BetGroupConf.Rows.Clear();
                foreach (var Location in StaticTools.GetGameScopeLoation(gameType))
                {
                    this.dataGridViewX_BetGroupConf.Rows.Add(true, Location, "");
                }
            }
            else
            {
                StructToForm(PlanConf_);
            }
        }
        /// <summary>
        /// Stops at the first empty field, showing a message and returning false, so the money text
        /// is checked before the mode.
        /// </summary>
        public bool CheckThe()
        {
            if (string.IsNullOrWhiteSpace(this.textBoxX_MoenyCut.Text))
            {
                MessageBox.Show("金额是必填的!");
                return false;
            }
            if (Tu_string.IsNullOrWhiteSpace(comboBoxEx_warkenMode.Text))
            {
                MessageBox.Show("进行方式是必须的!");
                return false;
            }
            return true;
        }

        public string FormToStruct(GameType gameType, OpenForYouyi.YouYi_Delegate.InIPlan setBet, OpenForYouyi.YouYi_Delegate.InIPlanGroup setGroup)
        {
            // Every validation failure returns an empty string, and in that case setBet is never
            // called.
            if (!CheckThe())
            {
                return "";
            }
            PlanInfo PlanInfo_ = new PlanInfo();
            PlanInfo_.S_GameType = gameType;
            if (PlanInfo_.ListGroup == null)
            {
                PlanInfo_.ListGroup = new List<PlanGroup>();
            }
            // Numbers the groups in grid row order, giving names like 第1组 and 第2组.
            int i = 1;
            if (Tu_string.IsNullOrWhiteSpace_K(this.textBoxX_MoenyCut.Text, "资金算法不能为空!")) { return ""; }
            if (!Tu_string.Contains_K(this.textBoxX_MoenyCut.Text, "="))
            {
                MessageBox.Show("请确定资金算法中必须有等号间隔");
                return ""; 
            }
            PlanInfo_.MoneyCut_NoWin = new Tu_Dictionary<int, string>();
            PlanInfo_.MoneyCut_Win = new Tu_Dictionary<int, string>();
            // Each line becomes one table entry: "-2=1.18+1" stores key 2 with value "1.18+1" in
            // MoneyCut_NoWin, and "+2=0.18+1" stores key 2 in MoneyCut_Win. A line that lacks "=",
            // or starts with neither sign, is skipped.
            List<string> CutContent = Tu_string.ToListString(this.textBoxX_MoenyCut.Text);
            foreach (var Content in CutContent)
            {
                //-2=1.18+1
                //+2=0.18+1
                if (Content.Contains("=") && Tu_string.Contains_K(Content, "+", "-"))
                {
                    if (Content.Split('=').Length > 1)
                    {
                        if (Content.StartsWith("-"))
                        {
                            int Key = Tu_string.TryParseInt(Tu_string.GetRight_K(Content.Split('=')[0].Trim(), "-"));
                            string Value = Tu_string.TryParseString(Content.Split('=')[1].Trim());
                            // Adding and then assigning means a later line with the same key
                            // replaces the earlier value.
                            if (!PlanInfo_.MoneyCut_NoWin.ContainsKey(Key)) PlanInfo_.MoneyCut_NoWin.Add(Key, Value);
                            PlanInfo_.MoneyCut_NoWin[Key] = Value;
                        }
                        else if (Content.StartsWith("+"))
                        {
                            int Key = Tu_string.TryParseInt(Tu_string.GetRight_K(Content.Split('=')[0].Trim(), "+"));
                            string Value = Tu_string.TryParseString(Content.Split('=')[1].Trim());
                            if (!PlanInfo_.MoneyCut_Win.ContainsKey(Key)) PlanInfo_.MoneyCut_Win.Add(Key, Value);
                            PlanInfo_.MoneyCut_Win[Key] = Value;
                        }
                    }
                }
            }
            // Every grid row becomes a group, including the blank rows that StructToForm adds.
            // Each group gets the same start money, limits, reset amount, DoCheckWin flag and cut
            // mode.
            foreach (DataGridViewRow Row_ in this.dataGridViewX_BetGroupConf.Rows)
            {
                PlanGroup PlanGroup_ = new PlanGroup();
                PlanGroup_.PlanInfo = new OpenForYouyi.StructY.Struct_PlanGroup();
                PlanGroup_.PlanInfo.S_GroupName = "第" + i + "组";
                PlanGroup_.PlanInfo.S_OpenState = Tu_string.TryParseBool(Row_.Cells[0].FormattedValue);
                PlanGroup_.StartMoney = (double)this.numericUpDown_startMoney.Value;
                string Location = Tu_string.TryParseString(Row_.Cells[1].Value);
                // Sum-style names are stored as one past the last location number. With 10
                // locations, for example, "冠亚" becomes "11".
                if (Tu_string.Contains_K(Location, new string[] { "总和", "总合", "冠亚" }))
                {
                    Location = Tu_string.Replace_K(Location, (StaticTools.GetGameScopeLoation(PlanInfo_.S_GameType).Count + 1).ToString(), new string[] { "总和", "总合", "冠亚" });
                }
                // The location text, now purely numeric, is turned into the list of location
                // numbers for the group.
                PlanGroup_.BetLocation = Tu_string.ObjectToListInt((object)Location);
                PlanGroup_.BetContent = new OpenForYouyi.StructY.Struct_InWinContentCutMode();
                PlanGroup_.BetContent.CutContent = Tu_string.ObjectToListString(Row_.Cells[2].Value);
                PlanGroup_.BetContent.CutMode = StaticTools.ToCutMode(this.comboBoxEx_warkenMode);
                PlanGroup_.MinMoney = (int)numericUpDown_MinMoney.Value;
                PlanGroup_.MaxMoney = (int)numericUpDown_Max.Value;
                PlanGroup_.ResetMoney = (int)numericUpDown_ResetMoney.Value;
                PlanGroup_.DoCheckWin = checkBox_DoCheckWin.Checked;
                PlanInfo_.ListGroup.Add(PlanGroup_);
                i++;
            }
            PlanInfo_.S_OpenState = checkBox_OpenPlan.Checked;

            // setBet receives the finished PlanInfo before it is serialized.
            if (setBet != null) setBet(PlanInfo_);

            return Class_Serialize.XmlSerializeObject(PlanInfo_);
        }
        public void StructToForm(string conf)
        {
            PlanInfo PlanInfo_ = new PlanInfo();
            // The grid is only cleared and refilled when R_PlanGroupList is not null; otherwise
            // its current rows stay.
            PlanInfo_ = (PlanInfo)Class_Serialize.XmlDeserialization(conf, PlanInfo_);
            if (PlanInfo_.R_PlanGroupList != null)
            {
                this.dataGridViewX_BetGroupConf.Rows.Clear();
                foreach (PlanGroup PlanGroup_ in PlanInfo_.R_PlanGroupList)
                {

                    // Reverses the sum mapping from FormToStruct: count+1 turns back into "冠亚" for
                    // GDpk10 and into "总和" for any other game.
                    string Location = Tu_string.JoinList<int>(PlanGroup_.BetLocation).Replace((StaticTools.GetGameScopeLoation(PlanInfo_.S_GameType).Count+1)+"", PlanInfo_.S_GameType== GameType.GDpk10 ? "冠亚" : "总和");
                    this.dataGridViewX_BetGroupConf.Rows.Add(PlanGroup_.PlanInfo.S_OpenState, Location, Tu_string.JoinList<string>(PlanGroup_.BetContent.CutContent));
                }
            }
            this.checkBox_OpenPlan.Checked = PlanInfo_.S_OpenState;
            // Adds ten empty rows rather than filling up to ten, so 3 restored rows become 13.
            if (this.dataGridViewX_BetGroupConf.Rows.Count < 10)
            {
                for (int i = 0; i < 10; i++)
                {
                    this.dataGridViewX_BetGroupConf.Rows.Add();
                }
            }
            // The loss lines replace the text box content, in the form "-key=value" with CRLF
            // after each. The win lines are then appended after whatever text is there.
            if (PlanInfo_.MoneyCut_NoWin != null && PlanInfo_.MoneyCut_NoWin.Count>0)
            { 
                string caculate = "";
                foreach (KeyValuePair<int, string> item in PlanInfo_.MoneyCut_NoWin)
                {
                    caculate += "-" + item.Key + "=" + item.Value + "\r\n";
                }

                this.textBoxX_MoenyCut.Text = caculate;
            }
            if (PlanInfo_.MoneyCut_Win != null && PlanInfo_.MoneyCut_Win.Count>0)
            {
                string caculate = "";
                foreach (KeyValuePair<int, string> item in PlanInfo_.MoneyCut_Win)
                {
                    caculate += "+" + item.Key + "=" + item.Value + "\r\n";
                }

                this.textBoxX_MoenyCut.Text += caculate;
            }
            // The shared settings are read from the first group only; when ListGroup is empty
            // these controls keep their current values.
            if (PlanInfo_.ListGroup.Count > 0) comboBoxEx_warkenMode.Text = PlanInfo_.ListGroup.First().BetContent.CutMode.ToString();
            if (PlanInfo_.ListGroup.Count > 0) numericUpDown_MinMoney.Value = PlanInfo_.ListGroup.First().MinMoney;
            if (PlanInfo_.ListGroup.Count > 0) numericUpDown_Max.Value = PlanInfo_.ListGroup.First().MaxMoney;
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its
            // Minimum–Maximum range, which is 0 to 88888888 here.
            if (PlanInfo_.ListGroup.Count > 0) numericUpDown_ResetMoney.Value = (decimal)PlanInfo_.ListGroup.First().ResetMoney;
            if (PlanInfo_.ListGroup.Count > 0) this.checkBox_DoCheckWin.Checked = PlanInfo_.ListGroup.First().DoCheckWin;
            if (PlanInfo_.ListGroup.Count > 0) this.numericUpDown_startMoney.Value = (decimal)PlanInfo_.ListGroup.First().StartMoney;

            GameTools.PlanConfTuForm(PlanInfo_, checkBox_OpenPlan, null, null, null, null, null, null);
        }
        #region 属性
        public string ConfXml { get;set;}
        #endregion

        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            // ConfXml is separate from PlanConf; the load handler applies it only when it is not
            // blank.
            if (!string.IsNullOrWhiteSpace(this.ConfXml))
            {
                StructToForm(this.ConfXml); 
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the help window modelessly. Its title uses R_PlanName from a newly created
            // PlanInfo, not from the plan being edited.
            Form_webBrowser form_webBrowser = new Form_webBrowser();
            PlanInfo PlanInfo_ = new PlanInfo();
            form_webBrowser.Text = "【" + PlanInfo_.R_PlanName + "】帮助说明";
            form_webBrowser.StartPosition = FormStartPosition.CenterParent;
            form_webBrowser.webUrl = "http://www.helpsite.example/help/011.html";
            form_webBrowser.Show();
        }
    }
}
