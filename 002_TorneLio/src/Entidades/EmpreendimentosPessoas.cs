/*
 * Reads and writes rows of public.empreend_pessoas, each of which ties a person, and optionally a
 * spouse by name and CPF, to an empreendimento record. Every public method calls Conectar on the
 * instance's Conexao, runs one SQL statement, and calls Desconectar both inside the try block and
 * again in finally. NpgsqlException is caught: its message goes to GlobalDesktop.msg and the
 * method returns false or null instead of throwing. Writes take their values from a separate
 * classe argument through carregarParametros. The query methods build fresh objects from reader
 * rows, and the join-based queries also fill empreendimento fields that this table does not store.
 */
using TorneLio.DAL;
using TorneLio.Negocios;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace TorneLio.Entidades
{
    /// <summary>
    /// Serves both as the row object and as the data-access object. An instance is created to call
    /// incluir, carregar, listar and the others, and the record to save is passed in as classe, so
    /// it need not be the instance doing the call.
    /// </summary>
    public class EmpreendimentosPessoas
    {
        /// <summary>
        /// Each instance owns its own Conexao, and cnx is forwarded to Conectar on every call.
        /// </summary>
        private Conexao conexao = new Conexao();
        public int id { get; set; }
        public int id_empreend { get; set; }
        /// <summary>
        /// This field holds different things depending on the source. carregar copies the stored
        /// empreend column, while pesquisarCPF, listar and listarCPF put the joined
        /// empreendimentos.nome here instead.
        /// </summary>
        public String empreend { get; set; }
        /// <summary>
        /// Filled only by the join queries, from empreendimentos.data, and never written back by
        /// incluir or atualizar.
        /// </summary>
        public DateTime data_empreend{ get; set; }
        public String nome { get; set; }
        public String cpf { get; set; }
        public String nome_conj { get; set; }
        public String cpf_conj { get; set; }
        /// <summary>
        /// When a date column is null its ToString is an empty string, so DateTime.Parse throws and
        /// the empty catch swallows it. The property then stays DateTime.MinValue, the default for
        /// DateTime.
        /// </summary>
        public DateTime data { get; set; }
        public String observacao { get; set; }
        /// <summary>
        /// tipo_atendimento, endereco and tipo_data_atendimento, like data_empreend, come only from
        /// the left join with empreendimentos. carregarParametros sends none of them, so changing
        /// them on an object saves nothing.
        /// </summary>
        public String tipo_atendimento { get; set; }
        public String endereco{ get; set; }
        public int tipo_data_atendimento { get; set; }
        /// <summary>
        /// atualizarInscricao rewrites inscricao alone, and atualizar leaves both inscricao fields
        /// as stored.
        /// </summary>
        public int inscricao { get; set; }
        public int inscricao_conj { get; set; }
        public DateTime data_sistema { get; set; }
        public int anulado { get; set; }
        public int tinha_inscricao { get; set; }
        public int ja_atendido { get; set; }
        public String observacao2 { get; set; }

        private NpgsqlCommand carregarParametros(NpgsqlCommand cmd, EmpreendimentosPessoas classe)
        {
            cmd.Parameters.AddWithValue("@id", classe.id);
            cmd.Parameters.AddWithValue("@data", classe.data);
            cmd.Parameters.AddWithValue("@id_empreend", classe.id_empreend);
            cmd.Parameters.AddWithValue("@empreend", classe.empreend);
            cmd.Parameters.AddWithValue("@nome", classe.nome);
            cmd.Parameters.AddWithValue("@cpf", classe.cpf);
            cmd.Parameters.AddWithValue("@nome_conj", classe.nome_conj);
            cmd.Parameters.AddWithValue("@cpf_conj", classe.cpf_conj);
            cmd.Parameters.AddWithValue("@observacao", classe.observacao);
            cmd.Parameters.AddWithValue("@data_sistema", classe.data_sistema);
            cmd.Parameters.AddWithValue("@anulado", classe.anulado);
            cmd.Parameters.AddWithValue("@inscricao", classe.inscricao);
            cmd.Parameters.AddWithValue("@inscricao_conj", classe.inscricao_conj);
            cmd.Parameters.AddWithValue("@tinha_inscricao", classe.tinha_inscricao);
            cmd.Parameters.AddWithValue("@ja_atendido", classe.ja_atendido);
            cmd.Parameters.AddWithValue("@observacao2", classe.observacao2);
            return cmd;
        }

        /// <summary>
        /// Inserts classe as a new row and returns true once ExecuteNonQuery completes. id is left
        /// out of the column list, so the new row's id is not taken from classe.id.
        /// </summary>
        public Boolean incluir(int cnx, EmpreendimentosPessoas classe)
        {
            StringBuilder str = new StringBuilder();
            str.Append("insert into public.empreend_pessoas (");
            str.Append("id_empreend, empreend, data, nome, cpf, nome_conj, cpf_conj, observacao, data_sistema, anulado");
            str.Append(", inscricao, inscricao_conj, tinha_inscricao, ja_atendido, observacao2");
            str.Append(") values (");
            str.Append("@id_empreend, @empreend, @data, @nome, @cpf, @nome_conj, @cpf_conj, @observacao, @data_sistema, @anulado");
            str.Append(", @inscricao, @inscricao_conj, @tinha_inscricao, @ja_atendido, @observacao2");
            str.Append(")");
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd = carregarParametros(cmd, classe);
                cmd.Connection = conexao.c;
                cmd.CommandText = str.ToString();
                cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException ex)
            {
                // Unlike the other write methods, a failed insert also shows a modal error dialog
                // with the SQL text. That text holds the @ placeholders, not the values that were
                // sent.
                MessageBox.Show(str.ToString() + " - " + ex.Message,
                                "Informação",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
                GlobalDesktop.msg = ex.Message;
                return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Updates the row whose id equals classe.id, writing only nine columns. data_sistema,
        /// inscricao, inscricao_conj, tinha_inscricao, ja_atendido and observacao2 keep their
        /// stored values. The affected-row count from ExecuteNonQuery is not checked, so true comes
        /// back even when no row matched.
        /// </summary>
        public Boolean atualizar(int cnx, EmpreendimentosPessoas classe)
        {
            StringBuilder str = new StringBuilder();
            str.Append("update public.empreend_pessoas set");
            str.Append(" id_empreend = @id_empreend");
            str.Append(", empreend = @empreend");
            str.Append(", nome = @nome");
            str.Append(", cpf = @cpf");
            str.Append(", nome_conj = @nome_conj");
            str.Append(", cpf_conj = @cpf_conj");
            str.Append(", observacao = @observacao");
            str.Append(", data = @data");
            str.Append(", anulado = @anulado");
            str.Append(" where id = @id");
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd = carregarParametros(cmd, classe);
                cmd.Connection = conexao.c;
                cmd.CommandText = str.ToString();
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

        /// <summary>
        /// Changes only the inscricao column of row id and leaves every other column untouched.
        /// Both integers are formatted straight into the SQL: for example, id 7 and inscricao 120
        /// give "update public.empreend_pessoas set inscricao = 120 where id = 7". As in atualizar,
        /// an id with no row still returns true.
        /// </summary>
        public Boolean atualizarInscricao(int cnx, int id, int inscricao)
        {
            StringBuilder str = new StringBuilder();
            str.Append("update public.empreend_pessoas set");
            str.Append(" inscricao = " + inscricao.ToString());
            str.Append(" where id = " + id.ToString());
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Connection = conexao.c;
                cmd.CommandText = str.ToString();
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

        /// <summary>
        /// Deletes the row with this id. A true result means the statement ran, not that a row
        /// existed.
        /// </summary>
        public Boolean excluir(int cnx, int id)
        {
            string str = "delete from public.empreend_pessoas where id = " + id.ToString();
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Connection = conexao.c;
                cmd.CommandText = str;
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

        /// <summary>
        /// Loads one row by id into a new object. If no row matches, the loop never runs and the
        /// caller gets an object with id 0 and null strings, not null; null comes back only after
        /// an NpgsqlException. The empreendimento fields stay unset because this query does not
        /// join empreendimentos.
        /// </summary>
        public EmpreendimentosPessoas carregar(int cnx, int id)
        {
            StringBuilder str = new StringBuilder();
            str.Append(" select id, id_empreend, empreend, data, nome, cpf, nome_conj, cpf_conj, observacao, data_sistema");
            str.Append(", anulado, tinha_inscricao, ja_atendido, observacao2, inscricao, inscricao_conj");
            str.Append(" from public.empreend_pessoas a where id = " + id.ToString());
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(str.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                EmpreendimentosPessoas classe = new EmpreendimentosPessoas();
                while (dr.Read())
                {
                    // Numeric columns reach Validacoes.valorInt as text, so a null column arrives
                    // there as an empty string.
                    classe.id = Validacoes.valorInt(dr["id"].ToString());
                    classe.id_empreend = Validacoes.valorInt(dr["id_empreend"].ToString());
                    classe.anulado = Validacoes.valorInt(dr["anulado"].ToString());
                    classe.empreend = dr["empreend"].ToString();
                    try { classe.data = DateTime.Parse(dr["data"].ToString()); } catch { }
                    try { classe.data_sistema = DateTime.Parse(dr["data_sistema"].ToString()); } catch { }
                    classe.nome = dr["nome"].ToString();
                    classe.cpf = dr["cpf"].ToString();
                    classe.nome_conj = dr["nome_conj"].ToString();
                    classe.cpf_conj = dr["cpf_conj"].ToString();
                    classe.observacao = dr["observacao"].ToString();
                    classe.observacao2 = dr["observacao2"].ToString();
                    classe.tinha_inscricao = Validacoes.valorInt(dr["tinha_inscricao"].ToString());
                    classe.ja_atendido = Validacoes.valorInt(dr["ja_atendido"].ToString());
                    classe.inscricao = Validacoes.valorInt(dr["inscricao"].ToString());
                    classe.inscricao_conj = Validacoes.valorInt(dr["inscricao_conj"].ToString());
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

        /// <summary>
        /// Finds a person by CPF, matching either the holder's column or the spouse's column after
        /// trimming both sides. For example, a stored " 12345 " matches an input of "12345 ". cpf
        /// must not be null, since Trim is called on it before anything else.
        /// </summary>
        public EmpreendimentosPessoas pesquisarCPF(int cnx, string cpf)
        {
            cpf = cpf.Trim();
            StringBuilder str = new StringBuilder();
            str.Append("select a.empreend, a.data, a.nome, a.cpf, a.nome_conj, a.cpf_conj, a.id, a.id_empreend, a.observacao, a.anulado");
            str.Append(", a.inscricao, a.inscricao_conj, b.nome as empreendnome, b.tipo_atendimento, b.endereco, b.data as data_empreend, b.tipo_data_atendimento");
            str.Append(" from public.empreend_pessoas a left join public.empreendimentos b on a.id_empreend=b.id");
            str.Append(" where trim(a.cpf)=@cpf or trim(a.cpf_conj)=@cpf");
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(str.ToString(), conexao.c);
                cmd.Parameters.AddWithValue("@cpf", cpf);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                // One object is reused for every matching row, so when the CPF appears in several
                // rows the fields end up holding the last row read. The query has no order by, so
                // it does not fix which row that is. With no match the object comes back with id
                // 0.
                EmpreendimentosPessoas classe = new EmpreendimentosPessoas();
                while (dr.Read())
                {
                    // int.Parse throws FormatException on an empty id. That is not an
                    // NpgsqlException, so it leaves the method uncaught after finally runs.
                    classe.id = int.Parse(dr["id"].ToString());
                    classe.observacao = dr["observacao"].ToString().Trim();
                    classe.nome = dr["nome"].ToString().Trim();
                    classe.cpf = dr["cpf"].ToString();
                    classe.nome_conj = dr["nome_conj"].ToString().Trim();
                    classe.cpf_conj = dr["cpf_conj"].ToString();
                    classe.tipo_atendimento = dr["tipo_atendimento"].ToString();
                    classe.id_empreend = Validacoes.valorInt(dr["id_empreend"].ToString());
                    classe.anulado = Validacoes.valorInt(dr["anulado"].ToString());
                    classe.inscricao = Validacoes.valorInt(dr["inscricao"].ToString());
                    classe.inscricao_conj = Validacoes.valorInt(dr["inscricao_conj"].ToString());
                    // With no matching empreendimento the left join yields nulls, so empreend and
                    // endereco become empty strings and tipo_data_atendimento is whatever valorInt
                    // makes of an empty string.
                    classe.empreend = dr["empreendnome"].ToString().Trim();
                    classe.endereco = dr["endereco"].ToString().Trim();
                    try { classe.data = DateTime.Parse(dr["data"].ToString()); } catch { }
                    try { classe.data_empreend = DateTime.Parse(dr["data_empreend"].ToString()); } catch { }
                    classe.tipo_data_atendimento = Validacoes.valorInt(dr["tipo_data_atendimento"].ToString());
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

        /// <summary>
        /// Lists rows joined with their empreendimento. condicao and order are appended verbatim
        /// straight after "a.id_empreend=b.id" with no space, so each must start with its own space
        /// and may use the a and b aliases. For example, condicao " where a.anulado = 0" and order
        /// " order by a.nome". If both are empty, every row is returned in whatever order
        /// PostgreSQL produces.
        /// </summary>
        public List<EmpreendimentosPessoas> listar(int cnx, string condicao, string order)
        {
            StringBuilder str = new StringBuilder();
            str.Append("select a.empreend, a.data, a.nome, a.cpf, a.nome_conj, a.cpf_conj, a.id, a.id_empreend, a.observacao, a.anulado");
            str.Append(", a.inscricao, a.inscricao_conj, a.data_sistema, a.tinha_inscricao, a.ja_atendido");
            str.Append(", b.data as data_empreend, b.tipo_data_atendimento, b.nome as empreendnome, b.tipo_atendimento, b.endereco");
            str.Append(" from public.empreend_pessoas a left join public.empreendimentos b on a.id_empreend=b.id" + condicao + order);
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(str.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                // Returns an empty list when nothing matches and null only after a database error,
                // so callers must tell the two apart.
                List<EmpreendimentosPessoas> lista = new List<EmpreendimentosPessoas>();
                while (dr.Read())
                {
                    // A new object is created for each row, unlike in pesquisarCPF, so every match
                    // is kept.
                    EmpreendimentosPessoas classe = new EmpreendimentosPessoas();
                    classe.id = int.Parse(dr["id"].ToString());
                    classe.observacao = dr["observacao"].ToString().Trim();
                    classe.nome = dr["nome"].ToString().Trim();
                    classe.cpf = dr["cpf"].ToString();
                    classe.nome_conj = dr["nome_conj"].ToString().Trim();
                    classe.cpf_conj = dr["cpf_conj"].ToString();
                    classe.tipo_atendimento = dr["tipo_atendimento"].ToString();
                    classe.id_empreend = Validacoes.valorInt(dr["id_empreend"].ToString());
                    classe.inscricao = Validacoes.valorInt(dr["inscricao"].ToString());
                    classe.inscricao_conj = Validacoes.valorInt(dr["inscricao_conj"].ToString());
                    classe.tipo_data_atendimento = Validacoes.valorInt(dr["tipo_data_atendimento"].ToString());
                    classe.empreend = dr["empreendnome"].ToString().Trim();
                    classe.endereco = dr["endereco"].ToString().Trim();
                    try { classe.data = DateTime.Parse(dr["data"].ToString()); } catch { }
                    try { classe.data_empreend = DateTime.Parse(dr["data_empreend"].ToString()); } catch { }
                    try { classe.data_sistema = DateTime.Parse(dr["data_sistema"].ToString()); } catch { }
                    classe.anulado = Validacoes.valorInt(dr["anulado"].ToString());
                    classe.tinha_inscricao = Validacoes.valorInt(dr["tinha_inscricao"].ToString());
                    classe.ja_atendido = Validacoes.valorInt(dr["ja_atendido"].ToString());
                    lista.Add(classe);
                }
                conexao.Desconectar();
                return lista;
            }
            catch (NpgsqlException ex)
            {
                // The dialog shows the full SQL, including condicao and order as they were passed
                // in.
                MessageBox.Show("String: " + str.ToString() + " - " + ex.Message,
                                "Informação",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
                GlobalDesktop.msg = ex.Message;
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Like pesquisarCPF, but returns every row where the CPF belongs to the holder or the
        /// spouse, sorted by the empreendimento's date. PostgreSQL's ascending order puts rows with
        /// no joined empreendimento, whose b.data is null, last.
        /// </summary>
        public List<EmpreendimentosPessoas> listarCPF(int cnx, string cpf)
        {
            cpf = cpf.Trim();
            StringBuilder str = new StringBuilder();
            str.Append("select a.empreend, a.data, a.nome, a.cpf, a.nome_conj, a.cpf_conj, a.id, a.id_empreend, a.observacao, a.anulado");
            str.Append(", a.inscricao, a.inscricao_conj, a.data_sistema, b.nome as empreendnome, b.tipo_atendimento, b.endereco");
            str.Append(", b.data as data_empreend, b.tipo_data_atendimento");
            str.Append(" from public.empreend_pessoas a left join public.empreendimentos b on a.id_empreend=b.id");
            str.Append(" where trim(a.cpf)=@cpf or trim(a.cpf_conj)=@cpf");
            str.Append(" order by b.data");
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(str.ToString(), conexao.c);
                cmd.Parameters.AddWithValue("@cpf", cpf);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                List<EmpreendimentosPessoas> lista = new List<EmpreendimentosPessoas>();
                while (dr.Read())
                {
                    // tinha_inscricao, ja_atendido, inscricao and inscricao_conj are not copied in
                    // this loop, so they stay 0 on the returned objects.
                    EmpreendimentosPessoas classe = new EmpreendimentosPessoas();
                    classe.id = int.Parse(dr["id"].ToString());
                    classe.observacao = dr["observacao"].ToString().Trim();
                    classe.nome = dr["nome"].ToString().Trim();
                    classe.cpf = dr["cpf"].ToString();
                    classe.nome_conj = dr["nome_conj"].ToString().Trim();
                    classe.cpf_conj = dr["cpf_conj"].ToString();
                    classe.tipo_atendimento = dr["tipo_atendimento"].ToString();
                    classe.id_empreend = Validacoes.valorInt(dr["id_empreend"].ToString());
                    classe.tipo_data_atendimento = Validacoes.valorInt(dr["tipo_data_atendimento"].ToString());
                    classe.empreend = dr["empreendnome"].ToString().Trim();
                    classe.endereco = dr["endereco"].ToString().Trim();
                    try { classe.data = DateTime.Parse(dr["data"].ToString()); } catch { }
                    try { classe.data_empreend = DateTime.Parse(dr["data_empreend"].ToString()); } catch { }
                    try { classe.data_sistema = DateTime.Parse(dr["data_sistema"].ToString()); } catch { }
                    classe.anulado = Validacoes.valorInt(dr["anulado"].ToString());
                    lista.Add(classe);
                }
                conexao.Desconectar();
                return lista;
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
    }
}
