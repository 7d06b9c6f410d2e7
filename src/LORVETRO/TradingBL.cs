/*
 * Reads one user's connection history from a SQLite table into a DataTable, newest login first.
 */
using System.Data;
using Mono.Data.Sqlite;

namespace LORVETRO.TradingBL
{
    public class Reports
    {
        public static DataTable GetMyConnectionInfo(string conString, string userId, string groupId)
        {
            using (SqliteConnection con = new SqliteConnection(conString))
            {
                SqliteCommand cmd = new SqliteCommand("SELECT LoginTime, LogoffTime, IPAddress FROM UserConnectionLog"
                    + " WHERE UserId = @UserId AND GroupId = @GroupId ORDER BY LoginTime DESC", con);
                // Parameters keep both ids out of the SQL text.
                cmd.Parameters.AddWithValue("@UserId", userId);
                cmd.Parameters.AddWithValue("@GroupId", groupId);
                DataTable dt = new DataTable();
                // Fill opens and closes the connection itself, and the using block disposes it.
                new SqliteDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }
    }
}
