/*
 * Wraps one SQLite connection, opened in the constructor. Every query goes through Command, which
 * reopens the connection if it is closed, attaches the current transaction if there is one, and
 * binds named parameters. Without a transaction, GetDataTable closes the connection after each
 * read; with one, the connection stays open until CommitTransaction. Table and column names are
 * placed in the SQL text inside brackets, while the values in BulkInsert pass as @p parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Mono.Data.Sqlite;

namespace Lanvevio
{
    /// <summary>
    /// SQLite helper over one database file. Opened with a transaction, its writes stay pending
    /// until CommitTransaction, which also closes the file.
    /// </summary>
    public class DataTableQuery
    {
        private readonly SqliteConnection conn;
        /// <summary>
        /// Null when the object was built without a transaction, and again after CommitTransaction.
        /// </summary>
        private SqliteTransaction tran;

        public DataTableQuery(bool withTransaction, string dbpath)
        {
            conn = new SqliteConnection("Data Source=" + dbpath);
            conn.Open();
            if (withTransaction)
                tran = conn.BeginTransaction();
        }

        private SqliteCommand Command(string sql, IDictionary<string, object> parameters)
        {
            // The connection is reopened here because GetDataTable and CommitTransaction close it;
            // once tran is null, commands run on their own without a transaction.
            if (conn.State != ConnectionState.Open)
                conn.Open();
            var cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.Transaction = tran;
            if (parameters != null)
                foreach (var p in parameters)
                    cmd.Parameters.AddWithValue(p.Key, p.Value);
            return cmd;
        }

        public DataTable GetDataTable(string sql, IDictionary<string, object> parameters)
        {
            var table = new DataTable();
            using (var reader = Command(sql, parameters).ExecuteReader())
                table.Load(reader);
            // The connection is closed only when no transaction is pending, because closing an
            // SQLite connection with an open transaction discards its writes.
            if (tran == null)
                conn.Close();
            return table;
        }

        public int count(string tablename)
        {
            // Table names go inside brackets rather than being bound, since SQLite cannot bind
            // identifiers; unlike GetDataTable, count and ClearTable leave the connection open.
            return Convert.ToInt32(Command("SELECT COUNT(*) FROM [" + tablename + "]", null).ExecuteScalar());
        }

        public void ClearTable(string tablename)
        {
            Command("DELETE FROM [" + tablename + "]", null).ExecuteNonQuery();
        }

        public void BulkInsert(string tablename, List<Dictionary<string, string>> rows)
        {
            foreach (var row in rows)
            {
                var cols = row.Keys.ToList();
                // Each row builds its own column list, so rows may carry different keys; a row
                // {areg, atype} becomes INSERT INTO [t] ([areg],[atype]) VALUES (@p0,@p1), with
                // the parameters numbered by column position.
                var values = cols.Select((c, i) => new KeyValuePair<string, object>("@p" + i, row[c])).ToDictionary(p => p.Key, p => p.Value);
                Command("INSERT INTO [" + tablename + "] (" + string.Join(",", cols.Select(c => "[" + c + "]")) +
                    ") VALUES (" + string.Join(",", values.Keys) + ")", values).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Commits only if a transaction is open, then always closes; any later command reopens the
        /// connection and runs without a transaction.
        /// </summary>
        public void CommitTransaction()
        {
            if (tran != null)
                tran.Commit();
            tran = null;
            conn.Close();
        }
    }
}
