/*
 * String helpers for DES encryption with Base64 text and for MD5 hex digests. Both DES methods
 * take the first eight characters of the key, as UTF-8, as the key, and use the fixed Keys array
 * as the IV. Any failure in either DES method returns the input unchanged. GetMD5_32 returns the
 * full 32-character lowercase hex digest; GetMd5_16 returns 16 uppercase hex characters from the
 * middle of the digest.
 */
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System;

public class StringEncryption
{
	static byte[] Keys = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
	
	public static string EncryptDES(string encryptString, string encryptKey)
	{
		try
		{            
			// A key shorter than eight characters throws here, and so does one whose first eight
			// characters need more than eight UTF-8 bytes; either way the catch returns
			// encryptString as it is.
			byte[] rgbKey = Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));
			byte[] rgbIV = Keys;
			byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);

			DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();

			MemoryStream mStream = new MemoryStream();

			CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);

			cStream.Write(inputByteArray, 0, inputByteArray.Length);

			// FlushFinalBlock writes the padded final block before the stream is read out.
			cStream.FlushFinalBlock();
			cStream.Close();

			return Convert.ToBase64String(mStream.ToArray());
		}
		catch
		{
			return encryptString;
		}
	}

	public static string DecryptDES(string decryptString, string decryptKey)
	{
		try 
		{
			byte[] rgbKey = Encoding.UTF8.GetBytes(decryptKey.Substring(0, 8));
			byte[] rgbIV = Keys;
			// Input that is not valid Base64, or that fails to decrypt, falls through to the catch
			// and comes back unchanged.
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
	public static string GetMD5_32(string s, string _input_charset)
	{
		MD5 md5 = new MD5CryptoServiceProvider();
		byte[] t = md5.ComputeHash(System.Text.Encoding.GetEncoding(_input_charset).GetBytes(s));
		StringBuilder sb = new StringBuilder(32);
		for (int i = 0; i < t.Length; i++)
		{
			// Each byte becomes two lowercase hex digits, with single digits padded, so 10 becomes
			// 0a.
			sb.Append(t[i].ToString("x").PadLeft(2, '0'));
		}
		return sb.ToString();
	}
	
	/// <summary>
	/// 获取字符串的MD5值
	/// </summary>
	/// <param name="ConvertString">原字符串</param>
	/// <returns>MD5值</returns>
	public static string GetMd5_16(string ConvertString)
	{
		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		// Takes digest bytes 4 through 11 as dash-separated uppercase pairs, then removes the
		// dashes to leave 16 characters. Unlike GetMD5_32, it uses the platform default encoding.
		string t2 = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.Default.GetBytes(ConvertString)), 4, 8);
		t2 = t2.Replace("-", string.Empty);
		return t2;
	}
}
