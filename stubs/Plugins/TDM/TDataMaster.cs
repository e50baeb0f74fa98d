// Stand-in for the TDataMaster (TDM, Tencent) analytics SDK: logs each report and answers success.
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace TDM
{
    public enum TLogPriority
    {
        Info = 1
    }

    public class UserInfo
    {
        public string UserID;
        public string NickName;
        public string Region;
        public int AccountType;
    }

    public class CustomInfo
    {
        internal readonly Dictionary<string, string> dict;

        public CustomInfo(Dictionary<string, string> dict)
        {
            this.dict = dict;
        }
    }

    public class ITDataMaster
    {
        static readonly ITDataMaster instance = new ITDataMaster();

        public static ITDataMaster Instance
        {
            get { return instance; }
        }

        public void SetLogLevel(TLogPriority level)
        {
            Log("SetLogLevel " + level);
        }

        public void EnableReport(bool enable)
        {
            // The flag is only logged, so reports go on being logged after EnableReport(false),
            // whereas the SDK stops reporting.
            Log("EnableReport " + enable);
        }

        public void ReportLogin(UserInfo info)
        {
            Log("ReportLogin " + JsonConvert.SerializeObject(info));
        }

        public void ReportEvent(string eventName, CustomInfo info)
        {
            Log("ReportEvent " + eventName + " " + JsonConvert.SerializeObject(info.dict));
        }

        public void ReportUpgrade(int level, string desc)
        {
            Log("ReportUpgrade " + level + " " + desc);
        }

        public void ReportReward(string itemId, int count, int reason, string desc)
        {
            Log("ReportReward " + itemId + " " + count + " " + reason + " " + desc);
        }

        public void TaskBegin(string taskName)
        {
            Log("TaskBegin " + taskName);
        }

        public void TaskEnd(string taskName, bool success, string desc)
        {
            Log("TaskEnd " + taskName + " " + success + " " + desc);
        }

        /// <summary>
        /// Every report here only goes to the Unity log; TDataMaster would send it to its analytics
        /// service.
        /// </summary>
        static void Log(string call)
        {
            Debug.Log("[TDM] " + call);
        }
    }
}
