/*
 * Maps rows of public.usuarios to objects that hold a user's identity, password text and a set of
 * integer permission flags, and writes them back. Each public method passes the caller's
 * connection type to its own Conexao's Conectar, builds SQL, runs it on that connection, and
 * closes it both on success and in finally. Inserts and full updates bind values through
 * carregarParametros, while password changes and deletes splice the integer id into the SQL.
 * Npgsql errors are shown in a message box and become false or null for the caller instead of
 * propagating.
 */
using TorneLio.DAL;
using TorneLio.Negocios;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace TorneLio.Entidades
{
    class Usuarios
    {
        /// <summary>
        /// There is one Conexao per object. Every method reconnects it with the caller's connection
        /// type and closes it in finally, so no open connection outlives a call.
        /// </summary>
        Conexao conexao = new Conexao();
        /// <summary>
        /// Holds the table's registro column. The update, password and delete statements match rows
        /// on it.
        /// </summary>
        public int id { get; set; }
        public int inativo { get; set; }
        public string nome { get; set; }
        public string nomeCompleto { get; set; }
        /// <summary>
        /// This class only copies the text found in senha_cripto. It never encrypts or checks it.
        /// </summary>
        public string senhaCripto { get; set; }
        public string departamento { get; set; }
        public string email { get; set; }

        /// <summary>
        /// Only carregar and listar read this flag. carregarParametros binds no value for it, and
        /// neither the insert nor the update names its column, so incluir and atualizar never write
        /// it.
        /// </summary>
        public int gerenciar_acessos { get; set; }
        public int acesso_mutuarios { get; set; }
        public int acesso_reabilitar_mutuarios { get; set; }
        public int acesso_reabilitar_mutuarios2 { get; set; }
        public int acesso_relatorio_mutuarios { get; set; }
        public int acesso_contratos { get; set; }
        public int acesso_relatorio_contratos { get; set; }
        public int acesso_financiamentos { get; set; }
        public int acesso_boletos { get; set; }
        public int acesso_imoveis { get; set; }
        public int acesso_empreend { get; set; }
        public int acesso_retornocx { get; set; }
        public int acesso_contabil { get; set; }
        public int painel_mensagens { get; set; }
        public int enviar_msg_inscricoes { get; set; }
        public int enviar_msg_contratos { get; set; }
        public int inscricao_prioridade { get; set; }

        /// <summary>
        /// Adds a named parameter for the id, the text fields and each permission flag except
        /// gerenciar_acessos, then returns the same command. The statement text set later refers to
        /// these names, so a new column must be added both here and in the SQL of incluir and
        /// atualizar.
        /// </summary>
        private NpgsqlCommand carregarParametros(NpgsqlCommand cmd, Usuarios usuario)
        {
            cmd.Parameters.AddWithValue("@id", usuario.id);
            cmd.Parameters.AddWithValue("@inativo", usuario.inativo);
            cmd.Parameters.AddWithValue("@nome", usuario.nome);
            cmd.Parameters.AddWithValue("@nome_completo", usuario.nomeCompleto);
            cmd.Parameters.AddWithValue("@senha_cripto", usuario.senhaCripto);
            cmd.Parameters.AddWithValue("@departamento", usuario.departamento);
            cmd.Parameters.AddWithValue("@email", usuario.email);

            // The flags are passed as the int values held in the properties, with no range check.
            cmd.Parameters.AddWithValue("@acesso_mutuarios", usuario.acesso_mutuarios);
            cmd.Parameters.AddWithValue("@acesso_reabilitar_mutuarios", usuario.acesso_reabilitar_mutuarios);
            cmd.Parameters.AddWithValue("@acesso_reabilitar_mutuarios2", usuario.acesso_reabilitar_mutuarios2);
            cmd.Parameters.AddWithValue("@inscricao_prioridade", usuario.inscricao_prioridade);
            cmd.Parameters.AddWithValue("@acesso_relatorio_mutuarios", usuario.acesso_relatorio_mutuarios);
            cmd.Parameters.AddWithValue("@acesso_contratos", usuario.acesso_contratos);
            cmd.Parameters.AddWithValue("@acesso_relatorio_contratos", usuario.acesso_relatorio_contratos);
            cmd.Parameters.AddWithValue("@acesso_financiamentos", usuario.acesso_financiamentos);
            cmd.Parameters.AddWithValue("@acesso_boletos", usuario.acesso_boletos);
            cmd.Parameters.AddWithValue("@acesso_imoveis", usuario.acesso_imoveis);
            cmd.Parameters.AddWithValue("@acesso_empreend", usuario.acesso_empreend);
            cmd.Parameters.AddWithValue("@acesso_retornocx", usuario.acesso_retornocx);
            cmd.Parameters.AddWithValue("@acesso_contabil", usuario.acesso_contabil);
            cmd.Parameters.AddWithValue("@painel_mensagens", usuario.painel_mensagens);
            cmd.Parameters.AddWithValue("@enviar_msg_inscricoes", usuario.enviar_msg_inscricoes);
            cmd.Parameters.AddWithValue("@enviar_msg_contratos", usuario.enviar_msg_contratos);
            return cmd;
        }
        public bool incluir(int cnx, Usuarios usuario)
        {
            System.Text.StringBuilder auxString = new System.Text.StringBuilder();
            auxString.Append("insert into public.usuarios (");
            auxString.Append("nome, nome_completo, senha_cripto, departamento, email, inativo");
            auxString.Append(", acesso_mutuarios, acesso_reabilitar_mutuarios, acesso_relatorio_mutuarios");
            auxString.Append(", acesso_contratos, acesso_relatorio_contratos, acesso_financiamentos, acesso_boletos");
            auxString.Append(", acesso_imoveis, acesso_empreend, acesso_retornocx, acesso_contabil, painel_mensagens");
            auxString.Append(", enviar_msg_inscricoes, enviar_msg_contratos, acesso_reabilitar_mutuarios2, inscricao_prioridade");
            auxString.Append(") values (@nome, @nome_completo, @senha_cripto, @departamento, @email, @inativo");
            auxString.Append(", @acesso_mutuarios, @acesso_reabilitar_mutuarios, @acesso_relatorio_mutuarios");
            auxString.Append(", @acesso_contratos, @acesso_relatorio_contratos, @acesso_financiamentos, @acesso_boletos");
            auxString.Append(", @acesso_imoveis, @acesso_empreend, @acesso_retornocx, @acesso_contabil, @painel_mensagens");
            auxString.Append(", @enviar_msg_inscricoes, @enviar_msg_contratos, @acesso_reabilitar_mutuarios2, @inscricao_prioridade");
            auxString.Append(")");
            try
            {
                // Conectar catches its own Npgsql errors and only records them in status. A failed
                // connection therefore shows up when the command runs on c.
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd = carregarParametros(cmd, usuario);
                cmd.Connection = conexao.c;
                cmd.CommandText = auxString.ToString();
                cmd.ExecuteNonQuery();
                // Closes on success here. The finally block closes again, which also covers the
                // path where the command throws.
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException erro)
            {
                MessageBox.Show(erro.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
        /// <summary>
        /// Overwrites every bound column of the row whose registro equals usuario.id, so all fields
        /// of usuario must be filled. Objects from listar lack inativo and both enviar_msg flags,
        /// which would be written as 0.
        /// </summary>
        public bool atualizar(int cnx, Usuarios usuario)
        {

            System.Text.StringBuilder auxString = new System.Text.StringBuilder();
            auxString.Append("update public.usuarios set");
            auxString.Append(" nome = @nome");
            auxString.Append(", nome_completo = @nome_completo");
            auxString.Append(", senha_cripto = @senha_cripto");
            auxString.Append(", departamento = @departamento");
            auxString.Append(", email = @email");
            auxString.Append(", acesso_mutuarios = @acesso_mutuarios");
            auxString.Append(", acesso_reabilitar_mutuarios = @acesso_reabilitar_mutuarios");
            auxString.Append(", acesso_reabilitar_mutuarios2 = @acesso_reabilitar_mutuarios2");
            auxString.Append(", acesso_relatorio_mutuarios = @acesso_relatorio_mutuarios");
            auxString.Append(", acesso_contratos = @acesso_contratos");
            auxString.Append(", acesso_relatorio_contratos = @acesso_relatorio_contratos");
            auxString.Append(", acesso_financiamentos =@acesso_financiamentos");
            auxString.Append(", acesso_boletos = @acesso_boletos");
            auxString.Append(", acesso_imoveis = @acesso_imoveis");
            auxString.Append(", acesso_empreend = @acesso_empreend");
            auxString.Append(", acesso_retornocx = @acesso_retornocx");
            auxString.Append(", acesso_contabil = @acesso_contabil");
            auxString.Append(", painel_mensagens = @painel_mensagens");
            auxString.Append(", inativo = @inativo");
            auxString.Append(", inscricao_prioridade = @inscricao_prioridade");
            auxString.Append(", enviar_msg_inscricoes = @enviar_msg_inscricoes");
            auxString.Append(", enviar_msg_contratos = @enviar_msg_contratos");
            // If no row has this registro, nothing changes and the method still returns true.
            auxString.Append(" where registro = @id");

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd = carregarParametros(cmd, usuario);
                cmd.Connection = conexao.c;
                cmd.CommandText = auxString.ToString();
                cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException erro)
            {
                MessageBox.Show("String: " + auxString.ToString() + " - " + erro.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
        /// <summary>
        /// Changes only senha_cripto for one user. The id is an int, so concatenating it yields
        /// plain digits: id 42 gives "where registro = 42". The password goes through a parameter,
        /// and null is stored as an empty string.
        /// </summary>
        public bool atualizarSenha(int cnx, int id, string senha)
        {
            System.Text.StringBuilder auxString = new System.Text.StringBuilder();
            auxString.Append("update public.usuarios set");
            auxString.Append(" senha_cripto = @senha_cripto");
            auxString.Append(" where registro = " + id.ToString());

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Parameters.AddWithValue("@senha_cripto", senha ?? "");
                cmd.Connection = conexao.c;
                cmd.CommandText = auxString.ToString();
                cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException erro)
            {
                MessageBox.Show("String: " + auxString.ToString() + " - " + erro.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
        /// <summary>
        /// Deletes the row whose registro equals id. An id with no match deletes nothing and still
        /// returns true, because the affected-row count is not checked.
        /// </summary>
        public bool excluir(int cnx, int id)
        {
            string auxString = "delete from public.usuarios where registro = " + id.ToString();
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Connection = conexao.c;
                cmd.CommandText = auxString;
                cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException erro)
            {
                MessageBox.Show("ERRO!" + erro.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                conexao.Desconectar();
            };
        }
        /// <summary>
        /// condicao is appended straight after the table name, so it must begin with a space, e.g.
        /// " where registro = 7". An empty string selects every row.
        /// </summary>
        public Usuarios carregar(int cnx, string condicao)
        {
            System.Text.StringBuilder auxString = new System.Text.StringBuilder();
            auxString.Append("select registro, nome, nome_completo, senha_cripto, email, departamento, inativo");
            auxString.Append(", acesso_mutuarios, acesso_reabilitar_mutuarios, acesso_relatorio_mutuarios");
            auxString.Append(", acesso_contratos, acesso_relatorio_contratos, acesso_financiamentos, acesso_boletos");
            auxString.Append(", acesso_imoveis, acesso_empreend, acesso_retornocx, gerenciar_acessos, acesso_contabil, painel_mensagens");
            auxString.Append(", enviar_msg_inscricoes, enviar_msg_contratos, acesso_reabilitar_mutuarios2, inscricao_prioridade");
            auxString.Append(" from public.usuarios" + condicao);

            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(auxString.ToString(), conexao.c);
                NpgsqlDataReader reader = cmd.ExecuteReader();
                Usuarios usuario = new Usuarios();
                // The same object is overwritten for each row, so with several matches the last
                // row read wins. With no match the returned object keeps its defaults: id 0 and
                // null strings.
                while (reader.Read())
                {
                    // registro goes through Convert.ToInt32, which throws on a database null. The
                    // other columns go through ToString first, which turns DBNull into an empty
                    // string before Validacoes.valorInt sees it.
                    usuario.id = Convert.ToInt32(reader["registro"]);
                    usuario.inativo = Validacoes.valorInt(reader["inativo"].ToString());
                    usuario.nome = reader["nome"].ToString();
                    // The full name, password and department are trimmed here, while nome and
                    // email are kept as read. listar trims none of them.
                    usuario.nomeCompleto = reader["nome_completo"].ToString().Trim();
                    usuario.senhaCripto = reader["senha_cripto"].ToString().Trim();
                    usuario.departamento = reader["departamento"].ToString().Trim();
                    usuario.email = reader["email"].ToString();
                    usuario.acesso_mutuarios = Validacoes.valorInt(reader["acesso_mutuarios"].ToString());
                    usuario.acesso_reabilitar_mutuarios = Validacoes.valorInt(reader["acesso_reabilitar_mutuarios"].ToString());
                    usuario.acesso_reabilitar_mutuarios2 = Validacoes.valorInt(reader["acesso_reabilitar_mutuarios2"].ToString());
                    usuario.acesso_relatorio_mutuarios = Validacoes.valorInt(reader["acesso_relatorio_mutuarios"].ToString());
                    usuario.acesso_contratos = Validacoes.valorInt(reader["acesso_contratos"].ToString());
                    usuario.acesso_relatorio_contratos = Validacoes.valorInt(reader["acesso_relatorio_contratos"].ToString());
                    usuario.acesso_financiamentos = Validacoes.valorInt(reader["acesso_financiamentos"].ToString());
                    usuario.acesso_boletos = Validacoes.valorInt(reader["acesso_boletos"].ToString());
                    usuario.acesso_imoveis = Validacoes.valorInt(reader["acesso_imoveis"].ToString());
                    usuario.acesso_empreend = Validacoes.valorInt(reader["acesso_empreend"].ToString());
                    usuario.acesso_retornocx = Validacoes.valorInt(reader["acesso_retornocx"].ToString());
                    usuario.gerenciar_acessos = Validacoes.valorInt(reader["gerenciar_acessos"].ToString());
                    usuario.acesso_contabil = Validacoes.valorInt(reader["acesso_contabil"].ToString());
                    usuario.painel_mensagens = Validacoes.valorInt(reader["painel_mensagens"].ToString());
                    usuario.enviar_msg_inscricoes = Validacoes.valorInt(reader["enviar_msg_inscricoes"].ToString());
                    usuario.enviar_msg_contratos = Validacoes.valorInt(reader["enviar_msg_contratos"].ToString());
                    usuario.inscricao_prioridade = Validacoes.valorInt(reader["inscricao_prioridade"].ToString());
                }
                conexao.Desconectar();
                return usuario;
            }
            catch (NpgsqlException erro)
            {
                MessageBox.Show("String: " + auxString.ToString() + " - " + erro.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On an Npgsql error the caller gets null, not an empty user, and must check for
                // it.
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
        /// <summary>
        /// Returns one new object per row, sorted by nome. condicao sits between the table name and
        /// " order by nome", so it needs a leading space and must not carry its own ordering.
        /// </summary>
        public List<Usuarios> listar(int cnx, string condicao)
        {
            System.Text.StringBuilder auxString = new System.Text.StringBuilder();
            // inativo, enviar_msg_inscricoes and enviar_msg_contratos are not selected, so list
            // entries keep 0 for them.
            auxString.Append("select registro, nome, nome_completo, senha_cripto, email, departamento, inscricao_prioridade");
            auxString.Append(", acesso_mutuarios, acesso_reabilitar_mutuarios, acesso_reabilitar_mutuarios2, acesso_relatorio_mutuarios");
            auxString.Append(", acesso_contratos, acesso_relatorio_contratos, acesso_financiamentos, acesso_boletos");
            auxString.Append(", acesso_imoveis, acesso_empreend, acesso_retornocx, acesso_contabil, gerenciar_acessos, painel_mensagens");
            auxString.Append(" from public.usuarios" + condicao +" order by nome");

            List<Usuarios> lista = new List<Usuarios>();
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(auxString.ToString(), conexao.c);
                NpgsqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    Usuarios usuario = new Usuarios();
                    usuario.id = Convert.ToInt32(reader["registro"]);
                    usuario.nome = reader["nome"].ToString();
                    usuario.nomeCompleto = reader["nome_completo"].ToString();
                    usuario.senhaCripto = reader["senha_cripto"].ToString();
                    usuario.departamento = reader["departamento"].ToString();
                    usuario.email = reader["email"].ToString();
                    usuario.acesso_mutuarios = Validacoes.valorInt(reader["acesso_mutuarios"].ToString());
                    usuario.acesso_reabilitar_mutuarios = Validacoes.valorInt(reader["acesso_reabilitar_mutuarios"].ToString());
                    usuario.acesso_reabilitar_mutuarios2 = Validacoes.valorInt(reader["acesso_reabilitar_mutuarios2"].ToString());
                    usuario.acesso_relatorio_mutuarios = Validacoes.valorInt(reader["acesso_relatorio_mutuarios"].ToString());
                    usuario.acesso_contratos = Validacoes.valorInt(reader["acesso_contratos"].ToString());
                    usuario.acesso_relatorio_contratos = Validacoes.valorInt(reader["acesso_relatorio_contratos"].ToString());
                    usuario.acesso_financiamentos = Validacoes.valorInt(reader["acesso_financiamentos"].ToString());
                    usuario.acesso_boletos = Validacoes.valorInt(reader["acesso_boletos"].ToString());
                    usuario.acesso_imoveis = Validacoes.valorInt(reader["acesso_imoveis"].ToString());
                    usuario.acesso_empreend = Validacoes.valorInt(reader["acesso_empreend"].ToString());
                    usuario.acesso_retornocx = Validacoes.valorInt(reader["acesso_retornocx"].ToString());
                    usuario.gerenciar_acessos = Validacoes.valorInt(reader["gerenciar_acessos"].ToString());
                    usuario.acesso_contabil = Validacoes.valorInt(reader["acesso_contabil"].ToString());
                    usuario.painel_mensagens = Validacoes.valorInt(reader["painel_mensagens"].ToString());
                    usuario.inscricao_prioridade = Validacoes.valorInt(reader["inscricao_prioridade"].ToString());
                    lista.Add(usuario);
                }
                conexao.Desconectar();
                return lista;
            }
            catch (NpgsqlException erro)
            {
                MessageBox.Show("String: " + auxString + " - " + erro.Message, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A query with no match returns an empty list, while an Npgsql error returns null,
                // so callers must tell the two apart.
                return null;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
    }
}
