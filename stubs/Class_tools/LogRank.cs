// Stand-in for Class_tools.LogRank of the host program's tool library (not in this repository).
// The names are data (plans log with them); each has its own value.
namespace Class_tools
{
    /// <summary>
    /// 日志级别
    /// </summary>
    public enum LogRank
    {
        Error, Debug, 错误, Warning, ERROR, Info, 提示, Normal, 警告, Exception, Warn, Erro, Log, debug, 普通运行日志,
        不提示框, INFO, Default, R_Error, 中立, None, Msg, LOG_Warn, Fatal, Complete, ErrorMessage, 运行状态, 投注日志内容,
        LogInfo, 出现异常, 注意, 重要数据, WARN, 错误提示, 系统日志, INFO_显示, 异常, 显示框, Warnning, Information, 一般
    }
}
