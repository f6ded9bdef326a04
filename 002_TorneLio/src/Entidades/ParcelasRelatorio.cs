/*
 * Loads a reduced view of installments into report rows: contract, financing, number, due and
 * payment dates, and the charged and paid values. It uses the same raw SQL-fragment convention as
 * Parcelas.listar, here on alias p.
 */
using TorneLio.DAL;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TorneLio.Entidades
{
    class ParcelasRelatorio
    {
        #region Propriedades
        public int contrato { get; set; }
        public int financia { get; set; }
        public int parcela { get; set; }
        public DateTime dataVencimento { get; set; }
        public DateTime dataPagamento { get; set; }
        public double valorParcela { get; set; }
        public double valorPago { get; set; }
        public int pago { get; set; }
        #endregion

        Conexao conexao = new Conexao();
        #region <==============================  METODOS  ==============================>
        public List<ParcelasRelatorio> listar(int cnx, string condicao, string sequencia)
        {
            List<ParcelasRelatorio> lista = new List<ParcelasRelatorio>();
            StringBuilder sql = new StringBuilder();

            sql.Append("select p.contrato, p.financia, p.parcela, p.vencto, p.vl_parc, p.pago, p.data_pgto, p.valor");
            sql.Append(" from public.parcelas p" + condicao + sequencia);
            
            try
            {
                conexao.Conectar(cnx);

                NpgsqlCommand cmd = new NpgsqlCommand(sql.ToString(), conexao.c);
                NpgsqlDataReader registro = cmd.ExecuteReader();

                while (registro.Read())
                {
                    //Cria uma instância da classe Parcelas e armazena os dados de cada parcela
                    ParcelasRelatorio p = new ParcelasRelatorio();

                    try
                    {
                        p.contrato = Convert.ToInt32(registro["contrato"]);
                    }
                    catch
                    {
                        p.contrato = 0;
                    }
                    try
                    {
                        p.financia = Convert.ToInt32(registro["financia"]);
                    }
                    catch
                    {
                        p.financia = 0;
                    }
                    try
                    {
                        p.parcela = Convert.ToInt32(registro["parcela"]);
                    }
                    catch
                    {
                        p.parcela = 0;
                    }
                    
                    // vencto has no guard, so a value DateTime.Parse rejects throws a
                    // non-PostgreSQL exception that leaves the method after finally disconnects.
                    p.dataVencimento = DateTime.Parse(registro["vencto"].ToString());

                    // A missing payment date leaves dataPagamento at DateTime.MinValue.
                    try { p.dataPagamento = DateTime.Parse(registro["data_pgto"].ToString()); } catch { }

                    try
                    {
                        p.pago = Convert.ToInt32(registro["pago"]);
                    }
                    catch
                    {
                        p.pago = 0;
                    }

                    try
                    {
                        p.valorParcela = Convert.ToDouble(registro["vl_parc"]);
                    }
                    catch
                    {
                        p.valorParcela = 0;
                    }
                    try
                    {
                        p.valorPago = Convert.ToDouble(registro["valor"]);
                    }
                    catch
                    {
                        p.valorPago = 0;
                    }

                    lista.Add(p);
                }
                conexao.Desconectar();
                return lista;

            }
            catch (NpgsqlException n)
            {
                // PostgreSQL errors are shown to the user with the full SQL text, and then null is
                // returned.
                MessageBox.Show("String: " + sql.ToString() + " - " + n.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
        #endregion
    }
}
