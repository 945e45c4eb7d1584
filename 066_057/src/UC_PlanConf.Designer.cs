namespace _057_统计号码指定数量
{
    partial class UC_PlanConf
    {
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewX_BetGroupConf = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.开关 = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            this.选择位置 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.投注位置 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.数量条件 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.checkBox_OpenPlan = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.numericUpDown_statisticsNum = new System.Windows.Forms.NumericUpDown();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.numericUpDown_startMoney = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_MaxMoney = new System.Windows.Forms.NumericUpDown();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.textBox_betMoney = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxEx_DoubleMode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.numericUpDown_NoWinGiveUp = new System.Windows.Forms.NumericUpDown();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX_BetGroupConf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_statisticsNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_startMoney)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxMoney)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_NoWinGiveUp)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewX_BetGroupConf
            // 
            this.dataGridViewX_BetGroupConf.AllowUserToAddRows = false;
            this.dataGridViewX_BetGroupConf.AllowUserToDeleteRows = false;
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
            this.投注位置,
            this.数量条件});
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
            this.dataGridViewX_BetGroupConf.Size = new System.Drawing.Size(372, 336);
            this.dataGridViewX_BetGroupConf.TabIndex = 0;
            // 
            // 开关
            // 
            this.开关.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Bottom;
            this.开关.Checked = true;
            this.开关.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.开关.CheckValue = null;
            this.开关.FillWeight = 60.9137F;
            this.开关.HeaderText = "开关";
            this.开关.Name = "开关";
            // 
            // 选择位置
            // 
            this.选择位置.FillWeight = 119.5432F;
            this.选择位置.HeaderText = "选择位置";
            this.选择位置.Name = "选择位置";
            this.选择位置.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.选择位置.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // 投注位置
            // 
            this.投注位置.HeaderText = "投注位置";
            this.投注位置.Name = "投注位置";
            this.投注位置.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // 数量条件
            // 
            this.数量条件.HeaderText = "数量条件";
            this.数量条件.Name = "数量条件";
            // 
            // labelX1
            // 
            this.labelX1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX1.Location = new System.Drawing.Point(390, 206);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(64, 18);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "起始金额:";
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(475, 9);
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
            // 
            // 
            // 
            this.checkBox_OpenPlan.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.checkBox_OpenPlan.Location = new System.Drawing.Point(5, 1);
            this.checkBox_OpenPlan.Name = "checkBox_OpenPlan";
            this.checkBox_OpenPlan.Size = new System.Drawing.Size(60, 23);
            this.checkBox_OpenPlan.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_OpenPlan.TabIndex = 12;
            this.checkBox_OpenPlan.Text = "启用";
            // 
            // numericUpDown_statisticsNum
            // 
            this.numericUpDown_statisticsNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_statisticsNum.Location = new System.Drawing.Point(450, 260);
            this.numericUpDown_statisticsNum.Name = "numericUpDown_statisticsNum";
            this.numericUpDown_statisticsNum.Size = new System.Drawing.Size(90, 21);
            this.numericUpDown_statisticsNum.TabIndex = 21;
            // 
            // labelX3
            // 
            this.labelX3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX3.Location = new System.Drawing.Point(390, 260);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(60, 21);
            this.labelX3.TabIndex = 20;
            this.labelX3.Text = "统计期数:";
            // 
            // numericUpDown_startMoney
            // 
            this.numericUpDown_startMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_startMoney.Location = new System.Drawing.Point(448, 206);
            this.numericUpDown_startMoney.Name = "numericUpDown_startMoney";
            this.numericUpDown_startMoney.Size = new System.Drawing.Size(91, 21);
            this.numericUpDown_startMoney.TabIndex = 24;
            this.numericUpDown_startMoney.ValueChanged += new System.EventHandler(this.numericUpDown_startMoney_ValueChanged);
            // 
            // numericUpDown_MaxMoney
            // 
            this.numericUpDown_MaxMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_MaxMoney.Location = new System.Drawing.Point(450, 288);
            this.numericUpDown_MaxMoney.Maximum = new decimal(new int[] {
            268435456,
            1042612833,
            542101086,
            0});
            this.numericUpDown_MaxMoney.Name = "numericUpDown_MaxMoney";
            this.numericUpDown_MaxMoney.Size = new System.Drawing.Size(90, 21);
            this.numericUpDown_MaxMoney.TabIndex = 26;
            this.numericUpDown_MaxMoney.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // labelX9
            // 
            this.labelX9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX9.Location = new System.Drawing.Point(388, 288);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(66, 21);
            this.labelX9.TabIndex = 25;
            this.labelX9.Text = "最大金额:";
            // 
            // textBox_betMoney
            // 
            this.textBox_betMoney.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_betMoney.Location = new System.Drawing.Point(382, 28);
            this.textBox_betMoney.Multiline = true;
            this.textBox_betMoney.Name = "textBox_betMoney";
            this.textBox_betMoney.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_betMoney.Size = new System.Drawing.Size(157, 124);
            this.textBox_betMoney.TabIndex = 28;
            this.textBox_betMoney.TextChanged += new System.EventHandler(this.textBox_betMoney_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(334, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(155, 12);
            this.label1.TabIndex = 29;
            this.label1.Text = "投注金额(起步和普通两种):";
            // 
            // comboBoxEx_DoubleMode
            // 
            this.comboBoxEx_DoubleMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEx_DoubleMode.DisplayMember = "Text";
            this.comboBoxEx_DoubleMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx_DoubleMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx_DoubleMode.FormattingEnabled = true;
            this.comboBoxEx_DoubleMode.ItemHeight = 15;
            this.comboBoxEx_DoubleMode.Location = new System.Drawing.Point(386, 179);
            this.comboBoxEx_DoubleMode.Name = "comboBoxEx_DoubleMode";
            this.comboBoxEx_DoubleMode.Size = new System.Drawing.Size(157, 21);
            this.comboBoxEx_DoubleMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx_DoubleMode.TabIndex = 31;
            // 
            // labelX4
            // 
            this.labelX4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX4.Location = new System.Drawing.Point(386, 158);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(85, 21);
            this.labelX4.TabIndex = 30;
            this.labelX4.Text = "金额切换方式:";
            // 
            // numericUpDown_NoWinGiveUp
            // 
            this.numericUpDown_NoWinGiveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_NoWinGiveUp.Location = new System.Drawing.Point(449, 233);
            this.numericUpDown_NoWinGiveUp.Name = "numericUpDown_NoWinGiveUp";
            this.numericUpDown_NoWinGiveUp.Size = new System.Drawing.Size(89, 21);
            this.numericUpDown_NoWinGiveUp.TabIndex = 33;
            this.numericUpDown_NoWinGiveUp.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // labelX5
            // 
            this.labelX5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX5.Location = new System.Drawing.Point(376, 233);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(83, 21);
            this.labelX5.TabIndex = 32;
            this.labelX5.Text = "N期不中放弃:";
            // 
            // UC_PlanConf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.numericUpDown_NoWinGiveUp);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.comboBoxEx_DoubleMode);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_betMoney);
            this.Controls.Add(this.numericUpDown_MaxMoney);
            this.Controls.Add(this.labelX9);
            this.Controls.Add(this.numericUpDown_startMoney);
            this.Controls.Add(this.numericUpDown_statisticsNum);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.checkBox_OpenPlan);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.dataGridViewX_BetGroupConf);
            this.Name = "UC_PlanConf";
            this.Size = new System.Drawing.Size(543, 367);
            this.Load += new System.EventHandler(this.UC_PlanConf_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX_BetGroupConf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_statisticsNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_startMoney)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxMoney)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_NoWinGiveUp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OpenPlan;
        private System.Windows.Forms.NumericUpDown numericUpDown_statisticsNum;
        private DevComponents.DotNetBar.LabelX labelX3;
        private System.Windows.Forms.NumericUpDown numericUpDown_startMoney;
        private System.Windows.Forms.NumericUpDown numericUpDown_MaxMoney;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn 开关;
        private System.Windows.Forms.DataGridViewTextBoxColumn 选择位置;
        private System.Windows.Forms.DataGridViewTextBoxColumn 投注位置;
        private System.Windows.Forms.DataGridViewTextBoxColumn 数量条件;
        private System.Windows.Forms.TextBox textBox_betMoney;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_DoubleMode;
        private DevComponents.DotNetBar.LabelX labelX4;
        private System.Windows.Forms.NumericUpDown numericUpDown_NoWinGiveUp;
        private DevComponents.DotNetBar.LabelX labelX5;
    }
}
