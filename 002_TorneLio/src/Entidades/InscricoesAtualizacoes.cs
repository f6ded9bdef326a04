/*
 * Reads and inserts rows of public.mutuarios_atualizacoes over PostgreSQL through Npgsql, carrying
 * each row as an InscricoesAtualizacoes object. Each public method connects the instance's own
 * Conexao with the cnx selector, runs one SQL statement, and calls Desconectar both after the work
 * and again in a finally block. The read methods paste the caller's condicao and order text
 * straight after the table name or joins, so those strings must bring their own leading space and
 * keywords. Database errors become GlobalDesktop.msg plus a false or null result, except in
 * listarTable, which lets them propagate. listarRelatorio also joins inscricoes and pessoas to
 * fill the report-only fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TorneLio.DAL;
using TorneLio.Negocios;
using Npgsql;

namespace TorneLio.Entidades
{
    public class InscricoesAtualizacoes
    {
        #region Declaração de campos
        /// <summary>
        /// Every data method of this instance uses this one helper: each connects it at the start
        /// and disconnects it before returning.
        /// </summary>
        private Conexao conexao = new Conexao();

        /// <summary>
        /// Filled from the registro column by the listing methods. incluir leaves it out of its
        /// column list, so the serial column assigns the value.
        /// </summary>
        public int id { get; set; } // tipo de dado: serial4 (Número inteiro)
        public int inscricao { get; set; } // tipo de dado: integer (Número inteiro)
        public DateTime data { get; set; } // tipo de dado: date (Data)
        public string funcionario { get; set; } // tipo de dado: varchar (Texto)
        /// <summary>
        /// Held as text: reads take the time column's ToString form, and writes pass the string as
        /// a parameter.
        /// </summary>
        public string hora { get; set; } // tipo de dado: time (Hora)
        public string atualizacoes { get; set; } // tipo de dado: varchar (Texto)
        public string maquina { get; set; } // tipo de dado: varchar (Texto)
        public int carta { get; set; } // tipo de dado: integer (Número inteiro)
        public int id_empreendimento { get; set; } // tipo de dado: integer (Número inteiro)
        /// <summary>
        /// Raw integer column. The listing methods derive siteB from it.
        /// </summary>
        public int site { get; set; } // tipo de dado: integer (Número inteiro)

        public int novo { get; set; } // tipo de dado: integer (Número inteiro)

        /// <summary>
        /// Not a column. It is set only by listar and listarRelatorio (site 1 gives true; 0, 2 or
        /// any other value gives false). incluir saves site, not this flag, so changing siteB alone
        /// changes nothing stored.
        /// </summary>
        public bool siteB { get; set; }

        /// <summary>
        /// Filled only by listarRelatorio from its CASE text. A code outside 1 to 5, or a missing
        /// inscricoes row, gives NULL, which reads back as an empty string.
        /// </summary>
        public string situacao { get; set; }
        /// <summary>
        /// This and the three t1 fields are set only by listarRelatorio. Objects from listar keep
        /// DateTime.MinValue and null strings here.
        /// </summary>
        public DateTime dataInscricao { get; set; }
        public DateTime ultimaAtualizacao { get; set; }
        public string t1Nome { get; set; }
        public string t1CPF { get; set; }
        public string t1RG { get; set; }
        #endregion
        #region Funções
        /// <summary>
        /// Binds properties by parameter name, so call order is irrelevant, but each name must
        /// match an @ placeholder in the SQL text that uses it. AddWithValue infers the database
        /// type from the CLR value type.
        /// </summary>
        private NpgsqlCommand carregarParametros(NpgsqlCommand cmd, InscricoesAtualizacoes classe)
        {
            cmd.Parameters.AddWithValue("@id", classe.id);
            cmd.Parameters.AddWithValue("@inscricao", classe.inscricao);
            cmd.Parameters.AddWithValue("@data", classe.data);
            cmd.Parameters.AddWithValue("@funcionario", classe.funcionario);
            cmd.Parameters.AddWithValue("@hora", classe.hora);
            cmd.Parameters.AddWithValue("@atualizacoes", classe.atualizacoes);
            cmd.Parameters.AddWithValue("@maquina", classe.maquina);
            cmd.Parameters.AddWithValue("@carta", classe.carta);
            cmd.Parameters.AddWithValue("@id_empreendimento", classe.id_empreendimento);
            cmd.Parameters.AddWithValue("@site", classe.site);
            cmd.Parameters.AddWithValue("@novo", classe.novo);
            return cmd;
        }
        /// <summary>
        /// Returns true after the insert runs. On NpgsqlException it stores the message in
        /// GlobalDesktop.msg and returns false. Other exception types escape to the caller, though
        /// the finally block still disconnects.
        /// </summary>
        public bool incluir(int cnx, InscricoesAtualizacoes classe)
        {
            System.Text.StringBuilder sqlInsert = new System.Text.StringBuilder();
            sqlInsert.Append("insert into public.mutuarios_atualizacoes (");
            sqlInsert.Append("inscricao, data, funcionario, maquina, hora, atualizacoes, carta, id_empreendimento, site, novo");
            sqlInsert.Append(") values (");
            sqlInsert.Append("@inscricao, @data, @funcionario, @maquina, @hora, @atualizacoes, @carta, @id_empreendimento, @site, @novo");
            sqlInsert.Append(")");
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd = carregarParametros(cmd, classe);
                cmd.Connection = conexao.c;
                cmd.CommandText = sqlInsert.ToString();
                cmd.ExecuteNonQuery();
                // Desconectar runs here and again in finally, so it must tolerate a second call on
                // an already closed connection.
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException e)
            {
                GlobalDesktop.msg = e.Message;
                return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
        /// <summary>
        /// The SQL is the fixed column list plus condicao plus order. For example, " where
        /// inscricao = 15" and " order by data" yield "... from public.mutuarios_atualizacoes where
        /// inscricao = 15 order by data", and two empty strings list every row. Returns an empty
        /// list when nothing matches and null on NpgsqlException.
        /// </summary>
        public List<InscricoesAtualizacoes> listar(int cnx, string condicao, string order)
        {
            string strSelect = null;
            strSelect = " select registro, inscricao, data, funcionario, maquina, hora, atualizacoes, carta, id_empreendimento, site, novo";
            strSelect = strSelect + " from public.mutuarios_atualizacoes" + condicao + order;
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand consulta = new NpgsqlCommand(strSelect, conexao.c);
                NpgsqlDataReader dr = consulta.ExecuteReader();
                List<InscricoesAtualizacoes> lista = new List<InscricoesAtualizacoes>();
                while (dr.Read())
                {
                    InscricoesAtualizacoes classe = new InscricoesAtualizacoes();
                    classe.id = Validacoes.valorInt(dr["registro"].ToString());
                    classe.inscricao = Validacoes.valorInt(dr["inscricao"].ToString());
                    // A NULL date reads as an empty string, so Parse throws. The swallowed
                    // exception then leaves data at DateTime.MinValue.
                    try { classe.data = DateTime.Parse(dr["data"].ToString()); } catch { }
                    // DBNull converts to an empty string, so Trim never sees null and a NULL text
                    // column becomes "".
                    classe.funcionario = dr["funcionario"].ToString().Trim();
                    classe.maquina = dr["maquina"].ToString().Trim();
                    classe.hora = dr["hora"].ToString().Trim();
                    classe.atualizacoes = dr["atualizacoes"].ToString().Trim();
                    classe.carta = Validacoes.valorInt(dr["carta"].ToString());
                    classe.id_empreendimento = Validacoes.valorInt(dr["id_empreendimento"].ToString());
                    classe.site = Validacoes.valorInt(dr["site"].ToString());
                    if(classe.site == 1)
                        classe.siteB = true;
                    else
                        classe.siteB = false;
                    classe.novo = Validacoes.valorInt(dr["novo"].ToString());
                    lista.Add(classe);
                }
                conexao.Desconectar();
                return lista;
            }
            catch (NpgsqlException e)
            {
                // Only connection selector 1 shows a dialog with the full SQL text. Every selector
                // still gets the message in GlobalDesktop.msg.
                if (cnx == 1)
                    System.Windows.Forms.MessageBox.Show("String: " + strSelect.ToString() + " - " + e.Message, "Informação", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                GlobalDesktop.msg = e.Message;
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
        /// <summary>
        /// The left joins keep every update row, even one with no matching inscricao or titular;
        /// the joined fields then come back empty or at their defaults. Because tables a and b both
        /// have an inscricao column, a condition on it must be qualified, as in " where a.inscricao
        /// = 15".
        /// </summary>
        public List<InscricoesAtualizacoes> listarRelatorio(int cnx, string condicao, string order)
        {
            string strSelect = @"select a.registro, a.inscricao, a.data, a.funcionario, a.maquina, a.hora";
            strSelect += ", a.atualizacoes, a.carta, a.id_empreendimento, a.site, a.novo";
            strSelect += ", b.data_inscricao, b.ultima_atualizacao";
            strSelect += ", c.nome as t1_nome, c.cpf as t1_cpf, c.rg as t1_rg";
            // Turns the numeric situacao code into a label inside the query, so callers receive
            // text and never the code.
            strSelect += ", case b.situacao when 1 then 'AGUARDANDO' when 2 then 'ATENDIDO' when 3 then 'CANCELADO' when 4 then 'DUPLICADO' when 5 then 'EXCLUIDO' end as situacao_descricao";
            strSelect += " from public.mutuarios_atualizacoes a";
            strSelect += " left join public.inscricoes b on a.inscricao=b.inscricao";
            strSelect += " left join public.pessoas c on b.id_titular1=c.id";
            // condicao is appended right after the last join with no separator, so it must start
            // with a space.
            strSelect = strSelect + condicao + order;
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand consulta = new NpgsqlCommand(strSelect, conexao.c);
                NpgsqlDataReader dr = consulta.ExecuteReader();
                List<InscricoesAtualizacoes> lista = new List<InscricoesAtualizacoes>();
                while (dr.Read())
                {
                    InscricoesAtualizacoes classe = new InscricoesAtualizacoes();
                    classe.id = Validacoes.valorInt(dr["registro"].ToString());
                    classe.inscricao = Validacoes.valorInt(dr["inscricao"].ToString());
                    try { classe.data = DateTime.Parse(dr["data"].ToString()); } catch { }
                    classe.funcionario = dr["funcionario"].ToString().Trim();
                    classe.maquina = dr["maquina"].ToString().Trim();
                    classe.hora = dr["hora"].ToString().Trim();
                    classe.atualizacoes = dr["atualizacoes"].ToString().Trim();
                    classe.carta = Validacoes.valorInt(dr["carta"].ToString());
                    classe.id_empreendimento = Validacoes.valorInt(dr["id_empreendimento"].ToString());
                    classe.site = Validacoes.valorInt(dr["site"].ToString());
                    if (classe.site == 1)
                        classe.siteB = true;
                    else
                        classe.siteB = false;
                    classe.novo = Validacoes.valorInt(dr["novo"].ToString());
                    // NULL or unparseable dates leave both fields at DateTime.MinValue instead of
                    // failing the whole listing.
                    try { classe.dataInscricao = DateTime.Parse(dr["data_inscricao"].ToString()); } catch { } 
                    try { classe.ultimaAtualizacao = DateTime.Parse(dr["ultima_atualizacao"].ToString()); } catch { }
                    classe.situacao = dr["situacao_descricao"].ToString().Trim();
                    classe.t1Nome = dr["t1_nome"].ToString().Trim();
                    classe.t1CPF = dr["t1_cpf"].ToString().Trim();
                    classe.t1RG = dr["t1_rg"].ToString().Trim();
                    lista.Add(classe);
                }
                conexao.Desconectar();
                return lista;
            }
            catch (NpgsqlException e)
            {
                if (cnx == 1)
                    System.Windows.Forms.MessageBox.Show("String: " + strSelect.ToString() + " - " + e.Message, "Informação", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                GlobalDesktop.msg = e.Message;
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
        /// <summary>
        /// Returns the raw result set, with column names as in the database (registro, not id).
        /// There is no catch here, so an NpgsqlException reaches the caller while finally still
        /// disconnects.
        /// </summary>
        public DataTable listarTable(int cnx, string condicao, string order)
        {
            try
            {
                conexao.Conectar(cnx);
                string strSelect = null;
                strSelect = " select registro, inscricao, data, funcionario, maquina, hora, atualizacoes, carta, id_empreendimento, site, novo";
                strSelect = strSelect + " from public.mutuarios_atualizacoes" + condicao + order;
                conexao.Conectar(cnx);
                NpgsqlCommand consulta = new NpgsqlCommand(strSelect, conexao.c);
                DataTable dt = new DataTable();
                // Load consumes the reader to its end and fills columns and rows in one pass.
                dt.Load(consulta.ExecuteReader());
                NpgsqlDataReader dr =  consulta.ExecuteReader();
                conexao.Desconectar();
                return dt;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        #endregion
    }
}
