using System.Windows.Forms;
using System.Xml.Serialization;
using Class_tools;
using OpenForYouyi;

namespace _250_全部位置相同斜号_Plan
{
    /// <summary>
    /// Diagonal direction of a plan group; StructToForm finds each group by it.
    /// </summary>
    public enum Xie
    {
        左斜, 右斜
    }
}
