/*
 * A Windows Forms user control for editing a plan: a grid with one row per group (on/off, selected
 * positions, switch mode, bet positions, switch mode), plus money, monitor count, switch mode and
 * plan options that every group shares. initialize fills the combo boxes, then either seeds ten
 * default rows or restores the grid from PlanConf_. FormToStruct validates with CheckThe, builds a
 * PlanInfo from every real grid row and the shared controls, passes it to the optional callback
 * and returns it as XML. StructToForm reverses this from XML. The Load handler restores from
 * ConfXml, which is a separate property from PlanConf.
 */
using Class_tools;
using OpenForYouyi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace 位置相加切换
{
    /// <summary>
    /// 计划配置窗口
    /// </summary>
    public class UC_PlanConf : UserControl, I_UC_control
    {
        /// <summary>
        /// Backing field for PlanConf; null tells initialize to seed default rows instead of
        /// restoring saved XML.
        /// </summary>
        private string PlanConf_;

        /// <summary>
        /// 【I_UC_control接口实现】计划配置内容
        /// </summary>
        public string PlanConf
        {
            get { return PlanConf_; }
            set { PlanConf_ = value; }
        }

        public UC_PlanConf()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 窗体初始化
        /// </summary>
        /// <param name="gameType">游戏类型</param>
        public void initialize(GameType gameType = GameType.加拿大pk10)
        {
            //-----右击菜单
            Tu_DataGridViewMenuStrip ss = new Tu_DataGridViewMenuStrip(dataGridViewX_BetGroupConf, linkLabel2, textBoxX_BetMoeny);

            //----加载数据
            {
                // Runs before StructToForm so the combo boxes that PlanConfTuForm later writes
                // into are already filled.
                GameTools.PlanFormInitialize(comboBoxEx_PlanMode, comboBoxEx_DoubleMode, comboBoxEx_QQGconf);

                //----初始化配置表格
                if (PlanConf_ == null)
                {
                    // Each default row follows the column order: off, empty positions, first
                    // switch mode, empty bet positions, first switch mode.
                    dataGridViewX_BetGroupConf.Rows.Clear();
                    for (int i = 0; i < 10; i++)
                    {
                        dataGridViewX_BetGroupConf.Rows.Add(false, "", "不中切换_中重置", "", "不中切换_中重置");
                    }
                }
                else
                {
                    StructToForm(PlanConf_);
                }
            }
        }

        /// <summary>
        /// 检查输入的合法性
        /// </summary>
        /// <returns>true-检查通过,false-检查未通过</returns>
        public bool CheckThe()
        {
            //----检查下拉框
            if (Tu_string.IsNullOrWhiteSpace(comboBoxEx_DoubleMode, comboBoxEx_PlanMode, comboBoxEx_QQGconf))
            {
                // Each failed check shows its own message and returns false at once, so only the
                // first problem is reported.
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
        /// 计划配置_界面数据转结构
        /// </summary>
        /// <param name="gameType"></param>
        /// <param name="setBet"></param>
        /// <param name="setGroup"></param>
        /// <returns></returns>
        public string FormToStruct(GameType gameType, YouYi_Delegate.InIPlan setBet, YouYi_Delegate.InIPlanGroup setGroup)
        {
            // An empty string means validation failed and CheckThe has already shown a message, so
            // callers must not treat it as XML.
            if (!CheckThe())
            {
                return "";
            }
            else
            {
                PlanInfo plan = new PlanInfo();

                plan.S_GameType = gameType;

                if (plan.ListGroup == null)
                {
                    plan.ListGroup = new List<PlanGroup>();
                }

                // Counts only real rows, so the new-row placeholder skipped below gets no number;
                // ten rows become groups 1 to 10, named "第1组" to "第10组".
                int i = 1;
                foreach (DataGridViewRow item in dataGridViewX_BetGroupConf.Rows)
                {
                    if (item.IsNewRow) { continue; }

                    PlanGroup planStruct = new PlanGroup();

                    planStruct.GroupIndex = i;

                    planStruct.PlanInfo = new OpenForYouyi.StructY.Struct_PlanGroup();
                    planStruct.PlanInfo.S_GroupName = "第" + i + "组";
                    // Reads the displayed checkbox value and falls back to false when it can't be
                    // parsed.
                    planStruct.PlanInfo.S_OpenState = Tu_string.TryParseBool(item.Cells[0].FormattedValue, false);

                    planStruct.PlanInfo.BetMoney = new OpenForYouyi.StructY.Struct_InWinContentCutMode();
                    // The money list, money switch mode and monitor count come from the shared
                    // controls, so every group gets the same values.
                    planStruct.PlanInfo.BetMoney.CutContent = Tu_string.ToListString(textBoxX_BetMoeny.Text);
                    planStruct.PlanInfo.BetMoney.CutMode = StaticTools.ToCutMode(comboBoxEx_DoubleMode);
                    planStruct.PlanInfo.S_MonitorGameIndex = (int)numericUpDown_MonitorGameIndex.Value;
                    planStruct.PlanInfo.S_FollowGameIndexNum = 0;

                    planStruct.CutIndex = new OpenForYouyi.StructY.Struct_InWinContentCutMode();
                    // Cells 1 to 4 map to the position text, its switch mode, the bet position
                    // text and its switch mode. The text is split on "=", matching the
                    // JoinList("=") in StructToForm so the round trip is preserved.
                    planStruct.CutIndex.CutContent = Tu_string.ObjectToListString(item.Cells[1].Value, "=");
                    planStruct.CutIndex.CutMode = StaticTools.ToCutMode(item.Cells[2]);

                    planStruct.BetLocation = new OpenForYouyi.StructY.Struct_InWinContentCutMode();
                    planStruct.BetLocation.CutContent = Tu_string.ObjectToListString(item.Cells[3].Value, "=");
                    planStruct.BetLocation.CutMode = StaticTools.ToCutMode(item.Cells[4]);

                    plan.ListGroup.Add(planStruct);

                    i++;
                }

                // Copies the enable checkbox and the plan-mode and QQG combo boxes into the plan
                // after the groups are built.
                GameTools.FormPlanInfoToConf(plan, checkBox_OpenPlan, comboBoxEx_PlanMode, comboBoxEx_QQGconf);

                // The callback runs before serialization, so any change it makes to plan ends up
                // in the returned XML.
                if (setBet != null) { setBet(plan); }

                string conf = Class_Serialize.XmlSerializeObject(plan);
                return conf;
            }
        }

        /// <summary>
        /// 把XML配置反序列化到窗体控件上
        /// </summary>
        /// <param name="conf"></param>
        public void StructToForm(string conf)
        {
            PlanInfo plan = new PlanInfo();

            // The result replaces the fresh PlanInfo, so the fields read below come from the XML.
            plan = ((PlanInfo)Class_Serialize.XmlDeserialization(conf, plan));

            //----组内容
            if (plan.R_PlanGroupList != null)
            {
                // The grid is cleared and rebuilt only in this branch; otherwise the rows already
                // shown stay unchanged.
                dataGridViewX_BetGroupConf.Rows.Clear();
                foreach (var item in plan.ListGroup)
                {
                    // Each switch mode is written as its ToString text, so it has to match one of
                    // the combo column items to show as selected.
                    dataGridViewX_BetGroupConf.Rows.Add(item.PlanInfo.S_OpenState, item.CutIndex.CutContent.JoinList("="), item.CutIndex.CutMode.ToString(), item.BetLocation.CutContent.JoinList("="), item.BetLocation.CutMode.ToString());
                }
            }

            //----计划设置
            {
                // Restores the shared controls; the null fills a control slot that this form does
                // not have.
                GameTools.PlanConfTuForm(plan, checkBox_OpenPlan, textBoxX_BetMoeny, comboBoxEx_DoubleMode,
                    numericUpDown_MonitorGameIndex, null, comboBoxEx_PlanMode, comboBoxEx_QQGconf);
            }
        }

        /// <summary>
        /// Read only by the Load handler; it is independent of PlanConf and initialize.
        /// </summary>
        public string ConfXml { get; set; }

        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            // Blank or null XML leaves the grid and the controls as initialize set them.
            if (!string.IsNullOrWhiteSpace(ConfXml))
            {
                StructToForm(ConfXml);
            }
        }
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Form_webBrowser frm = new Form_webBrowser();
            // A new PlanInfo is created only to supply R_PlanName for the help window title.
            PlanInfo wan = new PlanInfo();
            frm.Text = "【" + wan.R_PlanName + "】帮助说明";
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.webUrl = "http://www.help-site.example:88/help/014.html";
            frm.Show();
        }

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is set by nothing shown in this class, so it is normally null and only
            // the base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The column order set here is the cell order used by FormToStruct,
        /// StructToForm and the default rows in initialize.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewX_BetGroupConf = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.开关 = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            this.相加位置 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.切换方式 = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            this.投注位置 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.切换方式_ = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_BetMoeny = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.numericUpDown_MonitorGameIndex = new System.Windows.Forms.NumericUpDown();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.comboBoxEx_PlanMode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboBoxEx_DoubleMode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.comboBoxEx_QQGconf = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.checkBox_OpenPlan = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX_BetGroupConf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MonitorGameIndex)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewX_BetGroupConf
            // 
            this.dataGridViewX_BetGroupConf.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewX_BetGroupConf.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewX_BetGroupConf.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewX_BetGroupConf.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewX_BetGroupConf.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.开关,
            this.相加位置,
            this.切换方式,
            this.投注位置,
            this.切换方式_});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewX_BetGroupConf.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewX_BetGroupConf.EnableHeadersVisualStyles = false;
            this.dataGridViewX_BetGroupConf.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.dataGridViewX_BetGroupConf.Location = new System.Drawing.Point(3, 28);
            this.dataGridViewX_BetGroupConf.Name = "dataGridViewX_BetGroupConf";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewX_BetGroupConf.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewX_BetGroupConf.RowHeadersVisible = false;
            this.dataGridViewX_BetGroupConf.RowTemplate.Height = 23;
            this.dataGridViewX_BetGroupConf.Size = new System.Drawing.Size(357, 332);
            this.dataGridViewX_BetGroupConf.TabIndex = 0;
            // 
            // 开关
            // 
            this.开关.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Bottom;
            this.开关.Checked = true;
            this.开关.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.开关.CheckValue = null;
            this.开关.FillWeight = 30.45685F;
            this.开关.HeaderText = "开关";
            this.开关.Name = "开关";
            // 
            // 相加位置
            // 
            this.相加位置.FillWeight = 134.7716F;
            this.相加位置.HeaderText = "选择位置";
            this.相加位置.Name = "相加位置";
            this.相加位置.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.相加位置.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // 切换方式
            // 
            this.切换方式.DisplayMember = "Text";
            this.切换方式.DropDownHeight = 106;
            this.切换方式.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.切换方式.DropDownWidth = 121;
            this.切换方式.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.切换方式.HeaderText = "切换方式";
            this.切换方式.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.切换方式.IntegralHeight = false;
            this.切换方式.ItemHeight = 16;
            this.切换方式.Items.AddRange(new object[] {
            "不中切换_中重置",
            "中切换_不中重置",
            "中切换_不中停留",
            "不中切换_中停留",
            "不管输赢一直切换"});
            this.切换方式.Name = "切换方式";
            this.切换方式.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.切换方式.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // 投注位置
            // 
            this.投注位置.FillWeight = 134.7716F;
            this.投注位置.HeaderText = "投注位置";
            this.投注位置.Name = "投注位置";
            this.投注位置.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // 切换方式_
            // 
            this.切换方式_.DisplayMember = "Text";
            this.切换方式_.DropDownHeight = 106;
            this.切换方式_.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.切换方式_.DropDownWidth = 121;
            this.切换方式_.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.切换方式_.HeaderText = "切换方式";
            this.切换方式_.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.切换方式_.IntegralHeight = false;
            this.切换方式_.ItemHeight = 16;
            this.切换方式_.Items.AddRange(new object[] {
            "不中切换_中重置",
            "中切换_不中重置",
            "中切换_不中停留",
            "不中切换_中停留",
            "不管输赢一直切换"});
            this.切换方式_.Name = "切换方式_";
            this.切换方式_.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.切换方式_.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.切换方式_.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // labelX1
            // 
            this.labelX1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(364, 6);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(92, 19);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "投注金额:";
            // 
            // textBoxX_BetMoeny
            // 
            this.textBoxX_BetMoeny.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxX_BetMoeny.Border.Class = "TextBoxBorder";
            this.textBoxX_BetMoeny.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_BetMoeny.Location = new System.Drawing.Point(366, 28);
            this.textBoxX_BetMoeny.Multiline = true;
            this.textBoxX_BetMoeny.Name = "textBoxX_BetMoeny";
            this.textBoxX_BetMoeny.PreventEnterBeep = true;
            this.textBoxX_BetMoeny.Size = new System.Drawing.Size(171, 103);
            this.textBoxX_BetMoeny.TabIndex = 2;
            // 
            // labelX2
            // 
            this.labelX2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(377, 146);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(60, 21);
            this.labelX2.TabIndex = 3;
            this.labelX2.Text = "监控期数:";
            // 
            // numericUpDown_MonitorGameIndex
            // 
            this.numericUpDown_MonitorGameIndex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_MonitorGameIndex.Location = new System.Drawing.Point(441, 146);
            this.numericUpDown_MonitorGameIndex.Name = "numericUpDown_MonitorGameIndex";
            this.numericUpDown_MonitorGameIndex.Size = new System.Drawing.Size(96, 21);
            this.numericUpDown_MonitorGameIndex.TabIndex = 4;
            // 
            // labelX3
            // 
            this.labelX3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(377, 241);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(60, 21);
            this.labelX3.TabIndex = 5;
            this.labelX3.Text = "投注模式:";
            // 
            // comboBoxEx_PlanMode
            // 
            this.comboBoxEx_PlanMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEx_PlanMode.DisplayMember = "Text";
            this.comboBoxEx_PlanMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx_PlanMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx_PlanMode.FormattingEnabled = true;
            this.comboBoxEx_PlanMode.ItemHeight = 15;
            this.comboBoxEx_PlanMode.Location = new System.Drawing.Point(441, 241);
            this.comboBoxEx_PlanMode.Name = "comboBoxEx_PlanMode";
            this.comboBoxEx_PlanMode.Size = new System.Drawing.Size(98, 21);
            this.comboBoxEx_PlanMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx_PlanMode.TabIndex = 6;
            // 
            // comboBoxEx_DoubleMode
            // 
            this.comboBoxEx_DoubleMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEx_DoubleMode.DisplayMember = "Text";
            this.comboBoxEx_DoubleMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx_DoubleMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx_DoubleMode.FormattingEnabled = true;
            this.comboBoxEx_DoubleMode.ItemHeight = 15;
            this.comboBoxEx_DoubleMode.Location = new System.Drawing.Point(377, 201);
            this.comboBoxEx_DoubleMode.Name = "comboBoxEx_DoubleMode";
            this.comboBoxEx_DoubleMode.Size = new System.Drawing.Size(163, 21);
            this.comboBoxEx_DoubleMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx_DoubleMode.TabIndex = 8;
            // 
            // labelX4
            // 
            this.labelX4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(377, 178);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(85, 21);
            this.labelX4.TabIndex = 7;
            this.labelX4.Text = "金额切换方式:";
            // 
            // comboBoxEx_QQGconf
            // 
            this.comboBoxEx_QQGconf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEx_QQGconf.DisplayMember = "Text";
            this.comboBoxEx_QQGconf.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx_QQGconf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx_QQGconf.FormattingEnabled = true;
            this.comboBoxEx_QQGconf.ItemHeight = 15;
            this.comboBoxEx_QQGconf.Location = new System.Drawing.Point(441, 268);
            this.comboBoxEx_QQGconf.Name = "comboBoxEx_QQGconf";
            this.comboBoxEx_QQGconf.Size = new System.Drawing.Size(98, 21);
            this.comboBoxEx_QQGconf.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx_QQGconf.TabIndex = 10;
            // 
            // labelX5
            // 
            this.labelX5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(366, 268);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(72, 21);
            this.labelX5.TabIndex = 9;
            this.labelX5.Text = "期期滚选项:";
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(472, 348);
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
            this.linkLabel2.Location = new System.Drawing.Point(436, 9);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(71, 12);
            this.linkLabel2.TabIndex = 17;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "自动翻倍5次";
            // 
            // UC_PlanConf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.linkLabel2);
            this.Controls.Add(this.checkBox_OpenPlan);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.comboBoxEx_QQGconf);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.comboBoxEx_DoubleMode);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.comboBoxEx_PlanMode);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.numericUpDown_MonitorGameIndex);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.textBoxX_BetMoeny);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.dataGridViewX_BetGroupConf);
            this.Name = "UC_PlanConf";
            this.Size = new System.Drawing.Size(540, 363);
            this.Load += new System.EventHandler(this.UC_PlanConf_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX_BetGroupConf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MonitorGameIndex)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX_BetGroupConf;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_BetMoeny;
        private DevComponents.DotNetBar.LabelX labelX2;
        private System.Windows.Forms.NumericUpDown numericUpDown_MonitorGameIndex;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_PlanMode;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_DoubleMode;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_QQGconf;
        private DevComponents.DotNetBar.LabelX labelX5;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OpenPlan;
        private System.Windows.Forms.LinkLabel linkLabel2;
        /// <summary>
        /// Grid columns in display order; moving one shifts the cell indexes that the conversion
        /// methods read.
        /// </summary>
        private DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn 开关;
        private System.Windows.Forms.DataGridViewTextBoxColumn 相加位置;
        private DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn 切换方式;
        private System.Windows.Forms.DataGridViewTextBoxColumn 投注位置;
        private DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn 切换方式_;
    }
}
