/*
 * Checks the program's base: the main menu's title, server label and connection type, and the
 * background update check. It also covers the database connection test, direct SQL through
 * ConexaoDataTable, the Validacoes helpers and the interest calculation in valorComJuros. The
 * update tests poll AutoUpdater.LastResult and the open forms with short sleeps, because the check
 * answers from another thread.
 */
using System;
using System.Linq;
using System.Threading;
using AutoUpdaterDotNET;
using System.Windows.Forms;
using TorneLio.Entidades;
using TorneLio.Forms;
using TorneLio.Negocios;
using Xunit;

namespace TorneLio.Tests
{
    public class FundacaoTests
    {
        [Fact]
        public void PrincipalAbreComVersaoEServidor()
        {
            MenuPrincipal menu = Ui.AbrirPrincipal();
            Assert.Equal("ALTEVEX - Versão: 1.0.0.0", menu.Text);
            Assert.Equal("Servidor: pgsql.habitacao.example", Ui.Campo<Label>(menu, "lblServidor").Text);
            Assert.Equal(3, BancoDados.tipoConexao);
            // The update check at start runs in the background and stays silent.
            Assert.StartsWith("Não há atualização disponível", EsperarAtualizacao());
            // DoEvents runs pending messages first, so any message box queued by the start-up
            // check would already be open when the next line looks for it.
            Application.DoEvents();
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.GetType().Name == "MessageBoxForm");
            Ui.Clicar(menu, "toolStripButtonSair_Click");
            Assert.True(menu.IsDisposed);
        }

        [Fact]
        public void VerificarAtualizacoesRespondePeloFeedLocal()
        {
            MenuPrincipal menu = Ui.AbrirPrincipal();
            // This first wait lets the start-up check finish before the menu item starts another
            // one.
            EsperarAtualizacao();
            Ui.Clicar(menu, "verificarAtualizaçõesToolStripMenuItem_Click");
            Assert.Equal("Não há atualização disponível. Versão atual: 1.0.0.0.", EsperarAtualizacao());
            // F5 reports its answer in a message box (shown by the check's own thread).
            Form caixa = null;
            // Polls for the box up to 100 times, 100 ms apart, for about ten seconds.
            for (int i = 0; i < 100 && caixa == null; i++)
            {
                Thread.Sleep(100);
                caixa = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            }
            Assert.NotNull(caixa);
            // The box belongs to the check's thread, so its DialogResult is set through Invoke,
            // and setting it closes the box.
            caixa.Invoke(new MethodInvoker(() => caixa.DialogResult = DialogResult.OK));
            Ui.Clicar(menu, "finalizarToolStripMenuItem_Click");
        }

        /// <summary>
        /// Polls LastResult up to 100 times with 100 ms sleeps, for about ten seconds. Returns null
        /// if no result has arrived by then.
        /// </summary>
        static string EsperarAtualizacao()
        {
            for (int i = 0; i < 100 && AutoUpdater.LastResult == null; i++)
            {
                Thread.Sleep(100);
            }
            return AutoUpdater.LastResult;
        }

        [Fact]
        public void ConexaoBDTestaComSucesso()
        {
            MenuPrincipal menu = Ui.AbrirPrincipal();
            Ui.Clicar(menu, "conexãoBDToolStripMenuItem_Click");
            FormConexao2 tela = Application.OpenForms.OfType<FormConexao2>().Single();
            var msgs = Ui.Executar(() => Ui.Clicar(tela, "cmdTestar_Click"));
            Assert.Equal(new[] { "OK! Conexão realizada com sucesso." }, msgs);
            Assert.EndsWith(" - OK! Conexão realizada com sucesso.", Ui.Campo<Label>(tela, "lblStatus").Text);
            menu.Close();
        }

        [Fact]
        public void ConexaoDataTableExecutaAntesDeQualquerLeituraDaConexao()
        {
            // The connection string is set before ConexaoDataTable is used. The inserted row is
            // then checked through Ui.Sql and removed.
            Perfil.stringBD = "Server=pgsql.habitacao.example;Port=5432;Database=clientedb;Uid=clienteuser;Password=CHANGE_ME;pooling=false";
            int marca = new Random().Next(1000000, int.MaxValue);
            DAL.ConexaoDataTable.Run("insert into situacao_mutuarios (inscricoes) values (" + marca + ")");
            Assert.Equal(1L, Ui.Sql("select count(*) from situacao_mutuarios where inscricoes = @p0", marca));
            Ui.Sql("delete from situacao_mutuarios where inscricoes = @p0", marca);
        }

        [Fact]
        public void ValidacoesConvertemTextoEmNumero()
        {
            // Empty and non-numeric text both turn into 0 rather than throwing.
            Assert.Equal(42, Validacoes.valorInt("42"));
            Assert.Equal(0, Validacoes.valorInt(""));
            Assert.Equal(0, Validacoes.valorInt("abc"));
            // 12.5 is written with the current culture's decimal separator, so the parse matches
            // whatever culture the test runs under.
            Assert.Equal(12.5, Validacoes.valorDouble((12.5).ToString()));
            Assert.Equal(0, Validacoes.valorDouble("x"));
        }

        [Fact]
        public void ValidacoesTiramAcentos()
        {
            // Accents and cedillas are dropped in both cases while letter case is kept.
            Assert.Equal("Sao Joao Acai CORACAO", Validacoes.tirarAcentos("São João Açaí CORAÇÃO"));
        }

        [Fact]
        public void ValidacoesDataHoraBrasiliaETesteDeConexao()
        {
            // Brasília time is expected to be 3 hours behind UTC, within 0.01 h (36 s). An empty
            // connection string must fail the connection test.
            Assert.InRange((DateTime.UtcNow - Validacoes.dataHoraBrasilia()).TotalHours, 2.99, 3.01);
            Assert.False(Validacoes.testarConexao(""));
            Assert.True(Validacoes.testarConexao("Server=localhost;Port=5432;Database=habitacao;Uid=soft;Password=CHANGE_ME;pooling=false"));
        }
    }

    public class ValorComJurosTests
    {
        /// <summary>
        /// A fixed Monday used as the payment date, so the day counts below do not depend on when
        /// the tests run.
        /// </summary>
        static readonly DateTime Hoje = new DateTime(2020, 3, 2);

        [Fact]
        public void MultaSomenteApos60DiasEJurosPorDia()
        {
            valorComJuros calc = new valorComJuros();
            // Monday 2020-01-06, 56 days before Hoje: interest, no fine.
            valorComJuros r = calc.calcular(3, 100, new DateTime(2020, 1, 6), Hoje, 2, true, true, false);
            Assert.Equal(0, r.valorMulta);
            // 56 days at 0.033% a day on 100 gives 100 × 0.033 / 100 × 56 = 1.848, and there is no
            // fine below 60 days.
            Assert.Equal(100 * 0.033 / 100 * 56, r.valorJurosMora, 6);
            // 60 days late: fine charged.
            r = calc.calcular(3, 100, Hoje.AddDays(-60), Hoje, 2, true, true, false);
            // At 60 days the fine of 2 is added, so the final value is 100 + 2 + 1.98 = 103.98.
            Assert.Equal(2, r.valorMulta, 6);
            Assert.Equal(100 + 2 + 100 * 0.033 / 100 * 60, r.valorFinal, 6);
            // Not yet due: nothing added.
            r = calc.calcular(3, 100, Hoje.AddDays(5), Hoje, 2, true, true, true);
            // A due date 5 days ahead leaves the value at 100, even with the last flag true.
            Assert.Equal(100, r.valorFinal);
        }

        [Fact]
        public void VencimentoNoFimDeSemanaPassaParaSegunda()
        {
            valorComJuros calc = new valorComJuros();
            // Saturday 2020-02-29 and Sunday 2020-03-01 move to Monday 2020-03-02: not late.
            Assert.Equal(0, calc.calcular(3, 100, new DateTime(2020, 2, 29), Hoje, 2, true, true, false).valorJurosMora);
            Assert.Equal(0, calc.calcular(3, 100, new DateTime(2020, 3, 1), Hoje, 2, true, true, false).valorJurosMora);
        }

        [Fact]
        public void CorrecaoPoupancaSomaTaxasDesdeOMesDoVencimentoAntesDeJunho2018()
        {
            // The juros table is emptied and refilled with three monthly rates, one of them for
            // the month before the due month.
            Ui.Sql("delete from juros; insert into juros (data, poupanca) values ('2018-01-01', 0.5), ('2018-02-01', 0.4), ('2017-12-01', 9)");
            valorComJuros calc = new valorComJuros();
            valorComJuros r = calc.calcular(3, 200, new DateTime(2018, 1, 15), new DateTime(2018, 3, 1), 2, false, false, true);
            // Only the rates from the due month onward are summed: 0.5 + 0.4 = 0.9, giving 200 ×
            // 0.9 / 100 = 1.8. The rate of 9 from the earlier month is left out.
            Assert.Equal(200 * 0.9 / 100, r.ValorJurosPoupanca, 6);
            // Due from June 2018 on: no savings correction.
            r = calc.calcular(3, 200, new DateTime(2018, 6, 1), new DateTime(2018, 8, 1), 2, false, false, true);
            // A due date past the cut-off gets no savings correction, even though the same rates
            // are still in the table.
            Assert.Equal(0, r.ValorJurosPoupanca);
        }
    }
}
