/*
 * Loads XML configuration into this plan. SetConf(string, bool) deserializes into a fresh PlanInfo
 * and returns that object. Values are copied into this instance through SetConf(PlanInfo) only
 * when not initializing and the plan names match. The copy takes the scalar settings, merges
 * ExpandInfo and merges the group list by group name.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi;

namespace 对子投注
{
    /// <summary>
    /// 方案信息
    /// </summary>
    public partial class PlanInfo : IPlanBet
    {
        /// <summary>
        /// 设置方案的配置信息
        /// </summary>
        public IPlanBet SetConf(string confXml,bool Initialize)
        {
            var info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            // A failed deserialization returns null to the caller unchanged.
            if (info == null)
            {
                return info;
            }
            // With Initialize set, the parsed plan is returned as a separate object and this
            // instance is left untouched.
            if (Initialize) 
            {
                return info;
            }

            // On a name mismatch a message box is shown and the parsed plan is still returned, but
            // nothing is copied into this one.
            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }

            SetConf(info);
            return info;
        }
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo rather than replaced, and is created first if
            // absent. A null incoming ExpandInfo keeps the current one.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            this.start = info.start;
            this.stopbet = info.stopbet;
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName: a match is updated in place through its own
            // SetConf, and an unknown name appends the incoming group object. Groups absent from
            // info stay in the list.
            foreach (var item in info.ListGroup)
            {
                var oldItem = ListGroup.Find( a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (oldItem != null)
                {
                    oldItem.PlanInfo.SetConf(item.PlanInfo);
                }
                else 
                {
                    ListGroup.Add(item);
                }
            }
                  
        }
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
    }
}
