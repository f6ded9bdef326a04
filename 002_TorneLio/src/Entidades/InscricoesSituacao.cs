/*
 * Stores and reads rows of public.situacao_mutuarios, each a dated set of integer counts and
 * matching double values, through InscricoesSituacao objects. Every method connects the instance's
 * Conexao with the cnx selector, runs one statement, and disconnects afterwards. Rows are keyed by
 * the id column, which atualizar and excluir use and incluir leaves out. On NpgsqlException,
 * incluir, atualizar, excluir and carregar show a Windows Forms error dialog and return false or
 * null. listarTable instead stores the message in GlobalDesktop.msg. carregarParametros feeds both
 * incluir and atualizar.
 */
using System;
using System.Data;
using TorneLio.DAL;
using TorneLio.Negocios;
using Npgsql;

namespace TorneLio.Entidades
{
    public class InscricoesSituacao
    {
        #region Declaração de campos
        /// <summary>
        /// Each method on this instance connects and disconnects this same helper.
        /// </summary>
        Conexao conexao = new Conexao();

        /// <summary>
        /// Left out of incluir's column list. atualizar and excluir locate rows by it.
        /// </summary>
        public int id { get; set; } // tipo de dado: integer (Número inteiro)
        public DateTime data { get; set; } // tipo de dado: date (Data)
        public int inscricoes { get; set; } // tipo de dado: integer (Número inteiro)
        public int aguardando { get; set; } // tipo de dado: integer (Número inteiro)
        public int atendido { get; set; } // tipo de dado: integer (Número inteiro)
        public int cancelado { get; set; } // tipo de dado: integer (Número inteiro)
        public int termo_posse { get; set; } // tipo de dado: integer (Número inteiro)
        /// <summary>
        /// This and the other p fields are stored and read exactly as given; nothing in this class
        /// derives them from the integer counts.
        /// </summary>
        public double aguardandop { get; set; } // tipo de dado: double precision (Ponto Flutuante)
        public double atendidop { get; set; } // tipo de dado: double precision (Ponto Flutuante)
        public double canceladop { get; set; } // tipo de dado: double precision (Ponto Flutuante)
        public double termo_possep { get; set; } // tipo de dado: double precision (Ponto Flutuante)
        #endregion

        #region Funções
        private NpgsqlCommand carregarParametros(NpgsqlCommand cmd, InscricoesSituacao obj)
        {
            cmd.Parameters.AddWithValue("@id", obj.id);
            cmd.Parameters.AddWithValue("@data", obj.data);
            cmd.Parameters.AddWithValue("@inscricoes", obj.inscricoes);
            cmd.Parameters.AddWithValue("@aguardando", obj.aguardando);
            cmd.Parameters.AddWithValue("@atendido", obj.atendido);
            cmd.Parameters.AddWithValue("@cancelado", obj.cancelado);
            cmd.Parameters.AddWithValue("@termo_posse", obj.termo_posse);
            cmd.Parameters.AddWithValue("@aguardandop", obj.aguardandop);
            cmd.Parameters.AddWithValue("@atendidop", obj.atendidop);
            cmd.Parameters.AddWithValue("@canceladop", obj.canceladop);
            cmd.Parameters.AddWithValue("@termo_possep", obj.termo_possep);
            return cmd;
        }
        /// <summary>
        /// Unlike the other entity classes shown, a failure here does not set GlobalDesktop.msg.
        /// The caller gets only false, and the user sees the message in a dialog.
        /// </summary>
        public bool incluir(int cnx, InscricoesSituacao obj)
        {
            System.Text.StringBuilder sqlInsert = new System.Text.StringBuilder();
            sqlInsert.Append("insert into public.situacao_mutuarios (");
            sqlInsert.Append("data, inscricoes, aguardando, atendido, cancelado, termo_posse");
            sqlInsert.Append(", aguardandop, atendidop, canceladop, termo_possep");
            sqlInsert.Append(") values (");
            sqlInsert.Append("@data, @inscricoes, @aguardando, @atendido, @cancelado, @termo_posse");
            sqlInsert.Append(", @aguardandop, @atendidop, @canceladop, @termo_possep");
            sqlInsert.Append(")");
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd = carregarParametros(cmd, obj);
                cmd.Connection = conexao.c;
                cmd.CommandText = sqlInsert.ToString();
                cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "Informação", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
        /// <summary>
        /// Replaces all ten data columns of the row whose id equals obj.id. The affected-row count
        /// is ignored, so a missing id still returns true.
        /// </summary>
        public bool atualizar(int cnx, InscricoesSituacao obj)
        {
            System.Text.StringBuilder sqlUpdate = new System.Text.StringBuilder();
            sqlUpdate.Append("update public.situacao_mutuarios set");
            sqlUpdate.Append(" data = @data");
            sqlUpdate.Append(", inscricoes = @inscricoes");
            sqlUpdate.Append(", aguardando = @aguardando");
            sqlUpdate.Append(", atendido = @atendido");
            sqlUpdate.Append(", cancelado = @cancelado");
            sqlUpdate.Append(", termo_posse = @termo_posse");
            sqlUpdate.Append(", aguardandop = @aguardandop");
            sqlUpdate.Append(", atendidop = @atendidop");
            sqlUpdate.Append(", canceladop = @canceladop");
            sqlUpdate.Append(", termo_possep = @termo_possep");
            sqlUpdate.Append(" where id = @id");
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd = carregarParametros(cmd, obj);
                cmd.Connection = conexao.c;
                cmd.CommandText = sqlUpdate.ToString();
                cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException e)
            {
                // The dialog includes the SQL text with placeholders such as @data, not the bound
                // values.
                System.Windows.Forms.MessageBox.Show("String: " + sqlUpdate.ToString() + " - " + e.Message, "Informação", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
        /// <summary>
        /// The integer id is formatted into the statement. The result is true even when no row had
        /// that id.
        /// </summary>
        public bool excluir(int cnx, int id)
        {
            string strDelete = "delete from public.situacao_mutuarios where id = " + id.ToString();
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Connection = conexao.c;
                cmd.CommandText = strDelete;
                cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException e)
            {
                System.Windows.Forms.MessageBox.Show("ERRO!" + e.Message, "Informação", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
        /// <summary>
        /// condicao is appended directly after the table name, so it must start with a space, as in
        /// " where id = 3". There is no order clause, so when several rows match, the last one read
        /// wins and that row is not fixed. No match returns an object with id 0 and zeroed fields.
        /// </summary>
        public InscricoesSituacao carregar(int cnx, string condicao)
        {
            System.Text.StringBuilder sqlSelect = new System.Text.StringBuilder();
            sqlSelect.Append("select id, data, inscricoes, aguardando, atendido, cancelado, termo_posse");
            sqlSelect.Append(", aguardandop, atendidop, canceladop, termo_possep");
            sqlSelect.Append(" from public.situacao_mutuarios" + condicao);
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand consulta = new NpgsqlCommand(sqlSelect.ToString(), conexao.c);
                NpgsqlDataReader dr = consulta.ExecuteReader();
                InscricoesSituacao classe = new InscricoesSituacao();
                while (dr.Read())
                {
                    // Converts the value directly instead of going through Validacoes, so a NULL
                    // id raises InvalidCastException. The NpgsqlException catch does not handle
                    // that, and it reaches the caller.
                    classe.id = Convert.ToInt32(dr["id"]);
                    try { classe.data = DateTime.Parse(dr["data"].ToString()); } catch { }
                    classe.inscricoes = Validacoes.valorInt(dr["inscricoes"].ToString());
                    classe.aguardando = Validacoes.valorInt(dr["aguardando"].ToString());
                    classe.atendido = Validacoes.valorInt(dr["atendido"].ToString());
                    classe.cancelado = Validacoes.valorInt(dr["cancelado"].ToString());
                    classe.termo_posse = Validacoes.valorInt(dr["termo_posse"].ToString());
                    // The percentage columns go through valorDouble, while the counts above go
                    // through valorInt.
                    classe.aguardandop = Validacoes.valorDouble(dr["aguardandop"].ToString());
                    classe.atendidop = Validacoes.valorDouble(dr["atendidop"].ToString());
                    classe.canceladop = Validacoes.valorDouble(dr["canceladop"].ToString());
                    classe.termo_possep = Validacoes.valorDouble(dr["termo_possep"].ToString());
                }
                conexao.Desconectar();
                return classe;
            }
            catch (NpgsqlException e)
            {
                System.Windows.Forms.MessageBox.Show("String: " + sqlSelect.ToString() + " - " + e.Message, "Informação", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
        /// <summary>
        /// The table carries alias a, so condicao may qualify columns, as in " where a.data &gt;=
        /// '...'". This method has no finally. It disconnects on success and in the NpgsqlException
        /// branch, which returns null after setting GlobalDesktop.msg.
        /// </summary>
        public DataTable listarTable(int cnx, string condicao, string order)
        {
            System.Text.StringBuilder sqlSelect = new System.Text.StringBuilder();
            sqlSelect.Append("select id, data, inscricoes, aguardando, atendido, cancelado, termo_posse");
            sqlSelect.Append(", aguardandop, atendidop, canceladop, termo_possep");
            sqlSelect.Append(" from public.situacao_mutuarios a " + condicao + order);
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand consulta = new NpgsqlCommand(sqlSelect.ToString(), conexao.c);
                DataTable dt = new DataTable();
                // Load drains the reader into the DataTable while the connection is still open.
                dt.Load(consulta.ExecuteReader());
                NpgsqlDataReader dr = consulta.ExecuteReader();
                conexao.Desconectar();
                return dt;
            }
            catch (NpgsqlException e)
            {
                GlobalDesktop.msg = e.Message;
                conexao.Desconectar();
                return null;
            }
        }
        #endregion
    }
}
