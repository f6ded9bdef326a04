/*
 * Drives the Inscrições screens through their event handlers, then checks both the controls and
 * the database rows those handlers write. Each screen test sets Perfil.usuario, opens the main
 * menu and reaches FormInscritos through its toolbar handler. It then builds its own inscrição
 * under a name from Ui.Unico, so the checks read back only rows that test created. Lambdas passed
 * with a click fill the picker or observation form they receive. The helpers at the end share
 * control lookup, row search and SQL reads across the tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using TorneLio.Entidades;
using TorneLio.Forms;
using Xunit;

namespace TorneLio.Tests
{
    // Inscrições (FormInscritos) and the screens it joins: FormPessoasLocalizar,
    // FormInscritosObservacoes and FormInscritosFicha.
    public class InscricoesTests
    {
        [Fact]
        public void LocalizadorSelecionaECriaPessoaComSuasVerificacoes()
        {
            // The user name set here is what the observation, atualização and Ficha checks later
            // expect to find written as "teste".
            Perfil.usuario = "teste";
            MenuPrincipal menu = Ui.AbrirPrincipal();
            string nome = Ui.Unico("PESSOA ");
            FormPessoasLocalizar tela = new FormPessoasLocalizar();
            tela.Show();

            // Creates the person: names filled and equal, a full CPF not yet listed.
            string cpf = PreencherNovo(tela, nome, nome, CpfUnico());
            // The CPF kept is the masked box's text, so the stored row is compared against that
            // form rather than the raw digits passed in.
            Assert.Empty(Ui.Executar(() => Ui.Clicar(tela, "btnNovaInscricao_Click")));
            Assert.Equal(DialogResult.OK, tela.DialogResult);
            // An idPessoa above zero shows a row was created and its id handed back to the caller.
            Assert.True(tela.idPessoa > 0);
            Assert.Equal(nome + "|" + cpf, Sql("select nome || '|' || cpf from pessoas where id = " + tela.idPessoa));
            int id = tela.idPessoa;
            // Sets sexo directly through the entity so the grid reload has a value to describe;
            // the test pairs the code "2" with the text FEMININO.
            new Pessoas().atualizarSexo(BancoDados.tipoConexao, id, "2");

            // The grid shows the new person with sexo_descricao; Selecionar returns that id.
            tela.DialogResult = DialogResult.None;
            // Clearing DialogResult and idPessoa first means the checks after the clicks can only
            // pass if the clicks set them again.
            tela.idPessoa = 0;
            tela.carregarPessoas();
            DataGridView grid = Ui.Campo<DataGridView>(tela, "dataGridView1");
            DataGridViewRow linha = Linha(grid, "ColumnId", id);
            Assert.Equal("FEMININO", linha.Cells["ColumnSexo"].Value);
            // A click on the name column must not choose the person; only a click on the
            // ColumnSelecionar cell sets idPessoa and closes with OK.
            Ui.Chamar(tela, "dataGridView1_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns["ColumnNome"].Index, linha.Index));
            Assert.Equal(0, tela.idPessoa);
            Ui.Chamar(tela, "dataGridView1_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns["ColumnSelecionar"].Index, linha.Index));
            Assert.Equal(id, tela.idPessoa);
            Assert.Equal(DialogResult.OK, tela.DialogResult);

            // Checks: each shows a message and creates nobody.
            tela.DialogResult = DialogResult.None;
            // Reset again so the checks below show that a refused attempt leaves idPessoa at 0 and
            // DialogResult at None.
            tela.idPessoa = 0;
            string outro = Ui.Unico("OUTRA ");
            // Empty name and confirmation with a fresh CPF, so only the name check can fail.
            PreencherNovo(tela, "", "", CpfUnico());
            Assert.Equal(new[] { "Informe e confirme o Nome." }, Ui.Executar(() => Ui.Clicar(tela, "btnNovaInscricao_Click")));
            // Names that differ by one trailing X trip the mismatch check.
            PreencherNovo(tela, outro, outro + "X", CpfUnico());
            Assert.Equal(new[] { "Nome e confirmação do Nome estão diferentes, verifique." }, Ui.Executar(() => Ui.Clicar(tela, "btnNovaInscricao_Click")));
            // Seven digits cannot fill the CPF, so only the end of the message is checked.
            PreencherNovo(tela, outro, outro, "1234567");
            Assert.Single(Ui.Executar(() => Ui.Clicar(tela, "btnNovaInscricao_Click")), m => m.EndsWith(" inválido, verifique."));
            // Reuses the CPF created at the start, so the duplicate check fires and quotes that
            // CPF in its message.
            PreencherNovo(tela, outro, outro, cpf);
            Assert.Equal(new[] { "CPF: " + cpf + " já cadastrado, selecione a pessoa na lista." }, Ui.Executar(() => Ui.Clicar(tela, "btnNovaInscricao_Click")));
            Assert.Equal(0, tela.idPessoa);
            Assert.Equal(DialogResult.None, tela.DialogResult);
            // Counting rows by name proves none of the three attempts that used outro inserted a
            // person.
            Assert.Equal("0", Sql("select count(*) from pessoas where nome = '" + outro + "'"));
            tela.Close();
            menu.Close();
        }

        [Fact]
        public void ListaELocalizaPorNomeOuCPF()
        {
            Perfil.usuario = "teste";
            MenuPrincipal menu = Ui.AbrirPrincipal();
            FormInscritos tela = AbrirInscritos(menu);
            string nome1 = Ui.Unico("LISTA UM "), nome2 = Ui.Unico("LISTA DOIS ");
            // Both holders are created through the picker, and the returned CPFs are in the stored
            // masked form the grid shows.
            string cpf1 = CriarInscricao(tela, nome1);
            string cpf2 = CriarInscricao(tela, nome2);
            DataGridView grid = Ui.Campo<DataGridView>(tela, "dataGridView1");

            DataGridViewRow linha1 = Linha(grid, "ColumnTitular1", nome1);
            // A new inscrição starts as AGUARDANDO.
            Assert.Equal("AGUARDANDO", linha1.Cells["ColumnSituacao"].Value);
            Assert.Equal(cpf1, linha1.Cells["ColumnCPF"].Value);

            // Dropping the last two characters makes the search text only part of the name, so the
            // search must match on part of a name.
            Ui.Campo<TextBox>(tela, "txtLocalizarNome").Text = nome1.Substring(0, nome1.Length - 2);
            Assert.Empty(Ui.Executar(() => Ui.Clicar(tela, "btnLocalizarNome_Click")));
            Assert.Equal(nome1, grid.CurrentRow.Cells["ColumnTitular1"].Value);
            // A found row also becomes the grid's current row, and its data is loaded into the
            // edit fields.
            Assert.Equal(nome1, Ui.Campo<TextBox>(tela, "txtTitular1").Text);

            // Only the digits are typed, leaving the MaskedTextBox to place the mask literals.
            Ui.Campo<MaskedTextBox>(tela, "txtLocalizarCPF").Text = new string(cpf2.Where(char.IsDigit).ToArray());
            Assert.Empty(Ui.Executar(() => Ui.Clicar(tela, "btnLocalizarCPF_Click")));
            Assert.Equal(nome2, grid.CurrentRow.Cells["ColumnTitular1"].Value);

            // Not found and a short CPF: a message, the selection stays.
            Ui.Campo<TextBox>(tela, "txtLocalizarNome").Text = Ui.Unico("NINGUEM ");
            // A fresh unique name matches no row.
            Assert.Single(Ui.Executar(() => Ui.Clicar(tela, "btnLocalizarNome_Click")), m => m.EndsWith(" não localizado..."));
            Ui.Campo<MaskedTextBox>(tela, "txtLocalizarCPF").Text = "123";
            // Three digits are too short for a CPF search.
            Assert.Single(Ui.Executar(() => Ui.Clicar(tela, "btnLocalizarCPF_Click")), m => m.EndsWith(" inválido, verifique."));
            // Neither failed search moved the current row away from the last match.
            Assert.Equal(nome2, grid.CurrentRow.Cells["ColumnTitular1"].Value);
            menu.Close();
        }

        [Fact]
        public void NovaInscricaoComTitularEscolhidoNoLocalizador()
        {
            Perfil.usuario = "teste";
            MenuPrincipal menu = Ui.AbrirPrincipal();
            FormInscritos tela = AbrirInscritos(menu);
            string nome = Ui.Unico("NOVA ");
            CriarInscricao(tela, nome);

            // inscricaoAtual is the form's private record for the row being edited; the test reads
            // it after each action to see whether the form switched rows.
            Inscricoes atual = Ui.Campo<Inscricoes>(tela, "inscricaoAtual");
            Assert.Equal(nome, Ui.Campo<TextBox>(tela, "txtTitular1").Text);
            Assert.Equal("AGUARDANDO", Ui.Campo<ComboBox>(tela, "cmbSituacao").Text);
            // The expected row pairs situacao 1 with AGUARDANDO, data_inscricao with today and
            // id_titular2 with 0 for no second holder.
            Assert.Equal("1|" + DateTime.Today.ToString("yyyy-MM-dd") + "|0|" + nome,
                Sql("select a.situacao || '|' || a.data_inscricao || '|' || a.id_titular2 || '|' || b.nome from inscricoes a join pessoas b on b.id = a.id_titular1 where a.id = " + atual.id));

            // A second one with an existing person chosen by Selecionar gets the next number;
            // closing the picker without choosing adds nothing.
            Assert.Empty(Ui.Executar(() => Ui.Clicar(tela, "btnNovaInscricao_Click"), DialogResult.OK, f => f.DialogResult = DialogResult.Cancel));
            // Closing the picker with Cancel left the current inscrição unchanged, so no row was
            // made.
            Assert.Equal(atual.id, Ui.Campo<Inscricoes>(tela, "inscricaoAtual").id);
            // The second inscrição reuses holder 1 of the first through the Selecionar column
            // instead of creating a new person.
            Ui.Executar(() => Ui.Clicar(tela, "btnNovaInscricao_Click"), DialogResult.OK, f => Selecionar(f, atual.id_titular1));
            Inscricoes segunda = Ui.Campo<Inscricoes>(tela, "inscricaoAtual");
            Assert.NotEqual(atual.id, segunda.id);
            Assert.Equal(atual.id_titular1, segunda.id_titular1);
            // Numbers increase, so the second inscrição gets a larger number than the first.
            Assert.True(segunda.inscricao > atual.inscricao);
            menu.Close();
        }

        [Fact]
        public void SalvaDadosSituacaoETitular2()
        {
            Perfil.usuario = "teste";
            // Random.Next's upper bound is exclusive, so grupo lies in 100000..899999, giving this
            // test its own faixa group.
            int grupo = new Random().Next(100000, 900000);
            string faixa = Ui.Unico("FAIXA ");
            string prioridade = Ui.Unico("PRIORIDADE ");
            // These rows are written before the menu opens so the screen's combo boxes can list
            // them when it loads.
            Sql("insert into faixa_salarial (grupo, descricao, valor) values (" + grupo + ", '" + faixa + "', 0)");
            Sql("insert into prioridades (descricao) values ('" + prioridade + "')");
            MenuPrincipal menu = Ui.AbrirPrincipal();
            FormInscritos tela = AbrirInscritos(menu);
            string nome = Ui.Unico("SALVAR "), nome2 = Ui.Unico("SEGUNDO ");
            CriarInscricao(tela, nome);
            int id = Ui.Campo<Inscricoes>(tela, "inscricaoAtual").id;

            Ui.Campo<ComboBox>(tela, "cmbFaixaSalarial").SelectedItem = faixa;
            Ui.Campo<ComboBox>(tela, "cmbPrioridade").SelectedItem = prioridade;
            Ui.Campo<TextBox>(tela, "txtPrioridadeMotivo").Text = "IDOSO";
            Ui.Campo<TextBox>(tela, "txtFormaAtendimento").Text = "SORTEIO";
            Ui.Campo<TextBox>(tela, "txtPessoasTotal").Text = "4";
            // The amount is typed in current-culture N2 form, while the saved column is expected
            // to read back as 1234.56.
            Ui.Campo<TextBox>(tela, "txtRendaTotal").Text = (1234.56).ToString("N2");
            Ui.Campo<TextBox>(tela, "txtEndereco").Text = "RUA DAS FLORES";
            Ui.Campo<TextBox>(tela, "txtEnderecoUf").Text = "PR";
            Assert.Equal(new[] { "Inscrição salva com sucesso!" }, Ui.Executar(() => Ui.Clicar(tela, "btnSalvar_Click")));
            // faixa_salarial stores the group number rather than the description, and prioridade
            // stores an id resolved through the join; the trailing 1 is AGUARDANDO.
            Assert.Equal(grupo + "|" + prioridade + "|IDOSO|SORTEIO|4|1234.56|RUA DAS FLORES|PR|1",
                Sql("select a.faixa_salarial || '|' || p.descricao || '|' || a.prioridade_motivo || '|' || a.forma_atendimento || '|' || a.pessoas_total"
                    + " || '|' || a.renda_total || '|' || a.endereco || '|' || a.endereco_uf || '|' || a.situacao"
                    + " from inscricoes a join prioridades p on p.id = a.prioridade where a.id = " + id));
            DataGridView grid = Ui.Campo<DataGridView>(tela, "dataGridView1");
            // After saving, the grid row shows the faixa description, not its group number.
            Assert.Equal(faixa, grid.CurrentRow.Cells["ColumnFaixa"].Value);

            // ATENDIDO and CANCELADO stamp today in their date and save the typed atendimento; back to AGUARDANDO stamps nothing.
            string hoje = DateTime.Today.ToString("yyyy-MM-dd");
            // The padding is expected to be trimmed when the text is saved as atendimento.
            Ui.Campo<TextBox>(tela, "txtAtendimento").Text = " PRESENCIAL ";
            Situacao(tela, "ATENDIDO");
            // Situacao 2 pairs with ATENDIDO here, and data_atendido takes today.
            Assert.Equal("2|" + hoje + "|PRESENCIAL", Sql("select situacao || '|' || data_atendido || '|' || atendimento from inscricoes where id = " + id));
            Situacao(tela, "CANCELADO");
            // Moving on to CANCELADO (3) stamps data_cancelado with today and leaves the earlier
            // data_atendido as it was.
            Assert.Equal("3|" + hoje + "|" + hoje, Sql("select situacao || '|' || data_atendido || '|' || data_cancelado from inscricoes where id = " + id));
            Assert.Equal("CANCELADO", grid.CurrentRow.Cells["ColumnSituacao"].Value);
            // A fixed past date lets the next step show that returning to AGUARDANDO neither
            // rewrites nor clears data_cancelado.
            Sql("update inscricoes set data_cancelado = '2019-01-02' where id = " + id);
            Situacao(tela, "AGUARDANDO");
            Assert.Equal("1|2019-01-02", Sql("select situacao || '|' || data_cancelado from inscricoes where id = " + id));

            // Holder 2: chosen in the picker (a new person), then removed.
            Ui.Executar(() => Ui.Clicar(tela, "btnTitular2_Click"), DialogResult.OK, f => CriarNoLocalizador(f, nome2));
            // Holder 2, created in the picker opened by btnTitular2, then shows in the text box,
            // in the grid and in the database row.
            Assert.Equal(nome2, Ui.Campo<TextBox>(tela, "txtTitular2").Text);
            Assert.Equal(nome2, grid.CurrentRow.Cells["ColumnTitular2"].Value);
            Assert.Equal(nome2, Sql("select b.nome from inscricoes a join pessoas b on b.id = a.id_titular2 where a.id = " + id));
            Ui.Clicar(tela, "btnExcluirTitular2_Click");
            Assert.Equal("", Ui.Campo<TextBox>(tela, "txtTitular2").Text);
            // Removing holder 2 stores 0 in id_titular2, the value a new inscrição starts with,
            // rather than null.
            Assert.Equal("0", Sql("select id_titular2 from inscricoes where id = " + id));
            menu.Close();
        }

        [Fact]
        public void ObservacoesNovaEditarExcluir()
        {
            Perfil.usuario = "teste";
            MenuPrincipal menu = Ui.AbrirPrincipal();
            FormInscritos tela = AbrirInscritos(menu);
            CriarInscricao(tela, Ui.Unico("OBS "));
            // Observations are keyed by codigo equal to the inscrição number, not by the row id.
            int numero = Ui.Campo<Inscricoes>(tela, "inscricaoAtual").inscricao;
            DataGridView grid = Ui.Campo<DataGridView>(tela, "dgvObservacoes");
            // A new inscrição starts with no observations.
            Assert.Equal(0, grid.Rows.Count);

            // The lambda fills title and description in the observation form and saves; the
            // usuario column takes Perfil.usuario.
            Ui.Executar(() => Ui.Clicar(tela, "btnObservacaoNova_Click"), DialogResult.OK, f => Observacao(f, "VISITA", "FAMILIA VISITADA"));
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal("VISITA|FAMILIA VISITADA|teste", Sql("select titulo || '|' || descricao || '|' || usuario from observacoes where codigo = " + numero));

            // Editar opens the form on the existing note; a count of one shows it updates in place
            // instead of adding a row.
            Ui.Executar(() => Ui.Clicar(tela, "btnObservacaoEditar_Click"), DialogResult.OK, f => Observacao(f, "RETORNO", "LIGOU"));
            Assert.Equal("RETORNO", grid.Rows[0].Cells["ColumnObsTitulo"].Value);
            Assert.Equal("1", Sql("select count(*) from observacoes where codigo = " + numero));

            // Excluir asks: No keeps the note, Yes deletes it.
            Assert.Equal(new[] { "Confirma a exclusão da observação?" }, Ui.Executar(() => Ui.Clicar(tela, "btnObservacaoExcluir_Click"), DialogResult.No));
            // Answering No left the note in the grid.
            Assert.Equal(1, grid.Rows.Count);
            // Answering Yes removes the note from both the grid and the table.
            Ui.Executar(() => Ui.Clicar(tela, "btnObservacaoExcluir_Click"), DialogResult.Yes);
            Assert.Equal(0, grid.Rows.Count);
            Assert.Equal("0", Sql("select count(*) from observacoes where codigo = " + numero));
            menu.Close();
        }

        [Fact]
        public void FamiliaresIncluirSalvarExcluir()
        {
            Perfil.usuario = "teste";
            MenuPrincipal menu = Ui.AbrirPrincipal();
            FormInscritos tela = AbrirInscritos(menu);
            CriarInscricao(tela, Ui.Unico("FAM "));
            // Familiares also use the inscrição number as codigo.
            int numero = Ui.Campo<Inscricoes>(tela, "inscricaoAtual").inscricao;
            DataGridView grid = Ui.Campo<DataGridView>(tela, "dgvFamiliares");

            Ui.Campo<TextBox>(tela, "txtFamiliarNome").Text = "FILHO";
            Ui.Campo<TextBox>(tela, "txtFamiliarParentesco").Text = "FILHO";
            // nascto is later read back as yyyy-MM-dd and salario with a dot decimal, whatever
            // culture formatted the typed value.
            Ui.Campo<DateTimePicker>(tela, "dtpFamiliarNascimento").Value = new DateTime(2010, 5, 3);
            Ui.Campo<TextBox>(tela, "txtFamiliarSalario").Text = (150.25).ToString("N2");
            // Incluir writes the relative at once, adds a grid row and clears the entry fields for
            // the next one.
            Ui.Clicar(tela, "btnFamiliarIncluir_Click");
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal("", Ui.Campo<TextBox>(tela, "txtFamiliarNome").Text);
            Assert.Equal("FILHO|2010-05-03|150.25", Sql("select nome || '|' || nascto || '|' || salario from familiares where codigo = " + numero));

            // Salvar and Excluir act on the row clicked; with none loaded they do nothing.
            Ui.Chamar(tela, "dgvFamiliares_CellClick", grid, new DataGridViewCellEventArgs(1, 0));
            // The click on cell (1, 0) loaded the first relative back into the entry fields.
            Assert.Equal("FILHO", Ui.Campo<TextBox>(tela, "txtFamiliarNome").Text);
            Ui.Campo<TextBox>(tela, "txtFamiliarNome").Text = "JOAO FILHO";
            // Salvar updates the loaded relative in place.
            Ui.Clicar(tela, "btnFamiliarSalvar_Click");
            Assert.Equal("JOAO FILHO", grid.Rows[0].Cells["ColumnFamNome"].Value);
            // Salvar left no relative loaded, so this Excluir removes nothing.
            Ui.Clicar(tela, "btnFamiliarExcluir_Click");
            Assert.Equal(1, grid.Rows.Count);
            // Clicking the row again reloads it, which is what lets the second Excluir delete it.
            Ui.Chamar(tela, "dgvFamiliares_CellClick", grid, new DataGridViewCellEventArgs(1, 0));
            Ui.Clicar(tela, "btnFamiliarExcluir_Click");
            Assert.Equal(0, grid.Rows.Count);
            Assert.Equal("0", Sql("select count(*) from familiares where codigo = " + numero));
            menu.Close();
        }

        [Fact]
        public void AtualizacaoRegistraEMarcaAData()
        {
            Perfil.usuario = "teste";
            MenuPrincipal menu = Ui.AbrirPrincipal();
            FormInscritos tela = AbrirInscritos(menu);
            CriarInscricao(tela, Ui.Unico("ATU "));
            Inscricoes atual = Ui.Campo<Inscricoes>(tela, "inscricaoAtual");

            Ui.Campo<TextBox>(tela, "txtAtualizacao").Text = "RENDA ATUALIZADA";
            // Atualizar writes a mutuarios_atualizacoes row with user, text and today's date, and
            // also stamps inscricoes.ultima_atualizacao.
            Assert.Empty(Ui.Executar(() => Ui.Clicar(tela, "btnAtualizar_Click")));
            Assert.Equal("teste|RENDA ATUALIZADA|" + DateTime.Today.ToString("yyyy-MM-dd"),
                Sql("select funcionario || '|' || atualizacoes || '|' || data from mutuarios_atualizacoes where inscricao = " + atual.inscricao));
            // The ::text cast renders the date column as yyyy-MM-dd so it compares with the
            // formatted string.
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), Sql("select ultima_atualizacao::text from inscricoes where id = " + atual.id));
            DataGridView grid = Ui.Campo<DataGridView>(tela, "dgvAtualizacoes");
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal("RENDA ATUALIZADA", grid.Rows[0].Cells["ColumnAtuTexto"].Value);
            menu.Close();
        }

        [Fact]
        public void SituacaoDasInscricoesCarregaContagensEPercentuais()
        {
            // Saved directly through the entity, with no screen involved; each percentage is its
            // count over the 10 inscrições, e.g. 6 aguardando gives 60.
            InscricoesSituacao situacao = new InscricoesSituacao { data = new DateTime(2020, 1, 31), inscricoes = 10, aguardando = 6, atendido = 3, cancelado = 1,
                termo_posse = 2, aguardandop = 60, atendidop = 30, canceladop = 10, termo_possep = 20 };
            Assert.True(situacao.incluir(3, situacao));
            // The highest id is taken as the row just written by incluir.
            string id = Sql("select max(id) from situacao_mutuarios");
            InscricoesSituacao lida = new InscricoesSituacao().carregar(3, " where id = " + id);
            // Boxed values compare by type as well as value, so counts are written as ints and
            // percentages as doubles.
            Assert.Equal(new object[] { 10, 6, 3, 1, 2, 60.0, 30.0, 10.0, 20.0 }, new object[] { lida.inscricoes, lida.aguardando, lida.atendido,
                lida.cancelado, lida.termo_posse, lida.aguardandop, lida.atendidop, lida.canceladop, lida.termo_possep });
            // Removes the row written above.
            Sql("delete from situacao_mutuarios where id = " + id);
        }

        [Fact]
        public void FichaMostraInscricaoTitularesFamiliaAtualizacoesEObservacoes()
        {
            Perfil.usuario = "teste";
            MenuPrincipal menu = Ui.AbrirPrincipal();
            FormInscritos tela = AbrirInscritos(menu);
            string nome = Ui.Unico("FICHA ");
            CriarInscricao(tela, nome);
            Inscricoes atual = Ui.Campo<Inscricoes>(tela, "inscricaoAtual");
            // A relative, an atualização and an observation are added first so each of those data
            // sets has one row to check.
            Ui.Campo<TextBox>(tela, "txtFamiliarNome").Text = "ESPOSA";
            Ui.Clicar(tela, "btnFamiliarIncluir_Click");
            Ui.Campo<TextBox>(tela, "txtAtualizacao").Text = "CONFERIDO";
            Ui.Clicar(tela, "btnAtualizar_Click");
            Ui.Executar(() => Ui.Clicar(tela, "btnObservacaoNova_Click"), DialogResult.OK, f => Observacao(f, "NOTA", "TEXTO"));

            // Single requires exactly one FormInscritosFicha open after the click.
            Assert.Empty(Ui.Executar(() => Ui.Clicar(tela, "btnFicha_Click")));
            FormInscritosFicha ficha = Application.OpenForms.OfType<FormInscritosFicha>().Single();
            Control viewer = Ui.Campo<Control>(ficha, "reportViewer1");
            // The header is searched only among the viewer's direct children, while Grade searches
            // the whole control tree.
            string cabecalho = viewer.Controls.Find("cabecalho", false).Single().Text;
            Assert.StartsWith("titulo: Emitido em ", cabecalho);
            Assert.EndsWith(" - teste", cabecalho);
            Assert.Equal(atual.inscricao, Grade(viewer, "DataSet1").Rows[0].Cells["inscricao"].Value);
            Assert.Equal(nome, Grade(viewer, "DataSetPessoas").Rows[0].Cells["nome"].Value);
            Assert.Equal("ESPOSA", Grade(viewer, "DataSetFamiliares").Rows[0].Cells["nome"].Value);
            Assert.Equal("CONFERIDO", Grade(viewer, "DataSetAtualizacoes").Rows[0].Cells["atualizacoes"].Value);
            Assert.Equal("NOTA", Grade(viewer, "DataSetObservacoes").Rows[0].Cells["titulo"].Value);
            // With no chamados, that data set is still present and empty.
            Assert.Equal(0, Grade(viewer, "DataSetChamados").Rows.Count);

            // The shipped definition declares the parameter and every data set the Ficha fills.
            XmlDocument rdlc = new XmlDocument();
            // The definition is read from the program assembly's embedded resources, so the check
            // covers the copy built into the program.
            using (var s = typeof(FormInscritosFicha).Assembly.GetManifestResourceStream("TorneLio.Reports.ReportInscritosFicha.rdlc"))
            {
                rdlc.Load(s);
            }
            XmlNamespaceManager ns = new XmlNamespaceManager(rdlc.NameTable);
            // The RDLC elements sit in a default namespace, so XPath needs a prefix bound to it;
            // unprefixed names would match nothing.
            ns.AddNamespace("r", rdlc.DocumentElement.NamespaceURI);
            Assert.Equal(new[] { "DataSet1", "DataSetPessoas", "DataSetFamiliares", "DataSetAtualizacoes", "DataSetObservacoes", "DataSetChamados" },
                rdlc.SelectNodes("//r:DataSets/r:DataSet/@Name", ns).Cast<XmlNode>().Select(n => n.Value).ToArray());
            Assert.Equal("titulo", rdlc.SelectSingleNode("//r:ReportParameters/r:ReportParameter/@Name", ns).Value);
            ficha.Close();
            menu.Close();
        }

        // ---- helpers ----

        static FormInscritos AbrirInscritos(MenuPrincipal menu)
        {
            // Single fails if no FormInscritos, or more than one, is open after the click.
            Ui.Clicar(menu, "toolStripButton4_Click");
            return Application.OpenForms.OfType<FormInscritos>().Single();
        }

        // Nova Inscrição with a holder created in the picker; returns the CPF as stored.
        static string CriarInscricao(FormInscritos tela, string nome)
        {
            string cpf = null;
            // cpf is assigned inside the picker lambda, so it holds a value only after the click
            // has returned.
            List<string> msgs = Ui.Executar(() => Ui.Clicar(tela, "btnNovaInscricao_Click"), DialogResult.OK, f => cpf = CriarNoLocalizador(f, nome));
            Assert.Empty(msgs);
            Assert.Equal(nome, Ui.Campo<TextBox>(tela, "txtTitular1").Text);
            return cpf;
        }

        static string CriarNoLocalizador(Form f, string nome)
        {
            string cpf = PreencherNovo(f, nome, nome, CpfUnico());
            // The picker's Nova Inscrição button creates the person and, on success, closes with
            // OK, as the first test checks.
            Ui.Clicar(f, "btnNovaInscricao_Click");
            return cpf;
        }

        static void Selecionar(Form f, int idPessoa)
        {
            DataGridView grid = Ui.Campo<DataGridView>(f, "dataGridView1");
            DataGridViewRow linha = Linha(grid, "ColumnId", idPessoa);
            // Chooses the person by clicking the ColumnSelecionar cell of their row, as in the
            // first test.
            Ui.Chamar(f, "dataGridView1_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns["ColumnSelecionar"].Index, linha.Index));
        }

        static string PreencherNovo(Form f, string nome, string confirma, string cpf)
        {
            Ui.Campo<TextBox>(f, "txtNovoNome").Text = nome;
            Ui.Campo<TextBox>(f, "txtNovoNome2").Text = confirma;
            MaskedTextBox box = Ui.Campo<MaskedTextBox>(f, "txtNovoCPF");
            box.Text = cpf;
            // The value read back from the masked box, trimmed, is what the form will see, which
            // may differ from the digits passed in.
            return box.Text.Trim();
        }

        static void Observacao(Form f, string titulo, string descricao)
        {
            Ui.Campo<TextBox>(f, "txtTitulo").Text = titulo;
            Ui.Campo<TextBox>(f, "txtDescricao").Text = descricao;
            Ui.Clicar(f, "btnSalvar_Click");
        }

        static void Situacao(FormInscritos tela, string situacao)
        {
            // Picks one of the situacao texts; every save must report success.
            Ui.Campo<ComboBox>(tela, "cmbSituacao").SelectedItem = situacao;
            Assert.Equal(new[] { "Inscrição salva com sucesso!" }, Ui.Executar(() => Ui.Clicar(tela, "btnSalvar_Click")));
        }

        static DataGridViewRow Linha(DataGridView grid, string coluna, object valor)
        {
            // Cells are compared as strings, so an int id matches whatever numeric type the cell
            // holds; Single throws unless exactly one row matches.
            return grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[coluna].Value.ToString() == valor.ToString());
        }

        static DataGridView Grade(Control viewer, string nome)
        {
            // Find with true also searches nested controls, and Single requires exactly one grid
            // by that name.
            return (DataGridView)viewer.Controls.Find(nome, true).Single();
        }

        static string CpfUnico()
        {
            // Takes up to nine digits from a GUID hash, zero-padded, and appends "00" to give 11
            // digits; e.g. a hash of 123 gives "00000012300".
            return (Math.Abs(Guid.NewGuid().GetHashCode()) % 1000000000L).ToString("D9") + "00";
        }

        static string Sql(string comando)
        {
            object r = Ui.Sql(comando);
            // Null and DBNull both become null, and any other scalar becomes its string, so
            // assertions compare plain text.
            return r == null || r is DBNull ? null : r.ToString();
        }
    }
}
