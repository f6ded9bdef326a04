using System;
using System.Windows.Forms;

namespace TorneLio.Forms
{
    public class FormInscritosMsgs : Form
    {
        public FormInscritosMsgs()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Text = "Inscrições / Mensagens e Cartas";
        }
    }
}
