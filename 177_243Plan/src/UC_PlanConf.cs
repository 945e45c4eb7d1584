/*
 * A WinForms user control for editing one betting plan's settings, which converts between the
 * on-screen controls and an XML string. initialize fills the three combo boxes through GameTools
 * and then, if PlanConf holds text, loads it into the controls; the Load event does the same from
 * ConfXml. FormToStruct runs CheckThe and builds a PlanInfo with a single enabled group from the
 * amount box and the amount-switch mode. It then copies in the enable flag and the mode combos,
 * lets setBet adjust the result and serializes it. StructToForm is the reverse path.
 */
#region using namespace
using OpenForYouyi;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Class_tools;
#endregion

namespace _243_最长的长龙下注_Plan
{
    public partial class UC_PlanConf : UserControl,OpenForYouyi.I_UC_control
    {        
        /// <summary>
        /// 方案的配置参数
        /// </summary>
        private string PlanConf_;


        public string PlanConf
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


        /// <summary>
        /// 方案配置界面
        /// </summary>
        public UC_PlanConf()
        {
            InitializeComponent();
        }
   


        public void initialize(GameType gameType = GameType.无)
        {
           
            // Attaches a right-click helper to linkLabel2 and the amount text box; tmp is not
            // kept, so the helper is reached only through those controls.
            Tu_DataGridViewMenuStrip tmp = new Tu_DataGridViewMenuStrip(null, linkLabel2, this.textBoxX_BetMoeny);//添加翻倍testbox右键功能

            //初始化 
            {

                DataGridViewRow dgvRow = new DataGridViewRow();

                GameTools.PlanFormInitialize(this.comboBoxEx_PlanMode,
                     this.comboBoxEx_DoubleMode, this.comboBoxEx_QQGconf);

            }

            //插入数据
            if (PlanConf_ != null)
            {
                // Comes after PlanFormInitialize, so the combo boxes already hold their items when
                // the saved settings are applied.
                StructToForm(PlanConf_);
            }
        }


        /// <summary>
        /// 检查内容是否有效
        /// </summary>
        /// <returns></returns>
        public bool CheckThe()
        {

            // All three combo boxes must have a selection. The amount text is checked next, and
            // each failed check shows a message and returns false before any later check runs.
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
        ///  界面转为字符串结果
        /// </summary>
        /// <param name="gameType">游戏分类</param>
        /// <param name="setBet">对结构化对象干的预操作</param>
        /// <param name="setGroup">对所有组干的预操作</param>
        /// <returns>配置数据－字符串格式</returns>
        public string FormToStruct(GameType gameType, YouYi_Delegate.InIPlan setBet, YouYi_Delegate.InIPlanGroup setGroup)
        {
            if (!CheckThe())
            {
                // An empty string, not null, tells the caller the check failed, and no PlanInfo is
                // built.
                return "";
            }
            PlanInfo pi = new PlanInfo();

            pi.S_GameType = gameType;
            if (pi.ListGroup == null)
            {
                pi.ListGroup = new List<PlanGroup>();
            }
            int x = 1;

            {
                PlanGroup pgroup = new PlanGroup();
                // Only the amount box and the amount-switch mode feed the group here; the other
                // two group inputs are passed as null.
                pgroup.PlanInfo = GameTools.PlanGroupFormToConf(textBoxX_BetMoeny,
                      comboBoxEx_DoubleMode,
                      null, null
                                    );
                pgroup.PlanInfo.S_GroupName = "第1组";
                pgroup.PlanInfo.S_OpenState = true;
                pi.ListGroup.Add(pgroup);
                x++;
            }


            GameTools.FormPlanInfoToConf(pi, checkBox_OpenPlan, comboBoxEx_PlanMode,
                 comboBoxEx_QQGconf);

            // setBet runs on the finished PlanInfo just before serialization, so its changes end
            // up in the returned XML.
            if (setBet != null)
            {
                setBet(pi);
            }
            return Class_Serialize.XmlSerializeObject(pi);
        }


        /// <summary>
        /// 配置数据－字符串格式 转 界面
        /// </summary>
        /// <param name="conf">配置数据－字符串格式</param>
        public void StructToForm(string conf)
        {
            PlanInfo pi = new PlanInfo();
            // The new PlanInfo is handed to XmlDeserialization along with the text, and the
            // variable is replaced by the cast result.
            pi = (PlanInfo)Class_Serialize.XmlDeserialization(conf, pi);


            GameTools.PlanConfTuForm(pi, checkBox_OpenPlan, textBoxX_BetMoeny, comboBoxEx_DoubleMode, null, null, comboBoxEx_PlanMode, comboBoxEx_QQGconf);

        }



        public string ConfXml { get; set; }
        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            // A null or whitespace-only ConfXml leaves the controls as they are.
            if (!string.IsNullOrWhiteSpace(this.ConfXml))
            {
                StructToForm(ConfXml);
            }
        }

        

              

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Class_tools.Form_webBrowser h = new Class_tools.Form_webBrowser();
            PlanInfo pi = new PlanInfo();
            // A new PlanInfo is built only to read R_PlanName for the help window's title.
            h.Text = "【" + pi.R_PlanName + "】帮助说明";
            h.StartPosition = FormStartPosition.CenterParent;
            h.webUrl = "http://www.plan-help.example:88/help/243.html";
            h.Show();
        }
    }
   
}
