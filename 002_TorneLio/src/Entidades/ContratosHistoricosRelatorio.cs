/*
 * Loads the same contratos_historicos columns as ContratosHistoricos, but over a connection opened
 * through this instance's Conexao for the connection kind given by cnx. Both methods build
 * identical SQL and differ only in how database errors reach the caller.
 */
using System;
using Npgsql;
using System.Windows.Forms;
using System.Data;
using TorneLio.DAL;

namespace TorneLio.Entidades
{
    class ContratosHistoricosRelatorio
    {
        /// <summary>
        /// Connection holder shared by both methods; each call opens it through Conectar and closes
        /// it in finally.
        /// </summary>
        private Conexao conexao = new Conexao();
        public int id { get; set; }

        /// <summary>
        /// There is no catch here, so an NpgsqlException caused by a bad condicao or order fragment
        /// reaches the caller after finally disconnects. Both fragments are appended verbatim after
        /// the FROM clause's trailing space.
        /// </summary>
        public DataTable listarTable(int cnx, string condicao, string order)
        {
            string sql;
            sql = "SELECT data, contrato, data_contrato, nome, matricula, total_pago, financiamento, parcelas_plano, parcelas_valor, parcelas_pagas";
            sql += ", parcelas_atrasadas, parcelas_restantes, valor_juros_poupanca, valor_juros_mora, valor_multa, valor_atrasado, saldo_devedor";
            sql += ", ultimo_pagto, data_financiamento, valor_financiamento, valor_atrasado_juros, parcelas_valor_atual, entrada_financiamento";
            sql += " FROM public.contratos_historicos ";
            sql += condicao;
            sql += order;

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sql, conexao.c);
                DataTable dt = new DataTable();
                // DataTable.Load reads the reader to its end to build the table's columns and rows
                // from the result set.
                dt.Load(cmd.ExecuteReader());
                NpgsqlDataReader dr = cmd.ExecuteReader();
                conexao.Desconectar();
                return dt;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Runs the same query, but catches an NpgsqlException: the SQL text and message are shown
        /// in an error box and null is returned, so callers must test for null.
        /// </summary>
        public DataTable listarTable2(int cnx, string condicao, string order)
        {
            string sql;
            sql = "SELECT data, contrato, data_contrato, nome, matricula, total_pago, financiamento, parcelas_plano, parcelas_valor, parcelas_pagas";
            sql += ", parcelas_atrasadas, parcelas_restantes, valor_juros_poupanca, valor_juros_mora, valor_multa, valor_atrasado, saldo_devedor";
            sql += ", ultimo_pagto, data_financiamento, valor_financiamento, valor_atrasado_juros, parcelas_valor_atual, entrada_financiamento";
            sql += " FROM public.contratos_historicos ";
            sql += condicao;
            sql += order;
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sql, conexao.c);
                DataTable dt = new DataTable();
                dt.Load(cmd.ExecuteReader());
                NpgsqlDataReader dr = cmd.ExecuteReader();
                conexao.Desconectar();
                return dt;
            }
            catch (NpgsqlException ex)
            {
                MessageBox.Show("DATATABLE String: " + sql + " - " + ex.Message, "Informação de Erro.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }



    }
}
