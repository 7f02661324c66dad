/*
 * Stores logged-in users and records of downloaded space files in a local SQLite file. The file's
 * path comes from Utility's DBFilePath setting. The constructor creates both tables when they are
 * absent, so a new instance is ready to use. Each call goes through CreateCommand, which opens its
 * own connection and binds the given values by position to @p0, @p1 and so on; the connection is
 * disposed when the call ends.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace MIROVIA.CalriNex.QuickPass
{
    public class UserInfo
    {
        public string UserName { get; set; }
        public string UserImage { get; set; }
        public string LoginTime { get; set; }
        public string LoginType { get; set; }
    }

    /// <summary>
    /// 本地SQLite数据库：登录用户和空间下载记录。
    /// </summary>
    public class DBManager
    {
        private readonly string connectionString;

        public DBManager()
        {
            connectionString = "Data Source=" + Utility.GetDBFilePath();
            // Both statements run in one command. IF NOT EXISTS makes repeated construction
            // harmless, and the autoincrement Id keeps insertion order for GetSpaceDownloadList.
            Execute("CREATE TABLE IF NOT EXISTS UserInfo (UserName TEXT, UserImage TEXT, LoginTime TEXT, LoginType TEXT);" +
                "CREATE TABLE IF NOT EXISTS SpaceDownload (Id INTEGER PRIMARY KEY AUTOINCREMENT, OnlineId TEXT, FileId TEXT, Name TEXT, Type TEXT, File TEXT);");
        }

        public void AddUserInfo(UserInfo info)
        {
            Execute("INSERT INTO UserInfo (UserName, UserImage, LoginTime, LoginType) VALUES (@p0, @p1, @p2, @p3)",
                info.UserName, info.UserImage, info.LoginTime, info.LoginType);
        }

        /// <summary>
        /// 记录下载的文件，成功返回空字符串，否则返回错误信息。
        /// </summary>
        public string AddSpaceDownload(string onlineId, SpaceFilesJson file)
        {
            // Errors, including a null file, come back as the message text instead of being
            // thrown; an empty string means the row was written.
            try
            {
                Execute("INSERT INTO SpaceDownload (OnlineId, FileId, Name, Type, File) VALUES (@p0, @p1, @p2, @p3, @p4)",
                    onlineId, file.id, file.name, file.type, file.file);
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public List<SpaceFilesJson> GetSpaceDownloadList(string onlineId)
        {
            List<SpaceFilesJson> list = new List<SpaceFilesJson>();
            using (SqliteConnection conn = new SqliteConnection(connectionString))
            using (SqliteCommand cmd = CreateCommand(conn, "SELECT FileId, Name, Type, File FROM SpaceDownload WHERE OnlineId = @p0 ORDER BY Id", onlineId))
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Columns are read by position in SELECT order, and `as string` turns a NULL
                    // column into null instead of throwing.
                    list.Add(new SpaceFilesJson { id = reader[0] as string, name = reader[1] as string, type = reader[2] as string, file = reader[3] as string });
                }
            }
            return list;
        }

        private void Execute(string sql, params object[] values)
        {
            using (SqliteConnection conn = new SqliteConnection(connectionString))
            using (SqliteCommand cmd = CreateCommand(conn, sql, values))
            {
                cmd.ExecuteNonQuery();
            }
        }

        private static SqliteCommand CreateCommand(SqliteConnection conn, string sql, params object[] values)
        {
            conn.Open();
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return cmd;
        }
    }
}
