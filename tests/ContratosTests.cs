/*
 * Exercises the contract, instalment, slip and property code against the database: each test seeds
 * rows through DadosContrato under a fresh random contract number, then either opens FormContratos
 * or FormBoleto from MenuPrincipal and passes handler names to Ui.Clicar, or calls the entity
 * classes Parcelas, ParcelasRelatorio, Boletos and Imovel directly. Results are read back from
 * form grids and text boxes, or as single SQL values joined with '|'. The expected amounts add
 * 0,033% of the instalment per overdue day, counted in whole days from
 * Validacoes.dataHoraBrasilia(), and a 2% fine at 61 days but not at 59. Seeded rows stay in the
 * database; only the juros rows are removed again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Componentes;
using TorneLio.Entidades;
using TorneLio.Forms;
using TorneLio.Negocios;
using Xunit;

namespace TorneLio.Tests
{
    public class ContratosTests
    {
        /// <summary>
        /// Every due date in these tests is an offset from this date, which is taken once when the
        /// class is first used.
        /// </summary>
        static readonly DateTime Hoje = Validacoes.dataHoraBrasilia().Date;

        [Fact]
        public void ContratosMostraParcelasDividaIPTUEBoletos()
        {
            Perfil.usuario = "teste";
            // A: paid, overdue and due instalments and one slip; B: all paid, with IPTU debt.
            DateTime vencida = DadosContrato.DiaUtil(Hoje.AddDays(-10), -1);
            // DiaUtil moves the overdue date back to a weekday, so it is at least ten days old.
            int a = DadosContrato.Numero();
            string nomeA = Ui.Unico("CONTRATO A ").ToUpper();
            DadosContrato.Novo(a, nomeA, DadosContrato.Cpf(), 2);
            DadosContrato.Parcela(a, 1, Hoje.AddDays(-40), 100, true);
            DadosContrato.Parcela(a, 2, vencida, 100, false);
            DadosContrato.Parcela(a, 3, Hoje.AddDays(20), 100, false);
            // The slip covers only instalment 2 of contract A (parc1 = parc2 = 2) and is unpaid;
            // it is the one row expected in dgvBoletos.
            DadosContrato.Sql("insert into boletos (contrato, data, vencto, parc1, parc2, parcelas, valorbol, pago) values (@p0, @p1, @p1, 2, 2, 1, 100, 0)", a, Hoje);
            int b = DadosContrato.Numero();
            string cpfB = DadosContrato.Cpf();
            DadosContrato.Novo(b, Ui.Unico("CONTRATO B ").ToUpper(), cpfB, 2);
            DadosContrato.Parcela(b, 1, Hoje.AddDays(-40), 100, true);
            // An unsettled IPTU debt of 250 on contract B, whose only instalment is paid.
            DadosContrato.Sql("insert into imovel_iptu (contrato, valor, quitado) values (@p0, 250, 0)", b);

            MenuPrincipal menu = Ui.AbrirPrincipal();
            Ui.Clicar(menu, "toolStripButtonContratos_Click");
            FormContratos tela = Application.OpenForms.OfType<FormContratos>().Single();

            // The search text is the name without its last two characters, so the lookup must
            // match a partial name.
            Ui.Campo<TextBox>(tela, "txtNome").Text = nomeA.Substring(0, nomeA.Length - 2);
            Assert.Empty(Ui.Executar(() => Ui.Clicar(tela, "btnLocalizarNome_Click")));
            Assert.Equal(a.ToString(), Ui.Campo<TextBox>(tela, "txtContrato").Text);
            Assert.Equal(nomeA, Ui.Campo<TextBox>(tela, "txtTitular").Text);
            DataGridView parcelas = Ui.Campo<DataGridView>(tela, "dgvParcelas");
            Assert.Equal(3, parcelas.Rows.Count);
            // The current date and time minus a midnight due date, truncated by the int cast,
            // gives whole days.
            int dias = (int)(Validacoes.dataHoraBrasilia() - vencida).TotalDays;
            // Column 6 holds the amount due today: for 10 days overdue it is 100 + 100 × 0,033 /
            // 100 × 10 = 100,33. N2 follows the current culture, and the literal 100,00 below
            // assumes one with a decimal comma.
            Assert.Equal((100 + 100 * 0.033 / 100 * dias).ToString("N2"), parcelas.Rows[1].Cells[6].Value);
            Assert.Equal("100,00", parcelas.Rows[2].Cells[6].Value);
            // Column 7 of the paid instalment reads true.
            Assert.Equal(true, parcelas.Rows[0].Cells[7].Value);
            Assert.Equal("1", Ui.Campo<TextBox>(tela, "txtPagas").Text);
            Assert.Equal("2", Ui.Campo<TextBox>(tela, "txtRestantes").Text);
            // Only instalment 2 is past due; instalment 3 falls due in 20 days.
            Assert.Equal("1", Ui.Campo<TextBox>(tela, "txtAtrasadas").Text);
            Assert.Equal("EM ABERTO", Ui.Campo<TextBox>(tela, "txtSituacao").Text);
            // Contract A has no IPTU rows at all.
            Assert.Equal("0,00", Ui.Campo<TextBoxDoubleD2>(tela, "txtDividaIPTU").Text);
            Assert.Single(Ui.Campo<DataGridView>(tela, "dgvBoletos").Rows.Cast<DataGridViewRow>());

            MaskedTextBox cpf = Ui.Campo<MaskedTextBox>(tela, "txtCPF");
            // Cpf() already returns the dotted and dashed form, so the mask keeps it unchanged.
            cpf.Text = cpfB;
            Assert.Equal(cpfB, cpf.Text);
            Assert.Empty(Ui.Executar(() => Ui.Clicar(tela, "btnLocalizarCPF_Click")));
            Assert.Equal(b.ToString(), Ui.Campo<TextBox>(tela, "txtContrato").Text);
            Assert.Equal("250,00", Ui.Campo<TextBoxDoubleD2>(tela, "txtDividaIPTU").Text);
            // Every instalment of B is paid, yet the open IPTU debt keeps it EM ABERTO, as the
            // next test shows at the database level.
            Assert.Equal("EM ABERTO", Ui.Campo<TextBox>(tela, "txtSituacao").Text);
            Assert.Empty(Ui.Campo<DataGridView>(tela, "dgvBoletos").Rows.Cast<DataGridViewRow>());

            // A fresh unique name matches no contract, giving one message that ends with the
            // not-found text.
            Ui.Campo<TextBox>(tela, "txtNome").Text = Ui.Unico("NINGUEM ").ToUpper();
            var msgs = Ui.Executar(() => Ui.Clicar(tela, "btnLocalizarNome_Click"));
            Assert.Single(msgs);
            Assert.EndsWith(" não localizado...", msgs[0]);
            menu.Close();
        }

        [Fact]
        public void ContratoSemParcelaEmAbertoQuitadoSoSemDividaIPTU()
        {
            int c = DadosContrato.Numero();
            DadosContrato.Novo(c, Ui.Unico("QUITADO ").ToUpper(), DadosContrato.Cpf(), 2);
            DadosContrato.Parcela(c, 1, Hoje.AddDays(-70), 100, true);
            DadosContrato.Parcela(c, 2, Hoje.AddDays(-40), 100, true);
            // A debt already settled does not count.
            DadosContrato.Sql("insert into imovel_iptu (contrato, valor, quitado) values (@p0, 80, 1)", c);

            Parcelas parcelas = new Parcelas();
            // With the last argument false, the paid instalments are counted as well.
            Assert.Equal(2, parcelas.listar(3, " where a.contrato = " + c, " order by a.parcela", false, 2, false).Count);
            // Fields as listed above DadosContrato.Situacao: settled, 2 instalments, 2 paid, none
            // remaining, none overdue.
            Assert.Equal("1|2|2|0|0", DadosContrato.Situacao(c));

            // A second, unsettled IPTU debt is added, and listar runs again before the check,
            // since the figures compared are those stored in contratos.
            DadosContrato.Sql("insert into imovel_iptu (contrato, valor, quitado) values (@p0, 80, 0)", c);
            parcelas.listar(3, " where a.contrato = " + c, " order by a.parcela", false, 2, false);
            Assert.Equal("0|2|2|0|0", DadosContrato.Situacao(c));
        }

        [Fact]
        public void ParcelaVencidaTemJurosPorDiaEMultaSoCom60Dias()
        {
            // Moving the 61-day date back and the 59-day date forward to weekdays keeps them on
            // either side of the 60-day limit.
            DateTime venc61 = DadosContrato.DiaUtil(Hoje.AddDays(-61), -1);
            DateTime venc59 = DadosContrato.DiaUtil(Hoje.AddDays(-59), 1);
            int c = DadosContrato.Numero();
            DadosContrato.Novo(c, Ui.Unico("JUROS ").ToUpper(), DadosContrato.Cpf(), 2);
            DadosContrato.Parcela(c, 1, Hoje.AddDays(-90), 100, true);
            DadosContrato.Parcela(c, 2, venc61, 100, false);
            DadosContrato.Parcela(c, 3, venc59, 100, false);
            DadosContrato.Parcela(c, 4, Hoje.AddDays(5), 100, false);

            // Here the last argument is true, and the paid instalment 1 is not returned.
            List<Parcelas> lista = new Parcelas().listar(3, " where a.contrato = " + c, " order by a.parcela", false, 2, true);
            int dias61 = (int)(Validacoes.dataHoraBrasilia() - venc61).TotalDays;
            int dias59 = (int)(Validacoes.dataHoraBrasilia() - venc59).TotalDays;

            // The paid instalment is left out; the others carry today's amounts.
            Assert.Equal(new[] { 2, 3, 4 }, lista.Select(p => p.parcela));
            // A fine of 2 is 2% of 100, matching the txmulta of 2 that Novo stores.
            Assert.Equal(2, lista[0].vl_multa, 6);
            Assert.Equal(100 * 0.033 / 100 * dias61, lista[0].vl_juros, 6);
            // The slip amount is the instalment plus the fine plus the interest: 100 + 2 + juros.
            Assert.Equal(102 + 100 * 0.033 / 100 * dias61, lista[0].valor_boleto, 6);
            Assert.Equal(0, lista[1].vl_multa);
            Assert.Equal(100 * 0.033 / 100 * dias59, lista[1].vl_juros, 6);
            // Instalment 4 is not yet due, so it carries no interest and keeps its 100.
            Assert.Equal(0, lista[2].vl_juros);
            Assert.Equal(100, lista[2].valor_boleto);
        }

        [Fact]
        public void ReajusteAnualUsaAsTaxasDePoupancaDoAno()
        {
            // Twelve months of 0,5% in 2019: the 13th instalment (January 2020) is adjusted by 6%.
            int c = DadosContrato.Numero();
            DadosContrato.Novo(c, Ui.Unico("REAJUSTE ").ToUpper(), DadosContrato.Cpf(), 2);
            for (int mes = 1; mes <= 13; mes++)
            {
                // Instalments 1 to 12 fall due on the 10th of each month of 2019 and are paid;
                // instalment 13 falls due on 10 January 2020 and is open.
                DadosContrato.Parcela(c, mes, new DateTime(2019, 1, 10).AddMonths(mes - 1), 100, mes < 13);
            }
            // Clearing the range first leaves exactly the twelve monthly rates inserted next.
            DadosContrato.Sql("delete from juros where data between '2019-01-01' and '2020-12-01'");
            // One row for the first day of each month of 2019, each with a savings rate of 0,5.
            DadosContrato.Sql("insert into juros (data, poupanca) select generate_series('2019-01-01'::date, '2019-12-01', '1 month'), 0.5");
            try
            {
                List<Parcelas> lista = new Parcelas().listar(3, " where a.contrato = " + c, " order by a.parcela", true, 2, false);
                // Twelve rates of 0,5 sum to 6; compounded they would give about 6,17, so the
                // expected value is a plain sum.
                Assert.Equal(6, lista[12].reajuste, 6);
                Assert.Equal(106, lista[12].vl_parc, 6);
                // The adjusted value must also be written to the parcelas table.
                Assert.Equal("106", DadosContrato.Texto("select vl_parc from parcelas where contrato = @p0 and parcela = 13", c));
            }
            finally
            {
                // The juros rows are shared by every contract, so the test's rates are removed
                // even when an assertion fails.
                DadosContrato.Sql("delete from juros where data between '2019-01-01' and '2020-12-01'");
            }
        }

        [Fact]
        public void RelatorioDeParcelasTrazPagasEEmAberto()
        {
            int c = DadosContrato.Numero();
            DadosContrato.Novo(c, Ui.Unico("RELATORIO ").ToUpper(), DadosContrato.Cpf(), 2);
            DadosContrato.Parcela(c, 1, Hoje.AddDays(-30), 100, true);
            DadosContrato.Parcela(c, 2, Hoje.AddDays(1), 100, false);

            List<ParcelasRelatorio> lista = new ParcelasRelatorio().listar(3, " where p.contrato = " + c, " order by p.parcela");
            // The report includes paid and open instalments, marked 1 and 0.
            Assert.Equal(new[] { 1, 0 }, lista.Select(p => p.pago));
            Assert.Equal(Hoje.AddDays(-30), lista[0].dataPagamento);
            // The unpaid instalment was seeded with a null data_pgto, which comes back as
            // DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, lista[1].dataPagamento);
        }

        [Fact]
        public void BoletoComTextosEmBrancoIncluiEBaixa()
        {
            int c = DadosContrato.Numero();
            // Only numeric and date fields are set; the string fields stay unset, as the test name
            // says.
            Boletos boleto = new Boletos { contrato = c, data = Hoje, vencto = Hoje, parc1 = 1, parc2 = 1, parcelas = 1, valorbol = 100 };
            Assert.True(boleto.incluir(3, boleto));
            // The id comes from the row just inserted, found by its unique contract number.
            boleto.id = Convert.ToInt32(Ui.Sql("select registro from boletos where contrato = @p0", c));
            boleto.pago = 1;
            boleto.pagto = Hoje;
            boleto.valorbco = 100;
            Assert.True(boleto.atualizarPago(3, boleto));
            // The payment flag and the bank amount must both be stored.
            Assert.Equal("1|100", DadosContrato.Texto("select pago || '|' || valorbco from boletos where contrato = @p0", c));
        }

        [Fact]
        public void ImovelIncluiEAtualiza()
        {
            int matricula = DadosContrato.Numero();
            Imovel imovel = new Imovel();
            // Every string property is set to an empty string by reflection before the insert.
            foreach (var p in typeof(Imovel).GetProperties().Where(p => p.PropertyType == typeof(string))) p.SetValue(imovel, "");
            imovel.matricula = matricula;
            imovel.endereco = "RUA A";
            // The insert must succeed without any message.
            Assert.Empty(Ui.Executar(() => Assert.True(imovel.incluir(3, imovel))));
            int id = Convert.ToInt32(Ui.Sql("select registro from imovel where matricula = @p0", matricula));

            Imovel lido = new Imovel().carregar(3, id);
            Assert.Equal("RUA A", lido.endereco);
            lido.endereco = "RUA B";
            lido.valor = 1234.5;
            Assert.Empty(Ui.Executar(() => Assert.True(lido.atualizar(3, lido))));
            // The invariant conversion in Texto shows the stored amount as 1234.5.
            Assert.Equal("RUA B|1234.5", DadosContrato.Texto("select endereco || '|' || valor from imovel where registro = @p0", id));
        }

        [Fact]
        public void BoletoGeraParaParcelasMarcadasEBaixa()
        {
            // The user name set here is the one expected in the usuario field of the generated
            // slip.
            Perfil.usuario = "teste";
            DateTime vencida = DadosContrato.DiaUtil(Hoje.AddDays(-10), -1);
            int c = DadosContrato.Numero();
            string cpf = DadosContrato.Cpf();
            string nome = Ui.Unico("BOLETO ").ToUpper();
            DadosContrato.Novo(c, nome, cpf, 2);
            DadosContrato.Parcela(c, 1, Hoje.AddDays(-70), 100, true);
            DadosContrato.Parcela(c, 2, vencida, 100, false);
            DadosContrato.Parcela(c, 3, Hoje.AddDays(20), 100, false);

            MenuPrincipal menu = Ui.AbrirPrincipal();
            Ui.Clicar(menu, "toolStripButtonPagtos_Click");
            FormBoleto tela = Application.OpenForms.OfType<FormBoleto>().Single();
            // The number is written with pt-BR grouping, as the box shows it: 1234567890 becomes
            // 1.234.567.890.
            Ui.Campo<TextBoxInt>(tela, "txtContrato").Text = string.Format(new CultureInfo("pt-BR"), "{0:0,0}", c);
            Ui.Campo<MaskedTextBox>(tela, "txtCPF").Text = cpf;
            Assert.Empty(Ui.Executar(() => Ui.Clicar(tela, "btnPesquisar_Click")));
            Assert.Equal(nome, Ui.Campo<TextBox>(tela, "txtNome").Text);

            // Only the unpaid instalments are offered.
            DataGridView parcelas = Ui.Campo<DataGridView>(tela, "dgvParcelas");
            // Column 1 holds the instalment number; the paid instalment 1 is not offered.
            Assert.Equal(new object[] { 2, 3 }, parcelas.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
            double mora = 100 * 0.033 / 100 * (int)(Validacoes.dataHoraBrasilia() - vencida).TotalDays;
            // Column 7 is the amount due today, including the overdue interest.
            Assert.Equal((100 + mora).ToString("N2"), parcelas.Rows[0].Cells[7].Value);
            // Column 0 is the checkbox that marks instalments for the slip.
            foreach (DataGridViewRow row in parcelas.Rows) row.Cells[0].Value = true;
            Ui.Campo<DateTimePicker>(tela, "dtpVencimento").Value = Hoje.AddDays(5);
            Assert.Empty(Ui.Executar(() => Ui.Clicar(tela, "btnGerarBoleto_Click")));

            // One slip for instalments 2 to 3: a base of 200, no fine (10 days overdue), interest
            // rounded to cents, a total of 200 plus interest, unpaid, user teste, the client name
            // and the chosen due date, with dots as decimal separators because of the invariant
            // culture.
            Assert.Equal(string.Format(CultureInfo.InvariantCulture, "2|3|2|200|0|{0}|0|{1}|0|teste|{2}|{3:yyyy-MM-dd}",
                Math.Round(mora, 2), Math.Round(200 + mora, 2), nome, Hoje.AddDays(5)), DadosContrato.Boleto(c));
            DataGridView boletos = Ui.Campo<DataGridView>(tela, "dgvBoletos");
            Assert.Single(boletos.Rows.Cast<DataGridViewRow>());

            boletos.CurrentCell = boletos.Rows[0].Cells[0];
            Ui.Campo<DateTimePicker>(tela, "dtpPagamento").Value = Hoje;
            Ui.Campo<DateTimePicker>(tela, "dtpCredito").Value = Hoje.AddDays(1);
            // The paid amount is typed in pt-BR form and must be stored as 1205.5.
            Ui.Campo<TextBoxDoubleD2>(tela, "txtValorPago").Text = "1.205,50";
            Assert.Empty(Ui.Executar(() => Ui.Clicar(tela, "btnBaixar_Click")));
            Assert.Equal(string.Format("1|{0:yyyy-MM-dd}|{1:yyyy-MM-dd}|1205.5", Hoje, Hoje.AddDays(1)),
                DadosContrato.Texto("select pago || '|' || pagto || '|' || credito || '|' || valorbco from boletos where contrato = @p0", c));
            // After the write-off, column 11 of the slip row shows it as paid.
            Assert.Equal(true, Ui.Campo<DataGridView>(tela, "dgvBoletos").Rows[0].Cells[11].Value);
            menu.Close();
        }

        [Fact]
        public void BoletoChecaContratoNaoLocalizadoENadaMarcado()
        {
            int c = DadosContrato.Numero();
            string cpf = DadosContrato.Cpf();
            DadosContrato.Novo(c, Ui.Unico("CHECA ").ToUpper(), cpf, 2);
            DadosContrato.Parcela(c, 1, Hoje.AddDays(20), 100, false);

            MenuPrincipal menu = Ui.AbrirPrincipal();
            Ui.Clicar(menu, "toolStripButtonPagtos_Click");
            FormBoleto tela = Application.OpenForms.OfType<FormBoleto>().Single();
            DataGridView parcelas = Ui.Campo<DataGridView>(tela, "dgvParcelas");
            // The right number is paired below with a different random CPF, so the search must
            // require both to match.
            Ui.Campo<TextBoxInt>(tela, "txtContrato").Text = c.ToString();
            Ui.Campo<MaskedTextBox>(tela, "txtCPF").Text = DadosContrato.Cpf();
            // The failed search must leave the instalment grid empty.
            Assert.Equal(new[] { "Contrato não localizado!" }, Ui.Executar(() => Ui.Clicar(tela, "btnPesquisar_Click")));
            Assert.Empty(parcelas.Rows.Cast<DataGridViewRow>());
            Assert.Equal(new[] { "Nenhuma parcela marcada!" }, Ui.Executar(() => Ui.Clicar(tela, "btnGerarBoleto_Click")));

            Ui.Campo<MaskedTextBox>(tela, "txtCPF").Text = cpf;
            Assert.Empty(Ui.Executar(() => Ui.Clicar(tela, "btnPesquisar_Click")));
            Assert.Single(parcelas.Rows.Cast<DataGridViewRow>());
            // With the instalment listed but not marked, the same message appears, and no slip row
            // is written.
            Assert.Equal(new[] { "Nenhuma parcela marcada!" }, Ui.Executar(() => Ui.Clicar(tela, "btnGerarBoleto_Click")));
            Assert.Equal("0", DadosContrato.Texto("select count(*) from boletos where contrato = @p0", c));
            menu.Close();
        }
    }

    // Test data: contracts with their financing plan, instalments, slips and IPTU debts, each
    // under a contract number of its own.
    static class DadosContrato
    {
        /// <summary>
        /// One generator shared by every test, so numbers and CPFs differ between calls.
        /// </summary>
        static readonly Random Sorteio = new Random();

        public static int Numero()
        {
            // Ten-digit numbers from 1000000000 up to 2147483646, since the upper bound is
            // exclusive; they also serve as financing numbers and property registrations.
            return Sorteio.Next(1000000000, int.MaxValue);
        }

        public static string Cpf()
        {
            // Random digits in the CPF mask form, for example 007.123.456-09.
            return string.Format("{0:000}.{1:000}.{2:000}-{3:00}", Sorteio.Next(1000), Sorteio.Next(1000), Sorteio.Next(1000), Sorteio.Next(100));
        }

        /// <summary>
        /// A step of -1 moves back and +1 moves forward until the date falls on a weekday; only
        /// Saturday and Sunday are skipped.
        /// </summary>
        public static DateTime DiaUtil(DateTime dia, int passo)
        {
            while (dia.DayOfWeek == DayOfWeek.Saturday || dia.DayOfWeek == DayOfWeek.Sunday) dia = dia.AddDays(passo);
            return dia;
        }

        public static string Texto(string sql, params object[] valores)
        {
            // The invariant culture makes numbers read with a dot, as in 1205.5, whatever the
            // current culture.
            return Convert.ToString(Ui.Sql(sql, valores), CultureInfo.InvariantCulture);
        }

        public static void Sql(string sql, params object[] valores)
        {
            // Same call as Texto, with the result discarded.
            Texto(sql, valores);
        }

        public static void Novo(int numero, string nome, string cpf, double txmulta)
        {
            // The financing shares the contract's number and is dated one year back, with 12
            // instalments of 100.
            Sql("insert into financiamentos (financiam, data, nparc, vparc) values (@p0, @p1, 12, 100)", numero, Validacoes.dataHoraBrasilia().Date.AddYears(-1));
            // Contract type 1, financed under its own number, neither settled nor cancelled, with
            // the given fine rate.
            Sql("insert into contratos (tipo, contrato, financia, data, nome, cpf, txmulta, quitado, cancelado) values (1, @p0, @p0, @p1, @p2, @p3, @p4, 0, 0)",
                numero, Validacoes.dataHoraBrasilia().Date.AddYears(-1), nome, cpf, txmulta);
        }

        public static void Parcela(int contrato, int parcela, DateTime vencto, double valor, bool pago)
        {
            // A paid instalment gets its due date as payment date and its full value as amount
            // paid; an open one gets a null date and 0.
            Sql("insert into parcelas (contrato, financia, parcela, vencto, vl_parc, pago, data_pgto, valor) values (@p0, @p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                contrato, parcela, vencto, valor, pago ? 1 : 0, pago ? (object)vencto : DBNull.Value, pago ? valor : 0);
        }

        // quitado|sit_parcelas|sit_parcpagas|sit_parcresta|sit_parcatrasa
        public static string Situacao(int contrato)
        {
            return Texto("select quitado || '|' || sit_parcelas || '|' || sit_parcpagas || '|' || sit_parcresta || '|' || sit_parcatrasa from contratos where contrato = @p0", contrato);
        }

        // parc1|parc2|parcelas|valorini|multa|mora|poup|valorbol|pago|usuario|cliente|vencto
        public static string Boleto(int contrato)
        {
            return Texto("select parc1 || '|' || parc2 || '|' || parcelas || '|' || valorini || '|' || multa || '|' || mora || '|' || poup"
                + " || '|' || valorbol || '|' || pago || '|' || usuario || '|' || cliente || '|' || vencto from boletos where contrato = @p0", contrato);
        }
    }
}
