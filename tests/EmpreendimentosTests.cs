/*
 * Drives the project registration form and the messages-and-letters form through the main menu,
 * then checks both the controls and the database rows they leave behind. Each test first writes
 * its own rows with EmpreendimentosDados and opens the main menu with Ui.AbrirPrincipal. It then
 * reaches a form through a menu handler, fills fields or selects grid rows, and fires button
 * handlers inside Ui.Executar; the assertions treat the list that call returns as the messages
 * shown. Names built with Ui.Unico keep each run's rows apart. Every test closes the menu and
 * deletes what it created in a finally block, whether or not the asserts passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TorneLio.Entidades;
using TorneLio.Forms;
using Xunit;

namespace TorneLio.Tests
{
    /// <summary>
    /// The three tests share no state. Each finds its form with Application.OpenForms and Single,
    /// so a second open instance of the same form makes that lookup throw.
    /// </summary>
    public class EmpreendimentosTests
    {
        // Cadastrar Empreendimentos: create, edit and delete a project; call a registration into it
        // and remove it.
        [Fact]
        public void CadastrarEmpreendimentoEChamarInscricao()
        {
            // The registration is created before the menu opens so the form can find it later by
            // number. Its holder name starts with "TITULAR E" because Ui.Unico was given "E", and
            // the called-row check relies on that.
            int insc = EmpreendimentosDados.NovaInscricao(EmpreendimentosDados.NumeroLivre(), "TITULAR " + Ui.Unico("E"), "RUA A", "1", "", "CEP", "CIDADE", "SC", "BAIRRO");
            string nome = Ui.Unico("EMPREEND ");
            MenuPrincipal menu = Ui.AbrirPrincipal();
            try
            {
                Ui.Clicar(menu, "cadastrarEmpreendimentosToolStripMenuItem_Click");
                FormEmpreendimentos2 tela = Application.OpenForms.OfType<FormEmpreendimentos2>().Single();

                // The private controls are found by name and set directly. The later check expects
                // grupos to be 1234, so the "." in "1.234" must be read as a thousands separator.
                Ui.Campo<TextBox>(tela, "txtNome").Text = nome;
                Ui.Campo<TextBox>(tela, "txtEndereco").Text = "RUA DO TESTE";
                Ui.Campo<TextBox>(tela, "txtGrupos").Text = "1.234";
                Ui.Campo<TextBox>(tela, "txtFaixa3").Text = "7";
                Ui.Campo<TextBox>(tela, "txtTituloCarta").Text = "TITULO";
                Ui.Campo<TextBox>(tela, "txtCarta2").Text = "SEGUNDA";
                // An empty message list means the save raised no warning or error.
                Assert.Empty(Ui.Executar(() => Ui.Clicar(tela, "btnSalvar_Click")));

                // idAtual holds the key of the project being edited. After the first save it must
                // equal the row found by the unique name, and the grid must have selected that
                // same row.
                int id = Ui.Campo<int>(tela, "idAtual");
                Assert.Equal(id, EmpreendimentosDados.Escalar<int>("select id from empreendimentos where nome = @p0", nome));
                DataGridView grade = Ui.Campo<DataGridView>(tela, "dgvEmpreendimentos");
                Assert.Equal(id, (int)grade.SelectedRows[0].Cells[0].Value);
                Empreendimentos salvo = new Empreendimentos().carregar(BancoDados.tipoConexao, id);
                // rodape is expected to be empty because the test never fills a footer field.
                Assert.Equal(new object[] { "RUA DO TESTE", 1234, 7, "TITULO", "SEGUNDA", "" },
                    new object[] { salvo.endereco, salvo.grupos, salvo.faixa3, salvo.titulo, salvo.carta2, salvo.rodape });

                // Editing keeps the same row.
                Ui.Campo<TextBox>(tela, "txtEndereco").Text = "RUA NOVA";
                Assert.Empty(Ui.Executar(() => Ui.Clicar(tela, "btnSalvar_Click")));
                // Saving again with idAtual set must update the row, and a count of exactly 1 for
                // the unique name shows no second insert happened. count(*) is read as long
                // because Escalar unboxes with a cast that needs the exact boxed type, and
                // PostgreSQL returns count as bigint.
                Assert.Equal(1L, EmpreendimentosDados.Escalar<long>("select count(*) from empreendimentos where nome = @p0", nome));
                Assert.Equal("RUA NOVA", new Empreendimentos().carregar(BancoDados.tipoConexao, id).endereco);

                // Call the registration into the project.
                Ui.Campo<TextBox>(tela, "txtInscricao").Text = insc.ToString("#,0", new System.Globalization.CultureInfo("pt-BR"));
                Assert.Empty(Ui.Executar(() => Ui.Clicar(tela, "btnIncluirChamado_Click")));
                DataGridView chamados = Ui.Campo<DataGridView>(tela, "dgvChamados");
                // Exactly one called row is expected: cell 0 holds the registration number and
                // cell 1 the holder name.
                Assert.Single(chamados.Rows.Cast<DataGridViewRow>());
                Assert.Equal(insc, (int)chamados.Rows[0].Cells[0].Value);
                Assert.StartsWith("TITULAR E", (string)chamados.Rows[0].Cells[1].Value);
                EmpreendimentosChamados ch = new EmpreendimentosChamados().listar(BancoDados.tipoConexao, " where a.id_empreend = " + id, "").Single();
                // The stored row marks a manual inclusion with 1. Because DateTime.Today carries
                // no time part, the stored call date must hold the date alone.
                Assert.Equal(new object[] { insc, 1, DateTime.Today }, new object[] { ch.id_mutuario, ch.inclusao_manual, ch.chamado_data });

                // Remove it again, then delete the project.
                chamados.Rows[0].Selected = true;
                // The second argument to Ui.Executar answers the confirmation box with Yes. The
                // single message is that question, and afterwards both the grid and the chamados
                // table have lost the row.
                Assert.Single(Ui.Executar(() => Ui.Clicar(tela, "btnExcluirChamado_Click"), DialogResult.Yes));
                Assert.Empty(chamados.Rows.Cast<DataGridViewRow>());
                Assert.Equal(0L, EmpreendimentosDados.Escalar<long>("select count(*) from chamados where id_empreend = @p0", id));

                // Deleting the project also asks once. Afterwards the row is gone from the table
                // and the grid, and idAtual is back to 0, the value the form holds before any
                // project is saved or selected.
                Assert.Single(Ui.Executar(() => Ui.Clicar(tela, "btnExcluir_Click"), DialogResult.Yes));
                Assert.Equal(0L, EmpreendimentosDados.Escalar<long>("select count(*) from empreendimentos where id = @p0", id));
                Assert.DoesNotContain(grade.Rows.Cast<DataGridViewRow>(), r => (int)r.Cells[0].Value == id);
                Assert.Equal(0, Ui.Campo<int>(tela, "idAtual"));
            }
            finally
            {
                menu.Close();
                // The project is deleted by name rather than by id, so cleanup still works when
                // the test fails before id is read.
                EmpreendimentosDados.Executar("delete from empreendimentos where nome = @p0", nome);
                EmpreendimentosDados.ApagarInscricao(insc);
            }
        }

        // Cadastrar Empreendimentos checks: empty name, nothing selected, unknown registration
        // number, no called row selected, and a delete the user declines.
        [Fact]
        public void EmpreendimentoRecusaDadosInvalidos()
        {
            // The project is inserted directly so the grid has a known row to select later. All of
            // its letter fields are empty strings.
            string nome = Ui.Unico("EMPREEND ");
            int id = EmpreendimentosDados.NovoEmpreendimento(nome, "", "", "", "");
            MenuPrincipal menu = Ui.AbrirPrincipal();
            try
            {
                Ui.Clicar(menu, "cadastrarEmpreendimentosToolStripMenuItem_Click");
                FormEmpreendimentos2 tela = Application.OpenForms.OfType<FormEmpreendimentos2>().Single();

                // A name of only spaces counts as empty, so the save is refused and idAtual stays
                // 0. With no project selected, delete and include-call are refused with the same
                // message.
                Ui.Campo<TextBox>(tela, "txtNome").Text = "   ";
                Assert.Equal(new[] { "Informe o nome do empreendimento!" }, Ui.Executar(() => Ui.Clicar(tela, "btnSalvar_Click")));
                Assert.Equal(0, Ui.Campo<int>(tela, "idAtual"));
                Assert.Equal(new[] { "Selecione um empreendimento!" }, Ui.Executar(() => Ui.Clicar(tela, "btnExcluir_Click")));
                Assert.Equal(new[] { "Selecione um empreendimento!" }, Ui.Executar(() => Ui.Clicar(tela, "btnIncluirChamado_Click")));

                DataGridView grade = Ui.Campo<DataGridView>(tela, "dgvEmpreendimentos");
                DataGridViewRow linha = grade.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells[0].Value == id);
                // Setting CurrentCell on the project's row loads it into the form. The txtNome
                // check confirms this before the registration checks run.
                grade.CurrentCell = linha.Cells[0];
                Assert.Equal(nome, Ui.Campo<TextBox>(tela, "txtNome").Text);

                // NumeroLivre gives a number with no registration and no person behind it, so the
                // lookup must fail and no chamados row may appear.
                int desconhecida = EmpreendimentosDados.NumeroLivre();
                Ui.Campo<TextBox>(tela, "txtInscricao").Text = desconhecida.ToString();
                Assert.Equal(new[] { "Inscrição não encontrada!" }, Ui.Executar(() => Ui.Clicar(tela, "btnIncluirChamado_Click")));
                Assert.Equal(0L, EmpreendimentosDados.Escalar<long>("select count(*) from chamados where id_empreend = @p0", id));
                // The project has no called rows, so removing one is refused before any
                // confirmation.
                Assert.Equal(new[] { "Selecione uma inscrição!" }, Ui.Executar(() => Ui.Clicar(tela, "btnExcluirChamado_Click")));

                // Answering No still produces one message, the question itself, but the project
                // row survives.
                Assert.Single(Ui.Executar(() => Ui.Clicar(tela, "btnExcluir_Click"), DialogResult.No));
                Assert.Equal(1L, EmpreendimentosDados.Escalar<long>("select count(*) from empreendimentos where id = @p0", id));
            }
            finally
            {
                menu.Close();
                EmpreendimentosDados.Executar("delete from empreendimentos where id = @p0", id);
            }
        }

        // Mensagens e Cartas: letters 1 and 2 for the selected called registrations, shown and
        // marked sent; check: no row selected.
        [Fact]
        public void CartasDasInscricoesChamadas()
        {
            // One unique marker goes into every text of the project and of the three holders. This
            // lets the preview checks find each piece without matching other data.
            string marca = Ui.Unico("");
            int id = EmpreendimentosDados.NovoEmpreendimento("CARTAS " + marca, "TITULO " + marca, "CARTA UM " + marca, "CARTA DOIS " + marca, "RODAPE " + marca);
            // The grid lists them by registration number.
            int[] insc = { EmpreendimentosDados.NumeroLivre(), EmpreendimentosDados.NumeroLivre(), EmpreendimentosDados.NumeroLivre() };
            // After sorting, insc[k] matches grid row k, which the later row selections and the
            // Cartas comparisons rely on.
            Array.Sort(insc);
            // Only the first holder has a complement, so both address layouts are checked: one
            // with the " - CASA 2" part and one without it.
            EmpreendimentosDados.NovaInscricao(insc[0], "ANA " + marca, "RUA UM", "10", "CASA 2", "88000-001", "FLORIANOPOLIS", "SC", "CENTRO");
            EmpreendimentosDados.NovaInscricao(insc[1], "BRUNO " + marca, "RUA DOIS", "20", "", "88000-002", "PALHOCA", "SC", "PONTE");
            EmpreendimentosDados.NovaInscricao(insc[2], "CARLA " + marca, "RUA TRES", "30", "", "88000-003", "BIGUACU", "SC", "VILA");
            // The call rows are written straight into chamados with inclusao_manual 1. Their
            // letter columns are left to the table's defaults.
            foreach (int i in insc)
                EmpreendimentosDados.Executar("insert into chamados (id_empreend, id_mutuario, inclusao_manual) values (@p0, @p1, 1)", id, i);
            MenuPrincipal menu = Ui.AbrirPrincipal();
            try
            {
                Ui.Clicar(menu, "inscriçõesMensagensECartasToolStripMenuItem_Click");
                FormInscritosMsgs tela = Application.OpenForms.OfType<FormInscritosMsgs>().Single();
                List<Empreendimentos> lista = Ui.Campo<List<Empreendimentos>>(tela, "empreendimentos");
                // The combo index is found through the form's own empreendimentos list, which
                // assumes the combo lists the projects in that same order.
                Ui.Campo<ComboBox>(tela, "cmbEmpreendimentos").SelectedIndex = lista.FindIndex(e => e.id == id);

                DataGridView grade = Ui.Campo<DataGridView>(tela, "dgvChamados");
                // The grid shows the rows in sorted order. Cell 2 joins the address as "street,
                // number - complement - neighbourhood - city/state - CEP".
                Assert.Equal(insc, grade.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells[0].Value));
                Assert.Equal("ANA " + marca, grade.Rows[0].Cells[1].Value);
                Assert.Equal("RUA UM, 10 - CASA 2 - CENTRO - FLORIANOPOLIS/SC - CEP 88000-001", grade.Rows[0].Cells[2].Value);

                // With no rows selected the letter is refused and no preview form is created, so
                // the previa field stays null.
                Assert.Equal(new[] { "Selecione ao menos uma inscrição!" }, Ui.Executar(() => Ui.Clicar(tela, "btnCarta1_Click")));
                Assert.Null(Ui.Campo<Form>(tela, "previa"));

                grade.Rows[0].Selected = true;
                grade.Rows[2].Selected = true;
                Assert.Empty(Ui.Executar(() => Ui.Clicar(tela, "btnCarta1_Click")));
                Assert.True(Ui.Campo<Form>(tela, "previa").Visible);
                string texto = Ui.Campo<TextBox>(tela, "txtPrevia").Text;
                // Splitting on the title yields one more piece than there are matches, so Length -
                // 1 counts the titles. Two are expected, one per selected holder.
                Assert.Equal(2, texto.Split(new[] { "TITULO " + marca }, StringSplitOptions.None).Length - 1);
                // Each letter begins with the name, the registration line, the street line with
                // its complement, the neighbourhood/city/CEP line and a blank line before the
                // body. Neither letter 2's body nor the unselected holder may appear.
                Assert.Contains("ANA " + marca + "\r\nInscrição Nº " + insc[0] + "\r\nRUA UM, 10 - CASA 2\r\nCENTRO - FLORIANOPOLIS/SC - CEP 88000-001\r\n\r\nCARTA UM " + marca, texto);
                Assert.Contains("CARLA " + marca, texto);
                Assert.Contains("RODAPE " + marca, texto);
                Assert.DoesNotContain("BRUNO", texto);
                Assert.DoesNotContain("CARTA DOIS", texto);
                // Only the printed rows are marked. Cartas gives "1/" when carta1 is set and
                // carta2 is empty, and grid cell 3 shows "Sim" for those same rows.
                Assert.Equal(new[] { "1/", "/", "1/" }, EmpreendimentosDados.Cartas(id, insc));
                Assert.Equal(new[] { "Sim", "", "Sim" }, grade.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[3].Value));

                // ClearSelection drops rows 0 and 2, so letter 2 goes to the second holder alone.
                // Without a complement, that holder's street line ends right after the number.
                grade.ClearSelection();
                grade.Rows[1].Selected = true;
                Assert.Empty(Ui.Executar(() => Ui.Clicar(tela, "btnCarta2_Click")));
                texto = Ui.Campo<TextBox>(tela, "txtPrevia").Text;
                Assert.Contains("BRUNO " + marca + "\r\nInscrição Nº " + insc[1] + "\r\nRUA DOIS, 20\r\nPONTE - PALHOCA/SC - CEP 88000-002\r\n\r\nCARTA DOIS " + marca, texto);
                Assert.DoesNotContain("ANA", texto);
                // Letter 2 sets only carta2, so row 1 becomes "/1" while the earlier "1/" marks
                // remain.
                Assert.Equal(new[] { "1/", "/1", "1/" }, EmpreendimentosDados.Cartas(id, insc));
            }
            finally
            {
                menu.Close();
                // The chamados rows are deleted before the project and the registrations they
                // refer to.
                EmpreendimentosDados.Executar("delete from chamados where id_empreend = @p0", id);
                EmpreendimentosDados.Executar("delete from empreendimentos where id = @p0", id);
                foreach (int i in insc)
                    EmpreendimentosDados.ApagarInscricao(i);
            }
        }
    }

    // Rows the tests create and remove themselves, with parameterised SQL.
    static class EmpreendimentosDados
    {
        /// <summary>
        /// One generator is shared by every NumeroLivre call.
        /// </summary>
        static readonly Random Sorteio = new Random();

        public static void Executar(string sql, params object[] valores)
        {
            Ui.Sql(sql, valores);
        }

        /// <summary>
        /// The cast unboxes, so T must be exactly the type Ui.Sql returns. count(*) needs long,
        /// "returning id" needs int, and the ::text concatenation in Cartas needs string.
        /// </summary>
        public static T Escalar<T>(string sql, params object[] valores)
        {
            return (T)Ui.Sql(sql, valores);
        }

        // A registration number (and person id) not used yet.
        public static int NumeroLivre()
        {
            while (true)
            {
                // Next(1000000000) gives 0 to 999999999, so n falls between 1,000,000,000 and
                // 1,999,999,999, inside int range. It must be free in both tables because
                // NovaInscricao uses it as the registration number and as the person id. The loop
                // repeats until both counts are 0.
                int n = 1000000000 + Sorteio.Next(1000000000);
                if (Escalar<long>("select count(*) from inscricoes where inscricao = @p0", n) == 0
                    && Escalar<long>("select count(*) from pessoas where id = @p0", n) == 0)
                    return n;
            }
        }

        /// <summary>
        /// The same n serves as the person id and the registration number. The person is written
        /// first so that id_titular1 can point at it; the registration date is fixed and situacao
        /// is 1.
        /// </summary>
        public static int NovaInscricao(int n, string nome, string endereco, string numero, string complemento, string cep, string cidade, string uf, string bairro)
        {
            Executar("insert into pessoas (id, nome, cpf) values (@p0, @p1, '')", n, nome);
            Executar("insert into inscricoes (inscricao, data_inscricao, situacao, id_titular1, endereco, endereco_numero, endereco_complemento"
                + ", endereco_cep, endereco_cidade, endereco_uf, endereco_bairro) values (@p0, @p1, 1, @p0, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
                n, new DateTime(2019, 1, 10), endereco, numero, complemento, cep, cidade, uf, bairro);
            return n;
        }

        /// <summary>
        /// Deletes in the reverse order of NovaInscricao: first the registration that refers to the
        /// person, then the person.
        /// </summary>
        public static void ApagarInscricao(int n)
        {
            Executar("delete from inscricoes where inscricao = @p0", n);
            Executar("delete from pessoas where id = @p0", n);
        }

        public static int NovoEmpreendimento(string nome, string titulo, string carta, string carta2, string rodape)
        {
            // "returning id" makes the insert itself yield the new key, which is read as int
            // through Escalar.
            return Escalar<int>("insert into empreendimentos (data, nome, titulo, carta, carta2, rodape) values (@p0, @p1, @p2, @p3, @p4, @p5) returning id",
                new DateTime(2019, 6, 1), nome, titulo, carta, carta2, rodape);
        }

        // "carta1/carta2" of each registration called into the project.
        public static string[] Cartas(int id, int[] inscricoes)
        {
            // Runs one query per registration, in array order, so the result lines up with the
            // input. Null columns become "", so carta1 = 1 with carta2 null gives "1/".
            return inscricoes.Select(i => Escalar<string>("select coalesce(carta1::text, '') || '/' || coalesce(carta2::text, '') from chamados where id_empreend = @p0 and id_mutuario = @p1", id, i)).ToArray();
        }
    }
}
