using System;
using System.Collections.Generic;
using TorneLio.DAL;
using TorneLio.Negocios;
using Npgsql;

namespace TorneLio.Entidades
{
    /// <summary>
    /// Per-date counters for aguardando, atendido and cancelado, split by faixa1 to faixa3 plus a
    /// separate prioridade group.
    /// </summary>
    public class InscricoesRelatorio
    {
        #region Declaração de campos
        Conexao conexao = new Conexao();

        public DateTime data { get; set; } // tipo de dado: date (Data)
        public int aguardando_faixa1 { get; set; } // tipo de dado: integer (Número inteiro)
        public int atendido_faixa1 { get; set; } // tipo de dado: integer (Número inteiro)
        public int cancelado_faixa1 { get; set; } // tipo de dado: integer (Número inteiro)
        public int aguardando_faixa2 { get; set; } // tipo de dado: integer (Número inteiro)
        public int atendido_faixa2 { get; set; } // tipo de dado: integer (Número inteiro)
        public int cancelado_faixa2 { get; set; } // tipo de dado: integer (Número inteiro)
        public int aguardando_faixa3 { get; set; } // tipo de dado: integer (Número inteiro)
        public int atendido_faixa3 { get; set; } // tipo de dado: integer (Número inteiro)
        public int cancelado_faixa3 { get; set; } // tipo de dado: integer (Número inteiro)
        public int prioridade_aguardando { get; set; } // tipo de dado: integer (Número inteiro)
        public int prioridade_atendido { get; set; } // tipo de dado: integer (Número inteiro)
        public int prioridade_cancelado { get; set; } // tipo de dado: integer (Número inteiro)
        #endregion

        #region Funções
        /// <summary>
        /// On NpgsqlException this returns null and stores the message in GlobalDesktop.msg.
        /// Desconectar runs in both try and finally, so it must tolerate a second call.
        /// </summary>
        public List<InscricoesRelatorio> listar(int cnx, string condicao, string order)
        {
            System.Text.StringBuilder sqlSelect = new System.Text.StringBuilder();
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand consulta = new NpgsqlCommand(sqlSelect.ToString(), conexao.c);
                NpgsqlDataReader dr = consulta.ExecuteReader();
                List<InscricoesRelatorio> lista = new List<InscricoesRelatorio>();
                while (dr.Read())
                {
                    InscricoesRelatorio classe = new InscricoesRelatorio();
                    lista.Add(classe);
                }
                conexao.Desconectar();
                return lista;
            }
            catch (NpgsqlException e)
            {
                GlobalDesktop.msg = e.Message;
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
