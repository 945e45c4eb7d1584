/*
 * Writes one row per request to a SQLite file in the program directory. Each call opens and closes
 * its own connection, so CreateNewDatabase must run before the first InsertData on a new file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Class_tools;
using Microsoft.Data.Sqlite;

namespace _050_DALTAZO_GamePort
{
    /// <summary>
    /// 投注日志库(程序目录下的 BetLog.db):每个请求一行(时间、网址、备注、提交内容、返回内容)
    /// </summary>
    public class sqlite
    {
        /// <summary>
        /// The file path is fixed once, when the instance is created.
        /// </summary>
        private readonly string connectionString = new SqliteConnectionStringBuilder() { DataSource = Path.Combine(Tu_System.GetSoftPath(), "BetLog.db") }.ToString();

        /// <summary>
        /// 没有日志表时建立
        /// </summary>
        public void CreateNewDatabase()
        {
            Execute("CREATE TABLE IF NOT EXISTS BetLog (Time TEXT, Url TEXT, Remark TEXT, PostData TEXT, Html TEXT)", new List<string>());
        }

        /// <summary>
        /// 按列的顺序插入一行
        /// </summary>
        public void InsertData(List<string> values)
        {
            Execute("INSERT INTO BetLog (Time, Url, Remark, PostData, Html) VALUES (@p0, @p1, @p2, @p3, @p4)", values);
        }

        private void Execute(string sql, List<string> values)
        {
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            {
                connection.Open();
                // Parameter names @p0 to @p4 follow list position, so values must come in column
                // order: Time, Url, Remark, PostData, Html.
                for (int i = 0; i < values.Count; i++)
                {
                    // A null entry is stored as SQL NULL.
                    command.Parameters.AddWithValue("@p" + i, (object)values[i] ?? DBNull.Value);
                }
                command.ExecuteNonQuery();
            }
        }
    }
}
