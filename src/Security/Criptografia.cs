namespace Utility.Security
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    public enum CryptProvider
    {
        Rijndael = 0,
        RC2 = 1,
        DES = 2,
        TripleDES = 3
    }

    /// <summary>
    /// Classe utilizada para a criptografia de dados
    /// </summary>
    public class Criptografia
    {
        /// <summary>
        /// One algorithm instance is reused, and Key and IV are overwritten on every call.
        /// Concurrent calls on one instance share this state.
        /// </summary>
        private CryptProvider _cryptProvider;
        private SymmetricAlgorithm _algorithm;

        /// <summary>
        /// The IV length must equal the block size: 16 bytes for Rijndael's default 128-bit block
        /// and 8 bytes for RC2, DES and TripleDES. Encrypt and Decrypt set the same constant IV,
        /// which is why it is not stored in the output.
        /// </summary>
        private void SetIV()
        {
            switch (_cryptProvider)
            {
                case CryptProvider.Rijndael:
                    _algorithm.IV = new byte[] { 0x0F, 0x6F, 0x13, 0x2E, 0x35, 0xC2, 0xCD, 0xF9, 0x05, 0x46, 0x9C, 0xEA, 0xA8, 0x4B, 0x73, 0xCC };
                    break;
                default:
                    _algorithm.IV = new byte[] { 0x0F, 0x6F, 0x13, 0x2E, 0x35, 0xC2, 0xCD, 0xF9 };
                    break;
            }
        }

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        private string _key = string.Empty;

        /// <summary>
        /// Classe utilizada para a criptografia de dados utilizando o Rijndael
        /// </summary>
        public Criptografia()
        {
            // Same as the constructor that takes CryptProvider.Rijndael.
            _algorithm = new RijndaelManaged();
            _algorithm.Mode = CipherMode.CBC;
            _cryptProvider = CryptProvider.Rijndael;
        }

        /// <summary>
        /// Cria uma nova instância do Métodos de criptografia
        /// </summary>
        /// <param name="cryptProvider">Algoritmo de Criptografia</param>
        public Criptografia(CryptProvider cryptProvider)
        {
            // An undefined provider value leaves _algorithm null, and setting Mode then throws.
            switch (cryptProvider)
            {
                case CryptProvider.Rijndael:
                    _algorithm = new RijndaelManaged();
                    _cryptProvider = CryptProvider.Rijndael;
                    break;
                case CryptProvider.RC2:
                    _algorithm = new RC2CryptoServiceProvider();
                    _cryptProvider = CryptProvider.RC2;
                    break;
                case CryptProvider.DES:
                    _algorithm = new DESCryptoServiceProvider();
                    _cryptProvider = CryptProvider.DES;
                    break;
                case CryptProvider.TripleDES:
                    _algorithm = new TripleDESCryptoServiceProvider();
                    _cryptProvider = CryptProvider.TripleDES;
                    break;
            }
            _algorithm.Mode = CipherMode.CBC;
        }

        /// <summary>
        /// Fits the key text to the first legal size range. Longer text is cut to the maximum, and
        /// shorter text is padded with '*' up to a valid size. For Rijndael (128–256 bits, step
        /// 64), 10 characters (80 bits) are padded to 16, and 20 characters (160 bits) to 24.
        /// </summary>
        public virtual byte[] GetKey()
        {
            string saltValue = string.Empty;
            string chave = _key;

            if (_algorithm.LegalKeySizes.Length > 0)
            {
                // Every character counts as 8 bits, so the character count picks the key size.
                int keySize = chave.Length * 8;
                int minSize = _algorithm.LegalKeySizes[0].MinSize;
                int maxSize = _algorithm.LegalKeySizes[0].MaxSize;
                int skipSize = _algorithm.LegalKeySizes[0].SkipSize;

                if (keySize > maxSize)
                {
                    chave = chave.Substring(0, maxSize / 8);
                }
                else if (keySize < maxSize)
                {
                    int validSize = (keySize <= minSize) ? minSize : (keySize - (keySize % skipSize) + skipSize);
                    if (keySize < validSize)
                    {
                        chave = chave.PadRight(validSize / 8, '*');
                    }
                }
            }

            // The derived bytes depend only on the fitted text, so the same Key always gives the
            // same key bytes.
            PasswordDeriveBytes key = new PasswordDeriveBytes(chave, Encoding.ASCII.GetBytes(saltValue));

            // One byte per character, which the fitting above makes a legal key size.
            return key.GetBytes(chave.Length);
        }

        /// <summary>
        /// Função de Criptografia
        /// </summary>
        /// <param name="texto">texto que será criptografado</param>
        public virtual string Encrypt(string texto)
        {
            // Variáveis de apoio
            byte[] bytesCriptografados;
            string resultado;

            // Codifica a senha para ser gravada em um repositorio (array de bytes)
            byte[] stringBytes = Encoding.UTF8.GetBytes(texto);

            // Key and IV are applied on each call, so a change to Key takes effect on the next
            // Encrypt or Decrypt.
            byte[] key = GetKey();

            _algorithm.Key = key;
            SetIV();

            ICryptoTransform encryptor = _algorithm.CreateEncryptor();

            // Cria o objeto de Stream que irá guardar os dados criptografados
            MemoryStream ms = new MemoryStream();
            // Cria o stream de criptografia com base nos dados criptografados
            CryptoStream encryptStream = new CryptoStream(ms, encryptor, CryptoStreamMode.Write);
            // 'executa' a criptografia
            encryptStream.Write(stringBytes, 0, stringBytes.Length);
            //os dados não são gravados até que o buffer de saída esteja cheio ou, neste caso, 
            //até que o Stream de criptografia seja descartado ou sua função Flush seja chamada
            encryptStream.FlushFinalBlock();
            // Grava o array de bytes criptografados
            bytesCriptografados = ms.ToArray();
            // Codifica para ser gravado em disco, etc
            resultado = Convert.ToBase64String(bytesCriptografados, 0, bytesCriptografados.GetLength(0));

            // Base64 of the ciphertext alone. No IV or salt is prepended.
            return resultado;
        }

        /// <summary>
        /// Função de Decriptografia
        /// </summary>
        /// <param name="textoCriptografado">texto que será Decriptografado</param>
        public virtual string Decrypt(string textoCriptografado)
        {
            // Variáveis de apoio
            string resultado;

            // Obtém os dados criptografados
            byte[] bytesCriptografados = Convert.FromBase64String(textoCriptografado);

            byte[] key = GetKey();

            _algorithm.Key = key;
            SetIV();

            ICryptoTransform decryptor = _algorithm.CreateDecryptor();

            // Only failures while decrypting return null. Invalid Base64 has already thrown
            // FormatException above.
            try
            {
                // StreamReader decodes as UTF-8 by default, which matches Encrypt's Encoding.UTF8.
                MemoryStream ms = new MemoryStream(bytesCriptografados, 0, bytesCriptografados.Length);
                // Cria o stream de descriptografia com base nos dados contidos na MemoryStream
                CryptoStream decryptStream = new CryptoStream(ms, decryptor, CryptoStreamMode.Read);
                // Como o StreamReader não trabalha com arrays de bytes, deve-se transformá-los
                // em string. A classe StreamReader o faz.
                StreamReader textoDescriptografado = new StreamReader(decryptStream);
                // Obter a string decriptografada
                resultado = textoDescriptografado.ReadToEnd();
                // fim! string resultado da decriptografia
                return resultado;
            }
            catch
            {
                return null;
            }
        }
    }
}
