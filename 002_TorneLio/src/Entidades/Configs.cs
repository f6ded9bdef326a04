/*
 * Reads and updates settings kept in the single row of public.codigos where registro = 1, with
 * Configs serving both as the row's values and as the carrier of values to write. Every method
 * connects the instance's Conexao with the caller's cnx, runs one SQL statement, and disconnects.
 * On an NpgsqlException it puts the message in GlobalDesktop.msg and returns null, false or 0.
 * carregarBoletosRemessa chains a read and a write: it reads the remittance counter, adds one,
 * saves it with atualizarBoletosRemessa, and returns the new number zero-padded to six characters.
 */
using TorneLio.DAL;
using System;
using System.Linq;
using System.Text;
using Npgsql;
using TorneLio.Negocios;

namespace TorneLio.Entidades
{
    public class Configs
    {
        #region "Propriedades"
        /// <summary>
        /// boletos, boletos_contador and boletos_registro are never loaded by any method here; they
        /// only reach the database as parameters bound by carregarParametros.
        /// </summary>
        public int boletos { get; set; }
        public int boletos_contador { get; set; }
        public int boletos_registro { get; set; }
        
        public int boletos_remessa { get; set; }
        /// <summary>
        /// Filled only by carregarBoletosRemessa with the six-character zero-padded form of
        /// boletos_remessa.
        /// </summary>
        public string boletos_remessaStr { get; set; }
        
        public string celular_whats_enviar { get; set; }
        /// <summary>
        /// No method in this class sets this property; carregarDiasInscricao returns the stored
        /// value as an int instead.
        /// </summary>
        public int diasToleranciaInscricao { get; set; }


        public string sms_texto_inscricoes_padrao { get; set; }
        public string sms_texto_inscricoes_person { get; set; }

        /// <summary>
        /// These letter fields are filled only by carregarPessoas, already trimmed, and no method
        /// here writes them back.
        /// </summary>
        public string diretor_pres_nome { get; set; }
        public string diretor_pres_dados { get; set; }
        public string diretor_adm_nome { get; set; }
        public string diretor_adm_dados { get; set; }
        public string testemunha1_nome { get; set; }
        public string testemunha1_doc { get; set; }
        public string testemunha2_nome { get; set; }
        public string testemunha2_doc { get; set; }
        public string cartas_titulo { get; set; }
        public string cartas_rodape { get; set; }
        #endregion

        /// <summary>
        /// Each Configs has its own Conexao. Objects returned by the load methods are new Configs
        /// instances, so calling one of their methods uses their own connection, not this one.
        /// </summary>
        private Conexao conexao = new Conexao();

        /// <summary>
        /// Binds the same seven values whatever statement follows. Each update's SQL names only the
        /// parameters it uses, but the caller must still pass a Configs object.
        /// </summary>
        private NpgsqlCommand carregarParametros(NpgsqlCommand cmd, Configs classe)
        {
            cmd.Parameters.AddWithValue("@boletos", classe.boletos);
            cmd.Parameters.AddWithValue("@boletos_remessa", classe.boletos_remessa);
            cmd.Parameters.AddWithValue("@boletos_contador", classe.boletos_contador);
            cmd.Parameters.AddWithValue("@boletos_registro", classe.boletos_registro);
            cmd.Parameters.AddWithValue("@celular_whats_enviar", classe.celular_whats_enviar);
            cmd.Parameters.AddWithValue("@sms_texto_inscricoes_padrao", classe.sms_texto_inscricoes_padrao);
            cmd.Parameters.AddWithValue("@sms_texto_inscricoes_person", classe.sms_texto_inscricoes_person);
            return cmd;
        }

        #region "Boletos Remessa"
        /// <summary>
        /// Stores classe.boletos_remessa into the settings row. The affected-row count is not
        /// checked, so the method returns true even when no row has registro = 1.
        /// </summary>
        public Boolean atualizarBoletosRemessa(int cnx, Configs classe)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("update public.codigos set");
            sql.Append(" boletos_remessa = @boletos_remessa");
            sql.Append(" where registro = 1");

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd = carregarParametros(cmd, classe);
                cmd.Connection = conexao.c;
                cmd.CommandText = sql.ToString();
                cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException ex)
            {
                GlobalDesktop.msg = ex.Message;
                return false;
            }
            finally
            {
                // Also reached after a caught exception, so the connection is closed when
                // ExecuteNonQuery throws.
                conexao.Desconectar();
            }
        }
        /// <summary>
        /// Returns the next remittance number, already saved back, or null if either the read or
        /// the write fails.
        /// </summary>
        public Configs carregarBoletosRemessa(int cnx)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" select boletos_remessa");
            sql.Append(" from public.codigos where registro = 1");

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sql.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();

                Configs classe = new Configs();
                // The loop keeps the last row read. If no row matches, boletos_remessa stays 0,
                // the update writes 0, and the padded result is "000000".
                while (dr.Read())
                {
                    // Example: a stored 41 becomes 42, and 42 is what gets written and returned.
                    classe.boletos_remessa = Validacoes.valorInt(dr["boletos_remessa"].ToString()) + 1;
                }

                // Closes this connection, along with its open reader, before the write. The write
                // runs through classe's own Conexao.
                conexao.Desconectar();

                // If the save fails, no number is handed out: null, with the error left in
                // GlobalDesktop.msg.
                if (!classe.atualizarBoletosRemessa(cnx, classe)) return null;

                // Left-pads with zeros to six characters: 42 becomes "000042". A number with six
                // or more digits, such as 1234567, is kept as is.
                var rem = classe.boletos_remessa.ToString();
                if(rem.Length < 6)
                {
                    int tot = rem.Length;
                    while (tot < 6)
                    {
                        rem = "0" + rem;
                        tot = rem.Length;
                    }
                }

                classe.boletos_remessaStr = rem;
                return classe;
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
        #endregion

        #region "Sms Inscricoes"
        /// <summary>
        /// Writes both inscription SMS templates from classe in one statement, with the same
        /// true/false and GlobalDesktop.msg contract as the other updates.
        /// </summary>
        public Boolean atualizarSMSInscricoes(int cnx, Configs classe)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("update public.codigos set");
            sql.Append(" sms_texto_inscricoes_padrao = @sms_texto_inscricoes_padrao");
            sql.Append(", sms_texto_inscricoes_person = @sms_texto_inscricoes_person");
            sql.Append(" where registro = 1");

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd = carregarParametros(cmd, classe);
                cmd.Connection = conexao.c;
                cmd.CommandText = sql.ToString();
                cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException ex)
            {
                GlobalDesktop.msg = ex.Message;
                return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Loads the director, witness and letter title/footer fields, trimming each one. A NULL
        /// column becomes "" because DBNull's ToString returns an empty string.
        /// </summary>
        public Configs carregarPessoas(int cnx)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" select diretor_pres_nome, diretor_pres_dados, diretor_adm_nome, diretor_adm_dados");
            sql.Append(", testemunha1_nome, testemunha1_doc, testemunha2_nome, testemunha2_doc");
            sql.Append(", cartas_titulo, cartas_rodape");
            sql.Append(" from public.codigos where registro = 1");

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sql.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();

                Configs classe = new Configs();
                while (dr.Read())
                {
                    classe.diretor_pres_nome = dr["diretor_pres_nome"].ToString().Trim();
                    classe.diretor_pres_dados = dr["diretor_pres_dados"].ToString().Trim();
                    classe.diretor_adm_nome = dr["diretor_adm_nome"].ToString().Trim();
                    classe.diretor_adm_dados = dr["diretor_adm_dados"].ToString().Trim();
                    classe.testemunha1_nome = dr["testemunha1_nome"].ToString().Trim();
                    classe.testemunha1_doc = dr["testemunha1_doc"].ToString().Trim();
                    classe.testemunha2_nome = dr["testemunha2_nome"].ToString().Trim();
                    classe.testemunha2_doc = dr["testemunha2_doc"].ToString().Trim();
                    classe.cartas_titulo = dr["cartas_titulo"].ToString().Trim();
                    classe.cartas_rodape = dr["cartas_rodape"].ToString().Trim();
                }

                conexao.Desconectar();
                return classe;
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

        /// <summary>
        /// Unlike carregarPessoas, this does not trim, so whitespace around the templates is kept
        /// as stored. NULL columns come back as "".
        /// </summary>
        public Configs carregarSMSInscricoes(int cnx)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" select sms_texto_inscricoes_padrao, sms_texto_inscricoes_person");
            sql.Append(" from public.codigos where registro = 1");

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sql.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();

                Configs classe = new Configs();
                while (dr.Read())
                {
                    classe.sms_texto_inscricoes_padrao = dr["sms_texto_inscricoes_padrao"].ToString();
                    classe.sms_texto_inscricoes_person = dr["sms_texto_inscricoes_person"].ToString();
                }

                conexao.Desconectar();
                return classe;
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
        #endregion

        #region "Whats Enviar"
        /// <summary>
        /// Returns a Configs in which only celular_whats_enviar is filled, or null on a database
        /// error.
        /// </summary>
        public Configs carregarWhatsEnviar(int cnx)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" select celular_whats_enviar");
            sql.Append(" from public.codigos where registro = 1");

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sql.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();

                Configs classe = new Configs();
                while (dr.Read())
                {
                    classe.celular_whats_enviar = dr["celular_whats_enviar"].ToString();
                }

                conexao.Desconectar();
                return classe;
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
        /// <summary>
        /// Binds its one parameter directly instead of through carregarParametros, so the caller
        /// passes just the number string.
        /// </summary>
        public Boolean atualizarWhatsEnviar(int cnx, string celular)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("update public.codigos set");
            sql.Append(" celular_whats_enviar = @celular_whats_enviar");
            sql.Append(" where registro = 1");

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Parameters.AddWithValue("@celular_whats_enviar", celular);
                cmd.Connection = conexao.c;
                cmd.CommandText = sql.ToString();
                cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException ex)
            {
                GlobalDesktop.msg = ex.Message;
                return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
        #endregion

        #region "Dias Inscricao"
        /// <summary>
        /// Writes the day count into the dias_insc column of the settings row.
        /// </summary>
        public Boolean atualizarDiasInscricao(int cnx, int dias)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("update public.codigos set");
            sql.Append(" dias_insc = @dias");
            sql.Append(" where registro = 1");

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Parameters.AddWithValue("@dias", dias);
                cmd.Connection = conexao.c;
                cmd.CommandText = sql.ToString();
                cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException ex)
            {
                GlobalDesktop.msg = ex.Message;
                return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
        /// <summary>
        /// Returns 0 on a database error, when no row matches, and when the stored value is zero,
        /// so the return value alone cannot tell these cases apart.
        /// </summary>
        public int carregarDiasInscricao(int cnx)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" select dias_insc");
            sql.Append(" from public.codigos where registro = 1");

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sql.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();

                int dias = 0;
                while (dr.Read())
                {
                    dias = Validacoes.valorInt(dr["dias_insc"].ToString());
                }

                conexao.Desconectar();
                return dias;
            }
            catch (NpgsqlException ex)
            {
                GlobalDesktop.msg = ex.Message;
                return 0;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        #endregion
    }
}
