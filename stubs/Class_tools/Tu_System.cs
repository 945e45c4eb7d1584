// Stand-in for Class_tools.Tu_System of the host program's tool library (not in this repository):
// the log sink that the host assigns, and the evaluation of arithmetic expressions.
using System;
using System.Data;

namespace Class_tools
{
    /// <summary>
    /// 系统工具
    /// </summary>
    public static class Tu_System
    {
        /// <summary>
        /// 日志委托
        /// </summary>
        public delegate void DelegateLog(LogRank rank, string format, params object[] args);

        /// <summary>
        /// 日志输出;宿主可以换成自己的输出,默认写到标准错误
        /// </summary>
        public static DelegateLog log = (rank, format, args) => Console.Error.WriteLine("[" + rank + "] " + LogText(format, args));

        /// <summary>
        /// 日志文本:按 format 填入 args;内容自带花括号(如 JSON)无法格式化时原样写出,后接 args
        /// </summary>
        static string LogText(string format, object[] args)
        {
            if (args == null || args.Length == 0)
            {
                return format;
            }
            try
            {
                return string.Format(format, args);
            }
            catch (FormatException)
            {
                return format + " " + string.Join(" ", args);
            }
        }

        /// <summary>
        /// 像 JavaScript 的 eval 一样计算算术表达式(如 "3*5*7"),返回结果文本;无法计算时返回 fallback
        /// </summary>
        public static string ExecuteJSEval(string code, string fallback)
        {
            try
            {
                object value = new DataTable().Compute(code, "");
                return value == null || value is DBNull ? fallback : Convert.ToString(value);
            }
            catch (Exception)
            {
                return fallback;
            }
        }

        /// <summary>
        /// 程序所在目录(以分隔符结尾)
        /// </summary>
        public static string GetSoftPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// 等待 milliseconds 毫秒
        /// </summary>
        public static void Delay(int milliseconds)
        {
            System.Threading.Thread.Sleep(milliseconds);
        }

        /// <summary>
        /// 记录一个异常及其出处
        /// </summary>
        public static void ErrDispose(Exception ex, string where)
        {
            log(LogRank.Erro, "{0}: {1}", where, ex.Message);
        }

        /// <summary>
        /// 启动程序
        /// </summary>
        public static void ExecProcessStart(string file, string args)
        {
            System.Diagnostics.Process.Start(file, args);
        }
    }
}
