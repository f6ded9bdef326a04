/*
 * Maps rows of the PostgreSQL table public.atualizacoes, and the class serves as both the record
 * and its data-access object. Each public method opens the shared Conexao with the caller's
 * connection number, runs one SQL statement, and disconnects again in its finally block. Insert
 * and load failures are reported through GlobalDesktop.msg, with a false or null return, while
 * listarTable lets exceptions reach the caller.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Npgsql;
using TorneLio.Negocios;
using TorneLio.DAL;

namespace TorneLio.Entidades
{
    public class Atualizacoes
    {
        public int id { get; set; }

        public string data_hora { get; set; }

        public string descricao { get; set; }

        public DateTime data { get; set; }

        public int tipo { get; set; }

        /// <summary>
        /// Every method of this instance uses this one helper, connecting it before its statement
        /// and disconnecting it afterwards.
        /// </summary>
        Conexao conexao = new Conexao();

        /// <summary>
        /// Binds all five properties by name so any SQL text built here can refer to them, then
        /// returns the same command.
        /// </summary>
        private NpgsqlCommand carregarParametros(NpgsqlCommand cmd, Atualizacoes classe)
        {
            cmd.Parameters.AddWithValue("@id", classe.id);
            cmd.Parameters.AddWithValue("@data_hora", classe.data_hora);
            cmd.Parameters.AddWithValue("@descricao", classe.descricao);
            cmd.Parameters.AddWithValue("@data", classe.data);
            cmd.Parameters.AddWithValue("@tipo", classe.tipo);
            return cmd;
        }

        public bool incluir(int cnx, Atualizacoes classe)
        {
            StringBuilder cmdstring = new StringBuilder();
            cmdstring.Append("insert into public.atualizacoes (");
            // id is not in the column list, so the bound @id value is not written.
            cmdstring.Append("data_hora, descricao, data, tipo");
            cmdstring.Append(") values (");
            cmdstring.Append("@data_hora, @descricao, @data, @tipo");
            cmdstring.Append(")");
            try
            {
                conexao.Conectar(cnx);

                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd = carregarParametros(cmd, classe);
                cmd.Connection = conexao.c;
                cmd.CommandText = cmdstring.ToString();
                cmd.ExecuteNonQuery();

                conexao.Desconectar();

                return true;
            }
            catch (NpgsqlException ex)
            {
                GlobalDesktop.msg = ex.Message;
                return false;
            }
            finally
            {
                conexao.Desconectar();
            }

        }

        public Atualizacoes carregar(int cnx, string condicao)
        {
            StringBuilder cmdstring = new StringBuilder();
            cmdstring.Append("select id, data_hora, descricao, data, tipo");
            cmdstring.Append(" from public.atualizacoes");
            // condicao is appended as-is, so it must begin with a space and its own clause, e.g. "
            // where id = 3".
            cmdstring.Append(condicao);
            try
            {
                conexao.Conectar(cnx);

                NpgsqlCommand cmd = new NpgsqlCommand(cmdstring.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                Atualizacoes classe = new Atualizacoes();
                // If several rows match, each overwrites the previous values and the last row
                // wins. With no rows, an empty instance with id 0 is returned, not null.
                while (dr.Read())
                {
                    classe.id = Validacoes.valorInt(dr["id"].ToString());
                    classe.data_hora = dr["data_hora"].ToString().Trim();
                    classe.descricao = dr["descricao"].ToString().Trim();
                    classe.tipo = Validacoes.valorInt(dr["tipo"].ToString());

                    // A data value that fails to parse leaves data at DateTime.MinValue.
                    try
                    {
                        classe.data = DateTime.Parse(dr["data"].ToString());
                    }
                    catch
                    {
                    }
                }

                conexao.Desconectar();

                return classe;
            }
            catch (NpgsqlException ex)
            {
                GlobalDesktop.msg = ex.Message;
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        public DataTable listarTable(int cnx, string condicao, string order)
        {
            // Only three columns are read, so the returned table has no data or tipo column.
            string cmdstring = " select id, data_hora, descricao";
            // Both pieces need their own leading spaces, e.g. " where tipo = 1" and " order by
            // id".
            cmdstring = cmdstring + " from public.atualizacoes" + condicao + order;
            // With no catch here, a database error reaches the caller after finally disconnects.
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(cmdstring, conexao.c);
                DataTable dt = new DataTable();
                dt.Load(cmd.ExecuteReader());
                NpgsqlDataReader dr = cmd.ExecuteReader();
                conexao.Desconectar();
                return dt;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

    }
}
