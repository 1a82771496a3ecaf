/*
 * Builds one text record in brace-and-bracket form with unquoted keys, holding a code, the type's
 * number, the current local time to milliseconds and each detector's own text.
 */
using System;

namespace JaldeDor
{
    public class FireControlFrame
    {
        public static String CreateInfo(String code, InfoType type,  Detector[] detectors)
        {
            // A null array gives an empty string instead of a record, while an empty array gives
            // data:[].
            if (detectors == null)
                return "";
            String s = "{";
            s += "code:\"" + code + "\",";
            // The type is written as its number, so Fault gives type:2.
            s += "type:" + ((int)type) + ",";
            s += "time:\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "\",";
            s += "data:[";
            for (int i = 0; i < detectors.Length; i++)
            {
                s += detectors[i].ToString();
                // Commas go only between entries, so three detectors get two.
                if (i < detectors.Length - 1)
                    s += ",";
            }
            s += "]}";
            return s;
        }
        public class Detector
        {
            public String detectorid;
            public int status;
            public String desc;
            public Detector(String detectorid,int status,String desc)
            {
                this.detectorid = detectorid;
                this.status = status;
                this.desc = desc;
            }
            public override string ToString()
            {
                String s="";
                s += "{detectorid:\"" + detectorid + "\",";
                s += "status:" + status + ",";
                // The status value goes in without quotes.
                s += "desc:\"" + desc + "\"}";
                return s;
            }
        }
        public enum InfoType
        {
            Fire = 1,
            Fault = 2,
            Run = 3,
        }
    }
}
