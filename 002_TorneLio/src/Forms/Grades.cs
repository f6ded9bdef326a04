/*
 * Builds DataGridView grids and columns with shared settings so several screens look alike;
 * callers add the columns returned here to a grid from novaGrade.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TorneLio.Forms
{
    /// <summary>
    /// Grids and columns built the same way on several screens.
    /// </summary>
    static class Grades
    {
        /// <summary>
        /// Returns a grid that lets the user pick only one whole row at a time, with no row headers
        /// and no adding or deleting of rows; the caller decides whether cells are editable.
        /// </summary>
        public static DataGridView novaGrade(string nome, Point local, Size tamanho, bool somenteLeitura)
        {
            DataGridView grade = new DataGridView();
            grade.AllowUserToAddRows = false;
            grade.AllowUserToDeleteRows = false;
            grade.BackgroundColor = Color.WhiteSmoke;
            grade.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grade.Location = local;
            grade.Name = nome;
            grade.ReadOnly = somenteLeitura;
            grade.RowHeadersVisible = false;
            grade.RowTemplate.Height = 20;
            grade.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grade.MultiSelect = false;
            grade.Size = tamanho;
            grade.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            return grade;
        }

        public static DataGridViewColumn novaColuna(string titulo, int largura, bool marcar = false)
        {
            // The column is unbound and always read-only, even on an editable grid; marcar chooses
            // a check box column over a text one.
            DataGridViewColumn coluna = marcar ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
            coluna.HeaderText = titulo;
            coluna.Width = largura;
            coluna.ReadOnly = true;
            return coluna;
        }

        /// <summary>A column bound to the property of that name; "N2" values are right-aligned.</summary>
        public static DataGridViewTextBoxColumn coluna(string propriedade, string titulo, int largura, string formato)
        {
            DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn();
            c.DataPropertyName = propriedade;
            c.HeaderText = titulo;
            // The column name is "Column" plus the property, so "Valor" becomes "ColumnValor".
            c.Name = "Column" + propriedade;
            c.Width = largura;
            c.DefaultCellStyle.Format = formato;
            // Only the exact string "N2" gets right alignment; other formats keep the default.
            if (formato == "N2")
                c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            return c;
        }
    }
}
