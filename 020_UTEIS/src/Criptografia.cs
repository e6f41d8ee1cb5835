using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UTEIS
{
    /// <summary>
    /// Symmetric encryption of short texts (login passwords, the registration file's fields):
    /// CriptografaTexto gives Base64 text that DescriptografaTexto turns back into the original.
    /// The same text always gives the same result, so a stored value can also be compared as is.
    /// Base64 never holds ';', which the registration file uses between fields.
    /// </summary>
    public class Criptografia
    {
        private const string Frase = "UTEIS.Criptografia";

        private static SymmetricAlgorithm Algoritmo()
        {
            SymmetricAlgorithm alg = Rijndael.Create();
            using (SHA256 sha = SHA256.Create()) alg.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(Frase));
            using (MD5 md5 = MD5.Create()) alg.IV = md5.ComputeHash(Encoding.UTF8.GetBytes(Frase));
            return alg;
        }

        public static string CriptografaTexto(string texto)
        {
            using (SymmetricAlgorithm alg = Algoritmo())
            using (ICryptoTransform t = alg.CreateEncryptor())
            {
                byte[] dados = Encoding.UTF8.GetBytes(texto ?? "");
                return Convert.ToBase64String(t.TransformFinalBlock(dados, 0, dados.Length));
            }
        }

        /// <summary>
        /// Reverses CriptografaTexto. Text that did not come from it (not Base64, or not made with
        /// this key) throws, so it never compares equal to a typed password.
        /// </summary>
        public static string DescriptografaTexto(string texto)
        {
            using (SymmetricAlgorithm alg = Algoritmo())
            using (ICryptoTransform t = alg.CreateDecryptor())
            {
                byte[] dados = Convert.FromBase64String(texto ?? "");
                return Encoding.UTF8.GetString(t.TransformFinalBlock(dados, 0, dados.Length));
            }
        }
    }
}
