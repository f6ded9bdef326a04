/*
 * Maps family members of an inscricao to rows of public.familiares, whose column names differ from
 * the properties: id is registro, idInscricao is codigo and nascimento is nascto. Insert, update
 * and delete take their values from carregarParametros or from an id formatted into the SQL, and
 * return true once the statement runs. carregar and listar build objects from reader rows, while
 * listarTable returns the raw rows as a DataTable. Every public method calls Conectar on the
 * instance's Conexao and Desconectar in finally. All except listarTable catch NpgsqlException,
 * store its message in GlobalDesktop.msg and return false or null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Npgsql;
using TorneLio.DAL;
using TorneLio.Negocios;

namespace TorneLio.Entidades
{
    public class Familiares
    {
        private Conexao conexao = new Conexao();
        public int id { get; set; }
        public int idInscricao { get; set; }
        public string nome { get; set; }
        public DateTime nascimento { get; set; }
        public string parentesco { get; set; }
        public string deficiencia { get; set; }
        public string doenca { get; set; }
        public double salario { get; set; }
        public string categoria { get; set; }

        private NpgsqlCommand carregarParametros(NpgsqlCommand cmd, Familiares classe)
        {
            cmd.Parameters.AddWithValue("@id", classe.id);
            cmd.Parameters.AddWithValue("@idInscricao", classe.idInscricao);
            cmd.Parameters.AddWithValue("@nome", classe.nome);
            cmd.Parameters.AddWithValue("@nascimento", classe.nascimento);
            cmd.Parameters.AddWithValue("@parentesco", classe.parentesco);
            cmd.Parameters.AddWithValue("@deficiencia", classe.deficiencia);
            cmd.Parameters.AddWithValue("@doenca", classe.doenca);
            cmd.Parameters.AddWithValue("@salario", classe.salario);
            cmd.Parameters.AddWithValue("@categoria", classe.categoria);
            return cmd;
        }

        /// <summary>
        /// Inserts a new row without registro, so classe.id is not stored, and idInscricao is
        /// written to the codigo column.
        /// </summary>
        public Boolean incluir(int cnx, Familiares classe)
        {
            StringBuilder str = new StringBuilder();
            str.Append("insert into public.familiares (");
            str.Append("codigo, nome, parentesco, nascto, deficiencia, doenca, salario, categoria");
            str.Append(") values (");
            str.Append("@idInscricao, @nome, @parentesco, @nascimento, @deficiencia, @doenca, @salario, @categoria");
            str.Append(")");
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd = carregarParametros(cmd, classe);
                cmd.Connection = conexao.c;
                cmd.CommandText = str.ToString();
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
        /// Rewrites every column of the row whose registro equals classe.id. True is returned even
        /// when no row matched.
        /// </summary>
        public Boolean atualizar(int cnx, Familiares classe)
        {
            StringBuilder str = new StringBuilder();
            str.Append("update public.familiares set");
            str.Append(" codigo = @idInscricao");
            str.Append(", nome = @nome");
            str.Append(", nascto = @nascimento");
            str.Append(", parentesco = @parentesco");
            str.Append(", deficiencia = @deficiencia");
            str.Append(", doenca = @doenca");
            str.Append(", salario = @salario");
            str.Append(", categoria = @categoria");
            str.Append(" where registro = @id");
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd = carregarParametros(cmd, classe);
                cmd.Connection = conexao.c;
                cmd.CommandText = str.ToString();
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
        /// Deletes by registro with the id formatted into the SQL: for example, id 15 gives "delete
        /// from public.familiares where registro = 15". True means the statement ran, not that a
        /// row existed.
        /// </summary>
        public Boolean excluir(int cnx, int id)
        {
            string str = "delete from public.familiares where registro = " + id.ToString();
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand();
                cmd.Connection = conexao.c;
                cmd.CommandText = str;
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
        /// Loads one row by registro; with no match it returns an object with id 0 rather than
        /// null. Unlike listar, the strings are not trimmed here, so any surrounding spaces stored
        /// in the columns are kept.
        /// </summary>
        public Familiares carregar(int cnx, int id)
        {
            StringBuilder str = new StringBuilder();
            str.Append(" select registro, codigo, nome, parentesco, nascto, deficiencia, doenca, salario, categoria");
            str.Append(" from public.familiares a where registro = " + id.ToString());
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(str.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                Familiares classe = new Familiares();
                while (dr.Read())
                {
                    classe.id = Validacoes.valorInt(dr["registro"].ToString());
                    classe.idInscricao = Validacoes.valorInt(dr["codigo"].ToString());
                    // A null or unparsable nascto leaves nascimento at DateTime.MinValue, because
                    // the empty catch swallows the parse error.
                    try { classe.nascimento = DateTime.Parse(dr["nascto"].ToString()); } catch { }
                    classe.salario = Validacoes.valorDouble(dr["salario"].ToString());
                    classe.nome = dr["nome"].ToString();
                    classe.parentesco = dr["parentesco"].ToString();
                    classe.deficiencia = dr["deficiencia"].ToString();
                    classe.doenca = dr["doenca"].ToString();
                    classe.categoria = dr["categoria"].ToString();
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
        /// Here condicao follows "public.familiares " with a space already in place, so condicao
        /// "where codigo = 3" works as is. order still needs its own leading space, as in " order
        /// by nome". Returns an empty list when no rows match and null after a database error.
        /// </summary>
        public List<Familiares> listar(int cnx, string condicao, string order)
        {
            StringBuilder str = new StringBuilder();
            str.Append(" select registro, codigo, nome, parentesco, nascto, deficiencia, doenca, salario, categoria");
            str.Append(" from public.familiares " + condicao + order);
            try
            {
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(str.ToString(), conexao.c);
                NpgsqlDataReader dr = cmd.ExecuteReader();
                List<Familiares> lista = new List<Familiares>();
                while (dr.Read())
                {
                    Familiares classe = new Familiares();
                    classe.id = Validacoes.valorInt(dr["registro"].ToString());
                    classe.idInscricao = Validacoes.valorInt(dr["codigo"].ToString());
                    try { classe.nascimento = DateTime.Parse(dr["nascto"].ToString()); } catch { }
                    classe.salario = Validacoes.valorDouble(dr["salario"].ToString());
                    classe.nome = dr["nome"].ToString().Trim();
                    classe.parentesco = dr["parentesco"].ToString().Trim();
                    classe.deficiencia = dr["deficiencia"].ToString().Trim();
                    classe.doenca = dr["doenca"].ToString().Trim();
                    classe.categoria = dr["categoria"].ToString().Trim();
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

        /// <summary>
        /// Returns the same columns as listar under their raw table names (registro, codigo, nascto
        /// and so on), not the property names, so consumers of the table see those names. condicao
        /// is appended with no space after "public.familiares", so it must begin with one. There is
        /// no catch, so database errors reach the caller, and only finally disconnects.
        /// </summary>
        public DataTable listarTable(int cnx, string condicao, string order)
        {
            try
            {
                conexao.Conectar(cnx);
                string str = " select registro, codigo, nome, parentesco, nascto, deficiencia, doenca, salario, categoria";
                str = str + " from public.familiares" + condicao + order;
                conexao.Conectar(cnx);
                NpgsqlCommand cmd = new NpgsqlCommand(str, conexao.c);
                DataTable dt = new DataTable();
                dt.Load(cmd.ExecuteReader());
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
