namespace sha1
{
	public static class toSha1
	{
		public static string Sha1Sum(string strToEncrypt)
		{
			byte[] bytes = new System.Text.UTF8Encoding().GetBytes(strToEncrypt);
			byte[] hashBytes = System.Security.Cryptography.SHA1.Create().ComputeHash(bytes);
			return System.BitConverter.ToString(hashBytes).Replace("-", "").ToLower();
		}
	}
}
