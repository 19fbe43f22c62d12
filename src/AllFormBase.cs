namespace AlvaLix.Skin
{
    /// <summary>
    /// 预设窗体的基类。BasicAlForm 的默认值（全部系统按钮、可改变大小）在预设未设置时生效。
    /// </summary>
    public class AllFormBase : BasicAlForm
    {
    }
}
