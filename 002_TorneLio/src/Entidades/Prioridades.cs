/*
 * Maintains the public.prioridades lookup table, where each row is an id and a descricao. It
 * supports insert, update, delete, loading one row, and a list sorted by description. Each method
 * opens the connection numbered cnx on the instance's own DAL.Conexao, runs one statement and
 * disconnects. A finally block calls Desconectar again on every exit path. An NpgsqlException is
 * shown to the user in a MessageBox, some including the SQL text, and becomes false or null; other
 * exception types propagate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Npgsql;
using TorneLio;
using TorneLio.Negocios;

namespace TorneLio.Entidades
{
    class Prioridades
    {
        #region Atributos

        /// <summary>
        /// Per-instance connection helper. Each method connects through it with the cnx number it
        /// receives.
        /// </summary>
        DAL.Conexao conexao = new DAL.Conexao();
        public int id { get; set; }
        public string descricao { get; set; }

        private NpgsqlCommand carregarParametros(NpgsqlCommand cmd, Prioridades prioridade)
        {
            cmd.Parameters.AddWithValue("@id", prioridade.id);
            cmd.Parameters.AddWithValue("@descricao", prioridade.descricao);
            return cmd;
        }
        #endregion

        #region Metodos
        //Função para incluir prioridade 
        public bool incluir(int cnx, Prioridades prioridade)
        {
            //Cria instância da classe StringBuilder
            StringBuilder sqlString = new StringBuilder();

            //Insert
            sqlString.Append("insert into public.prioridades (");
            // id is left to its column default.
            sqlString.Append("descricao");
            sqlString.Append(") values (@descricao");
            sqlString.Append(")");

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand comando = new NpgsqlCommand();
                comando = carregarParametros(comando, prioridade);
                comando.Connection = conexao.c;
                comando.CommandText = sqlString.ToString();
                comando.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException ex)
            {
                // The error is shown to the user here rather than stored, and the finally block
                // still disconnects.
                MessageBox.Show(ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        //Função para atualizar prioridade 
        public bool atualizar(int cnx, Prioridades prioridade)
        {
            //Cria instância da classe StringBuilder
            StringBuilder sqlString = new StringBuilder();

            //Update
            sqlString.Append("update public.prioridades set");
            sqlString.Append(" descricao = @descricao");
            // The row is matched by id. An id that matches nothing updates zero rows and still
            // returns true.
            sqlString.Append(" where id = @id");

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand comando = new NpgsqlCommand();
                comando = carregarParametros(comando, prioridade);
                comando.Connection = conexao.c;
                comando.CommandText = sqlString.ToString();
                comando.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException ex)
            {
                MessageBox.Show("String: " + sqlString.ToString() + " - " + ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
        //Excluindo prioridade
        public bool excluir(int cnx, int id)
        {
            //Delete
            string sqlString = "delete from public.prioridades where id = " + id;

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand comando = new NpgsqlCommand();
                comando.Connection = conexao.c;
                comando.CommandText = sqlString;
                // An id with no row deletes nothing, and the method still returns true.
                comando.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException ex)
            {
                MessageBox.Show("ERRO!" + ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        //Carregar prioridade
        public Prioridades carregar(int cnx, string condicao)
        {
            //Cria instância da classe StringBuilder
            StringBuilder sqlString = new StringBuilder();

            //Select
            sqlString.Append("select id, descricao");
            // condicao is appended right after the table name, so it must begin with a space, for
            // example " where id = 3".
            sqlString.Append(" from public.prioridades" + condicao);

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sqlString.ToString(), conexao.c);
                NpgsqlDataReader prDataReader = cmd.ExecuteReader();
                // If no row matches, the result is an object with id 0 and a null descricao, not
                // null.
                Prioridades classe = new Prioridades();

                // Each row overwrites the same object, so with several matches the last row read
                // wins.
                while (prDataReader.Read())
                {
                    classe.id = Convert.ToInt32(prDataReader["id"]);
                    classe.descricao = prDataReader["descricao"].ToString();
                }//Fecha While
                conexao.Desconectar();
                return classe;
            }//Fecha Try
            catch (NpgsqlException ex)
            {
                MessageBox.Show("String: " + sqlString.ToString() + " - " + ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        //Carregar Listar
        public List<Prioridades> listar(int cnx, string condicao)
        {
            //Cria instância da classe StringBuilder
            StringBuilder sqlString = new StringBuilder();

            //Select
            sqlString.Append("select id, descricao");
            // Results are always sorted by descricao. condicao follows the same leading-space rule
            // as in carregar.
            sqlString.Append(" from public.prioridades" + condicao + " order by descricao");
            List<Prioridades> lista = new List<Prioridades>();

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sqlString.ToString(), conexao.c);
                NpgsqlDataReader prDataReader = cmd.ExecuteReader();

                while (prDataReader.Read())
                {
                    // A new object per row keeps each list entry distinct.
                    Prioridades classe = new Prioridades();
                    classe.id = Convert.ToInt32(prDataReader["id"]);
                    // Trimmed here, unlike in carregar, so "ALTA  " is listed as "ALTA".
                    classe.descricao = prDataReader["descricao"].ToString().Trim();
                    lista.Add(classe);

                }//Fecha While
                conexao.Desconectar();

                return lista;
            }//Fecha Try
            catch (NpgsqlException ex)
            {
                MessageBox.Show("String: " + sqlString + " - " + ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Null signals a database error, while no matching rows gives an empty list.
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
        #endregion
    }
}
