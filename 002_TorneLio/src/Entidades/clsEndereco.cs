/*
 * Looks up a Brazilian postal code (CEP) by loading an XML reply from one of two public CEP web
 * services into a DataSet and copying its first row into a clsEndereco. Both lookups go through
 * lerXml. getLogradouro uses ViaCEP, removes accents, upper-cases the text, and marks any failure
 * with "ERRO" in Logradouro. getEndereco uses a second service: it returns null after showing an
 * error dialog when the request fails, and otherwise records the service's result code in Resul
 * and fills the fields according to it.
 */
using System;
using System.Xml;
using System.Data;

namespace TorneLio.Entidades
{
    public class clsEndereco
    {
        public String TipoLogradouro { get; set; }
        public String Logradouro { get; set; }
        public String Bairro { get; set; }
        public String Cidade { get; set; }
        public String UF { get; set; }
        public String IBGE { get; set; }
        /// <summary>
        /// Set only by getEndereco, where 1 means the address fields hold real data. getLogradouro
        /// leaves it at 0.
        /// </summary>
        public int Resul { get; set; }

        /// <summary>
        /// Loads the XML at the given address straight into ds, with DataSet inferring tables from
        /// the element structure. Because DTDs are prohibited, a reply that contains one throws
        /// instead of being processed.
        /// </summary>
        private static void lerXml(DataSet ds, String url)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            using (XmlReader reader = XmlReader.Create(url, settings))
            {
                ds.ReadXml(reader);
            }
        }

        /// <summary>
        /// Returns a filled clsEndereco on success. On any failure, whether network, an empty reply
        /// or a missing column, it returns one with Logradouro "ERRO". TipoLogradouro and IBGE are
        /// never set here.
        /// </summary>
        public clsEndereco getLogradouro(String cep)
        {
            clsEndereco en = new clsEndereco();
            DataSet ds = new DataSet();
           
            try
            {
                // The cep text goes into the URL as given, so its format is checked only by the
                // remote service.
                lerXml(ds, "http://viacep.com.br/ws/" + cep + "/xml/");
              DataRow row = ds.Tables[0].Rows[0];
              en.Logradouro = row["logradouro"].ToString();
              en.Bairro = row["bairro"].ToString();
              en.Cidade = row["localidade"].ToString();
              en.Logradouro = TorneLio.Negocios.Validacoes.tirarAcentos(en.Logradouro).ToUpper();
              en.Bairro = TorneLio.Negocios.Validacoes.tirarAcentos(en.Bairro).ToUpper();
              en.Cidade = TorneLio.Negocios.Validacoes.tirarAcentos(en.Cidade).ToUpper();
              // UF is copied as returned, without the accent removal and upper-casing applied to
              // the three fields above.
              en.UF = row["uf"].ToString();
        }
            catch
            {
              // The bare catch also covers the DataRow indexer, so an empty reply or an unexpected
              // column name ends up here too.
              en.Logradouro = "ERRO";
              en.Bairro = "";
              en.Cidade = "";
              en.UF = "";
            }    
        

            return en;
            
          
        }

        /// <summary>
        /// Only the download is guarded. A retorno row that lacks a column read below throws an
        /// ArgumentException out of this method.
        /// </summary>
        public clsEndereco getEndereco(String cep)
        {
           
            clsEndereco en = new clsEndereco();
            DataSet ds = new DataSet();
            try
            {
                lerXml(ds, "http://www.buscarcep.com.br/?cep=" + cep + "&formato=xml&chave=Chave_Gratuita_BuscarCep&identificador=cliente1");
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Não foi possível encontrar o WebService do site: www.buscarcep.com.br. \n\n Verifique sua Conexão de Internet !\r\n", "Erro", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                // Callers must handle null, which means the request itself failed, as opposed to a
                // reply carrying an error code.
                return null;
            }
         
           
            // A reply with no "retorno" row counts as result 0.
            DataTable retorno = ds.Tables["retorno"];
            DataRow row = retorno != null && retorno.Rows.Count > 0 ? retorno.Rows[0] : null;
            // Starts every field, except TipoLogradouro, at "" so that non-success results leave
            // no nulls. TipoLogradouro stays null unless the result is 1.
            en.Logradouro = "";
            en.Bairro = "";
            en.Cidade = "";
            en.UF = "";
            en.IBGE = "";

            // Only 1 fills the address. Any other code (a non-numeric one counts as 0) puts a
            // user-facing message in Logradouro, so callers must check Resul before using
            // Logradouro as a street name.
            int resul = 0;
            if (row != null) Int32.TryParse(row["resultado"].ToString(), out resul);
            en.Resul = resul;

            // Example: resultado "-2" leaves every field empty except Logradouro, which gets the
            // invalid-format message.
            if (en.Resul == 1)
            {
                en.TipoLogradouro = row["tipo_logradouro"].ToString();
                en.Logradouro = row["logradouro"].ToString();
                en.Bairro = row["bairro"].ToString();
                en.Cidade = row["cidade"].ToString();
                en.UF = row["uf"].ToString();
                en.IBGE = row["ibge_municipio_verificador"].ToString();
            }
            else if (en.Resul == -1)
            {
                en.Logradouro = "Cep não encontrado !";
            }
            else if (en.Resul == -2)
            {
                en.Logradouro = "Formato de CEP inválido !";
            }
            else if (en.Resul == -3)
            {
                en.Logradouro = "Busca de CEP congestionada, Aguarde alguns segundos e tente novamente. !";
            }
            else if (en.Resul == -4)
            {
                en.Logradouro = "IP Banido, contate o administrador !";
            }
            else if (en.Resul == -5)
            {
                en.Logradouro = "Chave banida. contate o administrador !";
            }
            else
            {
                en.Logradouro = "Erro na busca de CEP !";
            }
          
            return en;
        }
    }
}
