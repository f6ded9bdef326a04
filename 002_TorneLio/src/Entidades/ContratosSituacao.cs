/*
 * Describes the aggregated contract-status counts stored in public.situacao_contratos. It reads
 * that table into a DataTable through the shared connection exposed by DAL.ConexaoDataTable. The
 * query returns raw columns and does not fill these typed properties.
 */
using System;
using Npgsql;
using System.Windows.Forms;
using System.Data;
using TorneLio.Negocios;
using TorneLio.DAL;

namespace TorneLio.Entidades
{
    class ContratosSituacao
    {
        private Conexao conexao = new Conexao();
        public int id { get; set; }
        public DateTime data { get; set; }
        public int contratos { get; set; }
        public int quitados { get; set; }
        public int escriturados { get; set; }
        public int vigentes { get; set; }
        public int vencidos { get; set; }
        public int emDia { get; set; }
        public int atrasados { get; set; }
        public int parcelasAtrasadas { get; set; }
        public double valorAtrasado { get; set; }
        public int quitadosSemEscritura { get; set; }
        public double valorReceber { get; set; }
        public int semMatricula { get; set; }
        public int registrados { get; set; }

        /// <summary>
        /// condicao is appended directly after the table name, which has no trailing space, so it
        /// must start with a space; order follows condicao unchanged. An NpgsqlException shows the
        /// SQL and message and yields null, while other exceptions propagate.
        /// </summary>
        public DataTable listarTable(string condicao, string order)
        {
            string sql;
            sql = "SELECT id, data, contratos, quitados, escriturados, vigentes, vencidos, emdia, atrasados, emdiap, atrasadosp, parcatrasa, valoratrasado";
            sql += ", quitados_sem_escritura, valor_receber, sem_matricula, registrados";
            sql += " FROM public.situacao_contratos";
            sql += condicao;
            sql += order;

            try
            {
                var conn = DAL.ConexaoDataTable.Connection;
                var da = new NpgsqlDataAdapter();
                da.SelectCommand = new NpgsqlCommand(sql, conn);

                var table = new DataTable();
                da.Fill(table);
                return table;
            }
            catch (NpgsqlException ex)
            {
                MessageBox.Show("DATATABLE String: " + sql + " - " + ex.Message, "Informação de Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }



    }
}
