/*
 * Hashes strings or files with MD5 and renders the 16-byte digest as 32 lowercase hex characters.
 * The short form is a 6-character code made of the first three and last three of those characters.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace MU.Tool
{
public class Md5Helper
{
	public Md5Helper()
	{
	}

	public static string GetEncryptCode(string InStr)
	{
		MD5 mD5CryptoServiceProvider = new MD5CryptoServiceProvider();
		byte[] array = mD5CryptoServiceProvider.ComputeHash(Encoding.UTF8.GetBytes(InStr));
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < array.Length; i++)
		{
			// "x2" gives two zero-padded lowercase hex digits per byte, so byte 10 becomes "0a".
			stringBuilder.Append(array[i].ToString("x2"));
		}
		return stringBuilder.ToString();
	}

	public static string GetEncryptCodeWith6Char(string InStr)
	{
		MD5 mD5CryptoServiceProvider = new MD5CryptoServiceProvider();
		byte[] array = mD5CryptoServiceProvider.ComputeHash(Encoding.UTF8.GetBytes(InStr));
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < array.Length; i++)
		{
			stringBuilder.Append(array[i].ToString("x2"));
		}
		string text = stringBuilder.ToString();
		// For a hex digest "0123…cdef", the short code is "012def".
		return text.Substring(0, 3) + text.Substring(text.Length - 3, 3);
	}

	public static string GetEncryptFileCodeWith6Char(string path)
	{
		if (!File.Exists(path))
		{
			return null;
		}
		// Hashes the file's text as read back and re-encoded to UTF-8, not its raw bytes. A file
		// with a byte-order mark can therefore give a different code than GetFileMd5. A missing
		// file yields null.
		string encryptCode = File.ReadAllText(path);
		string encryptCode2 = Md5Helper.GetEncryptCode(encryptCode);
		return encryptCode2.Substring(0, 3) + encryptCode2.Substring(encryptCode2.Length - 3, 3);
	}

	public static string GetFileMd5(string path)
	{
		FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
		if (fileStream == null)
		{
			Debug.Log("Error file:" + path);
		}
		MD5 mD5CryptoServiceProvider = new MD5CryptoServiceProvider();
		byte[] array = mD5CryptoServiceProvider.ComputeHash(fileStream);
		fileStream.Close();
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < array.Length; i++)
		{
			stringBuilder.Append(array[i].ToString("x2"));
		}
		return stringBuilder.ToString();
	}
}
}
