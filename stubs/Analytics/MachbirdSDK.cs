// Stand-in for the Machbird analytics SDK's ZALBEDOR.MachbirdSDK: no network, each call is one Debug.Log line.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZALBEDOR
{
    public static class MachbirdSDK
    {
        public static void Init()
        {
            Write("Init");
        }

        public static void SetPersonalizedAdAgree(bool agree)
        {
            Write("SetPersonalizedAdAgree", agree);
        }

        public static void LogAdvReady(string unitId, ADVType type, bool isReady)
        {
            Write("LogAdvReady", unitId, type, isReady);
        }

        public static void LogAdvContentShow(string unitId, ADVType type)
        {
            Write("LogAdvContentShow", unitId, type);
        }

        public static void LogAdvContentClick(string unitId, ADVType type)
        {
            Write("LogAdvContentClick", unitId, type);
        }

        public static void LogAdvClose(string unitId, ADVType type)
        {
            Write("LogAdvClose", unitId, type);
        }

        public static void LogAdvRewarded(string unitId)
        {
            Write("LogAdvRewarded", unitId);
        }

        public static void LogByFlurry(string eventName)
        {
            Write("LogByFlurry", eventName);
        }

        public static void LogByFlurry(string eventName, KeyValuePair<string, string> param)
        {
            Write("LogByFlurry", eventName, param.Key + "=" + param.Value);
        }

        public static void LogByBranch(string eventName)
        {
            Write("LogByBranch", eventName);
        }

        public static void LogByBranch(string eventName, KeyValuePair<string, string> param)
        {
            Write("LogByBranch", eventName, param.Key + "=" + param.Value);
        }

        public static void LogClick(string eventName)
        {
            Write("LogClick", eventName);
        }

        public static void LogQuest(int questIndex, QuestStatus questStatus, QuestType questType, string questParent,
            string questName)
        {
            Write("LogQuest", questIndex, questStatus, questType, questParent, questName);
        }

        // Empty strings are shown as "" so every argument stays visible.
        private static void Write(string method, params object[] args)
        {
            string line = "MachbirdSDK." + method;
            for (int i = 0; i < args.Length; i++)
            {
                string text = Convert.ToString(args[i]);
                line += " " + (string.IsNullOrEmpty(text) ? "\"\"" : text);
            }
            Debug.Log(line);
        }
    }
}
