using System;
using System.Windows.Forms;

namespace TorneLio.Forms
{
    public class FormInscritos : Form
    {
        public FormInscritos()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Text = "Inscrições";
        }
    }
}
