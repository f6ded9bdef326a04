/*
 * Stores and reads daily contract-status summaries in public.situacao_contratos. incluir binds
 * every property through carregarParametros and inserts one row, and excluir removes the rows of a
 * given date. The listing methods return raw DataTables, either through this instance's Conexao
 * for connection kind cnx or through the shared DAL.ConexaoDataTable connection.
 * listarTableParcelas supplies the distinct snapshot dates in public.contratos_historicos. The
 * write methods report failure through a false result and GlobalDesktop.msg instead of a message
 * box.
 */
using System;
using System.Linq;
using System.Text;
using Npgsql;
using System.Windows.Forms;
using System.Data;
using TorneLio.Negocios;
using TorneLio.DAL;

namespace TorneLio.Entidades
{
    public class ContratosSituacaoRelatorio
    {
        /// <summary>
        /// Connection holder shared by the methods that take cnx; each of them opens it with
        /// Conectar and closes it in finally.
        /// </summary>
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
        public double emDiaP { get; set; }
        public double atrasadosP { get; set; }
        public int parcelasAtrasadas { get; set; }
        public double valorAtrasado { get; set; }
        public int quitadosSemEscritura { get; set; }
        public double valorReceber { get; set; }
        public int semMatricula { get; set; }
        public int registrados { get; set; }

        /// <summary>
        /// Adds one named parameter per property, each typed by AddWithValue from the property's
        /// CLR type, so DateTime, int and double values are sent as those types rather than as
        /// text. The names must match the placeholders in incluir; renaming only one side makes the
        /// insert fail.
        /// </summary>
        private NpgsqlCommand carregarParametros(NpgsqlCommand cmd, ContratosSituacaoRelatorio classe)
        {
            cmd.Parameters.AddWithValue("@id", classe.id);
            cmd.Parameters.AddWithValue("@data", classe.data);
            cmd.Parameters.AddWithValue("@contratos", classe.contratos);
            cmd.Parameters.AddWithValue("@quitados", classe.quitados);
            cmd.Parameters.AddWithValue("@escriturados", classe.escriturados);
            cmd.Parameters.AddWithValue("@vigentes", classe.vigentes);
            cmd.Parameters.AddWithValue("@vencidos", classe.vencidos);
            cmd.Parameters.AddWithValue("@emDia", classe.emDia);
            cmd.Parameters.AddWithValue("@atrasados", classe.atrasados);
            cmd.Parameters.AddWithValue("@emDiaP", classe.emDiaP);
            cmd.Parameters.AddWithValue("@atrasadosP", classe.atrasadosP);
            cmd.Parameters.AddWithValue("@parcelasAtrasadas", classe.parcelasAtrasadas);
            cmd.Parameters.AddWithValue("@valorAtrasado", classe.valorAtrasado);
            cmd.Parameters.AddWithValue("@quitadosSemEscritura", classe.quitadosSemEscritura);
            cmd.Parameters.AddWithValue("@valorReceber", classe.valorReceber);
            cmd.Parameters.AddWithValue("@semMatricula", classe.semMatricula);
            cmd.Parameters.AddWithValue("@registrados", classe.registrados);
            return cmd;
        }

        /// <summary>
        /// Inserts classe as a new row; the column list does not include id. Returns true once
        /// ExecuteNonQuery completes, or false with the message in GlobalDesktop.msg on an
        /// NpgsqlException; other exceptions propagate.
        /// </summary>
        public bool incluir(int cnx, ContratosSituacaoRelatorio classe)
        {
            StringBuilder _insert = new StringBuilder();
            _insert.Append("insert into public.situacao_contratos  (");
            _insert.Append("data, contratos, quitados, escriturados, vigentes, vencidos, emdia, atrasados, emdiap, atrasadosp");
            _insert.Append(", parcatrasa, valoratrasado, quitados_sem_escritura, valor_receber, sem_matricula, registrados");
            _insert.Append(") values (");
            _insert.Append("@data, @contratos, @quitados, @escriturados, @vigentes, @vencidos, @emDia, @atrasados, @emDiaP, @atrasadosP");
            _insert.Append(", @parcelasAtrasadas, @valorAtrasado, @quitadosSemEscritura, @valorReceber, @semMatricula, @registrados");
            _insert.Append(")");
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand vCommand = new NpgsqlCommand();
                vCommand = carregarParametros(vCommand, classe);
                vCommand.Connection = conexao.c;
                vCommand.CommandText = _insert.ToString();
                vCommand.ExecuteNonQuery();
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
        /// Deletes every row whose data equals dataAtualizacao after PostgreSQL casts it to date,
        /// so the string must be in a form the server's date parsing accepts, such as
        /// year-month-day. A null string becomes DBNull, the comparison is never true and nothing
        /// is deleted. The call still returns true, as it also does when no row matches.
        /// </summary>
        public bool excluir(int cnx, string dataAtualizacao)
        {
            string vSql = "";
            vSql = "delete from public.situacao_contratos where data = CAST(@data AS date)";
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand vCommand = new NpgsqlCommand();
                vCommand.Parameters.AddWithValue("@data", (object)dataAtualizacao ?? DBNull.Value);
                vCommand.Connection = conexao.c;
                vCommand.CommandText = vSql;
                vCommand.ExecuteNonQuery();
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
        /// Reads through this instance's Conexao with no catch, so an NpgsqlException reaches the
        /// caller after finally disconnects. condicao needs a leading space because the table name
        /// has none.
        /// </summary>
        public DataTable listarTable(int cnx, string condicao, string order)
        {
            string sql;
            sql = "SELECT id, data, contratos, quitados, escriturados, vigentes, vencidos, emdia, atrasados, emdiap";
            sql += ", atrasadosp, parcatrasa, valoratrasado, quitados_sem_escritura, valor_receber, sem_matricula, registrados";
            sql += " FROM public.situacao_contratos";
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
            finally
            {
                conexao.Desconectar();
            }
        }

        /// <summary>
        /// Runs the same query over the shared DAL.ConexaoDataTable connection, which Fill opens
        /// itself if it is closed. An NpgsqlException shows the SQL in an error box and returns
        /// null.
        /// </summary>
        public DataTable listarTable2(string condicao, string order)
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

        /// <summary>
        /// Returns a one-column table of the distinct data values in public.contratos_historicos,
        /// newest first, with one row per stored snapshot date; database errors propagate.
        /// </summary>
        public DataTable listarTableParcelas(int cnx)
        {
            string sql;
            sql = "SELECT distinct data FROM public.contratos_historicos order by data desc";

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
            finally
            {
                conexao.Desconectar();
            }
        }
    }
}
