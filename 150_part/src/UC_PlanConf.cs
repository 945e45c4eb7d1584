/*
 * Edits one plan as a WinForms user control: a grid of groups (enabled flag, bet locations,
 * content), a multi-line money list, start and maximum money, an advance mode and an enable
 * checkbox. initialize fills the mode combo from the GroupCutMode enum names, then either seeds
 * one row per game location plus a disabled summary row, or loads PlanConf through StructToForm.
 * FormToStruct validates with CheckThe, builds a PlanInfo from the controls, hands it to the
 * setBet callback and returns its XML, while StructToForm fills the controls back from such XML.
 * The summary label ("冠亚" or "总和") is stored as the number one past the location count and turned
 * back into the label on load. On Load, a non-blank ConfXml is loaded the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi;
using StructY = OpenForYouyi.StructY;
using Class_tools;

namespace 双面组合路子
{
    public partial class UC_PlanConf : UserControl,I_UC_control
    {
        #region 构建
        /// <summary>
        /// Null means a new plan: initialize seeds default rows instead of deserializing.
        /// </summary>
        private string PlanConf_;
        public string PlanConf { get { return PlanConf_; } set { PlanConf_ = value; } } //计划数据
        #endregion

        #region 计划控制属性
        /// <summary>
        /// 计划015配置的XML字符串
        /// </summary>
        public string ConfXml { get; set; }
        #endregion

        #region 构建
        public UC_PlanConf()
        {
            InitializeComponent();
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 初化窗体中的控件
        /// </summary>
        /// <param name="gameType">游戏类型010，015，003</param>
        public void initialize(GameType gameType = GameType.TYPE_015)
        {

            Tu_DataGridViewMenuStrip yMenuStrip = new Tu_DataGridViewMenuStrip(this.dataGridViewX_BetGroupConf);
            DataGridViewRow dRow = new DataGridViewRow();
            GameTools.PlanFormInitialize();

            // Cleared first so a repeated initialize call does not list the mode names twice.
            comboBoxEx_warkenMode.Items.Clear();
            foreach (string MName in Enum.GetNames(typeof(StructY.GroupCutMode)))
            {
                comboBoxEx_warkenMode.Items.Add(MName);
            }


            if (this.PlanConf_ == null)//初始化新计划
            {
                this.dataGridViewX_BetGroupConf.Rows.Clear();
                //选择值
                foreach (var Giai in StaticTools.GetGameScopeLoation(gameType))
                {
                    // Cell values follow the column order: enabled flag, location, empty content.
                    this.dataGridViewX_BetGroupConf.Rows.Add(true, Giai,"");
                }
                // The extra summary row starts unchecked, and its label depends on the game type.
                if (gameType==GameType.TYPE_015)
                {
                    this.dataGridViewX_BetGroupConf.Rows.Add(false, "冠亚", "");
                }
                else
                {
                    this.dataGridViewX_BetGroupConf.Rows.Add(false, "总和", "");
                }
                    
            }
            else
            {
                this.StructToForm(PlanConf_);
            }

        }

        /// <summary>
        /// 检查窗体控件的值是否正确
        /// </summary>
        /// <returns></returns>
        public bool CheckThe()
        {
            //校验是否设置信息正确
            if (Class_tools.Tu_string.IsNullOrWhiteSpace(comboBoxEx_warkenMode.Text))
            {
                System.Windows.Forms.MessageBox.Show("进行方式是必须的!");
                return false;
            }
            return true;
        }



        /// <summary>
        /// 将窗体上的值FORM转移到Struct结构到窗体控件里面去，并序列化成XML字符串
        /// </summary>
        /// <returns>Struct序列化的XML字符串</returns>
        public string FormToStruct(OpenForYouyi.GameType gameType, OpenForYouyi.YouYi_Delegate.InIPlan setBet, OpenForYouyi.YouYi_Delegate.InIPlanGroup setGroup)
        {
            // An empty string, not XML, signals failed validation, and no callback is made.
            if (!CheckThe())
            {
                return "";
            }

            PlanInfo struct_PC = new PlanInfo();
            struct_PC.S_GameType = gameType;
            struct_PC.StartMoney = (double)numericUpDown_startMoney.Value;
            struct_PC.MaxMoney = (double)numericUpDown_MaxMoney.Value;
            //设置金额列表
            struct_PC.MoneyStr = Tu_string.ObjectToListString(this.textBox_money.Text, "\r\n");
            // Guards against a PlanInfo whose ListGroup starts out null before groups are
            // appended.
            if (struct_PC.ListGroup == null)
            {
                struct_PC.ListGroup = new List<PlanGroup>();
            }
            //设置配置信息           
            int id = 1;
            foreach (DataGridViewRow dr in this.dataGridViewX_BetGroupConf.Rows)
            {
                //组数据
                PlanGroup struct_group = new PlanGroup();

                // Groups are numbered from 1 in grid order, so the third row gets GroupIndex 3 and
                // the name "第3组".
                struct_group.GroupIndex = id;
                //选择位置

                List<int> Y = StaticTools.GetGameScopeLoation(gameType);


                    struct_group.PlanInfo = new StructY.Struct_PlanGroup();
                    struct_group.PlanInfo.S_GroupName = "第" + id + "组";
                //启用        
                struct_group.PlanInfo.S_OpenState = Class_tools.Tu_string.TryParseBool(dr.Cells[0].Value);

                string SelectValues = "";
                //选择位置
                if (dr.Cells[1].Value != null && Tu_string.Contains_K(dr.Cells[1].Value.ToString(), "总和","总合","冠亚"))
                {
                    // Summary labels are replaced by Y.Count + 1; with 10 locations, a cell
                    // reading "冠亚" is stored as "11".
                    SelectValues = Tu_string.Replace_K(dr.Cells[1].Value.ToString(), (Y.Count + 1).ToString(), "总和", "总合", "冠亚");
                }
                else if (dr.Cells[1].Value != null)
                {
                    SelectValues = dr.Cells[1].Value.ToString();
                }
                struct_group.BetLocation= Tu_string.ObjectToListString(SelectValues);
                struct_group.BetContent = new StructY.Struct_InWinContentCutMode();
                // Content comes from the third cell, and every group gets the same cut mode from
                // the single combo box.
                struct_group.BetContent.CutContent = Class_tools.Tu_string.ObjectToListString(dr.Cells[2].Value);                    //选择投注值内容
                struct_group.BetContent.CutMode = StaticTools.ToCutMode(this.comboBoxEx_warkenMode);
               
                struct_PC.ListGroup.Add(struct_group);//添加行
                id = id + 1;
            }
            struct_PC.S_OpenState = this.checkBox_OpenPlan.Checked;
            // Shows the mode actually stored, so the combo matches what was serialized.
            if(struct_PC.ListGroup.Count>0&& struct_PC.ListGroup.First().BetContent != null)
            {
                this.comboBoxEx_warkenMode.Text = struct_PC.ListGroup.First().BetContent.CutMode.ToString();
            }

            //回调设置计划
            if (setBet!=null)
            {
                // setGroup is not called here; only setBet receives the built plan.
                setBet(struct_PC);
            }
            return Class_Serialize.XmlSerializeObject(struct_PC);
        }

        /// <summary>
        /// 接受Xml字符串转成Struct
        /// </summary>
        /// <param name="conf"></param>
        public void StructToForm(string conf)
        {
            PlanInfo struct_PC = new PlanInfo();
            // The XML is deserialized into a PlanInfo, and its values then fill the controls one
            // by one.
            struct_PC = (PlanInfo)Class_Serialize.XmlDeserialization(conf, struct_PC);
            // Casts double to decimal; the NumericUpDown rejects a value outside its Minimum and
            // Maximum.
            this.numericUpDown_startMoney.Value = (decimal)(struct_PC.StartMoney);
            this.numericUpDown_MaxMoney.Value = (decimal)(struct_PC.MaxMoney);
            this.textBox_money.Text = Tu_string.JoinList(struct_PC.MoneyStr, "\r\n");
            //获取配置
            List<int> Y = StaticTools.GetGameScopeLoation(struct_PC.S_GameType);

            // Rows are cleared only when a group list exists, and groups without BetContent are
            // skipped, so the grid can end up with fewer rows than the stored groups.
            if (struct_PC.R_PlanGroupList != null)
            {
                this.dataGridViewX_BetGroupConf.Rows.Clear();
                PlanGroup struct_PC_group;
                foreach (IPlanGroup struct_PC_group_I in struct_PC.R_PlanGroupList)
                {
                    struct_PC_group = (PlanGroup)struct_PC_group_I;
                    if (struct_PC_group.BetContent != null)
                    {
                        // Reverses the summary mapping: with 10 locations, "1,11" becomes "1,冠亚"
                        // for TYPE_015, or "1,总和" for other game types.
                        string Location = Tu_string.JoinList(struct_PC_group.BetLocation, ",").Replace((Y.Count + 1).ToString(), struct_PC.S_GameType == GameType.TYPE_015 ? "冠亚" : "总和");
                        string Content=Tu_string.JoinList(struct_PC_group.BetContent.CutContent, ",");
                        this.dataGridViewX_BetGroupConf.Rows.Add(struct_PC_group.PlanInfo.S_OpenState, Location, Content);
                    }
                }
                    
            }
            //设置投注方式
            if (struct_PC.ListGroup.Count > 0 && struct_PC.ListGroup.First().BetContent != null)
            {
                this.comboBoxEx_warkenMode.Text = struct_PC.ListGroup.First().BetContent.CutMode.ToString();
            }

            GameTools.PlanConfTuForm(struct_PC, this.checkBox_OpenPlan);
        }



        #endregion 公共方法

        #region 加载事件
        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            // Lets a host set ConfXml before the control loads, and the controls are filled when
            // it does.
            if (!string.IsNullOrWhiteSpace(this.ConfXml))
            {
                this.StructToForm(this.ConfXml);
            }
        }
        #endregion

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Form_webBrowser form = new Form_webBrowser();//初始化浏览器
            PlanInfo pn = new PlanInfo();
            // The window title uses the plan name from a freshly created PlanInfo, not from the
            // plan being edited.
            form.Text = "【" +pn.R_PlanName+ "】帮助说明";
            form.StartPosition=FormStartPosition.CenterParent;
            form.webUrl = "http://help.example:88/help/006.html";
            form.Show();
        }
    }
}
