/*
 * WinForms editor for the plan: each grid row holds an issue-number tail, the bet locations and
 * the bet numbers, next to a bet money box, an amount switching combo and an enable check box.
 * After construction, initialize must be called to set up the grid menu and combo and then fill
 * either default rows or the rows from PlanConf; the Load event separately loads ConfXml when it
 * is set. FormToStruct turns the form into a single-group PlanInfo XML string, and StructToForm
 * reverses it.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Class_tools;
using OpenForBrinobex;
using OpenForBrinobex.StructY;
using System.Collections.Generic;
using StaticTools = OpenForBrinobex.StaticTools;
using BrinoBex_Delegate = OpenForBrinobex.BrinoBex_Delegate;
using System.Linq;

namespace _268_期号尾数顺序下注_Plan
{
    public partial class UC_PlanConf : UserControl, I_UC_control
    {
        private string PlanConf_;
        public string PlanConf { get { return PlanConf_; } set { PlanConf_ = value; } }

        public UC_PlanConf()
        {
            InitializeComponent();
        }
        public void initialize(GameType gameType = GameType.重庆时时彩)
        {
            Tu_DataGridViewMenuStrip tue = new Tu_DataGridViewMenuStrip(dataGridViewX_BetGroupConf, this.linkLabel2,textBoxX_BetMoeny);

            GameTools.PlanFormInitialize(null, comboBoxEx_DoubleMode);
            // Without a stored config, one row is added per location of the game: tail is the
            // location mod 10, then the location itself, then empty numbers, so location 12 gives
            // the row (2, 12, "").
            if (this.PlanConf_ == null)
            {
                dataGridViewX_BetGroupConf.Rows.Clear();
                foreach (int l in OpenForBrinobex.StaticTools.GetGameScopeLoation(gameType))
                {
                    dataGridViewX_BetGroupConf.Rows.Add(l%10,l,"");
                }
            }
            else
            {

                StructToForm(PlanConf_);

            }

        }
        /// <summary>
        /// 验证数据有效性
        /// </summary>
        /// <returns></returns>
        public bool CheckThe()
        {
            // Checks stop at the first failure, showing a message box and returning false; the
            // amount mode must be chosen and the money text must not be blank.
            if ((new ComboBox[] {
                comboBoxEx_DoubleMode, null, null
            }.IsNullOrWhiteSpace()))
            {
                System.Windows.Forms.MessageBox.Show(" 金额切换方式 选项是必选的..");
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.textBoxX_BetMoeny.Text))
            {
                System.Windows.Forms.MessageBox.Show("金额是必填的!");
                return false;
            }

            return true;
        }
        public string FormToStruct(OpenForBrinobex.GameType gameType, BrinoBex_Delegate.InIPlan setBet, BrinoBex_Delegate.InIPlanGroup setGroup)
        {
            // An empty string means validation failed and nothing was built.
            if (!this.CheckThe())
            {
                return "";
            }
            PlanInfo pt = new PlanInfo();
            pt.S_GameType = gameType;
            //方案投注组信息
            if (pt.ListGroup == null) { pt.ListGroup = new System.Collections.Generic.List<PlanGroup>(); }

            // All grid rows go into one open group named 第1组, which is the group
            // PlanInfo.GetBetData keeps open.
            PlanGroup pg = new PlanGroup();

            pg.PlanInfo = GameTools.PlanGroupFormToConf(textBoxX_BetMoeny, comboBoxEx_DoubleMode);
            pg.PlanInfo.S_GroupName = "第" + (1).ToString() + "组";
            pg.PlanInfo.S_OpenState = true;

            pg.BetIndex = new Struct_InWinContentCutMode();
            pg.BetIndex.CutMode = GroupCutMode.方式切换笔记;
            pg.BetIndex.CutContent = new List<string>();

            // Each row becomes "tail=locations=numbers": tail 8 with locations [1,2] and numbers
            // [3,5] gives "8=1,2=3,5". The lists are joined with commas, so splitting on '=' in
            // PlanInfo and StructToForm finds three fields.
            foreach (DataGridViewRow r in dataGridViewX_BetGroupConf.Rows)
            {

                pg.BetIndex.CutContent.Add(
                        r.Cells[期数尾数.Index].Value.TryParseInt()
                        +
                        "="
                        +
                        r.Cells[投注位置.Index].Value.ObjectToListInt().JoinList(",")
                    + "=" +
                    r.Cells[投注号码.Index].Value.ObjectToListInt().JoinList(",")
                    );

            }

            pt.ListGroup.Add(pg);
            GameTools.FormPlanInfoToConf(pt, this.checkBox_OpenPlan, null, null);
            // setBet sees the finished plan before it is serialized.
            if (setBet != null)
            {
                setBet(pt);
            }

            return Class_Serialize.XmlSerializeObject(pt);
        }

        /// <summary>
        /// 通过方案配置转为界面
        /// </summary>
        /// <param name="conf"></param>
        public void StructToForm(string conf)
        {
            PlanInfo pt = new PlanInfo();
            pt = (PlanInfo)Class_Serialize.XmlDeserialization(conf, pt);

            // Rows are rebuilt from the first group's CutContent, each entry split on '=' into the
            // three columns; the remaining settings go to the check box, money box and combo
            // through PlanConfTuForm.
            if (pt.R_PlanGroupList != null)
            {
                dataGridViewX_BetGroupConf.Rows.Clear();
                foreach (String r in pt.ListGroup.First().BetIndex.CutContent)
                {
                    string[] arr = r.Split('=');
                    dataGridViewX_BetGroupConf.Rows.Add(arr[0],arr[1],arr[2]);
                }
            }
            GameTools.PlanConfTuForm(pt, checkBox_OpenPlan, textBoxX_BetMoeny, comboBoxEx_DoubleMode
                );

        }

        public string ConfXml { get; set; }

        private void UC_PlanConf_Load(object sender, EventArgs e)
        {
            // ConfXml is separate from PlanConf, which only initialize reads.
            if (!String.IsNullOrWhiteSpace(this.ConfXml))
            {
                this.StructToForm(this.ConfXml);
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Class_tools.Form_webBrowser frm = new Form_webBrowser();
            PlanInfo info = new PlanInfo();
            // The help window title uses the plan name, and the page name is S_Index without "方案",
            // so the default "方案268" gives 268.
            frm.Text = "【" + info.R_PlanName + "】帮助说明";
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.webUrl = "http://www.plan-help.example/help/" + info.S_Index.Replace("方案", "") + ".html";
            frm.Show();

        }

    }
}
