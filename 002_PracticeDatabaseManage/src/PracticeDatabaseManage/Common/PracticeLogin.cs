// The tool's own Login table (ID, LoginName, LoginPassword): the default login is its first row.
using System.Data.SqlClient;

namespace PracticeDatabaseManage.Common
{
    public class PracticeLogin
    {
        public int ID { get; set; }
        public string LoginName { get; set; }
        public string LoginPassword { get; set; }

        // Null when the table holds no row; throws when the table or the database is missing.
        public static PracticeLogin GetDefaultLogin(string connectionString)
        {
            using (var conn = new SqlConnection(connectionString))
            using (var cmd = new SqlCommand("SELECT TOP 1 ID, LoginName, LoginPassword FROM Login ORDER BY ID", conn))
            {
                conn.Open();
                using (var reader = cmd.ExecuteReader())
                {
                    if (!reader.Read()) return null;
                    return new PracticeLogin { ID = reader.GetInt32(0), LoginName = reader.GetString(1), LoginPassword = reader.GetString(2) };
                }
            }
        }

        // Sets the default login's password hash; null when there is no login to update.
        public static PracticeLogin UpdatePracticeLoginPassword(string connectionString, string passwordHash)
        {
            var model = GetDefaultLogin(connectionString);
            if (model == null) return null;
            using (var conn = new SqlConnection(connectionString))
            using (var cmd = new SqlCommand("UPDATE Login SET LoginPassword=@LoginPassword WHERE ID=@ID", conn))
            {
                cmd.Parameters.AddWithValue("@LoginPassword", passwordHash);
                cmd.Parameters.AddWithValue("@ID", model.ID);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
            model.LoginPassword = passwordHash;
            return model;
        }
    }
}
