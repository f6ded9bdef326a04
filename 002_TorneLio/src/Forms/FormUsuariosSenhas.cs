using System;
using System.Windows.Forms;

namespace TorneLio.Forms
{
    public class FormUsuariosSenhas : Form
    {
        public FormUsuariosSenhas()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Text = "Alterar Senha";
        }
    }
}
