/*
 * Moves rows of the PostgreSQL table public.empreendimentos to and from Empreendimentos objects
 * through Npgsql. The same class is both the record, with one property per column, and the gateway
 * whose methods run inserts, updates, deletes, single-row loads and filtered listings. The writes
 * bind every property of the record passed in through one shared parameter routine, while reads
 * either fill every column for one id or a ten-column summary for many rows. Every method goes
 * through the instance's Conexao, calling Conectar(cnx) before its command and Desconectar
 * afterwards. Npgsql errors in the write, load and list methods are shown in a MessageBox and
 * copied to GlobalDesktop.msg, and the method signals failure by returning false or null.
 */
namespace TorneLio.Entidades
{
    using TorneLio.DAL;

    using TorneLio.Negocios;
    using Npgsql;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// An instance serves both as a record and as the object whose methods run the queries; the
    /// record handed in as classe need not be the same instance.
    /// </summary>
    internal class Empreendimentos
    {
        /// <summary>
        /// Shared by all methods of this instance: they call Conectar(cnx) on it and, except
        /// listarTable2, run their command on conexao.c.
        /// </summary>
        private Conexao conexao = new Conexao();

        /// <summary>
        /// Primary key; atualizar selects its row by it, and carregar leaves it at 0 when no row
        /// matches.
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// On read, a value that fails to parse leaves this at DateTime.MinValue in the new object.
        /// </summary>
        public DateTime data { get; set; }

        public string nome { get; set; }

        public string endereco { get; set; }

        public string descricao { get; set; }

        public string tipo_atendimento { get; set; }

        public int tipo_data_atendimento { get; set; }

        public int grupos { get; set; }

        public int pessoas { get; set; }

        public int prioridades { get; set; }

        public int prioridades_qtdade { get; set; }

        public int prioridades_filtro { get; set; }

        public string prioridades_descricao { get; set; }

        public int faixa1 { get; set; }

        public int faixa2 { get; set; }

        public int faixa3 { get; set; }

        public string carta { get; set; }

        public string carta2 { get; set; }

        public string whats { get; set; }

        public string sms { get; set; }

        public string log { get; set; }

        public string titulo { get; set; }

        public string rodape { get; set; }

        private NpgsqlCommand carregarParametros(NpgsqlCommand cmd, Empreendimentos classe)
        {
            cmd.Parameters.AddWithValue("@id", classe.id);
            cmd.Parameters.AddWithValue("@data", classe.data);
            cmd.Parameters.AddWithValue("@nome", classe.nome);
            cmd.Parameters.AddWithValue("@endereco", classe.endereco);
            cmd.Parameters.AddWithValue("@descricao", classe.descricao);
            cmd.Parameters.AddWithValue("@tipo_atendimento", classe.tipo_atendimento);
            cmd.Parameters.AddWithValue("@tipo_data_atendimento", classe.tipo_data_atendimento);
            cmd.Parameters.AddWithValue("@grupos", classe.grupos);
            cmd.Parameters.AddWithValue("@pessoas", classe.pessoas);
            cmd.Parameters.AddWithValue("@prioridades", classe.prioridades);
            cmd.Parameters.AddWithValue("@prioridades_qtdade", classe.prioridades_qtdade);
            cmd.Parameters.AddWithValue("@prioridades_filtro", classe.prioridades_filtro);
            cmd.Parameters.AddWithValue("@prioridades_descricao", classe.prioridades_descricao);
            cmd.Parameters.AddWithValue("@faixa1", classe.faixa1);
            cmd.Parameters.AddWithValue("@faixa2", classe.faixa2);
            cmd.Parameters.AddWithValue("@faixa3", classe.faixa3);
            cmd.Parameters.AddWithValue("@carta", classe.carta);
            cmd.Parameters.AddWithValue("@carta2", classe.carta2);
            cmd.Parameters.AddWithValue("@whats", classe.whats);
            cmd.Parameters.AddWithValue("@sms", classe.sms);
            cmd.Parameters.AddWithValue("@log", classe.log);
            cmd.Parameters.AddWithValue("@titulo", classe.titulo);
            cmd.Parameters.AddWithValue("@rodape", classe.rodape);
            return cmd;
        }

        /// <summary>
        /// Inserts classe as a new row; the id column is not in the list, so classe.id is not
        /// written. Returns true after ExecuteNonQuery, or false after an NpgsqlException; other
        /// exception types are not caught and reach the caller after the finally block.
        /// </summary>
        public bool incluir(int cnx, Empreendimentos classe)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("insert into public.empreendimentos (");
            // The column list and the values list below pair by position, so a column added or
            // moved here needs the matching placeholder at the same position, e.g.
            // tipo_data_atendimento is last in both.
            stringBuilder.Append("data, nome, endereco, descricao, tipo_atendimento, grupos, pessoas, prioridades, prioridades_qtdade");
            stringBuilder.Append(", prioridades_filtro, prioridades_descricao, faixa1, faixa2, faixa3, carta, carta2, whats, sms, log");
            stringBuilder.Append(", titulo, rodape, tipo_data_atendimento");
            stringBuilder.Append(") values (");
            stringBuilder.Append("@data, @nome, @endereco, @descricao, @tipo_atendimento, @grupos, @pessoas, @prioridades, @prioridades_qtdade");
            stringBuilder.Append(", @prioridades_filtro, @prioridades_descricao, @faixa1, @faixa2, @faixa3, @carta, @carta2, @whats, @sms, @log");
            stringBuilder.Append(", @titulo, @rodape, @tipo_data_atendimento");
            stringBuilder.Append(")");
            try
            {
                // Conectar(cnx) runs first so conexao.c is set before it is assigned to the
                // command.
                this.conexao.Conectar(cnx);
                NpgsqlCommand npgsqlCommand = new NpgsqlCommand();
                npgsqlCommand = this.carregarParametros(npgsqlCommand, classe);
                npgsqlCommand.Connection = this.conexao.c;
                npgsqlCommand.CommandText = stringBuilder.ToString();
                npgsqlCommand.ExecuteNonQuery();
                this.conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException ex)
            {
                // The message shows the SQL text with its @ placeholders, not the bound values.
                MessageBox.Show(stringBuilder.ToString() + " - " + ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                GlobalDesktop.msg = ex.Message;
                return false;
            }
            finally
            {
                // Runs on the failure path too, so Desconectar is reached even when the insert
                // throws.
                this.conexao.Desconectar();
            }
        }

        /// <summary>
        /// Overwrites every column of the row whose id equals classe.id with classe's values. An id
        /// with no row updates nothing and still returns true, since the count from ExecuteNonQuery
        /// is not checked.
        /// </summary>
        public bool atualizar(int cnx, Empreendimentos classe)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("update public.empreendimentos set");
            stringBuilder.Append(" data = @data");
            stringBuilder.Append(", nome = @nome");
            stringBuilder.Append(", endereco = @endereco");
            stringBuilder.Append(", descricao = @descricao");
            stringBuilder.Append(", tipo_atendimento = @tipo_atendimento");
            stringBuilder.Append(", tipo_data_atendimento = @tipo_data_atendimento");
            stringBuilder.Append(", grupos = @grupos");
            stringBuilder.Append(", pessoas = @pessoas");
            stringBuilder.Append(", prioridades = @prioridades");
            stringBuilder.Append(", prioridades_qtdade = @prioridades_qtdade");
            stringBuilder.Append(", prioridades_filtro = @prioridades_filtro");
            stringBuilder.Append(", prioridades_descricao = @prioridades_descricao");
            stringBuilder.Append(", faixa1 = @faixa1");
            stringBuilder.Append(", faixa2 = @faixa2");
            stringBuilder.Append(", faixa3 = @faixa3");
            stringBuilder.Append(", carta = @carta");
            stringBuilder.Append(", carta2 = @carta2");
            stringBuilder.Append(", whats = @whats");
            stringBuilder.Append(", sms = @sms");
            stringBuilder.Append(", log = @log");
            stringBuilder.Append(", titulo = @titulo");
            stringBuilder.Append(", rodape = @rodape");
            // The one statement that consumes @id from carregarParametros; every column listed
            // above is replaced.
            stringBuilder.Append(" where id = @id");
            try
            {
                this.conexao.Conectar(cnx);
                NpgsqlCommand npgsqlCommand = new NpgsqlCommand();
                npgsqlCommand = this.carregarParametros(npgsqlCommand, classe);
                npgsqlCommand.Connection = this.conexao.c;
                npgsqlCommand.CommandText = stringBuilder.ToString();
                npgsqlCommand.ExecuteNonQuery();
                this.conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException ex)
            {
                MessageBox.Show("String: " + stringBuilder.ToString() + " - " + ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                GlobalDesktop.msg = ex.Message;
                return false;
            }
            finally
            {
                this.conexao.Desconectar();
            }
        }

        /// <summary>
        /// Deletes by id, with the number written into the SQL text rather than bound as a
        /// parameter. An id with no row deletes nothing and still returns true.
        /// </summary>
        public bool excluir(int cnx, int id)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("delete from public.empreendimentos where id = " + id);
            try
            {
                this.conexao.Conectar(cnx);
                NpgsqlCommand npgsqlCommand = new NpgsqlCommand();
                npgsqlCommand.Connection = this.conexao.c;
                npgsqlCommand.CommandText = stringBuilder.ToString();
                npgsqlCommand.ExecuteNonQuery();
                this.conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException ex)
            {
                // Unlike the other methods, this message omits the SQL text.
                MessageBox.Show("ERRO!" + ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                GlobalDesktop.msg = ex.Message;
                return false;
            }
            finally
            {
                this.conexao.Desconectar();
            }
        }

        /// <summary>
        /// Loads one row into a new object. If no row has that id the loop never runs and the
        /// result is blank: id 0, data DateTime.MinValue, ints 0, strings null, so callers can test
        /// id == 0. If several rows came back, each overwrites the same object and the last read
        /// wins. Returns null only after an NpgsqlException.
        /// </summary>
        public Empreendimentos carregar(int cnx, int id)
        {
            // Unlike listar, selects all 23 columns, including carta, carta2, whats, sms, log,
            // titulo and rodape.
            string str = "select id, data, nome, endereco, descricao, tipo_atendimento, tipo_data_atendimento, grupos, pessoas, prioridades, prioridades_qtdade" +
                ", prioridades_filtro, prioridades_descricao, faixa1, faixa2, faixa3, carta, carta2, whats, sms, log, titulo, rodape" +
                " from public.empreendimentos a where id = " + id;
            try
            {
                this.conexao.Conectar(cnx);
                NpgsqlDataReader npgsqlDataReader = new NpgsqlCommand(str, this.conexao.c).ExecuteReader();
                Empreendimentos empreendimentos = new Empreendimentos();
                while (npgsqlDataReader.Read())
                {
                    // Numeric columns are read through their text form and passed to
                    // Validacoes.valorInt.
                    empreendimentos.id = Validacoes.valorInt(npgsqlDataReader["id"].ToString());
                    try
                    {
                        // A NULL column reads as DBNull, whose ToString is an empty string;
                        // DateTime.Parse("") throws FormatException, the empty catch swallows it,
                        // and data stays DateTime.MinValue. Parsing follows the current culture's
                        // date format.
                        empreendimentos.data = DateTime.Parse(npgsqlDataReader["data"].ToString());
                    }
                    catch
                    {
                    }
                    // Text is trimmed here, and a NULL column becomes an empty string rather than
                    // null.
                    empreendimentos.nome = npgsqlDataReader["nome"].ToString().Trim();
                    empreendimentos.endereco = npgsqlDataReader["endereco"].ToString().Trim();
                    empreendimentos.descricao = npgsqlDataReader["descricao"].ToString().Trim();
                    empreendimentos.tipo_atendimento = npgsqlDataReader["tipo_atendimento"].ToString().Trim();
                    empreendimentos.tipo_data_atendimento = Validacoes.valorInt(npgsqlDataReader["tipo_data_atendimento"].ToString());
                    empreendimentos.grupos = Validacoes.valorInt(npgsqlDataReader["grupos"].ToString());
                    empreendimentos.pessoas = Validacoes.valorInt(npgsqlDataReader["pessoas"].ToString());
                    empreendimentos.prioridades = Validacoes.valorInt(npgsqlDataReader["prioridades"].ToString());
                    empreendimentos.prioridades_qtdade = Validacoes.valorInt(npgsqlDataReader["prioridades_qtdade"].ToString());
                    empreendimentos.prioridades_filtro = Validacoes.valorInt(npgsqlDataReader["prioridades_filtro"].ToString());
                    empreendimentos.prioridades_descricao = npgsqlDataReader["prioridades_descricao"].ToString().Trim();
                    empreendimentos.faixa1 = Validacoes.valorInt(npgsqlDataReader["faixa1"].ToString());
                    empreendimentos.faixa2 = Validacoes.valorInt(npgsqlDataReader["faixa2"].ToString());
                    empreendimentos.faixa3 = Validacoes.valorInt(npgsqlDataReader["faixa3"].ToString());
                    empreendimentos.carta = npgsqlDataReader["carta"].ToString().Trim();
                    empreendimentos.carta2 = npgsqlDataReader["carta2"].ToString().Trim();
                    empreendimentos.whats = npgsqlDataReader["whats"].ToString().Trim();
                    empreendimentos.sms = npgsqlDataReader["sms"].ToString().Trim();
                    empreendimentos.log = npgsqlDataReader["log"].ToString().Trim();
                    empreendimentos.titulo = npgsqlDataReader["titulo"].ToString().Trim();
                    empreendimentos.rodape = npgsqlDataReader["rodape"].ToString().Trim();
                }
                this.conexao.Desconectar();
                return empreendimentos;
            }
            catch (NpgsqlException ex)
            {
                MessageBox.Show("String: " + str + " - " + ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                GlobalDesktop.msg = ex.Message;
                return null;
            }
            finally
            {
                this.conexao.Desconectar();
            }
        }

        /// <summary>
        /// Builds summary objects for many rows from ten columns; carta, carta2, whats, sms, log,
        /// titulo, rodape, prioridades_qtdade, prioridades_filtro, prioridades_descricao and faixa1
        /// to faixa3 keep their defaults. condicao and order are appended as raw SQL after the
        /// table name and its trailing space: condicao "where grupos &gt; 0" with order " order by
        /// nome" gives "... from public.empreendimentos where grupos &gt; 0 order by nome". Both
        /// may be empty to list every row unsorted.
        /// </summary>
        public List<Empreendimentos> listar(int cnx, string condicao, string order)
        {
            string str = "select id, data, nome, endereco, descricao, tipo_atendimento, grupos, pessoas, prioridades, tipo_data_atendimento" +
              " from public.empreendimentos " + condicao + order;
            try
            {
                this.conexao.Conectar(cnx);
                NpgsqlDataReader npgsqlDataReader = new NpgsqlCommand(str, this.conexao.c).ExecuteReader();
                List<Empreendimentos> empreendimentosList = new List<Empreendimentos>();
                while (npgsqlDataReader.Read())
                {
                    Empreendimentos empreendimentos = new Empreendimentos();
                    empreendimentos.id = Validacoes.valorInt(npgsqlDataReader["id"].ToString());
                    try
                    {
                        empreendimentos.data = DateTime.Parse(npgsqlDataReader["data"].ToString());
                    }
                    catch
                    {
                    }
                    // Strings are not trimmed here, unlike carregar, so the same row can yield
                    // different text from the two methods.
                    empreendimentos.nome = npgsqlDataReader["nome"].ToString();
                    empreendimentos.endereco = npgsqlDataReader["endereco"].ToString();
                    empreendimentos.descricao = npgsqlDataReader["descricao"].ToString();
                    empreendimentos.tipo_atendimento = npgsqlDataReader["tipo_atendimento"].ToString();
                    empreendimentos.grupos = Validacoes.valorInt(npgsqlDataReader["grupos"].ToString());
                    empreendimentos.pessoas = Validacoes.valorInt(npgsqlDataReader["pessoas"].ToString());
                    empreendimentos.prioridades = Validacoes.valorInt(npgsqlDataReader["prioridades"].ToString());
                    empreendimentos.tipo_data_atendimento = Validacoes.valorInt(npgsqlDataReader["tipo_data_atendimento"].ToString());
                    empreendimentosList.Add(empreendimentos);
                }
                this.conexao.Desconectar();
                // An empty list means no row matched; null below means the query failed.
                return empreendimentosList;
            }
            catch (NpgsqlException ex)
            {
                MessageBox.Show("String: " + str + " - " + ex.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                GlobalDesktop.msg = ex.Message;
                return null;
            }
            finally
            {
                this.conexao.Desconectar();
            }
        }

        /// <summary>
        /// Returns the same ten columns as listar, as a DataTable. The table name here has no
        /// trailing space, so condicao must start with one, e.g. " where grupos &gt; 0"; the "where
        /// ..." form used with listar would run into the table name. There is no catch block, so
        /// any exception reaches the caller.
        /// </summary>
        public DataTable listarTable(int cnx, string condicao, string order)
        {
            try
            {
                this.conexao.Conectar(cnx);
                string cmdText = "select id, data, nome, endereco, descricao, tipo_atendimento, grupos, pessoas, prioridades, tipo_data_atendimento";
                string sql = cmdText + " from public.empreendimentos" + condicao + order;
                this.conexao.Conectar(cnx);
                NpgsqlCommand npgsqlCommand = new NpgsqlCommand(sql, this.conexao.c);
                DataTable dataTable = new DataTable();
                // DataTable.Load reads the whole result set from the reader to build the table's
                // columns and rows.
                dataTable.Load(npgsqlCommand.ExecuteReader());
                npgsqlCommand.ExecuteReader();
                this.conexao.Desconectar();
                return dataTable;
            }
            finally
            {
                this.conexao.Desconectar();
            }
        }

        /// <summary>
        /// Same query and the same leading-space rule for condicao as listarTable, but filled
        /// through an NpgsqlDataAdapter on the static Conexao.Connection rather than conexao.c,
        /// while Conectar and Desconectar are still called on this instance's conexao. Exceptions
        /// are not caught here.
        /// </summary>
        public DataTable listarTable2(int cnx, string condicao, string order)
        {
            this.conexao.Conectar(cnx);
            string cmdText = "select id, data, nome, endereco, descricao, tipo_atendimento, grupos, pessoas, prioridades, tipo_data_atendimento";
            string sql = cmdText + " from public.empreendimentos" + condicao + order;
            NpgsqlConnection connection = TorneLio.DAL.Conexao.Connection;
            DataTable dataTable = new DataTable();
            // Fill opens the adapter's connection itself if it is closed and returns it to that
            // state afterwards.
            new NpgsqlDataAdapter()
            {
                SelectCommand = new NpgsqlCommand(sql, connection)
            }.Fill(dataTable);
            this.conexao.Desconectar();
            return dataTable;
        }
    }
}
