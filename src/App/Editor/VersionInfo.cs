/*
 * Builds a version label from the first two dot-separated parts of a StringTable string.
 */
using App.Strings;

namespace App.Editor
{
	internal static class VersionInfo
	{
		internal const string VersionNumber = "6.03.041";

		internal static string GetVersionLabel()
		{
			// Fewer than two parts makes array[1] throw IndexOutOfRangeException.
			string[] array = StringTable.GetString72().Split('.');
			string text = array[0] + StringTable.GetString73() + array[1];
			return text;
		}
	}
}
