/*
 * Maps rows of the public.imovel table to and from an object of the same shape, using the shared
 * Conexao field for every database call. Each data method builds its SQL text, opens the
 * connection chosen by cnx, runs one command and disconnects. incluir and atualizar both use
 * carregarParametros to bind property values to named placeholders. carregar fills one object from
 * the row whose registro matches. listar reads public.inscricoes into Inscricoes objects, and
 * listarTable returns a DataTable; both take SQL fragments from the caller. Npgsql errors are
 * saved in GlobalDesktop.msg and reported to the caller as false or null.
 */
using TorneLio.DAL;
using TorneLio.Negocios;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TorneLio.Entidades
{
    /// <summary>
    /// Holds one record's column values as public properties and also does the data access for
    /// them. The data methods read and write the Imovel passed in as obj, or create a new one,
    /// rather than using this instance's own properties, so any instance can serve as the gateway.
    /// </summary>
    class Imovel
    {
        /// <summary>
        /// Compared against the registro column in every where clause. incluir leaves it out of its
        /// column list, so its value is not sent when inserting.
        /// </summary>
        public int id { get; set; }
        public int matricula { get; set; }
        public int matricula_anterior { get; set; }
        public string lote { get; set; }
        public string quadra { get; set; }
        public string loteamento { get; set; }
        public string endereco { get; set; }
        public string numero { get; set; }
        public string bairro { get; set; }
        public string cep { get; set; }
        public string metragem { get; set; }
        public string confrontacoes { get; set; }
        public string proprietario_anterior { get; set; }
        public string alteracoes { get; set; }
        public int contratado { get; set; }
        public int escriturado { get; set; }
        public string indicacao { get; set; }
        public double valor { get; set; }
        public int termo_posse { get; set; }
        /// <summary>
        /// The DateTime properties cannot be null. When carregar cannot parse a column they keep
        /// DateTime.MinValue, and atualizar then writes that value back.
        /// </summary>
        public DateTime data_escriturado { get; set; }
        public DateTime data_termop { get; set; }
        public string historico { get; set; }
        public int inscricao { get; set; }
        public int tipo { get; set; }
        public double itbi_valor { get; set; }
        public DateTime itbi_data { get; set; }
        public string itbi_funcionario { get; set; }
        public string itbi_historico { get; set; }
        public int desativado { get; set; }
        public string situacao { get; set; }
        public string observacao { get; set; }
        public int compartilhado { get; set; }
        public int cadastro_imob { get; set; }
        public DateTime data_cadastro { get; set; }

        /// <summary>
        /// These two values and log can also be written on their own, without the other columns, by
        /// atualizarLocalizacao.
        /// </summary>
        public double latitude { get; set; }
        public double longitude { get; set; }
        public string log { get; set; }


        /// <summary>
        /// One Conexao per Imovel instance, used by all of its methods. Each method calls Conectar,
        /// runs its command on conexao.c and then calls Desconectar, so no connection stays open
        /// between calls.
        /// </summary>
        Conexao conexao = new Conexao();

        private NpgsqlCommand carregarParametros(NpgsqlCommand cmd, Imovel obj)
        {
            cmd.Parameters.AddWithValue("@id", obj.id);
            cmd.Parameters.AddWithValue("@matricula", obj.matricula);
            cmd.Parameters.AddWithValue("@matricula_anterior", obj.matricula_anterior);
            cmd.Parameters.AddWithValue("@lote", obj.lote);
            cmd.Parameters.AddWithValue("@quadra", obj.quadra);
            cmd.Parameters.AddWithValue("@loteamento", obj.loteamento);
            cmd.Parameters.AddWithValue("@endereco", obj.endereco);
            cmd.Parameters.AddWithValue("@numero", obj.numero);
            cmd.Parameters.AddWithValue("@bairro", obj.bairro);
            cmd.Parameters.AddWithValue("@cep", obj.cep);
            cmd.Parameters.AddWithValue("@metragem", obj.metragem);
            cmd.Parameters.AddWithValue("@confrontacoes", obj.confrontacoes);
            cmd.Parameters.AddWithValue("@proprietario_anterior", obj.proprietario_anterior);
            cmd.Parameters.AddWithValue("@alteracoes", obj.alteracoes);
            cmd.Parameters.AddWithValue("@contratado", obj.contratado);
            cmd.Parameters.AddWithValue("@escriturado", obj.escriturado);
            cmd.Parameters.AddWithValue("@termo_posse", obj.termo_posse);
            cmd.Parameters.AddWithValue("@indicacao", obj.indicacao);
            cmd.Parameters.AddWithValue("@valor", obj.valor);
            cmd.Parameters.AddWithValue("@termo_posse", obj.termo_posse);
            cmd.Parameters.AddWithValue("@data_escriturado", obj.data_escriturado);
            cmd.Parameters.AddWithValue("@data_termop", obj.data_termop);
            cmd.Parameters.AddWithValue("@historico", obj.historico);
            cmd.Parameters.AddWithValue("@inscricao", obj.inscricao);
            cmd.Parameters.AddWithValue("@tipo", obj.tipo);
            cmd.Parameters.AddWithValue("@itbi_valor", obj.itbi_valor);
            cmd.Parameters.AddWithValue("@itbi_data", obj.itbi_data);
            cmd.Parameters.AddWithValue("@endereco", obj.endereco);
            cmd.Parameters.AddWithValue("@itbi_funcionario", obj.itbi_funcionario);
            cmd.Parameters.AddWithValue("@itbi_historico", obj.itbi_historico);
            cmd.Parameters.AddWithValue("@desativado", obj.desativado);
            cmd.Parameters.AddWithValue("@situacao", obj.situacao);
            cmd.Parameters.AddWithValue("@observacao", obj.observacao);
            cmd.Parameters.AddWithValue("@compartilhado", obj.compartilhado);
            cmd.Parameters.AddWithValue("@cadastro_imob", obj.cadastro_imob);
            cmd.Parameters.AddWithValue("@data_cadastro", obj.data_cadastro);
            cmd.Parameters.AddWithValue("@latitude", obj.latitude);
            cmd.Parameters.AddWithValue("@longitude", obj.longitude);
            cmd.Parameters.AddWithValue("@log", obj.log);
            return cmd;
        }

        /// <summary>
        /// Inserts obj as a new row, with every column except the key. Returns true once
        /// ExecuteNonQuery completes and false after an NpgsqlException. Other exception types are
        /// not caught here: they pass to the caller after finally has disconnected.
        /// </summary>
        public bool incluir(int cnx, Imovel obj)
        {
            StringBuilder query = new StringBuilder();
            query.Append("insert into public.imovel (");
            query.Append("matricula, matricula_anterior, lote, quadra, loteamento");
            query.Append(", endereco, numero, bairro, cep, metragem, confrontacoes, proprietario_anterior");
            query.Append(", alteracoes, contratado, escriturado, indicacao, valor, termo_posse");
            query.Append(", data_escriturado, data_termop, historico, inscricao, tipo");
            query.Append(", itbi_valor, itbi_data, itbi_funcionario, itbi_historico, desativado");
            query.Append(", situacao, observacao, compartilhado, cadastro_imob, data_cadastro");
            query.Append(", latitude, longitude, log");
            query.Append(") values (");
            query.Append("@matricula, @matricula_anterior, @lote, @quadra, @loteamento");
            query.Append(", @endereco, @numero, @bairro, @cep, @metragem, @confrontacoes, @proprietario_anterior");
            query.Append(", @alteracoes, @contratado, @escriturado, @indicacao, @valor, @termo_posse");
            query.Append(", @data_escriturado, @data_termop, @historico, @inscricao, @tipo");
            query.Append(", @itbi_valor, @itbi_data, @itbi_funcionario, @itbi_historico, @desativado");
            query.Append(", @situacao, @observacao, @compartilhado, @cadastro_imob, @data_cadastro");
            query.Append(", @latitude, @longitude, @log");
            query.Append(")");
            try
            {
                // cnx is passed to Conectar unchanged. Each method in this class does the same, so
                // the caller picks the target database with one number.
                conexao.Conectar(cnx);
                NpgsqlCommand command = new NpgsqlCommand();
                // Parameters can be added before CommandText is set because Npgsql matches
                // placeholders to parameters only when the command runs.
                command = carregarParametros(command, obj);
                command.Connection = conexao.c;
                command.CommandText = query.ToString();
                command.ExecuteNonQuery();
                // On success Desconectar runs here and again in finally. Conexao must therefore
                // accept being disconnected when it is already closed.
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException e)
            {
                // The message is stored before the dialog opens, so callers that get false can
                // read GlobalDesktop.msg. The dialog shows the full SQL text next to the error and
                // blocks until the user closes it.
                GlobalDesktop.msg = e.Message.ToString();
                MessageBox.Show(query.ToString() + " - " + e.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                conexao.Desconectar();
            }

        }

        /// <summary>
        /// Overwrites every column of the row whose registro equals obj.id with obj's values. The
        /// affected-row count from ExecuteNonQuery is ignored. For example, obj.id = 0 with no row
        /// 0 updates nothing and still returns true. Properties left at their defaults, such as a
        /// null string or DateTime.MinValue, overwrite the stored values.
        /// </summary>
        public bool atualizar(int cnx, Imovel obj)
        {
            StringBuilder query = new StringBuilder();
            query.Append("update public.imovel set");
            query.Append(" matricula = @matricula, matricula_anterior = @matricula_anterior");
            query.Append(", lote = @lote, quadra = @quadra, loteamento = @loteamento");
            query.Append(", endereco = @endereco, numero = @numero, bairro = @bairro, cep = @cep");
            query.Append(", metragem = @metragem, confrontacoes = @confrontacoes");
            query.Append(", proprietario_anterior = @proprietario_anterior, alteracoes = @alteracoes");
            query.Append(", contratado = @contratado, escriturado = @escriturado");
            query.Append(", indicacao = @indicacao, valor = @valor, termo_posse = @termo_posse");
            query.Append(", data_escriturado = @data_escriturado, data_termop = @data_termop");
            query.Append(", historico = @historico, inscricao = @inscricao, tipo = @tipo");
            query.Append(", itbi_valor = @itbi_valor, itbi_data = @itbi_data");
            query.Append(", itbi_funcionario = @itbi_funcionario, itbi_historico = @itbi_historico");
            query.Append(", desativado = @desativado, situacao = @situacao, observacao = @observacao");
            query.Append(", compartilhado = @compartilhado, cadastro_imob = @cadastro_imob, data_cadastro = @data_cadastro");
            query.Append(", latitude = @latitude, longitude = @longitude, log = @log");
            // @id is bound by carregarParametros from obj.id. The insert's column list omits the
            // key, but this clause needs it.
            query.Append(" where registro = @id");
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand command = new NpgsqlCommand();
                command = carregarParametros(command, obj);
                command.Connection = conexao.c;
                command.CommandText = query.ToString();
                command.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException e)
            {
                MessageBox.Show("String: " + query.ToString() + " - " + e.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                GlobalDesktop.msg = e.Message.ToString();
                return false;
            }
            finally
            {
                conexao.Desconectar();
            }

        }

        /// <summary>
        /// Updates only latitude, longitude and log of one row. lat, lon and log are sent as
        /// parameters. id is an int joined into the text, so the clause reads like "where registro
        /// = 42". Returns true even when no row matches that id.
        /// </summary>
        public bool atualizarLocalizacao(int cnx, int id, double lat, double lon, string log)
        {
            StringBuilder query = new StringBuilder();
            query.Append("update public.imovel set");
            query.Append(" latitude = @lat");
            query.Append(", longitude = @lon");
            query.Append(", log = @log");
            query.Append(" where registro = " + id);
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand command = new NpgsqlCommand();
                command.Parameters.AddWithValue("@lat", lat);
                command.Parameters.AddWithValue("@lon", lon);
                command.Parameters.AddWithValue("@log", log);
                command.Connection = conexao.c;
                command.CommandText = query.ToString();
                command.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException e)
            {
                MessageBox.Show("String: " + query.ToString() + " - " + e.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                GlobalDesktop.msg = e.Message.ToString();
                return false;
            }
            finally
            {
                conexao.Desconectar();
            }

        }

        /// <summary>
        /// Returns a new Imovel filled from the row whose registro equals id. If no row matches,
        /// the loop never runs and the result is an object with defaults (id 0, null strings,
        /// DateTime.MinValue), not null. It returns null only after an NpgsqlException, so callers
        /// should test obj.id rather than only checking for null.
        /// </summary>
        public Imovel carregar(int cnx, int id)
        {
            StringBuilder query = new StringBuilder();
            query.Append("select a.registro, a.matricula, a.matricula_anterior, a.lote, a.quadra, a.loteamento");
            query.Append(", a.endereco, a.numero, a.bairro, a.cep, a.metragem, a.confrontacoes, proprietario_anterior");
            query.Append(", a.alteracoes, a.contratado, a.escriturado, a.indicacao, a.valor, a.termo_posse");
            query.Append(", a.data_escriturado, a.data_termop, a.historico, a.inscricao, a.tipo");
            query.Append(", a.data_atendido, a.data_aguardando, a.data_cancelado");
            query.Append(", a.itbi_valor, a.itbi_data, a.itbi_funcionario, a.itbi_historico, a.desativado");
            query.Append(", a.situacao, a.observacao, a.compartilhado, a.cadastro_imob, a.data_cadastro");
            query.Append(", a.latitude, a.longitude, a.log");
            query.Append(" from public.imovel a where a.registro = " + id);

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand command = new NpgsqlCommand(query.ToString(), conexao.c);
                NpgsqlDataReader dr = command.ExecuteReader();
                Imovel obj = new Imovel();
                // Every row read overwrites the same object. If the query matched several rows,
                // the values of the last row read would remain.
                while (dr.Read())
                {
                    // Numbers are read through their text form and converted by the Validacoes
                    // helpers. Text columns are trimmed, so leading and trailing spaces in the
                    // stored value are not kept.
                    obj.id = Validacoes.valorInt(dr["registro"].ToString());
                    obj.matricula = Validacoes.valorInt(dr["matricula"].ToString());
                    obj.matricula_anterior = Validacoes.valorInt(dr["matricula_anterior"].ToString());
                    obj.lote = dr["lote"].ToString().Trim();
                    obj.quadra = dr["quadra"].ToString().Trim();
                    obj.loteamento = dr["loteamento"].ToString().Trim();
                    obj.endereco = dr["endereco"].ToString().Trim();
                    obj.numero = dr["numero"].ToString().Trim();
                    obj.bairro = dr["bairro"].ToString().Trim();
                    obj.cep = dr["cep"].ToString().Trim();
                    obj.metragem = dr["metragem"].ToString().Trim();
                    obj.confrontacoes = dr["confrontacoes"].ToString().Trim();
                    obj.proprietario_anterior = dr["proprietario_anterior"].ToString().Trim();
                    obj.alteracoes = dr["alteracoes"].ToString().Trim();
                    obj.contratado = Validacoes.valorInt(dr["contratado"].ToString());
                    obj.escriturado = Validacoes.valorInt(dr["escriturado"].ToString());
                    obj.indicacao = dr["indicacao"].ToString().Trim();
                    obj.valor = Validacoes.valorDouble(dr["valor"].ToString());
                    obj.termo_posse = Validacoes.valorInt(dr["termo_posse"].ToString());
                    // A null column reads as DBNull, whose ToString() is the empty string.
                    // DateTime.Parse("") throws FormatException, and the empty catch then leaves
                    // the property at DateTime.MinValue. Parsing follows the current culture's
                    // date format.
                    try { obj.data_escriturado = DateTime.Parse(dr["data_escriturado"].ToString()); } catch { }
                    try { obj.data_termop = DateTime.Parse(dr["data_termop"].ToString()); } catch { }
                    obj.historico = dr["historico"].ToString().Trim();
                    obj.inscricao = Validacoes.valorInt(dr["inscricao"].ToString());
                    obj.tipo = Validacoes.valorInt(dr["tipo"].ToString());
                    obj.itbi_valor = Validacoes.valorDouble(dr["itbi_valor"].ToString());
                    try { obj.itbi_data = DateTime.Parse(dr["itbi_data"].ToString()); } catch { }
                    obj.itbi_funcionario = dr["itbi_funcionario"].ToString().Trim();
                    obj.itbi_historico = dr["itbi_historico"].ToString().Trim();
                    obj.desativado = Validacoes.valorInt(dr["desativado"].ToString());
                    obj.termo_posse = Validacoes.valorInt(dr["termo_posse"].ToString());
                    obj.situacao = dr["situacao"].ToString().Trim();
                    obj.observacao = dr["observacao"].ToString().Trim();
                    obj.compartilhado = Validacoes.valorInt(dr["compartilhado"].ToString());
                    obj.cadastro_imob = Validacoes.valorInt(dr["cadastro_imob"].ToString());
                    try { obj.data_cadastro = DateTime.Parse(dr["data_cadastro"].ToString()); } catch { }
                    obj.latitude = Validacoes.valorDouble(dr["latitude"].ToString());
                    obj.longitude = Validacoes.valorDouble(dr["longitude"].ToString());
                    obj.log = dr["log"].ToString().Trim();
                }
                conexao.Desconectar();
                // On success the connection is closed before returning, and finally closes it once
                // more.
                return obj;
            }
            catch (NpgsqlException e)
            {
                MessageBox.Show("String: " + query.ToString() + " - " + e.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                GlobalDesktop.msg = e.Message.ToString();
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }

        }

        /// <summary>
        /// Reads public.inscricoes, not public.imovel, and returns one Inscricoes per row. The left
        /// joins add names and documents from public.pessoas for id_titular1 and id_titular2, and a
        /// descricao from public.faixa_salarial. A missing match leaves those columns null, and
        /// they come back as empty strings.
        /// </summary>
        public List<Inscricoes> listar(int cnx, string condicao, string order)
        {
            StringBuilder query = new StringBuilder();
            query.Append("select a.id, a.inscricao, a.data_inscricao, a.situacao, a.id_titular1, a.id_titular2, a.desativada");
            query.Append(", a.ultima_atualizacao, a.proxima_atualizacao, a.forma_atendimento, a.sistema");
            query.Append(", a.pessoas_total, a.renda_total, a.renda_media, a.faixa_salarial, a.prioridade, a.prioridade_motivo");
            query.Append(", a.termo_posse, a.termo_posse_data, a.termo_posse_observacao, a.ocupacao, a.ocupacao_nome");
            query.Append(", a.data_atendido, a.data_aguardando, a.data_cancelado");
            query.Append(", a.moradia_tipo_construcao, a.moradia_situacao, a.moradia_valor_aluguel");
            query.Append(", a.moradia_area_pma, a.moradia_area_pma_desde, a.log1");
            // Turns situacao codes 1 to 5 into text labels in SQL. Any other code, or null,
            // produces a null situacao_descricao, which is read as an empty string.
            query.Append(", case a.situacao when 1 then 'AGUARDANDO' when 2 then 'ATENDIDO' when 3 then 'CANCELADO' when 4 then 'DUPLICADO' when 5 then 'EXCLUIDO' end as situacao_descricao");
            query.Append(", a.endereco, a.endereco_numero, a.endereco_complemento, a.endereco_cep");
            query.Append(", a.endereco_cidade, a.endereco_uf, a.endereco_bairro");
            query.Append(", b.nome as t1_nome, b.cpf as t1_cpf, b.rg as t1_rg");
            query.Append(", c.nome as t2_nome, c.cpf as t2_cpf, c.rg as t2_rg, d.descricao");
            query.Append(" from public.inscricoes a");
            query.Append(" left join public.pessoas b on a.id_titular1=b.id");
            query.Append(" left join public.pessoas c on a.id_titular2=c.id");
            query.Append(" left join public.faixa_salarial d on a.faixa_salarial=d.grupo");
            // condicao follows a single space and order follows condicao with no separator. So
            // condicao carries its own keyword and order its own leading space. For example,
            // "where a.situacao = 1" and " order by a.id" give "... d.grupo where a.situacao = 1
            // order by a.id". Both may be empty strings.
            query.Append(" " + condicao + order);
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand command = new NpgsqlCommand(query.ToString(), conexao.c);
                NpgsqlDataReader dr = command.ExecuteReader();
                // A query that matches nothing returns this empty list, not null. Null means an
                // NpgsqlException occurred.
                List<Inscricoes> lista = new List<Inscricoes>();
                while (dr.Read())
                {
                    Inscricoes linha = new Inscricoes();
                    // id uses int.Parse, while the other numbers use Validacoes. Text that is not
                    // a number throws FormatException, which the NpgsqlException handler below
                    // does not catch.
                    linha.id = int.Parse(dr["id"].ToString());
                    linha.inscricao = Validacoes.valorInt(dr["inscricao"].ToString());
                    try { linha.data_inscricao = DateTime.Parse(dr["data_inscricao"].ToString()); } catch { }
                    linha.situacao = Validacoes.valorInt(dr["situacao"].ToString());
                    linha.situacao_descricao = dr["situacao_descricao"].ToString().Trim();
                    linha.id_titular1 = Validacoes.valorInt(dr["id_titular1"].ToString());
                    linha.id_titular2 = Validacoes.valorInt(dr["id_titular2"].ToString());
                    linha.desativada = Validacoes.valorInt(dr["desativada"].ToString());
                    try { linha.ultima_atualizacao = DateTime.Parse(dr["ultima_atualizacao"].ToString()); } catch { }
                    linha.proxima_atualizacao = dr["proxima_atualizacao"].ToString().Trim();
                    linha.forma_atendimento = dr["forma_atendimento"].ToString().Trim();
                    linha.pessoas_total = Validacoes.valorInt(dr["pessoas_total"].ToString());
                    linha.renda_total = Validacoes.valorDouble(dr["renda_total"].ToString());
                    linha.renda_media = Validacoes.valorDouble(dr["renda_media"].ToString());
                    linha.faixa_salarial = Validacoes.valorInt(dr["faixa_salarial"].ToString());
                    // descricao comes from the faixa_salarial join. A faixa_salarial value with no
                    // matching grupo gives an empty description.
                    linha.faixaSalarialDescricao = dr["descricao"].ToString().Trim();
                    linha.prioridade = Validacoes.valorInt(dr["prioridade"].ToString());
                    linha.prioridade_motivo = dr["prioridade_motivo"].ToString().Trim();
                    linha.termo_posse = Validacoes.valorInt(dr["termo_posse"].ToString());
                    try { linha.termo_posse_data = DateTime.Parse(dr["termo_posse_data"].ToString()); } catch { }
                    linha.termo_posse_observacao = dr["termo_posse_observacao"].ToString().Trim();
                    linha.ocupacao = Validacoes.valorInt(dr["ocupacao"].ToString());
                    linha.ocupacao_nome = dr["ocupacao_nome"].ToString().Trim();
                    try { linha.data_atendido = DateTime.Parse(dr["data_atendido"].ToString()); } catch { }
                    try { linha.data_cancelado = DateTime.Parse(dr["data_cancelado"].ToString()); } catch { }
                    try { linha.data_aguardando = DateTime.Parse(dr["data_aguardando"].ToString()); } catch { }
                    linha.sistema = Validacoes.valorInt(dr["sistema"].ToString());
                    linha.moradia_tipo_construcao = dr["moradia_tipo_construcao"].ToString().Trim();
                    linha.moradia_situacao = dr["moradia_situacao"].ToString().Trim();
                    linha.moradia_valor_aluguel = Validacoes.valorDouble(dr["moradia_valor_aluguel"].ToString());
                    linha.moradia_area_pma = Validacoes.valorInt(dr["moradia_area_pma"].ToString());
                    linha.moradia_area_pma_desde = dr["moradia_area_pma_desde"].ToString().Trim();
                    linha.endereco = dr["endereco"].ToString().Trim();
                    linha.endereco_numero = dr["endereco_numero"].ToString().Trim();
                    linha.endereco_complemento = dr["endereco_complemento"].ToString().Trim();
                    linha.endereco_cep = dr["endereco_cep"].ToString().Trim();
                    linha.endereco_cidade = dr["endereco_cidade"].ToString().Trim();
                    linha.endereco_uf = dr["endereco_uf"].ToString().Trim();
                    linha.endereco_bairro = dr["endereco_bairro"].ToString().Trim();
                    // The t1_ and t2_ aliases keep the two joined pessoas rows apart. Without
                    // them, both joins would return columns named nome, cpf and rg.
                    linha.titular1Nome = dr["t1_nome"].ToString().Trim();
                    linha.titular1CPF = dr["t1_cpf"].ToString().Trim();
                    linha.titular1RG = dr["t1_rg"].ToString().Trim();
                    linha.titular2Nome = dr["t2_nome"].ToString().Trim();
                    linha.titular2CPF = dr["t2_cpf"].ToString().Trim();
                    linha.titular2RG = dr["t2_rg"].ToString().Trim();
                    linha.log1 = dr["log1"].ToString().Trim();
                    lista.Add(linha);
                }
                conexao.Desconectar();
                return lista;
            }
            catch (NpgsqlException e)
            {
                MessageBox.Show("String: " + query.ToString() + " - " + e.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                GlobalDesktop.msg = e.Message.ToString();
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Returns a DataTable of summary columns from public.imovel, left-joined to
        /// public.contratos on matricula. A row with several matching contratos rows appears once
        /// for each, and a row with none appears once with null contract columns. The DataTable
        /// keeps the database column names, so callers such as grids bind to names like registro
        /// and cpf.
        /// </summary>
        public System.Data.DataTable listarTable(int cnx, string condicao, string order)
        {
           
            string query = "select a.registro, a.matricula, a.indicacao, a.endereco, a.numero, a.cep";
            query += ", a.desativado, a.situacao, a.cadastro_imob, b.contrato,  b.data,  b.nome, b.cpf";
            query += " from public.imovel a";
            query += " left join public.contratos b on a.matricula = b.matricula";
            // No space is added before condicao here, unlike in listar. The fragment must start
            // with one, for example " where a.desativado = 0", followed by an order such as "
            // order by a.matricula".
            query = query + condicao + order;
            
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand command = new NpgsqlCommand(query, conexao.c);
                System.Data.DataTable dt = new System.Data.DataTable();
                // DataTable.Load reads the reader to its end and builds the columns from the
                // result's schema. An empty result still gives a table with columns and no rows.
                dt.Load(command.ExecuteReader());
                NpgsqlDataReader dr = command.ExecuteReader();
                conexao.Desconectar();
                return dt;
            }
            catch (NpgsqlException e)
            {
                // This method shows no dialog. The caller gets null and finds the error text in
                // GlobalDesktop.msg.
                GlobalDesktop.msg = e.Message.ToString();
                // The method has no finally block, so the error path closes the connection here
                // before returning.
                conexao.Desconectar();
                return null;
            }
        }


    }

}
