/*
 * Shows the printable registration sheet for one registration id in a report viewer. The
 * constructor stores the id, `Load` fetches that registration into `inscricao`, and
 * `carregarRelatorio` then fills the main dataset and renders the report. While rendering, each
 * subreport raises `LocalReport_SubreportProcessing`, which reads `inscricao` to load related
 * people, family members, updates, notes and calls. So `inscricao` must be loaded before the
 * report is refreshed. Closing the form releases the report sandbox, and printing closes the form.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TorneLio.Forms
{
    public partial class FormInscritosFicha : Form
    {

        private int idForm = 0;
        private Entidades.Inscricoes inscricao = new Entidades.Inscricoes();
        public FormInscritosFicha(int id)
        {
            idForm = id;
            InitializeComponent();

        }    
        private void FormInscritosFicha_Load(object sender, EventArgs e)
        {
            // This must run before `carregarRelatorio`, because the subreport handler reads the
            // holder ids and code from `inscricao`.
            this.inscricao = inscricao.carregar(Entidades.BancoDados.tipoConexao, idForm);
            carregarRelatorio();
        }
        private void carregarRelatorio()
        {
            Entidades.Inscricoes classe = new Entidades.Inscricoes();
            List<Entidades.Inscricoes> lista = new List<Entidades.Inscricoes>();
            // The main dataset is filtered to this single id, for example " where a.id = 42".
            string where = " where a.id = " + idForm.ToString();
            string order = "";
            lista = classe.listar(Entidades.BancoDados.tipoConexao, where, order);
            // The title shows when the sheet was issued and by which user, for example "Emitido em
            // <date time> - <user>".
            string titulo = "Emitido em " + Negocios.Validacoes.dataHoraBrasilia().ToString() + " - " + Entidades.Perfil.usuario.Trim();
            ReportParameter[] p1 = new ReportParameter[1];
            p1[0] = new ReportParameter("titulo", titulo);
            // The report must declare a parameter named "titulo", or `SetParameters` fails.
            this.reportViewer1.LocalReport.SetParameters(p1);
            // The handler is attached before `RefreshReport`, so it is in place when the
            // subreports are processed during rendering.
            this.reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);
            this.InscricoesBindingSource.DataSource = lista;
            this.reportViewer1.RefreshReport();
        }
        /// <summary>
        /// Every call adds all five datasets, whichever subreport is being processed. Their names
        /// must match the dataset names in the subreport definitions.
        /// </summary>
        private void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            int titular1 = this.inscricao.id_titular1;
            int titular2 = this.inscricao.id_titular2;        
            Entidades.Pessoas classe2 = new Entidades.Pessoas();
            List<Entidades.Pessoas> lista2 = new List<Entidades.Pessoas>();
            string where2 = " where a.id=" + titular1.ToString();
            // A second holder is added only when its id is positive. With holders 5 and 0 the
            // filter is " where a.id=5"; with 5 and 7 it is " where a.id=5 or a.id=7".
            if (titular2 > 0)
            {
                where2 = where2 + " or a.id=" + titular2.ToString();
            }
            string order2 = " order by a.titular";
            lista2 = classe2.listar(Entidades.BancoDados.tipoConexao, where2, order2);
            e.DataSources.Add(new ReportDataSource("DataSetPessoas", lista2));
            //consultar os familiares da inscricao 
            int codigo = this.inscricao.inscricao;            
            // The registration code, not the row id, is the key for the family, update, note and
            // call lists. Each of those tables names it by a different column.
            string where3 = " where codigo = " + codigo.ToString();
            string order3 = " order by nome";
            Entidades.Familiares classe = new Entidades.Familiares();
            List<Entidades.Familiares> lista = new List<Entidades.Familiares>();
            lista = classe.listar(Entidades.BancoDados.tipoConexao, where3, order3);
            e.DataSources.Add(new ReportDataSource("DataSetFamiliares", lista));
            //atualizcoes
            string where4 = " where inscricao = " + codigo.ToString();
            string order4 = " order by data desc";
            Entidades.InscricoesAtualizacoes classe4 = new Entidades.InscricoesAtualizacoes();
            List<Entidades.InscricoesAtualizacoes> lista4 = new  List<Entidades.InscricoesAtualizacoes>();
            lista4 = classe4.listar(Entidades.BancoDados.tipoConexao, where4, order4);
            e.DataSources.Add(new ReportDataSource("DataSetAtualizacoes", lista4));
            //observacoes
            string where5 = " where codigo = " + codigo.ToString();
            string order5 = " order by data desc";
            Entidades.InscricoesObservacoes classe5 = new Entidades.InscricoesObservacoes();
            List<Entidades.InscricoesObservacoes> lista5 = new List<Entidades.InscricoesObservacoes>();
            lista5 = classe5.listar(Entidades.BancoDados.tipoConexao, where5,order5);
            e.DataSources.Add(new ReportDataSource("DataSetObservacoes", lista5));
            //chamados
            string where6 = " where a.id_mutuario = " + codigo.ToString() + " and id_empreend<>9999";
            string order6 = " order by b.data desc";
            Entidades.EmpreendimentosChamados classe6 = new Entidades.EmpreendimentosChamados();
            List <Entidades.EmpreendimentosChamados> lista6 = new List<Entidades.EmpreendimentosChamados> ();
            lista6 = classe6.listar(Entidades.BancoDados.tipoConexao, where6, order6);
            e.DataSources.Add(new ReportDataSource("DataSetChamados", lista6));

        }
        private void FormInscritosFicha_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This frees the app domain that the local report used for processing when the form
            // closes.
            reportViewer1.LocalReport.ReleaseSandboxAppDomain();
        }
        private void reportViewer1_Print(object sender, ReportPrintEventArgs e)
        {            
            // The form closes as soon as a print starts, so each sheet is printed once per
            // opening.
            Close();           
        }
    }
}
