/*
 * Returns the MD5 hash of the string's UTF-8 bytes as 32 lowercase hex characters.
 */
using UnityEngine;
using System;
using System.Text;
using System.Security.Cryptography;

[NotConvertedAttribute]
[NotRenamedAttribute]
public static class MD5Wrapper {
	
	[NotRenamedAttribute]
	public static string Md5Sum(string strToEncrypt) {
 
		UTF8Encoding ue = new UTF8Encoding();
		byte[] bytes = ue.GetBytes(strToEncrypt);
 
		// hash bytes
		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		byte[] hashBytes = md5.ComputeHash(bytes);
		md5.Clear();
 
		// Convert the hash bytes to a string (base 16)
		string hashString = "";
 
		for (int i = 0; i < hashBytes.Length; i++) {
			// Pads each byte to two hex digits, so 0x0a becomes "0a" rather than "a".
			hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
		}
 
		return hashString.PadLeft(32, '0');
	}
}
