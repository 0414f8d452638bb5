/*
 * Turns UTF-8 text into Base64 AES-CBC ciphertext and back. Both methods decode the shared static
 * Key and IV on every call, so those must already hold Base64 strings for a valid AES key length
 * and a 16-byte IV.
 */
using System.Security.Cryptography;
using System.Text;

namespace EncryptDecrypt;

public class Helper
{
    // Base64 AES key and IV, set at start from the settings Encryption:Key and Encryption:IV.
    public static string Key { get; set; } = "";
    public static string IV { get; set; } = "";

    public static string Encrypt(string text)
    {
        var keyBytes = Convert.FromBase64String(Key);
        var ivBytes = Convert.FromBase64String(IV);
        var body = Encoding.UTF8.GetBytes(text);
        using (var aesManaged = Aes.Create())
        {
            aesManaged.Key = keyBytes;
            aesManaged.IV = ivBytes;
            aesManaged.Mode = CipherMode.CBC;
            // The default PKCS7 padding rounds the output up to whole 16-byte blocks: 5 bytes of
            // text become 16 bytes, and 16 bytes become 32.
            var cipherBytes = aesManaged.CreateEncryptor().TransformFinalBlock(body, 0, body.Length); 
            return Convert.ToBase64String(cipherBytes);
        }
    }


    public static string Decript(string cipherText)
    {
        var keyBytes = Convert.FromBase64String(Key);
        var ivBytes = Convert.FromBase64String(IV);
        var cipherBytes = Convert.FromBase64String(cipherText);
        using (var aesManaged = Aes.Create())
        {
            aesManaged.Key = keyBytes;
            aesManaged.IV = ivBytes;
            aesManaged.Mode = CipherMode.CBC;
            // Ciphertext made with a different Key or IV usually fails the padding check here and
            // throws CryptographicException.
            var body = aesManaged.CreateDecryptor().TransformFinalBlock(cipherBytes, 0, cipherBytes.Length);
            return Encoding.UTF8.GetString(body);
        }
    }
}
