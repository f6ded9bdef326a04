/*
 * Inserts, updates, deletes and reads rows of the observacoes table, carrying each row as an
 * InscricoesObservacoes object whose id maps to the registro column. Every method connects the
 * instance's Conexao with the cnx selector, runs one statement, and disconnects both after the
 * work and in a finally block. carregarParametros is shared by incluir and atualizar, so the same
 * set of named parameters must satisfy both SQL texts. Errors are reported as GlobalDesktop.msg
 * plus a false or null result, except in listarTable, which lets them propagate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TorneLio.DAL;
using TorneLio.Negocios;
using Npgsql;

namespace TorneLio.Entidades
{
    public class InscricoesObservacoes
    {
        #region Declaração de campos
        /// <summary>
        /// Shared by all data methods of this instance; each connects it on entry and disconnects
        /// it before returning.
        /// </summary>
        private Conexao conexao = new Conexao();

        public int id { get; set; } // tipo de dado: serial4 (Número inteiro)
        public DateTime data { get; set; } // tipo de dado: date (Data)
        /// <summary>
        /// Kept as the text form of the time column, both when read and when written.
        /// </summary>
        public string hora { get; set; } // tipo de dado: time (Hora)
        public string titulo { get; set; } // tipo de dado: varchar (Texto)
        public string descricao { get; set; } // tipo de dado: varchar (Texto)
        public string usuario { get; set; } // tipo de dado: varchar (Texto)
        public string maquina { get; set; } // tipo de dado: varchar (Texto)
        public int tipo { get; set; } // tipo de dado: integer (Número inteiro)
        public int codigo { get; set; } // tipo de dado: integer (Número inteiro)
        #endregion
        #region Funções
        private NpgsqlCommand carregarParametros(NpgsqlCommand cmd, InscricoesObservacoes obj)
        {
            cmd.Parameters.AddWithValue("@id", obj.id);
            cmd.Parameters.AddWithValue("@data", obj.data);
            cmd.Parameters.AddWithValue("@hora", obj.hora);
            cmd.Parameters.AddWithValue("@titulo", obj.titulo);
            cmd.Parameters.AddWithValue("@descricao", obj.descricao);
            cmd.Parameters.AddWithValue("@usuario", obj.usuario);
            cmd.Parameters.AddWithValue("@maquina", obj.maquina);
            cmd.Parameters.AddWithValue("@tipo", obj.tipo);
            cmd.Parameters.AddWithValue("@codigo", obj.codigo);
            return cmd;
        }
        /// <summary>
        /// Names the table without a schema, so the connection's search_path resolves it. The other
        /// methods name public.observacoes explicitly. Returns false with GlobalDesktop.msg set on
        /// NpgsqlException.
        /// </summary>
        public bool incluir(int cnx, InscricoesObservacoes obj)
        {
            System.Text.StringBuilder sqlInsert = new System.Text.StringBuilder();
            sqlInsert.Append("insert into observacoes (");
            sqlInsert.Append("data, hora, titulo, descricao, usuario, maquina, tipo, codigo");
            sqlInsert.Append(") values (");
            sqlInsert.Append("@data, @hora, @titulo, @descricao, @usuario, @maquina, @tipo, @codigo");
            sqlInsert.Append(")");
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd = carregarParametros(cmd, obj);
                cmd.Connection = conexao.c;
                cmd.CommandText = sqlInsert.ToString();
                cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException e)
            {
                GlobalDesktop.msg = e.Message;
                return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
        /// <summary>
        /// Overwrites every column of the row whose registro equals obj.id. The affected-row count
        /// is not checked, so an id that matches no row (0, for example) still returns true.
        /// </summary>
        public bool atualizar(int cnx, InscricoesObservacoes obj)
        {
            System.Text.StringBuilder sqlUpdate = new System.Text.StringBuilder();
            sqlUpdate.Append("update observacoes set");
            sqlUpdate.Append(" data = @data");
            sqlUpdate.Append(", hora = @hora");
            sqlUpdate.Append(", titulo = @titulo");
            sqlUpdate.Append(", descricao = @descricao");
            sqlUpdate.Append(", usuario = @usuario");
            sqlUpdate.Append(", maquina = @maquina");
            sqlUpdate.Append(", tipo = @tipo");
            sqlUpdate.Append(", codigo = @codigo");
            // The key column is registro even though the property is id.
            sqlUpdate.Append(" where registro = @id");
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd = carregarParametros(cmd, obj);
                cmd.Connection = conexao.c;
                cmd.CommandText = sqlUpdate.ToString();
                cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException e)
            {
                GlobalDesktop.msg = e.Message;
                return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
        /// <summary>
        /// The integer is formatted into the SQL text, so it can only add digits and an optional
        /// minus sign. The method returns true whether or not a row was deleted.
        /// </summary>
        public bool excluir(int cnx, int idExcluir)
        {
            string strDelete = "delete from public.observacoes where registro = " + idExcluir.ToString();
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Connection = conexao.c;
                cmd.CommandText = strDelete;
                cmd.ExecuteNonQuery();
                conexao.Desconectar();
                return true;
            }
            catch (NpgsqlException e)
            {
                GlobalDesktop.msg = e.Message;
                return false;
            }
            finally
            {
                conexao.Desconectar();
            }
        }
        /// <summary>
        /// Starts from a fresh object and copies in each row read. When no row matches, the result
        /// keeps id 0 and default values instead of being null; null comes back only on
        /// NpgsqlException.
        /// </summary>
        public InscricoesObservacoes carregar(int cnx, int idCarregar)
        {
            System.Text.StringBuilder sqlSelect = new System.Text.StringBuilder();
            sqlSelect.Append("select registro, data, hora, titulo, descricao, usuario, maquina, tipo, codigo");
            sqlSelect.Append(" from public.observacoes where registro = " + idCarregar.ToString());
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand consulta = new NpgsqlCommand(sqlSelect.ToString(), conexao.c);
                NpgsqlDataReader dr = consulta.ExecuteReader();
                InscricoesObservacoes classe = new InscricoesObservacoes();
                while (dr.Read())
                {
                    classe.id = Validacoes.valorInt(dr["registro"].ToString());
                    // A NULL or unparseable date leaves data at DateTime.MinValue.
                    try { classe.data = DateTime.Parse(dr["data"].ToString()); } catch { }
                    classe.hora = dr["hora"].ToString().Trim();
                    classe.titulo = dr["titulo"].ToString().Trim();
                    classe.descricao = dr["descricao"].ToString().Trim();
                    classe.usuario = dr["usuario"].ToString().Trim();
                    classe.maquina = dr["maquina"].ToString().Trim();
                    classe.tipo = Validacoes.valorInt(dr["tipo"].ToString());
                    classe.codigo = Validacoes.valorInt(dr["codigo"].ToString());
                }
                conexao.Desconectar();
                return classe;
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
        /// <summary>
        /// A space follows the table name here, so a condicao such as "where tipo = 1" works with
        /// or without a leading space. order must still start with a space, as in " order by data".
        /// </summary>
        public List<InscricoesObservacoes> listar(int cnx, string condicao, string order)
        {
            System.Text.StringBuilder sqlSelect = new System.Text.StringBuilder();
            sqlSelect.Append("select registro, data, hora, titulo, descricao, usuario, maquina, tipo, codigo");
            sqlSelect.Append(" from public.observacoes " + condicao + order);
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand consulta = new NpgsqlCommand(sqlSelect.ToString(), conexao.c);
                NpgsqlDataReader dr = consulta.ExecuteReader();
                List<InscricoesObservacoes> lista = new List<InscricoesObservacoes>();
                while (dr.Read())
                {
                    InscricoesObservacoes classe = new InscricoesObservacoes();
                    classe.id = Validacoes.valorInt(dr["registro"].ToString());
                    try { classe.data = DateTime.Parse(dr["data"].ToString()); } catch { }
                    classe.hora = dr["hora"].ToString().Trim();
                    classe.titulo = dr["titulo"].ToString().Trim();
                    classe.descricao = dr["descricao"].ToString().Trim();
                    classe.usuario = dr["usuario"].ToString().Trim();
                    classe.maquina = dr["maquina"].ToString().Trim();
                    classe.tipo = Validacoes.valorInt(dr["tipo"].ToString());
                    classe.codigo = Validacoes.valorInt(dr["codigo"].ToString());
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
        /// <summary>
        /// Same SQL as listar, but it returns the raw table with the registro column name. It has
        /// no catch, so database errors reach the caller while finally disconnects.
        /// </summary>
        public DataTable listarTable(int cnx, string condicao, string order)
        {
            System.Text.StringBuilder sqlSelect = new System.Text.StringBuilder();
            sqlSelect.Append("select registro, data, hora, titulo, descricao, usuario, maquina, tipo, codigo");
            sqlSelect.Append(" from public.observacoes " + condicao + order);
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand consulta = new NpgsqlCommand(sqlSelect.ToString(), conexao.c);
                DataTable dt = new DataTable();
                // Load reads the whole result into the table before the connection is closed.
                dt.Load(consulta.ExecuteReader());
                NpgsqlDataReader dr = consulta.ExecuteReader();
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
}
