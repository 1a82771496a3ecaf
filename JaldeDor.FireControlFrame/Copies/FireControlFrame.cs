/*
 * Builds a text message for the server from a machine code, an alert type and an array of
 * detectors. Each Detector writes itself as a JSON-like object with unquoted keys, and CreateInfo
 * wraps those objects with the code, the numeric type and the current local time.
 */
using System;

namespace JaldeDor
{
    /// <summary>
    /// 报文类，用于生成告警报文
    /// </summary>
    public class FireControlFrame
    {
        /// <summary>
        /// 类型，1：火警2：故障3：运行记录
        /// </summary>
        public enum InfoType
        {
            /// <summary>
            /// The numbers matter because CreateInfo writes the integer value, so a fault is sent
            /// as type:2.
            /// </summary>
            Fire = 1,
            Fault = 2,
            Run = 3
        }
        /// <summary>
        /// 探测器对象
        /// </summary>
        public class Detector
        {
            /// <summary>
            /// 探测器ID
            /// </summary>
            public string detectorid;
            /// <summary>
            /// 探测器状态
            /// </summary>
            public int status;
            /// <summary>
            /// 探测器描述
            /// </summary>
            public string desc;
            /// <summary>
            /// 初始化探测器
            /// </summary>
            /// <param name="detectorid">ID</param>
            /// <param name="status">状态</param>
            /// <param name="desc">描述</param>
            public Detector(string detectorid, int status, string desc)
            {
                this.detectorid = detectorid;
                this.status = status;
                this.desc = desc;
            }
            /// <summary>
            /// 转换成字符串
            /// </summary>
            /// <returns>JSON字符串</returns>
            public override string ToString()
            {
                // For example, new Detector("D1", 0, "ok") gives
                // {detectorid:"D1",status:0,desc:"ok"}.
                string info = "";
                info += "{detectorid:\"" + this.detectorid + "\",";
                info += "status:" + this.status + ",";
                info += "desc:\"" + this.desc + "\"}";
                return info;
            }
        }
        /// <summary>
        /// 生成最后发给服务器的报文字符串
        /// </summary>
        /// <param name="code">机器ID</param>
        /// <param name="type">告警类型</param>
        /// <param name="detectors">探测器数组</param>
        /// <returns>拼接出来的报文字符串</returns>
        public static string CreateInfo(string code, InfoType type, Detector[] detectors)
        {
            if (detectors == null)
            {
                // A null array gives an empty string instead of a message, while an empty array
                // still gives a message ending in data:[]}.
                return "";
            }
            string info = "{";
            info += "code:\"" + code + "\",";
            info += "type:" + (int)type + ",";
            // Local time with milliseconds, taken when the message is built.
            info += "time:\"" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "\",";
            info += "data:[";
            for (int i = 0; i < detectors.Length; i++)
            {
                info += detectors[i].ToString();
                // A comma goes only between elements, so two detectors give data:[{...},{...}]
                // with no trailing comma.
                if (i < detectors.Length - 1)
                {
                    info += ",";
                }
            }
            info += "]}";
            return info;
        }
    }
}
