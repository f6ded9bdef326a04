/*
 * Links people to an enrollment in the PostgreSQL table public.pessoas_inscricoes and reads those
 * links back joined to public.pessoas, and for one listing also to public.inscricoes. Each method
 * opens the connection numbered cnx on the instance's own DAL.Conexao, runs one statement and
 * calls Desconectar before returning. Writes return true or false, and reads return an object or a
 * DataTable, with null on failure. On an NpgsqlException the message is stored in
 * GlobalDesktop.msg for the caller to show. The same class is both the row holder and the
 * accessor, so a method runs on any instance and receives the row or key as a parameter.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Npgsql;
using TorneLio;
using TorneLio.Negocios;

namespace TorneLio.Entidades
{
    class PessoasInscricoes
    {
        #region Atributos

        /// <summary>
        /// Connection helper owned by this instance. Every method calls Conectar(cnx) on it first
        /// and then hands its c member to the command, so the command cannot be wired up before
        /// Conectar has run.
        /// </summary>
        DAL.Conexao conexao = new DAL.Conexao();
        /// <summary>
        /// Key of the link row. carregar fills it, and excluir and carregar select by it, but
        /// incluir does not send it.
        /// </summary>
        public int id { get; set; }
        public int inscricao { get; set; }
        /// <summary>
        /// Holder number of the person in the enrollment. The queries turn it into text as the
        /// titularidade column, for example 1 becomes "TITULAR 1", but carregar does not copy that
        /// text into titularDesc.
        /// </summary>
        public int titular { get; set; }
        public string titularDesc { get; set; }
        /// <summary>
        /// Key of the person row; every query left-joins public.pessoas on this value.
        /// </summary>
        public int id_pessoa { get; set; }
        public string nome { get; set; }
        public string cpf { get; set; }
        public string rg { get; set; }
        public string rg_uf { get; set; }
        public string rg_emissor { get; set; }
        public string celular { get; set; }
        public string celular_ddd { get; set; }
        /// <summary>
        /// Filled from the SQL concat of DDD and number. For example, DDD "11" and number
        /// "98765-4321" give "(11)98765-4321".
        /// </summary>
        public string celularComDdd { get; set; }
        public string email { get; set; }
        /// <summary>
        /// When the column is null or its text cannot be parsed, carregar leaves this at
        /// DateTime.MinValue.
        /// </summary>
        public DateTime data_nascimento { get; set; }
        public string procedencia_cidade { get; set; }
        public string procedencia_uf { get; set; }
        public string nacionalidade { get; set; }
        public string estado_civil { get; set; }
        /// <summary>
        /// Kept as text and copied from the column's ToString form without parsing.
        /// </summary>
        public string casamento_data { get; set; }
        public string casamento_regime { get; set; }
        public string profissao { get; set; }
        public string escolaridade { get; set; }
        public string doenca { get; set; }
        public string deficiencia { get; set; }
        /// <summary>
        /// The queries map 1 to MASCULINO and 2 to FEMININO. Any other value gives a null
        /// sexo_descricao, which carregar turns into an empty sexoDescricao.
        /// </summary>
        public int sexo { get; set; }
        public string sexoDescricao { get; set; }
        public string trabalho_tipo { get; set; }
        public string trabalho_empregador { get; set; }
        public DateTime trabalho_admissao { get; set; }
        public string trabalho_cargo { get; set; }
        /// <summary>
        /// Parsed with double.Parse in the current culture. A null column gives 0.
        /// </summary>
        public double trabalho_renda { get; set; }
        public string outra_renda_descricao { get; set; }
        public double outra_renda_valor { get; set; }
        public string endereco { get; set; }
        public string endereco_numero { get; set; }
        public string endereco_complemento { get; set; }
        public string endereco_cep { get; set; }
        public string endereco_cidade { get; set; }
        public string endereco_uf { get; set; }
        public string endereco_bairro { get; set; }

        /// <summary>
        /// Binds the row's four keys as named parameters so their values travel apart from the SQL
        /// text. It returns the same command it received, so the caller can assign the result back.
        /// incluir uses only three of the four names.
        /// </summary>
        private NpgsqlCommand carregarParametros(NpgsqlCommand cmd, PessoasInscricoes classe)
        {
            cmd.Parameters.AddWithValue("@id", classe.id);
            cmd.Parameters.AddWithValue("@inscricao", classe.inscricao);
            cmd.Parameters.AddWithValue("@titular", classe.titular);
            cmd.Parameters.AddWithValue("@id_pessoa", classe.id_pessoa);
            return cmd;
        }
        #endregion

        #region Metodos
        //Função para incluir pessoa na inscrição
        public bool incluir(int cnx, PessoasInscricoes classe)
        {
            //Cria instância da classe StringBuilder
            StringBuilder sqlString = new StringBuilder();

            //Insert
            sqlString.Append("insert into public.pessoas_inscricoes (");
            // id is not listed, so the database fills it with its column default.
            sqlString.Append("inscricao, titular, id_pessoa");
            sqlString.Append(") values (");
            sqlString.Append("@inscricao, @titular, @id_pessoa");
            sqlString.Append(")");

            try
            {
                // Must run before the command is built, because the connection is taken from
                // conexao.c two lines later.
                conexao.Conectar(cnx);
                NpgsqlCommand comando = new NpgsqlCommand();
                comando = carregarParametros(comando, classe);
                comando.Connection = conexao.c;
                comando.CommandText = sqlString.ToString();
                // The affected-row count is ignored. Success simply means no exception was thrown.
                comando.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException ex)
            {
                // Only NpgsqlException is caught. Its text goes to the shared GlobalDesktop.msg
                // and the method returns false; other exception types propagate to the caller.
                GlobalDesktop.msg = ex.Message;
                conexao.Desconectar();
                return false;
            }
        }

        //Excluindo inscricao
        public bool excluir(int cnx, int id)
        {
            //Delete
            string sqlString = "delete from public.pessoas_inscricoes where id = " + id;

            // The affected-row count is not checked, so an id that matches no row still returns
            // true.
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand comando = new NpgsqlCommand();
                comando.Connection = conexao.c;
                comando.CommandText = sqlString;
                comando.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException ex)
            {
                GlobalDesktop.msg = ex.Message;
                conexao.Desconectar();
                return false;
            }
        }

        //Carregar pessoa da inscrição
        public PessoasInscricoes carregar(int cnx, int id)
        {
            //Cria instância da classe StringBuilder
            StringBuilder sqlString = new StringBuilder();

            //Select
            sqlString.Append("select a.id, a.inscricao, a.titular, a.id_pessoa, concat('TITULAR ',a.titular) as titularidade");
            // The pessoas columns come through a left join. A link whose id_pessoa matches no
            // person still yields a row, with every person column null, and the loop below turns
            // those into empty strings and zeros.
            sqlString.Append(", b.nome, b.cpf, b.rg, b.rg_uf, b.rg_emissor, b.celular, b.celular_ddd, b.email, b.data_nascimento");
            sqlString.Append(", b.procedencia_cidade, b.procedencia_uf, b.nacionalidade, b.estado_civil, b.casamento_data, b.casamento_regime");
            // Both the separate celular and celular_ddd columns and the combined celular_com_ddd
            // are read. The combined value looks like "(11)98765-4321".
            sqlString.Append(", b.profissao, b.escolaridade, b.doenca, b.deficiencia, b.sexo, b.tipo, concat('(',b.celular_ddd,')',b.celular) as celular_com_ddd");
            // The CASE has no ELSE, so a sexo other than 1 or 2 gives null here.
            sqlString.Append(", case b.sexo when 1 then 'MASCULINO' when 2 then 'FEMININO' end as sexo_descricao ");
            sqlString.Append(", b.trabalho_tipo, b.trabalho_empregador, b.trabalho_admissao, b.trabalho_cargo, b.trabalho_renda, b.outra_renda_descricao, b.outra_renda_valor");
            sqlString.Append(", b.endereco, b.endereco_numero, b.endereco_complemento, b.endereco_cep, b.endereco_cidade, b.endereco_uf, b.endereco_bairro");
            sqlString.Append(" from public.pessoas_inscricoes a ");
            sqlString.Append(" left join public.pessoas b on a.id_pessoa = b.id");
            // Rows are selected by the link's own key, not by the person key.
            sqlString.Append(" where a.id = " + id);

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(sqlString.ToString(), conexao.c);
                NpgsqlDataReader prDataReader = cmd.ExecuteReader();
                // Created before the loop. If no row matches, this object is returned with
                // defaults (zeros, null strings, DateTime.MinValue) rather than null.
                PessoasInscricoes classe = new PessoasInscricoes();

                // Each row read overwrites the same object, so if several rows come back the last
                // one wins.
                while (prDataReader.Read())
                {

                    // Each integer column is parsed from its text. A null column reads as an empty
                    // string, int.Parse throws, and the catch stores 0.
                    try
                    {
                        classe.id = int.Parse(prDataReader["id"].ToString());
                    }
                    catch
                    {
                        classe.id = 0;
                    }
                    try
                    {
                        classe.inscricao = int.Parse(prDataReader["inscricao"].ToString());
                    }
                    catch
                    {
                        classe.inscricao = 0;
                    }
                    try
                    {
                        classe.titular = int.Parse(prDataReader["titular"].ToString());
                    }
                    catch
                    {
                        classe.titular = 0;
                    }
                    try
                    {
                        classe.id_pessoa = int.Parse(prDataReader["id_pessoa"].ToString());
                    }
                    catch
                    {
                        classe.id_pessoa = 0;
                    }
                    // Text columns use ToString directly, so a null column becomes an empty
                    // string, not null.
                    classe.nome = prDataReader["nome"].ToString();
                    classe.cpf = prDataReader["cpf"].ToString();
                    classe.rg = prDataReader["rg"].ToString();
                    classe.rg_uf = prDataReader["rg_uf"].ToString();
                    classe.rg_emissor = prDataReader["rg_emissor"].ToString();
                    classe.celular = prDataReader["celular"].ToString();
                    classe.celular_ddd = prDataReader["celular_ddd"].ToString();
                    classe.celularComDdd = prDataReader["celular_com_ddd"].ToString();
                    classe.email = prDataReader["email"].ToString();
                    try
                    {
                        // The empty catch leaves data_nascimento at its previous value, which is
                        // DateTime.MinValue on a fresh object.
                        classe.data_nascimento = DateTime.Parse(prDataReader["data_nascimento"].ToString());
                    }
                    catch
                    {
                    }
                    classe.procedencia_cidade = prDataReader["procedencia_cidade"].ToString();
                    classe.procedencia_uf = prDataReader["procedencia_uf"].ToString();
                    classe.nacionalidade = prDataReader["nacionalidade"].ToString();
                    classe.estado_civil = prDataReader["estado_civil"].ToString();
                    classe.casamento_data = prDataReader["casamento_data"].ToString();
                    classe.casamento_regime = prDataReader["casamento_regime"].ToString();
                    classe.profissao = prDataReader["profissao"].ToString();
                    classe.escolaridade = prDataReader["escolaridade"].ToString();
                    classe.doenca = prDataReader["doenca"].ToString();
                    classe.deficiencia = prDataReader["deficiencia"].ToString();
                    // Read from the SQL CASE; it is empty when sexo is neither 1 nor 2.
                    classe.sexoDescricao = prDataReader["sexo_descricao"].ToString();
                    try
                    {
                        classe.sexo = int.Parse(prDataReader["sexo"].ToString());
                    }
                    catch
                    {
                        classe.sexo = 0;
                    }
                    classe.trabalho_tipo = prDataReader["trabalho_tipo"].ToString();
                    classe.trabalho_empregador = prDataReader["trabalho_empregador"].ToString();
                    classe.trabalho_cargo = prDataReader["trabalho_cargo"].ToString();
                    try
                    {
                        // As with data_nascimento, a null or unreadable date leaves the field
                        // unchanged.
                        classe.trabalho_admissao = DateTime.Parse(prDataReader["trabalho_admissao"].ToString());
                    }
                    catch
                    {
                    }
                    try
                    {
                        // A null column gives an empty string, the parse throws, and 0 is stored.
                        classe.trabalho_renda = double.Parse(prDataReader["trabalho_renda"].ToString());
                    }
                    catch
                    {
                        classe.trabalho_renda = 0;
                    }

                    classe.outra_renda_descricao = prDataReader["outra_renda_descricao"].ToString();

                    try
                    {
                        // Same rule as trabalho_renda: a null or unreadable value becomes 0.
                        classe.outra_renda_valor = double.Parse(prDataReader["outra_renda_valor"].ToString());
                    }
                    catch
                    {
                        classe.outra_renda_valor = 0;
                    }

                    classe.endereco = prDataReader["endereco"].ToString();
                    classe.endereco_numero = prDataReader["endereco_numero"].ToString();
                    classe.endereco_complemento = prDataReader["endereco_complemento"].ToString();
                    classe.endereco_cep = prDataReader["endereco_cep"].ToString();
                    classe.endereco_cidade = prDataReader["endereco_cidade"].ToString();
                    classe.endereco_uf = prDataReader["endereco_uf"].ToString();
                    classe.endereco_bairro = prDataReader["endereco_bairro"].ToString();

                }//Fecha While
                conexao.Desconectar();
                return classe;
            }//Fecha Try
            catch (NpgsqlException ex)
            {
                // The caller gets null only on a database error. "No match" instead returns an
                // empty object, so callers must handle both cases.
                GlobalDesktop.msg = ex.Message;
                conexao.Desconectar();
                return null;
            }
        }

        //Carregar DATATABLE Inscricoes
        public DataTable listarTableInscricoes(int cnx, string condicao, string order)
        {
            //Sql
            StringBuilder sqlString = new StringBuilder();
            // Each link row is turned into text for display, for example titular 2 becomes
            // "TITULAR 2".
            sqlString.Append("select a.id, a.inscricao, a.titular, a.id_pessoa, concat('TITULAR ',a.titular) as titularidade");
            // Unlike carregar, the celular column here already holds the combined "(DDD)number"
            // text.
            sqlString.Append(", b.nome, b.cpf, b.rg, b.rg_uf, b.rg_emissor, concat('(',b.celular_ddd,')',b.celular) as celular, b.email, b.data_nascimento");
            sqlString.Append(", case b.sexo when 1 then 'MASCULINO' when 2 then 'FEMININO' end as sexo_descricao ");
            // The enrollment key is aliased id_inscricao so it does not clash with the link's id
            // column.
            sqlString.Append(", c.id as id_inscricao, c.data_inscricao, c.ultima_atualizacao, c.termo_posse, c.prioridade");
            // The CASE maps situacao 1, 2 and 3 to AGUARDANDO, ATENDIDO and CANCELADO. Any other
            // value gives null.
            sqlString.Append(", case c.situacao when 1 then 'AGUARDANDO' when 2 then 'ATENDIDO' when 3 then 'CANCELADO' end as situacao_descricao ");
            sqlString.Append(" from public.pessoas_inscricoes a");
            sqlString.Append(" left join public.pessoas b on b.id = a.id_pessoa");
            // The enrollment is matched on its inscricao number, not on its id.
            sqlString.Append(" left join public.inscricoes c on c.inscricao = a.inscricao");
            // condicao and order are appended as written, with nothing placed between them. Each
            // must start with its own space and keyword, for example " where a.inscricao = 5" and
            // " order by b.nome". Two empty strings return every link, unsorted.
            sqlString.Append(" " + condicao + order);

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand Cmd = new NpgsqlCommand(sqlString.ToString(), conexao.c);
                DataTable dt = new DataTable();
                // Load creates one DataTable column per SQL alias and reads every row from the
                // reader.
                dt.Load(Cmd.ExecuteReader());

                NpgsqlDataReader prDataReader = Cmd.ExecuteReader();
                conexao.Desconectar();
                return dt;
            }
            catch (NpgsqlException ex)
            {
                // On a database error the caller gets null, with the message in GlobalDesktop.msg.
                GlobalDesktop.msg = ex.Message;
                conexao.Desconectar();
                return null;
            }
        }

        //Carregar DATATABLE
        public DataTable listarTable(int cnx, string condicao, string order)
        {
            //Sql
            StringBuilder sqlString = new StringBuilder();
            sqlString.Append("select a.id, a.inscricao, a.titular, a.id_pessoa, concat('TITULAR ',a.titular) as titularidade");
            // Adds b.id under the alias id_pessoa next to a.id_pessoa, plus the full set of person
            // columns needed for a detail grid.
            sqlString.Append(", b.id as id_pessoa, b.nome, b.cpf, b.rg, b.rg_uf, b.rg_emissor, concat('(',b.celular_ddd,')',b.celular) as celular, b.email, b.data_nascimento");
            sqlString.Append(", b.procedencia_cidade, b.procedencia_uf, b.nacionalidade, b.estado_civil, b.casamento_data, b.casamento_regime");
            sqlString.Append(", b.profissao, b.escolaridade, b.doenca, b.deficiencia, b.sexo, b.tipo");
            sqlString.Append(", b.trabalho_tipo, b.trabalho_empregador, b.trabalho_admissao, b.trabalho_cargo, b.trabalho_renda, b.outra_renda_descricao, b.outra_renda_valor");
            sqlString.Append(", b.endereco, b.endereco_numero, b.endereco_complemento, b.endereco_cep, b.endereco_cidade, b.endereco_uf, b.endereco_bairro");
            // renda_total is computed in SQL. For example, 1500 + 300 gives 1800, but if either
            // value is null the sum is null.
            sqlString.Append(", case b.sexo when 1 then 'MASCULINO' when 2 then 'FEMININO' end as sexo_descricao, (b.trabalho_renda+b.outra_renda_valor) as renda_total ");
            sqlString.Append(" from public.pessoas_inscricoes a");
            sqlString.Append(" left join public.pessoas b on b.id = a.id_pessoa");
            // Follows the same rule as listarTableInscricoes: both strings are appended as written
            // and each must begin with its own space.
            sqlString.Append(" " + condicao + order);
            try
            {
                conexao.Conectar(cnx);
                // The connection is taken from the static DAL.Conexao.Connection, not from the
                // instance's c member that the other methods use.
                NpgsqlConnection conn = DAL.Conexao.Connection;
                NpgsqlDataAdapter ad = new NpgsqlDataAdapter();
                ad.SelectCommand = new NpgsqlCommand(sqlString.ToString(), conn);
                DataTable dt = new DataTable();
                // Fill builds the columns from the result set and loads all rows in one call.
                ad.Fill(dt);
                conexao.Desconectar();
                return dt;
            }
            catch (NpgsqlException ex)
            {
                // Failure returns null, with the message kept in GlobalDesktop.msg.
                GlobalDesktop.msg = ex.Message;
                conexao.Desconectar();
                return null;
            }
        }
        #endregion
    }
}
