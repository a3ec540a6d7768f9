using System;
using System.Security.Cryptography;
using System.Text;

namespace RSSCommon.PropertyEditor.PasswordEditor
{
	/// <summary>
	/// Keeps passwords encrypted for the current user, and hashes them for blogs that want a hash.
	/// </summary>
	public class PasswordProvider
	{
		public static string Encrypt(string password)
		{
			byte[] data = Encoding.UTF8.GetBytes(password ?? string.Empty);
			return Convert.ToBase64String(ProtectedData.Protect(data, null, DataProtectionScope.CurrentUser));
		}

		/// <summary>
		/// Gives back what Encrypt took; an empty value stands for no password.
		/// </summary>
		public static string Decrypt(string encrypted)
		{
			if (string.IsNullOrEmpty(encrypted))
				return string.Empty;

			byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(encrypted), null, DataProtectionScope.CurrentUser);
			return Encoding.UTF8.GetString(data);
		}

		/// <summary>
		/// The MD5 digest of the password as lower-case hex.
		/// </summary>
		public static string Hash(string password)
		{
			using (MD5 md5 = new MD5CryptoServiceProvider())
			{
				byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(password));
				return BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
			}
		}
	}
}
