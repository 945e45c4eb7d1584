/*
 * Edits one plan's settings in a form control and converts them to and from an XML string through
 * the I_UC_control members. initialize builds one checkbox column per drawn position for the game
 * type and fills the number-mapping grid. FormToStruct checks the form with CheckThe, builds plan
 * groups from the single position row, attaches the mapping rows and serializes the result.
 * StructToForm reverses this: it deserializes, rebuilds the grids through initialize, then writes
 * back positions, amounts, mode, counters and mappings. On Load the control restores itself from
 * ConfXml, so the host must set ConfXml before the control loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using Class_tools;
using OpenForYouyi;
using StructY = OpenForYouyi.StructY;

namespace 尾数遗漏大于设定
{
    public class UC_PlanConf : UserControl, I_UC_control
    {
        /// <summary>
        /// 配置序列化信息
        /// </summary>
        string PlanConf_;

        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_BetMoeny;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_DoubleMode;
        private DevComponents.DotNetBar.LabelX labelX4;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OpenPlan;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridView_LoationOpen;
        private DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn 第1名;
        private DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn 第2名;
        private DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn 第3名;
        private DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn 第4名;
        private DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn 第5名;
        private DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn 第六名;
        private DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn 第7名;
        private DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn 第8名;
        private DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn 第9名;
        private DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn 第10名;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDown_getNum;
        private System.Windows.Forms.NumericUpDown numericUpDown_maxApperNum;
        private System.Windows.Forms.Label label2;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridView_InNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn 开奖号码;
        private System.Windows.Forms.DataGridViewTextBoxColumn 对应号码;

        public string PlanConf
        {
            get { return PlanConf_; }
            set { PlanConf_ = value; }
        }

        private System.ComponentModel.IContainer components = null;

        public UC_PlanConf()
        {
            InitializeComponent();
        }

        #region 实现接口I_UC_control
        /// <summary>
        /// 控件初始化
        /// </summary>
        public void initialize(OpenForYouyi.GameType gameType = GameType.kl10_pc28)
        {
            // The ten designer columns are dropped and replaced by as many columns as the game
            // type reports, so FormToStruct's column count matches only if the same game type is
            // used later.
            dataGridView_LoationOpen.Columns.Clear();

            int 定位开奖列数 = new GameTools().GetGameWinningNum(gameType);
            string column号码 = "名";
            // Header suffix is 名 for kl10_pc28 and 球 otherwise; with a count of 5 the headers
            // become 第1球 through 第5球.
            if (gameType != GameType.kl10_pc28)
            {
                column号码 = "球";
            }
            dataGridView_LoationOpen.Rows.Clear();
            for (int i = 1; i <= 定位开奖列数; i++)
            {
                DataGridViewCheckBoxXColumn column = new DataGridViewCheckBoxXColumn();
                column.HeaderText = @"第" + i + column号码;
                dataGridView_LoationOpen.Columns.Add(column);
            }
            // Exactly one row is added; FormToStruct and StructToForm read and write row 0 only.
            dataGridView_LoationOpen.Rows.Add();
            // These helpers are created for their hookup with the grids, the link label and the
            // amount box; the instances are not stored after this method.
            Tu_DataGridViewMenuStrip menu1 = new Tu_DataGridViewMenuStrip(dataGridView_LoationOpen, linkLabel2, textBoxX_BetMoeny);
            new Tu_DataGridViewMenuStrip(dataGridView_InNum, linkLabel2, textBoxX_BetMoeny);
            GameTools.PlanFormInitialize(null, comboBoxEx_DoubleMode, null);
            // The mapping grid is filled only when empty, so later calls leave user edits alone;
            // StructToForm still clears and refills it afterwards.
            if (dataGridView_InNum.Rows.Count < 1)
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                List<int> list = StaticTools.GetGameScopeNum(gameType);
                foreach (var item in list)
                {
                    // Dictionary.Add throws if the scope list repeats a number.
                    dic.Add(item.ToString(), item.ToString());
                }
                //如果是北京赛车的时候需要把list里面的很多重复的数字进行遗漏
                if (gameType == GameType.pk10)
                {
                    // For pk10 each value maps to its last digit while the key keeps the full
                    // number, so 10 becomes the row 10=0 and 7 stays 7=7.
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (dic.ContainsKey(list[i].ToString()))
                        {
                            dic[list[i].ToString()] = (list[i] % 10).ToString();
                        }
                        list[i] = list[i] % 10;
                    }
                    list = list.Distinct().ToList();
                }
                dataGridView_InNum.Rows.Clear();
                foreach (var item in dic)
                {
                    dataGridView_InNum.Rows.Add(new object[] { item.Key, item.Value });
                }
            }
        }

        /// <summary>
        /// 验证界面配置的合法性
        /// </summary>
        /// <returns></returns>
        public bool CheckThe()
        {
            //验证一下下拉选项框中的选项是否有被选择，判断是否为空，如果为空，提示：“请选择某某下拉选项”
            if (Tu_string.IsNullOrWhiteSpace(comboBoxEx_DoubleMode))
            {
                // Validation stops at the first missing field; the amount box is checked only for
                // blank text, not for its format.
                MessageBox.Show("金额切换方式是必选的..");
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
        /// 界面配置生成约定结构
        /// </summary>
        /// <param name="gameType">游戏类型</param>
        /// <param name="setBet"> 用来设定计划头部值</param>
        /// <param name="setGroup">用来给每个下级的计划进行初始化</param>
        /// <returns></returns>
        public string FormToStruct(GameType gameType, YouYi_Delegate.InIPlan setBet, YouYi_Delegate.InIPlanGroup setGroup)
        {
            if (CheckThe() == false)
            {
                // A failed check yields an empty string rather than an exception, so callers must
                // test for it.
                return "";
            }

            PlanInfo info = new PlanInfo();
            info.S_GameType = gameType;
            if (info.ListGroup == null)
            {
                info.ListGroup = new List<PlanGroup>();
            }
            // Index advances only when a group is added, so group numbers and LoationIndex run 1,
            // 2, 3 without gaps; a skipped blank cell in column 2 would give column 3 the index 2.
            int Index = 1;
            int count = new GameTools().GetGameWinningNum(gameType);
            for (int i = 0; i < count; i++)
            {
                // Row 0 is the only row initialize creates.
                DataGridViewRow row = dataGridView_LoationOpen.Rows[0];
                PlanGroup group = new PlanGroup();
                group.GroupIndex = Index;
                if (string.IsNullOrWhiteSpace(row.Cells[i].FormattedValue.ToString()) == false)
                {
                    group.PlanInfo = new StructY.Struct_PlanGroup();

                    group.PlanInfo.S_GroupName = @"第" + Index + "组";
                    // The open state comes from the cell's formatted value, so an unchecked
                    // position still yields a group, with state false.
                    group.PlanInfo.S_OpenState = Tu_string.TryParseBool(row.Cells[i].FormattedValue);

                    group.PlanInfo.BetMoney = new StructY.Struct_InWinContentCutMode();
                    // The same amount list, switch mode and two counters are copied into every
                    // group, which is why StructToForm can restore them from the first group
                    // alone.
                    group.PlanInfo.BetMoney.CutContent = Tu_string.ToListString(textBoxX_BetMoeny.Text);//获取投注金额
                    // Enum.Parse throws if the combo text is not a GroupCutMode name.
                    group.PlanInfo.BetMoney.CutMode = (StructY.GroupCutMode)Enum.Parse(typeof(StructY.GroupCutMode), comboBoxEx_DoubleMode.Text);//获取金额切换方式
                    group.PlanInfo.S_MonitorGameIndex = 0;//监控到方案就立即投注，如果要 等待注数百分比打到可以投注则使用，自动计算
                    group.PlanInfo.S_FollowGameIndexNum = 0;//用于 反投的时候设定一个多少注开始抢单的注数

                    group.LoationIndex = Index;
                    group.NoApperNum = (int)numericUpDown_getNum.Value;
                    group.MinNoApperGameIndexNum = (int)numericUpDown_maxApperNum.Value;


                    info.ListGroup.Add(group);
                    Index++;
                }

            }
            info.NumInNum = new List<string>();
            foreach (DataGridViewRow row in dataGridView_InNum.Rows)
            {
                // Each mapping row is stored as key=value, for example 10=0; StructToForm splits
                // it again at the equals sign.
                info.NumInNum.Add(Tu_string.TryParseString(row.Cells[0].Value) + "=" + Tu_string.TryParseString(row.Cells[1].Value));
            }
            info.S_GameType = gameType;
            info.S_OpenState = checkBox_OpenPlan.Checked;
            //目前不暴露模式，默认智能倍投
            info.S_PlanMode = BetPlanMode.倍投;
            info.S_QQGconf = QiQiGunConf.智能倍投;
            if (setBet != null)
            {
                // The caller gets the finished PlanInfo before serialization so it can adjust
                // header values.
                setBet(info);
            }
            return Class_Serialize.XmlSerializeObject(info);
        }

        /// <summary>
        /// 约定结构转界面
        /// </summary>
        /// <param name="conf">约定结构字符串</param>
        public void StructToForm(string conf)
        {
            //转换结构
            PlanInfo info = new PlanInfo();
            // The fresh PlanInfo is passed as the target type for deserialization.
            info = (PlanInfo)Class_Serialize.XmlDeserialization(conf, info);
            // initialize runs first so the position columns exist before their cells are set.
            initialize(info.S_GameType);
            if (info.R_PlanGroupList != null)
            {
                foreach (var item in info.ListGroup)
                {
                    // LoationIndex is 1-based; entries beyond the current column count are skipped
                    // instead of indexing out of range.
                    if (item.LoationIndex <= dataGridView_LoationOpen.Rows[0].Cells.Count)
                    {
                        dataGridView_LoationOpen.Rows[0].Cells[item.LoationIndex - 1].Value =
                                       item.PlanInfo.S_OpenState;
                    }
                }

            }
            checkBox_OpenPlan.Checked = info.S_OpenState;
            // First() throws when the saved plan has no groups.
            if (info.ListGroup.First().PlanInfo.BetMoney != null)
            {
                textBoxX_BetMoeny.Text = info.ListGroup.First().PlanInfo.BetMoney.CutContent.JoinList("\r\n");

            }
            if (info.ListGroup.First().PlanInfo.BetMoney != null)
            {
                comboBoxEx_DoubleMode.Text = info.ListGroup.First().PlanInfo.BetMoney.CutMode.ToString();
            }
            // NumericUpDown.Value throws if the saved number lies outside the control's 0 to
            // 88888888 range.
            numericUpDown_getNum.Value = info.ListGroup.First().NoApperNum;
            numericUpDown_maxApperNum.Value = info.ListGroup.First().MinNoApperGameIndexNum;
            if (info.ListGroup.First().PlanInfo.BetMoney != null)
            {
                comboBoxEx_DoubleMode.Text = info.ListGroup.First().PlanInfo.BetMoney.CutMode.ToString();
            }
            // Saved mappings replace the default rows that initialize added.
            dataGridView_InNum.Rows.Clear();
            foreach (var item in info.NumInNum)
            {
                dataGridView_InNum.Rows.Add(new object[]{    Tu_string.GetLeft_k(item,"="),
                    Tu_string.GetRight_K(item,"=")});
            }
        }
        /// <summary>
        /// 计划页面初始化以后的配置信息，用来恢复界面的配置
        /// </summary>
        public string ConfXml
        {
            get
            {
                return ac;
            }
            set
            {
                ac = value;
            }
        }
        /// <summary>
        /// Backing field for ConfXml, set by the host and read in the Load handler.
        /// </summary>
        string ac;
        #endregion 实现接口I_UC_control

        /// <summary>
        /// 加载界面加载完成，要把配置恢复过来
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            // A blank ConfXml leaves the form as initialize or the designer left it.
            if (string.IsNullOrWhiteSpace(ConfXml) == false)
            {
                StructToForm(ConfXml);
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Form_webBrowser for_form = new Form_webBrowser();

            PlanInfo info = new PlanInfo();
            // The title uses R_PlanName from a new PlanInfo, not from the current configuration.
            for_form.Text = @"【" + info.R_PlanName + "】" + "帮助说明";
            for_form.StartPosition = FormStartPosition.CenterParent;
            for_form.webUrl = "http://www.plan-help.example:88/help/034.html";
            for_form.Show();
        }

        protected override void Dispose(bool disposing)
        {
            // components is null unless the designer created one; the child controls are disposed
            // through base.Dispose.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout; the ten position columns created here are replaced as soon
        /// as initialize runs.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_BetMoeny = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.comboBoxEx_DoubleMode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.checkBox_OpenPlan = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.dataGridView_LoationOpen = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.第1名 = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            this.第2名 = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            this.第3名 = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            this.第4名 = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            this.第5名 = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            this.第六名 = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            this.第7名 = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            this.第8名 = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            this.第9名 = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            this.第10名 = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDown_getNum = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_maxApperNum = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.dataGridView_InNum = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.开奖号码 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.对应号码 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_LoationOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_getNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_maxApperNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_InNum)).BeginInit();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(279, 81);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(66, 18);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "投注金额:";
            // 
            // textBoxX_BetMoeny
            // 
            this.textBoxX_BetMoeny.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxX_BetMoeny.Border.Class = "TextBoxBorder";
            this.textBoxX_BetMoeny.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_BetMoeny.Location = new System.Drawing.Point(280, 103);
            this.textBoxX_BetMoeny.Multiline = true;
            this.textBoxX_BetMoeny.Name = "textBoxX_BetMoeny";
            this.textBoxX_BetMoeny.PreventEnterBeep = true;
            this.textBoxX_BetMoeny.Size = new System.Drawing.Size(205, 113);
            this.textBoxX_BetMoeny.TabIndex = 2;
            // 
            // comboBoxEx_DoubleMode
            // 
            this.comboBoxEx_DoubleMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEx_DoubleMode.DisplayMember = "Text";
            this.comboBoxEx_DoubleMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx_DoubleMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx_DoubleMode.FormattingEnabled = true;
            this.comboBoxEx_DoubleMode.ItemHeight = 15;
            this.comboBoxEx_DoubleMode.Location = new System.Drawing.Point(329, 222);
            this.comboBoxEx_DoubleMode.Name = "comboBoxEx_DoubleMode";
            this.comboBoxEx_DoubleMode.Size = new System.Drawing.Size(156, 21);
            this.comboBoxEx_DoubleMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx_DoubleMode.TabIndex = 8;
            // 
            // labelX4
            // 
            this.labelX4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(248, 222);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(95, 21);
            this.labelX4.TabIndex = 7;
            this.labelX4.Text = "金额切换方式:";
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(434, 353);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(65, 12);
            this.linkLabel1.TabIndex = 11;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "使用帮助？";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // checkBox_OpenPlan
            // 
            this.checkBox_OpenPlan.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_OpenPlan.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_OpenPlan.Location = new System.Drawing.Point(5, 1);
            this.checkBox_OpenPlan.Name = "checkBox_OpenPlan";
            this.checkBox_OpenPlan.Size = new System.Drawing.Size(60, 23);
            this.checkBox_OpenPlan.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_OpenPlan.TabIndex = 12;
            this.checkBox_OpenPlan.Text = "启用";
            // 
            // linkLabel2
            // 
            this.linkLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(351, 83);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(71, 12);
            this.linkLabel2.TabIndex = 17;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "自动翻倍5次";
            // 
            // dataGridView_LoationOpen
            // 
            this.dataGridView_LoationOpen.AllowUserToDeleteRows = false;
            this.dataGridView_LoationOpen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_LoationOpen.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_LoationOpen.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_LoationOpen.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_LoationOpen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_LoationOpen.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.第1名,
            this.第2名,
            this.第3名,
            this.第4名,
            this.第5名,
            this.第六名,
            this.第7名,
            this.第8名,
            this.第9名,
            this.第10名});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_LoationOpen.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_LoationOpen.EnableHeadersVisualStyles = false;
            this.dataGridView_LoationOpen.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.dataGridView_LoationOpen.Location = new System.Drawing.Point(18, 30);
            this.dataGridView_LoationOpen.Name = "dataGridView_LoationOpen";
            this.dataGridView_LoationOpen.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_LoationOpen.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView_LoationOpen.RowHeadersVisible = false;
            this.dataGridView_LoationOpen.RowTemplate.Height = 23;
            this.dataGridView_LoationOpen.Size = new System.Drawing.Size(467, 43);
            this.dataGridView_LoationOpen.TabIndex = 20;
            // 
            // 第1名
            // 
            this.第1名.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Bottom;
            this.第1名.Checked = true;
            this.第1名.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.第1名.CheckValue = null;
            this.第1名.HeaderText = "第1名";
            this.第1名.Name = "第1名";
            this.第1名.ReadOnly = true;
            // 
            // 第2名
            // 
            this.第2名.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Bottom;
            this.第2名.Checked = true;
            this.第2名.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.第2名.CheckValue = null;
            this.第2名.HeaderText = "第2名";
            this.第2名.Name = "第2名";
            this.第2名.ReadOnly = true;
            // 
            // 第3名
            // 
            this.第3名.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Bottom;
            this.第3名.Checked = true;
            this.第3名.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.第3名.CheckValue = null;
            this.第3名.HeaderText = "第3名";
            this.第3名.Name = "第3名";
            this.第3名.ReadOnly = true;
            // 
            // 第4名
            // 
            this.第4名.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Bottom;
            this.第4名.Checked = true;
            this.第4名.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.第4名.CheckValue = null;
            this.第4名.HeaderText = "第4名";
            this.第4名.Name = "第4名";
            this.第4名.ReadOnly = true;
            // 
            // 第5名
            // 
            this.第5名.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Bottom;
            this.第5名.Checked = true;
            this.第5名.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.第5名.CheckValue = null;
            this.第5名.HeaderText = "第5名";
            this.第5名.Name = "第5名";
            this.第5名.ReadOnly = true;
            // 
            // 第六名
            // 
            this.第六名.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Bottom;
            this.第六名.Checked = true;
            this.第六名.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.第六名.CheckValue = null;
            this.第六名.HeaderText = "第6名";
            this.第六名.Name = "第六名";
            this.第六名.ReadOnly = true;
            // 
            // 第7名
            // 
            this.第7名.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Bottom;
            this.第7名.Checked = true;
            this.第7名.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.第7名.CheckValue = null;
            this.第7名.HeaderText = "第7名";
            this.第7名.Name = "第7名";
            this.第7名.ReadOnly = true;
            // 
            // 第8名
            // 
            this.第8名.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Bottom;
            this.第8名.Checked = true;
            this.第8名.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.第8名.CheckValue = null;
            this.第8名.HeaderText = "第8名";
            this.第8名.Name = "第8名";
            this.第8名.ReadOnly = true;
            // 
            // 第9名
            // 
            this.第9名.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Bottom;
            this.第9名.Checked = true;
            this.第9名.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.第9名.CheckValue = null;
            this.第9名.HeaderText = "第9名";
            this.第9名.Name = "第9名";
            this.第9名.ReadOnly = true;
            // 
            // 第10名
            // 
            this.第10名.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Bottom;
            this.第10名.Checked = true;
            this.第10名.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.第10名.CheckValue = null;
            this.第10名.HeaderText = "第10名";
            this.第10名.Name = "第10名";
            this.第10名.ReadOnly = true;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(300, 252);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 12);
            this.label1.TabIndex = 21;
            this.label1.Text = "尾号选号数量:";
            // 
            // numericUpDown_getNum
            // 
            this.numericUpDown_getNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_getNum.Location = new System.Drawing.Point(389, 249);
            this.numericUpDown_getNum.Maximum = new decimal(new int[] {
            88888888,
            0,
            0,
            0});
            this.numericUpDown_getNum.Name = "numericUpDown_getNum";
            this.numericUpDown_getNum.Size = new System.Drawing.Size(96, 21);
            this.numericUpDown_getNum.TabIndex = 22;
            // 
            // numericUpDown_maxApperNum
            // 
            this.numericUpDown_maxApperNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_maxApperNum.Location = new System.Drawing.Point(389, 275);
            this.numericUpDown_maxApperNum.Maximum = new decimal(new int[] {
            88888888,
            0,
            0,
            0});
            this.numericUpDown_maxApperNum.Name = "numericUpDown_maxApperNum";
            this.numericUpDown_maxApperNum.Size = new System.Drawing.Size(96, 21);
            this.numericUpDown_maxApperNum.TabIndex = 24;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(323, 278);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 23;
            this.label2.Text = "最少遗漏:";
            // 
            // dataGridView_InNum
            // 
            this.dataGridView_InNum.AllowUserToAddRows = false;
            this.dataGridView_InNum.AllowUserToDeleteRows = false;
            this.dataGridView_InNum.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_InNum.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_InNum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_InNum.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.开奖号码,
            this.对应号码});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_InNum.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView_InNum.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.dataGridView_InNum.Location = new System.Drawing.Point(18, 83);
            this.dataGridView_InNum.Name = "dataGridView_InNum";
            this.dataGridView_InNum.RowHeadersVisible = false;
            this.dataGridView_InNum.RowTemplate.Height = 23;
            this.dataGridView_InNum.Size = new System.Drawing.Size(224, 282);
            this.dataGridView_InNum.TabIndex = 25;
            // 
            // 开奖号码
            // 
            this.开奖号码.HeaderText = "开奖号码";
            this.开奖号码.Name = "开奖号码";
            // 
            // 对应号码
            // 
            this.对应号码.HeaderText = "对应号码";
            this.对应号码.Name = "对应号码";
            // 
            // UC_PlanConf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView_InNum);
            this.Controls.Add(this.numericUpDown_maxApperNum);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericUpDown_getNum);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridView_LoationOpen);
            this.Controls.Add(this.linkLabel2);
            this.Controls.Add(this.checkBox_OpenPlan);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.comboBoxEx_DoubleMode);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.textBoxX_BetMoeny);
            this.Controls.Add(this.labelX1);
            this.Name = "UC_PlanConf";
            this.Size = new System.Drawing.Size(502, 368);
            this.Load += new System.EventHandler(this.UC_PlanConf_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_LoationOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_getNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_maxApperNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_InNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
