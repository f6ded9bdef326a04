/*
 * Holds the fields of one debt record for a property and queries the database for a contract's
 * open total. carregarParametros copies every property of a given object onto a command as named
 * parameters. consultarValorDivida opens the shared connection with the given cnx, sums unpaid
 * values for one contract from the imovel_iptu table and converts the result to a double.
 */
namespace TorneLio.Entidades
{
    using TorneLio.DAL;
    using TorneLio.Negocios;
    using Npgsql;
    using System;

    public class ImovelDivida
    {
        /// <summary>
        /// One connection wrapper per instance, reused by every query call; consultarValorDivida
        /// connects it each call and disconnects it in finally.
        /// </summary>
        private Conexao conexao = new Conexao();

        public int id { get; set; }

        public DateTime data { get; set; }

        public double valor { get; set; }

        public string referente { get; set; }

        public string observacoes { get; set; }

        public int id_imovel { get; set; }

        public int contrato { get; set; }

        public int divida { get; set; }

        public string divida_tipo { get; set; }

        public int quitado { get; set; }

        public DateTime quitado_data { get; set; }

        public double quitado_juros { get; set; }

        public double quitado_valor { get; set; }

        private NpgsqlCommand carregarParametros(NpgsqlCommand cmd, ImovelDivida classe)
        {
            cmd.Parameters.AddWithValue("@id", classe.id);
            cmd.Parameters.AddWithValue("@data", classe.data);
            cmd.Parameters.AddWithValue("@valor", classe.valor);
            cmd.Parameters.AddWithValue("@referente", classe.referente);
            cmd.Parameters.AddWithValue("@observacoes", classe.observacoes);
            cmd.Parameters.AddWithValue("@id_imovel", classe.id_imovel);
            cmd.Parameters.AddWithValue("@contrato", classe.contrato);
            cmd.Parameters.AddWithValue("@divida", classe.divida);
            cmd.Parameters.AddWithValue("@divida_tipo", classe.divida_tipo);
            cmd.Parameters.AddWithValue("@quitado", classe.quitado);
            cmd.Parameters.AddWithValue("@quitado_data", classe.quitado_data);
            cmd.Parameters.AddWithValue("@quitado_juros", classe.quitado_juros);
            cmd.Parameters.AddWithValue("@quitado_valor", classe.quitado_valor);
            return cmd;
        }

        /// <summary>
        /// Only rows with quitado other than 1 are summed; under SQL comparison rules, a NULL
        /// quitado is also left out.
        /// </summary>
        public double consultarValorDivida(int cnx, int contratoC)
        {
            string sql = "SELECT sum(valor) as total";
            sql = sql + " FROM public.imovel_iptu where quitado<>1 and contrato=@contrato";

            double SomaDivida = 0;

            try
            {
                conexao.Conectar(cnx);

                NpgsqlCommand cmd = new NpgsqlCommand(sql, conexao.c);
                cmd.Parameters.AddWithValue("@contrato", contratoC);

                NpgsqlDataReader retorno = cmd.ExecuteReader();

                // An aggregate without GROUP BY returns exactly one row, so this loop body runs
                // once.
                while (retorno.Read())
                {
                    SomaDivida = Validacoes.valorDouble(retorno["total"].ToString());
                }
                conexao.Desconectar();
                return SomaDivida;
            }
            catch (NpgsqlException em)
            {
                GlobalDesktop.msg = em.Message;
                // A database error returns 0, the same as a contract with no open debt; only
                // GlobalDesktop.msg tells them apart.
                return 0;
            }
            finally
            {
                conexao.Desconectar();
            }

        }
    }
}
