/*
 * Encrypts and decrypts strings with AES-256 in CBC mode with PKCS7 padding, and carries the
 * ciphertext as Base64 text. The two UbRrn methods pass a fixed key and vector to the general
 * methods. When encryption or decryption throws, they return their input unchanged, so callers get
 * a string back instead of an exception.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Alromex.Crypto
{
    public static class AlromexCrypto
    {
        public static String UbRrnEncrypt(String plainText)
        {
            // The input is the fallback result: if encryption throws, for example on null input,
            // the caller gets the plain text back.
            String reMsg = plainText;

            try
            {
              reMsg = CryptoEncryptAes256("REPLACE_WITH_32_CHAR_SECRET_KEY!", "0000000000000000", plainText);
            }
            catch (Exception ex)
            {
            }

            return reMsg;
        }

        public static String UbRrnDecrypt(String encryptedText)
        {
            // Null and empty input is returned as is and never reaches the Base64 decoder.
            if (string.IsNullOrEmpty(encryptedText))
            {
                return encryptedText;
            }

            // Valid ciphertext is never this short: even empty plain text pads to one 16-byte
            // block, which is 24 Base64 characters.
            if (encryptedText.Length < 10)
            {
                return encryptedText;
            }

            try
            {
                return CryptoDecryptAes256("REPLACE_WITH_32_CHAR_SECRET_KEY!", "0000000000000000", encryptedText);
            }
            catch (Exception ex) { }

            return encryptedText;
        }


        /// <param name="key">Key : 32 자리</param>
        /// <param name="vector">Vector : 16 자리</param>
        /// <param name="plainText">평문</param>
        public static String CryptoEncryptAes256(String key, String vector, String plainText)
        {
            byte[] arrByte;
            // PKCS7 always adds padding, so n plain bytes become 16*(n/16+1) cipher bytes. For
            // example, 5 bytes become 16 and 16 bytes become 32.
            byte[] arrPlainText = System.Text.Encoding.UTF8.GetBytes(plainText);
            RijndaelManaged oRjMng = new RijndaelManaged();
            oRjMng.KeySize = 256;
            oRjMng.BlockSize = 128;
            oRjMng.Mode = CipherMode.CBC;
            oRjMng.Padding = PaddingMode.PKCS7;
            // The UTF-8 bytes of the key must number 32 and those of the vector 16. Otherwise
            // setting Key or IV throws.
            oRjMng.Key = Encoding.UTF8.GetBytes(key);
            oRjMng.IV = Encoding.UTF8.GetBytes(vector);

            ICryptoTransform encryptor = oRjMng.CreateEncryptor(oRjMng.Key, oRjMng.IV);
            using (MemoryStream oMemoryStream = new MemoryStream())
            {
                using (CryptoStream oCryptStream = new CryptoStream(oMemoryStream, encryptor, CryptoStreamMode.Write))
                {
                    oCryptStream.Write(arrPlainText, 0, arrPlainText.Length);
                    // Writing the final padded block is needed before the stream is read. Without
                    // it, the last block would be missing from the output.
                    oCryptStream.FlushFinalBlock();
                    oCryptStream.Close();
                }
                arrByte = oMemoryStream.ToArray();
                oMemoryStream.Close();
            }

            return System.Convert.ToBase64String(arrByte);
        }

        /// <param name="key">Key : 32 자리</param>
        /// <param name="vector">Vector : 16 자리</param>
        /// <param name="encryptedText">암호문</param>
        public static String CryptoDecryptAes256(String key, String vector, String encryptedText)
        {
            String reMsg = encryptedText;

            try
            {
                // Input that is not Base64 throws here, and the catch below returns it unchanged.
                byte[] arrCipher = System.Convert.FromBase64String(encryptedText);

                RijndaelManaged oRjMng = new RijndaelManaged();
                oRjMng.KeySize = 256;
                oRjMng.BlockSize = 128;
                oRjMng.Mode = CipherMode.CBC;
                oRjMng.Padding = PaddingMode.PKCS7;
                oRjMng.Key = Encoding.UTF8.GetBytes(key);
                oRjMng.IV = Encoding.UTF8.GetBytes(vector);

                ICryptoTransform decryptor = oRjMng.CreateDecryptor(oRjMng.Key, oRjMng.IV);
                using (MemoryStream oMemoryStream = new MemoryStream(arrCipher))
                {
                    using (CryptoStream oCryptStream = new CryptoStream(oMemoryStream, decryptor, CryptoStreamMode.Read))
                    {
                        // The plain text is never longer than the ciphertext, so a buffer of the
                        // cipher length is large enough. The count returned by Read bounds the
                        // decoded string.
                        byte[] arrPlainText = new byte[arrCipher.Length];
                        int intPlainTextLength = oCryptStream.Read(arrPlainText, 0, arrPlainText.Length);
                        reMsg = System.Text.Encoding.UTF8.GetString(arrPlainText, 0, intPlainTextLength);
                        oCryptStream.Close();
                    }
                    oMemoryStream.Close();
                }

                return reMsg;
            }
            catch (Exception ex)
            {
            }

            // Reached only after an exception, when reMsg still holds the original ciphertext.
            return reMsg;
        }
    }
}
