// Stand-in for the DotNetBar controls (DevComponents.DotNetBar2.dll, not in this repository) that the
// plans' settings views use: each is a plain subclass of the WinForms control it stands for, with the
// style properties the designer code sets (they only change the look). ComboBoxEx paints its items itself when
// the designer code makes it owner-drawn, as the real control does.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// 标签
    /// </summary>
    public class LabelX : Label
    {
        /// <summary>
        /// 背景样式
        /// </summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }

    /// <summary>
    /// 控件外观的样式
    /// </summary>
    public class ElementStyle
    {
        /// <summary>
        /// 边角
        /// </summary>
        public eCornerType CornerType { get; set; }
        /// <summary>
        /// 样式类名
        /// </summary>
        public string Class { get; set; }
    }

    /// <summary>
    /// 边角样式
    /// </summary>
    public enum eCornerType
    {
        Inherit, Square, Rounded, Diagonal, Rectangular
    }

    /// <summary>
    /// 控件样式
    /// </summary>
    public enum eDotNetBarStyle
    {
        OfficeXP, Office2003, VS2005, Office2007, StyleManagerControlled, Office2010, Windows7, Metro, StyleManager
    }

    /// <summary>
    /// 勾选框的位置
    /// </summary>
    public enum eCheckBoxPosition
    {
        Left, Right, Top, Bottom, Center
    }
}

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>
    /// 下拉框
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        /// <summary>
        /// 样式
        /// </summary>
        public eDotNetBarStyle Style { get; set; }

        /// <summary>
        /// 自绘(DrawMode 不是 Normal)时画出每一项的文字,选中的一项带选中底色
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    /// <summary>
    /// 勾选框
    /// </summary>
    public class CheckBoxX : CheckBox
    {
        /// <summary>
        /// 背景样式
        /// </summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        /// <summary>
        /// 样式
        /// </summary>
        public eDotNetBarStyle Style { get; set; }
    }

    /// <summary>
    /// 文本框
    /// </summary>
    public class TextBoxX : TextBox
    {
        /// <summary>
        /// 边框样式
        /// </summary>
        public ElementStyle Border { get; } = new ElementStyle();
        /// <summary>
        /// 按回车时不响
        /// </summary>
        public bool PreventEnterBeep { get; set; }
    }

    /// <summary>
    /// 表格
    /// </summary>
    public class DataGridViewX : DataGridView
    {
    }

    /// <summary>
    /// 表格的勾选列
    /// </summary>
    public class DataGridViewCheckBoxXColumn : DataGridViewCheckBoxColumn
    {
        /// <summary>
        /// 默认勾选
        /// </summary>
        public bool Checked { get; set; }
        /// <summary>
        /// 勾选的值
        /// </summary>
        public object CheckValue { get; set; }
        /// <summary>
        /// 默认的勾选状态
        /// </summary>
        public CheckState CheckState { get; set; }
        /// <summary>
        /// 勾选框的位置
        /// </summary>
        public eCheckBoxPosition CheckBoxPosition { get; set; }
    }

    /// <summary>
    /// 表格的勾选单元格
    /// </summary>
    public class DataGridViewCheckBoxXCell : DataGridViewCheckBoxCell
    {
    }

    /// <summary>
    /// 表格的下拉列
    /// </summary>
    public class DataGridViewComboBoxExColumn : DataGridViewComboBoxColumn
    {
        /// <summary>
        /// 文字方向
        /// </summary>
        public RightToLeft RightToLeft { get; set; }
        /// <summary>
        /// 下拉项的高度
        /// </summary>
        public int ItemHeight { get; set; }
        /// <summary>
        /// 输入法模式
        /// </summary>
        public ImeMode ImeMode { get; set; }
        /// <summary>
        /// 下拉样式
        /// </summary>
        public ComboBoxStyle DropDownStyle { get; set; }
        /// <summary>
        /// 下拉框的高度
        /// </summary>
        public int DropDownHeight { get; set; }
        /// <summary>
        /// 按整项调整高度
        /// </summary>
        public bool IntegralHeight { get; set; }
    }
}

namespace DevComponents.Editors { internal static class NamespaceHolder { } }
namespace DevComponents.DotNetBar.Rendering { internal static class NamespaceHolder { } }
namespace DevComponents.DotNetBar.Metro { internal static class NamespaceHolder { } }
namespace DevComponents.DotNetBar.Metro.Tools { internal static class NamespaceHolder { } }
