/*
 * Opens PostgreSQL connections for the data classes in two ways. An instance's Conectar picks a
 * connection string from a numeric type, tries up to two times to open the shared field c, and
 * records the outcome in status and GlobalDesktop.msg. Callers then run commands on c and call
 * Desconectar. The static Connection property instead builds and opens a new connection on every
 * read.
 */
using Npgsql;
using TorneLio.Entidades;
using System.Windows.Forms;
using TorneLio.Negocios;
using System;

namespace TorneLio.DAL
{
    class Conexao
    {
        private static NpgsqlConnection connection;

        /// <summary>
        /// Conectar closes and reconfigures this same object each time, so an instance holds one
        /// connection at a time.
        /// </summary>
        public NpgsqlConnection c = new NpgsqlConnection();
        public string status = "";

        public void Conectar(int tipoConexao)
        {
            c.Close();
            string stringBD = "";

            // Type 1 uses the local server string when Validacoes.testarConexao returns false for
            // the still-empty string. Type 3 uses the remote string. Any other value leaves the
            // string empty.
            if (tipoConexao == 1)
            {
                if (!Validacoes.testarConexao(stringBD))
                {
                    stringBD = "Server=localhost;Port=5432;Database=habitacao;Uid=soft;Password=CHANGE_ME;pooling=false";
                }

            }
            if (tipoConexao == 3)
            {
                stringBD = "Server=pgsql.habitacao.example;Port=5432;Database=clientedb;Uid=clienteuser;Password=CHANGE_ME;pooling=false";
            }
            int idnx = 0;
            status = "Vai tentar....";
            // The loop makes at most two attempts. On success, idnx is set to 99999 so the
            // increment pushes it past the bound. On failure, c is closed, the error is recorded,
            // and the same string is tried again.
            while (idnx < 2)
            {
                try
                {
                    c.ConnectionString = stringBD;
                    c.Open();
                    status = "OK! Conexão realizada com sucesso.";
                    idnx = 99999;
                }
                catch (NpgsqlException erro)
                {
                    c.Close();
                    status = "ERRO!! < " + erro.Message + " >";
                    GlobalDesktop.msg = "ERRO Classe Conexao.CS";
                }
                idnx += 1;
            }
            GlobalDesktop.msg = status + " - " + stringBD ;
        }
        public void Desconectar()
        {
            if (c != null)
            {
                c.Close();
                status = "Conexão fechada.";
            }
        }

        public static NpgsqlConnection Connection
        {
            get
            {
                String stringBD = "";
                string status = "";
                int idnx = 0;
                // Each read replaces the static field. If both attempts throw, the last unopened
                // connection is returned. On success GlobalDesktop.msg becomes the empty status.
                while (idnx < 2)
                {
                    try
                    {
                        stringBD = "Server=pgsql.habitacao.example;Port=5432;Database=clientedb;Uid=clienteuser;Password=CHANGE_ME;pooling=false";
                        connection = new NpgsqlConnection(string.Format(stringBD));
                        connection.Open();
                        idnx = 99999;
                    }
                    catch (NpgsqlException)
                    {
                        stringBD = "Server=pgsql.habitacao.example;Port=5432;Database=clientedb;Uid=clienteuser;Password=CHANGE_ME;pooling=false";
                        status = "ERRO Classe Conexao.Cs";
                    }
                    GlobalDesktop.msg = status;
                    idnx += 1;
                }
                return connection;
            }
        }
    }
}
