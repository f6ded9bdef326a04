/*
 * Keeps document records in public.documentos: type, number, date, description, url, file name and
 * user. Insert, delete, single load and list go through this instance's Conexao, opened for
 * BancoDados.tipoConexao. listarTable instead takes the connection kind as cnx and returns a raw
 * DataTable. The methods that take condicao and order append them directly after the table name,
 * so both must start with a space and carry their own WHERE and ORDER BY.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Npgsql;
using System.Windows.Forms;
using TorneLio.Negocios;
using TorneLio.DAL;

namespace TorneLio.Entidades
{
    class Documentos
    {
        private Conexao conexao = new Conexao();
        public int id { get; set; }
        public int tipo { get; set; }
        public int numero { get; set; }
        public DateTime data { get; set; }
        public string descricao { get; set; }
        public string url { get; set; }
        public string arquivo { get; set; }
        public string usuario { get; set; }


        /// <summary>
        /// Inserts obj as a new row, with a parameter for every field except id. On an
        /// NpgsqlException the insert text and message appear in an error box and false is
        /// returned; success returns true.
        /// </summary>
        public bool incluir(Documentos obj)
        {

            StringBuilder _insert = new StringBuilder();
            _insert.Append("insert into public.documentos (");
            _insert.Append("tipo, numero, data, descricao, url, arquivo, usuario");
            _insert.Append(") values (@tipo, @numero, @data, @descricao, @url, @arquivo, @usuario)");

            try
            {

                // BancoDados.tipoConexao selects the connection kind for every method in this
                // class except listarTable.
                conexao.Conectar(BancoDados.tipoConexao);
                NpgsqlCommand vCommand = new NpgsqlCommand();
                vCommand.Parameters.AddWithValue("@tipo", obj.tipo);
                vCommand.Parameters.AddWithValue("@numero", obj.numero);
                vCommand.Parameters.AddWithValue("@data", obj.data);
                vCommand.Parameters.AddWithValue("@descricao", obj.descricao);
                vCommand.Parameters.AddWithValue("@url", obj.url);
                vCommand.Parameters.AddWithValue("@arquivo", obj.arquivo);
                vCommand.Parameters.AddWithValue("@usuario", obj.usuario);
                vCommand.Connection = conexao.c;
                vCommand.CommandText = _insert.ToString();
                vCommand.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException ex)
            {
                MessageBox.Show(_insert.ToString() + " - " + ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Deletes the row with the given id, which is written into the SQL text as an integer.
        /// Returns true whenever the command runs, whether or not a row matched.
        /// </summary>
        public bool excluir(int id)
        {
            string vSql = "";
            vSql = "delete from public.documentos where id = " + id;
            try
            {
                conexao.Conectar(BancoDados.tipoConexao);
                NpgsqlCommand vCommand = new NpgsqlCommand();
                vCommand.Connection = conexao.c;
                vCommand.CommandText = vSql;
                vCommand.ExecuteNonQuery();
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

        /// <summary>
        /// One DTO is created before the loop and each row overwrites it. With several matches the
        /// last row wins. With none, an object with id 0 and null strings comes back rather than
        /// null; null is returned only on an NpgsqlException.
        /// </summary>
        public Documentos carregar(string condicao)
        {
            StringBuilder _select = new StringBuilder();
            _select.Append("select id, tipo, numero, data, descricao, url, arquivo, usuario");
            _select.Append(" from public.documentos" + condicao);
            try
            {
                conexao.Conectar(BancoDados.tipoConexao);
                NpgsqlCommand cmd = new NpgsqlCommand(_select.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                Documentos DTO = new Documentos();
                while (dr.Read())
                {
                    DTO.id = Validacoes.valorInt(dr["id"].ToString());
                    DTO.tipo = Validacoes.valorInt(dr["tipo"].ToString());
                    DTO.numero = Validacoes.valorInt(dr["numero"].ToString());
                    // Convert.ToDateTime throws for a DBNull column, and the empty catch then
                    // leaves data as it was: the default, or the previous row's date.
                    try { DTO.data = Convert.ToDateTime(dr["data"]); }
                    catch { }
                    DTO.descricao = dr["descricao"].ToString();
                    DTO.url = dr["url"].ToString();
                    DTO.arquivo = dr["arquivo"].ToString();
                    DTO.usuario = dr["usuario"].ToString();
                }
                conexao.Desconectar();
                return DTO;
            }
            catch (NpgsqlException ex)
            {
                MessageBox.Show("String: " + _select.ToString() + " - " + ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Unlike carregar, builds a new Documentos for each row, so each list entry holds exactly
        /// one row. An NpgsqlException shows the SQL and yields null.
        /// </summary>
        public List<Documentos> listar(string condicao, string order)
        {
            StringBuilder _select = new StringBuilder();
            _select.Append("select id, tipo, numero, data, descricao, url, arquivo, usuario");
            _select.Append(" from public.documentos" + condicao + order);
            List<Documentos> list = new List<Documentos>();
            try
            {
                conexao.Conectar(BancoDados.tipoConexao);
                NpgsqlCommand cmd = new NpgsqlCommand(_select.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Documentos DTO = new Documentos();
                    DTO.id = Validacoes.valorInt(dr["id"].ToString());
                    DTO.tipo = Validacoes.valorInt(dr["tipo"].ToString());
                    DTO.numero = Validacoes.valorInt(dr["numero"].ToString());
                    try { DTO.data = Convert.ToDateTime(dr["data"]); }
                    catch { }
                    DTO.descricao = dr["descricao"].ToString();
                    DTO.url = dr["url"].ToString();
                    DTO.arquivo = dr["arquivo"].ToString();
                    DTO.usuario = dr["usuario"].ToString();
                    list.Add(DTO);
                }
                conexao.Desconectar();
                return list;
            }
            catch (NpgsqlException ex)
            {
                MessageBox.Show("String: " + _select + " - " + ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Reads the same columns into a DataTable for connection kind cnx. An NpgsqlException
        /// stores its message in GlobalDesktop.msg, disconnects in the catch itself and returns
        /// null; other exceptions propagate.
        /// </summary>
        public System.Data.DataTable listarTable(int cnx, string condicao, string order)
        {
            StringBuilder _select = new StringBuilder();
            _select.Append("select id, tipo, numero, data, descricao, url, arquivo, usuario");
            _select.Append(" from public.documentos" + condicao + order);

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(_select.ToString(), conexao.c);
                System.Data.DataTable dt = new System.Data.DataTable();
                dt.Load(cmd.ExecuteReader());
                NpgsqlDataReader dr = cmd.ExecuteReader();
                conexao.Desconectar();
                return dt;
            }
            catch (NpgsqlException ex)
            {
                GlobalDesktop.msg = ex.Message;
                conexao.Desconectar();
                return null;
            }
        }



    }
}
