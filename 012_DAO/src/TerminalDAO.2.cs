using POJOS;
using System.Linq;

namespace DAO
{
    public partial class TerminalDAO
    {
        /// <summary>
        /// Terminal of the company whose equipment serial number (sat_numero_serie) is the given one; null when none.
        /// </summary>
        public Terminal LocalizaEstacaoPorSerial(string Serial, int IdEmpresa)
        {
            return ComandoSql.Lista<Terminal>(_connection, "SELECT terminal_id, empresa_id, nome_terminal, tipo_terminal, nome_estacao, sat_numero_serie FROM terminal (NOLOCK) " +
                " WHERE sat_numero_serie = @serial AND empresa_id = @empresa ORDER BY terminal_id", null, "@serial", Serial ?? "", "@empresa", IdEmpresa).FirstOrDefault();
        }
    }
}
