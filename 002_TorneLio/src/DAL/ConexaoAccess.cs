/*
 * Reads connection settings through the Jet OLE DB provider from BD.mdb in the application's
 * startup folder. Dados opens the file, copies the first row of the conexao table into the public
 * string fields, and closes the file again.
 */
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace TorneLio.DAL
{
    class ConexaoAccess
    {
        public OleDbConnection cnAcess;
        public string servidor = "";
        public string porta = "";
        public string banco = "";
        public string usuario = "";
        public string senha = "";
        public string arquivos = "";

        public void Conectar()
        {
            string providerAccess = "Provider=Microsoft.Jet.OLEDB.4.0";
            string fonteDadosAccess = @"Data Source=" + Application.StartupPath + "\\BD.mdb";
            string stringConexaoAccess = providerAccess + ";" + fonteDadosAccess;
            
            cnAcess = new OleDbConnection();
            cnAcess.ConnectionString = stringConexaoAccess;
            cnAcess.Open();
        }

        public void Desconectar()
        {
            cnAcess.Close();
        }

        public void Dados()
        {
            Conectar();
            string sqlString = "select servidor, porta, banco, usuario, senha, registro, empresa, endereco, telefone, cnpj from conexao";
            OleDbDataAdapter da = new OleDbDataAdapter(sqlString, cnAcess);
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            da.Fill(ds, "conexao");
            dt = ds.Tables["conexao"];
            // Only the first row is read, so the conexao table must hold at least one row.
            servidor = dt.Rows[0]["servidor"].ToString();
            porta = dt.Rows[0]["porta"].ToString();
            banco = dt.Rows[0]["banco"].ToString();
            usuario = dt.Rows[0]["usuario"].ToString();
            // The password field is always cleared here instead of being taken from the row.
            senha = "";
            Desconectar();
        }
    }
}
