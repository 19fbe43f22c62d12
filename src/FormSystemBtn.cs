/*
 * Chooses which caption buttons a skinned form shows; the form tests check the first five values
 * against the buttons left standing.
 */
namespace AlvaLix.Skin
{
    /// <summary>
    /// 系统按钮设置
    /// </summary>
    public enum FormSystemBtn
    {
        /// <summary>最小化、最大化（还原）和关闭</summary>
        SystemAll,
        /// <summary>没有系统按钮</summary>
        SystemNo,
        /// <summary>只有关闭按钮</summary>
        btn_close,
        /// <summary>最小化和关闭按钮</summary>
        btn_miniAndbtn_close,
        /// <summary>最大化（还原）和关闭按钮</summary>
        btn_maxAndbtn_close,
        SystemBtn_close
    }
}
