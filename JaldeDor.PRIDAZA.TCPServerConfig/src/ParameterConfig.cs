/*
 * Holds no state: both constructors do nothing and Dump returns null.
 */
namespace JaldeDor
{
    /// <summary>
    /// 在界面展示的设备参数
    /// </summary>
    public class ParameterConfig
    {
        public ParameterConfig()
        { 
        }

        public ParameterConfig(byte[] buffer)
        {

        }

        public byte[] Dump()
        {
            return null;
        }
    }
}
