/*
 * Serializable data classes hold alarm settings: an AlarmItem has I/O names, a device name, a
 * priority and one group each for limit, offset, change and switch alarms. Every threshold is an
 * AlarmParam with an enable flag, a value, a sign flag and a label. Field initializers supply all
 * defaults.
 */
using System;

namespace JaldeDor
{
    #region 报警参数及报警项类
    [Serializable]  //报警参数
    public class AlarmParam
    {
        /// <summary>
        /// The optional arguments let each field initializer set a value and label in one
        /// expression; Enabled and AlarmSigns start false.
        /// </summary>
        public AlarmParam(double Value = 0, string Text = "")
        {
            this.Value = Value;
            this.Text = Text;
        }
        public bool Enabled;
        public double Value;
        public bool AlarmSigns;
        public string Text = "";
    }
    [Serializable]  //报警参数项
    public class AlarmItem
    {
        public bool IsEventEnable;
        public bool ValueType;
        public int DallyTime;
        public string InIO = "";
        public string OutIO = "";      
        public string DeviceName = "";  
        /// <summary>
        /// New items start at priority 1, not 0.
        /// </summary>
        public int PRI = 1;
        //报警参数
        public LimitAlarmClass LimitAlarm = new LimitAlarmClass();
        public OffsetAlarmClass OffsetAlarm = new OffsetAlarmClass();
        public ChangeAlarmClass ChangeAlarm = new ChangeAlarmClass();
        public SwitchAlarmClass SwitchAlarm = new SwitchAlarmClass();
    }
    //四限报警     
    [Serializable]  
    public class LimitAlarmClass
    {
        /// <summary>
        /// The defaults ascend: Lowest 0, Low 20, High 80, Highest 100.
        /// </summary>
        public AlarmParam Lowest = new AlarmParam(Value: 0, Text: "低低限报警");
        public AlarmParam Low = new AlarmParam(Value: 20, Text: "低限报警");
        public AlarmParam High = new AlarmParam(Value: 80, Text: "高限报警");
        public AlarmParam Highest = new AlarmParam(Value: 100, Text: "高高限报警");
        /// <summary>
        /// Only Value is passed, so the dead band keeps the empty default label.
        /// </summary>
        public AlarmParam DeadPlace = new AlarmParam(Value: 0);
    }
    [Serializable]  //偏差
    public class OffsetAlarmClass
    {
        public double Value = 100;
        public AlarmParam Low = new AlarmParam(Value: 20, Text: "小偏差报警");
        public AlarmParam High = new AlarmParam(Value: 80, Text: "大偏差报警");
        public AlarmParam DeadPlace = new AlarmParam(Value: 0);       
    }
    [Serializable]  //变化
    public class ChangeAlarmClass
    {
        public AlarmParam Change = new AlarmParam(Value: 20, Text: "变化率报警");
        public int SamplingTime = 1000;       
       
        /// <summary>
        /// Both fields start empty, at DateTime.MinValue and 0.
        /// </summary>
        public DateTime CaptureTime = DateTime.MinValue;
        public float Value;

    }
    [Serializable]  //开关量    
    public class SwitchAlarmClass
    {
        /// <summary>
        /// Close defaults to 0 and Open to 1.
        /// </summary>
        public AlarmParam Close = new AlarmParam(Value: 0, Text: "关断报警");
        public AlarmParam Open = new AlarmParam(Value: 1, Text: "打开报警");

    }
    #endregion
}
