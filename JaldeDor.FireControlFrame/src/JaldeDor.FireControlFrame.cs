/*
 * Builds a single-line text frame that reports a unit's alarm state and its detectors. CreateInfo
 * writes the unit code, the numeric info type and the current local time. It then appends each
 * Detector's ToString output into a data array. String values are placed between quotes exactly as
 * given.
 */
using System;

namespace JaldeDor
{
    /// <summary>
    /// 《展览工程报警状态灯效果控制框架》实现
    /// </summary>
    public class FireControlFrame
    {
        /// <summary>
        /// 信息类型
        /// </summary>
        public enum InfoType
        {
            /// <summary>
            /// 火灾
            /// </summary>
            Fire = 1,
            /// <summary>
            /// 故障
            /// </summary>
            Fault = 2,
            /// <summary>
            /// 正常运行
            /// </summary>
            Run = 3
        }

        /// <summary>
        /// 探测器
        /// </summary>
        public class Detector
        {
            /// <summary>
            /// 探测器编号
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
            /// 构造
            /// </summary>
            /// <param name="detectorid">探测器编号</param>
            /// <param name="status">探测器状态</param>
            /// <param name="desc">探测器描述</param>
            public Detector(string detectorid, int status, string desc)
            {
                this.detectorid = detectorid;
                this.status = status;
                this.desc = desc;
            }

            /// <summary>
            /// For Detector("D1", 2, "smoke") this yields {detectorid:"D1",status:2,desc:"smoke"}:
            /// keys are unquoted and status is a bare number.
            /// </summary>
            public override string ToString()
            {
                string txt = "";
                txt += "{detectorid:\"" + detectorid + "\",";
                txt += "status:" + status + ",";
                txt += "desc:\"" + desc + "\"}";

                return txt;
            }
        }

        /// <summary>
        /// 创建《展览工程报警状态灯效果控制框架》
        /// </summary>
        /// <param name="code">单位编号</param>
        /// <param name="type">信息类型</param>
        /// <param name="detectors">探测器</param>
        /// <returns>数据帧</returns>
        public static string CreateInfo(string code, InfoType type, Detector[] detectors)
        {
            // A null array gives an empty string instead of a frame, while an empty array still
            // gives a frame ending in data:[]; a null element would throw at its ToString call.
            if (detectors == null)
                return "";

            string txt = "{";
            txt += "code:\"" + code + "\",";
            // The enum is written as its integer value, so Fire, Fault and Run appear as 1, 2 and
            // 3.
            txt += "type:" + ((int)type) + ",";
            // Uses local time, not UTC, on a 24-hour clock with three millisecond digits.
            txt += "time:\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "\",";
            
            txt+="data:[";
            for (int i = 0; i < detectors.Length; i++)
            {
                txt += detectors[i].ToString();
                // Puts commas only between elements: with three detectors, commas follow indices 0
                // and 1 but not 2.
                if (i < detectors.Length - 1)
                    txt += ",";
            }
            txt += "]}";
            
            return txt;
        }
    }
}
