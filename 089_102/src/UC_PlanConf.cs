/*
 * A WinForms user control edits a plan made of number groups, with one grid row per group.
 * initialize fills the switch-mode combo, then either seeds default rows or loads the XML held in
 * PlanConf. FormToStruct reads the grid and side controls into a PlanInfo, hands it to the setBet
 * callback and returns it as XML. StructToForm reverses that step. The Load event also calls
 * StructToForm when ConfXml is not blank.
 */
using Class_tools;
using OpenForYouyi;
using StructY = OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace _102_号码分组统计下注
{
    public class UC_PlanConf : UserControl, I_UC_control
    {
        public UC_PlanConf()
        {
            InitializeComponent();
        }

        public void initialize(GameType gameType = GameType.klsf)
        {
            Tu_DataGridViewMenuStrip de = new Tu_DataGridViewMenuStrip(dataGridViewX_BetGroupConf, linkLabel_autoFanbei, textBox_betMoney);

            // The combo is cleared first so that calling initialize again does not add each mode
            // twice.
            comboBoxEx_DoubleMode.Items.Clear();
            foreach (var doubmode in Enum.GetNames(typeof(StructY.GroupCutMode)))//读取名字
            {
                // Any enum name containing "none" is left out, so it can never be chosen in the
                // combo.
                if (!doubmode.Contains("none"))
                {
                    comboBoxEx_DoubleMode.Items.Add(doubmode);//填充集合
                }
            }//加载切换模式集合

            // With no stored plan, the grid is rebuilt with one switched-on row per location for
            // the game type, an empty 统计号码 cell and an empty 数量条件 cell.
            if (this.PlanConf_ == null)
            {
                dataGridViewX_BetGroupConf.Rows.Clear();
                foreach (var item in StaticTools.GetGameScopeLoation(gameType))
                {
                    dataGridViewX_BetGroupConf.Rows.Add(true, item, "");
                }
                
            }
            else
            {
                StructToForm(this.PlanConf_);
            }

        }

        /// <summary>
        /// This always returns true, so the guard at the top of FormToStruct never returns an empty
        /// string.
        /// </summary>
        public bool CheckThe()
        {
            return true;
        }

        #region 窗口取值赋值
        public string FormToStruct(GameType gameType, YouYi_Delegate.InIPlan setBet, YouYi_Delegate.InIPlanGroup setGroup)
        {
            if (!CheckThe()) return "";
            PlanInfo _planInfo = new PlanInfo();
            _planInfo.S_GameType = gameType;
            _planInfo.statisticsNum = Convert.ToInt32(numericUpDown_statisticsNum.Value);
            _planInfo.DotAdd = checkBox_DotAdd.Checked;
            if (_planInfo.ListGroup == null) _planInfo.ListGroup = new List<PlanGroup>();
            // Group names follow grid row order starting at 1, so the third row becomes "第3组".
            int groupNum = 1;
            PlanGroup planGroup;
            foreach (DataGridViewRow _dataGridViewRow in dataGridViewX_BetGroupConf.Rows)
            {
                planGroup = new PlanGroup();
                // Every group gets its own PlanInfo built from the same money text box and mode
                // combo, so all groups carry identical money settings.
                planGroup.PlanInfo = GameTools.PlanGroupFormToConf(textBox_betMoney, comboBoxEx_DoubleMode);
                planGroup.PlanInfo.S_GroupName = "第" + groupNum + "组";
                planGroup.PlanInfo.S_OpenState = _dataGridViewRow.Cells[开关.Index].FormattedValue.TryParseBool();
                planGroup.SelectIndex = _dataGridViewRow.Cells[选择位置.Index].Value.ObjectToListInt();
                List<List<int>> statisticsNum = new List<List<int>>();
                // "=" separates the number sets and each piece is parsed to ints, reading back the
                // format that StructToForm writes.
                _dataGridViewRow.Cells[统计号码.Index].Value.ObjectToListString("=").ForEach(a => statisticsNum.Add(a.ObjectToListInt()));
                planGroup.StatisticsNum = statisticsNum;
                planGroup.ApperNum = _dataGridViewRow.Cells[数量条件.Index].Value.ObjectToListInt();
                _planInfo.ListGroup.Add(planGroup);
                groupNum++;
            }
            // The plan-level settings from checkBox_OpenPlan are applied only after all groups are
            // built, so both the callback and the XML see the finished object.
            GameTools.FormPlanInfoToConf(_planInfo, checkBox_OpenPlan);
            if (setBet != null) setBet(_planInfo);

            return _planInfo.XmlSerializeObject();
        }

        public void StructToForm(string conf)
        {
            PlanInfo _planInfo = new PlanInfo();
            _planInfo = (PlanInfo)conf.XmlDeserialization(_planInfo);
            this.numericUpDown_statisticsNum.Value = _planInfo.statisticsNum;
            checkBox_DotAdd.Checked = _planInfo.DotAdd;

            // When R_PlanGroupList is null, the existing grid rows are left unchanged.
            if (_planInfo.R_PlanGroupList != null)
            {
                dataGridViewX_BetGroupConf.Rows.Clear();
                foreach (var item in _planInfo.ListGroup)
                {
                    string statistics = "";
                    // Each set is joined with "," and followed by "=". For example, [[1,2],[3]]
                    // becomes "1,2=3=", and TrimEnd then gives "1,2=3".
                    item.StatisticsNum.ForEach(a => statistics = $"{statistics}{a.JoinList(",")}=");
                    statistics = statistics.TrimEnd('=');
                    // The values are positional and must match the column order given to
                    // Columns.AddRange.
                    dataGridViewX_BetGroupConf.Rows.Add(item.PlanInfo.S_OpenState, item.SelectIndex.JoinList(), statistics, item.ApperNum.JoinList());
                }
            }

            GameTools.PlanConfTuForm(_planInfo, checkBox_OpenPlan, textBox_betMoney, comboBoxEx_DoubleMode);
        }

        #endregion

        #region 自定义属性
        /// <summary>
        /// Set PlanConf before calling initialize to load a saved plan instead of the default rows.
        /// </summary>
        private string PlanConf_;

        public string PlanConf
        {
            get { return PlanConf_; }
            set { this.PlanConf_ = value; }
        }

        #endregion
        private string ag;

        public string ConfXml
        {
            get => ag;
            set => ag = value;
        }
        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            // A blank or whitespace-only ConfXml is skipped, so the rows that initialize built
            // stay in place.
            if (!string.IsNullOrWhiteSpace(this.ConfXml)) this.StructToForm(this.ConfXml);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Class_tools.Form_webBrowser web = new Class_tools.Form_webBrowser();
            PlanInfo planInfo = new PlanInfo();
            // A new PlanInfo is created only to read R_PlanName for the help window title.
            web.Text = "【" + planInfo.R_PlanName + "】帮助说明";
            web.StartPosition = FormStartPosition.CenterParent;
            web.webUrl = "http://www.help-site.example:88/help/102.html";
            web.Show();
        }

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
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.checkBox_OpenPlan = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.numericUpDown_statisticsNum = new System.Windows.Forms.NumericUpDown();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.textBox_betMoney = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxEx_DoubleMode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.linkLabel_autoFanbei = new System.Windows.Forms.LinkLabel();
            this.checkBox_DotAdd = new System.Windows.Forms.CheckBox();
            this.开关 = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            this.选择位置 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.统计号码 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.数量条件 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX_BetGroupConf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_statisticsNum)).BeginInit();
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
            this.统计号码,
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
            this.dataGridViewX_BetGroupConf.Size = new System.Drawing.Size(397, 336);
            this.dataGridViewX_BetGroupConf.TabIndex = 0;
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
            this.checkBox_OpenPlan.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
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
            this.numericUpDown_statisticsNum.Location = new System.Drawing.Point(471, 260);
            this.numericUpDown_statisticsNum.Name = "numericUpDown_statisticsNum";
            this.numericUpDown_statisticsNum.Size = new System.Drawing.Size(69, 21);
            this.numericUpDown_statisticsNum.TabIndex = 21;
            // 
            // labelX3
            // 
            this.labelX3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(406, 260);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(60, 21);
            this.labelX3.TabIndex = 20;
            this.labelX3.Text = "统计期数:";
            // 
            // textBox_betMoney
            // 
            this.textBox_betMoney.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_betMoney.Location = new System.Drawing.Point(406, 28);
            this.textBox_betMoney.Multiline = true;
            this.textBox_betMoney.Name = "textBox_betMoney";
            this.textBox_betMoney.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_betMoney.Size = new System.Drawing.Size(133, 170);
            this.textBox_betMoney.TabIndex = 28;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(334, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 29;
            this.label1.Text = "投注金额:";
            // 
            // comboBoxEx_DoubleMode
            // 
            this.comboBoxEx_DoubleMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEx_DoubleMode.DisplayMember = "Text";
            this.comboBoxEx_DoubleMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx_DoubleMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx_DoubleMode.FormattingEnabled = true;
            this.comboBoxEx_DoubleMode.ItemHeight = 15;
            this.comboBoxEx_DoubleMode.Location = new System.Drawing.Point(406, 225);
            this.comboBoxEx_DoubleMode.Name = "comboBoxEx_DoubleMode";
            this.comboBoxEx_DoubleMode.Size = new System.Drawing.Size(133, 21);
            this.comboBoxEx_DoubleMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx_DoubleMode.TabIndex = 31;
            // 
            // labelX4
            // 
            this.labelX4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(406, 204);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(85, 21);
            this.labelX4.TabIndex = 30;
            this.labelX4.Text = "金额切换方式:";
            // 
            // linkLabel_autoFanbei
            // 
            this.linkLabel_autoFanbei.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel_autoFanbei.AutoSize = true;
            this.linkLabel_autoFanbei.Location = new System.Drawing.Point(404, 9);
            this.linkLabel_autoFanbei.Name = "linkLabel_autoFanbei";
            this.linkLabel_autoFanbei.Size = new System.Drawing.Size(53, 12);
            this.linkLabel_autoFanbei.TabIndex = 32;
            this.linkLabel_autoFanbei.TabStop = true;
            this.linkLabel_autoFanbei.Text = "自动翻倍";
            // 
            // checkBox_DotAdd
            // 
            this.checkBox_DotAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_DotAdd.AutoSize = true;
            this.checkBox_DotAdd.Location = new System.Drawing.Point(428, 309);
            this.checkBox_DotAdd.Name = "checkBox_DotAdd";
            this.checkBox_DotAdd.Size = new System.Drawing.Size(72, 16);
            this.checkBox_DotAdd.TabIndex = 33;
            this.checkBox_DotAdd.Text = "禁止新增";
            this.checkBox_DotAdd.UseVisualStyleBackColor = true;
            // 
            // 开关
            // 
            this.开关.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Bottom;
            this.开关.Checked = true;
            this.开关.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.开关.CheckValue = null;
            this.开关.FillWeight = 64.62484F;
            this.开关.HeaderText = "开关";
            this.开关.Name = "开关";
            // 
            // 选择位置
            // 
            this.选择位置.FillWeight = 97.5547F;
            this.选择位置.HeaderText = "选择位置";
            this.选择位置.Name = "选择位置";
            this.选择位置.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.选择位置.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // 统计号码
            // 
            this.统计号码.FillWeight = 106.0925F;
            this.统计号码.HeaderText = "统计号码";
            this.统计号码.Name = "统计号码";
            this.统计号码.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // 数量条件
            // 
            this.数量条件.FillWeight = 106.0925F;
            this.数量条件.HeaderText = "数量条件";
            this.数量条件.Name = "数量条件";
            // 
            // UC_PlanConf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBox_DotAdd);
            this.Controls.Add(this.linkLabel_autoFanbei);
            this.Controls.Add(this.comboBoxEx_DoubleMode);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_betMoney);
            this.Controls.Add(this.numericUpDown_statisticsNum);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.checkBox_OpenPlan);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.dataGridViewX_BetGroupConf);
            this.Name = "UC_PlanConf";
            this.Size = new System.Drawing.Size(543, 367);
            this.Load += new System.EventHandler(this.UC_PlanConf_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX_BetGroupConf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_statisticsNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX_BetGroupConf;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OpenPlan;
        private System.Windows.Forms.NumericUpDown numericUpDown_statisticsNum;
        private DevComponents.DotNetBar.LabelX labelX3;
        private System.Windows.Forms.TextBox textBox_betMoney;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_DoubleMode;
        private DevComponents.DotNetBar.LabelX labelX4;
        private System.Windows.Forms.LinkLabel linkLabel_autoFanbei;
        private System.Windows.Forms.CheckBox checkBox_DotAdd;
        /// <summary>
        /// FormToStruct reads these columns by their Index, but Rows.Add in initialize and
        /// StructToForm fills cells by position, so reordering the columns breaks loading while
        /// saving still works.
        /// </summary>
        private DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn 开关;
        private System.Windows.Forms.DataGridViewTextBoxColumn 选择位置;
        private System.Windows.Forms.DataGridViewTextBoxColumn 统计号码;
        private System.Windows.Forms.DataGridViewTextBoxColumn 数量条件;
    }
}
