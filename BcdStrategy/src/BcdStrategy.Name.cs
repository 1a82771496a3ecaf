using JaldeDor;

/// <summary>
/// BcdStrategy 的另一半：策略名与 IStrategy 接口
/// </summary>
public partial class BcdStrategy : IStrategy
{
    public string Name;
}
