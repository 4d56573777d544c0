// Stand-in for the plug-in kit's CryptoUtil: AES with the key in data/settings.json ("crypto_key", base64).
using System;
using System.Security.Cryptography;
using System.Text;
using RGPlugins;

/// <summary>
/// Encrypts with AES-256-CBC under the settings' "crypto_key"; the text is base64 of the random
/// IV followed by the ciphertext.
/// </summary>
public static class CryptoUtil
{
	static byte[] Key()
	{
		return Convert.FromBase64String(PluginsManager.GetVariableValue("crypto_key"));
	}

	public static string EncryptData(string plainText)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Key = Key();
			aes.GenerateIV();
			byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
			byte[] result = new byte[aes.IV.Length + cipher.Length];
			Buffer.BlockCopy(aes.IV, 0, result, 0, aes.IV.Length);
			Buffer.BlockCopy(cipher, 0, result, aes.IV.Length, cipher.Length);
			return Convert.ToBase64String(result);
		}
	}

	public static string DecryptData(string cipherText)
	{
		byte[] data = Convert.FromBase64String(cipherText);
		using (Aes aes = Aes.Create())
		{
			aes.Key = Key();
			byte[] iv = new byte[16];
			Buffer.BlockCopy(data, 0, iv, 0, iv.Length);
			byte[] cipher = new byte[data.Length - iv.Length];
			Buffer.BlockCopy(data, iv.Length, cipher, 0, cipher.Length);
			return Encoding.UTF8.GetString(aes.DecryptCbc(cipher, iv));
		}
	}
}
