/*
 * Edits one plan configuration as XML. initialize fills the walk-mode combo from the
 * StructY.GroupCutMode names, then either builds default grid rows from the game's positions or,
 * when PlanConf holds XML, restores the form through StructToForm. FormToStruct validates the
 * inputs, turns each grid row into a numbered PlanGroup, fills a PlanInfo and serializes it.
 * StructToForm reverses this, and the Load handler calls it for ConfXml. PlanConf and ConfXml are
 * separate stores: initialize reads only PlanConf, and Load reads only ConfXml.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi;
using StructY = OpenForYouyi.StructY;
using Class_tools;
using System.Xml.Serialization;

namespace 双面组合路子_阶段
{
    public partial class UC_PlanConf : UserControl, I_UC_control
    {
        /// <summary>
        /// When this is non-null, initialize restores rows from it instead of building the default
        /// rows.
        /// </summary>
        private string PlanConf_;
        public String PlanConf
        {
            get
            {
                return PlanConf_;
            }
            set
            {
                PlanConf_ = value;
            }
        }
        public UC_PlanConf()
        {
            InitializeComponent();

        }

        public void initialize(GameType gameType = GameType.pk10_nc)
        {
            Tu_DataGridViewMenuStrip groupMenuStrip = new Tu_DataGridViewMenuStrip(this.dataGridViewX_BetGroupConf, linkLabel2, textBoxX_BetMoeny);
            DataGridViewRow mDataGridViewRow = new DataGridViewRow();
            // The items are cleared first so that calling initialize more than once does not
            // duplicate the mode names.
            comboBoxEx_warkenMode.Items.Clear();
            foreach (string s in StructY.GroupCutMode.GetNames(typeof(StructY.GroupCutMode)))
            {
                comboBoxEx_warkenMode.Items.Add(s);
            }
            if (PlanConf_ == null)
            {
                //组投注位置

                dataGridViewX_BetGroupConf.Rows.Clear();
                // Each position in the game's scope becomes an enabled row with empty content.
                foreach (var v in StaticTools.GetGameScopeLoation(gameType))
                {

                    dataGridViewX_BetGroupConf.Rows.Add(true, v, "");

                }
                //总和

                if (StaticTools.ExceptGame(gameType, GameType.pk10_nc) == true)
                {
                    // The extra sum row starts unchecked; its label is "冠亚" when
                    // ExceptGame(gameType, pk10_nc) is true and "总和" otherwise.
                    dataGridViewX_BetGroupConf.Rows.Add(false, "冠亚", "");
                }
                else
                {
                    dataGridViewX_BetGroupConf.Rows.Add(false, "总和", "");
                }

            }
            else
            {
                StructToForm(PlanConf_);
            }

            
        }
        /// <summary>
        /// 窗体数据合法性检测
        /// </summary>
        /// <returns></returns>
        public bool CheckThe()
        {
            // The checks run in order, and only the first failure shows a message before false is
            // returned.
            if (string.IsNullOrWhiteSpace(textBoxX_BetMoeny.Text))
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

        public string FormToStruct(GameType gameType, YouYi_Delegate.InIPlan setBet, YouYi_Delegate.InIPlanGroup setGroup)
        {
            if (CheckThe() == false)
            {
                // An empty string means validation failed, so callers must not treat it as XML.
                return "";
            }
            PlanInfo mPlanInfo = new PlanInfo();
            mPlanInfo.S_GameType = gameType;

            // Each line of the money box becomes one entry of StageMoney.
            mPlanInfo.StageMoney = Tu_string.ObjectToListString(textBoxX_BetMoeny.Text, "\r\n");

            if (mPlanInfo.ListGroup == null) mPlanInfo.ListGroup = new List<PlanGroup>();

            // Numbering starts at 1, so the rows become groups named 第1组, 第2组, and so on.
            int GroupIndex = 1;
            foreach (DataGridViewRow mDataGridViewRow in dataGridViewX_BetGroupConf.Rows)
            {

                PlanGroup mPlanGroup = new PlanGroup();
                mPlanGroup.GroupIndex = GroupIndex;


                List<int> gameScope = StaticTools.GetGameScopeLoation(gameType);
                
                //共用设置窗体到结构里面
                mPlanGroup.PlanInfo = GameTools.PlanGroupFormToConf(null, null, null, numericUpDown_FollowGameIndexNum);
                
                //设置名
                mPlanGroup.PlanInfo.S_GroupName = "第" + GroupIndex + "组";
                //设置位置开关
                mPlanGroup.PlanInfo.S_OpenState = Tu_string.TryParseBool(mDataGridViewRow.Cells[0].Value, false);

                
                string tstr = "";
                //把总合替换成 项目中总合的内容!
                if (mDataGridViewRow.Cells[1].Value != null && Tu_string.Contains_K(mDataGridViewRow.Cells[1].Value.ToString(), "总和", "总合", "冠亚"))
                {
                    // The sum label is stored as the number one past the last position: with a
                    // 10-position scope, "冠亚" or "总和" becomes "11".
                    tstr = Tu_string.Replace_K(mDataGridViewRow.Cells[1].Value.ToString(), (gameScope.Count + 1).ToString(), "总和", "总合" ,"冠亚");
                }
                else if (mDataGridViewRow.Cells[1].Value != null) tstr = mDataGridViewRow.Cells[1].Value.ToString();

                mPlanGroup.BetLocation = Tu_string.ObjectToListString(tstr);

               

                mPlanGroup.BetContent = new StructY.Struct_InWinContentCutMode();
                // Column 2 holds the route content for this group, while every group gets the same
                // CutMode from the combo.
                mPlanGroup.BetContent.CutContent = Tu_string.ObjectToListString(mDataGridViewRow.Cells[2].Value);
                //整体 修改进行方式

                mPlanGroup.BetContent.CutMode = comboBoxEx_warkenMode.ToCutMode();

                

                mPlanInfo.ListGroup.Add(mPlanGroup);


                GroupIndex++;
            }
            //计划设置窗口到结构里面
            mPlanInfo.S_OpenState = checkBox_OpenPlan.Checked;
            if (mPlanInfo.ListGroup.Count > 0 && mPlanInfo.ListGroup.First().BetContent != null)
            {
                // The combo text is rewritten from the first group's parsed CutMode, so it shows
                // the same mode name that was stored.
                comboBoxEx_warkenMode.Text = mPlanInfo.ListGroup.First().BetContent.CutMode.ToString();
            }

            #region 修改注数的
            // The optional callback can change the finished PlanInfo before it is serialized.
            if (setBet != null) setBet(mPlanInfo);
            #endregion


            return Class_Serialize.XmlSerializeObject(mPlanInfo);
        }
        public void StructToForm(String conf)
        {
            PlanInfo mPlanInfo = new PlanInfo();
            // The returned object replaces the fresh instance passed in as the type template.
            mPlanInfo = (PlanInfo)Class_Serialize.XmlDeserialization(conf, mPlanInfo);

            textBoxX_BetMoeny.Text = Tu_string.JoinList(mPlanInfo.StageMoney, "\r\n");

            //计划位置计作的可能
            List<int> gameScope = StaticTools.GetGameScopeLoation(mPlanInfo.S_GameType);

            //把格式组退回去
            if (mPlanInfo.R_PlanGroupList != null)
            {
                // The grid is rebuilt only when R_PlanGroupList exists; otherwise the rows already
                // shown stay as they are.
                dataGridViewX_BetGroupConf.Rows.Clear();
                foreach (PlanGroup TPlanGroup in mPlanInfo.R_PlanGroupList)
                {
                    // Groups without BetContent get no row, so the grid can end up with fewer rows
                    // than there are groups.
                    if (TPlanGroup.BetContent == null) continue;
                    // This undoes the mapping done in FormToStruct: with a 10-position scope,
                    // every "11" in the joined text becomes "冠亚" or "总和", following the same
                    // ExceptGame check as initialize.
                    String tlocal = Tu_string.JoinList(TPlanGroup.BetLocation, ",").Replace((gameScope.Count + 1).ToString(), StaticTools.ExceptGame(mPlanInfo.S_GameType, GameType.pk10_nc) == true ? "冠亚" : "总和");
                    dataGridViewX_BetGroupConf.Rows.Add(TPlanGroup.PlanInfo.S_OpenState, tlocal,
                    Tu_string.JoinList(TPlanGroup.BetContent.CutContent, ",")

                    );
                }

            }
            // The mode is read from the first group only when ListGroup has at least one group.
            if (mPlanInfo.ListGroup.Count > 0 && mPlanInfo.ListGroup.First().BetContent != null)
            {
                comboBoxEx_warkenMode.Text = mPlanInfo.ListGroup.First().BetContent.CutMode.ToString();
            }

            //整体计划
            GameTools.PlanConfTuForm(mPlanInfo, checkBox_OpenPlan, null, null, null, numericUpDown_FollowGameIndexNum, null, null);
        }

        public string ConfXml { get; set; }

        /// <summary>
        /// 自动装载配置
        /// </summary>
        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            // Configuration is loaded only when ConfXml has visible text, so a blank ConfXml
            // leaves the form as initialize left it.
            if (string.IsNullOrWhiteSpace(ConfXml) == false)
            {
                StructToForm(ConfXml);

            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Class_tools.Form_webBrowser mForm_webBrowser = new Class_tools.Form_webBrowser();
            PlanInfo mPlanInfo = new PlanInfo();

            // The title uses R_PlanName from a new PlanInfo, not from the plan currently being
            // edited.
            mForm_webBrowser.Text = "【" + mPlanInfo.R_PlanName + "】帮助说明";
            mForm_webBrowser.StartPosition = FormStartPosition.CenterParent;
            mForm_webBrowser.webUrl = "http://www.plan-help.example:88/help/006.html";
            // Show opens the help window without blocking, so this control stays usable while it
            // is open.
            mForm_webBrowser.Show();
        }
    }
}
