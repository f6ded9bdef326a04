using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Npgsql;
using TorneLio.Entidades;
using TorneLio.Forms;

namespace TorneLio.Tests
{
    // Opens the program's windows as a user does, reaches their controls and answers their dialogs.
    static class Ui
    {
        // The main window, loaded: its Load selects the database (BancoDados.tipoConexao = 3).
        public static MenuPrincipal AbrirPrincipal()
        {
            MenuPrincipal menu = new MenuPrincipal();
            menu.Show();
            Application.DoEvents();
            return menu;
        }

        public static T Campo<T>(object objeto, string nome)
        {
            return (T)objeto.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(objeto);
        }

        public static object Chamar(object objeto, string metodo, params object[] argumentos)
        {
            return objeto.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(objeto, argumentos);
        }

        // Runs an event handler (e.g. "btnSalvar_Click") as a click does.
        public static void Clicar(object form, string handler)
        {
            Chamar(form, handler, form, EventArgs.Empty);
        }

        // Runs acao; each MessageBox it opens is answered with resposta and its text returned;
        // any other modal window is handed to dialogo (which must close it). The modal windows
        // are disposed afterwards: left to the finalizer, Mono may hang the run at exit.
        public static List<string> Executar(Action acao, DialogResult resposta = DialogResult.OK, Action<Form> dialogo = null)
        {
            List<string> textos = new List<string>();
            HashSet<Form> vistos = new HashSet<Form>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Visible || !f.Modal || vistos.Contains(f)) continue;
                    vistos.Add(f);
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        FieldInfo texto = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        textos.Add(texto == null ? f.Text : (string)texto.GetValue(f));
                        f.DialogResult = resposta;
                    }
                    else if (dialogo != null)
                    {
                        dialogo(f);
                    }
                }
            };
            timer.Start();
            try { acao(); }
            finally
            {
                timer.Stop();
                timer.Dispose();
                foreach (Form f in vistos) f.Dispose();
            }
            return textos;
        }

        // Runs SQL with the values bound as @p0, @p1, ... on the program's database; returns the
        // first value of the result.
        public static object Sql(string sql, params object[] valores)
        {
            using (NpgsqlConnection c = new NpgsqlConnection("Server=pgsql.habitacao.example;Port=5432;Database=clientedb;Uid=clienteuser;Password=CHANGE_ME;pooling=false"))
            {
                c.Open();
                NpgsqlCommand cmd = new NpgsqlCommand(sql, c);
                for (int i = 0; i < valores.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, valores[i] ?? DBNull.Value);
                return cmd.ExecuteScalar();
            }
        }

        public static string Unico(string prefixo)
        {
            return prefixo + Guid.NewGuid().ToString("N").Substring(0, 8);
        }
    }
}
