/*
 * Builds report rows for contracts and their installments. listarHistorico joins contract
 * snapshots with public.parcelas and rebuilds each installment as it stood on a reference date:
 * its value, whether it was paid and whether it was overdue. It carries values from one row to the
 * next, so row order matters. listarSituacao lists contracts with their financing plan, and
 * valorInicial returns the first installment value of one financing. Each call opens the
 * instance's Conexao for connection kind cnx and closes it in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Npgsql;
using System.Windows.Forms;
using TorneLio.Negocios;
using TorneLio.DAL;

namespace TorneLio.Entidades
{
    class ContratosRelatorio
    {
        private Conexao conexao = new Conexao();

        public int contrato { get; set; }
        public DateTime data { get; set; }
        public int financiamento { get; set; }
        public DateTime financiamentoData { get; set; }
        public int financiamentoParcelasPlano { get; set; }
        public double financiamentoParcelasValor { get; set; }
        public string nome { get; set; }
        public int parcela { get; set; }
        public int parcelaTotal { get; set; }
        public double valorParcela { get; set; }
        public double valorParcelaInicial { get; set; }
        public double valorPago { get; set; }
        public double valorDevido { get; set; }
        public double valorAtrasado { get; set; }
        public DateTime dataVencimento { get; set; }
        public DateTime dataPagamento { get; set; }
        public int pago { get; set; }
        public int contratoPago { get; set; }
        public int contratoEmDia { get; set; }
        public int contratoAtrasado { get; set; }

        /// <summary>
        /// Returns vl_parc of installment 1 of financing financ. If several rows match, the last
        /// one read wins; if none match, the result is 0. On an NpgsqlException the message goes to
        /// GlobalDesktop.msg and the value read so far is returned.
        /// </summary>
        public double valorInicial(int cnx, int financ)
        {
            double vl = 0;
            string vSql = "select vl_parc";
            vSql = vSql + " from public.parcelas where parcela=1 and financia=" + financ;
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(vSql, conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    vl = Validacoes.valorDouble(dr["vl_parc"].ToString());
                }
                conexao.Desconectar();
                return vl;
            }
            catch (NpgsqlException vEx)
            {
                GlobalDesktop.msg = vEx.Message;
                return vl;
            }
            finally
            {
                conexao.Desconectar();
            }
        }


        /// <summary>
        /// condicao and sequencia are appended straight after the join column with no separator, so
        /// condicao must begin with a space. sequencia has to group rows by contract and order each
        /// group by due date, with installment 0 or 1 first, because valorFinalparcHis and
        /// valorParcTemp carry values from earlier rows. With reajuste true each row uses its own
        /// value; with false, rows are priced by the value in force on dataHistorico.
        /// </summary>
        public List<ContratosRelatorio> listarHistorico(int cnx, string condicao, string sequencia, DateTime dataHistorico, bool reajuste)
        {
            List<ContratosRelatorio> list = new List<ContratosRelatorio>();
            StringBuilder _select = new StringBuilder();
            DateTime data = DateTime.Now;
            int contratoAnterior = 0;
            DateTime _DataTemp = DateTime.Now;
            double valorParcTemp = 0;
            // Holds the value of the latest installment 0 or 1 read so far. Every following row
            // reports it as valorParcelaInicial until another installment 0 or 1 appears.
            double valorFinalparcHis = 0;

            _select.Append("select c.contrato, c.matricula, c.data, c.financiamento, c.nome, p.parcela, p.parc_cont, p.vl_parc, p.valor, p.vencto, p.data_pgto, p.pago");
            _select.Append(" from public.contratos_historicos c");
            _select.Append(" inner join public.parcelas p on c.financiamento=p.financia" + condicao + sequencia);

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(_select.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    ContratosRelatorio DTO = new ContratosRelatorio();

                    try { DTO.contrato = Validacoes.valorInt(dr["contrato"].ToString()); }
                    catch { DTO.contrato = 0; }

                    // A null or unparsable vencto falls back to a fixed early sentinel date. An
                    // unpaid installment without a due date is therefore treated as overdue
                    // against any later reference date.
                    try { DTO.dataVencimento = DateTime.Parse(dr["vencto"].ToString()); }
                    catch { DTO.dataVencimento = DateTime.Parse("01/01/1900"); }


                    try { DTO.parcela = Validacoes.valorInt(dr["parcela"].ToString()); }
                    catch { DTO.parcela = 0; }

                    try { DTO.parcelaTotal = Validacoes.valorInt(dr["parc_cont"].ToString()); }
                    catch { DTO.parcelaTotal = 0; }

                    if (DTO.parcela == 0)
                    {
                        valorFinalparcHis = Validacoes.valorDouble(dr["vl_parc"].ToString());
                    }
                    if (DTO.parcela == 1)
                    {
                        valorFinalparcHis = Validacoes.valorDouble(dr["vl_parc"].ToString());
                    }
                    DTO.valorParcelaInicial = valorFinalparcHis;

                    if (reajuste == true)
                    {
                        DTO.valorParcela = Validacoes.valorDouble(dr["vl_parc"].ToString());
                    }
                    else
                    {

                        // Example: one contract has rows due in months 1, 2 and 3, worth 100, 100
                        // and 110, and dataHistorico falls mid-month 2. Month 1 starts the
                        // contract and sets 100. Month 2 is due before the reference date and sets
                        // 100. Month 3 is not, so it keeps 100. Installments due on or after
                        // dataHistorico inherit the last value due before it.
                        if (DTO.contrato != contratoAnterior)
                        {
                            contratoAnterior = DTO.contrato;
                            valorParcTemp = Validacoes.valorDouble(dr["vl_parc"].ToString());
                        }
                        else
                        {
                            // Compare greater than 0 means dataHistorico is strictly later than
                            // the due date, so an installment due exactly on the reference date
                            // keeps the previous value.
                            if (DateTime.Compare(dataHistorico, DTO.dataVencimento) > 0)
                            {
                                valorParcTemp = Validacoes.valorDouble(dr["vl_parc"].ToString());
                            }
                        }
                        DTO.valorParcela = valorParcTemp;
                    }

                    try { DTO.financiamento = Validacoes.valorInt(dr["financiamento"].ToString()); }
                    catch { DTO.financiamento = 0; }

                    DTO.nome = dr["nome"].ToString();

                    try { DTO.data = DateTime.Parse(dr["data"].ToString()); }
                    catch { DTO.data = DateTime.Parse("01/01/1900"); }



                    // A null data_pgto reads as an empty string, so Parse throws and the due date
                    // is used instead. Paid rows without a payment date are then judged by when
                    // they fell due.
                    try { DTO.dataPagamento = DateTime.Parse(dr["data_pgto"].ToString()); }
                    catch { DTO.dataPagamento = DTO.dataVencimento; }

                    try { DTO.valorPago = Validacoes.valorDouble(dr["valor"].ToString()); }
                    catch { DTO.valorPago = 0; }


                    try { DTO.pago = Validacoes.valorInt(dr["pago"].ToString()); }
                    catch { DTO.pago = 0; }

                    if (DTO.pago == 1)
                    {
                        DTO.valorDevido = 0;
                    }
                    else
                    {
                        DTO.valorDevido = DTO.valorParcela;
                    }

                    // A payment recorded after dataHistorico had not yet happened on the reference
                    // date, so the row reverts to unpaid and owes the full value. Example: due on
                    // day 10, paid on day 5 of the next month, with the reference date on the last
                    // day of the due month, gives pago 0.
                    if (DTO.pago == 1)
                    {
                        _DataTemp = DTO.dataPagamento;
                        if (DateTime.Compare(_DataTemp, dataHistorico) > 0)
                        {
                            DTO.pago = 0;
                            DTO.valorPago = 0;
                            DTO.valorDevido = DTO.valorParcela;
                        }
                    }


                    // Unpaid rows, including those reset above, owe the full value and count as
                    // overdue only when the due date is on or before dataHistorico. Rows with a
                    // pago value other than 0 or 1 skip this block and keep valorAtrasado at 0.
                    if (DTO.pago == 0)
                    {
                        DTO.valorPago = 0;
                        DTO.valorDevido = DTO.valorParcela;

                        if (DateTime.Compare(DTO.dataVencimento, dataHistorico) > 0)
                        {
                            DTO.valorAtrasado = 0;
                        }
                        else
                        {
                            DTO.valorAtrasado = DTO.valorParcela;
                        }
                    }

                    list.Add(DTO);
                }
                conexao.Desconectar();
                return list;
            }
            catch (NpgsqlException ex)
            {
                MessageBox.Show("String: " + _select + " - " + ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Lists contracts from public.contratos together with the plan of their financing. The
        /// left join keeps contracts that have no matching financing; for those, datafinanc, nparc
        /// and vparc read as null. condicao is appended right after the join column without a
        /// space.
        /// </summary>
        public List<ContratosRelatorio> listarSituacao(int cnx, string condicao, string sequencia)
        {
            List<ContratosRelatorio> list = new List<ContratosRelatorio>();
            StringBuilder _select = new StringBuilder();
            _select.Append("select a.contrato, a.data, a.financiamento, a.nome, b.data as datafinanc, b.nparc, b.vparc");
            _select.Append(" from public.contratos a");
            _select.Append(" left join public.financiamentos b on a.financiamento=b.financiam" + condicao + sequencia);

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(_select.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    ContratosRelatorio DTO = new ContratosRelatorio();
                    DTO.contrato = Validacoes.valorInt(dr["contrato"].ToString());

                    try { DTO.data = DateTime.Parse(dr["data"].ToString()); }
                    catch { }

                    DTO.financiamento = Validacoes.valorInt(dr["financiamento"].ToString());
                    DTO.nome = dr["nome"].ToString().Trim();
                    // A null datafinanc from the left join makes Parse throw, and the empty catch
                    // leaves financiamentoData at DateTime's default value.
                    try { DTO.financiamentoData = DateTime.Parse(dr["datafinanc"].ToString()); }
                    catch { }

                    DTO.financiamentoParcelasPlano = Validacoes.valorInt(dr["nparc"].ToString());
                    DTO.financiamentoParcelasValor = Validacoes.valorDouble(dr["vparc"].ToString());
                    list.Add(DTO);
                }
                conexao.Desconectar();
                return list;
            }
            catch (NpgsqlException ex)
            {
                MessageBox.Show("String: " + _select + " - " + ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }


    }
}
