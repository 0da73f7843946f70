/*
 * Returns the MD5 hash of a string's UTF-8 bytes as lowercase hexadecimal text.
 */
using System;
using System.Text;
using System.Security.Cryptography;


[UnityEngine.NotConvertedAttribute]
[UnityEngine.NotRenamedAttribute]
public static class MD5Wrapper
{
	[UnityEngine.NotRenamedAttribute]
	public static string Md5Sum(string strToEncrypt)
	{
		UTF8Encoding ue = new UTF8Encoding();
		byte[] bytes = ue.GetBytes(strToEncrypt);
		
		// hash bytes
		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		byte[] hashBytes = md5.ComputeHash(bytes);
		md5.Clear();
		
		// Convert the hash bytes to a string (base 16)
		string hashString = "";
		for (int i = 0; i < hashBytes.Length; i++) 
		{
			// Convert.ToString with base 16 drops leading zeros, so the padding turns a byte of 10
			// into "0a" and keeps two characters per byte, 32 in all.
			hashString += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
		}
		
		return hashString.PadLeft(32, '0');
	}
}
