using System;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;


namespace Zenterix.IMEx.ViewModel
{
    internal class MsgChatContext : DbContext
    {
        #region OpenHelp
        private SqliteConnection _conn = null;
        /// <summary>
        /// Logs the message and returns null instead of throwing if opening, configuring or
        /// creating the schema fails, so callers must null-check the result.
        /// </summary>
        public static MsgChatContext OpenMsgChatDataBase(string path)
        {
            MsgChatContext mChatContext = null;
            try
            {
                SqliteConnection conn = new SqliteConnection($"Data Source={path}");
                conn.Open();
                DbContextOptionsBuilder<MsgChatContext> dbContextOpenBuilder = new DbContextOptionsBuilder<MsgChatContext>();
                // An already open connection is used as is by EF, so Close has to close it
                // explicitly.
                dbContextOpenBuilder.UseSqlite(conn);
                mChatContext = new MsgChatContext(dbContextOpenBuilder.Options, conn);
                // Creates the database and tables when absent; an existing schema is not migrated.
                mChatContext.Database.EnsureCreated();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
                mChatContext?.Close();
                mChatContext = null;
            }
            return mChatContext;
        }

        private MsgChatContext(DbContextOptions<MsgChatContext> options, SqliteConnection conn) : base(options)
        {
            _conn = conn;
        }

        public void Close()
        {
            // The context is disposed before the connection is closed; afterwards _conn is null,
            // so Close is meant to run once.
            Dispose();
            _conn.Close();
            _conn = null;
        }
        #endregion

        public DbSet<ChatConfig> config { get; set; }

        public DbSet<ChatSession> session { get; set; }

        public DbSet<ChatItem> chatItems { get; set; }

        #region SqliteEncrypt
        /// <summary>
        /// 初始化，设置解密密码
        /// </summary>
        private static SqliteConnection InitializeSQLiteConnection(string dbPath, string password = "")
        {
            SqliteConnection connection = new SqliteConnection($"Data Source={dbPath}");
            connection.Open();

            if (!string.IsNullOrEmpty(password))
            {
                var command = connection.CreateCommand();
                command.CommandText = "SELECT quote($password);";
                command.Parameters.AddWithValue("$password", password);
                var quotedPassword = (string)command.ExecuteScalar();
                command.CommandText = $"PRAGMA key = {quotedPassword}";
                command.Parameters.Clear();
                command.ExecuteNonQuery();
            }

            return connection;
        }
        #endregion
        /// <summary>
        /// 配置主键
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);
            // Sets dbUid, sessionId and msgId as the primary keys of the three entities.
            modelBuilder.Entity<ChatConfig>().HasKey(a => a.dbUid);
            modelBuilder.Entity<ChatSession>().HasKey(a => a.sessionId);
            modelBuilder.Entity<ChatItem>().HasKey(a => a.msgId);
        }
    }
}
