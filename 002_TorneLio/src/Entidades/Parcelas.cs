/*
 * Reads and rewrites rows of public.parcelas, the installments of a financing, over a PostgreSQL
 * connection obtained from Conexao. listar is the central path. It loads the installments that
 * match a caller-supplied SQL fragment and prices unpaid overdue ones with valorComJuros. It also
 * totals counts and balances and, unless the list was filtered to unpaid rows, pushes those totals
 * to Contratos.atualizarSituacao. With calcular set, it then walks the installments in order,
 * applies yearly corrections built from monthly Juros rates, and saves the revised values through
 * gravarValorParcela and gravarValorParcelaRecalculada. listar2 and listarTable only read rows,
 * getCarneAtual looks up one month's carne number, and database errors are reported by storing the
 * message in GlobalDesktop.msg.
 */
using Componentes;
using TorneLio.DAL;
using TorneLio.Negocios;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TorneLio.Entidades
{
    /// <summary>
    /// Each instance is both one installment row and the data-access object; rows returned by the
    /// list methods are new instances, each with its own Conexao.
    /// </summary>
    public class Parcelas
    {
        #region Propriedades
        /// <summary>
        /// Primary key, read from and written back to the registro column, not a column named id.
        /// </summary>
        public int id { get; set; }
        public int recibo { get; set; }
        public string autentica { get; set; }
        public string refin { get; set; }

        public DateTime data_pgto { get; set; }
        public int contrato { get; set; }
        public int parcela { get; set; }
        public int parc_cont { get; set; }
        public int financia { get; set; }

        public DateTime vencto { get; set; }
        public DateTime databol { get; set; }

        /// <summary>
        /// Percentage that listar applies at an anniversary installment, rounded to four places, or
        /// 0 when the year lacked a full set of monthly rates.
        /// </summary>
        public double reajuste { get; set; }
        /// <summary>
        /// Installment value; listar may overwrite it both in memory and in the database with the
        /// revised due value.
        /// </summary>
        public double vl_parc { get; set; }

        public double vl_multa { get; set; }
        public double vl_jpoup { get; set; }
        public double vl_juros { get; set; }
        public double valor { get; set; }

        public int marcac { get; set; }
        public int marcap { get; set; }
        public int ativa { get; set; }
        public int pago { get; set; }
        /// <summary>
        /// Set only by listar, as pago == 1; listar2 leaves it false.
        /// </summary>
        public bool pagoBoll { get; set; }

        public string nossonum { get; set; }
        public string banco { get; set; }

        public double pr_pjuros { get; set; }
        public double pr_vrestante { get; set; }
        public double pr_vjuros { get; set; }
        public double pr_amortiz { get; set; }
        public double pr_reajuste { get; set; }

        public double valor_boleto { get; set; }
        public int boleto { get; set; }
        public int carne { get; set; }

        /// <summary>
        /// Monthly rate for the due month; listar with calcular replaces the stored value with the
        /// matching Juros rate rounded to four places, or 0 when no rate exists for that month.
        /// </summary>
        public double poupanca { get; set; }
        public double diferenca { get; set; }
        public double valor_dia_pagto { get; set; }

        
        public int id_boleto { get; set; }

        public double diferenca_acumulada { get; set; }

        public double multa_dia_pagto { get; set; }
        public double mora_dia_pagto { get; set; }
        public double poupanca_dia_pagto { get; set; }

        public double multa_diaria_programada { get; set; }

        /// <summary>
        /// Filled by listar with the running revised principal, and with that principal minus
        /// vl_parc.
        /// </summary>
        public double vl_parc_recalculada { get; set; }
        public double vl_parc_diferenca { get; set; }
        public double vl_desconto { get; set; }
        #endregion

        /// <summary>
        /// Each instance owns its own connection object; every method opens it with Conectar(cnx)
        /// and closes it before returning, and the finally blocks close it again on the error path.
        /// </summary>
        Conexao conexao = new Conexao();

        #region <==============================  METODOS AUXILIARES  ==============================>
        /// <summary>
        /// Returns the carne of the installment of financia due in the given month and year; with
        /// several matches the last row read wins, and 0 is returned when none matches or on a
        /// PostgreSQL error, whose message goes to GlobalDesktop.msg.
        /// </summary>
        public int getCarneAtual(int cnx,int financia, int mes, int ano)
        {
            int carne = 0;

            string sql;
            // The numbers are concatenated into the SQL text, and EXTRACT compares only the year
            // and month parts of vencto.
            sql = "select financia, carne from public.parcelas where financia=" + financia;
            sql = sql + " AND EXTRACT(YEAR FROM vencto)=" + ano;
            sql = sql + " AND EXTRACT(MONTH FROM vencto)=" + mes;

            try
            {
                conexao.Conectar(cnx);

                NpgsqlCommand cmd = new NpgsqlCommand(sql, conexao.c);
                NpgsqlDataReader registro = cmd.ExecuteReader();

                while (registro.Read())
                {
                    carne = Validacoes.valorInt(registro["carne"].ToString());
                }
                conexao.Desconectar();
                return carne;
            }
            catch (NpgsqlException n)
            {
                GlobalDesktop.msg = n.Message;
                return 0;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Overwrites vl_parc of the row whose registro equals id. There is no catch, so a database
        /// error reaches the caller, and the finally block still disconnects.
        /// </summary>
        public void gravarValorParcela(int cnx, int id, double valorNovo)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("update public.parcelas set");
            sql.Append(" vl_parc = @valorNovo");
            sql.Append(" where registro = @id");

            try
            {
                conexao.Conectar(cnx);

                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Parameters.AddWithValue("@id", id);
                cmd.Parameters.AddWithValue("@valorNovo", valorNovo);
                cmd.Connection = conexao.c;
                cmd.CommandText = sql.ToString();
                cmd.ExecuteNonQuery();

                conexao.Desconectar();
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Stores the revised principal and its difference for the row with registro id; listar
        /// calls it for every installment it revises, and errors propagate as in
        /// gravarValorParcela.
        /// </summary>
        public void gravarValorParcelaRecalculada(int cnx, int id, double valorNovo, double valorDiferenca)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("update public.parcelas set");
            sql.Append(" vl_parc_recalculada = @valorNovo");
            sql.Append(", vl_parc_diferenca = @valorDiferenca");
            sql.Append(" where registro = @id");

            try
            {
                conexao.Conectar(cnx);

                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Parameters.AddWithValue("@id", id);
                cmd.Parameters.AddWithValue("@valorNovo", valorNovo);
                cmd.Parameters.AddWithValue("@valorDiferenca", valorDiferenca);
                cmd.Connection = conexao.c;
                cmd.CommandText = sql.ToString();
                cmd.ExecuteNonQuery();

                conexao.Desconectar();
            }
            finally
            {
                conexao.Desconectar();
            }
        }
        #endregion

        #region <==============================  METODOS  ==============================>
        /// <summary>
        /// condicao and sequencia are raw SQL fragments appended after "from public.parcelas a", so
        /// condicao should open with a space and a WHERE on alias a, and sequencia with an ORDER
        /// BY. Returns the installments, or null after a PostgreSQL error. taxaMulta is passed
        /// through to valorComJuros. somenteNaoPagas restricts the rows to pago = 0 and then skips
        /// both the contract update and the yearly revision.
        /// </summary>
        public List<Parcelas> listar(int cnx, string condicao, string sequencia, bool calcular, double taxaMulta, bool somenteNaoPagas)
        {
            List<Parcelas> lista = new List<Parcelas>();
            StringBuilder sql = new StringBuilder();

            bool pegarVencto = true;
            DateTime vencPrimeiraParcela = Validacoes.dataHoraBrasilia();
            // Both reference instants are the current Brasilia time, so an installment counts as
            // overdue when its vencto is earlier than this moment, not just earlier than today's
            // date.
            DateTime venctoEquivalente = Validacoes.dataHoraBrasilia();
            DateTime dataHoje = Validacoes.dataHoraBrasilia();
            
            int contrato = 0;
            int quitado = 0;
            int temPendencia = 0;
            int qtdParcelasPagas = 0;
            int qtdParcelasPendentes = 0;
            int qtdParcelasVencidas = 0;
            double vlSaldoDevedor = 0;
            double vlSaldoDevedorVencidas = 0;
            // These defaults survive only when no paid row, or no row at all, is read.
            DateTime dataUltimoPagamento = DateTime.Now;
            DateTime dataVencimentoUltimaParcela = DateTime.Now;

            if (somenteNaoPagas)
            {
                // Appended with "and", which requires condicao to already contain the WHERE
                // clause.
                condicao = condicao + " and a.pago=0";
            }
                sql.Append("select a.registro, a.contrato, a.financia, a.poupanca, a.parcela, a.carne, a.pago, a.data_pgto, a.vencto");
                sql.Append(", a.valor, a.vl_multa, a.vl_juros, a.vl_jpoup, a.valor_boleto, a.vl_parc, a.reajuste, a.valor_dia_pagto");
                sql.Append(", a.vl_parc_diferenca, a.vl_parc_recalculada, a.vl_desconto, a.diferenca, a.diferenca_acumulada");
                sql.Append(" from public.parcelas a" + condicao + sequencia);
            try
            {
                conexao.Conectar(cnx);

                NpgsqlCommand cmd = new NpgsqlCommand(sql.ToString(), conexao.c);
                NpgsqlDataReader registro = cmd.ExecuteReader();
                while (registro.Read())
                {
                    //Cria uma instância da classe Parcelas e armazena os dados de cada parcela
                    Parcelas p = new Parcelas();
                    p.id = Validacoes.valorInt(registro["registro"].ToString());
                    p.contrato = Validacoes.valorInt(registro["contrato"].ToString());
                    p.financia = Validacoes.valorInt(registro["financia"].ToString());
                    p.poupanca = Validacoes.valorDouble(registro["poupanca"].ToString());
                    p.parcela = Validacoes.valorInt(registro["parcela"].ToString());
                    p.carne = Validacoes.valorInt(registro["carne"].ToString());
                    p.pago = Validacoes.valorInt(registro["pago"].ToString());
                    if (p.pago == 1)
                    {
                        p.pagoBoll = true;
                    }
                    else
                    {
                        p.pagoBoll = false;
                    }
                    // An unparsable or empty date, as with a null data_pgto, is ignored and leaves
                    // DateTime.MinValue.
                    try
                    {
                        p.data_pgto = DateTime.Parse(registro["data_pgto"].ToString());
                    }
                    catch
                    {

                    }
                    // A failed vencto parse leaves MinValue, which makes an unpaid row count as
                    // overdue below.
                    try
                    {
                        p.vencto = DateTime.Parse(registro["vencto"].ToString());
                    }
                    catch
                    {

                    }

                    p.valor = Validacoes.valorDouble(registro["valor"].ToString());
                    p.vl_multa = Validacoes.valorDouble(registro["vl_multa"].ToString());
                    p.vl_juros = Validacoes.valorDouble(registro["vl_juros"].ToString());
                    p.vl_jpoup = Validacoes.valorDouble(registro["vl_jpoup"].ToString());
                    p.valor_boleto = Validacoes.valorDouble(registro["valor_boleto"].ToString());
                    p.vl_parc = Validacoes.valorDouble(registro["vl_parc"].ToString());
                    p.reajuste = Validacoes.valorDouble(registro["reajuste"].ToString());
                    p.vl_parc_recalculada = Validacoes.valorDouble(registro["vl_parc_recalculada"].ToString());
                    p.vl_parc_diferenca = Validacoes.valorDouble(registro["vl_parc_diferenca"].ToString());
                    p.vl_desconto = Validacoes.valorDouble(registro["vl_desconto"].ToString());
                    p.diferenca = Validacoes.valorDouble(registro["diferenca"].ToString());
                    p.diferenca_acumulada = Validacoes.valorDouble(registro["diferenca_acumulada"].ToString());

                    p.valor_dia_pagto = Validacoes.valorDouble(registro["valor_dia_pagto"].ToString());

                    // The first row's vencto anchors the Juros query in the revision pass, so
                    // sequencia decides which installment that is.
                    if (pegarVencto)
                    {
                        vencPrimeiraParcela = p.vencto;
                        pegarVencto = false;
                    }

                    lista.Add(p);

                    //Acumula os dados das parcelas baseados na data do vencimento
                    if (p.pago == 1)
                    {
                        qtdParcelasPagas = qtdParcelasPagas + 1;
                        dataUltimoPagamento = p.data_pgto;
                    }
                    else
                    {
                        // Unpaid and overdue: multa, mora and savings interest are recomputed up
                        // to now and replace the stored values in memory, and valor_boleto becomes
                        // the total. Unpaid and not yet due: the boleto is just vl_parc.
                        if (DateTime.Compare(venctoEquivalente, p.vencto) > 0)//==============  VENCIDAS  ==============>
                        {
                            valorComJuros objValor = new valorComJuros();
                            objValor = objValor.calcular(cnx, p.vl_parc, p.vencto, dataHoje, taxaMulta, true, true, true);
                            p.vl_multa = objValor.valorMulta;
                            p.vl_juros = objValor.valorJurosMora;
                            p.vl_jpoup = objValor.ValorJurosPoupanca;
                            p.valor_boleto = objValor.valorFinal;
                        }
                        else
                        {
                            p.valor_boleto = p.vl_parc;
                        }
                        qtdParcelasPendentes = qtdParcelasPendentes + 1;
                        // The outstanding balance sums what each pending installment would cost
                        // today.
                        vlSaldoDevedor = vlSaldoDevedor + p.valor_boleto;
                    }

                    if (DateTime.Compare(venctoEquivalente, p.vencto) > 0)//==============  VENCIDAS  ==============>
                    {
                        if (p.pago != 1)
                        {
                            qtdParcelasVencidas++;
                            vlSaldoDevedorVencidas = vlSaldoDevedorVencidas + p.valor_boleto;
                        }
                    }

                    // The contract is taken from the first row with a nonzero contrato, and the
                    // totals treat all rows as belonging to it.
                    if (contrato == 0)
                    {
                        contrato = p.contrato;
                    }
                    dataVencimentoUltimaParcela = p.vencto;
                }

                // Last row's vencto plus 365 days; with no rows it becomes now plus 365 days.
                dataVencimentoUltimaParcela = dataVencimentoUltimaParcela.AddDays(365);

                // Holds the number of rows read, paid ones included.
                temPendencia = lista.Count;

                // With no unpaid installment the contract is marked settled, but a positive debt
                // from ImovelDivida for the contract turns it back to 0.
                if (qtdParcelasPendentes == 0)
                {
                    quitado = 1;
                }
                else
                {
                    quitado = 0;
                }

                if (quitado == 1)
                {
                    double valorDivida = 0;
                    ImovelDivida imoveldivida = new ImovelDivida();
                    valorDivida = imoveldivida.consultarValorDivida(cnx, contrato);

                    if (valorDivida > 0)
                    {
                        quitado = 0;
                    }
                }

                // Skipped when only unpaid rows were read, because the paid count, last payment
                // date and due-date totals would then be incomplete.
                if (!somenteNaoPagas)
                {
                    Contratos objContrato = new Contratos();
                    objContrato.atualizarSituacao(cnx, contrato, quitado, temPendencia, qtdParcelasPagas, qtdParcelasPendentes, qtdParcelasVencidas, dataUltimoPagamento, dataVencimentoUltimaParcela, vlSaldoDevedor, vlSaldoDevedorVencidas);
                }
                

                if (calcular)
                {
                    /*Atualiza valor de juros caso tenha mudança*/
                    string diaVenc = "01";
                    string mesVenc = vencPrimeiraParcela.Month.ToString();
                    string anoVenc = vencPrimeiraParcela.Year.ToString();
                    if (mesVenc.Trim().Length == 1)
                    {
                        mesVenc = "0" + mesVenc;
                    }

                    // First day of the first installment's month as yyyy-MM-dd, so every monthly
                    // Juros rate from that month on is fetched in date order. For example, a first
                    // vencto in month 3 gives mesVenc "03" and day "01".
                    string dataVenc = anoVenc + "-" + mesVenc + "-" + diaVenc;

                    string condicaoRev1 = " where data>='" + dataVenc + "'";
                    string sequenciaRev1 = " order by data";

                    Juros objJuros = new Juros();
                    List<Juros> listaRev1 = new List<Juros>();

                    listaRev1 = objJuros.listar(cnx, condicaoRev1, sequenciaRev1);


                    int numParcela = 0;
                    int mesesComTaxa = 0;

                    double valVencimento = 0;
                    double valPrincipalRevisado = 0;
                    double valPrincipalNaoRevisado = 0;

                    double valCorrecaoEstaParcela = 0;
                    double valCorrecaoAcumulada = 0;

                    bool ajustePagas = true;
                    bool fixarValor = true;

                    foreach (Parcelas parcela in lista)
                    {
                        numParcela = parcela.parcela;

                        // Rows with parcela 0 or below are neither revised nor priced.
                        if (numParcela > 0)
                        {
                            // The yearly revision needs the full history, so it runs only when
                            // paid rows were read too.
                            if (!somenteNaoPagas)
                            {
                                mesVenc = parcela.vencto.Month.ToString();
                                anoVenc = parcela.vencto.Year.ToString();
                                if (mesVenc.Trim().Length == 1)
                                {
                                    mesVenc = "0" + mesVenc;
                                }
                                // Builds the first day of the due month as dd/MM/yyyy, parses it
                                // with Convert.ToDateTime and matches it to a Juros row by
                                // comparing short date strings.
                                dataVenc = diaVenc + "/" + mesVenc + "/" + anoVenc;

                                DateTime dataJuros = Convert.ToDateTime(dataVenc);
                                Juros juros = listaRev1.Find(j => j.data.ToShortDateString().Equals((dataJuros.ToShortDateString())));
                                if (juros != null)
                                {
                                    parcela.poupanca = Math.Round(juros.poupanca, 4);
                                    // Counts the months that found a rate, for the 12-month check
                                    // at the anniversary.
                                    mesesComTaxa++;
                                }
                                else
                                {
                                    parcela.poupanca = 0;
                                }
                                DateTime dataRef1 = new DateTime(2024, 01, 01);
                                DateTime dataRef2 = new DateTime(2025, 01, 01);

                                // Inside the dataRef1 to dataRef2 window, both bounds included,
                                // the monthly rate is capped at 0.4167.
                                if((parcela.vencto >= dataRef1 && parcela.vencto <= dataRef2) && parcela.poupanca > 0.4167)
                                {
                                    parcela.poupanca = 0.4167;
                                }
                                // Installment 1 seeds both the running due value and the revised
                                // principal; if it is absent from the list, both start from 0.
                                if (numParcela == 1)
                                {
                                    valVencimento = parcela.vl_parc;
                                    valPrincipalRevisado = parcela.vl_parc;
                                }
                                // Anniversary installments are 13, 25, 37 and so on. ajustePagas
                                // becomes true only when the anniversary installment is unpaid,
                                // and it governs whether vl_parc is overwritten until the next
                                // anniversary.
                                if (((numParcela - 1) % 12 == 0) && numParcela > 1)
                                {
                                    if (parcela.pago == 1)
                                    {
                                        ajustePagas = false;
                                    }
                                    else
                                    {
                                        ajustePagas = true;
                                    }

                                    if (parcela.vencto >= dataRef1 && parcela.vencto <= dataRef2)
                                    {
                                        fixarValor = true;
                                    }
                                    else
                                    {
                                        fixarValor = false;
                                    }

                                    // The correction applies only when exactly 12 months found a
                                    // rate. mesesComTaxa is incremented for the current row before
                                    // this check and reset after it, while valCorrecaoAcumulada is
                                    // added after it, so at installment 25 the count covers 14 to
                                    // 25 and the sum covers 13 to 24. The sum is a plain total of
                                    // monthly percentages, not compounded. Example: 500.00 with
                                    // 6.1234 gives 500.00 + round(30.617, 2) = 530.62.
                                    if (mesesComTaxa == 12)
                                    {
                                        valCorrecaoAcumulada = Math.Round(valCorrecaoAcumulada, 4);
                                        parcela.reajuste = valCorrecaoAcumulada;
                                        valVencimento = valVencimento + Math.Round(valVencimento * valCorrecaoAcumulada / 100, 2);
                                        valPrincipalRevisado = valPrincipalRevisado + Math.Round(valPrincipalRevisado * valCorrecaoAcumulada / 100, 2);
                                    }
                                    else
                                    {
                                        parcela.reajuste = 0.00;
                                    }
                                    mesesComTaxa = 0;
                                    valCorrecaoAcumulada = 0;
                                }

                                // From the second year on, unpaid installments take the revised
                                // due value, in memory and in the database, while ajustePagas
                                // holds.
                                if ((numParcela > 12) && (parcela.pago == 0) && ajustePagas)
                                {
                                    parcela.vl_parc = valVencimento;
                                    parcela.gravarValorParcela(cnx, parcela.id, valVencimento);
                                }
                                // Revised principal minus the value actually charged; it is
                                // positive when vl_parc was not raised.
                                valPrincipalNaoRevisado = valPrincipalRevisado - parcela.vl_parc;

                                parcela.vl_parc_recalculada = valPrincipalRevisado;
                                parcela.vl_parc_diferenca = valPrincipalNaoRevisado;
                                // The write goes through the row's own Parcelas instance and
                                // connection, so it does not touch the connection this method
                                // still holds.
                                parcela.gravarValorParcelaRecalculada(cnx, parcela.id, valPrincipalRevisado, valPrincipalNaoRevisado);

                                // Added after the anniversary check, so the current row's rate
                                // counts toward the next anniversary.
                                valCorrecaoAcumulada = valCorrecaoAcumulada + Math.Round(parcela.poupanca, 4);

                            }
                            // Runs even when somenteNaoPagas skipped the revision. Unpaid
                            // installments are priced as of now from the possibly updated vl_parc,
                            // and paid ones show a boleto of 0.
                            if (parcela.pago == 0)
                            {
                                valorComJuros valJuros = new valorComJuros();
                                valJuros = valJuros.calcular(cnx, parcela.vl_parc, parcela.vencto, dataHoje, taxaMulta, true, true, true);
                                parcela.vl_multa = valJuros.valorMulta;
                                parcela.vl_juros = valJuros.valorJurosMora;
                                parcela.vl_jpoup = valJuros.ValorJurosPoupanca;
                                parcela.valor_boleto = valJuros.valorFinal;
                            }
                            else
                            {
                                parcela.valor_boleto = 0;
                            }
                        }
                    }
                }
                conexao.Desconectar();
                return lista;

            }
            catch (NpgsqlException n)
            {
                GlobalDesktop.msg = n.Message;
                // Null, not an empty list, signals a database error to the caller.
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
        /// <summary>
        /// Plain read of public.parcelas with no alias, no pricing, no revision and no contract
        /// update, and pagoBoll stays false. condicao and sequencia are appended directly after the
        /// table name, and null is returned on a PostgreSQL error.
        /// </summary>
        public List<Parcelas> listar2(int cnx, string condicao, string sequencia)
        {
            List<Parcelas> lista = new List<Parcelas>();

            string sql;
            sql = "select contrato, financia, parcela, vencto, vl_parc, vl_multa, vl_juros, vl_jpoup";
            sql += ", valor_boleto, valor, pago, data_pgto, ativa, pr_vjuros, registro";
            sql += ", reajuste, carne, poupanca, diferenca, diferenca_acumulada, parc_cont";
            sql += ", vl_desconto, vl_parc2, vl_parc_recalculada, vl_parc_diferenca";
            sql += " from public.parcelas";
            sql = sql + condicao + sequencia;

            try
            {
                conexao.Conectar(cnx);

                NpgsqlCommand cmd = new NpgsqlCommand(sql, conexao.c);
                NpgsqlDataReader registro = cmd.ExecuteReader();

                while (registro.Read())
                {
                    Parcelas p = new Parcelas();
                    p.id = Validacoes.valorInt(registro["registro"].ToString());
                    p.contrato = Validacoes.valorInt(registro["contrato"].ToString());
                    p.financia = Validacoes.valorInt(registro["financia"].ToString());
                    p.poupanca = Validacoes.valorDouble(registro["poupanca"].ToString());
                    p.parcela = Validacoes.valorInt(registro["parcela"].ToString());
                    p.carne = Validacoes.valorInt(registro["carne"].ToString());
                    p.pago = Validacoes.valorInt(registro["pago"].ToString());
                    try
                    {
                        p.data_pgto = DateTime.Parse(registro["data_pgto"].ToString());
                    }
                    catch
                    {

                    }
                    try
                    {
                        p.vencto = DateTime.Parse(registro["vencto"].ToString());
                    }
                    catch
                    {

                    }

                    p.valor = Validacoes.valorDouble(registro["valor"].ToString());
                    p.vl_multa = Validacoes.valorDouble(registro["vl_multa"].ToString());
                    p.vl_juros = Validacoes.valorDouble(registro["vl_juros"].ToString());
                    p.vl_jpoup = Validacoes.valorDouble(registro["vl_jpoup"].ToString());
                    p.valor_boleto = Validacoes.valorDouble(registro["valor_boleto"].ToString());
                    p.vl_parc = Validacoes.valorDouble(registro["vl_parc"].ToString());
                    p.reajuste = Validacoes.valorDouble(registro["reajuste"].ToString());
                    p.vl_parc_recalculada = Validacoes.valorDouble(registro["vl_parc_recalculada"].ToString());
                    p.vl_parc_diferenca = Validacoes.valorDouble(registro["vl_parc_diferenca"].ToString());
                    p.vl_desconto = Validacoes.valorDouble(registro["vl_desconto"].ToString());

                    lista.Add(p);
                }
                conexao.Desconectar();
                return lista;

            }
            catch (NpgsqlException n)
            {
                GlobalDesktop.msg = n.Message;
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
        /// <summary>
        /// Returns the same columns as listar2 loaded into a DataTable. On a PostgreSQL error it
        /// stores the message, disconnects and returns null; unlike the other methods, it has no
        /// finally block.
        /// </summary>
        public DataTable listarTable(int cnx, string condicao, string order)
        {
            string sql;
            sql = "select contrato, financia, parcela, vencto, vl_parc, vl_multa, vl_juros,  vl_jpoup";
            sql += ", valor_boleto, valor, pago, data_pgto, ativa, pr_vjuros, registro";
            sql += ", reajuste, carne, poupanca, diferenca, diferenca_acumulada, parc_cont";
            sql += ", vl_desconto, vl_parc2, vl_parc_recalculada, vl_parc_diferenca";
            sql += " from public.parcelas";
            sql = sql + condicao + order;

            try
            {
                conexao.Conectar(cnx);

                NpgsqlCommand cmd = new NpgsqlCommand(sql, conexao.c);

                System.Data.DataTable dt = new DataTable();
                dt.Load(cmd.ExecuteReader());

                NpgsqlDataReader registro = cmd.ExecuteReader();
               
                conexao.Desconectar();
                return dt;
            }
            catch (NpgsqlException n)
            {
                GlobalDesktop.msg = n.Message;
                conexao.Desconectar();
                return null;
            }
        }
        #endregion
    }
}
