using System;
using System.Windows.Forms;

namespace TorneLio.Forms
{
    public class FormWhatsConfig : Form
    {
        public FormWhatsConfig()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Text = "Painel WhatsApp";
        }
    }
}
