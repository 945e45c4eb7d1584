namespace _050_DALTAZO_GamePort
{
    /// <summary>
    /// 请求的类别(GoHttp.SeedHttpItem 按它决定限流、登录检查与重试)
    /// </summary>
    public enum HttpType
    {
        /// <summary>
        /// 一般请求
        /// </summary>
        HttpGetDefault,
        /// <summary>
        /// 平台接口
        /// </summary>
        API,
        /// <summary>
        /// 会员登录
        /// </summary>
        ForLogin,
        /// <summary>
        /// 代理登录(返回 JSON)
        /// </summary>
        HttpS_HttpResponse_Json,
        /// <summary>
        /// 会员投注
        /// </summary>
        会员提交投注,
        /// <summary>
        /// 会员账变(余额)查询
        /// </summary>
        会员提交账变查询
    }
}
