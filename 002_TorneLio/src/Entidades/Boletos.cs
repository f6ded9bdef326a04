/*
 * Maps rows of the public.boletos table to and from Boletos objects over Npgsql, using the
 * instance's own Conexao, which every method opens with Conectar(cnx) and releases with
 * Desconectar. Writes go through incluir and atualizarPago, which share carregarParametros to bind
 * the record's properties as named parameters, and through atualizarNossoNumero and
 * atualizarMensagens, which bind only their own arguments. Reads come back as one object
 * (carregar), a numbered list (listar) or a DataTable of the key and date columns (listarTable).
 * Every method but listarTable catches NpgsqlException, copies its message into GlobalDesktop.msg
 * and signals failure with a false or null return; listarTable lets exceptions reach its caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using Npgsql;

namespace TorneLio.Entidades
{
    /// <summary>
    /// The same type is both the record and its data access: methods run on the connection of the
    /// instance they are called on and take the record to write as the classe argument, so the two
    /// can be different objects.
    /// </summary>
    public class Boletos
    {

        /// <summary>
        /// Each Boletos instance builds its own Conexao here, including every object created while
        /// reading rows in carregar and listar; only the instance whose method is called ever opens
        /// it.
        /// </summary>
        private TorneLio.DAL.Conexao conexao = new TorneLio.DAL.Conexao();

        //Atributos
        public int id { get; set; }
        /// <summary>
        /// Not a table column: listar fills it with the 1-based position of the row in the result,
        /// and carregarParametros never binds it.
        /// </summary>
        public int wposicao { get; set; }
        /// <summary>
        /// DateTime properties left unset hold DateTime.MinValue (0001-01-01), and that is the
        /// value carregarParametros sends for them; the read methods also leave them there when a
        /// column can't be parsed.
        /// </summary>
        public DateTime data { get; set; }
        public DateTime vencto { get; set; }
        public DateTime pagto { get; set; }
        public DateTime credito { get; set; }
        public DateTime validade { get; set; }
        public int validade_dias { get; set; }
        public string arqtxt { get; set; }
        public string nossonum { get; set; }
        public string nossonumero_original { get; set; }
        public string cliente { get; set; }
        public string cpf { get; set; }
        public int contrato { get; set; }
        public int financia { get; set; }
        public int parc1 { get; set; }
        public int parc2 { get; set; }
        public string observ { get; set; }
        public double valorini { get; set; }
        public double multa { get; set; }
        public double mora { get; set; }
        public double poup { get; set; }
        public double valorbol { get; set; }
        public double multabco { get; set; }
        public double jurosbco { get; set; }
        public double valorbco { get; set; }
        public int pago { get; set; }
        public string usuario { get; set; }
        public string documento { get; set; }
        public int parcelas { get; set; }
        public double diferenca_boleto { get; set; }
        public double diferenca_parcela { get; set; }
        public string instrucao { get; set; }
        public double diferenca_multa { get; set; }
        public double diferenca_juros_mora { get; set; }
        public double cobrar_multa { get; set; }
        public double cobrar_juros_diario { get; set; }
        public int cobrar_multa_dias { get; set; }
        public int boleto_unico { get; set; }
        public double diferenca_cobrar { get; set; }
        public int nao_cobrar_diferenca { get; set; }
        public double multa_diaria_banco { get; set; }
        /// <summary>
        /// atualizarMensagens stores the WhatsApp message text in this column, alongside
        /// whats_status.
        /// </summary>
        public string sms { get; set; }
        public string codigo_barras { get; set; }
        public string email { get; set; }
        public int divida { get; set; }
        public double multa_diaria_programada { get; set; }
        public double desconto_diario_programado { get; set; }
        public double descontobco { get; set; }
        public int email_enviado { get; set; }
        public string email_endereco { get; set; }
        public string email_data_hora { get; set; }
        public string hora_emissao { get; set; }
        public double desconto_cohab { get; set; }
        public int whats_enviado { get; set; }
        public string whats_data_hora { get; set; }
        public int sms_enviado { get; set; }
        public int emissao_numero { get; set; }
        public string endereco_rua { get; set; }
        /// <summary>
        /// Only listar reads endereco_numero and endereco_complemento; carregarParametros doesn't
        /// bind them and incluir doesn't write them.
        /// </summary>
        public string endereco_numero { get; set; }
        public string endereco_complemento { get; set; }
        public string endereco_bairro { get; set; }
        public string endereco_cidade { get; set; }
        public string endereco_uf { get; set; }
        public string endereco_cep { get; set; }
        public string fone1 { get; set; }
        public string fone2 { get; set; }
        public string mensagem1 { get; set; }
        public string mensagem2 { get; set; }



        //Metodo para passar parametros
        private NpgsqlCommand carregarParametros(NpgsqlCommand cmd, Entidades.Boletos classe)
        {
            //Passar parametros
            cmd.Parameters.AddWithValue("@id", classe.id);
            // Binds every property except wposicao, endereco_numero and endereco_complemento under
            // an @name matching its column, so one loader serves both incluir and atualizarPago,
            // each statement using only the names it mentions; a new column needs its parameter
            // added here as well as in the SQL text.
            cmd.Parameters.AddWithValue("@data", classe.data);
            cmd.Parameters.AddWithValue("@vencto", classe.vencto);
            cmd.Parameters.AddWithValue("@pagto", classe.pagto);
            cmd.Parameters.AddWithValue("@credito", classe.credito);
            cmd.Parameters.AddWithValue("@validade", classe.validade);
            cmd.Parameters.AddWithValue("@validade_dias", classe.validade_dias);
            // The ?? "" replaces a null string with an empty one, so an unset text property is
            // stored as an empty string rather than SQL NULL.
            cmd.Parameters.AddWithValue("@arqtxt", classe.arqtxt ?? "");
            cmd.Parameters.AddWithValue("@nossonum", classe.nossonum ?? "");
            cmd.Parameters.AddWithValue("@cliente", classe.cliente ?? "");
            cmd.Parameters.AddWithValue("@cpf", classe.cpf ?? "");
            cmd.Parameters.AddWithValue("@contrato", classe.contrato);
            cmd.Parameters.AddWithValue("@financia", classe.financia);
            cmd.Parameters.AddWithValue("@parc1", classe.parc1);
            cmd.Parameters.AddWithValue("@parc2", classe.parc2);
            cmd.Parameters.AddWithValue("@observ", classe.observ ?? "");
            cmd.Parameters.AddWithValue("@valorini", classe.valorini);
            cmd.Parameters.AddWithValue("@multa", classe.multa);
            cmd.Parameters.AddWithValue("@mora", classe.mora);
            cmd.Parameters.AddWithValue("@poup", classe.poup);
            cmd.Parameters.AddWithValue("@valorbol", classe.valorbol);
            cmd.Parameters.AddWithValue("@multabco", classe.multabco);
            cmd.Parameters.AddWithValue("@jurosbco", classe.jurosbco);
            cmd.Parameters.AddWithValue("@valorbco", classe.valorbco);
            cmd.Parameters.AddWithValue("@pago", classe.pago);
            cmd.Parameters.AddWithValue("@usuario", classe.usuario ?? "");
            cmd.Parameters.AddWithValue("@documento", classe.documento ?? "");
            cmd.Parameters.AddWithValue("@parcelas", classe.parcelas);
            cmd.Parameters.AddWithValue("@diferenca_boleto", classe.diferenca_boleto);
            cmd.Parameters.AddWithValue("@diferenca_parcela", classe.diferenca_parcela);
            cmd.Parameters.AddWithValue("@instrucao", classe.instrucao ?? "");
            cmd.Parameters.AddWithValue("@diferenca_multa", classe.diferenca_multa);
            cmd.Parameters.AddWithValue("@diferenca_juros_mora", classe.diferenca_juros_mora);
            cmd.Parameters.AddWithValue("@cobrar_multa", classe.cobrar_multa);
            cmd.Parameters.AddWithValue("@cobrar_juros_diario", classe.cobrar_juros_diario);
            cmd.Parameters.AddWithValue("@cobrar_multa_dias", classe.cobrar_multa_dias);
            cmd.Parameters.AddWithValue("@boleto_unico", classe.boleto_unico);
            cmd.Parameters.AddWithValue("@diferenca_cobrar", classe.diferenca_cobrar);
            cmd.Parameters.AddWithValue("@nao_cobrar_diferenca", classe.nao_cobrar_diferenca);
            cmd.Parameters.AddWithValue("@multa_diaria_banco", classe.multa_diaria_banco);
            cmd.Parameters.AddWithValue("@sms", classe.sms ?? "");
            cmd.Parameters.AddWithValue("@codigo_barras", classe.codigo_barras ?? "");
            cmd.Parameters.AddWithValue("@email", classe.email ?? "");
            cmd.Parameters.AddWithValue("@divida", classe.divida);
            cmd.Parameters.AddWithValue("@multa_diaria_programada", classe.multa_diaria_programada);
            cmd.Parameters.AddWithValue("@desconto_diario_programado", classe.desconto_diario_programado);
            cmd.Parameters.AddWithValue("@descontobco", classe.descontobco);
            cmd.Parameters.AddWithValue("@email_endereco", classe.email_endereco ?? "");
            cmd.Parameters.AddWithValue("@email_enviado", classe.email_enviado);
            cmd.Parameters.AddWithValue("@email_data_hora", classe.email_data_hora ?? "");
            cmd.Parameters.AddWithValue("@hora_emissao", classe.hora_emissao ?? "");
            cmd.Parameters.AddWithValue("@desconto_cohab", classe.desconto_cohab);
            cmd.Parameters.AddWithValue("@whats_enviado", classe.whats_enviado);
            cmd.Parameters.AddWithValue("@whats_data_hora", classe.whats_data_hora ?? "");
            cmd.Parameters.AddWithValue("@sms_enviado", classe.sms_enviado);
            cmd.Parameters.AddWithValue("@emissao_numero", classe.emissao_numero);
            cmd.Parameters.AddWithValue("@endereco_rua", classe.endereco_rua ?? "");
            cmd.Parameters.AddWithValue("@endereco_bairro", classe.endereco_bairro ?? "");
            cmd.Parameters.AddWithValue("@endereco_cidade", classe.endereco_cidade ?? "");
            cmd.Parameters.AddWithValue("@endereco_uf", classe.endereco_uf ?? "");
            cmd.Parameters.AddWithValue("@endereco_cep", classe.endereco_cep ?? "");
            cmd.Parameters.AddWithValue("@fone1", classe.fone1 ?? "");
            cmd.Parameters.AddWithValue("@fone2", classe.fone2 ?? "");
            cmd.Parameters.AddWithValue("@nossonumero_original", classe.nossonumero_original ?? "");
            cmd.Parameters.AddWithValue("@mensagem1", classe.mensagem1 ?? "");
            cmd.Parameters.AddWithValue("@mensagem2", classe.mensagem2 ?? "");

            // Returns the same command it received, now carrying the parameters; callers still set
            // Connection and CommandText afterwards, and the order of those steps doesn't matter
            // before execution.
            return cmd;

        }


        //Metodo retorno a inclusão do registro, false = nao incluido, true = incluido
        public bool incluir(int cnx, Entidades.Boletos classe)
        {
            // The column list and the @ list must stay in the same order and count. registro is
            // not listed, so classe.id is bound but never written; nossonum, email_data_hora,
            // whats_data_hora, endereco_numero and endereco_complemento are not written either, so
            // nossonum is only set later through atualizarNossoNumero.
            StringBuilder sql = new StringBuilder();
            sql.Append("insert into public.boletos (");
            sql.Append("data, vencto, pagto, credito, arqtxt, cliente, cpf, contrato, financia, parc1, parc2, observ");
            sql.Append(", valorini, multa, mora, poup, valorbol, multabco, jurosbco, valorbco, pago, usuario, documento, parcelas");
            sql.Append(", diferenca_boleto, diferenca_parcela, instrucao, diferenca_multa, diferenca_juros_mora, cobrar_multa");
            sql.Append(", cobrar_juros_diario, cobrar_multa_dias, boleto_unico, diferenca_cobrar, nao_cobrar_diferenca, multa_diaria_banco");
            sql.Append(", sms, codigo_barras, email, divida, multa_diaria_programada, desconto_diario_programado, descontobco");
            sql.Append(", email_enviado, hora_emissao, desconto_cohab, sms_enviado, whats_enviado, validade, validade_dias, emissao_numero");
            sql.Append(", endereco_rua, endereco_bairro, endereco_cidade, endereco_uf, endereco_cep, fone1, fone2, nossonumero_original, email_endereco");
            sql.Append(", mensagem1, mensagem2");
            sql.Append(") values (");
            sql.Append("@data, @vencto, @pagto, @credito, @arqtxt, @cliente, @cpf, @contrato, @financia, @parc1, @parc2, @observ");
            sql.Append(", @valorini, @multa, @mora, @poup, @valorbol, @multabco, @jurosbco, @valorbco, @pago, @usuario, @documento, @parcelas");
            sql.Append(", @diferenca_boleto, @diferenca_parcela, @instrucao, @diferenca_multa, @diferenca_juros_mora, @cobrar_multa");
            sql.Append(", @cobrar_juros_diario, @cobrar_multa_dias, @boleto_unico, @diferenca_cobrar, @nao_cobrar_diferenca, @multa_diaria_banco");
            sql.Append(", @sms, @codigo_barras, @email, @divida, @multa_diaria_programada, @desconto_diario_programado, @descontobco");
            sql.Append(", @email_enviado, @hora_emissao, @desconto_cohab, @sms_enviado, @whats_enviado, @validade, @validade_dias, @emissao_numero");
            sql.Append(", @endereco_rua, @endereco_bairro, @endereco_cidade, @endereco_uf, @endereco_cep, @fone1, @fone2, @nossonumero_original, @email_endereco");
            sql.Append(", @mensagem1, @mensagem2");
            sql.Append(")");

            //Constroi uma Connection 
            try
            {
                // The connection is opened before the command is built because the command is
                // attached to conexao.c, which is only usable after Conectar(cnx).
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd = carregarParametros(cmd, classe);
                cmd.Connection = conexao.c;
                cmd.CommandText = sql.ToString();
                // The affected-row count is not checked: true means the statement ran without an
                // exception.
                cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;//Retorna afirmativo que incluiu
            }
            catch (Npgsql.NpgsqlException ex)
            {
                // The box shows the whole SQL text followed by the server message, and
                // GlobalDesktop.msg keeps the message so a caller that got false can read it.
                MessageBox.Show(sql.ToString()+" - "+ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                GlobalDesktop.msg = ex.Message;
                return false;//Retorna afirmativo que nao incluiu
            }
            finally
            {
                // The finally block runs on both return paths and also when an exception other
                // than NpgsqlException escapes, so Desconectar is reached on every exit.
                conexao.Desconectar();
            }

        } //Fim do metodo incluir

        //Metodo retorno a alteração do registro, false = nao alterado, true = alterado
        public bool atualizarPago(int cnx, Entidades.Boletos classe)
        {

            // Changes only pago, pagto, credito, multabco, jurosbco, valorbco and arqtxt; every
            // other bound value from classe is ignored. The row is chosen by registro = @id, taken
            // from classe.id, so classe must carry the id read by carregar or listar; with an id
            // that matches no row nothing changes and the method still returns true.
            StringBuilder sql = new StringBuilder();
            sql.Append("update public.boletos set");
            sql.Append(" pago = @pago");
            sql.Append(", pagto = @pagto");
            sql.Append(", credito = @credito");
            sql.Append(", multabco = @multabco");
            sql.Append(", jurosbco = @jurosbco");
            sql.Append(", valorbco = @valorbco");
            sql.Append(", arqtxt = @arqtxt");
            sql.Append(" where registro = @id");

            //Constroi uma Connection 
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd = carregarParametros(cmd, classe);
                cmd.Connection = conexao.c;
                cmd.CommandText = sql.ToString();
                cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;//Retorna afirmativo que atualizou
            }
            catch (Npgsql.NpgsqlException ex)
            {
                // Same reporting as incluir, with the text prefixed by "String: ".
                MessageBox.Show("String: "+sql.ToString() + " - " + ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                GlobalDesktop.msg = ex.Message;
                return false;//Retorna afirmativo que nao atualizou
            }
            finally
            {
                conexao.Desconectar();
            }

        } //Fim do metodo atualizar

        /// <summary>
        /// Sets nossonum and linha_digitavel, a column no property of this class maps, on one row.
        /// idBoleto is an int written straight into the text, so 42 gives "where registro = 42";
        /// null arguments are stored as empty strings.
        /// </summary>
        public bool atualizarNossoNumero(int cnx, int idBoleto,string nossoNumero, string linhadig)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("update public.boletos set");
            sql.Append(" nossonum = @nossoNumero");
            sql.Append(", linha_digitavel = @linhadig");
            sql.Append(" where registro = " + idBoleto);

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Parameters.AddWithValue("@nossoNumero", nossoNumero ?? "");
                cmd.Parameters.AddWithValue("@linhadig", linhadig ?? "");
                cmd.Connection = conexao.c;
                cmd.CommandText = sql.ToString();
                cmd.ExecuteNonQuery();
                conexao.Desconectar();
                // As in the other updates, true only means the statement ran; a missing registro
                // still returns true.
                return true;//Retorna afirmativo que atualizou
            }
            catch (Npgsql.NpgsqlException ex)
            {
                MessageBox.Show("String: " + sql.ToString() + " - " + ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                GlobalDesktop.msg = ex.Message;
                return false;//Retorna afirmativo que nao atualizou
            }
            finally
            {
                conexao.Desconectar();
            }

        }//Fim

        /// <summary>
        /// msgWhats is written to both sms and whats_status, msgEmail to email. The flags are
        /// spliced in as quoted literals, so checkWhats = 1 produces whats_enviado = '1', which
        /// PostgreSQL converts to the column's type; the email_data_hora and whats_data_hora
        /// columns are left untouched.
        /// </summary>
        public bool atualizarMensagens(int cnx, int idBoleto, string msgEmail, string msgWhats, int checkEmail, int checkWhats)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("update public.boletos set");
            sql.Append(" sms = @msgWhats");
            sql.Append(", whats_status = @msgWhats");
            sql.Append(", email = @msgEmail");
            sql.Append(", whats_enviado = '" + checkWhats + "'");
            sql.Append(", email_enviado = '" + checkEmail + "'");
            sql.Append(" where registro = " + idBoleto);

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Parameters.AddWithValue("@msgWhats", msgWhats ?? "");
                cmd.Parameters.AddWithValue("@msgEmail", msgEmail ?? "");
                cmd.Connection = conexao.c;
                cmd.CommandText = sql.ToString();
                cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;//Retorna afirmativo que atualizou
            }
            catch (Npgsql.NpgsqlException ex)
            {
                MessageBox.Show("String: " + sql.ToString() + " - " + ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                GlobalDesktop.msg = ex.Message;
                return false;//Retorna afirmativo que nao atualizou
            }
            finally
            {
                conexao.Desconectar();
            }
        }//Fim

        /// <summary>
        /// Reads one row by registro. If no row matches, the loop never runs and a new Boletos with
        /// default values (id 0, dates at MinValue, empty strings as null) comes back, not null;
        /// null is returned only on NpgsqlException, which here sets GlobalDesktop.msg without
        /// showing a message box. Columns not selected, such as multabco, codigo_barras or
        /// endereco_numero, stay at their defaults.
        /// </summary>
        public Entidades.Boletos carregar(int cnx, int id)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" select a.registro, a.usuario, a.data, a.vencto, a.pagto, a.credito, a.validade, a.validade_dias, a.pago, a.cliente, a.cpf, a.email");
            sql.Append(", a.contrato, a.financia, a.parcelas, a.parc1, a.parc2, a.boleto_unico, a.observ, a.instrucao, a.nossonum, a.nossonumero_original");
            sql.Append(", a.documento, a.endereco_rua, a.endereco_bairro, a.endereco_cidade, a.endereco_uf, a.endereco_cep, a.fone1, a.fone2");
            sql.Append(", a.valorini, a.multa, a.mora, a.poup, a.valorbol, a.cobrar_juros_diario, a.cobrar_multa, a.cobrar_multa_dias, a.boleto_unico");
            sql.Append(", a.desconto_cohab, a.email_endereco, mensagem1, mensagem2");
            sql.Append(" from public.boletos a");
            // The id is an int concatenated into the text, e.g. 7 gives "where a.registro = 7";
            // with a unique registro at most one row is read, and if several matched the last
            // would overwrite the object.
            sql.Append(" where a.registro = "+id);

            try
            {
                //Conectar o BD
                conexao.Conectar(cnx);
                //Monta as colunas e parametros da string sql
                NpgsqlCommand cmd = new NpgsqlCommand(sql.ToString(), conexao.c);
                //Associar a leitura com os dados retornados
                NpgsqlDataReader dr = cmd.ExecuteReader();

                //Variavel de retorno do metodo
                Entidades.Boletos classe = new Entidades.Boletos();

                //Carregar todos as registros da entidade
                while (dr.Read())
                {
                    // Lista 
                    classe.id = Negocios.Validacoes.valorInt(dr["registro"].ToString());
                    // A NULL text column reads as DBNull, whose ToString is an empty string, so
                    // text properties come back as "" rather than null; Trim strips any padding
                    // the column keeps.
                    classe.usuario = dr["usuario"].ToString().Trim();
                    // The date goes through its text form and back; a NULL column gives an empty
                    // string that DateTime.Parse rejects, and the empty catch leaves the property
                    // at DateTime.MinValue, so a caller can't tell a NULL date from 0001-01-01.
                    try { classe.data = DateTime.Parse(dr["data"].ToString()); }
                    catch { }
                    try { classe.vencto = DateTime.Parse(dr["vencto"].ToString()); }
                    catch { }
                    try { classe.pagto = DateTime.Parse(dr["pagto"].ToString()); }
                    catch { }
                    try { classe.credito = DateTime.Parse(dr["credito"].ToString()); }
                    catch { }
                    try { classe.validade = DateTime.Parse(dr["validade"].ToString()); }
                    catch { }
                    // Numeric columns are also converted from text, through the
                    // Negocios.Validacoes helpers rather than typed reader getters.
                    classe.validade_dias = Negocios.Validacoes.valorInt(dr["validade_dias"].ToString());
                    classe.pago = Negocios.Validacoes.valorInt(dr["pago"].ToString());
                    classe.cliente = dr["cliente"].ToString().Trim();
                    classe.cpf = dr["cpf"].ToString().Trim();
                    classe.email = dr["email"].ToString().Trim();
                    classe.email_endereco = dr["email_endereco"].ToString().Trim();
                    classe.contrato = Negocios.Validacoes.valorInt(dr["contrato"].ToString());
                    classe.financia = Negocios.Validacoes.valorInt(dr["financia"].ToString());
                    classe.parcelas = Negocios.Validacoes.valorInt(dr["parcelas"].ToString());
                    classe.parc1 = Negocios.Validacoes.valorInt(dr["parc1"].ToString());
                    classe.parc2 = Negocios.Validacoes.valorInt(dr["parc2"].ToString());
                    classe.boleto_unico = Negocios.Validacoes.valorInt(dr["boleto_unico"].ToString());
                    classe.observ = dr["observ"].ToString().Trim();
                    classe.instrucao = dr["instrucao"].ToString().Trim();
                    classe.nossonum = dr["nossonum"].ToString().Trim();
                    classe.nossonumero_original = dr["nossonumero_original"].ToString().Trim();
                    classe.documento = dr["documento"].ToString().Trim();
                    classe.endereco_rua = dr["endereco_rua"].ToString().Trim();
                    classe.endereco_bairro = dr["endereco_bairro"].ToString().Trim();
                    classe.endereco_cidade = dr["endereco_cidade"].ToString().Trim();
                    classe.endereco_uf = dr["endereco_uf"].ToString().Trim();
                    classe.endereco_cep = dr["endereco_cep"].ToString().Trim();
                    classe.fone1 = dr["fone1"].ToString().Trim();
                    classe.fone2 = dr["fone2"].ToString().Trim();
                    classe.mensagem1 = dr["mensagem1"].ToString().Trim();
                    classe.mensagem2 = dr["mensagem2"].ToString().Trim();

                    classe.valorini = Negocios.Validacoes.valorDouble(dr["valorini"].ToString());
                    // desconto_cohab is read here but not in listar, whose query doesn't select
                    // it.
                    classe.desconto_cohab = Negocios.Validacoes.valorDouble(dr["desconto_cohab"].ToString());
                    classe.multa = Negocios.Validacoes.valorDouble(dr["multa"].ToString());
                    classe.mora = Negocios.Validacoes.valorDouble(dr["mora"].ToString());
                    classe.poup = Negocios.Validacoes.valorDouble(dr["poup"].ToString());
                    classe.valorbol = Negocios.Validacoes.valorDouble(dr["valorbol"].ToString());
                    classe.cobrar_juros_diario = Negocios.Validacoes.valorDouble(dr["cobrar_juros_diario"].ToString());
                    classe.cobrar_multa = Negocios.Validacoes.valorDouble(dr["cobrar_multa"].ToString());
                    classe.cobrar_multa_dias = Negocios.Validacoes.valorInt(dr["cobrar_multa_dias"].ToString());
                    classe.boleto_unico = Negocios.Validacoes.valorInt(dr["boleto_unico"].ToString());


                } //Fim While

                //Fechar conexão
                conexao.Desconectar();

                //Retorno da função
                return classe;
            }
            catch (NpgsqlException ex)
            {
                // No message box on this path; the caller gets null and must read
                // GlobalDesktop.msg for the reason.
                GlobalDesktop.msg = ex.Message;
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }

        } //Fim do metodo carregar

        /// <summary>
        /// condicao and order are pasted after "from public.boletos a " with nothing between them,
        /// so condicao carries its own "where" and order its own leading space: "where a.pago = 0"
        /// and " order by a.vencto" give "... from public.boletos a where a.pago = 0 order by
        /// a.vencto". Both may be empty strings, which returns every row in no set order.
        /// </summary>
        public List<Entidades.Boletos> listar(int cnx, String condicao, String order)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" select a.registro, a.usuario, a.data, a.vencto, a.pagto, a.credito, a.validade, a.validade_dias, a.pago, a.cliente, a.cpf, a.email");
            sql.Append(", a.contrato, a.financia, a.parcelas, a.parc1, a.parc2, a.boleto_unico, a.observ, a.instrucao, a.nossonum, a.nossonumero_original");
            sql.Append(", a.documento, a.endereco_rua, a.endereco_numero, a.endereco_complemento, a.endereco_bairro, a.endereco_cidade, a.endereco_uf, a.endereco_cep, a.fone1, a.fone2");
            sql.Append(", a.valorini, a.multa, a.mora, a.poup, a.valorbol, a.cobrar_juros_diario, a.cobrar_multa, a.cobrar_multa_dias, a.boleto_unico, a.email_endereco");
            sql.Append(", a.mensagem1, a.mensagem2");
            sql.Append(" from public.boletos a " + condicao + order);

            try
            {
                //Conectar o BD
                conexao.Conectar(cnx);
                //Monta as colunas e parametros da string sql
                NpgsqlCommand cmd = new NpgsqlCommand(sql.ToString(), conexao.c);
                //Associar a leitura com os dados retornados
                NpgsqlDataReader dr = cmd.ExecuteReader();

                //Entidade lista de boletos
                List<Entidades.Boletos> listagem = new List<Entidades.Boletos>();

                // k numbers rows in the order the reader returns them, starting at 1, so with an
                // order clause wposicao follows that ordering.
                int k = 1;
                //Carregar todos as registros da entidade
                while (dr.Read())
                {
                    // Lista 
                    Entidades.Boletos classe = new Entidades.Boletos();
                    // Same mapping as carregar, plus endereco_numero and endereco_complemento;
                    // desconto_cohab is not selected here and stays 0, and dates that can't be
                    // parsed stay at MinValue.
                    classe.id = Negocios.Validacoes.valorInt(dr["registro"].ToString());
                    classe.usuario = dr["usuario"].ToString().Trim();
                    try { classe.data = DateTime.Parse(dr["data"].ToString()); } catch { }
                    try { classe.vencto = DateTime.Parse(dr["vencto"].ToString()); } catch { }
                    try { classe.pagto = DateTime.Parse(dr["pagto"].ToString()); } catch { }
                    try { classe.credito = DateTime.Parse(dr["credito"].ToString()); } catch { }
                    try { classe.validade = DateTime.Parse(dr["validade"].ToString()); } catch { }
                    classe.validade_dias = Negocios.Validacoes.valorInt(dr["validade_dias"].ToString());
                    classe.pago = Negocios.Validacoes.valorInt(dr["pago"].ToString());
                    classe.cliente = dr["cliente"].ToString().Trim();
                    classe.cpf = dr["cpf"].ToString().Trim();
                    classe.email = dr["email"].ToString().Trim();
                    classe.email_endereco = dr["email_endereco"].ToString().Trim();
                    classe.contrato = Negocios.Validacoes.valorInt(dr["contrato"].ToString());
                    classe.financia = Negocios.Validacoes.valorInt(dr["financia"].ToString());
                    classe.parcelas = Negocios.Validacoes.valorInt(dr["parcelas"].ToString());
                    classe.parc1 = Negocios.Validacoes.valorInt(dr["parc1"].ToString());
                    classe.parc2 = Negocios.Validacoes.valorInt(dr["parc2"].ToString());
                    classe.boleto_unico = Negocios.Validacoes.valorInt(dr["boleto_unico"].ToString());
                    classe.observ = dr["observ"].ToString().Trim();
                    classe.instrucao = dr["instrucao"].ToString().Trim();
                    classe.nossonum = dr["nossonum"].ToString().Trim();
                    classe.nossonumero_original = dr["nossonumero_original"].ToString().Trim();
                    classe.documento = dr["documento"].ToString().Trim();
                    classe.endereco_rua = dr["endereco_rua"].ToString().Trim();
                    classe.endereco_numero = dr["endereco_numero"].ToString().Trim();
                    classe.endereco_complemento = dr["endereco_complemento"].ToString().Trim();
                    classe.endereco_bairro = dr["endereco_bairro"].ToString().Trim();
                    classe.endereco_cidade = dr["endereco_cidade"].ToString().Trim();
                    classe.endereco_uf = dr["endereco_uf"].ToString().Trim();
                    classe.endereco_cep = dr["endereco_cep"].ToString().Trim();
                    classe.fone1 = dr["fone1"].ToString().Trim();
                    classe.fone2 = dr["fone2"].ToString().Trim();
                    classe.mensagem1 = dr["mensagem1"].ToString().Trim();
                    classe.mensagem2 = dr["mensagem2"].ToString().Trim();

                    classe.valorini = Negocios.Validacoes.valorDouble(dr["valorini"].ToString());
                    classe.multa = Negocios.Validacoes.valorDouble(dr["multa"].ToString());
                    classe.mora = Negocios.Validacoes.valorDouble(dr["mora"].ToString());
                    classe.poup = Negocios.Validacoes.valorDouble(dr["poup"].ToString());
                    classe.valorbol = Negocios.Validacoes.valorDouble(dr["valorbol"].ToString());
                    classe.cobrar_juros_diario = Negocios.Validacoes.valorDouble(dr["cobrar_juros_diario"].ToString());
                    classe.cobrar_multa = Negocios.Validacoes.valorDouble(dr["cobrar_multa"].ToString());
                    classe.cobrar_multa_dias = Negocios.Validacoes.valorInt(dr["cobrar_multa_dias"].ToString());
                    classe.boleto_unico = Negocios.Validacoes.valorInt(dr["boleto_unico"].ToString());

                    // The counter is assigned before incrementing, so the third row read gets
                    // wposicao 3.
                    classe.wposicao = k;
                    k++;

                    //Adicionar objeto na entidade lista
                    listagem.Add(classe);

                } //Fim While

                //Fechar conexão
                conexao.Desconectar();

                //Retorno da função
                return listagem;

            }
            catch (NpgsqlException ex)
            {
                // Returns null after the message, while a query with no matching rows returns an
                // empty list, so callers must check for null separately.
                MessageBox.Show("String: " + sql.ToString() + " - " + ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                GlobalDesktop.msg = ex.Message;
                return null;
            }
            finally
            {
                //Fechar conexão
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Returns registro, data, vencto, pagto, credito and validade for rows matching the
        /// filter. Unlike listar there is no space after "public.boletos", so condicao must start
        /// with one, e.g. " where pago = 0", or be empty. No catch is present, so an
        /// NpgsqlException reaches the caller after the finally block disconnects.
        /// </summary>
        public DataTable listarTable(int cnx, String condicao, String order)
        {
            //Conectar BD
            try
            {
                conexao.Conectar(cnx);

                //String sql - passa as colunas e tabelas

                StringBuilder sql = new StringBuilder();
                sql.Append("select registro, data, vencto, pagto, credito, validade");
                sql.Append(" from public.boletos" + condicao + order);
                //Conectar BD
                conexao.Conectar(cnx);
                //Associar leitura da string sql
                NpgsqlCommand cmd = new NpgsqlCommand(sql.ToString(), conexao.c);

                // DataTable.Load takes column names and types from the reader's schema, so dates
                // stay typed values instead of the text round trip used by carregar and listar.
                DataTable dt = new DataTable();

                // Carregando os dados na tabela.
                dt.Load(cmd.ExecuteReader());

                NpgsqlDataReader dr = cmd.ExecuteReader();

                //Desconecta o BD
                conexao.Desconectar(); ;

                //Retorna a função

                return dt;
            }
            finally
            {
                // Runs on every exit, including an exception from the query, so the connection is
                // released before anything propagates.
                conexao.Desconectar();
            }

        } //Fim do metodo listar

    }
}
