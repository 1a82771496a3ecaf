using System.Windows.Forms;

namespace JaldeDor
{
    /// <summary>
    /// 配置项目
    /// </summary>
    public class ConfigParameter
    {
        /// <summary>
        /// 用于配置用户界面，更改用户界面内容。
        /// </summary>
        public string[] IODataNames;
        /// <summary>
        /// 设备列表。
        /// </summary>
        public string[] DeviceNames;
        /// <summary>
        /// 策略列表。
        /// </summary>
        public string[] StrategyNames;
        /// <summary>
        /// 调用者。
        /// </summary>
        public object Sender;
    }

    /// <summary>
    /// 配置界面接口。
    /// </summary>
    public interface IConfig
    {
        /// <summary>
        /// 获取用户界面。
        /// </summary>
        /// <param name="InitConfig">初始值。</param>
        /// <returns>页面指针数组。</returns>
        Panel[] GetPanel(byte[] InitConfig,ConfigParameter parameter);
        /// <summary>
        /// 获取配置。
        /// </summary>
        /// <returns>配置信息。如果有错，则返回null表示。</returns>
        byte[] GetConfig();
    }
}
