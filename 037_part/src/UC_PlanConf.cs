/*
 * A user control edits a betting plan as a grid of groups plus shared money and mode settings, and
 * converts it to and from XML. `initialize` fills the combo boxes and the two cut-mode dropdown
 * columns, then either seeds ten default rows or loads `PlanConf_` through `StructToForm`.
 * `FormToStruct` validates with `CheckThe`, builds a `PlanInfo` with one `PlanGroup` per grid row,
 * hands it to `setBet` and returns its XML. `StructToForm` runs the reverse path, while the `Load`
 * event reads the separate `ConfXml` property instead of `PlanConf`.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OpenForYouyi;
using Class_tools;
using StructY = OpenForYouyi.StructY;

namespace 高级号码切换投注
{
    public partial class UC_PlanConf : UserControl, I_UC_control
    {


        //2018年8月6日使用
        public string PlanConf
        {
            set
            {
                PlanConf_ = value;
            }
            get
            {
                return PlanConf_;
            }
        }
        /// <summary>
        /// When this is null, `initialize` builds a default grid instead of deserializing a saved
        /// plan.
        /// </summary>
        string PlanConf_ = null;





        #region 关于配置的内部方法

        /// <summary>
        /// 构造函数
        /// </summary>
        public UC_PlanConf()
        {
            InitializeComponent();
        }

        public void initialize(GameType gameType = GameType.pk10888)
        {
            var gridMenu = new Tu_DataGridViewMenuStrip(dataGridViewX_BetGroupConf, linkLabel2, textBoxX_BetMoeny);

            GameTools.PlanFormInitialize(comboBoxEx_PlanMode, comboBoxEx_DoubleMode, comboBoxEx_QQGconf);

            // The lists are cleared first so that calling `initialize` again does not duplicate
            // the dropdown items.
            切换方式.Items.Clear();
            投注位置切换方式.Items.Clear();

            // Both columns get the same list: each enum name that does not contain the lowercase
            // substring "no" (the match is case-sensitive).
            foreach (string item in Enum.GetNames(typeof(StructY.GroupCutMode)))
            {
                if (!item.Contains("no"))
                {
                    切换方式.Items.Add(item);
                    投注位置切换方式.Items.Add(item);
                }
            }

            #region 加载当前配置
            if (PlanConf_ == null)
            {
                dataGridViewX_BetGroupConf.Rows.Clear();
                // This seeds rows 1 to 10, each with the switch cell true, the selection cell
                // holding the row number and the cut-mode cell empty; the two bet-position cells
                // stay null.
                for (int i = 1; i <= 10; i++)
                {
                    dataGridViewX_BetGroupConf.Rows.Add(new object[] { true, i, "" });
                }
            }
            else
            {
                StructToForm(PlanConf_);
            }
            #endregion
        }

        #endregion

        public bool CheckThe()
        {
            // Only the first failing check shows a message, so an empty mode hides an empty
            // amount.
            if (Tu_string.IsNullOrWhiteSpace(comboBoxEx_DoubleMode.Text))
            {
                MessageBox.Show("金额切换方式是必选的..");
                return false;
            }
            else if (string.IsNullOrWhiteSpace(textBoxX_BetMoeny.Text))
            {
                MessageBox.Show("金额是必填的!");
                return false;
            }
            else
            {
                return true;
            }
        }

        public string FormToStruct(GameType gameType, YouYi_Delegate.InIPlan setBet,
             YouYi_Delegate.InIPlanGroup setGroup)
        {
            if (!CheckThe())
            {
                // An empty string signals failed validation, and in that case `setBet` is never
                // called.
                return "";
            }
            //投注方案
            PlanInfo planInfo = new PlanInfo();
            planInfo.S_GameType = gameType;
            if (planInfo.ListGroup == null)
            {
                planInfo.ListGroup = new List<PlanGroup>();
            }

            // This counts rows from 1, so three rows give groups 1, 2 and 3, named 第1组 to 第3组.
            int groupIndex = 1;//第几组
            PlanGroup group;
            foreach (DataGridViewRow item in dataGridViewX_BetGroupConf.Rows)
            {
                group = new PlanGroup();
                group.GroupIndex = groupIndex;

                // Every group reads the same text box and combo box, so all groups share one money
                // setup; only the name, open state and positions differ per row.
                group.PlanInfo = GameTools.PlanGroupFormToConf(textBoxX_BetMoeny, comboBoxEx_DoubleMode, null, null);//2.0的
                group.PlanInfo.S_GroupName = "第" + groupIndex + "组";
                group.PlanInfo.S_OpenState = Tu_string.TryParseBool(item.Cells[0].FormattedValue, false);//是否开启
                group.SelectLoation = new StructY.Struct_InWinContentCutMode()
                {
                    CutContent = Tu_string.ObjectToListString(item.Cells[选择位置.Index].Value, new string[] { "=" }),
                    CutMode = StaticTools.ToCutMode(item.Cells[切换方式.Index])
                };

                group.BetLocation = new StructY.Struct_InWinContentCutMode()
                {
                    CutContent = Tu_string.ObjectToListString(item.Cells[投注位置.Index].Value, new string[] { "=" }),
                    CutMode = StaticTools.ToCutMode(item.Cells[投注位置切换方式.Index])
                };

                planInfo.ListGroup.Add(group);
                groupIndex++;
            }
            //1704导入
            planInfo.S_PlanMode = BetPlanMode.不使用智能投注方式;
            planInfo.S_QQGconf = QiQiGunConf.不使用;
            GameTools.FormPlanInfoToConf(planInfo, checkBox_OpenPlan, comboBoxEx_PlanMode, comboBoxEx_QQGconf);
            //xml化  
            if (setBet != null)
            {
                setBet(planInfo);
            }
            // The result is the XML text that `StructToForm` later deserializes.
            return Class_Serialize.XmlSerializeObject(planInfo);
        }

        public void StructToForm(string conf)
        {
            PlanInfo planInfo = new PlanInfo();
            planInfo = (PlanInfo)Class_Serialize.XmlDeserialization(conf, planInfo);
            // If the group list is null, the grid keeps its current rows and only the other
            // controls are refreshed.
            if (planInfo.R_PlanGroupList != null)
            {
                dataGridViewX_BetGroupConf.Rows.Clear();

                foreach (var item in planInfo.R_PlanGroupList)
                {
                    var jcc = (PlanGroup)item;

                    var s1 = string.Join("=", jcc.SelectLoation.CutContent);
                    var s2 = string.Join("=", jcc.BetLocation.CutContent);

                    // Values follow the column order, and `CutMode.ToString()` yields enum names
                    // matching the dropdown items that `initialize` added from `Enum.GetNames`.
                    dataGridViewX_BetGroupConf.Rows.Add(new object[]{
                            //标题内容
　　　　                       jcc.PlanInfo.S_OpenState,
                              s1,
　　　　                   jcc.SelectLoation.CutMode.ToString(),
　　　　                s2,
　　　　                  jcc.BetLocation.CutMode.ToString(),
　　　　});
                }
            }
            //更新窗口值
            GameTools.PlanConfTuForm(planInfo, checkBox_OpenPlan, textBoxX_BetMoeny, comboBoxEx_DoubleMode, null, null, comboBoxEx_PlanMode, comboBoxEx_QQGconf);

        }

        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            // A blank `ConfXml` leaves the grid as `initialize` or the designer left it.
            if (!string.IsNullOrWhiteSpace(ConfXml))
            {
                StructToForm(this.ConfXml);
            }
        }

        #region I_UC_control 接口

        public string ConfXml { get; set; }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Class_tools.Form_webBrowser form = new Class_tools.Form_webBrowser();
            PlanInfo plan = new PlanInfo();
            // The title takes its plan name from a freshly constructed `PlanInfo`, not from the
            // current configuration.
            form.Text = "【" + plan.R_PlanName + "】帮助说明";
            form.StartPosition = FormStartPosition.CenterParent;

            form.webUrl = "http://help.example:88/help/016.html";
            form.Show();
        }
        #endregion
    }
}
