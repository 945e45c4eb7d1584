namespace welleria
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
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_LoationOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_getNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_maxApperNum)).BeginInit();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(17, 83);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(95, 28);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "投注金额:";
            // 
            // textBoxX_BetMoeny
            // 
            this.textBoxX_BetMoeny.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxX_BetMoeny.Border.Class = "TextBoxBorder";
            this.textBoxX_BetMoeny.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_BetMoeny.Location = new System.Drawing.Point(19, 117);
            this.textBoxX_BetMoeny.Multiline = true;
            this.textBoxX_BetMoeny.Name = "textBoxX_BetMoeny";
            this.textBoxX_BetMoeny.PreventEnterBeep = true;
            this.textBoxX_BetMoeny.Size = new System.Drawing.Size(231, 237);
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
            this.comboBoxEx_DoubleMode.Location = new System.Drawing.Point(357, 152);
            this.comboBoxEx_DoubleMode.Name = "comboBoxEx_DoubleMode";
            this.comboBoxEx_DoubleMode.Size = new System.Drawing.Size(156, 21);
            this.comboBoxEx_DoubleMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx_DoubleMode.TabIndex = 8;
            // 
            // labelX4
            // 
            this.labelX4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(267, 152);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(95, 21);
            this.labelX4.TabIndex = 7;
            this.labelX4.Text = "金额切换方式:";
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(475, 352);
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
            this.linkLabel2.Location = new System.Drawing.Point(89, 89);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(71, 12);
            this.linkLabel2.TabIndex = 17;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "自动翻倍5次";
            // 
            // dataGridView_LoationOpen
            // 
            this.dataGridView_LoationOpen.AllowUserToDeleteRows = false;
            this.dataGridView_LoationOpen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.dataGridView_LoationOpen.Size = new System.Drawing.Size(508, 43);
            this.dataGridView_LoationOpen.TabIndex = 20;
            // 
            // 第1名
            // 
            this.第1名.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Left;
            this.第1名.Checked = true;
            this.第1名.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.第1名.CheckValue = null;
            this.第1名.HeaderText = "第1名";
            this.第1名.Name = "第1名";
            this.第1名.ReadOnly = true;
            // 
            // 第2名
            // 
            this.第2名.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Left;
            this.第2名.Checked = true;
            this.第2名.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.第2名.CheckValue = null;
            this.第2名.HeaderText = "第2名";
            this.第2名.Name = "第2名";
            this.第2名.ReadOnly = true;
            // 
            // 第3名
            // 
            this.第3名.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Left;
            this.第3名.Checked = true;
            this.第3名.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.第3名.CheckValue = null;
            this.第3名.HeaderText = "第3名";
            this.第3名.Name = "第3名";
            this.第3名.ReadOnly = true;
            // 
            // 第4名
            // 
            this.第4名.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Left;
            this.第4名.Checked = true;
            this.第4名.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.第4名.CheckValue = null;
            this.第4名.HeaderText = "第4名";
            this.第4名.Name = "第4名";
            this.第4名.ReadOnly = true;
            // 
            // 第5名
            // 
            this.第5名.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Left;
            this.第5名.Checked = true;
            this.第5名.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.第5名.CheckValue = null;
            this.第5名.HeaderText = "第5名";
            this.第5名.Name = "第5名";
            this.第5名.ReadOnly = true;
            // 
            // 第六名
            // 
            this.第六名.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Left;
            this.第六名.Checked = true;
            this.第六名.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.第六名.CheckValue = null;
            this.第六名.HeaderText = "第6名";
            this.第六名.Name = "第六名";
            this.第六名.ReadOnly = true;
            // 
            // 第7名
            // 
            this.第7名.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Left;
            this.第7名.Checked = true;
            this.第7名.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.第7名.CheckValue = null;
            this.第7名.HeaderText = "第7名";
            this.第7名.Name = "第7名";
            this.第7名.ReadOnly = true;
            // 
            // 第8名
            // 
            this.第8名.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Left;
            this.第8名.Checked = true;
            this.第8名.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.第8名.CheckValue = null;
            this.第8名.HeaderText = "第8名";
            this.第8名.Name = "第8名";
            this.第8名.ReadOnly = true;
            // 
            // 第9名
            // 
            this.第9名.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Left;
            this.第9名.Checked = true;
            this.第9名.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.第9名.CheckValue = null;
            this.第9名.HeaderText = "第9名";
            this.第9名.Name = "第9名";
            this.第9名.ReadOnly = true;
            // 
            // 第10名
            // 
            this.第10名.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Left;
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
            this.label1.Location = new System.Drawing.Point(290, 196);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 21;
            this.label1.Text = "选号数量:";
            // 
            // numericUpDown_getNum
            // 
            this.numericUpDown_getNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_getNum.Location = new System.Drawing.Point(356, 193);
            this.numericUpDown_getNum.Maximum = new decimal(new int[] {
            88888888,
            0,
            0,
            0});
            this.numericUpDown_getNum.Name = "numericUpDown_getNum";
            this.numericUpDown_getNum.Size = new System.Drawing.Size(156, 21);
            this.numericUpDown_getNum.TabIndex = 22;
            // 
            // numericUpDown_maxApperNum
            // 
            this.numericUpDown_maxApperNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_maxApperNum.Location = new System.Drawing.Point(356, 230);
            this.numericUpDown_maxApperNum.Maximum = new decimal(new int[] {
            88888888,
            0,
            0,
            0});
            this.numericUpDown_maxApperNum.Name = "numericUpDown_maxApperNum";
            this.numericUpDown_maxApperNum.Size = new System.Drawing.Size(156, 21);
            this.numericUpDown_maxApperNum.TabIndex = 24;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(290, 233);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 23;
            this.label2.Text = "最少遗漏:";
            // 
            // UC_PlanConf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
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
            this.Size = new System.Drawing.Size(543, 367);
            this.Load += new System.EventHandler(this.UC_PlanConf_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_LoationOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_getNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_maxApperNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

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
    }
}
