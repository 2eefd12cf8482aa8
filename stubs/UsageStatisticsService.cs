// Stand-in for the usage-statistics service: the native VIAPP_* API that VIManager calls, which
// can't be had. Each call that it receives is written as a line to UsageStatistics.log in the
// folder named by the registry value UsageLogFolder under HKEY_CURRENT_USER\Software\Bravenia (no
// log is kept where that value is unset), and every call answers 0.
using System;
using System.IO;
using Bravenia.Utility;

namespace Bravenia.Model
{
    public partial class VIManager
    {
        private const string UsageLogFolderValueName = "UsageLogFolder";
        private const string UsageLogFileName = "UsageStatistics.log";
        private static readonly object usageLogLock = new object();

        private static unsafe int VIAPP_Initialize(char* strAppID)
        {
            return WriteUsageLog("Initialize", strAppID, null);
        }

        private static unsafe int VIAPP_Finalize(char* strAppID, uint uiTimeoutInMs)
        {
            return WriteUsageLog("Finalize", strAppID, "timeout " + uiTimeoutInMs + " ms");
        }

        private static unsafe int VIAPP_SubmitEventAsync(char* strAppID, char* strKey1)
        {
            return WriteUsageLog("Event", strAppID, null, strKey1);
        }

        private static unsafe int VIAPP_SubmitEventAsync(char* strAppID, char* strKey1, char* strKey2)
        {
            return WriteUsageLog("Event", strAppID, null, strKey1, strKey2);
        }

        private static unsafe int VIAPP_SubmitEventAsync(char* strAppID, char* strKey1, char* strKey2, char* strKey3)
        {
            return WriteUsageLog("Event", strAppID, null, strKey1, strKey2, strKey3);
        }

        private static unsafe int VIAPP_SubmitEventAsync(char* strAppID, char* strKey1, char* strKey2, char* strKey3, char* strKey4)
        {
            return WriteUsageLog("Event", strAppID, null, strKey1, strKey2, strKey3, strKey4);
        }

        private static unsafe int VIAPP_SubmitEventAsync(char* strAppID, char* strKey1, char* strKey2, char* strKey3, char* strKey4, char* strKey5)
        {
            return WriteUsageLog("Event", strAppID, null, strKey1, strKey2, strKey3, strKey4, strKey5);
        }

        private static unsafe int VIAPP_SubmitSettingAsync(char* strAppID, char* strKey1, char* strValue, bool bOn)
        {
            return WriteUsageLog("Setting", strAppID, SettingText(strValue, bOn), strKey1);
        }

        private static unsafe int VIAPP_SubmitSettingAsync(char* strAppID, char* strKey1, char* strKey2, char* strValue, bool bOn)
        {
            return WriteUsageLog("Setting", strAppID, SettingText(strValue, bOn), strKey1, strKey2);
        }

        private static unsafe int VIAPP_SubmitSettingAsync(char* strAppID, char* strKey1, char* strKey2, char* strKey3, char* strValue, bool bOn)
        {
            return WriteUsageLog("Setting", strAppID, SettingText(strValue, bOn), strKey1, strKey2, strKey3);
        }

        private static unsafe int VIAPP_SubmitSettingAsync(char* strAppID, char* strKey1, char* strKey2, char* strKey3, char* strKey4, char* strValue, bool bOn)
        {
            return WriteUsageLog("Setting", strAppID, SettingText(strValue, bOn), strKey1, strKey2, strKey3, strKey4);
        }

        private static unsafe int VIAPP_SubmitSettingAsync(char* strAppID, char* strKey1, char* strKey2, char* strKey3, char* strKey4, char* strKey5, char* strValue, bool bOn)
        {
            return WriteUsageLog("Setting", strAppID, SettingText(strValue, bOn), strKey1, strKey2, strKey3, strKey4, strKey5);
        }

        private static unsafe int VIAPP_SubmitSettingAsync(char* strAppID, char* strKey1, int iValue)
        {
            return WriteUsageLog("Setting", strAppID, "= " + iValue, strKey1);
        }

        private static unsafe int VIAPP_SubmitSettingAsync(char* strAppID, char* strKey1, char* strKey2, int iValue)
        {
            return WriteUsageLog("Setting", strAppID, "= " + iValue, strKey1, strKey2);
        }

        private static unsafe int VIAPP_SubmitSettingAsync(char* strAppID, char* strKey1, char* strKey2, char* strKey3, int iValue)
        {
            return WriteUsageLog("Setting", strAppID, "= " + iValue, strKey1, strKey2, strKey3);
        }

        private static unsafe int VIAPP_SubmitSettingAsync(char* strAppID, char* strKey1, char* strKey2, char* strKey3, char* strKey4, int iValue)
        {
            return WriteUsageLog("Setting", strAppID, "= " + iValue, strKey1, strKey2, strKey3, strKey4);
        }

        private static unsafe int VIAPP_SubmitSettingAsync(char* strAppID, char* strKey1, char* strKey2, char* strKey3, char* strKey4, char* strKey5, int iValue)
        {
            return WriteUsageLog("Setting", strAppID, "= " + iValue, strKey1, strKey2, strKey3, strKey4, strKey5);
        }

        private static unsafe string SettingText(char* strValue, bool bOn)
        {
            return "= " + new string(strValue) + (bOn ? " (on)" : " (off)");
        }

        /// <summary>
        /// Appends "kind appID key1/key2/... tail" to the log; a null key reads as "".
        /// </summary>
        private static unsafe int WriteUsageLog(string kind, char* strAppID, string tail, params char*[] keys)
        {
            string folder = RegistryEditor.ReadValue(RegistryEditor.RootKey, UsageLogFolderValueName);
            if (string.IsNullOrEmpty(folder))
            {
                return 0;
            }
            string[] keyTexts = new string[keys.Length];
            for (int i = 0; i < keys.Length; i++)
            {
                keyTexts[i] = new string(keys[i]);
            }
            string line = kind + " " + new string(strAppID);
            if (keys.Length > 0)
            {
                line += " " + string.Join("/", keyTexts);
            }
            if (tail != null)
            {
                line += " " + tail;
            }
            lock (usageLogLock)
            {
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, UsageLogFileName), line + Environment.NewLine);
            }
            return 0;
        }
    }
}
