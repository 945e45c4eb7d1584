// Stand-in for the window helpers of the host program's tool library Class_tools (not in this
// repository): the help window and the context menus of the plans' settings grids.
using System;
using System.Linq;
using System.Windows.Forms;

namespace Class_tools
{
    /// <summary>
    /// 帮助窗口:显示帮助页面的地址(帮助网站不在这里)
    /// </summary>
    public class Form_webBrowser : Form
    {
        private readonly TextBox textBox_Url = new TextBox() { ReadOnly = true, Dock = DockStyle.Top };

        public Form_webBrowser()
        {
            this.Text = "帮助";
            this.Controls.Add(textBox_Url);
            this.Load += (sender, e) => textBox_Url.Text = webUrl;
        }

        /// <summary>
        /// 帮助页面的地址
        /// </summary>
        public string webUrl { get; set; }
    }

    /// <summary>
    /// 设置表格的右键菜单(添加、删除行),金额文本框与链接的翻倍功能
    /// </summary>
    public class Tu_DataGridViewMenuStrip
    {
        public Tu_DataGridViewMenuStrip(DataGridView grid, Control helpLink = null, Control moneyText = null)
        {
            if (grid != null)
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.Add("添加行", null, (sender, e) => grid.Rows.Add());
                menu.Items.Add("删除行", null, (sender, e) =>
                {
                    foreach (DataGridViewRow row in grid.SelectedRows.Cast<DataGridViewRow>().Where(a => !a.IsNewRow).ToList())
                    {
                        grid.Rows.Remove(row);
                    }
                });
                grid.ContextMenuStrip = menu;
            }
            if (moneyText != null)
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.Add("翻倍", null, (sender, e) => AddDouble(moneyText));
                moneyText.ContextMenuStrip = menu;
                if (helpLink != null)
                {
                    helpLink.Click += (sender, e) => AddDouble(moneyText);
                }
            }
        }

        /// <summary>
        /// 在金额后面加一行,为最后一项的两倍
        /// </summary>
        private static void AddDouble(Control moneyText)
        {
            string last = moneyText.Text.ObjectToListString().LastOrDefault();
            double value = last == null ? 0 : last.TryParseDouble(false);
            if (value > 0)
            {
                moneyText.Text = moneyText.Text.TrimEnd() + Environment.NewLine + (value * 2);
            }
        }
    }
}
