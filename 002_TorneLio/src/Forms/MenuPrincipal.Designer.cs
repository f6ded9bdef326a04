namespace TorneLio.Forms
{
    partial class MenuPrincipal
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MenuPrincipal));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.cadastrosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemInscricoes = new System.Windows.Forms.ToolStripMenuItem();
            this.contratosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imóveisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.empreendimentosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cadastrarEmpreendimentosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatóriosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contratosContábilidadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contratosSituaçãoErrosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.inscriçõesAtualizaçõesDiáriosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inscriçõesMensagensECartasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ferramentasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.conexãoBDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pesquisarCPFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cadastroDeUsuáriosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.loginUsuárioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alterarSenhaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.inscriçõesDiasParaCancelamentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.painelWhatsAppToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.painelSMSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verificarAtualizaçõesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.printScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.finalizarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblServidor = new System.Windows.Forms.Label();
            this.lblUsuario = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonInscritos = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonContratos = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPagtos = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonLogin = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSair = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.menuStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.AutoSize = false;
            this.menuStrip1.BackColor = System.Drawing.Color.White;
            this.menuStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.menuStrip1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cadastrosToolStripMenuItem,
            this.empreendimentosToolStripMenuItem,
            this.relatóriosToolStripMenuItem,
            this.ferramentasToolStripMenuItem,
            this.finalizarToolStripMenuItem});
            this.menuStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(7, 2, 0, 0);
            this.menuStrip1.ShowItemToolTips = true;
            this.menuStrip1.Size = new System.Drawing.Size(933, 29);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // cadastrosToolStripMenuItem
            // 
            this.cadastrosToolStripMenuItem.AutoToolTip = true;
            this.cadastrosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemInscricoes,
            this.contratosToolStripMenuItem,
            this.imóveisToolStripMenuItem});
            this.cadastrosToolStripMenuItem.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cadastrosToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(71)))), ((int)(((byte)(79)))));
            this.cadastrosToolStripMenuItem.Image = global::TorneLio.Properties.Resources._7;
            this.cadastrosToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cadastrosToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.cadastrosToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.cadastrosToolStripMenuItem.Name = "cadastrosToolStripMenuItem";
            this.cadastrosToolStripMenuItem.Size = new System.Drawing.Size(88, 24);
            this.cadastrosToolStripMenuItem.Text = "Cadastros";
            this.cadastrosToolStripMenuItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripMenuItemInscricoes
            // 
            this.toolStripMenuItemInscricoes.Image = global::TorneLio.Properties.Resources._36b;
            this.toolStripMenuItemInscricoes.Name = "toolStripMenuItemInscricoes";
            this.toolStripMenuItemInscricoes.Size = new System.Drawing.Size(133, 22);
            this.toolStripMenuItemInscricoes.Text = "Inscrições";
            this.toolStripMenuItemInscricoes.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // contratosToolStripMenuItem
            // 
            this.contratosToolStripMenuItem.Image = global::TorneLio.Properties.Resources._61;
            this.contratosToolStripMenuItem.Name = "contratosToolStripMenuItem";
            this.contratosToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.contratosToolStripMenuItem.Text = "Contratos";
            this.contratosToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonContratos_Click);
            // 
            // imóveisToolStripMenuItem
            // 
            this.imóveisToolStripMenuItem.Name = "imóveisToolStripMenuItem";
            this.imóveisToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.imóveisToolStripMenuItem.Text = "Imóveis";
            // 
            // empreendimentosToolStripMenuItem
            // 
            this.empreendimentosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cadastrarEmpreendimentosToolStripMenuItem});
            this.empreendimentosToolStripMenuItem.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.empreendimentosToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(71)))), ((int)(((byte)(79)))));
            this.empreendimentosToolStripMenuItem.Image = global::TorneLio.Properties.Resources._7;
            this.empreendimentosToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.empreendimentosToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.empreendimentosToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.empreendimentosToolStripMenuItem.Name = "empreendimentosToolStripMenuItem";
            this.empreendimentosToolStripMenuItem.Size = new System.Drawing.Size(134, 24);
            this.empreendimentosToolStripMenuItem.Text = "Empreendimentos";
            // 
            // cadastrarEmpreendimentosToolStripMenuItem
            // 
            this.cadastrarEmpreendimentosToolStripMenuItem.Image = global::TorneLio.Properties.Resources._161;
            this.cadastrarEmpreendimentosToolStripMenuItem.Name = "cadastrarEmpreendimentosToolStripMenuItem";
            this.cadastrarEmpreendimentosToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.cadastrarEmpreendimentosToolStripMenuItem.Text = "Cadastrar Empreendimentos";
            this.cadastrarEmpreendimentosToolStripMenuItem.Click += new System.EventHandler(this.cadastrarEmpreendimentosToolStripMenuItem_Click);
            // 
            // relatóriosToolStripMenuItem
            // 
            this.relatóriosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contratosContábilidadeToolStripMenuItem,
            this.contratosSituaçãoErrosToolStripMenuItem,
            this.toolStripSeparator4,
            this.inscriçõesAtualizaçõesDiáriosToolStripMenuItem,
            this.inscriçõesMensagensECartasToolStripMenuItem});
            this.relatóriosToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(71)))), ((int)(((byte)(79)))));
            this.relatóriosToolStripMenuItem.Image = global::TorneLio.Properties.Resources._7;
            this.relatóriosToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.relatóriosToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.relatóriosToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.relatóriosToolStripMenuItem.Name = "relatóriosToolStripMenuItem";
            this.relatóriosToolStripMenuItem.Size = new System.Drawing.Size(87, 24);
            this.relatóriosToolStripMenuItem.Text = "Relatórios";
            // 
            // contratosContábilidadeToolStripMenuItem
            // 
            this.contratosContábilidadeToolStripMenuItem.Image = global::TorneLio.Properties.Resources.impressora9;
            this.contratosContábilidadeToolStripMenuItem.Name = "contratosContábilidadeToolStripMenuItem";
            this.contratosContábilidadeToolStripMenuItem.Size = new System.Drawing.Size(314, 22);
            this.contratosContábilidadeToolStripMenuItem.Text = "Contratos - Contábilidade";
            this.contratosContábilidadeToolStripMenuItem.Click += new System.EventHandler(this.contratosContábilidadeToolStripMenuItem_Click);
            // 
            // contratosSituaçãoErrosToolStripMenuItem
            // 
            this.contratosSituaçãoErrosToolStripMenuItem.Image = global::TorneLio.Properties.Resources._36;
            this.contratosSituaçãoErrosToolStripMenuItem.Name = "contratosSituaçãoErrosToolStripMenuItem";
            this.contratosSituaçãoErrosToolStripMenuItem.Size = new System.Drawing.Size(314, 22);
            this.contratosSituaçãoErrosToolStripMenuItem.Text = "Contratos - Situação Verificar Erros";
            this.contratosSituaçãoErrosToolStripMenuItem.Click += new System.EventHandler(this.contratosSituaçãoErrosToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(311, 6);
            // 
            // inscriçõesAtualizaçõesDiáriosToolStripMenuItem
            // 
            this.inscriçõesAtualizaçõesDiáriosToolStripMenuItem.Image = global::TorneLio.Properties.Resources.impressora9;
            this.inscriçõesAtualizaçõesDiáriosToolStripMenuItem.Name = "inscriçõesAtualizaçõesDiáriosToolStripMenuItem";
            this.inscriçõesAtualizaçõesDiáriosToolStripMenuItem.Size = new System.Drawing.Size(314, 22);
            this.inscriçõesAtualizaçõesDiáriosToolStripMenuItem.Text = "Inscrições / Atendimentos / Atualizações.";
            this.inscriçõesAtualizaçõesDiáriosToolStripMenuItem.Click += new System.EventHandler(this.inscriçõesAtualizaçõesDiáriosToolStripMenuItem_Click);
            // 
            // inscriçõesMensagensECartasToolStripMenuItem
            // 
            this.inscriçõesMensagensECartasToolStripMenuItem.Image = global::TorneLio.Properties.Resources.f_moved;
            this.inscriçõesMensagensECartasToolStripMenuItem.Name = "inscriçõesMensagensECartasToolStripMenuItem";
            this.inscriçõesMensagensECartasToolStripMenuItem.Size = new System.Drawing.Size(314, 22);
            this.inscriçõesMensagensECartasToolStripMenuItem.Text = "Inscrições / Mensagens e Cartas";
            this.inscriçõesMensagensECartasToolStripMenuItem.Click += new System.EventHandler(this.inscriçõesMensagensECartasToolStripMenuItem_Click);
            // 
            // ferramentasToolStripMenuItem
            // 
            this.ferramentasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conexãoBDToolStripMenuItem,
            this.pesquisarCPFToolStripMenuItem,
            this.cadastroDeUsuáriosToolStripMenuItem,
            this.toolStripSeparator3,
            this.loginUsuárioToolStripMenuItem,
            this.alterarSenhaToolStripMenuItem,
            this.toolStripSeparator2,
            this.inscriçõesDiasParaCancelamentoToolStripMenuItem,
            this.painelWhatsAppToolStripMenuItem,
            this.painelSMSToolStripMenuItem,
            this.verificarAtualizaçõesToolStripMenuItem,
            this.toolStripSeparator5,
            this.printScreenToolStripMenuItem});
            this.ferramentasToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(71)))), ((int)(((byte)(79)))));
            this.ferramentasToolStripMenuItem.Image = global::TorneLio.Properties.Resources._7;
            this.ferramentasToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ferramentasToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ferramentasToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ferramentasToolStripMenuItem.Name = "ferramentasToolStripMenuItem";
            this.ferramentasToolStripMenuItem.Size = new System.Drawing.Size(102, 24);
            this.ferramentasToolStripMenuItem.Text = "Ferramentas";
            // 
            // conexãoBDToolStripMenuItem
            // 
            this.conexãoBDToolStripMenuItem.Image = global::TorneLio.Properties.Resources.visor46;
            this.conexãoBDToolStripMenuItem.Name = "conexãoBDToolStripMenuItem";
            this.conexãoBDToolStripMenuItem.Size = new System.Drawing.Size(291, 22);
            this.conexãoBDToolStripMenuItem.Text = "Conexão BD";
            this.conexãoBDToolStripMenuItem.Click += new System.EventHandler(this.conexãoBDToolStripMenuItem_Click);
            // 
            // pesquisarCPFToolStripMenuItem
            // 
            this.pesquisarCPFToolStripMenuItem.Image = global::TorneLio.Properties.Resources._61;
            this.pesquisarCPFToolStripMenuItem.Name = "pesquisarCPFToolStripMenuItem";
            this.pesquisarCPFToolStripMenuItem.Size = new System.Drawing.Size(291, 22);
            this.pesquisarCPFToolStripMenuItem.Text = "Pesquisar CPF";
            this.pesquisarCPFToolStripMenuItem.Click += new System.EventHandler(this.pesquisarCPFToolStripMenuItem_Click);
            // 
            // cadastroDeUsuáriosToolStripMenuItem
            // 
            this.cadastroDeUsuáriosToolStripMenuItem.Image = global::TorneLio.Properties.Resources._30;
            this.cadastroDeUsuáriosToolStripMenuItem.Name = "cadastroDeUsuáriosToolStripMenuItem";
            this.cadastroDeUsuáriosToolStripMenuItem.Size = new System.Drawing.Size(291, 22);
            this.cadastroDeUsuáriosToolStripMenuItem.Text = "Cadastro de Usuários";
            this.cadastroDeUsuáriosToolStripMenuItem.Click += new System.EventHandler(this.cadastroDeUsuáriosToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(288, 6);
            // 
            // loginUsuárioToolStripMenuItem
            // 
            this.loginUsuárioToolStripMenuItem.Image = global::TorneLio.Properties.Resources._77;
            this.loginUsuárioToolStripMenuItem.Name = "loginUsuárioToolStripMenuItem";
            this.loginUsuárioToolStripMenuItem.Size = new System.Drawing.Size(291, 22);
            this.loginUsuárioToolStripMenuItem.Text = "Login Usuário";
            this.loginUsuárioToolStripMenuItem.Click += new System.EventHandler(this.loginUsuárioToolStripMenuItem_Click);
            // 
            // alterarSenhaToolStripMenuItem
            // 
            this.alterarSenhaToolStripMenuItem.Image = global::TorneLio.Properties.Resources._94;
            this.alterarSenhaToolStripMenuItem.Name = "alterarSenhaToolStripMenuItem";
            this.alterarSenhaToolStripMenuItem.Size = new System.Drawing.Size(291, 22);
            this.alterarSenhaToolStripMenuItem.Text = "Alterar Senha";
            this.alterarSenhaToolStripMenuItem.Click += new System.EventHandler(this.alterarSenhaToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(288, 6);
            // 
            // inscriçõesDiasParaCancelamentoToolStripMenuItem
            // 
            this.inscriçõesDiasParaCancelamentoToolStripMenuItem.Image = global::TorneLio.Properties.Resources._excluir;
            this.inscriçõesDiasParaCancelamentoToolStripMenuItem.Name = "inscriçõesDiasParaCancelamentoToolStripMenuItem";
            this.inscriçõesDiasParaCancelamentoToolStripMenuItem.Size = new System.Drawing.Size(291, 22);
            this.inscriçõesDiasParaCancelamentoToolStripMenuItem.Text = "Inscrições - Dias para Cancelamento.";
            this.inscriçõesDiasParaCancelamentoToolStripMenuItem.Click += new System.EventHandler(this.inscriçõesDiasParaCancelamentoToolStripMenuItem_Click);
            // 
            // painelWhatsAppToolStripMenuItem
            // 
            this.painelWhatsAppToolStripMenuItem.Image = global::TorneLio.Properties.Resources.Whatsapp_unnamed;
            this.painelWhatsAppToolStripMenuItem.Name = "painelWhatsAppToolStripMenuItem";
            this.painelWhatsAppToolStripMenuItem.Size = new System.Drawing.Size(291, 22);
            this.painelWhatsAppToolStripMenuItem.Text = "Painel WhatsApp";
            this.painelWhatsAppToolStripMenuItem.Click += new System.EventHandler(this.painelWhatsAppToolStripMenuItem_Click);
            // 
            // painelSMSToolStripMenuItem
            // 
            this.painelSMSToolStripMenuItem.Image = global::TorneLio.Properties.Resources.sms2;
            this.painelSMSToolStripMenuItem.Name = "painelSMSToolStripMenuItem";
            this.painelSMSToolStripMenuItem.Size = new System.Drawing.Size(291, 22);
            this.painelSMSToolStripMenuItem.Text = "Painel SMS";
            this.painelSMSToolStripMenuItem.Click += new System.EventHandler(this.painelSMSToolStripMenuItem_Click);
            // 
            // verificarAtualizaçõesToolStripMenuItem
            // 
            this.verificarAtualizaçõesToolStripMenuItem.Image = global::TorneLio.Properties.Resources._36;
            this.verificarAtualizaçõesToolStripMenuItem.Name = "verificarAtualizaçõesToolStripMenuItem";
            this.verificarAtualizaçõesToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.verificarAtualizaçõesToolStripMenuItem.Size = new System.Drawing.Size(291, 22);
            this.verificarAtualizaçõesToolStripMenuItem.Text = "Verificar Atualizações";
            this.verificarAtualizaçõesToolStripMenuItem.Click += new System.EventHandler(this.verificarAtualizaçõesToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(288, 6);
            // 
            // printScreenToolStripMenuItem
            // 
            this.printScreenToolStripMenuItem.Name = "printScreenToolStripMenuItem";
            this.printScreenToolStripMenuItem.Size = new System.Drawing.Size(291, 22);
            this.printScreenToolStripMenuItem.Text = "Print Screen";
            this.printScreenToolStripMenuItem.Click += new System.EventHandler(this.printScreenToolStripMenuItem_Click);
            // 
            // finalizarToolStripMenuItem
            // 
            this.finalizarToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(71)))), ((int)(((byte)(79)))));
            this.finalizarToolStripMenuItem.Image = global::TorneLio.Properties.Resources._7;
            this.finalizarToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.finalizarToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.finalizarToolStripMenuItem.Name = "finalizarToolStripMenuItem";
            this.finalizarToolStripMenuItem.Size = new System.Drawing.Size(78, 27);
            this.finalizarToolStripMenuItem.Text = "Finalizar";
            this.finalizarToolStripMenuItem.Click += new System.EventHandler(this.finalizarToolStripMenuItem_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.lblServidor);
            this.panel2.Controls.Add(this.lblUsuario);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 489);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(933, 30);
            this.panel2.TabIndex = 5;
            // 
            // lblServidor
            // 
            this.lblServidor.AutoSize = true;
            this.lblServidor.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServidor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(71)))), ((int)(((byte)(79)))));
            this.lblServidor.Location = new System.Drawing.Point(242, 8);
            this.lblServidor.Name = "lblServidor";
            this.lblServidor.Size = new System.Drawing.Size(58, 15);
            this.lblServidor.TabIndex = 1;
            this.lblServidor.Text = "Servidor:";
            // 
            // lblUsuario
            // 
            this.lblUsuario.AutoSize = true;
            this.lblUsuario.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUsuario.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(71)))), ((int)(((byte)(79)))));
            this.lblUsuario.Location = new System.Drawing.Point(12, 8);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Size = new System.Drawing.Size(54, 15);
            this.lblUsuario.TabIndex = 0;
            this.lblUsuario.Text = "Usuário:";
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonInscritos,
            this.toolStripButtonContratos,
            this.toolStripButtonPagtos,
            this.toolStripSeparator1,
            this.toolStripButtonLogin,
            this.toolStripButtonSair});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(933, 30);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonInscritos
            // 
            this.toolStripButtonInscritos.AutoSize = false;
            this.toolStripButtonInscritos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(71)))), ((int)(((byte)(79)))));
            this.toolStripButtonInscritos.BackgroundImage = global::TorneLio.Properties.Resources.indtextb;
            this.toolStripButtonInscritos.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolStripButtonInscritos.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButtonInscritos.ForeColor = System.Drawing.Color.White;
            this.toolStripButtonInscritos.Image = global::TorneLio.Properties.Resources._36b;
            this.toolStripButtonInscritos.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonInscritos.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonInscritos.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonInscritos.Name = "toolStripButtonInscritos";
            this.toolStripButtonInscritos.Size = new System.Drawing.Size(110, 25);
            this.toolStripButtonInscritos.Text = "Inscrições";
            this.toolStripButtonInscritos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonInscritos.ToolTipText = "Cadastro de Inscrições.";
            this.toolStripButtonInscritos.Click += new System.EventHandler(this.toolStripButtonInscritos_Click);
            // 
            // toolStripButtonContratos
            // 
            this.toolStripButtonContratos.AutoSize = false;
            this.toolStripButtonContratos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(71)))), ((int)(((byte)(79)))));
            this.toolStripButtonContratos.Enabled = false;
            this.toolStripButtonContratos.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButtonContratos.ForeColor = System.Drawing.Color.White;
            this.toolStripButtonContratos.Image = global::TorneLio.Properties.Resources._61;
            this.toolStripButtonContratos.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonContratos.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonContratos.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripButtonContratos.Name = "toolStripButtonContratos";
            this.toolStripButtonContratos.Size = new System.Drawing.Size(110, 25);
            this.toolStripButtonContratos.Text = "Contratos";
            this.toolStripButtonContratos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripButtonContratos.Click += new System.EventHandler(this.toolStripButtonContratos_Click);
            // 
            // toolStripButtonPagtos
            // 
            this.toolStripButtonPagtos.AutoSize = false;
            this.toolStripButtonPagtos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(71)))), ((int)(((byte)(79)))));
            this.toolStripButtonPagtos.Enabled = false;
            this.toolStripButtonPagtos.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButtonPagtos.ForeColor = System.Drawing.Color.White;
            this.toolStripButtonPagtos.Image = global::TorneLio.Properties.Resources._68;
            this.toolStripButtonPagtos.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonPagtos.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonPagtos.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPagtos.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripButtonPagtos.Name = "toolStripButtonPagtos";
            this.toolStripButtonPagtos.Size = new System.Drawing.Size(110, 25);
            this.toolStripButtonPagtos.Text = "Boletos";
            this.toolStripButtonPagtos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripButtonPagtos.Click += new System.EventHandler(this.toolStripButtonPagtos_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 30);
            // 
            // toolStripButtonLogin
            // 
            this.toolStripButtonLogin.AutoSize = false;
            this.toolStripButtonLogin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(71)))), ((int)(((byte)(79)))));
            this.toolStripButtonLogin.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButtonLogin.ForeColor = System.Drawing.Color.White;
            this.toolStripButtonLogin.Image = global::TorneLio.Properties.Resources._77;
            this.toolStripButtonLogin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonLogin.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonLogin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLogin.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripButtonLogin.Name = "toolStripButtonLogin";
            this.toolStripButtonLogin.Size = new System.Drawing.Size(80, 25);
            this.toolStripButtonLogin.Text = "Login";
            this.toolStripButtonLogin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripButtonLogin.Click += new System.EventHandler(this.toolStripButtonLogin_Click);
            // 
            // toolStripButtonSair
            // 
            this.toolStripButtonSair.AutoSize = false;
            this.toolStripButtonSair.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(71)))), ((int)(((byte)(79)))));
            this.toolStripButtonSair.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButtonSair.ForeColor = System.Drawing.Color.White;
            this.toolStripButtonSair.Image = global::TorneLio.Properties.Resources.f_moved;
            this.toolStripButtonSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonSair.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonSair.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSair.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripButtonSair.Name = "toolStripButtonSair";
            this.toolStripButtonSair.Size = new System.Drawing.Size(80, 25);
            this.toolStripButtonSair.Text = "Sair";
            this.toolStripButtonSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripButtonSair.ToolTipText = "Sair do Sistema";
            this.toolStripButtonSair.Click += new System.EventHandler(this.toolStripButtonSair_Click);
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 29);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(933, 30);
            this.panel1.TabIndex = 3;
            // 
            // MenuPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::TorneLio.Properties.Resources.azul_gradiente_logo_altevex2026c;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(933, 519);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(128)))));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MenuPrincipal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HabitaçãoSoft";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MenuPrincipal_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();


        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem cadastrosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemInscricoes;
        private System.Windows.Forms.ToolStripMenuItem contratosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem imóveisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem empreendimentosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relatóriosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ferramentasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem finalizarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem conexãoBDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contratosContábilidadeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cadastroDeUsuáriosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loginUsuárioToolStripMenuItem;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonContratos;
        private System.Windows.Forms.ToolStripButton toolStripButtonPagtos;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripButton toolStripButtonInscritos;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonLogin;
        private System.Windows.Forms.ToolStripButton toolStripButtonSair;
        private System.Windows.Forms.Label lblUsuario;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem verificarAtualizaçõesToolStripMenuItem;
        public System.Windows.Forms.Label lblServidor;
        private System.Windows.Forms.ToolStripMenuItem inscriçõesAtualizaçõesDiáriosToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem alterarSenhaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem painelWhatsAppToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inscriçõesDiasParaCancelamentoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem painelSMSToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem inscriçõesMensagensECartasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pesquisarCPFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contratosSituaçãoErrosToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem printScreenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cadastrarEmpreendimentosToolStripMenuItem;
    }
}
