/*
 * Assembles the payload from fields of the form id, two-digit length and value, with the account
 * data nested as one field. The company name and city come from UteisEmpresa, cleaned and cut to
 * size. The CRC is computed over everything up to and including "6304" and appended as four
 * uppercase hex digits.
 */
using System;
using System.Globalization;
using System.Text;
using UTEIS;

namespace FORMSNFCE
{
    /// <summary>
    /// Builds the PIX "copia e cola" payload (BR Code, EMV TLV fields closed by a CRC16-CCITT) for a key, amount and description.
    /// </summary>
    public static class GerarPixCopiaCola
    {
        /// <summary>
        /// Example: Campo("00", "01") gives "000201". The length is written as two digits, so
        /// values are expected to stay under 100 characters.
        /// </summary>
        private static string Campo(string id, string valor) { return id + valor.Length.ToString("00") + valor; }

        private static string Limitar(string s, int max)
        {
            // A null input becomes empty. Special characters are removed and the text is trimmed
            // before being cut to max characters.
            s = UteisForms.removeCaracteresEspeciais(s ?? "").Trim();
            return s.Length > max ? s.Substring(0, max) : s;
        }

        public static string GerarPix(string chavePix, decimal valor, string descricao)
        {
            string conta = Campo("00", "br.gov.bcb.pix") + Campo("01", chavePix.Trim());
            // The description is optional and cut to 40 characters; when blank, the field is
            // omitted.
            if (!string.IsNullOrWhiteSpace(descricao)) conta += Campo("02", Limitar(descricao, 40));
            string nome = Limitar(UteisEmpresa.NomeEmpresa, 25), cidade = Limitar(UteisEmpresa.Cidade, 15);
            // A zero or negative amount omits field 54. 12.5 becomes "12.50" with a dot whatever
            // the culture, so the field is "540512.50". An empty name or city is replaced by "N"
            // or "C" so those fields are never empty.
            string payload = Campo("00", "01") + Campo("26", conta) + Campo("52", "0000") + Campo("53", "986")
                + (valor > 0 ? Campo("54", valor.ToString("0.00", CultureInfo.InvariantCulture)) : "")
                + Campo("58", "BR") + Campo("59", nome == "" ? "N" : nome) + Campo("60", cidade == "" ? "C" : cidade)
                + Campo("62", Campo("05", "***")) + "6304";
            // "6304" is an id of 63 with a length of 04, covering the four hex digits appended
            // here. Example: a CRC of 0x1A2 is written as "01A2".
            return payload + Crc16(payload).ToString("X4");
        }

        /// <summary>CRC16-CCITT (polynomial 0x1021, initial value 0xFFFF) over the payload's bytes.</summary>
        public static int Crc16(string dados)
        {
            int crc = 0xFFFF;
            foreach (byte b in Encoding.UTF8.GetBytes(dados))
            {
                // Each byte is XORed into the high byte of the register, then shifted out bit by
                // bit. The polynomial is applied whenever bit 15 was set, and the & 0xFFFF keeps
                // the value within 16 bits.
                crc ^= b << 8;
                for (int i = 0; i < 8; i++) crc = (crc & 0x8000) != 0 ? ((crc << 1) ^ 0x1021) & 0xFFFF : (crc << 1) & 0xFFFF;
            }
            return crc;
        }
    }
}
