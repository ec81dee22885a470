using System;
using System.Security.Cryptography;
using System.Text;

namespace CodeGeneratorPro.Users
	// Encrypts and decrypts strings so that only the current user can read them
{
	public class DataProtection
	{
		public enum Store { User }

		public static string Encrypt(string data, Store store)
		{
			byte[] encrypted = ProtectedData.Protect(Encoding.UTF8.GetBytes(data), null, DataProtectionScope.CurrentUser);
			return Convert.ToBase64String(encrypted);
		}

		public static string Decrypt(string data, Store store)
		{
			byte[] decrypted = ProtectedData.Unprotect(Convert.FromBase64String(data), null, DataProtectionScope.CurrentUser);
			return Encoding.UTF8.GetString(decrypted);
		}
	}
}
