namespace DevOperate
{
    /// <summary>
    /// A parameter definition of CSysMess.ParamsDefMap; nothing reads one yet.
    /// </summary>
    public class ParamsDefine
    {
    }
}
