// Stand-in for Microsoft.Reporting.WinForms (the ReportViewer control). The real one is a
// report renderer that NuGet does not serve here, so this is a plain control with only the
// members Forms/FormInscritosFicha.cs and its Designer use. RefreshReport() checks that the
// embedded report definition exists, raises SubreportProcessing once, and shows the parameters
// as a heading and each data source as a plain table of its objects' properties; the Print
// button raises Print.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace Microsoft.Reporting.WinForms
{
    public class ReportParameter
    {
        /// <summary>
        /// The real ReportParameter exposes Name and a Values collection as public properties; here
        /// the name and a single value are internal fields that only the viewer reads.
        /// </summary>
        internal readonly string Name;
        internal readonly string Value;

        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }

    public class ReportDataSource
    {
        public ReportDataSource()
        {
        }

        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        /// <summary>A BindingSource (its DataSource is shown) or an IEnumerable of objects.</summary>
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    /// <summary>
    /// The real SubreportProcessingEventArgs also carries the subreport's path, its parameters and
    /// its data source names; this stub offers only DataSources.
    /// </summary>
    public class SubreportProcessingEventArgs : EventArgs
    {
        internal SubreportProcessingEventArgs()
        {
        }

        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();
    }

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public class ReportPrintEventArgs : EventArgs
    {
    }

    public delegate void ReportPrintEventHandler(object sender, ReportPrintEventArgs e);

    public class LocalReport
    {
        internal readonly List<ReportParameter> Parametros = new List<ReportParameter>();

        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();

        /// <summary>Manifest resource name of the report definition (.rdlc).</summary>
        public string ReportEmbeddedResource { get; set; }

        public event SubreportProcessingEventHandler SubreportProcessing;

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter p in parameters)
            {
                Parametros.RemoveAll(x => x.Name == p.Name);
                Parametros.Add(p);
            }
        }

        /// <summary>Nothing to free: the stand-in renders in the program's own domain.</summary>
        public void ReleaseSandboxAppDomain()
        {
        }

        internal SubreportProcessingEventArgs ProcessarSubrelatorios()
        {
            SubreportProcessingEventArgs e = new SubreportProcessingEventArgs();
            // This stub raises the event exactly once per refresh, whether or not the definition
            // has subreports; the real LocalReport raises it once for each subreport instance it
            // processes.
            SubreportProcessing?.Invoke(this, e);
            return e;
        }
    }

    public class ReportViewer : UserControl
    {
        private readonly ToolStrip barra = new ToolStrip();
        private readonly Label cabecalho = new Label();
        private readonly Panel conteudo = new Panel();

        public ReportViewer()
        {
            ToolStripButton imprimir = new ToolStripButton("Imprimir");
            imprimir.Name = "imprimir";
            // The button only raises Print with empty arguments; the real viewer's print button
            // opens a print dialog and prints the rendered report.
            imprimir.Click += (s, e) => Print?.Invoke(this, new ReportPrintEventArgs());
            barra.Items.Add(imprimir);
            barra.Dock = DockStyle.Top;

            cabecalho.Name = "cabecalho";
            cabecalho.Dock = DockStyle.Top;
            cabecalho.AutoSize = false;
            cabecalho.Height = 40;
            cabecalho.Font = new Font(Font, FontStyle.Bold);

            conteudo.Name = "conteudo";
            conteudo.Dock = DockStyle.Fill;
            conteudo.AutoScroll = true;

            Controls.Add(conteudo);
            Controls.Add(cabecalho);
            Controls.Add(barra);
        }

        public LocalReport LocalReport { get; } = new LocalReport();

        public event ReportPrintEventHandler Print;

        public void RefreshReport()
        {
            conteudo.Controls.Clear();
            string erro = CarregarDefinicao(LocalReport.ReportEmbeddedResource);
            if (erro != null)
            {
                cabecalho.Text = erro;
                MessageBox.Show(erro, "Relatório", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            SubreportProcessingEventArgs sub = LocalReport.ProcessarSubrelatorios();

            cabecalho.Text = string.Join(Environment.NewLine,
                LocalReport.Parametros.Select(p => p.Name + ": " + p.Value));

            // Dock=Top stacks the last added control on top, so add in reverse order.
            List<ReportDataSource> fontes = LocalReport.DataSources.Concat(sub.DataSources).ToList();
            // Data sources supplied through SubreportProcessing are shown here beside the main
            // ones; in the real control they feed only the subreport that asked for them.
            for (int i = fontes.Count - 1; i >= 0; i--)
            {
                DataGridView grade = CriarGrade(fontes[i]);
                Label titulo = new Label();
                titulo.Name = "titulo" + fontes[i].Name;
                titulo.Text = fontes[i].Name;
                titulo.Dock = DockStyle.Top;
                titulo.Height = 24;
                titulo.TextAlign = ContentAlignment.BottomLeft;
                titulo.Font = new Font(Font, FontStyle.Bold);
                conteudo.Controls.Add(grade);
                conteudo.Controls.Add(titulo);
            }
        }

        /// <summary>Returns an error text, or null when the report definition was read.</summary>
        private static string CarregarDefinicao(string nome)
        {
            if (string.IsNullOrEmpty(nome))
            {
                return "Relatório não definido (ReportEmbeddedResource vazio).";
            }
            Assembly origem = Assembly.GetEntryAssembly();
            if (origem == null || !origem.GetManifestResourceNames().Contains(nome))
            {
                origem = AppDomain.CurrentDomain.GetAssemblies()
                    .Where(a => !a.IsDynamic)
                    .FirstOrDefault(a => TemRecurso(a, nome));
            }
            if (origem == null)
            {
                return "Relatório não encontrado: " + nome;
            }
            try
            {
                using (Stream s = origem.GetManifestResourceStream(nome))
                {
                    new XmlDocument().Load(s);
                }
            }
            catch (Exception ex)
            {
                return "Relatório inválido: " + nome + " - " + ex.Message;
            }
            return null;
        }

        private static bool TemRecurso(Assembly a, string nome)
        {
            try
            {
                return a.GetManifestResourceNames().Contains(nome);
            }
            catch
            {
                return false;
            }
        }

        private static DataGridView CriarGrade(ReportDataSource fonte)
        {
            DataGridView grade = new DataGridView();
            grade.Name = fonte.Name;
            grade.Dock = DockStyle.Top;
            grade.ReadOnly = true;
            grade.AllowUserToAddRows = false;
            grade.AllowUserToDeleteRows = false;
            grade.RowHeadersVisible = false;
            grade.AutoGenerateColumns = false;
            grade.ScrollBars = ScrollBars.Horizontal;

            object valor = fonte.Value;
            BindingSource bs = valor as BindingSource;
            if (bs != null)
            {
                valor = bs.DataSource;
            }
            List<object> itens = new List<object>();
            Type tipo = null;
            IEnumerable lista = valor as IEnumerable;
            if (lista != null && !(valor is string))
            {
                foreach (object o in lista)
                {
                    itens.Add(o);
                }
                tipo = TipoDosItens(valor.GetType());
            }
            else if (valor is Type)
            {
                tipo = (Type)valor; // a BindingSource still holding only its design-time type
            }
            else if (valor != null)
            {
                // A DataTable, which the real ReportDataSource accepts, is not IEnumerable, so
                // here it becomes a single row of the table's own public properties.
                itens.Add(valor);
            }
            if ((tipo == null || tipo == typeof(object)) && itens.Count > 0 && itens[0] != null)
            {
                tipo = itens[0].GetType();
            }

            PropertyInfo[] props = tipo == null ? new PropertyInfo[0] :
                tipo.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToArray();
            foreach (PropertyInfo p in props)
            {
                grade.Columns.Add(new DataGridViewTextBoxColumn { Name = p.Name, HeaderText = p.Name });
            }
            if (props.Length > 0)
            {
                foreach (object o in itens)
                {
                    object[] celulas = props.Select(p => o == null ? null : Ler(p, o)).ToArray();
                    grade.Rows.Add(celulas);
                }
            }
            grade.Height = grade.ColumnHeadersHeight + itens.Count * grade.RowTemplate.Height + 20;
            return grade;
        }

        private static Type TipoDosItens(Type t)
        {
            Type enumeravel = t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>)
                ? t
                : t.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumeravel?.GetGenericArguments()[0];
        }

        private static object Ler(PropertyInfo p, object o)
        {
            try
            {
                return p.GetValue(o, null);
            }
            catch (Exception ex)
            {
                return "(" + (ex.InnerException ?? ex).Message + ")";
            }
        }
    }
}
