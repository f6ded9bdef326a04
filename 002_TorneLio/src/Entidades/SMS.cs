/*
 * Holds the data for sending SMS messages and for recording what was sent. SmsSaldo and SmsEnviar
 * carry only string properties and contain no logic. SMSDatas stores one row per sending run in
 * public.sms_datas and returns the id generated for it. SMSEnviados stores one row per message in
 * public.sms_enviados, and its id_sms_datas field holds an sms_datas id such as the one
 * SMSDatas.incluir returns. The database methods connect with the cnx number, run one statement
 * and disconnect again in a finally block. On an NpgsqlException they show the SQL and the message
 * in a MessageBox and also store the message in GlobalDesktop.msg.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Npgsql;
using RestSharp;
using Newtonsoft.Json;

namespace TorneLio.Entidades
{
    #region SmsSaldo Entidade
    public class SmsSaldo
    {
        #region Propriedades
        public string result { get; set; }
        public string code { get; set; }
        /// <summary>
        /// Held as text like every field here, so a caller must parse credits or dateexpires before
        /// using them as a number or a date.
        /// </summary>
        public string credits { get; set; }
        public string dateexpires { get; set; }
        #endregion
    }
    #endregion

    #region SmsEnviar Entidade
    public class SmsEnviar
    {
        #region Propriedades
        public string result { get; set; }
        public string code { get; set; }
        /// <summary>
        /// Kept as a string, so it is not validated as a number here.
        /// </summary>
        public string smsid { get; set; }
        public string description { get; set; }
        #endregion
    }
    #endregion

    #region SMSEnviadoDatas Entidade
    class SMSDatas
    {
        #region Propriedades
        /// <summary>
        /// Per-instance connection helper used by every method of this class.
        /// </summary>
        DAL.Conexao conexao = new DAL.Conexao();
        public int id { get; set; }
        public int tipo { get; set; }
        public DateTime data { get; set; }
        public string funcionario { get; set; }
        public string status { get; set; }
        public int qtdade { get; set; }
        public int invalidos { get; set; }
        #endregion

        private NpgsqlCommand carregarParametros(NpgsqlCommand cmd, SMSDatas classe)
        {
            cmd.Parameters.AddWithValue("@id", classe.id);
            cmd.Parameters.AddWithValue("@tipo", classe.tipo);
            cmd.Parameters.AddWithValue("@data", classe.data);
            cmd.Parameters.AddWithValue("@funcionario", classe.funcionario);
            cmd.Parameters.AddWithValue("@status", classe.status);
            cmd.Parameters.AddWithValue("@qtdade", classe.qtdade);
            cmd.Parameters.AddWithValue("@invalidos", classe.invalidos);
            return cmd;
        }

        #region Metodos


        //Incluir envio de SMS
        public int incluir(int cnx, SMSDatas classe)
        {
            //Id do envio
            int Idsms = 0;
            //Cria instância da classe StringBuilder
            StringBuilder sqlString = new StringBuilder();

            //Insert
            sqlString.Append("insert into public.sms_datas (");
            sqlString.Append("tipo, data, funcionario, status, qtdade, invalidos");
            sqlString.Append(") values (");
            sqlString.Append("@tipo, @data, @funcionario, @status, @qtdade, @invalidos");
            // returning id makes the insert yield the new key as a single value, which
            // ExecuteScalar reads.
            sqlString.Append(") returning id");

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand comando = new NpgsqlCommand();
                comando = carregarParametros(comando, classe);
                comando.Connection = conexao.c;
                comando.CommandText = sqlString.ToString();
                // Convert.ToInt32 turns the returned key into an int, for example a key of 42
                // gives 42.
                Idsms = Convert.ToInt32(comando.ExecuteScalar());
                conexao.Desconectar();
                return Idsms;
            }
            catch (NpgsqlException ex)
            {
                MessageBox.Show(sqlString.ToString() + " - " + ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                TorneLio.GlobalDesktop.msg = ex.Message;
                // Failure returns 0, the same value Idsms starts with.
                return 0;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        //Carregar envios de SMS
        public DataTable listarTable(int cnx, string condicao, string order)
        {
            // There is no catch, so any exception, including NpgsqlException, reaches the caller
            // instead of producing null.
            try
            {
                conexao.Conectar(cnx);
                //Sql
                string sqlString = " select id, tipo, data, funcionario, status, qtdade, invalidos";
                // condicao and order are appended directly after the table name, so each must
                // start with a space, for example " where tipo = 1" and " order by data desc".
                sqlString += " from public.sms_datas" + condicao + order;

                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sqlString, conexao.c);
                DataTable dt = new DataTable();
                // Load reads every row and builds columns named after the selected fields.
                dt.Load(cmd.ExecuteReader());

                NpgsqlDataReader prDataReader = cmd.ExecuteReader();
                conexao.Desconectar();
                return dt;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        #endregion                


    }
    #endregion



    #region SmsEnviados Entidade
    class SMSEnviados
    {
        #region Propriedades

        /// <summary>
        /// Connection helper owned by this instance.
        /// </summary>
        DAL.Conexao conexao = new DAL.Conexao();
        public int id { get; set; }
        public int id_sms_datas { get; set; }
        public int tipo { get; set; }
        public DateTime data { get; set; }
        public string telefone { get; set; }
        public string status { get; set; }
        public string mensagem { get; set; }
        public int contrato { get; set; }
        public int inscricao { get; set; }
        public int empreend { get; set; }
        #endregion

        private NpgsqlCommand carregarParametros(NpgsqlCommand cmd, SMSEnviados classe)
        {
            cmd.Parameters.AddWithValue("@id", classe.id);
            cmd.Parameters.AddWithValue("@id_sms_datas", classe.id_sms_datas);
            cmd.Parameters.AddWithValue("@tipo", classe.tipo);
            cmd.Parameters.AddWithValue("@data", classe.data);
            cmd.Parameters.AddWithValue("@telefone", classe.telefone);
            cmd.Parameters.AddWithValue("@status", classe.status);
            cmd.Parameters.AddWithValue("@mensagem", classe.mensagem);
            cmd.Parameters.AddWithValue("@contrato", classe.contrato);
            cmd.Parameters.AddWithValue("@inscricao", classe.inscricao);
            cmd.Parameters.AddWithValue("@empreend", classe.empreend);
            return cmd;
        }

        #region Metodos


        //Incluir SMS enviado
        public bool incluir(int cnx, SMSEnviados classe)
        {
            //Cria instância da classe StringBuilder
            StringBuilder sqlString = new StringBuilder();

            //Insert
            sqlString.Append("insert into public.sms_enviados (");
            sqlString.Append("id_sms_datas, tipo, data, telefone, status, mensagem, contrato, inscricao, empreend");
            sqlString.Append(") values (");
            sqlString.Append("@id_sms_datas, @tipo, @data, @telefone, @status, @mensagem, @contrato, @inscricao, @empreend");
            // The key produced by returning id is not read, because ExecuteNonQuery runs the
            // statement; the method reports only true or false.
            sqlString.Append(") returning id");

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand comando = new NpgsqlCommand();
                comando = carregarParametros(comando, classe);
                comando.Connection = conexao.c;
                comando.CommandText = sqlString.ToString();
                // Success here means only that no exception was thrown.
                comando.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException ex)
            {
                MessageBox.Show(sqlString.ToString() + " - " + ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The message is both shown to the user and kept in GlobalDesktop.msg.
                TorneLio.GlobalDesktop.msg = ex.Message;
                return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        //Carregar SMS enviado
        public SMSEnviados carregar(int cnx, int idMSG)
        {
            //Sql
            string sqlString = "select id, id_sms_datas, tipo, data, telefone, status, mensagem, contrato, inscricao, empreend";
            // The message is looked up by its own key.
            sqlString += " from public.sms_enviados where id = " + idMSG;

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sqlString, conexao.c);
                NpgsqlDataReader prDataReader = cmd.ExecuteReader();
                // If no row matches, the method returns an object with zeros, null strings and
                // DateTime.MinValue rather than null.
                SMSEnviados classe = new SMSEnviados();

                while (prDataReader.Read())
                {
                    // Integer columns are converted from their text by
                    // Negocios.Validacoes.valorInt rather than by int.Parse inside try/catch.
                    classe.id = Negocios.Validacoes.valorInt(prDataReader["id"].ToString());
                    classe.id_sms_datas = Negocios.Validacoes.valorInt(prDataReader["id_sms_datas"].ToString());
                    classe.tipo = Negocios.Validacoes.valorInt(prDataReader["tipo"].ToString());
                    try
                    {
                        // A null or unreadable date leaves data at DateTime.MinValue.
                        classe.data = DateTime.Parse(prDataReader["data"].ToString());
                    }
                    catch { }
                    classe.telefone = prDataReader["telefone"].ToString();
                    classe.status = prDataReader["status"].ToString();
                    classe.mensagem = prDataReader["mensagem"].ToString();
                    classe.contrato = Negocios.Validacoes.valorInt(prDataReader["contrato"].ToString());
                    classe.inscricao = Negocios.Validacoes.valorInt(prDataReader["inscricao"].ToString());
                    classe.empreend = Negocios.Validacoes.valorInt(prDataReader["empreend"].ToString());
                }//Fecha While
                conexao.Desconectar();
                return classe;
            }//Fecha Try
            catch (NpgsqlException ex)
            {
                MessageBox.Show("String: " + sqlString + " - " + ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                TorneLio.GlobalDesktop.msg = ex.Message;
                // Null is returned only on a database error.
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        //Carregar SMS enviados
        public DataTable listarTable(int cnx, string condicao, string order)
        {
            // As in SMSDatas.listarTable, there is no catch, so exceptions reach the caller.
            try
            {
                conexao.Conectar(cnx);
                //Sql
                string sqlString = "select id, id_sms_datas, tipo, data, telefone, status, mensagem, contrato, inscricao, empreend";
                // condicao and order must each begin with a space, as both are joined to the table
                // name with nothing between them.
                sqlString += " from public.sms_enviados" + condicao + order;

                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sqlString, conexao.c);
                DataTable dt = new DataTable();
                // Load copies all rows into a DataTable whose columns are the ten selected fields.
                dt.Load(cmd.ExecuteReader());

                NpgsqlDataReader prDataReader = cmd.ExecuteReader();
                conexao.Desconectar();
                return dt;
            }
            finally
            {
                conexao.Desconectar();
            }
        }

        #endregion                


    }
    #endregion
}
