/*
 * Reads snapshot rows of contract status from public.contratos_historicos into a DataTable. It
 * uses the shared connection exposed by DAL.ConexaoDataTable and appends the caller's filter and
 * sort text to the query.
 */
using System;
using Npgsql;
using System.Windows.Forms;
using System.Data;
using TorneLio.DAL;

namespace TorneLio.Entidades
{
    class ContratosHistoricos
    {
        public int id { get; set; }

        /// <summary>
        /// condicao and order are appended verbatim after the FROM clause's trailing space, so they
        /// must carry their own WHERE and ORDER BY keywords. On an NpgsqlException the query text
        /// and message are shown in an error box and null is returned; any other exception
        /// propagates to the caller.
        /// </summary>
        public DataTable listarTable(string condicao, string order)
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
