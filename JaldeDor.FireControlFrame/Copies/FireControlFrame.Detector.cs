/*
 * Builds a JSON-like message text for fire-control events: CreateInfo writes the code, the numeric
 * InfoType, the current local time and a data array whose entries come from each Detector's
 * ToString, with keys left unquoted.
 */
using System;

namespace JaldeDor
{
    /// <summary>
    /// 消防联动框架
    /// </summary>
    public class FireControlFrame
    {
        public enum InfoType
        {
            Fire = 1,   // 火情
            Fault = 2, // 故障
            Run = 3,     // 运行
        }

        public class Detector
        {
            public string detectorid;
            public int status;
            public string desc;

            public Detector(string detectorid, int status, string desc)
            {
                this.detectorid = detectorid;
                this.status = status;
                this.desc = desc;
            }

            override public string ToString()
            {
                string s = "";
                s += "{detectorid:\"" + detectorid + "\",";
                s += "status:" + status + ",";
                s += "desc:\"" + desc + "\"}";
                return s;
            }
        }

        /// <summary>
        /// Returns an empty string when detectors is null, while an empty array gives data:[]; two
        /// detectors yield data:[{...},{...}].
        /// </summary>
        public static string CreateInfo(string code, InfoType type, Detector[] detectors)
        {
            if (detectors == null)
                return "";

            string s = "{";

            s += "code:\"" + code + "\",";
            s += "type:" + (int)type + ",";
            // Local clock time with millisecond precision, read once per call.
            s += "time:\"" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "\",";
            s += "data:[";
            for (int i = 0; i < detectors.Length; i++)
            {
                s += detectors[i].ToString();
                // The comma goes only before a following entry, so none trails the last.
                if (i < detectors.Length - 1)
                {
                    s += ",";
                }
            }
            s += "]}";

            return s;
        }
    }
}
