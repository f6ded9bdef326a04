/*
 * Reads and writes rows of public.inscricoes in PostgreSQL through Npgsql, and the class serves
 * both as the row shape and as the object that runs the queries. Each query method follows one
 * pattern: it builds the SQL text, opens the shared conexao field with Conectar(cnx), runs the
 * command against conexao.c, and reaches Desconectar on success and again in finally or catch.
 * Writers that take a whole Inscricoes get their named parameters from carregarParametros, while
 * the narrower updates bind only their own values or splice integers into the text. Readers map
 * each column into a new Inscricoes, turn situacao codes 1 to 5 into text inside the SQL, and take
 * holder names and documents from left joins on public.pessoas. Npgsql failures are reported
 * through GlobalDesktop.msg together with a false, 0 or null return, except in verificarTitular2
 * and pesquisarCPF, which let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Npgsql;
using TorneLio.Entidades;
using TorneLio.DAL;

namespace TorneLio.Entidades
{
    /// <summary>
    /// Holds one inscricoes row, optionally widened with holder data from public.pessoas, and also
    /// runs the queries on it; readers return fresh Inscricoes objects rather than filling the
    /// instance they are called on.
    /// </summary>
    public class Inscricoes
    {
        /// <summary>
        /// Used by every query method of this instance: each call opens it, runs its command on its
        /// connection c, and closes it again before returning.
        /// </summary>
        Conexao conexao = new Conexao();

        /// <summary>
        /// Row key that atualizar, atualizarWeb, atualizarEndereco, atualizarSituacao,
        /// excluirTitular2 and carregar use to pick their row; incluir does not send it, and only
        /// incluirWeb and incluirDasAtualizacoes hand the new one back.
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// Registration number, distinct from id: getInscricao proposes the next one, getId maps it
        /// back to id, and atualizarTitulares and atualizarDataUltimaAtualizacao select rows by it,
        /// so it may change several rows if it repeats.
        /// </summary>
        public int inscricao { get; set; }
        public DateTime data_inscricao { get; set; }
        /// <summary>
        /// Status code; the readers translate 1 to 5 into AGUARDANDO, ATENDIDO, CANCELADO,
        /// DUPLICADO and EXCLUIDO, and verificarTitular2 keeps only codes up to 3.
        /// </summary>
        public int situacao { get; set; }
        /// <summary>
        /// Filled only by the readers from the SQL case expression; no writer sends it back, so
        /// changing it has no effect on the table.
        /// </summary>
        public string situacao_descricao { get; set; }
        /// <summary>
        /// Key into public.pessoas for the first holder; every reader uses a left join on it, so a
        /// missing person leaves the titular1 fields empty instead of dropping the inscricao.
        /// </summary>
        public int id_titular1 { get; set; }
        /// <summary>
        /// Key of the second holder; excluirTitular2 sets it to 0, verificarTitular2 searches by
        /// this holder's CPF, and incluirWeb does not write it at all.
        /// </summary>
        public int id_titular2 { get; set; }
        public int desativada { get; set; }
        public DateTime ultima_atualizacao { get; set; }
        /// <summary>
        /// Kept as text, unlike ultima_atualizacao, both when read back with Trim and when sent by
        /// carregarParametros.
        /// </summary>
        public string proxima_atualizacao { get; set; }
        public string forma_atendimento { get; set; }
        /// <summary>
        /// Not in carregarParametros; written only by atualizarSituacao and read back only by
        /// carregarCPF and listarRelatorio.
        /// </summary>
        public string atendimento { get; set; }
        public int pessoas_total { get; set; }
        public double renda_total { get; set; }
        /// <summary>
        /// Stored exactly as the caller sets it; nothing here derives it from renda_total and
        /// pessoas_total.
        /// </summary>
        public double renda_media { get; set; }
        public int faixa_salarial { get; set; }
        /// <summary>
        /// Set only by listar, from the descricao of the faixa_salarial row whose grupo equals
        /// faixa_salarial; empty when no such row exists.
        /// </summary>
        public string faixaSalarialDescricao { get; set; }
        public int prioridade { get; set; }
        public string prioridade_motivo { get; set; }
        public int termo_posse { get; set; }
        public DateTime termo_posse_data { get; set; }
        public string termo_posse_observacao { get; set; }
        public int ocupacao { get; set; }
        public string ocupacao_nome { get; set; }
        /// <summary>
        /// The three status dates are outside carregarParametros: data_atendido and data_cancelado
        /// are written by atualizarSituacao, data_aguardando only read, and any of them left
        /// unparsed stays at DateTime.MinValue.
        /// </summary>
        public DateTime data_atendido { get; set; }
        public DateTime data_aguardando { get; set; }
        public DateTime data_cancelado { get; set; }
        /// <summary>
        /// Read by carregar, listar and the CPF lookups but never written by this class.
        /// </summary>
        public int sistema { get; set; }
        public string log1 { get; set; }
        public string moradia_tipo_construcao { get; set; }
        public string moradia_situacao { get; set; }
        public double moradia_valor_aluguel { get; set; }
        public int moradia_area_pma { get; set; }
        public string moradia_area_pma_desde { get; set; }
        public string endereco { get; set; }
        public string endereco_numero { get; set; }
        public string endereco_complemento { get; set; }
        public string endereco_cep { get; set; }
        public string endereco_cidade { get; set; }
        public string endereco_uf { get; set; }
        public string endereco_bairro { get; set; }
        /// <summary>
        /// Holder details from here down come from the public.pessoas joins and are never written
        /// back; each reader fills a different subset, so the properties a reader skips keep null
        /// or DateTime.MinValue.
        /// </summary>
        public string titular1Nome { get; set; }
        public string titular1CPF { get; set; }
        public string titular1RG { get; set; }
        public DateTime titular1Nascimento { get; set; }
        public string titular1Doenca { get; set; }
        public string titular1Deficiencia { get; set; }
        public string titular1Celular { get; set; }
        public string titular2Nome { get; set; }
        public string titular2CPF { get; set; }
        public string titular2RG { get; set; }
        public DateTime titular2Nascimento { get; set; }
        public string titular2Doenca { get; set; }
        public string titular2Deficiencia { get; set; }
        public string titular2Celular { get; set; }

        private NpgsqlCommand carregarParametros(NpgsqlCommand cmd, Inscricoes inscricao)
        {
            // @id is referenced only by the where clause of atualizar and atualizarWeb, where it
            // selects the row to change; the insert texts never name it.
            cmd.Parameters.AddWithValue("@id", inscricao.id);
            cmd.Parameters.AddWithValue("@inscricao", inscricao.inscricao);
            cmd.Parameters.AddWithValue("@data_inscricao", inscricao.data_inscricao);
            cmd.Parameters.AddWithValue("@situacao", inscricao.situacao);
            cmd.Parameters.AddWithValue("@id_titular1", inscricao.id_titular1);
            cmd.Parameters.AddWithValue("@id_titular2", inscricao.id_titular2);
            cmd.Parameters.AddWithValue("@desativada", inscricao.desativada);
            cmd.Parameters.AddWithValue("@ultima_atualizacao", inscricao.ultima_atualizacao);
            cmd.Parameters.AddWithValue("@proxima_atualizacao", inscricao.proxima_atualizacao);
            cmd.Parameters.AddWithValue("@forma_atendimento", inscricao.forma_atendimento);
            cmd.Parameters.AddWithValue("@pessoas_total", inscricao.pessoas_total);
            cmd.Parameters.AddWithValue("@renda_total", inscricao.renda_total);
            cmd.Parameters.AddWithValue("@renda_media", inscricao.renda_media);
            cmd.Parameters.AddWithValue("@faixa_salarial", inscricao.faixa_salarial);
            cmd.Parameters.AddWithValue("@prioridade", inscricao.prioridade);
            cmd.Parameters.AddWithValue("@prioridade_motivo", inscricao.prioridade_motivo);
            cmd.Parameters.AddWithValue("@termo_posse", inscricao.termo_posse);
            cmd.Parameters.AddWithValue("@termo_posse_data", inscricao.termo_posse_data);
            cmd.Parameters.AddWithValue("@termo_posse_observacao", inscricao.termo_posse_observacao);
            cmd.Parameters.AddWithValue("@ocupacao", inscricao.ocupacao);
            cmd.Parameters.AddWithValue("@ocupacao_nome", inscricao.ocupacao_nome);
            cmd.Parameters.AddWithValue("@moradia_tipo_construcao", inscricao.moradia_tipo_construcao);
            cmd.Parameters.AddWithValue("@moradia_situacao", inscricao.moradia_situacao);
            cmd.Parameters.AddWithValue("@moradia_valor_aluguel", inscricao.moradia_valor_aluguel);
            cmd.Parameters.AddWithValue("@moradia_area_pma", inscricao.moradia_area_pma);
            cmd.Parameters.AddWithValue("@moradia_area_pma_desde", inscricao.moradia_area_pma_desde);
            // log1 sits among the moradia columns in the SQL but last here; the order does not
            // matter because Npgsql binds these parameters by name.
            cmd.Parameters.AddWithValue("@log1", inscricao.log1);
            cmd.Parameters.AddWithValue("@endereco", inscricao.endereco);
            cmd.Parameters.AddWithValue("@endereco_numero", inscricao.endereco_numero);
            cmd.Parameters.AddWithValue("@endereco_complemento", inscricao.endereco_complemento);
            cmd.Parameters.AddWithValue("@endereco_cep", inscricao.endereco_cep);
            cmd.Parameters.AddWithValue("@endereco_cidade", inscricao.endereco_cidade);
            cmd.Parameters.AddWithValue("@endereco_uf", inscricao.endereco_uf);
            cmd.Parameters.AddWithValue("@endereco_bairro", inscricao.endereco_bairro);
            return cmd;
        }

        /// <summary>
        /// Inserts a full row built from inscricao and returns true once the statement has run. id
        /// is not in the column list and the new id is not returned; incluirWeb and
        /// incluirDasAtualizacoes return it through returning id. On an Npgsql error the message
        /// goes to GlobalDesktop.msg and false is returned.
        /// </summary>
        public bool incluir(int cnx, Inscricoes inscricao)
        {
            StringBuilder str = new StringBuilder();
            // The column list and the values list are paired by position, so a column added here
            // needs its @name at the same place in the values part and a matching parameter in
            // carregarParametros.
            str.Append("insert into public.inscricoes (");
            str.Append("inscricao, data_inscricao, situacao, id_titular1, id_titular2, desativada");
            str.Append(", ultima_atualizacao, proxima_atualizacao, forma_atendimento");
            str.Append(", pessoas_total, renda_total, renda_media, faixa_salarial, prioridade, prioridade_motivo");
            str.Append(", termo_posse, termo_posse_data, termo_posse_observacao, ocupacao, ocupacao_nome");
            str.Append(", moradia_tipo_construcao, moradia_situacao, moradia_valor_aluguel, moradia_area_pma, moradia_area_pma_desde, log1");
            str.Append(", endereco, endereco_numero, endereco_complemento, endereco_cep, endereco_cidade, endereco_uf, endereco_bairro");
            str.Append(") values (");
            str.Append("@inscricao, @data_inscricao, @situacao, @id_titular1, @id_titular2, @desativada");
            str.Append(", @ultima_atualizacao, @proxima_atualizacao, @forma_atendimento");
            str.Append(", @pessoas_total, @renda_total, @renda_media, @faixa_salarial, @prioridade, @prioridade_motivo");
            str.Append(", @termo_posse, @termo_posse_data, @termo_posse_observacao, @ocupacao, @ocupacao_nome");
            str.Append(", @moradia_tipo_construcao, @moradia_situacao, @moradia_valor_aluguel, @moradia_area_pma, @moradia_area_pma_desde, @log1");
            str.Append(", @endereco, @endereco_numero, @endereco_complemento, @endereco_cep, @endereco_cidade, @endereco_uf, @endereco_bairro");
            str.Append(")");

            try
            {
                // The command is created empty, filled with parameters, and only then given its
                // connection and text; all three must be set before ExecuteNonQuery runs.
                conexao.Conectar(cnx); NpgsqlCommand cmd = new NpgsqlCommand(); cmd = carregarParametros(cmd, inscricao);
                cmd.Connection = conexao.c; cmd.CommandText = str.ToString(); cmd.ExecuteNonQuery();
                // Closing here and again in finally means Desconectar is reached twice on success
                // and once on failure; the other methods repeat this pattern.
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException err)
            {
                // Only NpgsqlException is caught; any other exception leaves the method after
                // finally has closed the connection.
                GlobalDesktop.msg = err.Message; return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }


        /// <summary>
        /// Overwrites every stored column of the row whose id equals inscricao.id with the object's
        /// values, so properties the caller left unset are written as their defaults. The status
        /// dates and atendimento are outside this statement and keep what is stored. The
        /// affected-row count is discarded, so an id that matches no row still returns true.
        /// </summary>
        public bool atualizar(int cnx, Inscricoes inscricao)
        {
            StringBuilder str = new StringBuilder();
            str.Append("update public.inscricoes set");
            str.Append(" inscricao = @inscricao");
            str.Append(", data_inscricao = @data_inscricao, situacao = @situacao");
            str.Append(", id_titular1 = @id_titular1, id_titular2 = @id_titular2");
            str.Append(", desativada = @desativada");
            str.Append(", ultima_atualizacao = @ultima_atualizacao, proxima_atualizacao = @proxima_atualizacao");
            str.Append(", forma_atendimento = @forma_atendimento");
            str.Append(", pessoas_total = @pessoas_total");
            str.Append(", renda_total = @renda_total");
            str.Append(", renda_media = @renda_media");
            str.Append(", faixa_salarial = @faixa_salarial");
            str.Append(", prioridade = @prioridade, prioridade_motivo = @prioridade_motivo");
            str.Append(", termo_posse = @termo_posse, termo_posse_data = @termo_posse_data, termo_posse_observacao = @termo_posse_observacao");
            str.Append(", ocupacao = @ocupacao, ocupacao_nome = @ocupacao_nome");
            str.Append(", moradia_tipo_construcao = @moradia_tipo_construcao");
            str.Append(", moradia_situacao = @moradia_situacao, moradia_valor_aluguel = @moradia_valor_aluguel");
            str.Append(", moradia_area_pma = @moradia_area_pma, moradia_area_pma_desde = @moradia_area_pma_desde");
            str.Append(", endereco = @endereco, endereco_numero = @endereco_numero, endereco_complemento = @endereco_complemento");
            str.Append(", endereco_cep = @endereco_cep, endereco_cidade = @endereco_cidade, endereco_uf = @endereco_uf, endereco_bairro = @endereco_bairro");
            str.Append(", log1 = @log1");
            str.Append(" where id = @id");

            try
            {
                conexao.Conectar(cnx); NpgsqlCommand cmd = new NpgsqlCommand(); cmd = carregarParametros(cmd, inscricao);
                cmd.Connection = conexao.c; cmd.CommandText = str.ToString(); cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException err)
            {
                GlobalDesktop.msg = err.Message; return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Changes only the seven address columns of row idInsc, leaving status, holders and every
        /// other column as stored; the strings go as parameters and the id goes into the text.
        /// </summary>
        public bool atualizarEndereco(int cnx, int idInsc, string endereco, string endereco_numero, string endereco_complemento, string endereco_cep, string endereco_cidade, string endereco_uf, string endereco_bairro)
        {
            StringBuilder str = new StringBuilder();
            str.Append("update public.inscricoes set");
            str.Append(" endereco = @endereco");
            str.Append(", endereco_numero = @endereco_numero");
            str.Append(", endereco_complemento = @endereco_complemento");
            str.Append(", endereco_cep = @endereco_cep");
            str.Append(", endereco_cidade = @endereco_cidade");
            str.Append(", endereco_uf = @endereco_uf");
            str.Append(", endereco_bairro = @endereco_bairro");
            // The integer is spliced into the text, so an idInsc of 57 produces where id = 57; a
            // value that matches no row changes nothing and still returns true.
            str.Append(" where id = " + idInsc.ToString());

            try
            {
                conexao.Conectar(cnx); NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Parameters.AddWithValue("@endereco", endereco);
                cmd.Parameters.AddWithValue("@endereco_numero", endereco_numero);
                cmd.Parameters.AddWithValue("@endereco_complemento", endereco_complemento);
                cmd.Parameters.AddWithValue("@endereco_cep", endereco_cep);
                cmd.Parameters.AddWithValue("@endereco_cidade", endereco_cidade);
                // bairro is added before uf, unlike the SQL, which has no effect because
                // parameters are matched by name.
                cmd.Parameters.AddWithValue("@endereco_bairro", endereco_bairro);
                cmd.Parameters.AddWithValue("@endereco_uf", endereco_uf);
                cmd.Connection = conexao.c; cmd.CommandText = str.ToString(); cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException err)
            {
                // Unlike incluir and atualizar, the failure is also shown in a modal dialog with
                // the full statement text, which blocks until the user closes it, before the
                // message is stored.
                MessageBox.Show("String: " + str.ToString() + " - " + err.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                GlobalDesktop.msg = err.Message; return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Writes status, attendance text, forma_atendimento, both status dates and faixa_salarial
        /// of row idInsc in one statement. Both dates are always written, so to keep the stored
        /// value of the date that is not changing the caller has to pass that value back in.
        /// data_aguardando is not touched.
        /// </summary>
        public bool atualizarSituacao(int cnx, int idInsc, int situacao, string forma_atendimento, DateTime data_atendido, DateTime data_cancelado, string atendimento, int faixa_salarial)
        {
            StringBuilder str = new StringBuilder();
            str.Append("update public.inscricoes set");
            str.Append(" situacao = @situacao");
            str.Append(", atendimento = @atendimento");
            str.Append(", forma_atendimento = @forma_atendimento");
            str.Append(", data_atendido = @data_atendido");
            str.Append(", data_cancelado = @data_cancelado");
            str.Append(", faixa_salarial = @faixa_salarial");
            // idInsc is spliced into the text as in atualizarEndereco, so an id of 8 gives where
            // id = 8.
            str.Append(" where id = " + idInsc.ToString());

            try
            {
                conexao.Conectar(cnx); NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Parameters.AddWithValue("@situacao", situacao);
                cmd.Parameters.AddWithValue("@atendimento", atendimento);
                cmd.Parameters.AddWithValue("@forma_atendimento", forma_atendimento);
                cmd.Parameters.AddWithValue("@data_atendido", data_atendido);
                cmd.Parameters.AddWithValue("@data_cancelado", data_cancelado);
                cmd.Parameters.AddWithValue("@faixa_salarial", faixa_salarial);
                cmd.Connection = conexao.c; cmd.CommandText = str.ToString(); cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException err)
            {
                // The dialog shows the statement text with the error before GlobalDesktop.msg is
                // set and false returned.
                MessageBox.Show("String: " + str.ToString() + " - " + err.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                GlobalDesktop.msg = err.Message; return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Inserts a reduced row with tipo fixed at 2 in the SQL and returns the id that returning
        /// id yields. Columns not listed, such as desativada, the address and the moradia fields,
        /// get their column default or null. 0 means an Npgsql error, with the message in
        /// GlobalDesktop.msg.
        /// </summary>
        public int incluirDasAtualizacoes(int cnx, Inscricoes inscricao)
        {
            int ret = 0;
            StringBuilder str = new StringBuilder();
            str.Append("insert into public.inscricoes (");
            str.Append("inscricao, data_inscricao, situacao, id_titular1, id_titular2");
            str.Append(", ultima_atualizacao, proxima_atualizacao");
            str.Append(", renda_total, faixa_salarial, log1, tipo");
            str.Append(") values (");
            str.Append("@inscricao, @data_inscricao, @situacao, @id_titular1, @id_titular2");
            str.Append(", @ultima_atualizacao, @proxima_atualizacao");
            // tipo has no property in this class; its value is given only here, inside the SQL
            // text.
            str.Append(", @renda_total, @faixa_salarial, @log1, 2");
            str.Append(") returning id");

            try
            {
                conexao.Conectar(cnx); NpgsqlCommand cmd = new NpgsqlCommand(); cmd = carregarParametros(cmd, inscricao);
                // ExecuteScalar reads the single value produced by returning id, and
                // Convert.ToInt32 turns it into an int; a new row with id 315 makes the method
                // return 315.
                cmd.Connection = conexao.c; cmd.CommandText = str.ToString(); ret = Convert.ToInt32(cmd.ExecuteScalar());
                conexao.Desconectar();
                return ret;
            }
            catch (NpgsqlException err)
            {
                GlobalDesktop.msg = err.Message; return 0;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Same as incluirDasAtualizacoes but without id_titular2 and tipo, so both take their
        /// column default or null; returns the new id, or 0 on an Npgsql error.
        /// </summary>
        public int incluirWeb(int cnx, Inscricoes inscricao)
        {
            int ret = 0;
            StringBuilder str = new StringBuilder();
            str.Append("insert into public.inscricoes (");
            str.Append("inscricao, data_inscricao, situacao, id_titular1");
            str.Append(", ultima_atualizacao, proxima_atualizacao");
            str.Append(", renda_total, faixa_salarial, log1");
            str.Append(") values (");
            str.Append("@inscricao, @data_inscricao, @situacao, @id_titular1");
            str.Append(", @ultima_atualizacao, @proxima_atualizacao");
            str.Append(", @renda_total, @faixa_salarial, @log1");
            str.Append(") returning id");

            try
            {
                conexao.Conectar(cnx); NpgsqlCommand cmd = new NpgsqlCommand(); cmd = carregarParametros(cmd, inscricao);
                cmd.Connection = conexao.c; cmd.CommandText = str.ToString(); ret = Convert.ToInt32(cmd.ExecuteScalar());
                conexao.Desconectar();
                return ret;
            }
            catch (NpgsqlException err)
            {
                GlobalDesktop.msg = err.Message; return 0;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Updates, by id, only the columns incluirWeb writes, leaving id_titular2, the address,
        /// the moradia fields and the status dates as stored. inscricao.id must already hold the
        /// row key, taken for example from incluirWeb or getId; an id matching no row changes
        /// nothing and still returns true.
        /// </summary>
        public bool atualizarWeb(int cnx, Inscricoes inscricao)
        {
            StringBuilder str = new StringBuilder();
            str.Append("update public.inscricoes set");
            str.Append(" inscricao = @inscricao");
            str.Append(", data_inscricao = @data_inscricao, situacao = @situacao");
            str.Append(", id_titular1 = @id_titular1");
            str.Append(", ultima_atualizacao = @ultima_atualizacao, proxima_atualizacao = @proxima_atualizacao");
            str.Append(", renda_total = @renda_total");
            str.Append(", faixa_salarial = @faixa_salarial");
            str.Append(", log1 = @log1");
            str.Append(" where id = @id");

            try
            {
                conexao.Conectar(cnx); NpgsqlCommand cmd = new NpgsqlCommand(); cmd = carregarParametros(cmd, inscricao);
                cmd.Connection = conexao.c; cmd.CommandText = str.ToString(); cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException err)
            {
                GlobalDesktop.msg = err.Message; return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Sets both holder keys on every row whose inscricao number equals inscricaoW, not on a
        /// single id. All three integers are spliced into the text, so (12, 30, 0) gives set
        /// id_titular1 = 30, id_titular2 = 0 where inscricao = 12, and no parameters are bound.
        /// </summary>
        public bool atualizarTitulares(int cnx, int inscricaoW, int titular1W, int titular2W)
        {
            StringBuilder str = new StringBuilder();
            str.Append("update public.inscricoes set");
            str.Append(" id_titular1 = " + titular1W.ToString());
            str.Append(", id_titular2 = " + titular2W.ToString());
            str.Append(" where inscricao = " + inscricaoW.ToString());

            try
            {
                conexao.Conectar(cnx); NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Connection = conexao.c; cmd.CommandText = str.ToString(); cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException err)
            {
                GlobalDesktop.msg = err.Message; return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Puts every row with inscricao number inscAtual back to situacao 1, which the readers
        /// show as AGUARDANDO, and stamps ultima_atualizacao with dataAtual; rows are chosen by
        /// registration number, not by id.
        /// </summary>
        public bool atualizarDataUltimaAtualizacao(int cnx, int inscAtual, DateTime dataAtual, DateTime dataProxima)
        {
            StringBuilder str = new StringBuilder();
            str.Append("update public.inscricoes set");
            str.Append(" ultima_atualizacao = @ultima_atualizacao, proxima_atualizacao = 'MAIO / 2026', situacao=1");
            str.Append(" where inscricao = @inscricao");

            try
            {
                conexao.Conectar(cnx); NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Parameters.AddWithValue("@inscricao", inscAtual);
                cmd.Parameters.AddWithValue("@situacao", 1);
                cmd.Parameters.AddWithValue("@ultima_atualizacao", dataAtual);
                cmd.Parameters.AddWithValue("@proxima_atualizacao", dataProxima);
                cmd.Connection = conexao.c; cmd.CommandText = str.ToString(); cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException err)
            {
                GlobalDesktop.msg = err.Message; return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Proposes the next registration number as the largest stored inscricao plus one: a
        /// maximum of 41 gives 42. With an empty table MAX yields NULL, read as DBNull, so the
        /// result is 0 + 1 = 1. The method returns 0 only on an Npgsql error, so 0 can never be a
        /// proposed number.
        /// </summary>
        public int getInscricao(int cnx)
        {
            string str = "SELECT MAX(inscricao) as insc from public.inscricoes";

            try
            {
                conexao.Desconectar();
                conexao.Conectar(cnx);

                NpgsqlCommand cmd = new NpgsqlCommand(str, conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                int max = 0;

                // MAX without group by always produces exactly one row, so this loop body runs
                // once.
                while (dr.Read())
                {
                    // The parentheses matter: the + 1 applies to both branches, so a NULL maximum
                    // gives 1 rather than 0.
                    max = (dr["insc"] == DBNull.Value ? 0 : Convert.ToInt32(dr["insc"])) + 1;
                }
                conexao.Desconectar();
                return max;
            }
            catch (NpgsqlException err)
            {
                // This method has no finally, so the catch closes the connection itself before
                // storing the message.
                conexao.Desconectar();
                GlobalDesktop.msg = err.Message; return 0;
            }
        }

        /// <summary>
        /// Maps an inscricao number to its row id and returns 0 both when no row matches and on an
        /// Npgsql error. If several rows share the number, the id of the last row read wins, and
        /// without an order by which row that is is not fixed.
        /// </summary>
        public int getId(int cnx, int inscric)
        {
            string str = "SELECT id from public.inscricoes where inscricao=" + inscric.ToString();

            try
            {
                conexao.Desconectar();
                conexao.Conectar(cnx);

                NpgsqlCommand cmd = new NpgsqlCommand(str, conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                int idInscricao = 0;

                while (dr.Read())
                {
                    idInscricao = TorneLio.Negocios.Validacoes.valorInt(dr["id"].ToString());
                }
                conexao.Desconectar();
                return idInscricao;
            }
            catch (NpgsqlException err)
            {
                // As in getInscricao, there is no finally, so the catch closes the connection
                // before returning 0.
                conexao.Desconectar();
                GlobalDesktop.msg = err.Message; return 0;
            }
        }

        /// <summary>
        /// Detaches the second holder by setting id_titular2 to 0 on row idInscricao; the person
        /// row in public.pessoas is not touched, and the result is true even when no row matched.
        /// </summary>
        public bool excluirTitular2(int cnx, int idInscricao)
        {
            StringBuilder str = new StringBuilder();
            str.Append("update public.inscricoes set");
            str.Append(" id_titular2 = 0");
            str.Append(" where id = " + idInscricao.ToString());

            try
            {
                conexao.Conectar(cnx); NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Connection = conexao.c; cmd.CommandText = str.ToString(); cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException err)
            {
                GlobalDesktop.msg = err.Message; return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Loads one row by id into a new Inscricoes, including address and moradia fields but no
        /// holder names or documents, which carregarCPF and listar supply. If no row matches, the
        /// object comes back with defaults (id 0, strings null, dates DateTime.MinValue), so
        /// callers test id rather than null; null is returned only on an Npgsql error.
        /// </summary>
        public Inscricoes carregar(int cnx, int id)
        {
            StringBuilder str = new StringBuilder();
            str.Append("select a.id, a.inscricao, a.data_inscricao, a.situacao, a.id_titular1, a.id_titular2, a.desativada");
            str.Append(", a.ultima_atualizacao, a.proxima_atualizacao, a.forma_atendimento, a.sistema");
            str.Append(", a.pessoas_total, a.renda_total, a.renda_media, a.faixa_salarial, a.prioridade, a.prioridade_motivo");
            str.Append(", a.termo_posse, a.termo_posse_data, a.termo_posse_observacao, a.ocupacao, a.ocupacao_nome");
            str.Append(", a.data_atendido, a.data_aguardando, a.data_cancelado");
            str.Append(", a.moradia_tipo_construcao, a.moradia_situacao, a.moradia_valor_aluguel");
            str.Append(", a.moradia_area_pma, a.moradia_area_pma_desde, a.log1");
            // A code outside 1 to 5 has no branch and yields NULL, which ends up as an empty
            // situacao_descricao.
            str.Append(", case a.situacao when 1 then 'AGUARDANDO' when 2 then 'ATENDIDO' when 3 then 'CANCELADO' when 4 then 'DUPLICADO' when 5 then 'EXCLUIDO' end as situacao_descricao");
            str.Append(", a.endereco, a.endereco_numero, a.endereco_complemento, a.endereco_cep, a.endereco_cidade, a.endereco_uf, a.endereco_bairro");
            str.Append(" from public.inscricoes a where a.id = " + id.ToString());

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(str.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                // Created before reading, so an empty result still returns this object with only
                // its default values.
                Inscricoes i = new Inscricoes();

                while (dr.Read())
                {
                    i.id = TorneLio.Negocios.Validacoes.valorInt(dr["id"].ToString());
                    i.inscricao = TorneLio.Negocios.Validacoes.valorInt(dr["inscricao"].ToString());

                    // A NULL date reads as DBNull, whose ToString gives an empty string that
                    // DateTime.Parse rejects; the empty catch then leaves the property at
                    // DateTime.MinValue instead of failing the whole load.
                    try { i.data_inscricao = DateTime.Parse(dr["data_inscricao"].ToString()); } catch { }
                    i.situacao = TorneLio.Negocios.Validacoes.valorInt(dr["situacao"].ToString());
                    // DBNull.ToString returns an empty string, so a NULL text column comes back as
                    // "" after Trim, never as null.
                    i.situacao_descricao = dr["situacao_descricao"].ToString().Trim();
                    i.id_titular1 = TorneLio.Negocios.Validacoes.valorInt(dr["id_titular1"].ToString());
                    i.id_titular2 = TorneLio.Negocios.Validacoes.valorInt(dr["id_titular2"].ToString());
                    i.desativada = TorneLio.Negocios.Validacoes.valorInt(dr["desativada"].ToString());
                    try { i.ultima_atualizacao = DateTime.Parse(dr["ultima_atualizacao"].ToString()); } catch { }
                    i.proxima_atualizacao = dr["proxima_atualizacao"].ToString().Trim();
                    i.forma_atendimento = dr["forma_atendimento"].ToString().Trim();
                    i.pessoas_total = TorneLio.Negocios.Validacoes.valorInt(dr["pessoas_total"].ToString());
                    i.renda_total = TorneLio.Negocios.Validacoes.valorDouble(dr["renda_total"].ToString());
                    i.renda_media = TorneLio.Negocios.Validacoes.valorDouble(dr["renda_media"].ToString());
                    i.faixa_salarial = TorneLio.Negocios.Validacoes.valorInt(dr["faixa_salarial"].ToString());
                    i.prioridade = TorneLio.Negocios.Validacoes.valorInt(dr["prioridade"].ToString());
                    i.prioridade_motivo = dr["prioridade_motivo"].ToString().Trim();
                    i.termo_posse = TorneLio.Negocios.Validacoes.valorInt(dr["termo_posse"].ToString());
                    try { i.termo_posse_data = DateTime.Parse(dr["termo_posse_data"].ToString()); } catch { }
                    i.termo_posse_observacao = dr["termo_posse_observacao"].ToString().Trim();
                    i.ocupacao = TorneLio.Negocios.Validacoes.valorInt(dr["ocupacao"].ToString());
                    i.ocupacao_nome = dr["ocupacao_nome"].ToString().Trim();
                    try { i.data_atendido = DateTime.Parse(dr["data_atendido"].ToString()); } catch { }
                    try { i.data_cancelado = DateTime.Parse(dr["data_cancelado"].ToString()); } catch { }
                    try { i.data_aguardando = DateTime.Parse(dr["data_aguardando"].ToString()); } catch { }
                    i.sistema = TorneLio.Negocios.Validacoes.valorInt(dr["sistema"].ToString());
                    i.moradia_tipo_construcao = dr["moradia_tipo_construcao"].ToString().Trim();
                    i.moradia_situacao = dr["moradia_situacao"].ToString().Trim();
                    i.moradia_valor_aluguel = TorneLio.Negocios.Validacoes.valorDouble(dr["moradia_valor_aluguel"].ToString());
                    i.moradia_area_pma = TorneLio.Negocios.Validacoes.valorInt(dr["moradia_area_pma"].ToString());
                    i.moradia_area_pma_desde = dr["moradia_area_pma_desde"].ToString().Trim();
                    i.log1 = dr["log1"].ToString().Trim();
                    i.endereco = dr["endereco"].ToString().Trim();
                    i.endereco_numero = dr["endereco_numero"].ToString().Trim();
                    i.endereco_complemento = dr["endereco_complemento"].ToString().Trim();
                    i.endereco_cep = dr["endereco_cep"].ToString().Trim();
                    i.endereco_cidade = dr["endereco_cidade"].ToString().Trim();
                    i.endereco_uf = dr["endereco_uf"].ToString().Trim();
                    i.endereco_bairro = dr["endereco_bairro"].ToString().Trim();
                }
                conexao.Desconectar();
                return i;
            }
            catch (NpgsqlException err)
            {
                GlobalDesktop.msg = err.Message; return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Loads one inscricao joined with both holders, filtered by condicao, which is appended
        /// right after the last join with no space: it must start with a space and carry its own
        /// where, as in " where a.id = 10". Every exception is caught, its message appended to
        /// GlobalDesktop.msg, and null returned; no match gives a default object with id 0. With
        /// several matches each row overwrites the properties in turn, so the object reflects the
        /// last row read.
        /// </summary>
        public Inscricoes carregarCPF(int cnx, string condicao)
        {
            StringBuilder str = new StringBuilder();
            str.Append("select a.id, a.inscricao, a.data_inscricao, a.situacao, a.id_titular1, a.id_titular2, a.desativada");
            str.Append(", a.ultima_atualizacao, a.proxima_atualizacao, a.forma_atendimento, a.sistema, a.termo_posse, a.termo_posse_data");
            str.Append(", a.data_aguardando, a.data_atendido, a.data_cancelado, a.prioridade, a.atendimento, a.renda_total");
            str.Append(", case a.situacao when 1 then 'AGUARDANDO' when 2 then 'ATENDIDO' when 3 then 'CANCELADO' when 4 then 'DUPLICADO' when 5 then 'EXCLUIDO' end as situacao_descricao");
            str.Append(", b.nome as t1_nome, b.cpf as t1_cpf, b.rg as t1_rg, b.data_nascimento as t1_datanascto, b.celular as t1_celular");
            str.Append(", c.nome as t2_nome, c.cpf as t2_cpf, c.rg as t2_rg, c.data_nascimento as t2_datanascto, c.celular as t2_celular");
            str.Append(" from public.inscricoes a");
            str.Append(" left join public.pessoas b on a.id_titular1=b.id");
            str.Append(" left join public.pessoas c on a.id_titular2=c.id");
            str.Append(condicao);
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(str.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                // One object receives every row, unlike listar, which creates a new one per row.
                Inscricoes i = new Inscricoes();

                while (dr.Read())
                {
                    try { i.id = TorneLio.Negocios.Validacoes.valorInt(dr["id"].ToString()); } catch { i.id = 0; }
                    i.inscricao = TorneLio.Negocios.Validacoes.valorInt(dr["inscricao"].ToString());

                    try { i.data_inscricao = DateTime.Parse(dr["data_inscricao"].ToString()); } catch { }
                    try { i.data_aguardando = DateTime.Parse(dr["data_aguardando"].ToString()); } catch { }
                    try { i.data_atendido = DateTime.Parse(dr["data_atendido"].ToString()); } catch { }
                    try { i.data_cancelado = DateTime.Parse(dr["data_cancelado"].ToString()); } catch { }
                    i.situacao = TorneLio.Negocios.Validacoes.valorInt(dr["situacao"].ToString());
                    i.situacao_descricao = dr["situacao_descricao"].ToString().Trim();
                    i.id_titular1 = TorneLio.Negocios.Validacoes.valorInt(dr["id_titular1"].ToString());
                    i.id_titular2 = TorneLio.Negocios.Validacoes.valorInt(dr["id_titular2"].ToString());
                    i.desativada = TorneLio.Negocios.Validacoes.valorInt(dr["desativada"].ToString());
                    try { i.ultima_atualizacao = DateTime.Parse(dr["ultima_atualizacao"].ToString()); } catch { }
                    i.proxima_atualizacao = dr["proxima_atualizacao"].ToString().Trim();
                    i.atendimento = dr["atendimento"].ToString().Trim();
                    i.forma_atendimento = dr["forma_atendimento"].ToString().Trim();
                    // Holder columns come from left joins, so an inscricao without a first or
                    // second holder yields empty names and CPFs, and an unparseable birth date
                    // stays at DateTime.MinValue.
                    i.titular1Nome = dr["t1_nome"].ToString().Trim();
                    i.titular1CPF = dr["t1_cpf"].ToString().Trim();
                    i.titular1Celular = dr["t1_celular"].ToString().Trim();
                    try { i.titular1Nascimento = DateTime.Parse(dr["t1_datanascto"].ToString()); } catch { }
                    i.titular2Nome = dr["t2_nome"].ToString().Trim();
                    i.titular2CPF = dr["t2_cpf"].ToString().Trim();
                    i.titular2Celular = dr["t2_celular"].ToString().Trim();
                    try { i.titular2Nascimento = DateTime.Parse(dr["t2_datanascto"].ToString()); } catch { }
                    i.termo_posse = TorneLio.Negocios.Validacoes.valorInt(dr["termo_posse"].ToString());
                    try { i.termo_posse_data = DateTime.Parse(dr["termo_posse_data"].ToString()); } catch { }
                    i.prioridade = TorneLio.Negocios.Validacoes.valorInt(dr["prioridade"].ToString());
                    i.renda_total = TorneLio.Negocios.Validacoes.valorDouble(dr["renda_total"].ToString());
                }
                conexao.Desconectar();
                return i;
            }
            catch (Exception err)
            {
                // Appends rather than replaces, so an earlier message stays in front of this one
                // until the caller clears it.
                GlobalDesktop.msg = GlobalDesktop.msg + err.Message;
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Finds an inscricao whose second holder has the given CPF and whose situacao is at most
        /// 3, so rows coded 4 (DUPLICADO) or 5 (EXCLUIDO) are ignored. A null cpf is sent as an
        /// empty string. There is no catch: database errors reach the caller after finally closes
        /// the connection. No match returns a default object with id 0; several matches return the
        /// last row read.
        /// </summary>
        public Inscricoes verificarTitular2(int cnx, string cpf)
        {
            StringBuilder str = new StringBuilder();
            str.Append("select a.id, a.inscricao, a.data_inscricao, a.situacao, a.id_titular1, a.id_titular2, a.desativada");
            str.Append(", a.ultima_atualizacao, a.proxima_atualizacao, a.forma_atendimento, a.sistema");
            str.Append(", case a.situacao when 1 then 'AGUARDANDO' when 2 then 'ATENDIDO' when 3 then 'CANCELADO' when 4 then 'DUPLICADO' when 5 then 'EXCLUIDO' end as situacao_descricao");
            str.Append(", b.nome as t1_nome, b.cpf as t1_cpf, b.rg as t1_rg, b.data_nascimento as t1_datanascto");
            str.Append(", c.nome as t2_nome, c.cpf as t2_cpf, c.rg as t2_rg");
            str.Append(" from public.inscricoes a");
            str.Append(" left join public.pessoas b on a.id_titular1=b.id");
            str.Append(" left join public.pessoas c on a.id_titular2=c.id");
            // The condition on c.cpf keeps only rows that actually have a second holder, so the
            // left join on c acts as a plain match here.
            str.Append(" where c.cpf = @cpf and a.situacao <= 3");

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(str.ToString(), conexao.c);
                cmd.Parameters.AddWithValue("@cpf", cpf ?? "");
                NpgsqlDataReader dr = cmd.ExecuteReader();
                Inscricoes i = new Inscricoes();

                while (dr.Read())
                {
                    try { i.id = TorneLio.Negocios.Validacoes.valorInt(dr["id"].ToString()); } catch { i.id = 0; }
                    i.inscricao = TorneLio.Negocios.Validacoes.valorInt(dr["inscricao"].ToString());

                    try { i.data_inscricao = DateTime.Parse(dr["data_inscricao"].ToString()); } catch { }
                    i.situacao = TorneLio.Negocios.Validacoes.valorInt(dr["situacao"].ToString());
                    i.situacao_descricao = dr["situacao_descricao"].ToString().Trim();
                    i.id_titular1 = TorneLio.Negocios.Validacoes.valorInt(dr["id_titular1"].ToString());
                    i.id_titular2 = TorneLio.Negocios.Validacoes.valorInt(dr["id_titular2"].ToString());
                    i.desativada = TorneLio.Negocios.Validacoes.valorInt(dr["desativada"].ToString());
                    try { i.ultima_atualizacao = DateTime.Parse(dr["ultima_atualizacao"].ToString()); } catch { }
                    i.proxima_atualizacao = dr["proxima_atualizacao"].ToString().Trim();
                    i.forma_atendimento = dr["forma_atendimento"].ToString().Trim();
                    i.titular1Nome = dr["t1_nome"].ToString().Trim();
                    i.titular1CPF = dr["t1_cpf"].ToString().Trim();
                    try { i.titular1Nascimento = DateTime.Parse(dr["t1_datanascto"].ToString()); } catch { }
                    i.titular2Nome = dr["t2_nome"].ToString().Trim();
                    i.titular2CPF = dr["t2_cpf"].ToString().Trim();
                }
                conexao.Desconectar();
                return i;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Returns one new Inscricoes per row matched by condicao and sorted by order, with holder
        /// names, CPFs, RGs and the salary band description added. condicao gets a leading space
        /// but order is appended directly, so order must start with one, as in condicao "where
        /// a.situacao = 1" with order " order by a.inscricao". Both empty returns every row. No
        /// match gives an empty list and an Npgsql error gives null.
        /// </summary>
        public List<Inscricoes> listar(int cnx, string condicao, string order)
        {
            StringBuilder str = new StringBuilder();
            str.Append("select a.id, a.inscricao, a.data_inscricao, a.situacao, a.id_titular1, a.id_titular2, a.desativada");
            str.Append(", a.ultima_atualizacao, a.proxima_atualizacao, a.forma_atendimento, a.sistema");
            str.Append(", a.pessoas_total, a.renda_total, a.renda_media, a.faixa_salarial, a.prioridade, a.prioridade_motivo");
            str.Append(", a.termo_posse, a.termo_posse_data, a.termo_posse_observacao, a.ocupacao, a.ocupacao_nome");
            str.Append(", a.data_atendido, a.data_aguardando, a.data_cancelado");
            str.Append(", a.moradia_tipo_construcao, a.moradia_situacao, a.moradia_valor_aluguel");
            str.Append(", a.moradia_area_pma, a.moradia_area_pma_desde, a.log1");
            str.Append(", case a.situacao when 1 then 'AGUARDANDO' when 2 then 'ATENDIDO' when 3 then 'CANCELADO' when 4 then 'DUPLICADO' when 5 then 'EXCLUIDO' end as situacao_descricao");
            str.Append(", a.endereco, a.endereco_numero, a.endereco_complemento, a.endereco_cep");
            str.Append(", a.endereco_cidade, a.endereco_uf, a.endereco_bairro");
            str.Append(", b.nome as t1_nome, b.cpf as t1_cpf, b.rg as t1_rg");
            str.Append(", c.nome as t2_nome, c.cpf as t2_cpf, c.rg as t2_rg, d.descricao");
            str.Append(" from public.inscricoes a");
            str.Append(" left join public.pessoas b on a.id_titular1=b.id");
            str.Append(" left join public.pessoas c on a.id_titular2=c.id");
            // A missing faixa_salarial row leaves descricao NULL, which becomes an empty
            // faixaSalarialDescricao.
            str.Append(" left join public.faixa_salarial d on a.faixa_salarial=d.grupo");
            str.Append(" " + condicao + order);

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(str.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                // Created inside the try, so a failure before it returns null rather than a
                // partial list.
                List<Inscricoes> retorno = new List<Inscricoes>();

                while (dr.Read())
                {
                    Inscricoes i = new Inscricoes();
                    i.id = int.Parse(dr["id"].ToString());
                    i.inscricao = TorneLio.Negocios.Validacoes.valorInt(dr["inscricao"].ToString());

                    try { i.data_inscricao = DateTime.Parse(dr["data_inscricao"].ToString()); } catch { }
                    i.situacao = TorneLio.Negocios.Validacoes.valorInt(dr["situacao"].ToString());
                    i.situacao_descricao = dr["situacao_descricao"].ToString().Trim();
                    i.id_titular1 = TorneLio.Negocios.Validacoes.valorInt(dr["id_titular1"].ToString());
                    i.id_titular2 = TorneLio.Negocios.Validacoes.valorInt(dr["id_titular2"].ToString());
                    i.desativada = TorneLio.Negocios.Validacoes.valorInt(dr["desativada"].ToString());
                    try { i.ultima_atualizacao = DateTime.Parse(dr["ultima_atualizacao"].ToString()); } catch { }
                    i.proxima_atualizacao = dr["proxima_atualizacao"].ToString().Trim();
                    i.forma_atendimento = dr["forma_atendimento"].ToString().Trim();
                    i.pessoas_total = TorneLio.Negocios.Validacoes.valorInt(dr["pessoas_total"].ToString());
                    i.renda_total = TorneLio.Negocios.Validacoes.valorDouble(dr["renda_total"].ToString());
                    i.renda_media = TorneLio.Negocios.Validacoes.valorDouble(dr["renda_media"].ToString());
                    i.faixa_salarial = TorneLio.Negocios.Validacoes.valorInt(dr["faixa_salarial"].ToString());
                    i.faixaSalarialDescricao = dr["descricao"].ToString().Trim();
                    i.prioridade = TorneLio.Negocios.Validacoes.valorInt(dr["prioridade"].ToString());
                    i.prioridade_motivo = dr["prioridade_motivo"].ToString().Trim();
                    i.termo_posse = TorneLio.Negocios.Validacoes.valorInt(dr["termo_posse"].ToString());
                    try { i.termo_posse_data = DateTime.Parse(dr["termo_posse_data"].ToString()); } catch { }
                    i.termo_posse_observacao = dr["termo_posse_observacao"].ToString().Trim();
                    i.ocupacao = TorneLio.Negocios.Validacoes.valorInt(dr["ocupacao"].ToString());
                    i.ocupacao_nome = dr["ocupacao_nome"].ToString().Trim();
                    try { i.data_atendido = DateTime.Parse(dr["data_atendido"].ToString()); } catch { }
                    try { i.data_cancelado = DateTime.Parse(dr["data_cancelado"].ToString()); } catch { }
                    try { i.data_aguardando = DateTime.Parse(dr["data_aguardando"].ToString()); } catch { }
                    i.sistema = TorneLio.Negocios.Validacoes.valorInt(dr["sistema"].ToString());
                    i.moradia_tipo_construcao = dr["moradia_tipo_construcao"].ToString().Trim();
                    i.moradia_situacao = dr["moradia_situacao"].ToString().Trim();
                    i.moradia_valor_aluguel = TorneLio.Negocios.Validacoes.valorDouble(dr["moradia_valor_aluguel"].ToString());
                    i.moradia_area_pma = TorneLio.Negocios.Validacoes.valorInt(dr["moradia_area_pma"].ToString());
                    i.moradia_area_pma_desde = dr["moradia_area_pma_desde"].ToString().Trim();
                    i.endereco = dr["endereco"].ToString().Trim();
                    i.endereco_numero = dr["endereco_numero"].ToString().Trim();
                    i.endereco_complemento = dr["endereco_complemento"].ToString().Trim();
                    i.endereco_cep = dr["endereco_cep"].ToString().Trim();
                    i.endereco_cidade = dr["endereco_cidade"].ToString().Trim();
                    i.endereco_uf = dr["endereco_uf"].ToString().Trim();
                    i.endereco_bairro = dr["endereco_bairro"].ToString().Trim();
                    i.titular1Nome = dr["t1_nome"].ToString().Trim();
                    i.titular1CPF = dr["t1_cpf"].ToString().Trim();
                    i.titular1RG = dr["t1_rg"].ToString().Trim();
                    i.titular2Nome = dr["t2_nome"].ToString().Trim();
                    i.titular2CPF = dr["t2_cpf"].ToString().Trim();
                    i.titular2RG = dr["t2_rg"].ToString().Trim();
                    i.log1 = dr["log1"].ToString().Trim();
                    // Each row gets its own object, so the list keeps one entry per row in the
                    // order the query returned them.
                    retorno.Add(i);
                }
                conexao.Desconectar();
                return retorno;
            }
            catch (NpgsqlException err)
            {
                GlobalDesktop.msg = err.Message; return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Report variant of listar: it adds the attendance text, data_atendido and the holders'
        /// doenca and deficiencia, and does not map addresses, moradia fields, renda or the band
        /// description. The faixa_salarial join adds no selected column but lets condicao and order
        /// refer to alias d. As in listar, order must bring its own leading space, and an Npgsql
        /// error returns null.
        /// </summary>
        public List<Inscricoes> listarRelatorio(int cnx, string condicao, string order)
        {
            StringBuilder str = new StringBuilder();
            str.Append("select a.id, a.inscricao, a.data_inscricao, a.situacao, a.id_titular1, a.id_titular2, a.desativada");
            str.Append(", a.ultima_atualizacao, a.proxima_atualizacao, a.forma_atendimento, a.sistema, a.data_atendido, a.atendimento");
            str.Append(", a.pessoas_total, a.renda_total, a.renda_media, a.faixa_salarial, a.prioridade, a.prioridade_motivo");
            str.Append(", a.termo_posse, a.termo_posse_data, a.termo_posse_observacao, a.ocupacao, a.ocupacao_nome");
            str.Append(", case a.situacao when 1 then 'AGUARDANDO' when 2 then 'ATENDIDO' when 3 then 'CANCELADO' when 4 then 'DUPLICADO' when 5 then 'EXCLUIDO' end as situacao_descricao");
            str.Append(", b.nome as t1_nome, b.cpf as t1_cpf, b.rg as t1_rg, b.doenca as t1_doenca, b.deficiencia as t1_deficiencia");
            str.Append(", c.nome as t2_nome, c.cpf as t2_cpf, c.rg as t2_rg, c.doenca as t2_doenca, c.deficiencia as t2_deficiencia");
            str.Append(" from public.inscricoes a");
            str.Append(" left join public.pessoas b on a.id_titular1=b.id");
            str.Append(" left join public.pessoas c on a.id_titular2=c.id");
            str.Append(" left join public.faixa_salarial d on a.faixa_salarial=d.grupo");
            str.Append(" " + condicao + order);

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(str.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                List<Inscricoes> retorno = new List<Inscricoes>();

                while (dr.Read())
                {
                    Inscricoes i = new Inscricoes();
                    i.id = int.Parse(dr["id"].ToString());
                    i.inscricao = TorneLio.Negocios.Validacoes.valorInt(dr["inscricao"].ToString());

                    try { i.data_inscricao = DateTime.Parse(dr["data_inscricao"].ToString()); } catch { }
                    try { i.data_atendido = DateTime.Parse(dr["data_atendido"].ToString()); } catch { }
                    i.situacao = TorneLio.Negocios.Validacoes.valorInt(dr["situacao"].ToString());
                    i.situacao_descricao = dr["situacao_descricao"].ToString().Trim();
                    i.id_titular1 = TorneLio.Negocios.Validacoes.valorInt(dr["id_titular1"].ToString());
                    i.id_titular2 = TorneLio.Negocios.Validacoes.valorInt(dr["id_titular2"].ToString());
                    i.desativada = TorneLio.Negocios.Validacoes.valorInt(dr["desativada"].ToString());
                    try { i.ultima_atualizacao = DateTime.Parse(dr["ultima_atualizacao"].ToString()); } catch { }
                    i.proxima_atualizacao = dr["proxima_atualizacao"].ToString().Trim();
                    i.forma_atendimento = dr["forma_atendimento"].ToString().Trim();
                    i.atendimento = dr["atendimento"].ToString().Trim();
                    i.faixa_salarial = TorneLio.Negocios.Validacoes.valorInt(dr["faixa_salarial"].ToString());
                    i.prioridade = TorneLio.Negocios.Validacoes.valorInt(dr["prioridade"].ToString());
                    i.prioridade_motivo = dr["prioridade_motivo"].ToString().Trim();

                    // Holder fields come from left joins, so an inscricao without a second holder
                    // has empty titular2 strings rather than being left out of the report.
                    i.titular1Nome = dr["t1_nome"].ToString().Trim();
                    i.titular1CPF = dr["t1_cpf"].ToString().Trim();
                    i.titular1RG = dr["t1_rg"].ToString().Trim();
                    i.titular1Deficiencia = dr["t1_deficiencia"].ToString().Trim();
                    i.titular1Doenca = dr["t1_doenca"].ToString().Trim();
                    i.titular2Nome = dr["t2_nome"].ToString().Trim();
                    i.titular2CPF = dr["t2_cpf"].ToString().Trim();
                    i.titular2RG = dr["t2_rg"].ToString().Trim();
                    i.titular2Deficiencia = dr["t2_deficiencia"].ToString().Trim();
                    i.titular2Doenca = dr["t2_doenca"].ToString().Trim();

                    retorno.Add(i);
                }
                conexao.Desconectar();
                return retorno;
            }
            catch (NpgsqlException err)
            {
                GlobalDesktop.msg = err.Message; return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Queue view: selects and maps only what a waiting list shows and masks the first holder's
        /// CPF. The spacing rule for condicao and order and the null-on-error return are the same
        /// as in listar.
        /// </summary>
        public List<Inscricoes> listarFila(int cnx, string condicao, string order)
        {
            StringBuilder str = new StringBuilder();
            str.Append("select a.id, a.inscricao, a.data_inscricao, a.situacao, a.id_titular1");
            str.Append(", a.forma_atendimento, a.prioridade, a.faixa_salarial");
            str.Append(", case a.situacao when 1 then 'AGUARDANDO' when 2 then 'ATENDIDO' when 3 then 'CANCELADO' when 4 then 'DUPLICADO' when 5 then 'EXCLUIDO' end as situacao_descricao");
            str.Append(", b.nome as t1_nome, b.cpf as t1_cpf");
            str.Append(" from public.inscricoes a");
            str.Append(" left join public.pessoas b on a.id_titular1=b.id");
            str.Append(" left join public.faixa_salarial d on a.faixa_salarial=d.grupo");
            str.Append(" " + condicao + order);

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(str.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                List<Inscricoes> retorno = new List<Inscricoes>();

                while (dr.Read())
                {
                    Inscricoes i = new Inscricoes();
                    i.id = int.Parse(dr["id"].ToString());
                    i.inscricao = TorneLio.Negocios.Validacoes.valorInt(dr["inscricao"].ToString());

                    try { i.data_inscricao = DateTime.Parse(dr["data_inscricao"].ToString()); } catch { }
                    i.situacao = TorneLio.Negocios.Validacoes.valorInt(dr["situacao"].ToString());
                    i.situacao_descricao = dr["situacao_descricao"].ToString().Trim();
                    i.id_titular1 = TorneLio.Negocios.Validacoes.valorInt(dr["id_titular1"].ToString());
                    i.forma_atendimento = dr["forma_atendimento"].ToString().Trim();
                    i.faixa_salarial = TorneLio.Negocios.Validacoes.valorInt(dr["faixa_salarial"].ToString());
                    i.prioridade = TorneLio.Negocios.Validacoes.valorInt(dr["prioridade"].ToString());
                    i.titular1Nome = dr["t1_nome"].ToString().Trim();

                    try
                    {
                        // Keeps the first seven characters and masks the rest, so a stored
                        // "123.456.789-00" becomes "123.456.***-**". A value shorter than seven
                        // characters, including a missing CPF read as an empty string, makes
                        // Substring throw, and the catch shows a single space instead.
                        i.titular1CPF = dr["t1_cpf"].ToString().Substring(0, 7) + ".***-**";
                    } catch
                    {
                        i.titular1CPF = " ";
                    }

                    retorno.Add(i);
                }
                conexao.Desconectar();
                return retorno;
            }
            catch (NpgsqlException err)
            {
                GlobalDesktop.msg = err.Message; return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Same joins as listar, returned as a DataTable loaded straight from the reader, so its
        /// column names are the SQL names and aliases (t1_nome, descricao and so on), not property
        /// names. condicao is appended with no leading space, unlike listar, so it must start with
        /// one. There is no finally: the catch closes the connection and returns null on an Npgsql
        /// error.
        /// </summary>
        public DataTable listarTable(int cnx, string condicao, string order)
        {
            string str = "select a.id, a.inscricao, a.data_inscricao, a.situacao, a.id_titular1, a.id_titular2, a.desativada";
            str += ", a.ultima_atualizacao, a.proxima_atualizacao, a.forma_atendimento, a.sistema";
            str += ", a.pessoas_total, a.renda_total, a.renda_media, a.faixa_salarial, a.prioridade, a.prioridade_motivo";
            str += ", a.termo_posse, a.termo_posse_data, a.termo_posse_observacao, a.ocupacao, a.ocupacao_nome";
            str += ", a.data_atendido, a.data_aguardando, a.data_cancelado, a.log1";
            str += ", case a.situacao when 1 then 'AGUARDANDO' when 2 then 'ATENDIDO' when 3 then 'CANCELADO' when 4 then 'DUPLICADO' when 5 then 'EXCLUIDO' end as situacao_descricao";
            str += ", b.nome as t1_nome, b.cpf as t1_cpf, b.rg as t1_rg, b.celular as t1_celular";
            str += ", c.nome as t2_nome, c.cpf as t2_cpf, c.rg as t2_rg, c.celular as t2_celular, d.descricao";
            str += " from public.inscricoes a";
            str += " left join public.pessoas b on a.id_titular1=b.id";
            str += " left join public.pessoas c on a.id_titular2=c.id";
            str += " left join public.faixa_salarial d on a.faixa_salarial=d.grupo";
            str = str + condicao + order;
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(str.ToString(), conexao.c);
                DataTable Tabela = new DataTable();
                // DataTable.Load reads the whole result set into the table and closes the reader
                // it was given.
                Tabela.Load(cmd.ExecuteReader());
                NpgsqlDataReader dr = cmd.ExecuteReader();
                conexao.Desconectar();
                return Tabela;
            }
            catch (NpgsqlException err)
            {
                GlobalDesktop.msg = err.Message;
                conexao.Desconectar();
                return null;
            }
        }

        /// <summary>
        /// Counts rows matching condicao, which follows a space already in the text and must carry
        /// its own where; an empty condicao counts the whole table, and count(id) skips rows whose
        /// id is NULL. Both no match and an Npgsql error return 0.
        /// </summary>
        public int contador(int cnx, string condicao)
        {
            string str = "SELECT count(id) as total FROM public.inscricoes " + condicao;

            int cont = 0;
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(str.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                // count without group by yields exactly one row, so the loop body runs once and
                // cont takes that total.
                while (dr.Read())
                {
                    cont = TorneLio.Negocios.Validacoes.valorInt(dr["total"].ToString());
                }
                conexao.Desconectar();
                return cont;
            }
            catch (NpgsqlException err)
            {
                GlobalDesktop.msg = err.Message; return 0;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Finds an inscricao where either holder has the given CPF, whatever its situacao, unlike
        /// verificarTitular2, which checks only the second holder and skips codes above 3. A null
        /// cpf is sent as an empty string. There is no catch, so errors reach the caller after
        /// finally. No match returns a default object with id 0; with several matches the last row
        /// read wins, in no fixed order.
        /// </summary>
        public Inscricoes pesquisarCPF(int cnx, string cpf)
        {
            StringBuilder str = new StringBuilder();
            str.Append("select a.id, a.inscricao, a.data_inscricao, a.situacao, a.id_titular1, a.id_titular2, a.desativada");
            str.Append(", a.ultima_atualizacao, a.proxima_atualizacao, a.forma_atendimento, a.sistema");
            str.Append(", case a.situacao when 1 then 'AGUARDANDO' when 2 then 'ATENDIDO' when 3 then 'CANCELADO' when 4 then 'DUPLICADO' when 5 then 'EXCLUIDO' end as situacao_descricao");
            str.Append(", b.nome as t1_nome, b.cpf as t1_cpf, b.rg as t1_rg, b.data_nascimento as t1_datanascto");
            str.Append(", c.nome as t2_nome, c.cpf as t2_cpf, c.rg as t2_rg");
            str.Append(" from public.inscricoes a");
            str.Append(" left join public.pessoas b on a.id_titular1=b.id");
            str.Append(" left join public.pessoas c on a.id_titular2=c.id");
            // @cpf appears twice in the text but is bound once; Npgsql uses that single value at
            // both places.
            str.Append(" where b.cpf = @cpf or c.cpf = @cpf");

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(str.ToString(), conexao.c);
                // The null check here means a missing cpf searches for an empty CPF instead of
                // binding a null parameter.
                cmd.Parameters.AddWithValue("@cpf", cpf ?? "");
                NpgsqlDataReader dr = cmd.ExecuteReader();
                Inscricoes i = new Inscricoes();

                while (dr.Read())
                {
                    try { i.id = TorneLio.Negocios.Validacoes.valorInt(dr["id"].ToString()); } catch { i.id = 0; }
                    i.inscricao = TorneLio.Negocios.Validacoes.valorInt(dr["inscricao"].ToString());

                    try { i.data_inscricao = DateTime.Parse(dr["data_inscricao"].ToString()); } catch { }
                    i.situacao = TorneLio.Negocios.Validacoes.valorInt(dr["situacao"].ToString());
                    i.situacao_descricao = dr["situacao_descricao"].ToString().Trim();
                    i.id_titular1 = TorneLio.Negocios.Validacoes.valorInt(dr["id_titular1"].ToString());
                    i.id_titular2 = TorneLio.Negocios.Validacoes.valorInt(dr["id_titular2"].ToString());
                    i.desativada = TorneLio.Negocios.Validacoes.valorInt(dr["desativada"].ToString());
                    try { i.ultima_atualizacao = DateTime.Parse(dr["ultima_atualizacao"].ToString()); } catch { }
                    i.proxima_atualizacao = dr["proxima_atualizacao"].ToString().Trim();
                    i.forma_atendimento = dr["forma_atendimento"].ToString().Trim();
                    i.titular1Nome = dr["t1_nome"].ToString().Trim();
                    i.titular1CPF = dr["t1_cpf"].ToString().Trim();
                    try { i.titular1Nascimento = DateTime.Parse(dr["t1_datanascto"].ToString()); } catch { }
                    i.titular2Nome = dr["t2_nome"].ToString().Trim();
                    i.titular2CPF = dr["t2_cpf"].ToString().Trim();
                }
                conexao.Desconectar();
                return i;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
    }
}
