/*
 * Acts as the application's MDI shell. On load it deletes a leftover publish folder under the
 * startup directory, starts a forced update check, fills the static BancoDados settings and
 * connection string, and then enables or disables menu and toolbar entries from the static Perfil
 * flags. Each menu and toolbar handler does one of four things: it closes the form, reruns the
 * update check with error reporting, shows the login dialog, or opens one child form inside this
 * window. Before opening a child form it refuses a second instance of that form type. Logging in
 * runs the permission pass again, so Perfil is read each time the login dialog closes and not only
 * at startup.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using Npgsql;
using TorneLio;
using TorneLio.Entidades;
using System.Diagnostics;
using System.Runtime.Remoting.Messaging;
using AutoUpdaterDotNET;

namespace TorneLio.Forms
{
    public partial class MenuPrincipal : Form
    {
        string assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        string fileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
        string productVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;


        public MenuPrincipal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once, when the form first loads. The static connection fields are filled before
        /// stringConexao is assembled from them, and the status labels are set before the
        /// permission pass.
        /// </summary>
        private void MenuPrincipal_Load(object sender, EventArgs e)
        {

             // Remove AppFolder se existir //
            string path = System.Windows.Forms.Application.StartupPath + @"\" + "app.publish";
            // If the folder is in use or cannot be removed, the failure is swallowed so startup
            // continues.
            try
            {
                if (System.IO.Directory.Exists(path))
                {                   
                    // The true argument deletes the folder recursively. Without it a non-empty
                    // folder would throw.
                    System.IO.Directory.Delete(path, true);
                }
            }
            catch { }
            // Remove AppFolder se existir //

            this.Text = "ALTEVEX - " + string.Format("Versão: {0}", assemblyVersion);

            // Passing false keeps AutoUpdater silent about errors at startup. The menu and F5
            // check passes true instead.
            verificarUpdate(false);

            // tipoConexao is assigned 3 just before it is read, so the third branch supplies the
            // settings on every load.
            BancoDados.tipoConexao = 3;
            int conexao = BancoDados.tipoConexao;

            // Banco LOCAL
            if (conexao == 1)
            {
                BancoDados.nome = "";
                BancoDados.servidor = "localhost";
                BancoDados.banco = "habitacao";
                BancoDados.porta = "5432";
                BancoDados.usuario = "soft";
                BancoDados.senha = ConfigurationManager.AppSettings["senhaBanco"];
            }
            else if (conexao == 2)
            {
                BancoDados.nome = "";
                BancoDados.servidor = "192.168.10.1";
                BancoDados.banco = "habitacao";
                BancoDados.porta = "5432";
                BancoDados.usuario = "soft";
                BancoDados.senha = ConfigurationManager.AppSettings["senhaBanco"];
            }
            // Banco ONLINE (CLOUD)
            else if (conexao == 3)
            {
                BancoDados.nome = "";
                BancoDados.servidor = "pgsql.habitacao.example";
                BancoDados.banco = "habitacao_nuvem";
                BancoDados.porta = "5432";
                BancoDados.usuario = "habitacao_nuvem";
                // The cloud branch reads its password from a different appSettings key than the
                // two branches above.
                BancoDados.senha = ConfigurationManager.AppSettings["senhaNuvem"];
            }




            // Built by plain concatenation of key=value; pairs. pooling=false makes each open
            // create a new physical connection. Convert Infinity DateTime maps PostgreSQL infinity
            // timestamps to DateTime.MinValue or DateTime.MaxValue instead of throwing.
            BancoDados.stringConexao = "Server=" + BancoDados.servidor + ";Port=" + BancoDados.porta + ";Database=" + BancoDados.banco + ";Uid=" + BancoDados.usuario + ";Password=" + BancoDados.senha + ";pooling=false;Convert Infinity DateTime=true";
                                           
            // lblServidor is public, so code outside this form can overwrite this text later.
            lblServidor.Text = "Servidor: " + BancoDados.servidor;

            // If Perfil holds no user yet, the designer defaults stay: the Contratos and Boletos
            // toolbar buttons are disabled and every other entry is enabled.
            verificarAcessos();


      
        }

        /// <summary>
        /// Maps each Perfil flag onto the controls it gates and changes only their Enabled state;
        /// nothing is hidden. Any flag that is not true disables its controls. A feature that
        /// appears in both the toolbar and the menu is driven by one flag, so the two entries stay
        /// in step. Connection, CPF search, password change, login, update check and print screen
        /// are never touched here.
        /// </summary>
        private void verificarAcessos()
        {
            // With no user set, the method returns before touching any control, so the state left
            // by the designer or by a previous pass remains.
            if (Perfil.usuario == null) return;

            // If reading or trimming the name fails, the label falls back to its bare caption.
            try
            {
                lblUsuario.Text = "Usuário: " + Perfil.usuario.Trim();
            }
            catch
            {
                lblUsuario.Text = "Usuário:";
            }


            if (Perfil.gerenciar_acessos == true)
            {
                cadastroDeUsuáriosToolStripMenuItem.Enabled = true;
            }
            else
            {
                cadastroDeUsuáriosToolStripMenuItem.Enabled = false;
            }

            if (Perfil.inscricoes == true)
            {
                toolStripButtonInscritos.Enabled = true;
                toolStripMenuItemInscricoes.Enabled = true;
            }
            else
            {
                toolStripButtonInscritos.Enabled = false;
                toolStripMenuItemInscricoes.Enabled = false;
            }

            // The contratos flag also gates the cancellation-days tool under Ferramentas, not only
            // the two contract entries.
            if (Perfil.contratos == true)
            {
                toolStripButtonContratos.Enabled = true;
                contratosToolStripMenuItem.Enabled = true;
                inscriçõesDiasParaCancelamentoToolStripMenuItem.Enabled = true;
            }
            else
            {
                toolStripButtonContratos.Enabled = false;
                contratosToolStripMenuItem.Enabled = false;
                inscriçõesDiasParaCancelamentoToolStripMenuItem.Enabled = false;
            }

            // This flag gates the toolbar button only, because no menu item opens the Boletos
            // form.
            if (Perfil.contratosBoletos == true)
            {
                toolStripButtonPagtos.Enabled = true;
            }
            else
            {
                toolStripButtonPagtos.Enabled = false;
            }

            if (Perfil.acessoContabil == true)
            {
                contratosContábilidadeToolStripMenuItem.Enabled = true;
            }
            else
            {
                contratosContábilidadeToolStripMenuItem.Enabled = false;
            }

            if (Perfil.inscricoesRelatorios == true)
            {
                inscriçõesAtualizaçõesDiáriosToolStripMenuItem.Enabled = true;
            }
            else
            {
                inscriçõesAtualizaçõesDiáriosToolStripMenuItem.Enabled = false;
            }

            if (Perfil.imoveis == true)
            {
                imóveisToolStripMenuItem.Enabled = true;
            }
            else
            {
                imóveisToolStripMenuItem.Enabled = false;
            }


            if (Perfil.empreendimentos == true)
            {
                cadastrarEmpreendimentosToolStripMenuItem.Enabled = true;
            }
            else
            {
                cadastrarEmpreendimentosToolStripMenuItem.Enabled = false;
            }

            if (Perfil.painelMensagens == true)
            {
                painelWhatsAppToolStripMenuItem.Enabled = true;
                painelSMSToolStripMenuItem.Enabled = true;
            }
            else
            {
                painelWhatsAppToolStripMenuItem.Enabled = false;
                painelSMSToolStripMenuItem.Enabled = false;
            }


            if (Perfil.msgIncricoes == true)
            {
                inscriçõesMensagensECartasToolStripMenuItem.Enabled = true;
            }
            else
            {
                inscriçõesMensagensECartasToolStripMenuItem.Enabled = false;
            }

            if (Perfil.contratosRelatorios == true)
            {
                contratosSituaçãoErrosToolStripMenuItem.Enabled = true;
            }
            else
            {
                contratosSituaçãoErrosToolStripMenuItem.Enabled = false;
            }

        }



        /// <summary>
        /// Runs the shortcut batch first, then sets AutoUpdater's static options before Start,
        /// because Start reads them when it runs. A true report makes AutoUpdater show errors such
        /// as an unreachable feed. A false report keeps them quiet.
        /// </summary>
        private void verificarUpdate(bool report)
        {
            // If the batch file cannot be started, for example because it is missing, the failure
            // is ignored and the update check still runs.
            try
            {
                // Executa o script que cria o atalho do sistema //
                Process.Start(@"C:\TorneLio\Atualizar\AtalhoCriar.bat");
            }
            catch { }

            if (report == true)
            {
                AutoUpdater.ReportErrors = true;
            }
            else
            {
                AutoUpdater.ReportErrors = false;
            }


            // Mandatory together with Forced mode means the user is offered no skip or
            // remind-later choice, and the update proceeds without confirmation. RunUpdateAsAdmin
            // false launches the downloaded installer without elevation.
            AutoUpdater.RunUpdateAsAdmin = false;
            AutoUpdater.Mandatory = true;
            AutoUpdater.UpdateMode = Mode.Forced;
            // The downloaded update package is saved beside the executable.
            AutoUpdater.DownloadPath = System.Windows.Forms.Application.StartupPath;    
            // Start checks the XML feed on a background thread and returns before the check
            // finishes, so Load continues at once.
            AutoUpdater.Start("https://updates.example/_AtualizaHabitacao/Atualizacao.xml");
        }





        /// <summary>
        /// Every opener follows this pattern. OpenForms.OfType&lt;T&gt;().Count() &gt; 0 looks for
        /// any open form of that exact type anywhere in the application, not only among this form's
        /// children. If one exists, a message is shown and the existing window is not activated or
        /// brought forward. Otherwise a new instance is made an MDI child and shown without
        /// blocking, inside this window.
        /// </summary>
        private void conexãoBDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<FormConexao2>().Count() > 0)
            {
                MessageBox.Show("Item já está aberto!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FormConexao2 abrir = new FormConexao2();
            abrir.MdiParent = this;
            abrir.Show();
        }

        /// <summary>
        /// Closing this MDI parent first raises FormClosing on each open child. If any child
        /// cancels it, this form stays open too.
        /// </summary>
        private void finalizarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// This item is enabled only while Perfil.acessoContabil is true.
        /// </summary>
        private void contratosContábilidadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<FormContratosContabil>().Count() > 0)
            {
                MessageBox.Show("Item já está aberto!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FormContratosContabil abrir = new FormContratosContabil();
            abrir.MdiParent = this;
            abrir.Show();
        }

        /// <summary>
        /// This item is enabled only when Perfil.gerenciar_acessos was true at the last permission
        /// pass.
        /// </summary>
        private void cadastroDeUsuáriosToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
            if (Application.OpenForms.OfType<FormUsuariosCadastro>().Count() > 0)
            {
                MessageBox.Show("Item já está aberto!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FormUsuariosCadastro abrir = new FormUsuariosCadastro();
            abrir.MdiParent = this;
            abrir.Show();
        }

        /// <summary>
        /// The toolbar Login button goes through the same login method.
        /// </summary>
        private void loginUsuárioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            login();
        }


        /// <summary>
        /// The login form is shown modally and without MdiParent, because a form with an MDI parent
        /// cannot be shown as a modal dialog. Execution resumes here after it closes, and
        /// verificarAcessos then re-applies any changed Perfil flags to the menus and buttons.
        /// </summary>
        private void login()
        {

            if (Application.OpenForms.OfType<FormUsuariosLogin>().Count() > 0)
            {
                MessageBox.Show("Item já está aberto!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FormUsuariosLogin  abrir = new FormUsuariosLogin();
            abrir.ShowDialog();

            verificarAcessos();

        }

        /// <summary>
        /// Wired to the Inscrições menu item. This item and the toolbar button both go through
        /// abrirInscritos, so they share one single-instance check.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            abrirInscritos();
        }

        private void abrirInscritos()
        {
            if (Application.OpenForms.OfType<FormInscritos>().Count() > 0)
            {
                MessageBox.Show("Item já está aberto!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FormInscritos abrir = new FormInscritos();
            abrir.MdiParent = this;
            abrir.Show();
        }

        private void toolStripButtonInscritos_Click(object sender, EventArgs e)
        {
            abrirInscritos();
        }

        /// <summary>
        /// Behaves the same as the Finalizar menu item.
        /// </summary>
        private void toolStripButtonSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The Boletos button starts disabled in the designer and becomes enabled only through
        /// Perfil.contratosBoletos.
        /// </summary>
        private void toolStripButtonPagtos_Click(object sender, EventArgs e)
        {
            abrirBoletos();
        }

        private void abrirBoletos()
        {
            if (Application.OpenForms.OfType<FormBoleto>().Count() > 0)
            {
                MessageBox.Show("Item já está aberto!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FormBoleto abrir = new FormBoleto();
            abrir.MdiParent = this;
            abrir.Show();
        }

        /// <summary>
        /// Also reachable with F5, the shortcut key of this menu item. Passing true makes
        /// AutoUpdater report errors to the user.
        /// </summary>
        private void verificarAtualizaçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            verificarUpdate(true);
        }

        /// <summary>
        /// Wired to both the toolbar button and the Contratos item under Cadastros, so either route
        /// hits the same single-instance check.
        /// </summary>
        private void toolStripButtonContratos_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<FormContratos>().Count() > 0)
            {
                MessageBox.Show("Item já está aberto!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FormContratos abrir = new FormContratos();
            abrir.MdiParent = this;
            abrir.Show();
        }

        /// <summary>
        /// This report is gated by Perfil.inscricoesRelatorios.
        /// </summary>
        private void inscriçõesAtualizaçõesDiáriosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<FormInscritosRelatorio1>().Count() > 0)
            {
                MessageBox.Show("Item já está aberto!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FormInscritosRelatorio1 abrir = new FormInscritosRelatorio1();
            abrir.MdiParent = this;
            abrir.Show();
        }


        private void toolStripButtonLogin_Click(object sender, EventArgs e)
        {
            login();
        }

        /// <summary>
        /// Password change is not gated by any Perfil flag.
        /// </summary>
        private void alterarSenhaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<FormUsuariosSenhas>().Count() > 0)
            {
                MessageBox.Show("Item já está aberto!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FormUsuariosSenhas abrir = new FormUsuariosSenhas();
            abrir.MdiParent = this;
            abrir.Show();
        }


        /// <summary>
        /// This panel shares the painelMensagens flag with the SMS panel.
        /// </summary>
        private void painelWhatsAppToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<FormWhatsConfig>().Count() > 0)
            {
                MessageBox.Show("Item já está aberto!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FormWhatsConfig abrir = new FormWhatsConfig();
            abrir.MdiParent = this;
            abrir.Show();
        }



        /// <summary>
        /// This tool is enabled by Perfil.contratos, not by an inscriptions flag.
        /// </summary>
        private void inscriçõesDiasParaCancelamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<FormDiasCancelamento>().Count() > 0)
            {
                MessageBox.Show("Item já está aberto!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FormDiasCancelamento abrir = new FormDiasCancelamento();
            abrir.MdiParent = this;
            abrir.Show();
        }

        private void painelSMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<FormSmsConfig>().Count() > 0)
            {
                MessageBox.Show("Item já está aberto!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FormSmsConfig abrir = new FormSmsConfig();
            abrir.MdiParent = this;
            abrir.Show();


        }

        /// <summary>
        /// This item is gated by Perfil.msgIncricoes.
        /// </summary>
        private void inscriçõesMensagensECartasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<FormInscritosMsgs>().Count() > 0)
            {
                MessageBox.Show("Item já está aberto!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FormInscritosMsgs abrir = new FormInscritosMsgs();
            abrir.MdiParent = this;
            abrir.Show();



        }

        /// <summary>
        /// CPF search is not gated by any Perfil flag, so it stays available after every login.
        /// </summary>
        private void pesquisarCPFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<FormPesquisarCPF>().Count() > 0)
            {
                MessageBox.Show("Item já está aberto!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FormPesquisarCPF abrir = new FormPesquisarCPF();
            abrir.MdiParent = this;
            abrir.Show();
        
        }

        /// <summary>
        /// This report is gated by Perfil.contratosRelatorios.
        /// </summary>
        private void contratosSituaçãoErrosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<FormContratosRelatoriosSituacao>().Count() > 0)
            {
                MessageBox.Show("Item já está aberto!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FormContratosRelatoriosSituacao abrir = new FormContratosRelatoriosSituacao();
            abrir.MdiParent = this;
            abrir.Show();


           

        }

        /// <summary>
        /// Print screen is not gated by any Perfil flag.
        /// </summary>
        private void printScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<FormPrintScreen>().Count() > 0)
            {
                MessageBox.Show("Item já está aberto!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FormPrintScreen abrir = new FormPrintScreen();
            abrir.MdiParent = this;
            abrir.Show();
        }

        /// <summary>
        /// This item is gated by Perfil.empreendimentos. Its parent Empreendimentos menu is never
        /// disabled, even when this, its only item, is.
        /// </summary>
        private void cadastrarEmpreendimentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
       
            if (Application.OpenForms.OfType<FormEmpreendimentos2>().Count() > 0)
            {
                MessageBox.Show("Item já está aberto!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
    
            FormEmpreendimentos2 abrir = new FormEmpreendimentos2();
            abrir.MdiParent = this;
            abrir.Show();  
            
        }
    }
}
