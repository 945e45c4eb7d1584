namespace 双面组合路子_金额转换 {
    partial class UC_PlanConf {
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewX_BetGroupConf = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.小组 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.选择位置 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.投注位置 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.投注金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.最大轮次 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.转换小组 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.checkBox_OpenPlan = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.comboBoxEx_warkenMode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.checkBox_InputServer = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX_BetGroupConf)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewX_BetGroupConf
            // 
            this.dataGridViewX_BetGroupConf.AllowUserToDeleteRows = false;
            this.dataGridViewX_BetGroupConf.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewX_BetGroupConf.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewX_BetGroupConf.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewX_BetGroupConf.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.小组,
            this.选择位置,
            this.投注位置,
            this.投注金额,
            this.最大轮次,
            this.转换小组});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewX_BetGroupConf.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewX_BetGroupConf.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewX_BetGroupConf.Location = new System.Drawing.Point(3, 28);
            this.dataGridViewX_BetGroupConf.Name = "dataGridViewX_BetGroupConf";
            this.dataGridViewX_BetGroupConf.RowHeadersVisible = false;
            this.dataGridViewX_BetGroupConf.RowTemplate.Height = 23;
            this.dataGridViewX_BetGroupConf.Size = new System.Drawing.Size(526, 340);
            this.dataGridViewX_BetGroupConf.TabIndex = 0;
            // 
            // 小组
            // 
            this.小组.FillWeight = 45.68528F;
            this.小组.HeaderText = "小组";
            this.小组.Name = "小组";
            this.小组.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.小组.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // 选择位置
            // 
            this.选择位置.FillWeight = 127.1574F;
            this.选择位置.HeaderText = "投注位置";
            this.选择位置.Name = "选择位置";
            this.选择位置.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.选择位置.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // 投注位置
            // 
            this.投注位置.FillWeight = 127.1574F;
            this.投注位置.HeaderText = "路子";
            this.投注位置.Name = "投注位置";
            // 
            // 投注金额
            // 
            this.投注金额.HeaderText = "投注金额";
            this.投注金额.Name = "投注金额";
            // 
            // 最大轮次
            // 
            this.最大轮次.HeaderText = "最大轮次";
            this.最大轮次.Name = "最大轮次";
            // 
            // 转换小组
            // 
            this.转换小组.HeaderText = "转换小组";
            this.转换小组.Name = "转换小组";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(331, 8);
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
            this.checkBox_OpenPlan.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_OpenPlan.Location = new System.Drawing.Point(5, 1);
            this.checkBox_OpenPlan.Name = "checkBox_OpenPlan";
            this.checkBox_OpenPlan.Size = new System.Drawing.Size(60, 23);
            this.checkBox_OpenPlan.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.checkBox_OpenPlan.TabIndex = 12;
            this.checkBox_OpenPlan.Text = "启用";
            // 
            // comboBoxEx_warkenMode
            // 
            this.comboBoxEx_warkenMode.DisplayMember = "Text";
            this.comboBoxEx_warkenMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx_warkenMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx_warkenMode.FormattingEnabled = true;
            this.comboBoxEx_warkenMode.ItemHeight = 15;
            this.comboBoxEx_warkenMode.Location = new System.Drawing.Point(166, 3);
            this.comboBoxEx_warkenMode.Name = "comboBoxEx_warkenMode";
            this.comboBoxEx_warkenMode.Size = new System.Drawing.Size(115, 21);
            this.comboBoxEx_warkenMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.comboBoxEx_warkenMode.TabIndex = 18;
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(99, 3);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(60, 21);
            this.labelX2.TabIndex = 17;
            this.labelX2.Text = "行进方式:";
            // 
            // checkBox_InputServer
            // 
            this.checkBox_InputServer.AutoSize = true;
            this.checkBox_InputServer.Location = new System.Drawing.Point(428, 6);
            this.checkBox_InputServer.Name = "checkBox_InputServer";
            this.checkBox_InputServer.Size = new System.Drawing.Size(84, 16);
            this.checkBox_InputServer.TabIndex = 19;
            this.checkBox_InputServer.Text = "同步服务器";
            this.checkBox_InputServer.UseVisualStyleBackColor = true;
            // 
            // UC_PlanConf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBox_InputServer);
            this.Controls.Add(this.comboBoxEx_warkenMode);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.checkBox_OpenPlan);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.dataGridViewX_BetGroupConf);
            this.Name = "UC_PlanConf";
            this.Size = new System.Drawing.Size(532, 371);
            this.Load += new System.EventHandler(this.UC_PlanConf_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX_BetGroupConf)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX_BetGroupConf;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OpenPlan;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_warkenMode;
        private DevComponents.DotNetBar.LabelX labelX2;
        private System.Windows.Forms.DataGridViewTextBoxColumn 小组;
        private System.Windows.Forms.DataGridViewTextBoxColumn 选择位置;
        private System.Windows.Forms.DataGridViewTextBoxColumn 投注位置;
        private System.Windows.Forms.DataGridViewTextBoxColumn 投注金额;
        private System.Windows.Forms.DataGridViewTextBoxColumn 最大轮次;
        private System.Windows.Forms.DataGridViewTextBoxColumn 转换小组;
        private System.Windows.Forms.CheckBox checkBox_InputServer;
    }
}
