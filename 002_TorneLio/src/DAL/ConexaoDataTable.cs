/*
 * Keeps one static PostgreSQL connection, created and opened from Perfil.stringBD on first access
 * and reused afterwards. Run executes a statement on it and discards any scalar result.
 */
using TorneLio.Entidades;
using Npgsql;

namespace TorneLio.DAL
{
    class ConexaoDataTable
    {
        private static NpgsqlConnection connection;

        public static NpgsqlConnection Connection
        {
            get
            {
                if (connection == null)
                {
                    connection = new NpgsqlConnection(string.Format(Perfil.stringBD));
                    connection.Open();
                }
                return connection;
            }
        }

        public static void Run(string queryString)
        {
            NpgsqlCommand command = new NpgsqlCommand(queryString, Connection);
            command.ExecuteScalar();
            command.Dispose();
        }
    }
}
