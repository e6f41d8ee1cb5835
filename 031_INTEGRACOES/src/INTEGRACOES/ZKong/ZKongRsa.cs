using System;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Parameters;

namespace INTEGRACOES.ZKong
{
    /// <summary>
    /// Cifra a senha no login da ZKong com a chave pública RSA (PKCS#1 v1.5,
    /// "RSA/ECB/PKCS1Padding") retornada pelo endpoint getPublicKey.
    /// </summary>
    public static class ZKongRsa
    {
        /// <summary>
        /// Encrypts the login password with the RSA public key from getPublicKey and returns the
        /// ciphertext as Base64; a blank key throws, a null password is encrypted as empty.
        /// </summary>
        public static string EncryptPassword(string publicKeyBase64, string password)
        {
            if (string.IsNullOrWhiteSpace(publicKeyBase64))
                throw new ArgumentNullException(nameof(publicKeyBase64));
            if (password == null) password = string.Empty;

            // The key is Base64 of an encoded public key; surrounding whitespace is trimmed before
            // decoding, and bad Base64 throws FormatException.
            AsymmetricKeyParameter key = PublicKeyFactory.CreateKey(
                Convert.FromBase64String(publicKeyBase64.Trim()));

            IBufferedCipher cipher = CipherUtilities.GetCipher("RSA/ECB/PKCS1Padding");
            cipher.Init(true, key);

            byte[] data = Encoding.UTF8.GetBytes(password);
            // PKCS#1 v1.5 padding takes 11 bytes, so a 1024-bit key holds at most 117 UTF-8 bytes;
            // a longer password makes DoFinal throw.
            byte[] enc = cipher.DoFinal(data);

            return Convert.ToBase64String(enc);
        }
    }
}
