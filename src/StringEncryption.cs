/*
 * Converts strings to and from Base64-encoded DES ciphertext, using a fixed key string and a fixed
 * IV held in static fields, with UTF-8 as the text encoding in both directions. Any exception in
 * either direction is swallowed and the input string is returned unchanged, so a caller cannot
 * tell a failure from a successful result.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using UnityEngine;

public class StringEncryption
{
    //密钥
    private static byte[] Keys = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };

    //加密密钥
    private static string encrypt_key = "CHANGEME";

    public static string EncryptDES(string encryptString)
    {
        try
        {
            // DES takes an 8-byte key, so only the first eight characters are used. A key shorter
            // than eight characters makes Substring throw, and the input comes back unchanged.
            byte[] rgbKey = Encoding.UTF8.GetBytes(encrypt_key.Substring(0, 8));
            byte[] rgbIV = Keys;
            byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
            DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
            MemoryStream mStream = new MemoryStream();
            CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
            cStream.Write(inputByteArray, 0, inputByteArray.Length);
            cStream.FlushFinalBlock();
            cStream.Close();
            return Convert.ToBase64String(mStream.ToArray());
        }
        catch
        {
            return encryptString;
        }
    }

    public static string DecryptDES(string decryptString)
    {
        try
        {
            byte[] rgbKey = Encoding.UTF8.GetBytes(encrypt_key);
            byte[] rgbIV = Keys;
            // Input that is not valid Base64 throws here, and the catch returns it unchanged.
            byte[] inputByteArray = Convert.FromBase64String(decryptString);
            DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
            MemoryStream mStream = new MemoryStream();
            CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
            cStream.Write(inputByteArray, 0, inputByteArray.Length);
            cStream.FlushFinalBlock();
            cStream.Close();
            return Encoding.UTF8.GetString(mStream.ToArray()); 
           
        }
        catch
        {
            return decryptString;
        }
    }
}
