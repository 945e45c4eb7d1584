/*
 * Edits a betting plan's settings as a WinForms user control, with one grid row per group plus a
 * shared bet amount, an amount switching mode and two checkboxes. initialize fills the grid with
 * default rows when PlanConf is null; otherwise it hands PlanConf to StructToForm. FormToStruct
 * validates through CheckThe, builds a PlanInfo with one PlanGroup per grid row, passes it to
 * setBet when given, and returns it as XML. StructToForm reads such XML back into the controls,
 * and the Load handler does the same for a non-blank ConfXml.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_tools;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using OpenForYouyi;
using StructY = OpenForYouyi.StructY;
//你的命名空间 不要与别人重了
namespace 冷热排名
{
    #region 重要!初始化参数

    /// <summary>
    /// 方案插件命名空间
    /// </summary>
    public class UC_PlanConf : UserControl, OpenForYouyi.I_UC_control
    {
        /// <summary>
        /// Backing field of PlanConf. initialize tests it for null to choose between a default grid
        /// and parsing saved XML.
        /// </summary>
        private string PlanConf_;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX_BetGroupConf;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_BetMoeny;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx_DoubleMode;
        private DevComponents.DotNetBar.LabelX labelX4;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox_OpenPlan;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.CheckBox checkBox_NoWinDotAdd;
        /// <summary>
        /// Grid columns. FormToStruct uses their Index values to locate cells, and their order must
        /// match the value order passed to Rows.Add.
        /// </summary>
        private DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn 开关;
        private DataGridViewTextBoxColumn 选择位置;
        private DataGridViewTextBoxColumn 遗漏排名;
        private DataGridViewTextBoxColumn 投注位置;

        /// <summary>
        /// 可以为Null!
        /// 插件访问此属性 可以得到现在方案的配置参数
        /// </summary>
        public string PlanConf { get => PlanConf_; set => PlanConf_ = value; }

        /// <summary>
        ///  插件构造函数
        /// </summary>
        public UC_PlanConf()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 这函数可以不必须要写!  作为界面的初始化方法
        /// </summary>
        /// <param name="gameType"></param>
        public void initialize(GameType gameType = GameType.PcDandan)
        {            Tu_DataGridViewMenuStrip tu_MenuStrip = new Tu_DataGridViewMenuStrip(this.dataGridViewX_BetGroupConf, this.linkLabel2, this.textBoxX_BetMoeny);
            // This runs before either branch. StructToForm checks this combo's item count and
            // calls back into initialize when it is empty.
            GameTools.PlanFormInitialize(null, comboBoxEx_DoubleMode, null);//界面初始化方法

            if (PlanConf_ == null)
            {
                //常规的初始化界面
                this.dataGridViewX_BetGroupConf.Rows.Clear();
                foreach (var item in StaticTools.GetGameScopeLoation(gameType))
                {
                    // Each default row gets its switch checked, the scope location under 选择位置 and
                    // an empty 遗漏排名, and 投注位置 is left unset.
                    this.dataGridViewX_BetGroupConf.Rows.Add(true, item, "");
                }
            }
            else
            {
                //把得到的配置字符串进行解析出来
                StructToForm(this.PlanConf_);
            }
        }

        #region RE-
        /// <summary>
        /// 插件用来检查插件各界面配置的数据是否正确,比如数字有没有超出合理范围等
        /// 当检查大家返回true 主窗口才会继续
        /// </summary>
        /// <returns></returns>
        public bool CheckThe()
        {
            //资金切换方式 是必选的  不为空才行
            if (new ComboBox[] { comboBoxEx_DoubleMode, null, null }.IsNullOrWhiteSpace())
            {
                MessageBox.Show(" 金额切换方式 是必选的..");
                return false;
            }


            // Only the presence of text is checked here, and turning it into an amount list is
            // left to ToListString in FormToStruct.
            if (String.IsNullOrWhiteSpace(this.textBoxX_BetMoeny.Text))
            {
                MessageBox.Show("金额是必填的!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 需要手动返回配置,将你选择 的配置界面 也就是 serconf 那参数转换到  xml字体格式字符串 返回回去,
        /// 请尽最大努力使用 Struct_BetStruct结构体
        /// </summary>
        /// <returns></returns>
        public string FormToStruct(GameType gameType, YouYi_Delegate.InIPlan setBet, YouYi_Delegate.InIPlanGroup setGroup)
        {
            // An empty string, not null, tells the caller that validation failed, after CheckThe
            // has already shown its message box.
            if (!CheckThe()) return ""; //这函数可以不存在 当你不需要检查的时候
            PlanInfo plan = new PlanInfo();
            plan.S_GameType = gameType;
            if (plan.ListGroup == null) plan.ListGroup = new List<PlanGroup>();
            // Group numbers start at 1 and follow grid row order, so the third row becomes
            // GroupIndex 3, named 第3组.
            int index = 1;

            plan.DotAdd = checkBox_NoWinDotAdd.Checked;


            // Every row becomes a group, including rows whose switch is off. The switch is stored
            // as S_OpenState rather than used to skip the row.
            foreach (DataGridViewRow row in this.dataGridViewX_BetGroupConf.Rows)
            {
                PlanGroup group = new PlanGroup();

                group.GroupIndex = index;//设置分组ID
                group.PlanInfo = new StructY.Struct_PlanGroup();
                group.PlanInfo.S_GroupName = "第" + index + "组"; //设置分组名称

                //得到当前分组是否启动
                group.PlanInfo.S_OpenState = row.Cells[0].FormattedValue.TryParseBool();
                //金额:
                group.PlanInfo.BetMoney = new StructY.Struct_InWinContentCutMode();
                // Every group gets the same amount list and switching mode from the shared
                // controls. The mode is parsed by enum name from the combo text, which must match
                // a GroupCutMode member.
                group.PlanInfo.BetMoney.CutContent = this.textBoxX_BetMoeny.Text.ToListString();
                //方式:
                group.PlanInfo.BetMoney.CutMode = (StructY.GroupCutMode)Enum.Parse(typeof(StructY.GroupCutMode), this.comboBoxEx_DoubleMode.Text); ;

                //遗漏范围
                group.SelectIndex = row.Cells[this.选择位置.Index].Value.TryParseInt();
                //遗漏排名
                group.LastNums = row.Cells[this.遗漏排名.Index].Value.ObjectToListInt();
                //投注位置
                group.BetLoation = row.Cells[this.投注位置.Index].Value.ObjectToListInt();
                plan.ListGroup.Add(group);
                index++;
            }

            // Called before the callback and serialization, so whatever it sets on plan from the
            // 启用 box is included in both.
            GameTools.FormPlanInfoToConf(plan, checkBox_OpenPlan);

            if (setBet != null)
            {
                // setBet receives the same object that is serialized on the next line.
                setBet(plan);
            }
            return plan.XmlSerializeObject();

        }
        /// <summary>
        /// 需要手动实现 表单项将配置字符串显示到各控件上去..,把xml字符串 精确匹配到表单上
        /// </summary>
        /// <param name="conf"></param>
        public void StructToForm(string conf)
        {
            PlanInfo plan = new PlanInfo();
            // conf must be the XML of a PlanInfo, as produced by FormToStruct.
            plan = (PlanInfo)Class_Serialize.XmlDeserialization(conf, plan);

            checkBox_NoWinDotAdd.Checked = plan.DotAdd;

            //这各页面根位置分组中用上了下拉 比如,必须先加载下拉,位置才能够 才有东西让它选...这点要注意
            if (this.comboBoxEx_DoubleMode.Items.Count < 1)
            {
                // The combo needs its items before PlanConfTuForm can select a saved mode, so an
                // empty list triggers initialize with the saved game type.
                initialize(plan.S_GameType);
            }
            if (plan.R_PlanGroupList != null)
            {
                // Rows are replaced only when the saved plan has a group list; otherwise the
                // current rows stay.
                this.dataGridViewX_BetGroupConf.Rows.Clear();
                foreach (var item in plan.ListGroup)
                {
                    // Groups with SelectIndex 0 or below are not shown. Lists are joined with
                    // commas, so LastNums [1, 3] appears as 1,3.
                    if (item.SelectIndex > 0) this.dataGridViewX_BetGroupConf.Rows.Add(item.PlanInfo.S_OpenState, item.SelectIndex, item.LastNums.JoinList(","), item.BetLoation.JoinList(","));
                }

            }
            // Restores the 启用 box, the amount text and the switching mode after the grid is
            // filled.
            GameTools.PlanConfTuForm(plan, checkBox_OpenPlan,
                      textBoxX_BetMoeny, comboBoxEx_DoubleMode
                      );
        }

        //可以为空
        public string ConfXml { get => confXml_; set => confXml_ = value; }
        /// <summary>
        /// Backing field for ConfXml, which the Load handler reads.
        /// </summary>
        private string confXml_;
        #endregion

        private void UC_PlanConf_Load(object sender, EventArgs e)
        {

            // A null or blank ConfXml leaves whatever initialize has already set up.
            if (!String.IsNullOrWhiteSpace(ConfXml))
            {
                StructToForm(ConfXml);
            }

        }


        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PlanInfo p = new PlanInfo();
            // Opened non-modally, with a title built from the plan name of a fresh PlanInfo.
            Form_webBrowser form_ = new Form_webBrowser();
            //设置标题
            form_.Text = "【" + p.R_PlanName + "】帮助说明"; ;
            //设置显示位置
            form_.StartPosition = FormStartPosition.CenterParent;
            //设置网址
            form_.webUrl = "http://help.example:88/help/226.html";
            form_.Show();
        }
        #endregion
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Disposes the designer's component container only when disposing is true, then the base
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Adds the grid columns in the order 开关, 选择位置, 遗漏排名, 投注位置. FormToStruct reads the switch
        /// at cell 0, so this order must stay in step with Rows.Add in initialize and StructToForm.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.dataGridViewX_BetGroupConf = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.开关 = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            this.选择位置 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.遗漏排名 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.投注位置 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_BetMoeny = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.comboBoxEx_DoubleMode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.checkBox_OpenPlan = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.checkBox_NoWinDotAdd = new System.Windows.Forms.CheckBox();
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
            this.遗漏排名,
            this.投注位置});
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
            this.dataGridViewX_BetGroupConf.Size = new System.Drawing.Size(537, 223);
            this.dataGridViewX_BetGroupConf.TabIndex = 0;
            // 
            // 开关
            // 
            this.开关.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Top;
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
            // 遗漏排名
            // 
            this.遗漏排名.FillWeight = 119.5432F;
            this.遗漏排名.HeaderText = "遗漏排名";
            this.遗漏排名.Name = "遗漏排名";
            // 
            // 投注位置
            // 
            this.投注位置.HeaderText = "投注位置";
            this.投注位置.Name = "投注位置";
            // 
            // labelX1
            // 
            this.labelX1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.labelX1.Location = new System.Drawing.Point(1, 254);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(95, 21);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "投注金额:";
            // 
            // textBoxX_BetMoeny
            // 
            this.textBoxX_BetMoeny.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.textBoxX_BetMoeny.Border.Class = "TextBoxBorder";
            this.textBoxX_BetMoeny.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.textBoxX_BetMoeny.Location = new System.Drawing.Point(3, 274);
            this.textBoxX_BetMoeny.Multiline = true;
            this.textBoxX_BetMoeny.Name = "textBoxX_BetMoeny";
            this.textBoxX_BetMoeny.PreventEnterBeep = true;
            this.textBoxX_BetMoeny.Size = new System.Drawing.Size(258, 90);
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
            this.comboBoxEx_DoubleMode.Location = new System.Drawing.Point(369, 293);
            this.comboBoxEx_DoubleMode.Name = "comboBoxEx_DoubleMode";
            this.comboBoxEx_DoubleMode.Size = new System.Drawing.Size(121, 21);
            this.comboBoxEx_DoubleMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.comboBoxEx_DoubleMode.TabIndex = 8;
            // 
            // labelX4
            // 
            this.labelX4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.labelX4.Location = new System.Drawing.Point(279, 293);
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
            // 
            // 
            // 
            this.checkBox_OpenPlan.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.checkBox_OpenPlan.Location = new System.Drawing.Point(5, 1);
            this.checkBox_OpenPlan.Name = "checkBox_OpenPlan";
            this.checkBox_OpenPlan.Size = new System.Drawing.Size(60, 23);
            this.checkBox_OpenPlan.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.checkBox_OpenPlan.TabIndex = 12;
            this.checkBox_OpenPlan.Text = "启用";
            // 
            // linkLabel2
            // 
            this.linkLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(77, 257);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(71, 12);
            this.linkLabel2.TabIndex = 17;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "自动翻倍5次";
            // 
            // checkBox_NoWinDotAdd
            // 
            this.checkBox_NoWinDotAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_NoWinDotAdd.AutoSize = true;
            this.checkBox_NoWinDotAdd.Location = new System.Drawing.Point(299, 329);
            this.checkBox_NoWinDotAdd.Name = "checkBox_NoWinDotAdd";
            this.checkBox_NoWinDotAdd.Size = new System.Drawing.Size(96, 16);
            this.checkBox_NoWinDotAdd.TabIndex = 18;
            this.checkBox_NoWinDotAdd.Text = "不中禁止新增";
            this.checkBox_NoWinDotAdd.UseVisualStyleBackColor = true;
            // 
            // UC_PlanConf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBox_NoWinDotAdd);
            this.Controls.Add(this.linkLabel2);
            this.Controls.Add(this.checkBox_OpenPlan);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.comboBoxEx_DoubleMode);
            this.Controls.Add(this.labelX4);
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



    }
}
