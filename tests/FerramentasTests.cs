/*
 * Covers the tools menu. Each test opens the main menu, reaches one form through its menu handler,
 * fills its controls and fires its handlers or methods inside Ui.Executar, then checks labels,
 * grids, messages and the database. Rows are inserted directly with FerramentasBanco.Valor and
 * removed in a finally block. The shared settings row registro = 1 of codigos is read before a
 * test changes it and written back afterwards, so the run leaves it as it found it. The print test
 * works in a fresh temp folder that it deletes at the end.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TorneLio.Forms;
using Xunit;

namespace TorneLio.Tests
{
    // Ferramentas menu: Pesquisar CPF, Dias para Cancelamento, Painel WhatsApp,
    // Painel SMS and Print Screen.
    public class FerramentasTests
    {
        /// <summary>
        /// Builds a person, a registration, a contract and a project person that all carry the same
        /// unique CPF, so the search should find exactly one of each.
        /// </summary>
        [Fact]
        public void PesquisarCPFMostraInscricaoContratoEEmpreendimento()
        {
            string cpf = FerramentasBanco.CpfUnico();
            string nome = Ui.Unico("TITULAR CPF ");
            string empreend = Ui.Unico("EMPREEND CPF ");
            // Each new id comes from max + 1 inside the insert itself, and "returning" hands back
            // the generated key.
            int idPessoa = FerramentasBanco.Valor("insert into pessoas (id, nome, cpf) select coalesce(max(id), 0) + 1, @p0, @p1 from pessoas returning id", nome, cpf);
            // id_titular2 is 0, so the second holder label is expected to be empty. The
            // registration number is then read back by its key because the label shows the number,
            // not the key.
            int idInscricao = FerramentasBanco.Valor("insert into inscricoes (inscricao, situacao, id_titular1, id_titular2) select coalesce(max(inscricao), 0) + 1, 1, @p0, 0 from inscricoes returning id", idPessoa);
            int inscricao = FerramentasBanco.Valor("select inscricao from inscricoes where id = @p0", idInscricao);
            int registro = FerramentasBanco.Valor("insert into contratos (contrato, data, nome, cpf) select coalesce(max(contrato), 0) + 1, '2019-03-04', @p0, @p1 from contratos returning registro", nome, cpf);
            int contrato = FerramentasBanco.Valor("select contrato from contratos where registro = @p0", registro);
            int idEmpreend = FerramentasBanco.Valor("insert into empreendimentos (nome, data) values (@p0, '2020-05-06') returning id", empreend);
            // The project person is matched by CPF, and its name appears as the third grid column.
            int idEmpPessoa = FerramentasBanco.Valor("insert into empreend_pessoas (id_empreend, nome, cpf, nome_conj, cpf_conj) values (@p0, @p1, @p2, '', '') returning id", idEmpreend, nome, cpf);
            try
            {
                MenuPrincipal menu = Ui.AbrirPrincipal();
                Ui.Clicar(menu, "pesquisarCPFToolStripMenuItem_Click");
                FormPesquisarCPF tela = Application.OpenForms.OfType<FormPesquisarCPF>().Single();
                Ui.Campo<MaskedTextBox>(tela, "txtCPF").Text = cpf;
                Assert.Empty(Ui.Executar(() => Ui.Clicar(tela, "btnPesquisar_Click")));

                // Situação 1 is shown as AGUARDANDO. The holder line puts two spaces before
                // "CPF:".
                Assert.Equal("Inscrição Nº " + inscricao, Ui.Campo<Label>(tela, "lblInscricao").Text);
                Assert.Equal("Situação: AGUARDANDO", Ui.Campo<Label>(tela, "lblSituacao").Text);
                Assert.Equal("Titular 1: " + nome + "  CPF: " + cpf, Ui.Campo<Label>(tela, "lblTitular1").Text);
                Assert.Equal("", Ui.Campo<Label>(tela, "lblTitular2").Text);

                DataGridView contratos = Ui.Campo<DataGridView>(tela, "dgvContratos");
                Assert.Equal(1, contratos.Rows.Count);
                Assert.Equal(contrato, contratos.Rows[0].Cells[0].Value);
                // Stored dates are shown day first, as dd/MM/yyyy. lblContratos stays empty when
                // contracts are found.
                Assert.Equal("04/03/2019", contratos.Rows[0].Cells[1].Value);
                Assert.Equal("", Ui.Campo<Label>(tela, "lblContratos").Text);

                DataGridView empreendimentos = Ui.Campo<DataGridView>(tela, "dgvEmpreendimentos");
                Assert.Equal(1, empreendimentos.Rows.Count);
                Assert.Equal(empreend, empreendimentos.Rows[0].Cells[0].Value);
                Assert.Equal("06/05/2020", empreendimentos.Rows[0].Cells[1].Value);
                Assert.Equal(nome, empreendimentos.Rows[0].Cells[2].Value);
                menu.Close();
            }
            finally
            {
                // Deletes go child first: the project person before its project, and the
                // registration before its person.
                Ui.Sql("delete from empreend_pessoas where id = @p0", idEmpPessoa);
                Ui.Sql("delete from empreendimentos where id = @p0", idEmpreend);
                Ui.Sql("delete from contratos where registro = @p0", registro);
                Ui.Sql("delete from inscricoes where id = @p0", idInscricao);
                Ui.Sql("delete from pessoas where id = @p0", idPessoa);
            }
        }

        /// <summary>
        /// No rows are created here. The incomplete cases must stop before any search, and the
        /// complete CPF is fresh, so nothing matches it.
        /// </summary>
        [Fact]
        public void PesquisarCPFRecusaIncompletoEAvisaQuandoNadaEncontra()
        {
            MenuPrincipal menu = Ui.AbrirPrincipal();
            Ui.Clicar(menu, "pesquisarCPFToolStripMenuItem_Click");
            FormPesquisarCPF tela = Application.OpenForms.OfType<FormPesquisarCPF>().Single();
            MaskedTextBox txtCPF = Ui.Campo<MaskedTextBox>(tela, "txtCPF");

            // Incomplete and empty: refused, nothing searched.
            foreach (string digitado in new[] { "1234567", "" })
            {
                // Seven digits and an empty box each give one message ending in " inválido,
                // verifique." Both leave lblInscricao empty, which shows no search ran.
                txtCPF.Text = digitado;
                var msgs = Ui.Executar(() => Ui.Clicar(tela, "btnPesquisar_Click"));
                Assert.Single(msgs);
                Assert.EndsWith(" inválido, verifique.", msgs[0]);
                Assert.Equal("", Ui.Campo<Label>(tela, "lblInscricao").Text);
            }

            // A complete CPF that nothing carries: each part says so.
            txtCPF.Text = FerramentasBanco.CpfUnico();
            // A well-formed CPF with no matches produces no message box. Each section reports in
            // its own label, lblSituacao stays blank and both grids stay empty.
            Assert.Empty(Ui.Executar(() => Ui.Clicar(tela, "btnPesquisar_Click")));
            Assert.Equal("Nenhuma inscrição encontrada para este CPF.", Ui.Campo<Label>(tela, "lblInscricao").Text);
            Assert.Equal("", Ui.Campo<Label>(tela, "lblSituacao").Text);
            Assert.Equal("Nenhum contrato encontrado para este CPF.", Ui.Campo<Label>(tela, "lblContratos").Text);
            Assert.Equal("Nenhum empreendimento encontrado para este CPF.", Ui.Campo<Label>(tela, "lblEmpreendimentos").Text);
            Assert.Equal(0, Ui.Campo<DataGridView>(tela, "dgvContratos").Rows.Count);
            Assert.Equal(0, Ui.Campo<DataGridView>(tela, "dgvEmpreendimentos").Rows.Count);
            menu.Close();
        }

        /// <summary>
        /// Dias para Cancelamento reads and writes dias_insc of settings row 1.
        /// </summary>
        [Fact]
        public void DiasCancelamentoCarregaESalva()
        {
            // Read first so finally can restore it. A null column arrives as DBNull, and the box
            // then shows "0".
            object antes = Ui.Sql("select dias_insc from codigos where registro = 1");
            try
            {
                MenuPrincipal menu = Ui.AbrirPrincipal();
                Ui.Clicar(menu, "inscriçõesDiasParaCancelamentoToolStripMenuItem_Click");
                FormDiasCancelamento tela = Application.OpenForms.OfType<FormDiasCancelamento>().Single();
                Componentes.TextBoxInt txtDias = Ui.Campo<Componentes.TextBoxInt>(tela, "txtDias");
                Assert.Equal((antes is DBNull ? 0 : (int)antes).ToString(), txtDias.Text);

                // The box shows thousands with a "." as TextBoxInt formats them.
                txtDias.Text = "1.234";
                // Saving reports success in exactly one message and stores 1234 in the column.
                var msgs = Ui.Executar(() => Ui.Clicar(tela, "btnSalvar_Click"));
                Assert.Equal(new[] { "Dias para cancelamento salvos com sucesso!" }, msgs);
                Assert.Equal(1234, Ui.Sql("select dias_insc from codigos where registro = 1"));
                menu.Close();
            }
            finally
            {
                // Writes back the value read at the start, null included, whether or not the
                // asserts passed.
                Ui.Sql("update codigos set dias_insc = @p0 where registro = 1", antes);
            }
        }

        /// <summary>
        /// The WhatsApp send number lives in celular_whats_enviar of settings row 1.
        /// </summary>
        [Fact]
        public void PainelWhatsAppRecusaVazioESalvaCelular()
        {
            object antes = Ui.Sql("select celular_whats_enviar from codigos where registro = 1");
            // Built from the first seven characters of a fresh CpfUnico, so the value changes from
            // run to run. For example, "000.000.004-27" gives "(41) 9000.000".
            string celular = "(41) 9" + FerramentasBanco.CpfUnico().Substring(0, 7);
            try
            {
                MenuPrincipal menu = Ui.AbrirPrincipal();
                Ui.Clicar(menu, "painelWhatsAppToolStripMenuItem_Click");
                FormWhatsConfig tela = Application.OpenForms.OfType<FormWhatsConfig>().Single();
                TextBox txtCelular = Ui.Campo<TextBox>(tela, "txtCelular");
                // antes.ToString() turns DBNull into "", which matches an empty box.
                Assert.Equal(antes.ToString(), txtCelular.Text);

                // A value of only spaces is refused, and the column keeps its old value.
                txtCelular.Text = "   ";
                Assert.Equal(new[] { "Informe o celular para envio." }, Ui.Executar(() => Ui.Clicar(tela, "btnSalvar_Click")));
                Assert.Equal(antes, Ui.Sql("select celular_whats_enviar from codigos where registro = 1"));

                txtCelular.Text = celular;
                Assert.Equal(new[] { "Celular para envio salvo com sucesso!" }, Ui.Executar(() => Ui.Clicar(tela, "btnSalvar_Click")));
                Assert.Equal(celular, Ui.Sql("select celular_whats_enviar from codigos where registro = 1"));
                menu.Close();
            }
            finally
            {
                Ui.Sql("update codigos set celular_whats_enviar = @p0 where registro = 1", antes);
            }
        }

        /// <summary>
        /// Saves and restores both SMS texts. A sending in sms_datas, with one message in
        /// sms_enviados linked by id_sms_datas, feeds the history grids.
        /// </summary>
        [Fact]
        public void PainelSMSSalvaTextosEMostraHistorico()
        {
            object padrao = Ui.Sql("select sms_texto_inscricoes_padrao from codigos where registro = 1");
            object person = Ui.Sql("select sms_texto_inscricoes_person from codigos where registro = 1");
            string funcionario = Ui.Unico("FUNC ");
            string mensagem = Ui.Unico("MENSAGEM ");
            int idDatas = FerramentasBanco.Valor("insert into sms_datas (tipo, data, funcionario, status, qtdade, invalidos) values (1, '2021-02-03 10:20', @p0, 'OK', 1, 0) returning id", funcionario);
            int idEnviado = FerramentasBanco.Valor("insert into sms_enviados (id_sms_datas, tipo, data, telefone, status, mensagem, contrato, inscricao, empreend) values (@p0, 1, '2021-02-03 10:20', '41999990000', 'ENVIADO', @p1, 0, 7, 0) returning id", idDatas, mensagem);
            try
            {
                MenuPrincipal menu = Ui.AbrirPrincipal();
                Ui.Clicar(menu, "painelSMSToolStripMenuItem_Click");
                FormSmsConfig tela = Application.OpenForms.OfType<FormSmsConfig>().Single();
                TextBox txtPadrao = Ui.Campo<TextBox>(tela, "txtPadrao");
                TextBox txtPersonalizado = Ui.Campo<TextBox>(tela, "txtPersonalizado");
                Assert.Equal(padrao.ToString(), txtPadrao.Text);
                Assert.Equal(person.ToString(), txtPersonalizado.Text);

                // Selecting the sending shows the messages it sent.
                DataGridView datas = Ui.Campo<DataGridView>(tela, "dgvDatas");
                // The sending row is found by its ColumnId cell, compared with Equals against the
                // int key, so the cell must hold the same boxed type.
                DataGridViewRow linha = datas.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["ColumnId"].Value.Equals(idDatas));
                Assert.Equal(funcionario, linha.Cells["ColumnFuncionario"].Value);
                // Moving CurrentCell to the sending loads its messages into dgvEnviados, and only
                // the one inserted message is expected.
                datas.CurrentCell = linha.Cells["ColumnData"];
                DataGridView enviados = Ui.Campo<DataGridView>(tela, "dgvEnviados");
                Assert.Equal(1, enviados.Rows.Count);
                Assert.Equal(mensagem, enviados.Rows[0].Cells["ColumnMensagem"].Value);

                // Both texts are saved together, as typed.
                txtPadrao.Text = " " + Ui.Unico("PADRAO ") + " ";
                txtPersonalizado.Text = Ui.Unico("PERSON ");
                Assert.Equal(new[] { "Textos de SMS salvos com sucesso!" }, Ui.Executar(() => Ui.Clicar(tela, "btnSalvar_Click")));
                Assert.Equal(txtPadrao.Text, Ui.Sql("select sms_texto_inscricoes_padrao from codigos where registro = 1"));
                Assert.Equal(txtPersonalizado.Text, Ui.Sql("select sms_texto_inscricoes_person from codigos where registro = 1"));
                menu.Close();
            }
            finally
            {
                // Restores both texts, then removes the message before its sending.
                Ui.Sql("update codigos set sms_texto_inscricoes_padrao = @p0, sms_texto_inscricoes_person = @p1 where registro = 1", padrao, person);
                Ui.Sql("delete from sms_enviados where id = @p0", idEnviado);
                Ui.Sql("delete from sms_datas where id = @p0", idDatas);
            }
        }

        /// <summary>
        /// Print Screen captures the main menu's client area into pbCaptura. The form's private
        /// salvar method is called directly through Ui.Chamar with a chosen path.
        /// </summary>
        [Fact]
        public void PrintScreenMostraPrincipalESalvaPNG()
        {
            // Uses a folder unique to this run under the temp path, so neither the saved file nor
            // the failing path touches other files.
            string pasta = Path.Combine(Path.GetTempPath(), Ui.Unico("print"));
            Directory.CreateDirectory(pasta);
            try
            {
                MenuPrincipal menu = Ui.AbrirPrincipal();
                Ui.Clicar(menu, "printScreenToolStripMenuItem_Click");
                FormPrintScreen tela = Application.OpenForms.OfType<FormPrintScreen>().Single();
                Image imagem = Ui.Campo<PictureBox>(tela, "pbCaptura").Image;
                Assert.Equal(menu.ClientSize, imagem.Size);
                // Not a blank picture: the menu bar and the white work area differ.
                Bitmap bmp = (Bitmap)imagem;
                // Samples the column at a third of the width every 5 pixels. A height of 600 gives
                // 120 samples at y = 0, 5, ..., 595, and finding more than one distinct colour
                // rules out a blank image.
                Assert.True(Enumerable.Range(0, bmp.Height / 5).Select(y => bmp.GetPixel(bmp.Width / 3, y * 5)).Distinct().Count() > 1);

                string arquivo = Path.Combine(pasta, "tela.png");
                Assert.Equal(new[] { "Imagem salva em " + arquivo }, Ui.Executar(() => Ui.Chamar(tela, "salvar", arquivo)));
                // Image.FromFile keeps the file locked until the image is disposed, so the using
                // block must end before finally deletes the folder.
                using (Image salva = Image.FromFile(arquivo))
                {
                    Assert.Equal(System.Drawing.Imaging.ImageFormat.Png, salva.RawFormat);
                    Assert.Equal(menu.ClientSize, salva.Size);
                }

                // A folder that does not exist: the error is shown.
                var msgs = Ui.Executar(() => Ui.Chamar(tela, "salvar", Path.Combine(pasta, "nao", "existe.png")));
                // A path into a folder that does not exist makes the save fail, and its single
                // message starts with "ERRO! - ".
                Assert.Single(msgs);
                Assert.StartsWith("ERRO! - ", msgs[0]);
                menu.Close();
            }
            finally
            {
                // Deletes the folder recursively, together with the saved image.
                Directory.Delete(pasta, true);
            }
        }
    }

    // Direct database access for the rows these tests create and the settings they restore.
    static class FerramentasBanco
    {
        /// <summary>
        /// Convert.ToInt32 accepts whichever integer type the query returns, int or bigint, unlike
        /// a plain unboxing cast.
        /// </summary>
        public static int Valor(string sql, params object[] valores)
        {
            return Convert.ToInt32(Ui.Sql(sql, valores));
        }

        // An 11-digit CPF, formatted as the mask shows it (e.g. "123.456.789-01").
        public static string CpfUnico()
        {
            // Ten digits from the zero-padded random number plus a fixed "7", split 3.3.3-2. For
            // example, Next returning 42 gives "0000000042" + "7", shown as "000.000.004-27". The
            // seed comes from a new Guid so that calls made close together get different seeds.
            string d = new Random(Guid.NewGuid().GetHashCode()).Next(0, int.MaxValue).ToString("D10") + "7";
            return d.Substring(0, 3) + "." + d.Substring(3, 3) + "." + d.Substring(6, 3) + "-" + d.Substring(9, 2);
        }
    }
}
