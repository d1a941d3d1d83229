/*
 * Cuts a string to at most maxLength characters and returns null or empty input unchanged.
 */
namespace RenmeRel
{
	public static class StringExt
	{
		public static string Truncate(this string value, int maxLength)
		{
			if (string.IsNullOrEmpty(value)) return value;
			return value.Length <= maxLength ? value : value.Substring(0, maxLength);
		}
	}
}
