namespace _050_DALTAZO_GamePort
{
    /// <summary>
    /// 防封的登录网址解析(ForUser 留有它的字段,没有调用它的成员)
    /// </summary>
    public class CutLoginUrl
    {
    }
}
