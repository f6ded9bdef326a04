/*
 * Maps a person record to the PostgreSQL table public.pessoas through Npgsql, and each instance
 * also serves as the data-access object for that table. Every database method takes a connection
 * selector cnx, opens the instance's shared Conexao with it, runs a single statement on conexao.c,
 * and then disconnects. Write methods return true or false, read methods return a Pessoas, a list
 * or a DataTable, and getId returns the next free id as MAX(id) plus one, which callers can pass
 * to incluir or incluirID. On NpgsqlException the driver message is stored in GlobalDesktop.msg
 * and a fallback value is returned in place of the exception.
 */
using System;
using System.Data;
using System.Text;
using Npgsql;
using System.Collections.Generic;
using TorneLio.DAL;
using TorneLio.Negocios;

namespace TorneLio.Entidades
{
    public class Pessoas
    {
        /// <summary>
        /// Primary key value: incluir, incluir2 and incluirID write it into the row, atualizar uses
        /// it in its where clause, and carregar and listar read it back.
        /// </summary>
        public int id { get; set; }
        public string titular { get; set; }
        public string nome { get; set; }
        public string cpf { get; set; }
        public string rg { get; set; }
        public string rg_uf { get; set; }
        public string rg_emissor { get; set; }
        public string celular { get; set; }
        public string celular_ddd { get; set; }
        public string email { get; set; }
        /// <summary>
        /// Like the other DateTime properties here, this is DateTime.MinValue until it is set or
        /// successfully parsed. carregarParametros sends that value as it stands when the date was
        /// never filled.
        /// </summary>
        public DateTime data_nascimento { get; set; }
        public string procedencia_cidade { get; set; }
        public string procedencia_uf { get; set; }
        public string nacionalidade { get; set; }
        public string estado_civil { get; set; }
        public DateTime casamento_data { get; set; }
        public string casamento_regime { get; set; }
        public string escolaridade { get; set; }
        public string doenca { get; set; }
        public string deficiencia { get; set; }
        public string sexo { get; set; }
        /// <summary>
        /// Integer category. incluir and incluirID write it, but atualizar binds it without setting
        /// it, so an update never changes it.
        /// </summary>
        public int tipo { get; set; }
        public string trabalho_tipo { get; set; }
        public string trabalho_empregador { get; set; }
        public DateTime trabalho_admissao { get; set; }
        public string trabalho_cargo { get; set; }
        /// <summary>
        /// Income values are doubles. The readers parse them from the column's text form through
        /// Validacoes.valorDouble.
        /// </summary>
        public double trabalho_renda { get; set; }
        public string outra_renda_descricao { get; set; }
        public double outra_renda_valor { get; set; }
        /// <summary>
        /// The address properties are filled only by carregar. listar and listarTable do not select
        /// them, and none of the insert or update statements in this class write them.
        /// </summary>
        public string endereco { get; set; }
        public string endereco_numero { get; set; }
        public string endereco_complemento { get; set; }
        public string endereco_cep { get; set; }
        public string endereco_cidade { get; set; }
        public string endereco_uf { get; set; }
        public string endereco_bairro { get; set; }

        /// <summary>
        /// Connection holder used by every method of this instance. Each call connects with its own
        /// cnx and disconnects before returning, so the connection is not kept open between calls
        /// on the same object.
        /// </summary>
        Conexao conexao = new Conexao();

        /// <summary>
        /// Adds all 29 named parameters from classe to cmd and returns the same command. The names
        /// must match the @ placeholders in incluir, incluir2 and atualizar. Address properties are
        /// not bound.
        /// </summary>
        private NpgsqlCommand carregarParametros(NpgsqlCommand cmd, Pessoas classe)
        {
            cmd.Parameters.AddWithValue("@id", classe.id);
            cmd.Parameters.AddWithValue("@titular", classe.titular);
            cmd.Parameters.AddWithValue("@nome", classe.nome);
            cmd.Parameters.AddWithValue("@cpf", classe.cpf);
            cmd.Parameters.AddWithValue("@rg", classe.rg);
            cmd.Parameters.AddWithValue("@rg_uf", classe.rg_uf);
            cmd.Parameters.AddWithValue("@rg_emissor", classe.rg_emissor);
            cmd.Parameters.AddWithValue("@celular", classe.celular);
            cmd.Parameters.AddWithValue("@celular_ddd", classe.celular_ddd);
            cmd.Parameters.AddWithValue("@email", classe.email);
            // An unset date is sent as DateTime.MinValue, not as a null value.
            cmd.Parameters.AddWithValue("@data_nascimento", classe.data_nascimento);
            cmd.Parameters.AddWithValue("@procedencia_cidade", classe.procedencia_cidade);
            cmd.Parameters.AddWithValue("@procedencia_uf", classe.procedencia_uf);
            cmd.Parameters.AddWithValue("@nacionalidade", classe.nacionalidade);
            cmd.Parameters.AddWithValue("@estado_civil", classe.estado_civil);
            cmd.Parameters.AddWithValue("@casamento_data", classe.casamento_data);
            cmd.Parameters.AddWithValue("@casamento_regime", classe.casamento_regime);
            cmd.Parameters.AddWithValue("@escolaridade", classe.escolaridade);
            cmd.Parameters.AddWithValue("@doenca", classe.doenca);
            cmd.Parameters.AddWithValue("@deficiencia", classe.deficiencia);
            cmd.Parameters.AddWithValue("@sexo", classe.sexo);
            cmd.Parameters.AddWithValue("@tipo", classe.tipo);
            cmd.Parameters.AddWithValue("@trabalho_tipo", classe.trabalho_tipo);
            cmd.Parameters.AddWithValue("@trabalho_empregador", classe.trabalho_empregador);
            cmd.Parameters.AddWithValue("@trabalho_admissao", classe.trabalho_admissao);
            cmd.Parameters.AddWithValue("@trabalho_cargo", classe.trabalho_cargo);
            cmd.Parameters.AddWithValue("@trabalho_renda", classe.trabalho_renda);
            cmd.Parameters.AddWithValue("@outra_renda_descricao", classe.outra_renda_descricao);
            cmd.Parameters.AddWithValue("@outra_renda_valor", classe.outra_renda_valor);
            return cmd;
        }

        /// <summary>
        /// Returns the next id as the highest stored id plus one, or 0 when an NpgsqlException
        /// occurs. The value is computed and not reserved: between this call and the insert,
        /// another insert can take the same id.
        /// </summary>
        public int getId(int cnx)
        {
            string sql = "SELECT MAX(id) as id from public.pessoas";
            int vRetorno = 0;
            try
            {
                // Unlike the other methods here, this one calls Desconectar on the shared conexao
                // before Conectar.
                conexao.Desconectar();
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sql, conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                // An aggregate query without GROUP BY yields exactly one row, so this loop runs
                // once.
                while (dr.Read())
                {
                    // MAX over an empty table is NULL, so DBNull becomes 0 and the result is 1.
                    // With a highest id of 41, the result is 42.
                    vRetorno = (dr["id"] == DBNull.Value ? 0 : Convert.ToInt32(dr["id"])) + 1;
                }
                conexao.Desconectar();
                return vRetorno;
            }
            catch (NpgsqlException ngEx)
            {
                conexao.Desconectar();
                GlobalDesktop.msg = ngEx.Message;
                return 0;
            }
        }

        /// <summary>
        /// Inserts one row using the 29 columns bound by carregarParametros, with classe.id as the
        /// key. The caller must set that id first, for example from getId. Returns true once the
        /// statement runs, and false with GlobalDesktop.msg set on an NpgsqlException.
        /// </summary>
        public bool incluir(int cnx, Pessoas classe)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("insert into public.pessoas (");
            sql.Append("id, nome, cpf, rg, rg_uf, rg_emissor, celular, celular_ddd, email, data_nascimento");
            sql.Append(", procedencia_cidade, procedencia_uf, nacionalidade, estado_civil, casamento_data, casamento_regime");
            sql.Append(", escolaridade, doenca, deficiencia, sexo, tipo");
            sql.Append(", trabalho_tipo, trabalho_empregador, trabalho_admissao, trabalho_cargo, trabalho_renda");
            sql.Append(", outra_renda_descricao, outra_renda_valor, titular");
            sql.Append(") values (");
            sql.Append("@id, @nome, @cpf, @rg, @rg_uf, @rg_emissor, @celular, @celular_ddd, @email, @data_nascimento");
            sql.Append(", @procedencia_cidade, @procedencia_uf, @nacionalidade, @estado_civil, @casamento_data, @casamento_regime");
            sql.Append(", @escolaridade, @doenca, @deficiencia, @sexo, @tipo");
            sql.Append(", @trabalho_tipo, @trabalho_empregador, @trabalho_admissao, @trabalho_cargo, @trabalho_renda");
            sql.Append(", @outra_renda_descricao, @outra_renda_valor, @titular");
            sql.Append(")");

            try
            {
                // Only NpgsqlException is caught; any other exception type propagates to the
                // caller.
                conexao.Conectar(cnx);

                NpgsqlCommand cmd = new NpgsqlCommand();
                // Npgsql resolves named placeholders when the command executes, so the parameters
                // can be bound before CommandText is assigned.
                cmd = carregarParametros(cmd, classe);
                cmd.Connection = conexao.c;
                cmd.CommandText = sql.ToString();

                cmd.ExecuteNonQuery();

                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException ngEx)
            {
                GlobalDesktop.msg = ngEx.Message;
                conexao.Desconectar();
                return false;
            }
        }

        /// <summary>
        /// Inserts only id, nome and cpf from classe. The remaining columns of the new row get
        /// whatever the table gives them, and the other parameters that carregarParametros binds
        /// are not referenced by this statement.
        /// </summary>
        public bool incluir2(int cnx, Pessoas classe)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("insert into public.pessoas (");
            sql.Append("id, nome, cpf");
            sql.Append(") values (");
            sql.Append("@id, @nome, @cpf");
            sql.Append(")");

            try
            {
                conexao.Conectar(cnx);

                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd = carregarParametros(cmd, classe);
                cmd.Connection = conexao.c;
                cmd.CommandText = sql.ToString();

                cmd.ExecuteNonQuery();

                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException ngEx)
            {
                GlobalDesktop.msg = ngEx.Message;
                conexao.Desconectar();
                return false;
            }
        }

        public bool incluirID(int cnx, int idPessoa, int tipo, string titular)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("insert into public.pessoas (");
            sql.Append("id, tipo, titular, celular_ddd, nacionalidade, rg_emissor");
            // The two ints are written into the SQL text as digits; only titular goes through a
            // parameter.
            sql.Append(") values (" + idPessoa.ToString() + "," + tipo.ToString() + ", @titular, '41', 'BRASIL', 'SSP/PR')");

            try
            {
                conexao.Conectar(cnx);

                NpgsqlCommand cmd = new NpgsqlCommand();
                // A null titular is stored as an empty string, not as NULL.
                cmd.Parameters.AddWithValue("@titular", titular ?? "");
                cmd.Connection = conexao.c;
                cmd.CommandText = sql.ToString();

                cmd.ExecuteNonQuery();

                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException ngEx)
            {
                GlobalDesktop.msg = ngEx.Message;
                conexao.Desconectar();
                return false;
            }
        }

        /// <summary>
        /// Rewrites every bound column except id and tipo on the row whose id equals classe.id; the
        /// address columns are not touched. ExecuteNonQuery's row count is not checked, so when no
        /// row matches, the method still returns true.
        /// </summary>
        public bool atualizar(int cnx, Pessoas classe)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("update public.pessoas set");
            sql.Append(" nome = @nome");
            sql.Append(", titular = @titular");
            sql.Append(", cpf = @cpf");
            sql.Append(", rg = @rg");
            sql.Append(", rg_uf = @rg_uf");
            sql.Append(", rg_emissor = @rg_emissor");
            sql.Append(", celular = @celular");
            sql.Append(", celular_ddd = @celular_ddd");
            sql.Append(", email = @email");
            sql.Append(", data_nascimento = @data_nascimento");
            sql.Append(", procedencia_cidade = @procedencia_cidade");
            sql.Append(", procedencia_uf = @procedencia_uf");
            sql.Append(", nacionalidade = @nacionalidade");
            sql.Append(", estado_civil = @estado_civil");
            sql.Append(", casamento_data = @casamento_data");
            sql.Append(", casamento_regime = @casamento_regime");
            sql.Append(", escolaridade = @escolaridade");
            sql.Append(", doenca = @doenca");
            sql.Append(", deficiencia = @deficiencia");

            sql.Append(", trabalho_tipo = @trabalho_tipo");
            sql.Append(", trabalho_empregador = @trabalho_empregador");
            sql.Append(", trabalho_admissao = @trabalho_admissao");
            sql.Append(", trabalho_cargo = @trabalho_cargo");
            sql.Append(", trabalho_renda = @trabalho_renda");
            sql.Append(", outra_renda_descricao = @outra_renda_descricao");
            sql.Append(", outra_renda_valor = @outra_renda_valor");

            sql.Append(", sexo = @sexo");

            // @id comes from classe.id through carregarParametros, so an unset id of 0 targets
            // only a row whose id is 0.
            sql.Append(" where id = @id");

            try
            {
                conexao.Conectar(cnx);

                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd = carregarParametros(cmd, classe);
                cmd.Connection = conexao.c;
                cmd.CommandText = sql.ToString();

                cmd.ExecuteNonQuery();

                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException ngEx)
            {
                GlobalDesktop.msg = ngEx.Message;
                conexao.Desconectar();
                return false;
            }
        }

        /// <summary>
        /// Sets only titular on the row with id idPessoa; a null titular becomes an empty string.
        /// Returns true even when no row has that id, because the affected-row count is ignored.
        /// </summary>
        public bool atualizarTitular(int cnx, int idPessoa, string titular)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("update public.pessoas set");
            sql.Append(" titular = @titular");
            // The id is concatenated as decimal digits, while the value goes through @titular.
            sql.Append(" where id = " + idPessoa.ToString());

            try
            {
                conexao.Conectar(cnx);

                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Parameters.AddWithValue("@titular", titular ?? "");
                cmd.Connection = conexao.c;
                cmd.CommandText = sql.ToString();

                cmd.ExecuteNonQuery();

                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException ngEx)
            {
                GlobalDesktop.msg = ngEx.Message;
                conexao.Desconectar();
                return false;
            }
        }

        /// <summary>
        /// Sets only sexo on the row with id idPessoa, in the same way as atualizarTitular. A null
        /// sexo is stored as an empty string.
        /// </summary>
        public bool atualizarSexo(int cnx, int idPessoa, string sexo)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("update public.pessoas set");
            sql.Append(" sexo = @sexo");
            sql.Append(" where id = " + idPessoa.ToString());

            try
            {
                conexao.Conectar(cnx);

                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Parameters.AddWithValue("@sexo", sexo ?? "");
                cmd.Connection = conexao.c;
                cmd.CommandText = sql.ToString();

                cmd.ExecuteNonQuery();

                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException ngEx)
            {
                GlobalDesktop.msg = ngEx.Message;
                conexao.Desconectar();
                return false;
            }
        }

        /// <summary>
        /// Reads sexo from public.mutuarios, not public.pessoas, matching on cpf, and returns it
        /// trimmed and upper-cased. A stored " m " comes back as "M". When no row matches, the
        /// result is "". A null cpfM is searched as an empty string.
        /// </summary>
        public string sexoMutuario(int cnx, string cpfM)
        {
            string vRetorno = "";
            StringBuilder sqlSelect = new StringBuilder();
            sqlSelect.Append("select sexo");
            sqlSelect.Append(" from public.mutuarios where cpf = @cpf");
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sqlSelect.ToString(), conexao.c);
                cmd.Parameters.AddWithValue("@cpf", cpfM ?? "");
                NpgsqlDataReader dr = cmd.ExecuteReader();
                // When several rows share the cpf, each read overwrites vRetorno, so the value
                // from the last row returned is kept.
                while (dr.Read())
                {
                    // DBNull converts to an empty string here, so a NULL sexo gives "" and not an
                    // exception.
                    vRetorno = dr["sexo"].ToString().Trim();
                }
                conexao.Desconectar();
                return vRetorno.ToUpper();
            }
            catch (NpgsqlException ngEx)
            {
                GlobalDesktop.msg = ngEx.Message;
                conexao.Desconectar();
                // The error path returns whatever was read so far, trimmed but not upper-cased.
                return vRetorno;
            }
        }

        /// <summary>
        /// Deletes the row with the given id, with the id written into the SQL text. Deleting an id
        /// that does not exist still returns true.
        /// </summary>
        public bool excluir(int cnx, int id)
        {
            string sqlDelete = "delete from public.pessoas where id = " + id.ToString();
            try
            {
                conexao.Conectar(cnx);

                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Connection = conexao.c;
                cmd.CommandText = sqlDelete;

                cmd.ExecuteNonQuery();

                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException ngEx)
            {
                GlobalDesktop.msg = ngEx.Message;
                conexao.Desconectar();
                return false;
            }
        }

        /// <summary>
        /// Loads a single Pessoas, address included. condicao is appended verbatim after "from
        /// public.pessoas a", so it must be a full clause such as "where a.id = 5" or an empty
        /// string. Returns null only on NpgsqlException; when no row matches, it returns an empty
        /// instance with id 0 and null strings.
        /// </summary>
        public Pessoas carregar(int cnx, string condicao)
        {
            StringBuilder sqlSelect = new StringBuilder();
            sqlSelect.Append("select id, nome, cpf, rg, rg_uf, rg_emissor, celular, celular_ddd, email, data_nascimento");
            sqlSelect.Append(", procedencia_cidade, procedencia_uf, nacionalidade, estado_civil, casamento_data, casamento_regime");
            sqlSelect.Append(", escolaridade, doenca, deficiencia, sexo, tipo, titular");
            sqlSelect.Append(", trabalho_tipo, trabalho_empregador, trabalho_admissao, trabalho_cargo, trabalho_renda, outra_renda_descricao, outra_renda_valor");
            sqlSelect.Append(", endereco, endereco_numero, endereco_complemento, endereco_cep, endereco_cidade, endereco_uf, endereco_bairro");
            sqlSelect.Append(" from public.pessoas a " + condicao);

            try
            {
                conexao.Conectar(cnx);

                NpgsqlCommand cmd = new NpgsqlCommand(sqlSelect.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                // One instance is created before the loop. When several rows match, each row
                // overwrites every field, so the last row returned wins.
                Pessoas classe = new Pessoas();
                while (dr.Read())
                {
                    // Numeric columns go through their text form into Validacoes.valorInt and
                    // valorDouble; a NULL column reaches those helpers as an empty string.
                    classe.id = Validacoes.valorInt(dr["id"].ToString());
                    classe.titular = dr["titular"].ToString().Trim();
                    classe.nome = dr["nome"].ToString().Trim();
                    classe.cpf = dr["cpf"].ToString().Trim();
                    classe.rg = dr["rg"].ToString().Trim();
                    classe.rg_uf = dr["rg_uf"].ToString().Trim();
                    classe.rg_emissor = dr["rg_emissor"].ToString().Trim();
                    classe.celular = dr["celular"].ToString().Trim();
                    classe.celular_ddd = dr["celular_ddd"].ToString().Trim();
                    classe.email = dr["email"].ToString().Trim();
                    // The date goes through its string form and DateTime.Parse with the current
                    // culture. A NULL column gives "", Parse throws, and the empty catch leaves
                    // the property at its previous value, which is MinValue for the first row.
                    try { classe.data_nascimento = DateTime.Parse(dr["data_nascimento"].ToString()); } catch { }
                    classe.procedencia_cidade = dr["procedencia_cidade"].ToString().Trim();
                    classe.procedencia_uf = dr["procedencia_uf"].ToString().Trim();
                    classe.nacionalidade = dr["nacionalidade"].ToString().Trim();
                    // estado_civil, casamento_regime, escolaridade, doenca and deficiencia are
                    // upper-cased as well as trimmed. The other strings, sexo included, are only
                    // trimmed.
                    classe.estado_civil = dr["estado_civil"].ToString().ToUpper().Trim();
                    try { classe.casamento_data = DateTime.Parse(dr["casamento_data"].ToString()); } catch { }
                    classe.casamento_regime = dr["casamento_regime"].ToString().ToUpper().Trim();
                    classe.escolaridade = dr["escolaridade"].ToString().ToUpper().Trim();
                    classe.doenca = dr["doenca"].ToString().ToUpper().Trim();
                    classe.deficiencia = dr["deficiencia"].ToString().ToUpper().Trim();
                    classe.sexo = dr["sexo"].ToString().Trim();
                    classe.tipo = Validacoes.valorInt(dr["tipo"].ToString());

                    classe.trabalho_tipo = dr["trabalho_tipo"].ToString().Trim();
                    classe.trabalho_empregador = dr["trabalho_empregador"].ToString().Trim();
                    classe.trabalho_cargo = dr["trabalho_cargo"].ToString().Trim();
                    try { classe.trabalho_admissao = DateTime.Parse(dr["trabalho_admissao"].ToString()); } catch { }
                    classe.trabalho_renda = Validacoes.valorDouble(dr["trabalho_renda"].ToString());
                    classe.outra_renda_descricao = dr["outra_renda_descricao"].ToString().Trim();
                    classe.outra_renda_valor = Validacoes.valorDouble(dr["outra_renda_valor"].ToString());

                    // The address columns are read only in this method.
                    classe.endereco = dr["endereco"].ToString().Trim();
                    classe.endereco_numero = dr["endereco_numero"].ToString().Trim();
                    classe.endereco_complemento = dr["endereco_complemento"].ToString().Trim();
                    classe.endereco_cep = dr["endereco_cep"].ToString().Trim();
                    classe.endereco_cidade = dr["endereco_cidade"].ToString().Trim();
                    classe.endereco_uf = dr["endereco_uf"].ToString().Trim();
                    classe.endereco_bairro = dr["endereco_bairro"].ToString().Trim();
                }
                conexao.Desconectar();
                return classe;
            }
            catch (NpgsqlException ngEx)
            {
                GlobalDesktop.msg = ngEx.Message;
                conexao.Desconectar();
                return null;
            }
        }

        /// <summary>
        /// Returns the matching rows as a DataTable for display, or null on NpgsqlException.
        /// condicao and order are concatenated with no separator, so the caller supplies the
        /// spacing, for example "where a.tipo = 1" and " order by a.nome".
        /// </summary>
        public DataTable listarTable(int cnx, string condicao, string order)
        {
            StringBuilder sqlSelect = new StringBuilder();
            // PostgreSQL concat treats NULL arguments as empty, so ddd 41 with number 99999 gives
            // "(41)99999", and a NULL ddd gives "()99999". This column takes the name celular in
            // place of the raw number.
            sqlSelect.Append("select a.id, a.nome, a.cpf, a.rg, a.rg_uf, a.rg_emissor, concat('(',a.celular_ddd,')',a.celular) as celular, a.email, a.data_nascimento");
            sqlSelect.Append(", a.procedencia_cidade, a.procedencia_uf, a.nacionalidade, a.estado_civil, a.casamento_data, a.casamento_regime");
            sqlSelect.Append(", a.escolaridade, a.doenca, a.deficiencia, a.sexo, a.tipo, a.titular");
            // Maps '1' to MASCULINO and '2' to FEMININO. Any other value, NULL included, yields
            // NULL because the CASE has no ELSE.
            sqlSelect.Append(", case a.sexo when '1' then 'MASCULINO' when '2' then 'FEMININO' end as sexo_descricao");
            sqlSelect.Append(" from public.pessoas a " + condicao + order);

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sqlSelect.ToString(), conexao.c);
                DataTable dt = new DataTable();
                // DataTable.Load builds the columns from the reader's schema, so the aliases
                // celular and sexo_descricao become the column names.
                dt.Load(cmd.ExecuteReader());
                NpgsqlDataReader dr = cmd.ExecuteReader();
                conexao.Desconectar();
                return dt;
            }
            catch (NpgsqlException ngEx)
            {
                GlobalDesktop.msg = ngEx.Message;
                conexao.Desconectar();
                return null;
            }
        }

        /// <summary>
        /// Returns one new Pessoas per row, in the order set by condicao and order, which are
        /// joined the same way as in listarTable. No matching rows gives an empty list; null is
        /// returned only on NpgsqlException. Address properties are not selected and stay null.
        /// </summary>
        public List<Pessoas> listar(int cnx, string condicao, string order)
        {
            StringBuilder sqlSelect = new StringBuilder();
            sqlSelect.Append("select a.id, a.nome, a.cpf, a.rg, a.rg_uf, a.rg_emissor, a.celular_ddd, a.celular, a.email, a.data_nascimento");
            sqlSelect.Append(", a.procedencia_cidade, a.procedencia_uf, a.nacionalidade, a.estado_civil, a.casamento_data, a.casamento_regime");
            sqlSelect.Append(", a.escolaridade, a.doenca, a.deficiencia, a.sexo, a.tipo, a.titular");
            sqlSelect.Append(", a.trabalho_tipo, a.trabalho_empregador, a.trabalho_admissao, a.trabalho_cargo, a.trabalho_renda");
            sqlSelect.Append(", a.outra_renda_descricao, a.outra_renda_valor");
            sqlSelect.Append(" from public.pessoas a " + condicao + order);
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sqlSelect.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                List<Pessoas> lstClasse = new List<Pessoas>();
                while (dr.Read())
                {
                    // A fresh instance for each row keeps list entries independent. Reusing one
                    // object would make every entry refer to the same final row.
                    Pessoas classe = new Pessoas();
                    classe.id = Validacoes.valorInt(dr["id"].ToString());
                    classe.titular = dr["titular"].ToString().Trim();
                    classe.nome = dr["nome"].ToString().Trim();
                    classe.cpf = dr["cpf"].ToString().Trim();
                    classe.rg = dr["rg"].ToString().Trim();
                    classe.rg_uf = dr["rg_uf"].ToString().Trim();
                    classe.rg_emissor = dr["rg_emissor"].ToString().Trim();
                    classe.celular = dr["celular"].ToString().Trim();
                    classe.celular_ddd = dr["celular_ddd"].ToString().Trim();
                    classe.email = dr["email"].ToString().Trim();
                    // Same parse-or-skip rule as in carregar: a NULL or unparsable date leaves the
                    // new instance's property at DateTime.MinValue.
                    try { classe.data_nascimento = DateTime.Parse(dr["data_nascimento"].ToString()); } catch { }
                    classe.procedencia_cidade = dr["procedencia_cidade"].ToString().Trim();
                    classe.procedencia_uf = dr["procedencia_uf"].ToString().Trim();
                    classe.nacionalidade = dr["nacionalidade"].ToString().Trim();
                    classe.estado_civil = dr["estado_civil"].ToString().ToUpper().Trim();
                    try { classe.casamento_data = DateTime.Parse(dr["casamento_data"].ToString()); } catch { }
                    classe.casamento_regime = dr["casamento_regime"].ToString().ToUpper();
                    classe.escolaridade = dr["escolaridade"].ToString().ToUpper().Trim();
                    classe.doenca = dr["doenca"].ToString().ToUpper().Trim();
                    classe.deficiencia = dr["deficiencia"].ToString().ToUpper().Trim();
                    classe.sexo = dr["sexo"].ToString().Trim();
                    classe.tipo = Validacoes.valorInt(dr["tipo"].ToString());

                    classe.trabalho_tipo = dr["trabalho_tipo"].ToString().Trim();
                    classe.trabalho_empregador = dr["trabalho_empregador"].ToString().Trim();
                    classe.trabalho_cargo = dr["trabalho_cargo"].ToString().Trim();
                    try { classe.trabalho_admissao = DateTime.Parse(dr["trabalho_admissao"].ToString()); } catch { }
                    classe.trabalho_renda = Validacoes.valorDouble(dr["trabalho_renda"].ToString());
                    classe.outra_renda_descricao = dr["outra_renda_descricao"].ToString().Trim();
                    classe.outra_renda_valor = Validacoes.valorDouble(dr["outra_renda_valor"].ToString());
                    // The object is added only after all fields are set, so a row that throws
                    // partway through is never added.
                    lstClasse.Add(classe);
                }
                conexao.Desconectar();
                return lstClasse;
            }
            catch (NpgsqlException ngEx)
            {
                // The error message is recorded before the finally block disconnects.
                GlobalDesktop.msg = ngEx.Message;
                return null;
            }
            finally
            {
                // finally runs on every exit, including exceptions other than NpgsqlException, so
                // Desconectar is reached on those paths too. On the normal path it runs after the
                // Desconectar call inside the try.
                conexao.Desconectar();
            }
        }
    }
}
