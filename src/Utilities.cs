/*
 * Builds an MD5 hex digest of a string with a fixed suffix appended, alongside static string and
 * number fields.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;

public class Utilities
{
    public static string moneyVerifyField = "2sQtVhi5L4";
    public static string carListStrVerifyField = "lX6Me0eLTV";
    public static string playerCarVerifyField = "Uhkqe1jhJi";
    
    public static int randomNumber = 822601;
    public static string randomString = "pRcbIZElHl";
    
    public static string Md5Sum(string strToEncrypt)
    {
        // The suffix is appended before hashing, so the digest differs from a plain MD5 of the
        // input.
        strToEncrypt = strToEncrypt + randomString + string.Empty;
        UTF8Encoding ue = new UTF8Encoding();
        byte[] bytes = ue.GetBytes(strToEncrypt);

        // hash bytes
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] hashBytes = md5.ComputeHash(bytes);

        // Convert the hashed bytes to a string (base 16)
        string hashString = string.Empty;

        for (int i = 0; i < hashBytes.Length; i++)
        {
            // Each byte becomes two lowercase hex digits, e.g. 10 gives "a", padded to "0a".
            hashString += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
        }

        // Sixteen MD5 bytes already give 32 characters, so this padding leaves the result
        // unchanged.
        return hashString.PadLeft(32, '0');
    }
}
