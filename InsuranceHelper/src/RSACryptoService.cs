using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace InsuranceHelper
{
    /// <summary>
    /// RSA with keys given as base64 DER (the public key as an X.509 SubjectPublicKeyInfo).
    /// </summary>
    public class RSACryptoService
    {
        private readonly RSAParameters publicKey;

        public RSACryptoService(string privateKey, string publicKey)
        {
            this.publicKey = ReadPublicKey(Convert.FromBase64String(publicKey));
        }

        /// <summary>
        /// Encrypts the UTF-8 text with the public key (PKCS#1 v1.5), as base64.
        /// </summary>
        public string Encrypt(string text)
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(publicKey);
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), false));
            }
        }

        // SubjectPublicKeyInfo ::= SEQUENCE { SEQUENCE { oid, params }, BIT STRING { SEQUENCE { modulus, exponent } } }
        private static RSAParameters ReadPublicKey(byte[] der)
        {
            var r = new BinaryReader(new MemoryStream(der));
            Expect(r, 0x30); Length(r);
            Expect(r, 0x30); r.ReadBytes(Length(r));
            Expect(r, 0x03); Length(r); r.ReadByte();
            Expect(r, 0x30); Length(r);
            return new RSAParameters { Modulus = Integer(r), Exponent = Integer(r) };
        }

        private static void Expect(BinaryReader r, byte tag)
        {
            if (r.ReadByte() != tag) throw new CryptographicException("公钥格式错误");
        }

        private static int Length(BinaryReader r)
        {
            int b = r.ReadByte();
            if (b < 0x80) return b;
            int len = 0;
            for (int i = 0; i < (b & 0x7f); i++) len = (len << 8) | r.ReadByte();
            return len;
        }

        private static byte[] Integer(BinaryReader r)
        {
            Expect(r, 0x02);
            byte[] value = r.ReadBytes(Length(r));
            int skip = 0;
            while (skip < value.Length - 1 && value[skip] == 0) skip++;
            byte[] result = new byte[value.Length - skip];
            Array.Copy(value, skip, result, 0, result.Length);
            return result;
        }
    }
}
