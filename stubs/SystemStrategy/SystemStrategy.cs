// Stand-in for the device-side system strategies (alarm, expression, cloud links …) that the
// manager's strategy list names in Strategy\<name>\config.xml: they run in the device firmware and
// are not part of this project. The manager's build writes this assembly, through the
// MetaDataProcessor stand-in, as each strategy's <name>.pe, so a project holding one deploys. It
// does nothing.
namespace JaldeDor
{
    public class SystemStrategy : IStrategy
    {
        public StrategyInfo GetStrategyInfo()
        {
            StrategyInfo info = new StrategyInfo();
            info.Name = "SystemStrategy";
            info.ConfigSize = 0;
            return info;
        }

        public int OnLoad(IOperate op, object arg)
        {
            return 0;
        }

        public int OnRun(IOperate op, StrategyMode mode, object arg)
        {
            return 0;
        }

        public int OnUnload(IOperate op, object arg)
        {
            return 0;
        }
    }
}
