/*
 * Opens one window that shows each numeric text box type from Componentes under the one before it,
 * each with a label giving its type name, and runs that window as the application's main form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Componentes;

namespace Exemplo
{
    // Mostra cada caixa numérica de Componentes com o seu rótulo numa janela.
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Form form = new Form { Text = "Componentes - Exemplo", ClientSize = new Size(360, 370) };
            TextBox[] caixas =
            {
                new TextBoxInt(), new TextBoxDoubleD2(), new TextBoxDoubleD3(), new TextBoxDoubleD4(),
                new TextBoxDoubleD5(), new TextBoxDoubleD6(), new TextBoxDoubleD7(), new TextBoxDoubleD8(),
                new TextBoxDoubleD9()
            };
            for (int i = 0; i < caixas.Length; i++)
            {
                // Rows are 38 pixels apart, and each label sits 3 pixels below its box: row 0 has
                // its label at y 15 and its box at y 12.
                form.Controls.Add(new Label { Text = caixas[i].GetType().Name, Location = new Point(12, 15 + i * 38), AutoSize = true });
                caixas[i].Location = new Point(150, 12 + i * 38);
                caixas[i].Width = 190;
                form.Controls.Add(caixas[i]);
            }
            Application.Run(form);
        }
    }
}
