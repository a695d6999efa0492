/*
 * Encrypts strings with AES and writes the ciphertext as decimal byte values joined by hyphens;
 * Decryption parses that form back to the plain text. The key is the ASCII bytes of the given
 * text, and the IV is the key's first sixteen bytes in reverse order. So the same key text always
 * gives the same IV, and two instances built from it can read each other's output.
 */
using System.Numerics;
using System.Security.Cryptography;
using System.Text;

namespace WellaRex.Reports;

public class AESEncryption
{
    private byte[] Key;

    private byte[] IV;

    /// <summary>
    /// AES accepts the key text only if it gives 16, 24 or 32 ASCII bytes, and fewer than 16
    /// already fails here when building the IV.
    /// </summary>
    public AESEncryption(string EncryptionKey32Char)
    {
        Key = Encoding.ASCII.GetBytes(EncryptionKey32Char);
        IV = new byte[16];

        for (int i = 0; i < 16; i++)
        {
            // Example: IV[0] is Key[15] and IV[15] is Key[0].
            IV[i] = Key[15 - i];
        }
    }

    public string Encryption(string plainText)
    {
        string str = string.Empty;
        byte[] array = EncryptStringToBytes_Aes(plainText);
        for (int i = 0; i < array.Length; i++)
        {
            // Example: bytes 7, 200 and 13 become "7-200-13-", and the trailing hyphen is trimmed
            // below.
            str = str + array[i].ToString() + "-";
        }

        return str.TrimEnd('-');
    }

    public string Decryption(string cipherText)
    {
        // Each hyphen-separated part must parse as a byte from 0 to 255, so an empty input or a
        // stray part throws FormatException.
        byte[] cipherText2 = cipherText.Split('-').ToList().ConvertAll(x => byte.Parse(x)).ToArray();

        return DecryptStringFromBytes_Aes(cipherText2);
    }

    private byte[] EncryptStringToBytes_Aes(string plainText)
    {
        // An empty string is rejected the same way as null.
        if (plainText == null || plainText.Length <= 0)
        {
            throw new ArgumentNullException("plainText");
        }

        if (Key == null || Key.Length == 0)
        {
            throw new ArgumentNullException("Key");
        }

        if (IV == null || IV.Length == 0)
        {
            throw new ArgumentNullException("IV");
        }

        byte[] result;
        using (Aes aes = Aes.Create())
        {
            aes.Key = Key;
            aes.IV = IV;
            ICryptoTransform transform = aes.CreateEncryptor(aes.Key, aes.IV);
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (CryptoStream stream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write))
                {
                    using (StreamWriter streamWriter = new StreamWriter(stream))
                    {
                        streamWriter.Write(plainText);
                    }

                    // The array is read only after the writer is disposed, because disposing it
                    // flushes the last padded block; MemoryStream.ToArray still works once the
                    // stream is closed.
                    result = memoryStream.ToArray();
                }
            }
        }

        return result;
    }

    private string DecryptStringFromBytes_Aes(byte[] cipherText)
    {
        if (cipherText == null || cipherText.Length == 0)
        {
            throw new ArgumentNullException("cipherText");
        }

        if (Key == null || Key.Length == 0)
        {
            throw new ArgumentNullException("Key");
        }

        if (IV == null || IV.Length == 0)
        {
            throw new ArgumentNullException("IV");
        }

        string result = null;
        using (Aes aes = Aes.Create())
        {
            aes.Key = Key;
            aes.IV = IV;
            ICryptoTransform transform = aes.CreateDecryptor(aes.Key, aes.IV);
            using (MemoryStream stream = new MemoryStream(cipherText))
            {
                using (CryptoStream stream2 = new CryptoStream(stream, transform, CryptoStreamMode.Read))
                {
                    using (StreamReader streamReader = new StreamReader(stream2))
                    {
                        result = streamReader.ReadToEnd();
                    }
                }
            }
        }

        return result;
    }

    public string ConvertToHexa(string st)
    {
        // Joins the decimal parts into one number, so byte boundaries are lost and the hex can't
        // be mapped back to bytes. Example: "7-200-13" becomes 720013, giving "0AFC8D", where
        // BigInteger adds the leading 0 to keep the value positive.
        return BigInteger.Parse(st.Replace("-", "")).ToString("X");
    }
}
