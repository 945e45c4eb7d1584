namespace 跟上期上面取多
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
            this.dataGridViewX_BetGroupConf = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.位置 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.大小 = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            this.单双 = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_BetMoeny = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.comboBoxEx_PlanMode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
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
            this.dataGridViewX_BetGroupConf.AllowUserToAddRows = false;
            this.dataGridViewX_BetGroupConf.AllowUserToDeleteRows = false;
            this.dataGridViewX_BetGroupConf.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewX_BetGroupConf.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewX_BetGroupConf.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewX_BetGroupConf.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.位置,
            this.大小,
            this.单双});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewX_BetGroupConf.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewX_BetGroupConf.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.dataGridViewX_BetGroupConf.Location = new System.Drawing.Point(3, 28);
            this.dataGridViewX_BetGroupConf.Name = "dataGridViewX_BetGroupConf";
            this.dataGridViewX_BetGroupConf.RowHeadersVisible = false;
            this.dataGridViewX_BetGroupConf.RowTemplate.Height = 23;
            this.dataGridViewX_BetGroupConf.Size = new System.Drawing.Size(273, 336);
            this.dataGridViewX_BetGroupConf.TabIndex = 0;
            // 
            // 位置
            // 
            this.位置.HeaderText = "位置";
            this.位置.Name = "位置";
            // 
            // 大小
            // 
            this.大小.Checked = true;
            this.大小.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.大小.CheckValue = "N";
            this.大小.HeaderText = "大小";
            this.大小.Name = "大小";
            // 
            // 单双
            // 
            this.单双.Checked = true;
            this.单双.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.单双.CheckValue = "N";
            this.单双.HeaderText = "单双";
            this.单双.Name = "单双";
            // 
            // labelX1
            // 
            this.labelX1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(282, 3);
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
            this.textBoxX_BetMoeny.Location = new System.Drawing.Point(282, 28);
            this.textBoxX_BetMoeny.Multiline = true;
            this.textBoxX_BetMoeny.Name = "textBoxX_BetMoeny";
            this.textBoxX_BetMoeny.PreventEnterBeep = true;
            this.textBoxX_BetMoeny.Size = new System.Drawing.Size(258, 184);
            this.textBoxX_BetMoeny.TabIndex = 2;
            // 
            // labelX3
            // 
            this.labelX3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(337, 218);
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
            this.comboBoxEx_PlanMode.Location = new System.Drawing.Point(402, 218);
            this.comboBoxEx_PlanMode.Name = "comboBoxEx_PlanMode";
            this.comboBoxEx_PlanMode.Size = new System.Drawing.Size(121, 21);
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
            this.comboBoxEx_DoubleMode.Location = new System.Drawing.Point(403, 254);
            this.comboBoxEx_DoubleMode.Name = "comboBoxEx_DoubleMode";
            this.comboBoxEx_DoubleMode.Size = new System.Drawing.Size(121, 21);
            this.comboBoxEx_DoubleMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx_DoubleMode.TabIndex = 8;
            // 
            // labelX4
            // 
            this.labelX4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(313, 254);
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
            this.linkLabel2.Location = new System.Drawing.Point(431, 12);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(71, 12);
            this.linkLabel2.TabIndex = 18;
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
            this.Controls.Add(this.comboBoxEx_PlanMode);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.textBoxX_BetMoeny);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.dataGridViewX_BetGroupConf);
            this.Name = "UC_PlanConf";
            this.Size = new System.Drawing.Size(543, 367);
            this.Load += new System.EventHandler(this.UC_PlanConf_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX_BetGroupConf)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX_BetGroupConf;
        private global::DevComponents.DotNetBar.LabelX labelX1;
        private global::DevComponents.DotNetBar.Controls.TextBoxX textBoxX_BetMoeny;
        private global::DevComponents.DotNetBar.LabelX labelX3;
        private global::DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_PlanMode;
        private global::DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_DoubleMode;
        private global::DevComponents.DotNetBar.LabelX labelX4;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OpenPlan;
        private System.Windows.Forms.DataGridViewTextBoxColumn 位置;
        private global::DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn 大小;
        private global::DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn 单双;
        private System.Windows.Forms.LinkLabel linkLabel2;
    }
}
