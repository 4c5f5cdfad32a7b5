/*
 * Returns the SHA-1 of a string's UTF-8 bytes as 40 lowercase hex digits, with the separating
 * dashes removed.
 */
namespace sha1
{
	public static class toSha1
	{
		public static string Sha1Sum(string strToEncrypt)
		{
			byte[] bytes = new System.Text.UTF8Encoding().GetBytes(strToEncrypt);
			using (System.Security.Cryptography.SHA1 sha = System.Security.Cryptography.SHA1.Create())
				return System.BitConverter.ToString(sha.ComputeHash(bytes)).Replace("-", "").ToLower();
		}
	}
}
