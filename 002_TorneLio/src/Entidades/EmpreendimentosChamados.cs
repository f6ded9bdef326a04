/*
 * Maps rows of public.chamados, plus read-only fields joined from empreendimentos, inscricoes and
 * pessoas, onto one class that is both the record and its own data-access object. Each database
 * method opens the instance's conexao with the given cnx value, runs one command on conexao.c, and
 * disconnects again in a finally block, so no connection stays open between calls. Inserts bind
 * values through carregarParametros as named parameters, while the deletes and letter updates
 * splice their integer arguments into the SQL text, and listar appends caller-supplied condition
 * and order text. On a NpgsqlException every method shows a message box, copies the message into
 * GlobalDesktop.msg and returns false or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Npgsql;
using System.Windows.Forms;

namespace TorneLio.Entidades
{
    /// <summary>
    /// One instance either carries a single chamado's values or serves as the object whose methods
    /// read and write the table; listar builds a fresh instance for every row it reads.
    /// </summary>
    class EmpreendimentosChamados
    {
        /// <summary>
        /// Connection wrapper owned by this instance; every method calls Conectar before using its
        /// c property and Desconectar afterwards, so calls on the same instance must not overlap.
        /// </summary>
        TorneLio.DAL.Conexao conexao = new DAL.Conexao();
    
            /// <summary>
            /// Columns of public.chamados; the int flags such as prioritario, aprovado, atendido
            /// and localizado are stored and read back as plain integers.
            /// </summary>
            public int id { get; set; }
            public int id_empreend { get; set; }
            public int id_mutuario { get; set; }
            public int prioritario { get; set; }
            public DateTime reuniao_data { get; set; }
            public String reuniao_hora { get; set; }
            public int reuniao_compareceu { get; set; }
            public int interesse { get; set; }
            public int aprovado { get; set; }
            public String aprovado_descricao { get; set; }
            public int atendido { get; set; }
            public String atendido_descricao { get; set; }
            public int grupo { get; set; }
            public int chamado_carta { get; set; }
            public DateTime chamado_data { get; set; }
            public int localizado { get; set; }
            public String faixa_salarial { get; set; }
            public int posicao { get; set; }
            /// <summary>
            /// carta1 and carta2 are not in the insert column list and have no parameters in
            /// carregarParametros; they change only through atualizarCarta1 and atualizarCarta2 and
            /// are read back by listar.
            /// </summary>
            public int carta1 { get; set; }
            public int carta2 { get; set; }
            /// <summary>
            /// excluirEmpreend deletes only rows where this is 0, so rows with any other value
            /// survive a bulk delete by empreendimento.
            /// </summary>
            public int inclusao_manual { get; set; }
            /// <summary>
            /// The w-prefixed properties are filled only by listar from the joined tables and are
            /// never written back by incluir or the update methods.
            /// </summary>
            public String wnomeEmpreendimento { get; set; }
            public DateTime wdataEmpreendimento { get; set; }
            public DateTime  wdataInscricao { get; set; }
            public int widTitular1 { get; set; }
            public String wendereco { get; set; }
            public String wenderecoNumero { get; set; }
            public String wenderecoComplemento { get; set; }
            public String wenderecoCEP { get; set; }
            public String wenderecoCidade { get; set; }
            public String wenderecoUF { get; set; }
            public String wenderecoBairro { get; set; }
            public String wnome { get; set; }
            public String wcpf { get; set; }
            public String wrg { get; set; }
            public String wcelularDDD { get; set; }
            public String wcelular { get; set; }
            public String wprioritarioDescricao { get; set; }

            /// <summary>
            /// Carrega os parametros SQL para gravar as informaações na base
            /// </summary>
            private NpgsqlCommand carregarParametros(NpgsqlCommand cmd, EmpreendimentosChamados classe)
            {
                // One named parameter per column; AddWithValue takes the database type from the
                // runtime type of each property, so the ints, DateTimes and strings here decide
                // the types sent to PostgreSQL.
                cmd.Parameters.AddWithValue("@id", classe.id);
                cmd.Parameters.AddWithValue("@id_empreend", classe.id_empreend);
                cmd.Parameters.AddWithValue("@id_mutuario", classe.id_mutuario);
                cmd.Parameters.AddWithValue("@prioritario", classe.prioritario);
                cmd.Parameters.AddWithValue("@reuniao_data", classe.reuniao_data);
                cmd.Parameters.AddWithValue("@reuniao_hora", classe.reuniao_hora);
                cmd.Parameters.AddWithValue("@reuniao_compareceu", classe.reuniao_compareceu);
                cmd.Parameters.AddWithValue("@interesse", classe.interesse);
                cmd.Parameters.AddWithValue("@aprovado", classe.aprovado);
                cmd.Parameters.AddWithValue("@aprovado_descricao", classe.aprovado_descricao);
                cmd.Parameters.AddWithValue("@atendido", classe.atendido);
                cmd.Parameters.AddWithValue("@atendido_descricao", classe.atendido_descricao);
                cmd.Parameters.AddWithValue("@grupo", classe.grupo);
                cmd.Parameters.AddWithValue("@chamado_carta", classe.chamado_carta);
                cmd.Parameters.AddWithValue("@chamado_data", classe.chamado_data);
                cmd.Parameters.AddWithValue("@localizado", classe.localizado);
                cmd.Parameters.AddWithValue("@faixa_salarial", classe.faixa_salarial);
                cmd.Parameters.AddWithValue("@posicao", classe.posicao);
                cmd.Parameters.AddWithValue("@inclusao_manual", classe.inclusao_manual);
              
                // The same command object that came in is returned with its parameters added, so
                // the caller's reassignment still refers to one command.
                return cmd;
            }

            /// <summary>
            /// Inclui novos registros na tabela 
            /// </summary>
            public bool incluir(int cnx,EmpreendimentosChamados classe)
            {
                // The column list leaves out id, carta1 and carta2, so a new row gets whatever
                // values the table itself supplies for them.
                var SQL_INSERT = new StringBuilder();
                SQL_INSERT.Append("insert into public.chamados (");
                SQL_INSERT.Append("id_empreend, id_mutuario, prioritario, reuniao_data, reuniao_hora, reuniao_compareceu, interesse");
                SQL_INSERT.Append(", aprovado, aprovado_descricao, atendido, atendido_descricao, grupo, chamado_carta, chamado_data");
                SQL_INSERT.Append(", localizado, faixa_salarial, posicao, inclusao_manual");
                SQL_INSERT.Append(") values (");
                SQL_INSERT.Append("@id_empreend, @id_mutuario, @prioritario, @reuniao_data, @reuniao_hora, @reuniao_compareceu, @interesse");
                SQL_INSERT.Append(", @aprovado, @aprovado_descricao, @atendido, @atendido_descricao, @grupo, @chamado_carta, @chamado_data");
                SQL_INSERT.Append(", @localizado, @faixa_salarial, @posicao, @inclusao_manual");
                SQL_INSERT.Append(")");


                try
                {
                    // Conectar must run before conexao.c is read on the next lines, because the
                    // command takes that object as its connection.
                    conexao.Conectar(cnx);
                   
                    NpgsqlCommand SQL_CMD_INSERT = new NpgsqlCommand();
                    SQL_CMD_INSERT = carregarParametros(SQL_CMD_INSERT, classe);
                    SQL_CMD_INSERT.Connection = conexao.c;
                    SQL_CMD_INSERT.CommandText = SQL_INSERT.ToString();
                    // The affected-row count is discarded; success here only means no exception
                    // was thrown.
                    SQL_CMD_INSERT.ExecuteNonQuery();
                    // The finally block calls Desconectar again after this, so on success it runs
                    // twice.
                    conexao.Desconectar();
                    return true;
                }
                catch (NpgsqlException erro)
                {
                    // The full SQL text is shown together with the driver message, with parameter
                    // names rather than their values.
                    MessageBox.Show(SQL_INSERT.ToString() + " - " + erro.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    GlobalDesktop.msg = erro.Message;
                    // Only NpgsqlException is caught; any other exception leaves the method after
                    // the finally block has disconnected.
                    return false;
                }
                finally
                {
                    conexao.Desconectar();
                }
            }


            /// <summary>
            /// Deletes every chamado of one empreendimento except manual inclusions; for id 7 the
            /// text becomes "delete from public.chamados where id_empreend = 7 and inclusao_manual
            /// = 0". It returns true even when no row matched.
            /// </summary>
            public Boolean excluirEmpreend(int cnx,int id)
            {
                string SQL_DELETE = "delete from public.chamados where id_empreend = " + id + " and inclusao_manual = 0";

                try
                {
                    // Same open, execute and disconnect sequence as incluir, with Desconectar
                    // repeated in finally so it also runs after a failure.
                    conexao.Conectar(cnx);
                    NpgsqlCommand SQL_CMD_DELETE = new NpgsqlCommand();
                    SQL_CMD_DELETE.Connection = conexao.c;
                    SQL_CMD_DELETE.CommandText = SQL_DELETE;
                    SQL_CMD_DELETE.ExecuteNonQuery();
                    conexao.Desconectar();
                    return true;
                }
                catch (NpgsqlException erro)
                {
                    MessageBox.Show("ERRO!"+ erro.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    GlobalDesktop.msg = erro.Message;
                    return false;
                }
                finally
                {
                    conexao.Desconectar();
                }
            }

            /// <summary>
            /// Sets carta1 on one row selected by its id; for idGravar 42 and valor 1 the text is
            /// "update public.chamados set carta1 = 1 where id = 42". The leading spaces in each
            /// appended piece keep the words separated, and true is returned even if no row has
            /// that id.
            /// </summary>
            public Boolean atualizarCarta1(int cnx, int idGravar, int valor)
            {
                var SQL_UPDATE = new StringBuilder();
                SQL_UPDATE.Append("update public.chamados set");
                SQL_UPDATE.Append(" carta1 = " + valor);

                SQL_UPDATE.Append(" where id = " + idGravar);
                try
                {
                    conexao.Conectar(cnx);
                    NpgsqlCommand cmd = new NpgsqlCommand();
                    cmd.Connection = conexao.c;
                    cmd.CommandText = SQL_UPDATE.ToString();
                    // As in the other writers, the row count is ignored, so a missing id is not
                    // reported.
                    cmd.ExecuteNonQuery();
                    conexao.Desconectar();
                    return true;
                }
                catch (NpgsqlException erro)
                {
                    MessageBox.Show("String: " + SQL_UPDATE.ToString() + " - " + erro.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    GlobalDesktop.msg = erro.Message;
                    return false;
                }
                finally
                {
                    conexao.Desconectar();
                }
            }

            /// <summary>
            /// Same as atualizarCarta1 but for the carta2 column, with the same SQL shape and
            /// return rules.
            /// </summary>
            public Boolean atualizarCarta2(int cnx, int idGravar, int valor)
            {
                var SQL_UPDATE = new StringBuilder();
                SQL_UPDATE.Append("update public.chamados set");
                SQL_UPDATE.Append(" carta2 = " + valor);

                SQL_UPDATE.Append(" where id = " + idGravar);
                try
                {
                    conexao.Conectar(cnx);
                    NpgsqlCommand cmd = new NpgsqlCommand();
                    cmd.Connection = conexao.c;
                    cmd.CommandText = SQL_UPDATE.ToString();
                    cmd.ExecuteNonQuery();
                    conexao.Desconectar();
                    return true;
                }
                catch (NpgsqlException erro)
                {
                    MessageBox.Show("String: " + SQL_UPDATE.ToString() + " - " + erro.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    GlobalDesktop.msg = erro.Message;
                    return false;
                }
                finally
                {
                    conexao.Desconectar();
                }
            }

         /// <summary>
         /// Removes the link between one inscrição (id_mutuario) and one empreendimento regardless
         /// of inclusao_manual, unlike excluirEmpreend; for idEmpreend 3 and insc 15 it deletes
         /// rows where id_empreend = 3 and id_mutuario=15.
         /// </summary>
         public Boolean excluirInscricao(int cnx,int idEmpreend,int insc)
            {
                string SQL_DELETE = "delete from public.chamados where id_empreend = " + idEmpreend + " and id_mutuario=" +insc;
 
                try
                {
                    // Connect, execute and disconnect follow the same order as in the other
                    // delete, and finally disconnects once more.
                    conexao.Conectar(cnx);
                    NpgsqlCommand SQL_CMD_DELETE = new NpgsqlCommand();
                    SQL_CMD_DELETE.Connection = conexao.c;
                    SQL_CMD_DELETE.CommandText = SQL_DELETE;
                    SQL_CMD_DELETE.ExecuteNonQuery();
                    conexao.Desconectar();
                    return true;
                }
                catch (NpgsqlException erro)
                {
                    MessageBox.Show("ERRO!" + erro.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    GlobalDesktop.msg = erro.Message;
                    return false;
                }
                finally
                {
                    conexao.Desconectar();
                }

            }


       
            /// <summary>
            /// Consulta no banco de dados os chamados com a condição e a ordem passadas via parametro
            /// </summary>
            /// <returns>Retorna uma lista de 'EmpreendimentosChamados'</returns>
            public List<EmpreendimentosChamados> listar(int cnx,string condicao, String order)
            {
                // Reads chamados with their empreendimento, inscrição and titular data and returns
                // one object per row in the order the query yields them.
                var Sql = new System.Text.StringBuilder();

                Sql.Append("select a.id, a.id_empreend, a.id_mutuario, a.prioritario, a.reuniao_data, a.reuniao_hora, a.reuniao_compareceu, a.interesse");
                Sql.Append(", a.aprovado, a.aprovado_descricao, a.atendido, a.atendido_descricao, a.grupo, a.chamado_carta, a.chamado_data");
                Sql.Append(", a.localizado, a.faixa_salarial, a.posicao, a.carta1, a.carta2, a.inclusao_manual");
                // The aliases nomeempreend, dataempreend and t1_* avoid clashes between the nome
                // and data columns of the joined tables; the reader below looks values up by these
                // alias names.
                Sql.Append(", b.nome as nomeempreend, b.data as dataempreend, c.inscricao, c.data_inscricao, c.id_titular1, c.prioridade_motivo");
                Sql.Append(", c.endereco, c.endereco_numero, c.endereco_complemento, c.endereco_cep");
                Sql.Append(", c.endereco_cidade, c.endereco_uf, c.endereco_bairro");
                Sql.Append(", d.nome as t1_nome, d.cpf as t1_cpf, d.rg as t1_rg, d.celular_ddd, d.celular");
                Sql.Append(" from public.chamados a");
                // Left joins keep chamados that have no matching empreendimento, inscrição or
                // pessoa; their joined columns come back as DBNull, whose ToString is an empty
                // string, so those w fields end up as "".
                Sql.Append(" left join public.empreendimentos b on a.id_empreend=b.id");
                Sql.Append(" left join public.inscricoes c on a.id_mutuario=c.inscricao");
                Sql.Append(" left join public.pessoas d on c.id_titular1=d.id");
                // condicao and order are appended verbatim after one space with nothing between
                // them, so condicao must carry its own "where" and order its own leading space,
                // e.g. "where a.id_empreend = 3" plus " order by a.posicao".
                Sql.Append(" " + condicao + order);
                try
                {
                    conexao.Conectar(cnx);
                    NpgsqlCommand SQL_CMD_SELECT = new NpgsqlCommand(Sql.ToString(), conexao.c);
                    NpgsqlDataReader SQL_RESULTADO_SELECT = SQL_CMD_SELECT.ExecuteReader();
                    // With no matching rows the loop never runs and an empty list is returned, not
                    // null.
                    List<EmpreendimentosChamados> chamados = new List<EmpreendimentosChamados>();
                    while (SQL_RESULTADO_SELECT.Read())
                    {
                        EmpreendimentosChamados x = new EmpreendimentosChamados();
                        // Every int column is read as text and passed through Validacoes.valorInt
                        // rather than cast from the reader.
                        x.id =TorneLio.Negocios.Validacoes.valorInt(SQL_RESULTADO_SELECT["id"].ToString());
                        x.id_empreend = TorneLio.Negocios.Validacoes.valorInt(SQL_RESULTADO_SELECT["id_empreend"].ToString());
                        x.id_mutuario = TorneLio.Negocios.Validacoes.valorInt(SQL_RESULTADO_SELECT["id_mutuario"].ToString());
                        x.prioritario = TorneLio.Negocios.Validacoes.valorInt(SQL_RESULTADO_SELECT["prioritario"].ToString());
                        // A null date gives an empty string, DateTime.Parse throws on it, and the
                        // empty catch leaves the property at DateTime.MinValue; the same pattern
                        // repeats for every date column below.
                        try
                        {
                            x.reuniao_data = DateTime.Parse(SQL_RESULTADO_SELECT["reuniao_data"].ToString());
                        }
                        catch (Exception) { }
                        // Text columns are trimmed, so values padded with spaces come back without
                        // them.
                        x.reuniao_hora = SQL_RESULTADO_SELECT["reuniao_hora"].ToString().Trim();
                        x.reuniao_compareceu = TorneLio.Negocios.Validacoes.valorInt(SQL_RESULTADO_SELECT["reuniao_compareceu"].ToString());
                        x.interesse = TorneLio.Negocios.Validacoes.valorInt(SQL_RESULTADO_SELECT["interesse"].ToString());
                        x.aprovado = TorneLio.Negocios.Validacoes.valorInt(SQL_RESULTADO_SELECT["aprovado"].ToString());
                        x.aprovado_descricao = SQL_RESULTADO_SELECT["aprovado_descricao"].ToString().Trim();
                        x.atendido = TorneLio.Negocios.Validacoes.valorInt(SQL_RESULTADO_SELECT["atendido"].ToString());
                        x.atendido_descricao = SQL_RESULTADO_SELECT["atendido_descricao"].ToString().Trim();
                        x.grupo = TorneLio.Negocios.Validacoes.valorInt(SQL_RESULTADO_SELECT["grupo"].ToString());
                        x.chamado_carta = TorneLio.Negocios.Validacoes.valorInt(SQL_RESULTADO_SELECT["chamado_carta"].ToString());
                        try
                        {
                            x.chamado_data = DateTime.Parse(SQL_RESULTADO_SELECT["chamado_data"].ToString());
                        }
                        catch (Exception) { }
                        x.localizado = TorneLio.Negocios.Validacoes.valorInt(SQL_RESULTADO_SELECT["localizado"].ToString());
                        x.faixa_salarial = SQL_RESULTADO_SELECT["faixa_salarial"].ToString().Trim();
                        x.posicao = TorneLio.Negocios.Validacoes.valorInt(SQL_RESULTADO_SELECT["posicao"].ToString());
                        x.carta1 = TorneLio.Negocios.Validacoes.valorInt(SQL_RESULTADO_SELECT["carta1"].ToString());
                        x.carta2 = TorneLio.Negocios.Validacoes.valorInt(SQL_RESULTADO_SELECT["carta2"].ToString());
                        x.inclusao_manual = TorneLio.Negocios.Validacoes.valorInt(SQL_RESULTADO_SELECT["inclusao_manual"].ToString());

                         // From here on the values come from the joined tables and are empty or
                         // default when the join found no row.
                         x.wnomeEmpreendimento = SQL_RESULTADO_SELECT["nomeempreend"].ToString().Trim();
                        try
                        {
                            x.wdataEmpreendimento = DateTime.Parse(SQL_RESULTADO_SELECT["dataempreend"].ToString());
                        }
                        catch (Exception) { }
                        try
                        {
                            // data_inscricao comes from inscricoes and is left at
                            // DateTime.MinValue when the chamado has no matching inscrição.
                            x.wdataInscricao = DateTime.Parse(SQL_RESULTADO_SELECT["data_inscricao"].ToString());
                        }
                        catch (Exception) { }
                        // id_titular1 is the key that linked inscricoes to pessoas; with no
                        // titular the join leaves the t1_* and celular fields below as empty
                        // strings.
                        x.widTitular1 = TorneLio.Negocios.Validacoes.valorInt(SQL_RESULTADO_SELECT["id_titular1"].ToString());
                            
                        x.wnome = SQL_RESULTADO_SELECT["t1_nome"].ToString().Trim();
                        x.wcpf = SQL_RESULTADO_SELECT["t1_cpf"].ToString().Trim();
                        x.wrg = SQL_RESULTADO_SELECT["t1_rg"].ToString().Trim();
                        x.wcelularDDD = SQL_RESULTADO_SELECT["celular_ddd"].ToString().Trim();
                        x.wcelular = SQL_RESULTADO_SELECT["celular"].ToString().Trim();

                        x.wendereco = SQL_RESULTADO_SELECT["endereco"].ToString().Trim();
                        x.wenderecoNumero = SQL_RESULTADO_SELECT["endereco_numero"].ToString().Trim();
                        x.wenderecoComplemento = SQL_RESULTADO_SELECT["endereco_complemento"].ToString().Trim();
                        x.wenderecoCEP = SQL_RESULTADO_SELECT["endereco_cep"].ToString().Trim();
                        x.wenderecoCidade = SQL_RESULTADO_SELECT["endereco_cidade"].ToString().Trim();
                        x.wenderecoUF = SQL_RESULTADO_SELECT["endereco_uf"].ToString().Trim();
                        x.wenderecoBairro = SQL_RESULTADO_SELECT["endereco_bairro"].ToString().Trim();
                        // prioridade_motivo from inscricoes fills the descriptive text that goes
                        // with the prioritario flag.
                        x.wprioritarioDescricao = SQL_RESULTADO_SELECT["prioridade_motivo"].ToString().Trim();


                        chamados.Add(x);
                    }
                    // Disconnects before returning; finally disconnects again on this path as
                    // well.
                    conexao.Desconectar();
                    return chamados;
                }
                catch (NpgsqlException ex)
                {
                    MessageBox.Show("String: " + Sql.ToString() + " - " + ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    GlobalDesktop.msg = ex.Message;
                    // A database error yields null rather than an empty list, so callers must tell
                    // "no rows" (empty list) apart from failure (null).
                    return null;
                }
                finally
                {
                    conexao.Desconectar();
                }
            }

    }
}
