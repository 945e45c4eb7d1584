namespace AuToSoft
{
    /// <summary>
    /// ForAgency 引用的命名空间(没有用到其中的类型)
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}
