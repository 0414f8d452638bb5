using System.Security.Cryptography;
using System.Text;
using Convert = System.Convert;

namespace EncryptDecrypt;

public class Helper
{
    // Base64 AES key and IV, set at start from the settings Encryption:Key and Encryption:IV.
    public static string Key { get; set; } = "";
    public static string IV { get; set; } = "";

    public static string Encrypt(string text)
    {
        string key = Key;
        string iv = IV;
        var keyBytes = Convert.FromBase64String(key);
        var ivBytes = Convert.FromBase64String(iv);
        var body = Encoding.UTF8.GetBytes(text);
        using (var aesManaged = Aes.Create())
        {
            aesManaged.Key = keyBytes;
            aesManaged.IV = ivBytes;
            aesManaged.Mode = CipherMode.CBC;
            var securityKey = aesManaged.CreateEncryptor().TransformFinalBlock(body, 0, body.Length); 
            return Convert.ToBase64String(securityKey);
        }
    }


    public static string Decript(string securityKey)
    {
        string key = Key;
        string iv = IV;
        var keyBytes = Convert.FromBase64String(key);
        var ivBytes = Convert.FromBase64String(iv);
        var fromBase64String = Convert.FromBase64String(securityKey);
        using (var aesManaged = Aes.Create())
        {
            aesManaged.Key = keyBytes;
            aesManaged.IV = ivBytes;
            aesManaged.Mode = CipherMode.CBC;
            var transformFinalBlock = aesManaged.CreateDecryptor().TransformFinalBlock(fromBase64String, 0, fromBase64String.Length);
            return Encoding.UTF8.GetString(transformFinalBlock);
        }
    }
}
