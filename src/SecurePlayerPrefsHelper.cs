/*
 * Wraps PlayerPrefs string storage in AES encryption: each value is encoded as UTF-16, encrypted,
 * and stored as Base64, then decrypted on read. The key and IV are derived with Rfc2898DeriveBytes
 * from the device identifier joined with a fixed suffix, plus a fixed salt, so stored values are
 * tied to that identifier. Encrypt and Decrypt derive the same key and IV on every call.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class SecurePlayerPrefsHelper : PlayerPrefs
{
    /// <summary>
    /// These static readonly values are computed once, when the type is first used.
    /// </summary>
    private static readonly string UUID = SystemInfo.deviceUniqueIdentifier;
    private static readonly string EncryptionKey = String.Concat(UUID, "YOUR_ENCRYPTION_KEY_SUFFIX");
    private static readonly byte[] Salt = Encoding.ASCII.GetBytes("YOUR_SALT_VALUE");
    private static readonly CspParameters CspParams = new CspParameters { KeyContainerName = EncryptionKey };
    private static readonly RSACryptoServiceProvider Provider = new RSACryptoServiceProvider(CspParams);
    
    /// <summary>
    /// These static methods hide PlayerPrefs' own members, so a call made directly through
    /// PlayerPrefs stores and reads plain text.
    /// </summary>
    public static void SetString(string key, string value) {
        PlayerPrefs.SetString(key, Encrypt(value));
    }
    public static string GetString(string key, string defaultValue) {
        // The default value also goes through Decrypt, so it must be empty or valid ciphertext, or
        // Base64 decoding may fail.
        return Decrypt(PlayerPrefs.GetString(key, defaultValue));
    }
    private static string Encrypt(string text) {
        byte[] data = Encoding.Unicode.GetBytes(text);
        using (Aes aes = Aes.Create()) {
            var pdb = new Rfc2898DeriveBytes(EncryptionKey, Salt);
            // The first 32 derived bytes become the AES-256 key and the next 16 become the IV;
            // Decrypt must take them in the same order.
            aes.Key = pdb.GetBytes(32);
            aes.IV = pdb.GetBytes(16);
            using(MemoryStream ms = new MemoryStream()) {
                // Disposing the CryptoStream flushes the final padded block before ms.ToArray
                // reads the result.
                using(var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write)) {
                    cs.Write(data, 0, data.Length);
                }
                text = Convert.ToBase64String(ms.ToArray());
                return text;
            }
        }
    }
    private static string Decrypt(string encryptedText) {
        // An empty stored value returns a single space rather than an empty string.
        if(encryptedText.Length<=0) {
            return " ";
        }
        // Spaces are turned back into '+' characters before Base64 decoding.
        encryptedText = encryptedText.Replace(" ", "+");
        byte[] data = Convert.FromBase64String(encryptedText);
        using(Aes aes = Aes.Create()) {
            var pdb = new Rfc2898DeriveBytes(EncryptionKey, Salt);
            aes.Key = pdb.GetBytes(32);
            aes.IV = pdb.GetBytes(16);
            using(MemoryStream ms = new MemoryStream()) {
                using(var cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Write)) {
                    cs.Write(data, 0, data.Length);
                }
                encryptedText = Encoding.Unicode.GetString(ms.ToArray());
                return encryptedText;
            }
        }
    }
}
