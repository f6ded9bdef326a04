/*
 * Computes what a late amount is worth today: the original value plus three independent charges.
 * These are a percentage fine after sixty days, daily interest at 0.033 percent, and summed
 * savings-index rates read through Juros.listar. calcular fills and returns a new object rather
 * than changing the one it is called on. Each charge stays 0 when its flag is off or the payment
 * is not late, and the connection type is only passed on to the rate lookup.
 */
using TorneLio.DAL;
using System;
using System.Collections.Generic;

namespace TorneLio.Entidades
{
    class valorComJuros
    {
        Conexao conexao = new Conexao();
        public double valorInicial { get; set; }
        public double valorMulta { get; set; }
        public double valorJurosMora { get; set; }
        public double ValorJurosPoupanca { get; set; }
        public double valorFinal { get; set; }
        public DateTime dataVencimento { get; set; }
        public DateTime dataAtual { get; set; }
        public valorComJuros calcular(int cnx, double valorParametro, DateTime dataVencto, DateTime dataHoje, double taxaMulta, bool cobrarJurosMulta, bool cobrarJurosMora, bool cobrarJurosPoupanca)
        {
            valorComJuros cJuros = new valorComJuros();
            cJuros.valorInicial = valorParametro;
            cJuros.dataVencimento = dataVencto;
            cJuros.dataAtual = dataHoje;
            // A weekend due date moves to the following Monday before lateness is measured: Sunday
            // (0) gains one day and Saturday (6) gains two.
            int diaDaSemana = (int)dataVencto.DayOfWeek;
            if (diaDaSemana == 0)
            {
                dataVencto = dataVencto.AddDays(1);
            }
            if (diaDaSemana == 6)
            {
                dataVencto = dataVencto.AddDays(2);
            }
            // TotalDays is truncated toward zero, so partial days do not count. For example, a
            // Saturday due date shifted to Monday and paid on Wednesday gives 2. Paying on or
            // before the shifted date gives 0 or less.
            int diasDiferenca = (int)dataHoje.Subtract(dataVencto).TotalDays;

            /* MULTA */
            cJuros.valorMulta = 0;
            cJuros.valorJurosMora = 0;
            cJuros.ValorJurosPoupanca = 0;

            if (cobrarJurosMulta == true)
            {
                // The fine applies only from 60 days late: 1000 with taxaMulta 2 gives 1000 × 2 /
                // 100 = 20.
                if (diasDiferenca >= 60)
                {
                    cJuros.valorMulta = cJuros.valorInicial * taxaMulta / 100;
                }
            }
            /* JUROS */
            if (cobrarJurosMora == true)
            {
                if (diasDiferenca > 0)
                {
                    // Simple daily interest on the initial value: 1000 paid 10 days late gives
                    // 1000 × 0.033 / 100 × 10 = 3.30.
                    cJuros.valorJurosMora = cJuros.valorInicial * 0.033 / 100 * diasDiferenca;
                }
            }
            /* JUROS POUPANCA */
            if (cobrarJurosPoupanca == true)
            {
                if (diasDiferenca > 0)
                {
                    // The cutoff is parsed from text by the current culture's date rules. Only
                    // shifted due dates before it receive savings interest.
                    DateTime limitePoupanca = System.Convert.ToDateTime("01/06/2018");
                    if (dataVencto < limitePoupanca)
                    {
                        // The lookup starts on the first day of the unshifted due month, with the
                        // month padded to two digits. For example, March becomes year-03-01.
                        string dia = "01";
                        string mes = cJuros.dataVencimento.Month.ToString();
                        string ano = cJuros.dataVencimento.Year.ToString();
                        if (mes.Trim().Length == 1)
                        {
                            mes = "0" + mes;
                        }
                        string data_pesquisa = ano + "-" + mes + "-" + dia;

                        string condicao = " where data>='" + data_pesquisa + "'";
                        string ordem = " order by data";

                        Juros objJuros = new Juros();
                        List<Juros> JurosLista = new List<Juros>();
                        JurosLista = objJuros.listar(cnx,condicao, ordem);
                        double taxaPoupanca = 0;
                        double valorCalculePoupanca = 0;
                        double valorAcumulado = 0;
                        // Each rate applies to the initial value rather than to a running total,
                        // so nothing compounds: rates 0.5 and 0.4 on 1000 give 5 + 4 = 9.
                        foreach (var juros in JurosLista)
                        {
                            taxaPoupanca = juros.poupanca;
                            valorCalculePoupanca = cJuros.valorInicial * taxaPoupanca / 100;
                            valorAcumulado = valorAcumulado + valorCalculePoupanca;
                        }
                        cJuros.ValorJurosPoupanca = valorAcumulado;
                    }
                }
            }
            cJuros.valorFinal = cJuros.valorInicial + cJuros.valorMulta + cJuros.valorJurosMora + cJuros.ValorJurosPoupanca;
            return cJuros;
        }
    }
}
