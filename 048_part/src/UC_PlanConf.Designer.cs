namespace 号码位置切换投注
{
    partial class UC_PlanConf
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewX_BetGroupConf = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.开关 = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            this.选择位置 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.切换方式 = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            this.投注位置 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.投注位置切换方式 = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_BetMoeny = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.comboBoxEx_DoubleMode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.checkBox_OpenPlan = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.numericUpDown_FollowGameIndexNum = new System.Windows.Forms.NumericUpDown();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.comboBoxEx_QQGconf = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.comboBoxEx_PlanMode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.numericUpDown_MonitorGameIndex = new System.Windows.Forms.NumericUpDown();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.numericUpDown_CutConNum = new System.Windows.Forms.NumericUpDown();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.checkBox_CutLoaOpen = new System.Windows.Forms.CheckBox();
            this.checkBox_CutNumOpen = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX_BetGroupConf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_FollowGameIndexNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MonitorGameIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CutConNum)).BeginInit();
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
            this.选择位置,
            this.切换方式,
            this.投注位置,
            this.投注位置切换方式});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewX_BetGroupConf.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewX_BetGroupConf.EnableHeadersVisualStyles = false;
            this.dataGridViewX_BetGroupConf.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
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
            this.dataGridViewX_BetGroupConf.Size = new System.Drawing.Size(394, 324);
            this.dataGridViewX_BetGroupConf.TabIndex = 0;
            // 
            // 开关
            // 
            this.开关.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Bottom;
            this.开关.Checked = true;
            this.开关.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.开关.CheckValue = null;
            this.开关.FillWeight = 31.06952F;
            this.开关.HeaderText = "开关";
            this.开关.Name = "开关";
            // 
            // 选择位置
            // 
            this.选择位置.FillWeight = 111.4231F;
            this.选择位置.HeaderText = "投注号码(用=号切换)";
            this.选择位置.Name = "选择位置";
            this.选择位置.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.选择位置.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // 切换方式
            // 
            this.切换方式.DisplayMember = "Text";
            this.切换方式.DropDownHeight = 106;
            this.切换方式.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.切换方式.DropDownWidth = 121;
            this.切换方式.FillWeight = 115.0845F;
            this.切换方式.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.切换方式.HeaderText = "切换方式";
            this.切换方式.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.切换方式.IntegralHeight = false;
            this.切换方式.ItemHeight = 16;
            this.切换方式.Items.AddRange(new object[] {
            "中切换_不中重置",
            "不中切换_中重置",
            "中切换_不中停留",
            "不中切换_中停留",
            "不管输赢一直切换"});
            this.切换方式.Name = "切换方式";
            this.切换方式.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // 投注位置
            // 
            this.投注位置.FillWeight = 121.8274F;
            this.投注位置.HeaderText = "投注位置(用=号切换)";
            this.投注位置.Name = "投注位置";
            // 
            // 投注位置切换方式
            // 
            this.投注位置切换方式.DisplayMember = "Text";
            this.投注位置切换方式.DropDownHeight = 106;
            this.投注位置切换方式.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.投注位置切换方式.DropDownWidth = 121;
            this.投注位置切换方式.FillWeight = 115.0845F;
            this.投注位置切换方式.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.投注位置切换方式.HeaderText = "切换方式";
            this.投注位置切换方式.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.投注位置切换方式.IntegralHeight = false;
            this.投注位置切换方式.ItemHeight = 16;
            this.投注位置切换方式.Items.AddRange(new object[] {
            "中切换_不中重置",
            "不中切换_中重置",
            "中切换_不中停留",
            "不中切换_中停留",
            "不管输赢一直切换"});
            this.投注位置切换方式.Name = "投注位置切换方式";
            this.投注位置切换方式.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // labelX1
            // 
            this.labelX1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(390, 3);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(63, 21);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "投注金额:";
            // 
            // textBoxX_BetMoeny
            // 
            this.textBoxX_BetMoeny.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxX_BetMoeny.Border.Class = "TextBoxBorder";
            this.textBoxX_BetMoeny.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_BetMoeny.Location = new System.Drawing.Point(403, 28);
            this.textBoxX_BetMoeny.Multiline = true;
            this.textBoxX_BetMoeny.Name = "textBoxX_BetMoeny";
            this.textBoxX_BetMoeny.PreventEnterBeep = true;
            this.textBoxX_BetMoeny.Size = new System.Drawing.Size(163, 86);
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
            this.comboBoxEx_DoubleMode.Location = new System.Drawing.Point(408, 257);
            this.comboBoxEx_DoubleMode.Name = "comboBoxEx_DoubleMode";
            this.comboBoxEx_DoubleMode.Size = new System.Drawing.Size(159, 21);
            this.comboBoxEx_DoubleMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx_DoubleMode.TabIndex = 8;
            // 
            // labelX4
            // 
            this.labelX4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(421, 234);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(95, 21);
            this.labelX4.TabIndex = 7;
            this.labelX4.Text = "金额切换方式:";
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(501, 340);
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
            this.linkLabel2.Location = new System.Drawing.Point(464, 6);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(71, 12);
            this.linkLabel2.TabIndex = 13;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "自动翻倍5次";
            // 
            // numericUpDown_FollowGameIndexNum
            // 
            this.numericUpDown_FollowGameIndexNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_FollowGameIndexNum.Location = new System.Drawing.Point(465, 120);
            this.numericUpDown_FollowGameIndexNum.Name = "numericUpDown_FollowGameIndexNum";
            this.numericUpDown_FollowGameIndexNum.Size = new System.Drawing.Size(101, 21);
            this.numericUpDown_FollowGameIndexNum.TabIndex = 29;
            // 
            // labelX8
            // 
            this.labelX8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(406, 120);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(60, 21);
            this.labelX8.TabIndex = 28;
            this.labelX8.Text = "跟进期数:";
            // 
            // comboBoxEx_QQGconf
            // 
            this.comboBoxEx_QQGconf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEx_QQGconf.DisplayMember = "Text";
            this.comboBoxEx_QQGconf.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx_QQGconf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx_QQGconf.FormattingEnabled = true;
            this.comboBoxEx_QQGconf.ItemHeight = 15;
            this.comboBoxEx_QQGconf.Location = new System.Drawing.Point(467, 207);
            this.comboBoxEx_QQGconf.Name = "comboBoxEx_QQGconf";
            this.comboBoxEx_QQGconf.Size = new System.Drawing.Size(100, 21);
            this.comboBoxEx_QQGconf.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx_QQGconf.TabIndex = 27;
            // 
            // labelX5
            // 
            this.labelX5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(399, 207);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(72, 21);
            this.labelX5.TabIndex = 26;
            this.labelX5.Text = "期期滚选项:";
            // 
            // comboBoxEx_PlanMode
            // 
            this.comboBoxEx_PlanMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEx_PlanMode.DisplayMember = "Text";
            this.comboBoxEx_PlanMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx_PlanMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx_PlanMode.FormattingEnabled = true;
            this.comboBoxEx_PlanMode.ItemHeight = 15;
            this.comboBoxEx_PlanMode.Location = new System.Drawing.Point(465, 178);
            this.comboBoxEx_PlanMode.Name = "comboBoxEx_PlanMode";
            this.comboBoxEx_PlanMode.Size = new System.Drawing.Size(100, 21);
            this.comboBoxEx_PlanMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx_PlanMode.TabIndex = 23;
            // 
            // labelX3
            // 
            this.labelX3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(408, 180);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(60, 21);
            this.labelX3.TabIndex = 22;
            this.labelX3.Text = "投注模式:";
            // 
            // numericUpDown_MonitorGameIndex
            // 
            this.numericUpDown_MonitorGameIndex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_MonitorGameIndex.Location = new System.Drawing.Point(465, 149);
            this.numericUpDown_MonitorGameIndex.Name = "numericUpDown_MonitorGameIndex";
            this.numericUpDown_MonitorGameIndex.Size = new System.Drawing.Size(100, 21);
            this.numericUpDown_MonitorGameIndex.TabIndex = 21;
            // 
            // labelX6
            // 
            this.labelX6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(406, 149);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(60, 21);
            this.labelX6.TabIndex = 20;
            this.labelX6.Text = "监控期数:";
            // 
            // numericUpDown_CutConNum
            // 
            this.numericUpDown_CutConNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_CutConNum.Location = new System.Drawing.Point(477, 284);
            this.numericUpDown_CutConNum.Name = "numericUpDown_CutConNum";
            this.numericUpDown_CutConNum.Size = new System.Drawing.Size(88, 21);
            this.numericUpDown_CutConNum.TabIndex = 31;
            // 
            // labelX2
            // 
            this.labelX2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(405, 284);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(66, 21);
            this.labelX2.TabIndex = 30;
            this.labelX2.Text = "N期换新号:";
            // 
            // checkBox_CutLoaOpen
            // 
            this.checkBox_CutLoaOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_CutLoaOpen.AutoSize = true;
            this.checkBox_CutLoaOpen.Location = new System.Drawing.Point(417, 314);
            this.checkBox_CutLoaOpen.Name = "checkBox_CutLoaOpen";
            this.checkBox_CutLoaOpen.Size = new System.Drawing.Size(60, 16);
            this.checkBox_CutLoaOpen.TabIndex = 32;
            this.checkBox_CutLoaOpen.Text = "换位置";
            this.checkBox_CutLoaOpen.UseVisualStyleBackColor = true;
            // 
            // checkBox_CutNumOpen
            // 
            this.checkBox_CutNumOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_CutNumOpen.AutoSize = true;
            this.checkBox_CutNumOpen.Location = new System.Drawing.Point(494, 314);
            this.checkBox_CutNumOpen.Name = "checkBox_CutNumOpen";
            this.checkBox_CutNumOpen.Size = new System.Drawing.Size(60, 16);
            this.checkBox_CutNumOpen.TabIndex = 33;
            this.checkBox_CutNumOpen.Text = "换号码";
            this.checkBox_CutNumOpen.UseVisualStyleBackColor = true;
            // 
            // UC_PlanConf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBox_CutNumOpen);
            this.Controls.Add(this.checkBox_CutLoaOpen);
            this.Controls.Add(this.numericUpDown_CutConNum);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.numericUpDown_FollowGameIndexNum);
            this.Controls.Add(this.labelX8);
            this.Controls.Add(this.comboBoxEx_QQGconf);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.comboBoxEx_PlanMode);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.numericUpDown_MonitorGameIndex);
            this.Controls.Add(this.labelX6);
            this.Controls.Add(this.linkLabel2);
            this.Controls.Add(this.checkBox_OpenPlan);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.comboBoxEx_DoubleMode);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.textBoxX_BetMoeny);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.dataGridViewX_BetGroupConf);
            this.Name = "UC_PlanConf";
            this.Size = new System.Drawing.Size(569, 355);
            this.Load += new System.EventHandler(this.UC_PlanConf_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX_BetGroupConf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_FollowGameIndexNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MonitorGameIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CutConNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX_BetGroupConf;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_BetMoeny;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_DoubleMode;
        private DevComponents.DotNetBar.LabelX labelX4;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OpenPlan;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.NumericUpDown numericUpDown_FollowGameIndexNum;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_QQGconf;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_PlanMode;
        private DevComponents.DotNetBar.LabelX labelX3;
        private System.Windows.Forms.NumericUpDown numericUpDown_MonitorGameIndex;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn 开关;
        private System.Windows.Forms.DataGridViewTextBoxColumn 选择位置;
        private DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn 切换方式;
        private System.Windows.Forms.DataGridViewTextBoxColumn 投注位置;
        private DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn 投注位置切换方式;
        private System.Windows.Forms.NumericUpDown numericUpDown_CutConNum;
        private DevComponents.DotNetBar.LabelX labelX2;
        private System.Windows.Forms.CheckBox checkBox_CutLoaOpen;
        private System.Windows.Forms.CheckBox checkBox_CutNumOpen;
    }
}
