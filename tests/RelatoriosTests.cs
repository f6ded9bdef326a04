/*
 * Seeds inscrições, atualizações, contract histories, instalments and situation rows straight into
 * the database. Each test then opens a report form from its main-menu handler and reads the grids'
 * bound objects and total labels. Every test wraps its work in try/finally and deletes by the
 * numbers it drew, so its rows go even when an assertion fails. DataLivre and NumeroLivre supply
 * the dates and numbers that keep one test's rows apart from the rest.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TorneLio.Entidades;
using TorneLio.Forms;
using Xunit;

namespace TorneLio.Tests
{
    // Reports Inscrições / Atendimentos / Atualizações, Contratos - Contábilidade and Situação, on
    // rows these tests make: dates drawn at random between 1960 and 1985 (a range no other test
    // writes) and random contract/registration numbers.
    public class RelatoriosTests
    {
        /// <summary>
        /// Shared by both helpers and by every test in the class.
        /// </summary>
        static readonly Random Sorteio = new Random();

        static DateTime DataLivre()
        {
            // Adds 0 to 8999 days to 1 January 1960, so even the largest draw plus the 40 days
            // added below stays before 1985.
            return new DateTime(1960, 1, 1).AddDays(Sorteio.Next(0, 9000));
        }

        static int NumeroLivre()
        {
            // The upper bound is exclusive, so the largest draw is 1999999999, and adding up to 6
            // stays below int.MaxValue; c2 and f2 add 1 the same way.
            return Sorteio.Next(100000000, 2000000000);
        }

        [Fact]
        public void InscricoesAtendimentosAtualizacoesDoPeriodo()
        {
            DateTime d = DataLivre();
            int n = NumeroLivre();
            try
            {
                // made d, d+2 and d+6 (last day counts); attended d+3 and d+4 (one made before the
                // range); outside: made d+7, attended d+40, a cancelled one with data_atendido d+1.
                Inscricao(n + 1, d, 1, null);
                Inscricao(n + 2, d.AddDays(2), 2, d.AddDays(3));
                Inscricao(n + 3, d.AddDays(-30), 2, d.AddDays(4));
                Inscricao(n + 4, d.AddDays(6), 2, d.AddDays(40));
                Inscricao(n + 5, d.AddDays(7), 1, null);
                Inscricao(n + 6, d.AddDays(-31), 3, d.AddDays(1));
                // @p0..@p4 take the values in order; n+1 on d+1 and n+2 on d+6 fall inside the
                // range, while the second n+1 entry on d+8 does not.
                Ui.Sql("insert into mutuarios_atualizacoes (inscricao, data, hora, funcionario, atualizacoes) values (@p0, @p1, '10:00', 'teste', 'Endereço'), (@p2, @p3, '11:00', 'teste', 'Renda'), (@p0, @p4, '12:00', 'teste', 'Fora')",
                    n + 1, d.AddDays(1), n + 2, d.AddDays(6), d.AddDays(8));

                MenuPrincipal menu = Ui.AbrirPrincipal();
                Ui.Clicar(menu, "inscriçõesAtualizaçõesDiáriosToolStripMenuItem_Click");
                FormInscritosRelatorio1 tela = Application.OpenForms.OfType<FormInscritosRelatorio1>().Single();
                Ui.Campo<DateTimePicker>(tela, "dtpInicial").Value = d;
                Ui.Campo<DateTimePicker>(tela, "dtpFinal").Value = d.AddDays(6);
                Assert.Empty(Ui.Executar(() => Ui.Clicar(tela, "btnGerar_Click")));

                // Rows must come in this order; n+5, made on d+7, is one day past the final date.
                Assert.Equal(new[] { n + 1, n + 2, n + 4 }, Linhas<Inscricoes>(tela, "gridInscricoes").Select(x => x.inscricao));
                Assert.Equal("Total: 3", Ui.Campo<Label>(tela, "lblTotalInscricoes").Text);
                // Attendance goes by data_atendido: n+3 counts despite being made earlier, n+4
                // attended on d+40 does not, and n+6 with situacao 3 is left out though its date
                // falls inside.
                Assert.Equal(new[] { n + 2, n + 3 }, Linhas<Inscricoes>(tela, "gridAtendidos").Select(x => x.inscricao));
                Assert.Equal("Total: 2", Ui.Campo<Label>(tela, "lblTotalAtendidos").Text);
                Assert.Equal(new[] { "Endereço", "Renda" }, Linhas<InscricoesAtualizacoes>(tela, "gridAtualizacoes").Select(x => x.atualizacoes));
                Assert.Equal("Total: 2", Ui.Campo<Label>(tela, "lblTotalAtualizacoes").Text);

                // A range with nothing in it empties the grids and zeroes the counts.
                Ui.Campo<DateTimePicker>(tela, "dtpInicial").Value = d.AddDays(10);
                Ui.Campo<DateTimePicker>(tela, "dtpFinal").Value = d.AddDays(20);
                Ui.Clicar(tela, "btnGerar_Click");
                foreach (string grade in new[] { "gridInscricoes", "gridAtendidos", "gridAtualizacoes" })
                    Assert.Equal(0, Ui.Campo<DataGridView>(tela, grade).Rows.Count);
                foreach (string total in new[] { "lblTotalInscricoes", "lblTotalAtendidos", "lblTotalAtualizacoes" })
                    Assert.Equal("Total: 0", Ui.Campo<Label>(tela, total).Text);
                menu.Close();
            }
            finally
            {
                // Cleanup covers n+1..n+6 in both tables even when the test stopped early.
                Ui.Sql("delete from inscricoes where inscricao between @p0 and @p1", n + 1, n + 6);
                Ui.Sql("delete from mutuarios_atualizacoes where inscricao between @p0 and @p1", n + 1, n + 6);
            }
        }

        [Fact]
        public void ContabilidadeParcelasNaDataDoHistorico()
        {
            DateTime d = DataLivre();
            int contrato = NumeroLivre(), financ = NumeroLivre();
            try
            {
                // One history entry dated d gives cmbData a date to offer for this contract.
                Ui.Sql("insert into contratos_historicos (data, contrato, nome, matricula, financiamento) values (@p0, @p1, 'CONTABIL TESTE', 0, @p2)", d, contrato, financ);
                // 1 paid before the date; 2 paid after it (so unpaid then, and overdue); 3 unpaid
                // and overdue; 4 due after the date: owed, not overdue.
                string parcela = "insert into parcelas (contrato, financia, parcela, parc_cont, pago, vencto, data_pgto, vl_parc, valor) values (@p0, @p1, @p2, @p2, @p3, @p4, @p5, @p6, @p6)";
                // Paid two days after it fell due, both well before d, so it counts as paid.
                Ui.Sql(parcela, contrato, financ, 1, 1, d.AddDays(-60), d.AddDays(-58), 100m);
                // Flagged paid, but data_pgto d+5 falls after the history date, so at that date it
                // counts as unpaid and overdue.
                Ui.Sql(parcela, contrato, financ, 2, 1, d.AddDays(-30), d.AddDays(5), 110m);
                Ui.Sql(parcela, contrato, financ, 3, 0, d.AddDays(-1), DBNull.Value, 120m);
                Ui.Sql(parcela, contrato, financ, 4, 0, d.AddDays(25), DBNull.Value, 130m);

                MenuPrincipal menu = Ui.AbrirPrincipal();
                Ui.Clicar(menu, "contratosContábilidadeToolStripMenuItem_Click");
                FormContratosContabil tela = Application.OpenForms.OfType<FormContratosContabil>().Single();
                // Check: no date chosen.
                Ui.Campo<ComboBox>(tela, "cmbData").SelectedIndex = -1;
                Assert.Equal(new[] { "Selecione a data do histórico!" }, Ui.Executar(() => Ui.Clicar(tela, "btnGerar_Click")));
                Assert.Equal(0, Ui.Campo<DataGridView>(tela, "gridParcelas").Rows.Count);

                // datas is the form's private list behind cmbData, so its index for d is the combo
                // index of this history date.
                Ui.Campo<ComboBox>(tela, "cmbData").SelectedIndex = Ui.Campo<List<DateTime>>(tela, "datas").IndexOf(d);
                Assert.Equal(d.ToString("dd/MM/yyyy"), Ui.Campo<ComboBox>(tela, "cmbData").Text);
                Assert.Empty(Ui.Executar(() => Ui.Clicar(tela, "btnGerar_Click")));

                // Grid rows are bound to ContratosRelatorio objects, one per instalment, in
                // instalment order.
                List<ContratosRelatorio> linhas = Linhas<ContratosRelatorio>(tela, "gridParcelas");
                Assert.Equal(new[] { contrato, contrato, contrato, contrato }, linhas.Select(x => x.contrato));
                Assert.Equal(new[] { 1, 0, 0, 0 }, linhas.Select(x => x.pago));
                Assert.Equal(new[] { 100.0, 0, 0, 0 }, linhas.Select(x => x.valorPago));
                // Without readjustment the instalment due after the date keeps the last value before it.
                Assert.Equal(new[] { 0, 110.0, 120, 120 }, linhas.Select(x => x.valorDevido));
                // Overdue is 110 + 120 = 230; instalment 4, due d+25, is owed but not late.
                Assert.Equal(new[] { 0, 110.0, 120, 0 }, linhas.Select(x => x.valorAtrasado));
                Assert.Equal("Valor Pago: " + 100.0.ToString("N2"), Ui.Campo<Label>(tela, "lblTotalPago").Text);
                // Devido totals 110 + 120 + 120 = 350 without readjustment.
                Assert.Equal("Valor Devido: " + 350.0.ToString("N2"), Ui.Campo<Label>(tela, "lblTotalDevido").Text);
                Assert.Equal("Valor Atrasado: " + 230.0.ToString("N2"), Ui.Campo<Label>(tela, "lblTotalAtrasado").Text);

                // With chkReajuste the fourth instalment shows its own 130, raising devido to 360
                // while atrasado stays 230.
                Ui.Campo<CheckBox>(tela, "chkReajuste").Checked = true;
                Ui.Clicar(tela, "btnGerar_Click");
                Assert.Equal(new[] { 0, 110.0, 120, 130 }, Linhas<ContratosRelatorio>(tela, "gridParcelas").Select(x => x.valorDevido));
                Assert.Equal("Valor Devido: " + 360.0.ToString("N2"), Ui.Campo<Label>(tela, "lblTotalDevido").Text);
                Assert.Equal("Valor Atrasado: " + 230.0.ToString("N2"), Ui.Campo<Label>(tela, "lblTotalAtrasado").Text);
                menu.Close();
            }
            finally
            {
                Ui.Sql("delete from contratos_historicos where contrato = @p0 and financiamento = @p1", contrato, financ);
                Ui.Sql("delete from parcelas where contrato = @p0 and financia = @p1", contrato, financ);
            }
        }

        [Fact]
        public void SituacaoPlanoAoLadoDaPrimeiraParcela()
        {
            int c1 = NumeroLivre(), c2 = c1 + 1, f1 = NumeroLivre(), f2 = f1 + 1;
            int id = 0;
            try
            {
                // c1: plan 120 x 150,00 but first instalment 175,50; c2: no plan, no instalments.
                Ui.Sql("insert into contratos (contrato, financiamento, data, nome) values (@p0, @p1, '1980-05-02', 'SITUACAO UM'), (@p2, @p3, '1980-05-03', 'SITUACAO DOIS')", c1, f1, c2, f2);
                Ui.Sql("insert into financiamentos (financiam, data, nparc, vparc) values (@p0, '1980-05-01', 120, 150)", f1);
                // A second instalment of 999 shows that only instalment 1 feeds
                // valorParcelaInicial.
                Ui.Sql("insert into parcelas (contrato, financia, parcela, vl_parc) values (@p0, @p1, 1, 175.5), (@p0, @p1, 2, 999)", c1, f1);
                // returning id captures the new row's id for the finally block; id stays 0 if the
                // insert fails.
                id = Convert.ToInt32(Ui.Sql("insert into situacao_contratos (data, contratos, quitados) values (@p0, @p1, 7) returning id", DataLivre(), c1));

                MenuPrincipal menu = Ui.AbrirPrincipal();
                Ui.Clicar(menu, "contratosSituaçãoErrosToolStripMenuItem_Click");
                FormContratosRelatoriosSituacao tela = Application.OpenForms.OfType<FormContratosRelatoriosSituacao>().Single();

                List<ContratosRelatorio> linhas = Linhas<ContratosRelatorio>(tela, "gridContratos");
                ContratosRelatorio um = linhas.Single(x => x.contrato == c1), dois = linhas.Single(x => x.contrato == c2);
                Assert.Equal("SITUACAO UM", um.nome);
                Assert.Equal(120, um.financiamentoParcelasPlano);
                Assert.Equal(150.0, um.financiamentoParcelasValor);
                Assert.Equal(175.5, um.valorParcelaInicial);
                // With no financiamento and no parcelas, c2 reads both values as 0.
                Assert.Equal(new[] { 0.0, 0.0 }, new[] { dois.financiamentoParcelasValor, dois.valorParcelaInicial });
                // c1 must be listed before c2.
                Assert.True(linhas.IndexOf(um) < linhas.IndexOf(dois));

                DataRowView situacao = Ui.Campo<DataGridView>(tela, "gridSituacao").Rows.Cast<DataGridViewRow>()
                    .Select(r => (DataRowView)r.DataBoundItem).Single(r => Convert.ToInt32(r["id"]) == id);
                Assert.Equal(c1, Convert.ToInt32(situacao["contratos"]));
                Assert.Equal(7, Convert.ToInt32(situacao["quitados"]));
                menu.Close();
            }
            finally
            {
                Ui.Sql("delete from contratos where contrato in (@p0, @p1)", c1, c2);
                Ui.Sql("delete from financiamentos where financiam = @p0", f1);
                Ui.Sql("delete from parcelas where contrato = @p0 and financia = @p1", c1, f1);
                Ui.Sql("delete from situacao_contratos where id = @p0", id);
            }
        }

        static List<T> Linhas<T>(Form tela, string grade)
        {
            // Casts each row's DataBoundItem to T, so it works only on grids bound to a list of T.
            return Ui.Campo<DataGridView>(tela, grade).Rows.Cast<DataGridViewRow>().Select(r => (T)r.DataBoundItem).ToList();
        }

        static void Inscricao(int inscricao, DateTime data, int situacao, DateTime? atendido)
        {
            // A missing attendance date is passed as DBNull so the column gets SQL NULL.
            Ui.Sql("insert into inscricoes (inscricao, data_inscricao, situacao, data_atendido) values (@p0, @p1, @p2, @p3)",
                inscricao, data, situacao, atendido.HasValue ? (object)atendido.Value : DBNull.Value);
        }

    }
}
