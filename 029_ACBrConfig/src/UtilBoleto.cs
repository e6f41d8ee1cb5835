using System.Collections;
using UTEIS;

namespace ACBrConfig
{
    /// <summary>
    /// Bank slips of the receivable titles: print, remittance file and the bank's return file.
    /// The work is done by UTEIS.UteisBoleto_antigo, the project's slip routine (it drives the
    /// ACBr component through its command files); this class gives it the names the forms call.
    /// </summary>
    public class UtilBoleto
    {
        /// <summary>Titles settled or rejected by the last return file read, for FrmTitulosBaixados.</summary>
        public static ArrayList ListaBaixados
        {
            get { return UteisBoleto_antigo.ListaBaixados; }
            set { UteisBoleto_antigo.ListaBaixados = value; }
        }

        /// <summary>The comma list of ids of the note's titles that can still get a slip; "" when none.</summary>
        public static string RetornaCondicaoInBoletos(int IdNfSaida)
        {
            return UteisBoleto_antigo.RetornaCondicaoInBoletos(IdNfSaida);
        }

        /// <summary>Prints the slips of the titles in CondicaoInTitulos (Condicao "I").</summary>
        public bool ImprimeBoleto(int IdContaBancaria, string CondicaoInTitulos, string Condicao)
        {
            return UteisBoleto_antigo.ImprimeBoleto(IdContaBancaria, CondicaoInTitulos, Condicao);
        }

        /// <summary>Writes the remittance file of the titles in CondicaoInTitulos (Condicao "R").</summary>
        public bool GerarRemesa(int IdContaBancaria, string CondicaoInTitulos, string Condicao)
        {
            return UteisBoleto_antigo.ImprimeBoleto(IdContaBancaria, CondicaoInTitulos, Condicao);
        }

        /// <summary>Reads the bank's return file and settles the titles it pays.</summary>
        public bool LeRetorno(string Caminho, string NomeArquivo, bool TipoRetorno)
        {
            return UteisBoleto_antigo.LeRetorno(Caminho, NomeArquivo, TipoRetorno);
        }
    }
}
