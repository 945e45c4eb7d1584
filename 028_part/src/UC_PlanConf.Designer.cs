namespace 高级号码切换投注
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
            this.切换方式 = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            this.投注位置 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.投注位置切换方式 = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            this.等待索引 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_BetMoeny = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.comboBoxEx_DoubleMode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.checkBox_OpenPlan = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX_BetGroupConf)).BeginInit();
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
            this.投注位置切换方式,
            this.等待索引});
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
            this.dataGridViewX_BetGroupConf.Size = new System.Drawing.Size(358, 324);
            this.dataGridViewX_BetGroupConf.TabIndex = 0;
            // 
            // 开关
            // 
            this.开关.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Left;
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
            "不中切换_中停留"});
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
            "不中切换_中停留"});
            this.投注位置切换方式.Name = "投注位置切换方式";
            this.投注位置切换方式.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // 等待索引
            // 
            this.等待索引.FillWeight = 105.5109F;
            this.等待索引.HeaderText = "等待索引";
            this.等待索引.Name = "等待索引";
            // 
            // labelX1
            // 
            this.labelX1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(412, 3);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(128, 21);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "投注金额(一行一个):";
            // 
            // textBoxX_BetMoeny
            // 
            this.textBoxX_BetMoeny.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxX_BetMoeny.Border.Class = "TextBoxBorder";
            this.textBoxX_BetMoeny.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_BetMoeny.Location = new System.Drawing.Point(367, 28);
            this.textBoxX_BetMoeny.Multiline = true;
            this.textBoxX_BetMoeny.Name = "textBoxX_BetMoeny";
            this.textBoxX_BetMoeny.PreventEnterBeep = true;
            this.textBoxX_BetMoeny.Size = new System.Drawing.Size(173, 137);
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
            this.comboBoxEx_DoubleMode.Location = new System.Drawing.Point(370, 214);
            this.comboBoxEx_DoubleMode.Name = "comboBoxEx_DoubleMode";
            this.comboBoxEx_DoubleMode.Size = new System.Drawing.Size(170, 21);
            this.comboBoxEx_DoubleMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx_DoubleMode.TabIndex = 8;
            // 
            // labelX4
            // 
            this.labelX4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(370, 187);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(90, 21);
            this.labelX4.TabIndex = 7;
            this.labelX4.Text = "金额切换方式:";
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(475, 340);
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
            this.linkLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(439, 167);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(71, 12);
            this.linkLabel2.TabIndex = 13;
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
            this.Controls.Add(this.comboBoxEx_DoubleMode);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.textBoxX_BetMoeny);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.dataGridViewX_BetGroupConf);
            this.Name = "UC_PlanConf";
            this.Size = new System.Drawing.Size(543, 355);
            this.Load += new System.EventHandler(this.UC_PlanConf_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX_BetGroupConf)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX_BetGroupConf;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_BetMoeny;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_DoubleMode;
        private DevComponents.DotNetBar.LabelX labelX4;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OpenPlan;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn 开关;
        private System.Windows.Forms.DataGridViewTextBoxColumn 选择位置;
        private DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn 切换方式;
        private System.Windows.Forms.DataGridViewTextBoxColumn 投注位置;
        private DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn 投注位置切换方式;
        private System.Windows.Forms.DataGridViewTextBoxColumn 等待索引;
    }
}
