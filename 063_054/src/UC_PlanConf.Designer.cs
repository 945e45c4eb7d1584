using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace _054_位置相同正反统计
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
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.dataGridViewX_BetGroupConf = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.开关 = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            this.选择位置 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.冷热索引 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.切换方式 = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            this.统计类型 = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.numericUpDown_MonitorGameIndex = new System.Windows.Forms.NumericUpDown();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.checkBox_OpenPlan = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.numericUpDown_FollowGameIndexNum = new System.Windows.Forms.NumericUpDown();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.numericUpDown_statisticsNum = new System.Windows.Forms.NumericUpDown();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.numericUpDown_startMoney = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_MaxMoney = new System.Windows.Forms.NumericUpDown();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.checkBox_winAddMoney = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX_BetGroupConf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MonitorGameIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_FollowGameIndexNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_statisticsNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_startMoney)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxMoney)).BeginInit();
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
            this.冷热索引,
            this.切换方式,
            this.统计类型});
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
            // 冷热索引
            // 
            this.冷热索引.HeaderText = "冷热选择";
            this.冷热索引.Name = "冷热索引";
            this.冷热索引.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // 切换方式
            // 
            this.切换方式.DropDownHeight = 106;
            this.切换方式.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.切换方式.DropDownWidth = 121;
            this.切换方式.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.切换方式.HeaderText = "切换方式";
            this.切换方式.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.切换方式.IntegralHeight = false;
            this.切换方式.ItemHeight = 16;
            this.切换方式.Name = "切换方式";
            this.切换方式.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // 统计类型
            // 
            this.统计类型.DropDownHeight = 106;
            this.统计类型.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.统计类型.DropDownWidth = 121;
            this.统计类型.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.统计类型.HeaderText = "统计类型";
            this.统计类型.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.统计类型.IntegralHeight = false;
            this.统计类型.ItemHeight = 16;
            this.统计类型.Name = "统计类型";
            this.统计类型.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // labelX1
            // 
            this.labelX1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(380, 28);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(64, 18);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "起始金额:";
            // 
            // labelX2
            // 
            this.labelX2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(380, 87);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(60, 21);
            this.labelX2.TabIndex = 3;
            this.labelX2.Text = "监控期数:";
            // 
            // numericUpDown_MonitorGameIndex
            // 
            this.numericUpDown_MonitorGameIndex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_MonitorGameIndex.Location = new System.Drawing.Point(440, 87);
            this.numericUpDown_MonitorGameIndex.Name = "numericUpDown_MonitorGameIndex";
            this.numericUpDown_MonitorGameIndex.Size = new System.Drawing.Size(99, 21);
            this.numericUpDown_MonitorGameIndex.TabIndex = 4;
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
            this.checkBox_OpenPlan.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBox_OpenPlan.Location = new System.Drawing.Point(5, 1);
            this.checkBox_OpenPlan.Name = "checkBox_OpenPlan";
            this.checkBox_OpenPlan.Size = new System.Drawing.Size(60, 23);
            this.checkBox_OpenPlan.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_OpenPlan.TabIndex = 12;
            this.checkBox_OpenPlan.Text = "启用";
            // 
            // numericUpDown_FollowGameIndexNum
            // 
            this.numericUpDown_FollowGameIndexNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_FollowGameIndexNum.Location = new System.Drawing.Point(441, 58);
            this.numericUpDown_FollowGameIndexNum.Name = "numericUpDown_FollowGameIndexNum";
            this.numericUpDown_FollowGameIndexNum.Size = new System.Drawing.Size(99, 21);
            this.numericUpDown_FollowGameIndexNum.TabIndex = 19;
            // 
            // labelX8
            // 
            this.labelX8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(381, 58);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(60, 21);
            this.labelX8.TabIndex = 18;
            this.labelX8.Text = "跟进期数:";
            // 
            // numericUpDown_statisticsNum
            // 
            this.numericUpDown_statisticsNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_statisticsNum.Location = new System.Drawing.Point(449, 201);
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
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(389, 201);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(60, 21);
            this.labelX3.TabIndex = 20;
            this.labelX3.Text = "统计期数:";
            // 
            // numericUpDown_startMoney
            // 
            this.numericUpDown_startMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_startMoney.Location = new System.Drawing.Point(440, 28);
            this.numericUpDown_startMoney.Name = "numericUpDown_startMoney";
            this.numericUpDown_startMoney.Size = new System.Drawing.Size(99, 21);
            this.numericUpDown_startMoney.TabIndex = 24;
            // 
            // numericUpDown_MaxMoney
            // 
            this.numericUpDown_MaxMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_MaxMoney.Location = new System.Drawing.Point(449, 229);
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
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(387, 229);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(66, 21);
            this.labelX9.TabIndex = 25;
            this.labelX9.Text = "最大金额:";
            // 
            // checkBox_winAddMoney
            // 
            this.checkBox_winAddMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_winAddMoney.AutoSize = true;
            this.checkBox_winAddMoney.Location = new System.Drawing.Point(455, 179);
            this.checkBox_winAddMoney.Name = "checkBox_winAddMoney";
            this.checkBox_winAddMoney.Size = new System.Drawing.Size(84, 16);
            this.checkBox_winAddMoney.TabIndex = 27;
            this.checkBox_winAddMoney.Text = "中奖加本金";
            this.checkBox_winAddMoney.UseVisualStyleBackColor = true;
            // 
            // UC_PlanConf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBox_winAddMoney);
            this.Controls.Add(this.numericUpDown_MaxMoney);
            this.Controls.Add(this.labelX9);
            this.Controls.Add(this.numericUpDown_startMoney);
            this.Controls.Add(this.numericUpDown_statisticsNum);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.numericUpDown_FollowGameIndexNum);
            this.Controls.Add(this.labelX8);
            this.Controls.Add(this.checkBox_OpenPlan);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.numericUpDown_MonitorGameIndex);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.dataGridViewX_BetGroupConf);
            this.Name = "UC_PlanConf";
            this.Size = new System.Drawing.Size(543, 367);
            this.Load += new System.EventHandler(this.UC_PlanConf_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX_BetGroupConf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MonitorGameIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_FollowGameIndexNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_statisticsNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_startMoney)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxMoney)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DataGridViewCheckBoxXColumn 开关;
        private DataGridViewTextBoxColumn 选择位置;
        private DataGridViewTextBoxColumn 冷热索引;
        private DataGridViewComboBoxExColumn 切换方式;
        private DataGridViewComboBoxExColumn 统计类型;
        /// <summary>
        /// 临时保存制定xml
        /// </summary>
        private string temp;
   }
}
