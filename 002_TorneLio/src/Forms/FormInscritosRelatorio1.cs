using System;
using System.Windows.Forms;

namespace TorneLio.Forms
{
    public class FormInscritosRelatorio1 : Form
    {
        public FormInscritosRelatorio1()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Text = "Inscrições / Atendimentos / Atualizações";
        }
    }
}
