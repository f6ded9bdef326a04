/*
 * Reads the data and poupanca columns of public.juros into new Juros objects, opening this
 * instance's Conexao for each call and closing it again afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TorneLio.DAL;
using TorneLio.Negocios;
using Npgsql;

namespace TorneLio.Entidades
{
    public class Juros
    {
        /// <summary>
        /// Each Juros creates its own Conexao, but only the instance that listar runs on ever
        /// connects.
        /// </summary>
        private Conexao conexao = new Conexao();
        public DateTime data { get; set; }
        public double poupanca { get; set; }

        /// <summary>
        /// condicao and ordem are appended straight after the table name, so each must be empty or
        /// start with a space, such as " where ..." or " order by data". On an NpgsqlException the
        /// rows read so far are returned and the message is left in GlobalDesktop.msg, so an empty
        /// list can mean either no rows or a failure.
        /// </summary>
        public List<Juros> listar(int cnx, string condicao, string ordem)
        {
            List<Juros> lista = new List<Juros>();
            StringBuilder str = new StringBuilder();
            str.Append("select data, poupanca");
            str.Append(" from public.juros" + condicao + ordem);
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(str.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Juros classe = new Juros();
                    classe.data = Convert.ToDateTime(dr["data"]);
                    classe.poupanca = Validacoes.valorDouble(dr["poupanca"].ToString());
                    lista.Add(classe);
                }
                conexao.Desconectar();
                return lista;
            }
            catch (NpgsqlException ex)
            {
                GlobalDesktop.msg = ex.Message;
                return lista;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
    }
}
