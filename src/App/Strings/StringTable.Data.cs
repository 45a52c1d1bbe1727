using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace App.Strings
{
    /// <summary>
    /// The string table's data: StringTable.json (an embedded resource) holds one string per index, in index
    /// order; their UTF-8 bytes, end to end, are the data that each getter decodes from its offset and length.
    /// </summary>
    internal partial class StringTable
    {
        private static readonly string[] Strings = Load();

        private static readonly byte[] Data = Encoding.UTF8.GetBytes(string.Concat(Strings));

        private static readonly string[] Cache = new string[Strings.Length];

        private static string[] Load()
        {
            using (var stream = typeof(StringTable).Assembly.GetManifestResourceStream("App.Strings.StringTable.json"))
            using (var reader = new StreamReader(stream, Encoding.UTF8))
                return JsonConvert.DeserializeObject<string[]>(reader.ReadToEnd());
        }

        private static string DecodeAndCache(int index, int offset, int length)
        {
            return Cache[index] = Encoding.UTF8.GetString(Data, offset, length);
        }
    }
}
