/*
 * Holds one bet group's settings in PlanInfo plus runtime state for bet selection. Winhistory
 * caches recent draw logs and LastApperNum caches the positions chosen last time. Both are
 * XmlIgnore, so only PlanInfo and SelectLoation are written to XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;

namespace _132_号码追踪排除位置_Plan
{
[Serializable]
public class PlanGroup: IPlanGroup
{
    private Struct_PlanGroup planInfo;

    public Struct_PlanGroup PlanInfo
    {
        get
        {
            return planInfo;
        }
        set
        {
            planInfo = value;
        }
    }

    /// <summary>
    /// SelectLoation is one-based, because bet building reads GameNum and WinningNums at
    /// SelectLoation - 1; zero or a value past the draw length throws there.
    /// </summary>
    private int selectLoation;

    public int SelectLoation
    {
        get
        {
            return selectLoation;
        }
        set
        {
            selectLoation = value;
        }
    }

    private List<Struct_WinningLogInfo> winhistory;//该个组上一次游戏的结果

    [XmlIgnore]
    public List<Struct_WinningLogInfo> Winhistory
    {
        get
        {
            return winhistory;
        }
        set
        {
            winhistory = value;
        }
    }
    public PlanGroup()
    {
    }

    private List<int> lastApperNum;

    [XmlIgnore]
    public List<int> LastApperNum
    {
        get
        {
            return lastApperNum;
        }
        set
        {
            lastApperNum = value;
        }
    }
}
}
