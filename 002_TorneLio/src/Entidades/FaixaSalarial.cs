/*
 * Loads the salary bands from public.faixa_salarial, ordered by grupo, as a list of FaixaSalarial
 * objects. A database error is stored in GlobalDesktop.msg and the method returns null rather than
 * throwing.
 */
using System;
using System.Collections.Generic;
using TorneLio.DAL;
using TorneLio.Negocios;
using Npgsql;
using System.Text;

namespace TorneLio.Entidades
{
    public class FaixaSalarial
    {
        private Conexao conexao = new Conexao();
        public int id { get; set; }
        public int grupo { get; set; }
        public string descricao { get; set; }
        public double valor { get; set; }
        public int selecionado { get; set; }

        public List<FaixaSalarial> listar(int cnx)
        {
            List<FaixaSalarial> lista = new List<FaixaSalarial>();
            StringBuilder str = new StringBuilder();
            str.Append("select id, grupo, descricao, valor");
            str.Append(" from public.faixa_salarial order by grupo");
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(str.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    FaixaSalarial classe = new FaixaSalarial();
                    // Each numeric read has its own catch, so a null or non-convertible id, grupo
                    // or valor becomes 0 instead of dropping the row. Convert.ToInt32 on DBNull
                    // throws InvalidCastException, which lands in that catch.
                    try { classe.id = Convert.ToInt32(dr["id"]); } catch { classe.id = 0; }
                    try { classe.grupo = Convert.ToInt32(dr["grupo"]); } catch { classe.grupo = 0; }
                    classe.descricao = dr["descricao"].ToString();
                    try { classe.valor = Convert.ToDouble(dr["valor"]); } catch { classe.valor = 0; }
                    // selecionado is not read from the table; it starts at 0 on every listed
                    // object for the caller to change.
                    classe.selecionado = 0;
                    lista.Add(classe);
                }
                conexao.Desconectar();
                return lista;
            }
            catch (NpgsqlException ex)
            {
                GlobalDesktop.msg = ex.Message;
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
    }
}
