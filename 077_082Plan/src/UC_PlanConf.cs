/*
 * A WinForms control for editing a plan's settings, which converts them to and from PlanInfo XML.
 * The settings are a grid with one row per group (on/off, tracked positions, switch mode, kill
 * count) and two money schemes. initialize fills the switch-mode choices, then either seeds
 * default rows from the game's locations or loads PlanConf through StructToForm. FormToStruct
 * validates the form and builds one PlanGroup per grid row, copying the shared money settings into
 * each group. It then optionally hands the PlanInfo to the setBet delegate and returns the
 * serialized XML. StructToForm reverses this, reading the money settings from the first group
 * only.
 */
namespace _082_位置追踪号码杀号_Plan
{
    using Class_tools;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using OpenForYouyi;
    using OpenForYouyi.StructY;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public partial class UC_PlanConf : UserControl, I_UC_control
    {
        /// <summary>
        /// XML read by initialize; when null the grid is seeded with default rows instead.
        /// </summary>
        private string PlanConf_;
        /// <summary>
        /// XML applied on the Load event, separately from PlanConf.
        /// </summary>
        private string _ConfXml;
        private IContainer components = null;
        private DataGridViewCheckBoxXColumn 开关;
        private DataGridViewX dataGridViewX_BetGroupConf;
        private DataGridViewTextBoxColumn 追踪位置;
        private DataGridViewComboBoxExColumn 切换方式;
        private DataGridViewTextBoxColumn 杀号数量;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private LabelX labelX4;
        private LinkLabel linkLabel1;
        private LinkLabel linkLabel2;
        private LinkLabel linkLabel3;
        private CheckBox checkBox_DotCutNum;
        private CheckBox checkBox_NumHostilityKill;
        private NumericUpDown numericUpDown_moneyAllNum;
        private NumericUpDown numericUpDown_MoneyAll;
        private ComboBoxEx comboBoxEx_DoubleMode;
        private RadioButton radioButton2;
        private RadioButton radioButton_UseMoney1;

        private CheckBoxX checkBox_OpenPlan;
        private TextBoxX textBoxX_BetMoeny;
        private Label label1;
        private CheckBox checkBox_QQGunDotAdd;
        private TextBox textBox_MoneyNum;
        private Label label2;
        private Label label3;

        public string PlanConf
        {
            get { return PlanConf_; }
            set { PlanConf_ = value; }
        }

        public UC_PlanConf()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The switch-mode items are added before any rows are loaded, so loaded rows find their
        /// mode among the choices.
        /// </summary>
        public void initialize(GameType gameType = (GameType)3)
        {
            Tu_DataGridViewMenuStrip tu_DataGridViewMenuStrip = new Tu_DataGridViewMenuStrip(dataGridViewX_BetGroupConf, linkLabel2,textBoxX_BetMoeny);
             
            //--初始化切换选号方式
            foreach (string name in Enum.GetNames(typeof(OpenForYouyi.StructY.GroupCutMode)))
            {
                // Enum names containing "none" are skipped, so only real modes can be chosen.
                if (!name.Contains("none"))
                    切换方式.Items.Add(name);
            }

            GameTools.PlanFormInitialize(null, comboBoxEx_DoubleMode, null);

            if (this.PlanConf_ == null)
            {
                dataGridViewX_BetGroupConf.Rows.Clear();
                // Adds one enabled row per location, with a blank switch mode and an empty kill
                // count; the argument order follows the column order set in InitializeComponent.
                foreach (int ii in StaticTools.GetGameScopeLoation(gameType))
                {
                    dataGridViewX_BetGroupConf.Rows.Add(true, ii, "");
                }
            }
            else
            {
                StructToForm(PlanConf_);
            }
        }

        /// <summary>
        /// 检查必填项:资金方案2的金额切换方式与金额
        /// </summary>
        public bool CheckThe()
        {
            // Checks only the scheme-2 fields, whichever money radio button is selected, and stops
            // at the first missing one after showing a message.
            if (Tu_string.IsNullOrWhiteSpace(comboBoxEx_DoubleMode.Text))
            {
                MessageBox.Show("金额切换方式是必选的..");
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
        /// 窗体中的项目转换为结构类
        /// </summary>
        /// <param name="gameType">彩种类型</param>
        /// <param name="setBet">委托设置方法</param>
        /// <param name="setGroup">委托设置方法，暂时不使用</param>
        /// <returns>把插件结构中的对象变换为XML文本</returns>
        public string FormToStruct(GameType gameType, YouYi_Delegate.InIPlan setBet, 
            YouYi_Delegate.InIPlanGroup setGroup)
        {
            if (!this.CheckThe())
            {
                // On failed validation an empty string is returned instead of XML, and setBet is
                // not called.
                return "";
            }
            PlanInfo _conf = new PlanInfo();

            _conf.S_GameType =gameType;
            _conf.NumHostilityKill = this.checkBox_NumHostilityKill.Checked;
            _conf.QQGunDotAdd = this.checkBox_QQGunDotAdd.Checked;
            _conf.UseMoney1 = this.radioButton_UseMoney1.Checked;
            _conf.DotCutNum = this.checkBox_DotCutNum.Checked;//不换号
            //--把列表的值循环写入类结构中
            if (_conf.ListGroup == null) { _conf.ListGroup = new List<PlanGroup>(); }

            // Groups are numbered from 1 in grid order, so the third row becomes "第3组".
            int iGroup = 1;
            foreach (DataGridViewRow dr in dataGridViewX_BetGroupConf.Rows)
            {
                PlanGroup _pg = new PlanGroup();
                // Every group gets its own PlanInfo built from the same scheme-2 amount text and
                // doubling mode.
                _pg.PlanInfo= GameTools.PlanGroupFormToConf(textBoxX_BetMoeny, comboBoxEx_DoubleMode);
                _pg.PlanInfo.S_GroupName = "第" + iGroup + "组";
                _pg.PlanInfo.S_OpenState = Tu_string.TryParseBool(dr.Cells[开关.Index].FormattedValue);
               

                // The scheme-1 capital, allocation count and index list are copied unchanged into
                // every group.
                _pg.MoneyAll = Tu_string.ToDouble(this.numericUpDown_MoneyAll.Value);
                _pg.MoneyNumCut = new Struct_InWinContentCutMode();//--方案1下一期资金的索引
                _pg.MoneyNumCut.CutMode = OpenForYouyi.StructY.GroupCutMode.常规号码;
                _pg.MoneyNumCut.CutContent = Tu_string.ObjectToListString(this.textBox_MoneyNum.Text);
                _pg.MoneyNumAll = Tu_string.ToInt(this.numericUpDown_moneyAllNum.Value);


                _pg.SelectIndex = new Struct_InWinContentCutMode();
                _pg.SelectIndex.CutContent = Tu_string.ObjectToListString(dr.Cells[追踪位置.Index].Value);
                _pg.SelectIndex.CutMode = dr.Cells[切换方式.Index].ToCutMode();
                _pg.KillNum = Tu_string.TryParseInt(dr.Cells[杀号数量.Index].Value);
                // An even kill count aborts the whole conversion: 2 shows the message and returns
                // "", while 3 passes. Groups already built are discarded.
                if (Tu_string.CheckNumIsEven(_pg.KillNum)==true)
                {
                    MessageBox.Show(_pg.PlanInfo.S_GroupName+"的杀号数量必须是奇数!");
                    return "";
                }
                _conf.ListGroup.Add(_pg);
                iGroup++;
            }

            // Applies the open-plan checkbox to the config before setBet sees it.
            GameTools.FormPlanInfoToConf(_conf, this.checkBox_OpenPlan);


            if (setBet != null)//--如果给入该委托方法，则调用方法写入代码
            {
                setBet(_conf);
            }
            // This XML is the format StructToForm and ConfXml take back.
            return Class_Serialize.XmlSerializeObject(_conf);
        }

        /// <summary>
        /// 方案的XML配置转换到窗体，也就是说把配置在窗体中显示出来
        /// </summary>
        /// <param name="conf">方案的XML配置</param>
        public void StructToForm(string conf)
        {
            // 先从XML文本中反序列化到新类中。
            PlanInfo _conf = new PlanInfo();
            // The deserialized object replaces the fresh instance.
            _conf = (PlanInfo)Class_Serialize.XmlDeserialization(conf, _conf);

            this.checkBox_NumHostilityKill.Checked = _conf.NumHostilityKill;
            this.checkBox_QQGunDotAdd.Checked = _conf.QQGunDotAdd;
            this.checkBox_DotCutNum.Checked = _conf.DotCutNum;
            //--把序列化后的类转变为窗体中
            if (_conf.R_PlanGroupList != null)
            {
                //--把详细的列表循环填入列表中。
                dataGridViewX_BetGroupConf.Rows.Clear();
                foreach (PlanGroup pg in _conf.ListGroup)
                {
                    // Values are added in column order: open state, tracked positions joined into
                    // one string, switch mode, kill count.
                    dataGridViewX_BetGroupConf.Rows.Add(pg.PlanInfo.S_OpenState,Tu_string.JoinList(pg.SelectIndex.CutContent),pg.SelectIndex.CutMode,pg.KillNum);
                }
            }

            //--无论是裸配还是分组的方案，都取第一个作为参考写入资金方案
            var _pg = _conf.ListGroup.First();
            // FormToStruct writes identical money settings into every group, so the first group
            // stands for all. Enumerable.First throws on an empty group list.
            this.numericUpDown_MoneyAll.Value = (decimal)_pg.MoneyAll;
            this.numericUpDown_moneyAllNum.Value = (decimal)_pg.MoneyNumAll;
            this.radioButton_UseMoney1.Checked = _conf.UseMoney1;
            // When UseMoney1 is true, checking radioButton_UseMoney1 clears radioButton2, because
            // both share the same parent. Only the false case needs an explicit set.
            if (_conf.UseMoney1 == false)
            {
                this.radioButton2.Checked = true;
            }
            // Without a MoneyNumCut, the index text box keeps its current text.
            if (_pg.MoneyNumCut != null)
            {
                this.textBox_MoneyNum.Text = Tu_string.JoinList(_pg.MoneyNumCut.CutContent);
            }

            //--这个方法用于窗体显示刷新需要用到的几个项目，如启停，自动翻倍，选择金额的计算方式等
            GameTools.PlanConfTuForm(_conf, this.checkBox_OpenPlan, this.textBoxX_BetMoeny, this.comboBoxEx_DoubleMode);
        }

        /// <summary>
        /// 输入或输出窗口序列化后的字符串
        /// </summary>
        public string ConfXml
        {
            get { return _ConfXml; }
            set { _ConfXml = value; }
        }

        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            // Blank or whitespace ConfXml leaves the form as initialize set it.
            if (!string.IsNullOrWhiteSpace(ConfXml)) { StructToForm(ConfXml); }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var b = new Class_tools.Form_webBrowser();
            var p = new PlanInfo();
            // The fresh PlanInfo is used only to get the plan name for the help window title.
            b.Text = "【" + p.R_PlanName + "】帮助说明";
            b.StartPosition = FormStartPosition.CenterParent;
            b.webUrl = "http://plan-help.example:88/help/082.html";
            b.Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid columns are added in the order 开关, 追踪位置, 切换方式, 杀号数量. Rows.Add calls elsewhere
        /// depend on this positional order, so reordering the columns would misplace their values.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            this.dataGridViewX_BetGroupConf = new DataGridViewX();
            this.开关 = new DataGridViewCheckBoxXColumn();
            this.追踪位置 = new DataGridViewTextBoxColumn();
            this.切换方式 = new DataGridViewComboBoxExColumn();
            this.杀号数量 = new DataGridViewTextBoxColumn();
            this.linkLabel1 = new LinkLabel();
            this.checkBox_OpenPlan = new CheckBoxX();
            this.linkLabel2 = new LinkLabel();
            this.checkBox_NumHostilityKill = new CheckBox();
            this.checkBox_QQGunDotAdd = new CheckBox();
            this.radioButton_UseMoney1 = new RadioButton();
            this.groupBox2 = new GroupBox();
            this.comboBoxEx_DoubleMode = new ComboBoxEx();
            this.textBoxX_BetMoeny = new TextBoxX();
            this.labelX4 = new LabelX();
            this.linkLabel3 = new LinkLabel();
            this.radioButton2 = new RadioButton();
            this.groupBox1 = new GroupBox();
            this.numericUpDown_moneyAllNum = new NumericUpDown();
            this.label1 = new Label();
            this.label3 = new Label();
            this.numericUpDown_MoneyAll = new NumericUpDown();
            this.label2 = new Label();
            this.textBox_MoneyNum = new TextBox();
            this.checkBox_DotCutNum = new CheckBox();
            ((ISupportInitialize)this.dataGridViewX_BetGroupConf).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)this.numericUpDown_moneyAllNum).BeginInit();
            ((ISupportInitialize)this.numericUpDown_MoneyAll).BeginInit();
            base.SuspendLayout();
            this.dataGridViewX_BetGroupConf.AllowUserToAddRows = false;
            this.dataGridViewX_BetGroupConf.AllowUserToDeleteRows = false;
            this.dataGridViewX_BetGroupConf.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridViewX_BetGroupConf.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = SystemColors.Control;
            style.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style.ForeColor = SystemColors.WindowText;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = SystemColors.WindowText;
            style.WrapMode = DataGridViewTriState.True;
            this.dataGridViewX_BetGroupConf.ColumnHeadersDefaultCellStyle = style;
            this.dataGridViewX_BetGroupConf.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewX_BetGroupConf.Columns.AddRange(new DataGridViewColumn[] { this.开关, this.追踪位置, this.切换方式, this.杀号数量 });
            style2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style2.BackColor = SystemColors.Window;
            style2.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style2.ForeColor = SystemColors.WindowText;
            style2.SelectionBackColor = SystemColors.Highlight;
            style2.SelectionForeColor = SystemColors.WindowText;
            style2.WrapMode = DataGridViewTriState.False;
            this.dataGridViewX_BetGroupConf.DefaultCellStyle = style2;
            this.dataGridViewX_BetGroupConf.EnableHeadersVisualStyles = false;
            this.dataGridViewX_BetGroupConf.GridColor = Color.FromArgb(0xd0, 0xd7, 0xe5);
            this.dataGridViewX_BetGroupConf.Location = new Point(3, 0x1c);
            this.dataGridViewX_BetGroupConf.Name = "dataGridViewX_BetGroupConf";
            style3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style3.BackColor = SystemColors.Control;
            style3.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style3.ForeColor = SystemColors.WindowText;
            style3.SelectionBackColor = SystemColors.Highlight;
            style3.SelectionForeColor = SystemColors.WindowText;
            style3.WrapMode = DataGridViewTriState.True;
            this.dataGridViewX_BetGroupConf.RowHeadersDefaultCellStyle = style3;
            this.dataGridViewX_BetGroupConf.RowHeadersVisible = false;
            this.dataGridViewX_BetGroupConf.RowTemplate.Height = 0x17;
            this.dataGridViewX_BetGroupConf.Size = new Size(0x13f, 0x157);
            this.dataGridViewX_BetGroupConf.TabIndex = 0;
            this.开关.CheckBoxPosition = eCheckBoxPosition.Bottom;
            this.开关.Checked = true;
            this.开关.CheckState = CheckState.Indeterminate;
            this.开关.CheckValue = null;
            this.开关.FillWeight = 60.9137f;
            this.开关.HeaderText = "开关";
            this.开关.Name = "开关";
            this.追踪位置.FillWeight = 119.5432f;
            this.追踪位置.HeaderText = "追踪位置";
            this.追踪位置.Name = "追踪位置";
            this.追踪位置.Resizable = DataGridViewTriState.True;
            this.追踪位置.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.切换方式.DropDownHeight = 0x6a;
            this.切换方式.DropDownStyle = ComboBoxStyle.DropDownList;
            this.切换方式.DropDownWidth = 0x79;
            this.切换方式.FlatStyle = FlatStyle.Flat;
            this.切换方式.HeaderText = "切换方式";
            this.切换方式.ImeMode = ImeMode.NoControl;
            this.切换方式.IntegralHeight = false;
            this.切换方式.ItemHeight = 0x10;
            this.切换方式.Name = "切换方式";
            this.切换方式.Resizable = DataGridViewTriState.True;
            this.切换方式.RightToLeft = RightToLeft.No;
            this.切换方式.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.杀号数量.FillWeight = 119.5432f;
            this.杀号数量.HeaderText = "杀号数量";
            this.杀号数量.Name = "杀号数量";
            this.linkLabel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new Point(460, 9);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(0x41, 12);
            this.linkLabel1.TabIndex = 11;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "使用帮助？";
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            this.checkBox_OpenPlan.BackColor = Color.Transparent;
            this.checkBox_OpenPlan.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBox_OpenPlan.Location = new Point(5, 1);
            this.checkBox_OpenPlan.Name = "checkBox_OpenPlan";
            this.checkBox_OpenPlan.Size = new Size(60, 0x17);
            this.checkBox_OpenPlan.Style = eDotNetBarStyle.StyleManagerControlled;
            this.checkBox_OpenPlan.TabIndex = 12;
            this.checkBox_OpenPlan.Text = "启用";
            this.linkLabel2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new Point(380, 9);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new Size(0x47, 12);
            this.linkLabel2.TabIndex = 0x11;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "自动翻倍5次";
            this.checkBox_NumHostilityKill.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.checkBox_NumHostilityKill.AutoSize = true;
            this.checkBox_NumHostilityKill.Location = new Point(0x52, 7);
            this.checkBox_NumHostilityKill.Name = "checkBox_NumHostilityKill";
            this.checkBox_NumHostilityKill.Size = new Size(0x48, 0x10);
            this.checkBox_NumHostilityKill.TabIndex = 20;
            this.checkBox_NumHostilityKill.Text = "号码反杀";
            this.checkBox_NumHostilityKill.UseVisualStyleBackColor = true;
            this.checkBox_QQGunDotAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.checkBox_QQGunDotAdd.AutoSize = true;
            this.checkBox_QQGunDotAdd.Location = new Point(160, 5);
            this.checkBox_QQGunDotAdd.Name = "checkBox_QQGunDotAdd";
            this.checkBox_QQGunDotAdd.Size = new Size(0x60, 0x10);
            this.checkBox_QQGunDotAdd.TabIndex = 0x15;
            this.checkBox_QQGunDotAdd.Text = "期期滚不新增";
            this.checkBox_QQGunDotAdd.UseVisualStyleBackColor = true;
            this.radioButton_UseMoney1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.radioButton_UseMoney1.AutoSize = true;
            this.radioButton_UseMoney1.Location = new Point(0x150, 0x163);
            this.radioButton_UseMoney1.Name = "radioButton_UseMoney1";
            this.radioButton_UseMoney1.Size = new Size(0x4d, 0x10);
            this.radioButton_UseMoney1.TabIndex = 32;
            this.radioButton_UseMoney1.Text = "金额方案1";
            this.radioButton_UseMoney1.UseVisualStyleBackColor = true;
            this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.groupBox2.Controls.Add(this.comboBoxEx_DoubleMode);
            this.groupBox2.Controls.Add(this.textBoxX_BetMoeny);
            this.groupBox2.Controls.Add(this.labelX4);
            this.groupBox2.Controls.Add(this.linkLabel3);
            this.groupBox2.Location = new Point(0x149, 0xa3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0xc4, 0xb2);
            this.groupBox2.TabIndex = 34;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "资金方案2";
            this.comboBoxEx_DoubleMode.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.comboBoxEx_DoubleMode.DisplayMember = "Text";
            this.comboBoxEx_DoubleMode.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxEx_DoubleMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEx_DoubleMode.FormattingEnabled = true;
            this.comboBoxEx_DoubleMode.ItemHeight = 15;
            this.comboBoxEx_DoubleMode.Location = new Point(0x55, 0x98);
            this.comboBoxEx_DoubleMode.Name = "comboBoxEx_DoubleMode";
            this.comboBoxEx_DoubleMode.Size = new Size(0x6d, 0x15);
            this.comboBoxEx_DoubleMode.Style = eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx_DoubleMode.TabIndex = 11;
            this.textBoxX_BetMoeny.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.textBoxX_BetMoeny.Border.Class = "TextBoxBorder";
            this.textBoxX_BetMoeny.Border.CornerType = eCornerType.Square;
            this.textBoxX_BetMoeny.Location = new Point(4, 0x1b);
            this.textBoxX_BetMoeny.Multiline = true;
            this.textBoxX_BetMoeny.Name = "textBoxX_BetMoeny";
            this.textBoxX_BetMoeny.PreventEnterBeep = true;
            this.textBoxX_BetMoeny.ScrollBars = ScrollBars.Vertical;
            this.textBoxX_BetMoeny.Size = new Size(0xbd, 0x79);
            this.textBoxX_BetMoeny.TabIndex = 9;
            this.labelX4.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.labelX4.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX4.Location = new Point(3, 151);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new Size(90, 25);
            this.labelX4.TabIndex = 10;
            this.labelX4.Text = "金额切换方式:";
            this.linkLabel3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.Location = new Point(0x53, 12);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Size = new Size(0x47, 12);
            this.linkLabel3.TabIndex = 0x11;
            this.linkLabel3.TabStop = true;
            this.linkLabel3.Text = "自动翻倍5次";
            this.radioButton2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.radioButton2.AutoSize = true;
            this.radioButton2.Checked = true;
            this.radioButton2.Location = new Point(0x1c3, 0x163);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(0x4d, 0x10);
            this.radioButton2.TabIndex = 31;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "资金方案2";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.numericUpDown_moneyAllNum);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.numericUpDown_MoneyAll);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBox_MoneyNum);
            this.groupBox1.Location = new Point(0x149, 0x27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0xbf, 0x70);
            this.groupBox1.TabIndex = 33;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "资金方案1";
            this.numericUpDown_moneyAllNum.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            int[] bits = new int[4];
            bits[0] = 1661992960;
            bits[1] = 1808227885;
            bits[2] = 5;
            this.numericUpDown_moneyAllNum.Maximum = new decimal(bits);
            this.numericUpDown_moneyAllNum.Location = new Point(0x40, 0x2f);
            this.numericUpDown_moneyAllNum.Name = "numericUpDown_moneyAllNum";
            this.numericUpDown_moneyAllNum.Size = new Size(0x66, 0x15);
            this.numericUpDown_moneyAllNum.TabIndex = 0x18;
            this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x1a, 0x17);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x23, 12);
            this.label1.TabIndex = 0x12;
            this.label1.Text = "本钱:";
            this.label3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0x11, 0x31);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x2f, 12);
            this.label3.TabIndex = 0x19;
            this.label3.Text = "分配数:";
            this.numericUpDown_MoneyAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            bits = new int[4];
            bits[0] = 1661992960;
            bits[1] = 1808227885;
            bits[2] = 5;
            this.numericUpDown_MoneyAll.Maximum = new decimal(bits);
            this.numericUpDown_MoneyAll.Location = new Point(0x40, 20);
            this.numericUpDown_MoneyAll.Name = "numericUpDown_MoneyAll";
            this.numericUpDown_MoneyAll.Size = new Size(0x66, 0x15);
            this.numericUpDown_MoneyAll.TabIndex = 0x13;
            this.label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(3, 0x4d);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x3b, 12);
            this.label2.TabIndex = 20;
            this.label2.Text = "分配索引:";
            this.textBox_MoneyNum.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.textBox_MoneyNum.Location = new Point(0x40, 0x4a);
            this.textBox_MoneyNum.Name = "textBox_MoneyNum";
            this.textBox_MoneyNum.Size = new Size(0x58, 0x15);
            this.textBox_MoneyNum.TabIndex = 0x17;
            this.checkBox_DotCutNum.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.checkBox_DotCutNum.AutoSize = true;
            this.checkBox_DotCutNum.Location = new Point(0x106, 4);
            this.checkBox_DotCutNum.Name = "checkBox_DotCutNum";
            this.checkBox_DotCutNum.Size = new Size(60, 0x10);
            this.checkBox_DotCutNum.TabIndex = 0x23;
            this.checkBox_DotCutNum.Text = "不换号";
            this.checkBox_DotCutNum.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.checkBox_DotCutNum);
            base.Controls.Add(this.radioButton_UseMoney1);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.radioButton2);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.checkBox_QQGunDotAdd);
            base.Controls.Add(this.checkBox_NumHostilityKill);
            base.Controls.Add(this.linkLabel2);
            base.Controls.Add(this.checkBox_OpenPlan);
            base.Controls.Add(this.linkLabel1);
            base.Controls.Add(this.dataGridViewX_BetGroupConf);
            base.Name = "UC_PlanConf";
            base.Size = new Size(0x210, 0x176);
            base.Load += new EventHandler(this.UC_PlanConf_Load);
            ((ISupportInitialize)this.dataGridViewX_BetGroupConf).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)this.numericUpDown_moneyAllNum).EndInit();
            ((ISupportInitialize)this.numericUpDown_MoneyAll).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
