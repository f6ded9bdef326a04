/*
 * Keeps one row of the public.contratos table as a set of mutable properties, and the same class
 * also reads and writes that table. Each data method connects through the instance's Conexao using
 * the caller's cnx selector and runs SQL through Npgsql. It then either copies reader columns into
 * new Contratos objects or loads the raw result into a DataTable, and disconnects before
 * returning. The single-record lookups return one object that holds the last row read, or default
 * values when nothing matched. The list and table methods return every row. When a read fails with
 * NpgsqlException, the message is stored in GlobalDesktop.msg and the method returns null, so
 * callers must tell null (an error) apart from an empty result. atualizarSituacao writes the sit_
 * situation columns back, matching rows by contract number.
 */
using TorneLio.DAL;
using TorneLio.Negocios;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace TorneLio.Entidades
{
    public class Contratos
    {
        /// <summary>
        /// Connection helper owned by this instance. Each data method calls Conectar(cnx) on it
        /// before building a command on its c member, and calls Desconectar afterwards. Objects
        /// returned by the loaders are new instances, so each carries its own Conexao.
        /// </summary>
        private Conexao conexao = new Conexao();

        #region Get | Set
        /// <summary>
        /// Holds the registro column. carregar filters on it, and every loader fills it with
        /// int.Parse rather than a Validacoes helper.
        /// </summary>
        public int id { get; set; }

        public int tipo { get; set; }

        public int tipo_juros { get; set; }
        
        /// <summary>
        /// Contract number, kept apart from id. carregarDados, pesquisarContratoCPF and
        /// atualizarSituacao select or update rows by this column instead of registro.
        /// </summary>
        public int contrato { get; set; }

        public int financia { get; set; }

        /// <summary>
        /// Integer flag. atualizarSituacao writes it from its quitadoC argument in the same
        /// statement as the sit_ counters.
        /// </summary>
        public int quitado { get; set; }

        public int ent_escr { get; set; }

        /// <summary>
        /// Stays at DateTime.MinValue whenever the loaded column is null or cannot be parsed,
        /// because the loaders swallow DateTime.Parse failures.
        /// </summary>
        public DateTime data { get; set; }

        #region Nome
        public string nome { get; set; }

        public string rg { get; set; }

        public string cpf { get; set; }

        public string escrit_nome { get; set; }

        public string escrit_rg { get; set; }

        public string escrit_cpf { get; set; }

        public string conjuge { get; set; }

        public string rg_conj { get; set; }

        public string cpf_conj { get; set; }

        public string escrit_nome_conjuge { get; set; }

        public string escrit_rg_conjuge { get; set; }

        public string escrit_cpf_conjuge { get; set; }        
        #endregion

        #region Morador
        public string morador { get; set; }

        public string moracpf { get; set; }

        public DateTime moracp { get; set; }        
        #endregion

        #region Contatos        
        public string fone { get; set; }

        public string fone2 { get; set; }
        #endregion

        #region Valores
        public double valor_fina { get; set; }
                
        /// <summary>
        /// Read as text and converted with Validacoes.valorInt by carregar and listar.
        /// </summary>
        public int matricula { get; set; }

        public string observ { get; set; }

        public double txmulta { get; set; }
        #endregion

        public int price { get; set; }
        
        public DateTime data_escr { get; set; }

        #region Situacao
        
        /// <summary>
        /// The counters and amounts from here through sit_vencto are the columns that
        /// atualizarSituacao rewrites for a contract.
        /// </summary>
        public int sit_parcelas { get; set; }

        public int sit_parcpagas { get; set; }

        public int sit_parcresta { get; set; }

        public int sit_parcatrasa { get; set; }

        public double sit_valorresta { get; set; }

        public double sit_valoratrasa { get; set; }
        
        /// <summary>
        /// atualizarSituacao writes this from its Ultimo argument. Among the readers, only
        /// listarTableAtualizacao returns it, as a DataTable column.
        /// </summary>
        public DateTime sit_ultimopagto { get; set; }

        public DateTime sit_vencto { get; set; }        
        #endregion

        #region Contato 1
        public string cont1_nome { get; set; }

        public string cont1_rg { get; set; }

        public string cont1_cpf { get; set; }

        public int cont1_ddd1 { get; set; }

        public int cont1_ddd2 { get; set; }

        public string cont1_fone1 { get; set; }

        public string cont1_fone2 { get; set; }

        public string cont1_conjuge { get; set; }

        public string cont1_rg_conjuge { get; set; }

        public string cont1_cpf_conjuge { get; set; }

        public DateTime cont1_data_nascto { get; set; }

        public DateTime cont1_data_nascto_conjuge { get; set; }        
        #endregion

        #region Contato 2
        public string cont2_nome { get; set; }

        public string cont2_rg { get; set; }

        public string cont2_cpf { get; set; }

        public int cont2_ddd1 { get; set; }

        public int cont2_ddd2 { get; set; }

        public string cont2_fone1 { get; set; }

        public string cont2_fone2 { get; set; }

        public string cont2_conjuge { get; set; }

        public string cont2_rg_conjuge { get; set; }

        public string cont2_cpf_conjuge { get; set; }

        public DateTime cont2_data_nascto { get; set; }

        public DateTime cont2_data_nascto_conjuge { get; set; }        
        #endregion

        public int contrato_semjuros { get; set; }

        public int repactuado { get; set; }

        public int bloqueado { get; set; }

        #region Quitado
        public string quitado_nome { get; set; }

        public string quitado_rg { get; set; }

        public string quitado_cpf { get; set; }

        public string quitado_nome_conjuge { get; set; }

        public string quitado_rg_conjuge { get; set; }

        public string quitado_cpf_conjuge { get; set; }

        public DateTime quitado_data_compra { get; set; }

        public DateTime quitado_data_emissao { get; set; }

        public string quitado_telefone { get; set; }

        public string quitado_telefone_conjuge { get; set; }
        #endregion

        #region Novo
        public double sit_valorparcela { get; set; }

        public double sit_valorinicial { get; set; }

        public double sit_valorjuros { get; set; }

        public double sit_valormulta { get; set; }

        public double sit_valorpago { get; set; }

        public double sit_valorfinancia { get; set; }

        public double sit_valorjurospoupanca { get; set; }

        public double sit_valoratrasadoinicial { get; set; }
        #endregion

        public string quitacoes_emitidas { get; set; }

        public DateTime cont2_data { get; set; }
        
        public int quitacoes_copias { get; set; }
        
        public double registro_contrato_valor { get; set; }
        
        public int registro_contrato_pago { get; set; }

        public double escritura_valor { get; set; }

        public int escritura_pago { get; set; }

        public double registro_escritura_valor { get; set; }

        public int registro_escritura_pago { get; set; }

        public int criar_boleto_diferenca { get; set; }

        public int registro_cartorio { get; set; }

        public DateTime registro_cartorio_data { get; set; }
        
        public int sit_dias_atraso { get; set; }

        /// <summary>
        /// listarTableAtualizacao leaves out rows where this column equals 1.
        /// </summary>
        public int cancelado { get; set; }

        public string cancelado_historico { get; set; }

        public string financia_historico { get; set; }

        /// <summary>
        /// Filled by carregar and carregarDados exactly as stored, without trimming.
        /// </summary>
        public string email { get; set; }

        public DateTime data_original_contrato { get; set; }

        public DateTime data_nascto { get; set; }

        public DateTime data_nascto_conj { get; set; }
        
        public DateTime escrit_data_nascto { get; set; }

        public string escrit_fone { get; set; }

        public DateTime escrit_data_nascto_conjuge { get; set; }

        public string escrit_fone_conjuge { get; set; }

        public string qualificacao_titular1 { get; set; }
        public string qualificacao_titular2 { get; set; }

        /// <summary>
        /// carregar fills this through Validacoes.valorInt from the column's string form.
        /// </summary>
        public int tit1_ddd { get; set; }
        public string tit1_rg_emissor { get; set; }
        public string tit1_natural_cidade { get; set; }
        public string tit1_natural_uf { get; set; }
        public string tit1_nacionalidade { get; set; }
        public string tit1_estado_civil { get; set; }
        public DateTime tit1_casamento_data { get; set; }
        public string tit1_casamento_regime { get; set; }
        public string tit1_profissao { get; set; }
        public string tit1_escolaridade { get; set; }
        public string tit1_doenca { get; set; }
        public string tit1_deficiencia { get; set; }

        public int tit2_ddd { get; set; }
        public string tit2_rg_emissor { get; set; }
        public string tit2_natural_cidade { get; set; }
        public string tit2_natural_uf { get; set; }
        public string tit2_nacionalidade { get; set; }
        public string tit2_estado_civil { get; set; }
        public string tit2_profissao { get; set; }
        public string tit2_escolaridade { get; set; }
        public string tit2_doenca { get; set; }
        public string tit2_deficiencia { get; set; }

        public string tit1_sexo { get; set; }
        public string tit2_sexo { get; set; }
        
        public int escrit_ddd1 { get; set; }
        public int escrit_ddd2 { get; set; }        
        #endregion

        /// <summary>
        /// Loads the summary columns of the row whose registro equals id into a new Contratos.
        /// Because id is an int, concatenating it into the SQL inserts only digits. Each Read
        /// overwrites the same object, so if several rows matched, the last one wins. With no
        /// match, the object comes back with defaults (id 0, null strings, DateTime.MinValue)
        /// rather than null. Null is returned only after an NpgsqlException.
        /// </summary>
        public Contratos carregar(int cnx, int id)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" select a.registro, a.data, a.nome, a.cpf, a.contrato, a.financia, a.quitado, a.cont1_nome");
            sql.Append(", a.txmulta, a.sit_parcelas, a.sit_vencto, a.sit_parcpagas, a.sit_parcresta");
            sql.Append(", a.sit_parcatrasa, a.sit_valorresta, a.sit_valoratrasa, a.ent_escr, a.registro_cartorio, a.matricula");
            sql.Append(", a.email, a.fone, a.tit1_ddd");
            sql.Append(" from public.contratos a where a.registro = " + id);

            try
            {
                // Must come before the command is built, since the command takes conexao.c as its
                // connection.
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sql.ToString(), conexao.c);
                NpgsqlDataReader interReader = cmd.ExecuteReader();
                Contratos classe = new Contratos();

                while (interReader.Read())
                {
                    // registro is parsed with int.Parse, so a value that is not a whole number
                    // throws FormatException. That is not an NpgsqlException, so it passes the
                    // catch below, and only the finally block runs.
                    classe.id = int.Parse(interReader["registro"].ToString());                    
                    classe.nome = interReader["nome"].ToString();
                    classe.cont1_nome = interReader["cont1_nome"].ToString();
                    classe.cpf = interReader["cpf"].ToString();
                    classe.contrato = Validacoes.valorInt(interReader["contrato"].ToString());
                    classe.financia = Validacoes.valorInt(interReader["financia"].ToString());
                    // If sit_vencto is null, DBNull.ToString() gives an empty string and
                    // DateTime.Parse throws. The empty catch then leaves the property at
                    // DateTime.MinValue instead of failing the whole load.
                    try { classe.sit_vencto = DateTime.Parse(interReader["sit_vencto"].ToString()); } catch { }
                    try { classe.data = DateTime.Parse(interReader["data"].ToString()); } catch { }
                    // Numeric columns pass through their string form to the Validacoes helpers
                    // instead of being cast from the reader value.
                    classe.txmulta = Validacoes.valorDouble(interReader["txmulta"].ToString());                    
                    classe.quitado = Validacoes.valorInt(interReader["quitado"].ToString());
                    classe.sit_parcelas = Validacoes.valorInt(interReader["sit_parcelas"].ToString());
                    classe.sit_parcpagas = Validacoes.valorInt(interReader["sit_parcpagas"].ToString());
                    classe.sit_parcresta = Validacoes.valorInt(interReader["sit_parcresta"].ToString());
                    classe.sit_parcatrasa = Validacoes.valorInt(interReader["sit_parcatrasa"].ToString());
                    classe.sit_valorresta = Validacoes.valorDouble(interReader["sit_valorresta"].ToString());
                    classe.sit_valoratrasa = Validacoes.valorDouble(interReader["sit_valoratrasa"].ToString());
                    classe.ent_escr = Validacoes.valorInt(interReader["ent_escr"].ToString());
                    classe.registro_cartorio = Validacoes.valorInt(interReader["registro_cartorio"].ToString());
                    classe.matricula = Validacoes.valorInt(interReader["matricula"].ToString());
                    classe.email = interReader["email"].ToString();
                    classe.tit1_ddd = Validacoes.valorInt(interReader["tit1_ddd"].ToString());
                    classe.fone = interReader["fone"].ToString();
                }
                // Disconnects before the return value leaves the method. The finally block calls
                // Desconectar again, and that call also covers paths that leave by an exception.
                conexao.Desconectar();
                return classe;
            }
            catch (NpgsqlException ex)
            {
                // Only database errors are caught here. The caller receives null and must read
                // GlobalDesktop.msg to learn why.
                GlobalDesktop.msg = ex.Message;
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Looks up by contract number rather than registro and fills only id, contrato and email.
        /// Since Ncontrato is an int, the concatenated filter holds only digits. No match returns
        /// an object with id 0 and a null email. Several matches leave the values of the last row
        /// read.
        /// </summary>
        public Contratos carregarDados(int cnx, int Ncontrato)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" select registro, contrato, email");
            sql.Append(" from public.contratos where contrato = " + Ncontrato);

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sql.ToString(), conexao.c);
                NpgsqlDataReader interReader = cmd.ExecuteReader();
                Contratos classe = new Contratos();

                while (interReader.Read())
                {
                    classe.id = int.Parse(interReader["registro"].ToString());
                    // int.Parse is enough here because the WHERE clause only returns rows whose
                    // contrato equals Ncontrato.
                    classe.contrato = int.Parse(interReader["contrato"].ToString());
                    classe.email = interReader["email"].ToString();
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
        /// Returns a contract in which the trimmed cpf argument equals any of eight trimmed
        /// columns: cpf, cpf_conj, cont1_cpf, cont1_cpf_conjuge, cont2_cpf, cont2_cpf_conjuge,
        /// escrit_cpf and escrit_cpf_conjuge. For example, an argument of "  12345 " becomes
        /// "12345" and still matches a stored "12345   ", because the SQL trims the column too.
        /// When several contracts match, only the last row read is kept. pesquisarListaCPF runs the
        /// same search and returns all of them. A null argument throws at Trim before any
        /// connection is opened.
        /// </summary>
        public Contratos pesquisarCPF(int cnx, string cpf)
        {
            cpf = cpf.Trim();
            StringBuilder sql = new StringBuilder();
            sql.Append(" select registro, nome, cpf, contrato, data");
            sql.Append(" from public.contratos ");
            sql.Append(" where trim(cpf)=@cpf or trim(cpf_conj)=@cpf");
            sql.Append(" or trim(cont1_cpf)=@cpf or trim(cont1_cpf_conjuge)=@cpf");
            sql.Append(" or trim(cont2_cpf)=@cpf or trim(cont2_cpf_conjuge)=@cpf");
            sql.Append(" or trim(escrit_cpf)=@cpf or trim(escrit_cpf_conjuge)=@cpf");

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sql.ToString(), conexao.c);
                // One named parameter serves all eight comparisons, so the value is sent as data
                // and never concatenated into the SQL.
                cmd.Parameters.AddWithValue("@cpf", cpf);
                NpgsqlDataReader interReader = cmd.ExecuteReader();
                Contratos classe = new Contratos();

                while (interReader.Read())
                {
                    classe.id = int.Parse(interReader["registro"].ToString());
                    classe.nome = interReader["nome"].ToString();
                    classe.cpf = interReader["cpf"].ToString();
                    classe.contrato = Validacoes.valorInt(interReader["contrato"].ToString());
                    try { classe.data = DateTime.Parse(interReader["data"].ToString()); } catch { }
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
        /// Returns the row whose main cpf column and contract number both match. Unlike
        /// pesquisarCPF, it does not check the spouse, cont1, cont2 or escrit columns. A number and
        /// cpf that do not belong to the same row give an object whose id stays 0. Null comes back
        /// only on a database error.
        /// </summary>
        public Contratos pesquisarContratoCPF(int cnx, int numero, string cpf)
        {
            cpf = cpf.Trim();
            StringBuilder sql = new StringBuilder();
            sql.Append(" select registro, nome, cpf, contrato, data, financia, sit_vencto");
            sql.Append(" from public.contratos ");
            // The cpf goes in as a parameter. numero is an int, so concatenating it adds only
            // digits.
            sql.Append(" where trim(cpf)=@cpf and contrato=" + numero);

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sql.ToString(), conexao.c);
                cmd.Parameters.AddWithValue("@cpf", cpf);
                NpgsqlDataReader interReader = cmd.ExecuteReader();
                Contratos classe = new Contratos();

                while (interReader.Read())
                {
                    classe.id = int.Parse(interReader["registro"].ToString());
                    classe.nome = interReader["nome"].ToString();
                    classe.cpf = interReader["cpf"].ToString();
                    classe.contrato = Validacoes.valorInt(interReader["contrato"].ToString());
                    classe.financia = Validacoes.valorInt(interReader["financia"].ToString());
                    // sit_vencto and financia are read here, beyond what pesquisarCPF fills. A
                    // null sit_vencto leaves DateTime.MinValue.
                    try { classe.sit_vencto = DateTime.Parse(interReader["sit_vencto"].ToString()); } catch { }
                    try { classe.data = DateTime.Parse(interReader["data"].ToString()); } catch { }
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
        /// Same eight-column cpf search as pesquisarCPF, but it keeps one Contratos per matching
        /// row. There is no ORDER BY, so the list comes in whatever order the database returns it.
        /// An empty list means no match. Null means an NpgsqlException, with the message in
        /// GlobalDesktop.msg.
        /// </summary>
        public List<Contratos> pesquisarListaCPF(int cnx, string cpf)
        {
            cpf = cpf.Trim();
            StringBuilder sql = new StringBuilder();
            sql.Append(" select registro, nome, cpf, contrato, data");
            sql.Append(" from public.contratos ");
            sql.Append(" where trim(cpf)=@cpf or trim(cpf_conj)=@cpf");
            sql.Append(" or trim(cont1_cpf)=@cpf or trim(cont1_cpf_conjuge)=@cpf");
            sql.Append(" or trim(cont2_cpf)=@cpf or trim(cont2_cpf_conjuge)=@cpf");
            sql.Append(" or trim(escrit_cpf)=@cpf or trim(escrit_cpf_conjuge)=@cpf");

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sql.ToString(), conexao.c);
                cmd.Parameters.AddWithValue("@cpf", cpf);
                NpgsqlDataReader interReader = cmd.ExecuteReader();
                List<Contratos> lista = new List<Contratos>();

                while (interReader.Read())
                {
                    // A new instance per row is required. Reusing one object would make every list
                    // entry the same reference, each showing the last row.
                    var item = new Contratos();
                    item.id = int.Parse(interReader["registro"].ToString());
                    item.nome = interReader["nome"].ToString();
                    item.cpf = interReader["cpf"].ToString();
                    item.contrato = Validacoes.valorInt(interReader["contrato"].ToString());
                    try { item.data = DateTime.Parse(interReader["data"].ToString()); } catch { }
                    lista.Add(item);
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

        /// <summary>
        /// Writes the computed installment situation back to every row whose contrato equals
        /// contratoN, passing all values as parameters. Total goes to sit_parcelas, Pagas to
        /// sit_parcpagas, Restantes to sit_parcresta, Atrasadas to sit_parcatrasa, Ultimo to
        /// sit_ultimopagto and Vencimento to sit_vencto. There is no catch, so a database error
        /// reaches the caller after finally disconnects, and GlobalDesktop.msg is left unchanged. A
        /// number that matches no row updates nothing, and no error is raised.
        /// </summary>
        public void atualizarSituacao(int cnx, int contratoN, int quitadoC, int Total, int Pagas, int Restantes, int Atrasadas, DateTime Ultimo, DateTime Vencimento, double valorRestante, double valorAtrasado)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("update public.contratos set");
            sql.Append(" quitado = @quitado");
            sql.Append(", sit_parcelas = @Total");
            sql.Append(", sit_parcpagas = @Pagas");
            sql.Append(", sit_parcresta = @Restantes");
            sql.Append(", sit_parcatrasa = @Atrasadas");
            sql.Append(", sit_valorresta = @valorRestante");
            sql.Append(", sit_valoratrasa = @valorAtrasado");
            sql.Append(", sit_ultimopagto = @Ultimo");
            sql.Append(", sit_vencto = @Vencimento");
            sql.Append(" where contrato = @contratoN");

            try
            {
                conexao.Conectar(cnx);
                // The command starts empty. Its parameters, connection and text are set before
                // ExecuteNonQuery, which is the only point where all three are needed.
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Parameters.AddWithValue("@contratoN", contratoN);
                cmd.Parameters.AddWithValue("@quitado", quitadoC);
                cmd.Parameters.AddWithValue("@Total", Total);
                cmd.Parameters.AddWithValue("@Pagas", Pagas);
                cmd.Parameters.AddWithValue("@Restantes", Restantes);
                cmd.Parameters.AddWithValue("@Atrasadas", Atrasadas);
                cmd.Parameters.AddWithValue("@Ultimo", Ultimo);
                cmd.Parameters.AddWithValue("@Vencimento", Vencimento);
                cmd.Parameters.AddWithValue("@valorRestante", valorRestante);
                cmd.Parameters.AddWithValue("@valorAtrasado", valorAtrasado);
                cmd.Connection = conexao.c;
                cmd.CommandText = sql.ToString();
                // The affected-row count that ExecuteNonQuery returns is not used, so the caller
                // gets no signal of how many rows changed.
                cmd.ExecuteNonQuery();
                conexao.Desconectar();
            }
            finally
            {
                conexao.Desconectar();
            }
        }
        
        /// <summary>
        /// Returns one Contratos per row, with the wider column set used for listings. condicao and
        /// order are pasted as written after "public.contratos a ". order follows condicao with no
        /// separator, so it needs its own leading space. For example, condicao "where a.quitado =
        /// 0" with order " order by a.nome" gives "...contratos a where a.quitado = 0 order by
        /// a.nome". Two empty strings list every row with no ordering.
        /// </summary>
        public List<Contratos> listar(int cnx, string condicao, string order)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" select a.registro, a.data, a.nome, a.cpf, a.contrato, a.financia, a.quitado, a.cont1_nome");
            sql.Append(", a.txmulta, a.sit_parcelas, a.sit_vencto, a.sit_parcpagas, a.sit_parcresta");
            sql.Append(", a.sit_parcatrasa, a.sit_valorresta, a.sit_valoratrasa, ent_escr, registro_cartorio, matricula");
            sql.Append(", a.valor_fina, a.sit_valorpago, a.sit_valorfinancia, a.sit_parcelas, a.sit_valorparcela");
            sql.Append(", a.conjuge, a.cpf_conj, a.cont1_cpf, a.escrit_nome, a.escrit_cpf, a.fone, a.fone2");
            sql.Append(", a.escrit_nome_conjuge, a.escrit_cpf_conjuge");
            sql.Append(" from public.contratos a " + condicao + order);

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sql.ToString(), conexao.c);
                NpgsqlDataReader interReader = cmd.ExecuteReader();
                List<Contratos> lista = new List<Contratos>();

                while (interReader.Read())
                {
                    var item = new Contratos();
                    item.id = int.Parse(interReader["registro"].ToString());
                    // Every text column is trimmed here. carregar and the cpf searches do not
                    // trim, so the same contract can come back with trailing spaces from those
                    // methods and without them from this one.
                    item.nome = interReader["nome"].ToString().Trim();
                    item.cpf = interReader["cpf"].ToString().Trim();
                    item.conjuge = interReader["conjuge"].ToString().Trim();
                    item.cpf_conj = interReader["cpf_conj"].ToString().Trim();
                    item.cont1_nome = interReader["cont1_nome"].ToString().Trim();
                    item.cont1_cpf = interReader["cont1_cpf"].ToString().Trim();
                    item.escrit_nome = interReader["escrit_nome"].ToString().Trim();
                    item.escrit_cpf = interReader["escrit_cpf"].ToString().Trim();
                    item.escrit_nome_conjuge = interReader["escrit_nome_conjuge"].ToString().Trim();
                    item.escrit_cpf_conjuge = interReader["escrit_cpf_conjuge"].ToString().Trim();
                    item.contrato = Validacoes.valorInt(interReader["contrato"].ToString());
                    item.fone = interReader["fone"].ToString().Trim();
                    item.fone2 = interReader["fone2"].ToString().Trim();
                    item.financia = Validacoes.valorInt(interReader["financia"].ToString());
                    // A null or unparsable date leaves DateTime.MinValue on the item without
                    // dropping the row from the list.
                    try { item.sit_vencto = DateTime.Parse(interReader["sit_vencto"].ToString()); } catch { }
                    try { item.data = DateTime.Parse(interReader["data"].ToString()); } catch { }
                    item.txmulta = Validacoes.valorDouble(interReader["txmulta"].ToString());
                    item.quitado = Validacoes.valorInt(interReader["quitado"].ToString());
                    item.sit_parcelas = Validacoes.valorInt(interReader["sit_parcelas"].ToString());
                    item.sit_parcpagas = Validacoes.valorInt(interReader["sit_parcpagas"].ToString());
                    item.sit_parcresta = Validacoes.valorInt(interReader["sit_parcresta"].ToString());
                    item.sit_parcatrasa = Validacoes.valorInt(interReader["sit_parcatrasa"].ToString());
                    item.sit_valorresta = Validacoes.valorDouble(interReader["sit_valorresta"].ToString());
                    item.sit_valoratrasa = Validacoes.valorDouble(interReader["sit_valoratrasa"].ToString());
                    item.ent_escr = Validacoes.valorInt(interReader["ent_escr"].ToString());
                    item.registro_cartorio = Validacoes.valorInt(interReader["registro_cartorio"].ToString());
                    item.matricula = Validacoes.valorInt(interReader["matricula"].ToString());
                    // These amounts are not read by carregar, so only listar fills them on the
                    // returned objects.
                    item.valor_fina = Validacoes.valorDouble(interReader["valor_fina"].ToString());
                    item.sit_valorpago = Validacoes.valorDouble(interReader["sit_valorpago"].ToString());
                    item.sit_valorfinancia = Validacoes.valorDouble(interReader["sit_valorfinancia"].ToString());
                    item.sit_valorparcela = Validacoes.valorDouble(interReader["sit_valorparcela"].ToString());
                    item.sit_parcelas = Validacoes.valorInt(interReader["sit_parcelas"].ToString());
                    
                    lista.Add(item);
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

        /// <summary>
        /// Returns eight columns as a DataTable. Here condicao is appended directly after
        /// "public.contratos a" with no space, so it must start with one, for example " where
        /// a.contrato &gt; 0". order follows it the same way, for example " order by a.nome". On
        /// NpgsqlException it stores the message, disconnects and returns null.
        /// </summary>
        public DataTable listarTable(int cnx, string condicao, string order)
        {
            string sql = "select a.registro, a.contrato, a.data, a.matricula, a.cont1_conjuge, a.cont1_nome, a.escrit_nome, a.cont2_nome";
            sql += " from public.contratos a";
            sql += condicao + order;
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sql, conexao.c);
                DataTable table = new DataTable();
                // DataTable.Load reads the whole result set and takes its column names and types
                // from the query.
                table.Load(cmd.ExecuteReader());
                NpgsqlDataReader interReader = cmd.ExecuteReader();
                conexao.Desconectar();
                return table;
            }
            catch (NpgsqlException ex)
            {
                GlobalDesktop.msg = ex.Message;
                conexao.Desconectar();
                return null;
            }
        }
        
        /// <summary>
        /// Returns every contract that is not cancelled and has a positive number, ordered by nome.
        /// The result is one DataTable holding the situation counters, amounts, flags and all party
        /// names and cpf columns. The caller cannot pass a filter; both the WHERE and the ORDER BY
        /// are fixed. Error handling matches listarTable: the message goes to GlobalDesktop.msg,
        /// the connection is closed and null is returned.
        /// </summary>
        public DataTable listarTableAtualizacao(int cnx)
        {
            string sql = "select tipo, contrato, financia, nome, matricula";
            sql += ", sit_parcelas, sit_parcpagas, sit_parcresta, sit_valorresta, sit_parcatrasa, sit_valoratrasa";
            sql += ", sit_ultimopagto, sit_vencto, sit_dias_atraso, quitado, ent_escr, valor_fina, repactuado";
            sql += ", registro, tipo, txmulta, data, price, contrato_semjuros, sit_valorparcela, sit_valorinicial";
            sql += ", sit_valorjuros, sit_valorjurospoupanca, sit_valormulta, sit_valorpago, sit_valorfinancia, sit_valoratrasadoinicial";
            sql += ", cpf, cpf_conj, cont1_cpf, cont1_cpf_conjuge, cont2_cpf, cont2_cpf_conjuge, quitado_cpf, quitado_cpf_conjuge, conjuge";
            sql += ", cont1_nome, cont1_conjuge, cont2_nome, cont2_conjuge, quitado_nome, quitado_nome_conjuge, registro_cartorio, cancelado";
            sql += ", escrit_nome, escrit_cpf, escrit_nome_conjuge, escrit_cpf_conjuge";
            // contrato>0 leaves out rows numbered zero or below. cancelado<>1 also leaves out rows
            // where cancelado is null, because in SQL a comparison with null is not true.
            sql += " from public.contratos where cancelado<>1 and contrato>0 order by nome";
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sql, conexao.c);
                DataTable table = new DataTable();
                // The DataTable keeps the columns in the order of the select list, so readers that
                // index by position depend on that order.
                table.Load(cmd.ExecuteReader());
                NpgsqlDataReader interReader = cmd.ExecuteReader();
                conexao.Desconectar();
                return table;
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
