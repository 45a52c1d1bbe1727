// Part of the device STAND-IN (see Device.cs): its data tags, the named texts (XML, JSON, plain text) that DataTag
// and RecordCollection read and write. "input.{i}.info" answers "name;full name;longest value in bytes" ("none" past
// the last tag); the full name is rights.kind, with r(ead), w(rite) and d(elete) rights. "input.{name}.part.{n}"
// answers part n of the value's UTF-8 bytes in hex, and an empty value past the last part. A value is written in
// parts: "input.write.open name", then "input.write name, HEX" for each part, then "input.write.close name" stores
// it; "input.discard name" empties it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using App.Controls;
using App.Strings;

namespace DeviceStandIn
{
    public sealed partial class Device
    {
        private const int PartLength = 128;

        private readonly List<string[]> dataTags = new List<string[]>
        {
            new[] { "config", "rw.xml", "1024", "<config><site>Lab 1</site><interval unit=\"s\">10</interval><channels><channel id=\"1\">pressure</channel><channel id=\"2\">flow</channel></channels></config>" },
            new[] { "limits", "rw.json", "512", "{ \"pressure\": { \"max\": 6.5, \"unit\": \"bar\" }, \"flow\": { \"max\": 120 }, \"alarm\": true }" },
            new[] { "notes", "rwd.txt", "256", "Serviced on 2024-03-01." },
            new[] { "calibration", "r.xml", "512", "<calibration><date>2024-03-01</date><offset>0.02</offset></calibration>" },
        };

        private readonly Dictionary<string, StringBuilder> openWrites = new Dictionary<string, StringBuilder>();

        /// <summary>The value of a data tag, or null when there is no tag of that name.</summary>
        public string DataTagValue(string name)
        {
            lock (dataTags) return dataTags.FirstOrDefault(t => t[0] == name)?[3];
        }

        /// <summary>The answer to a data tag request, or null when the request is not about data tags.</summary>
        private FramedMessage AnswerDataTag(FramedMessage request)
        {
            string key = request.Key2, value = request.Value2;
            lock (dataTags)
            {
                string text;
                if (Parse(StringTable.CachedText846(), key) is Match info)
                {
                    int index = int.Parse(info.Groups[1].Value);
                    text = index < dataTags.Count ? string.Join(";", dataTags[index].Take(3)) : StringTable.GetString819();
                }
                else if (Parse(StringTable.CachedText923(), key) is Match part)
                {
                    string hex = ToHex(DataTagValue(part.Groups[1].Value) ?? string.Empty);
                    int start = int.Parse(part.Groups[2].Value) * PartLength;
                    text = start < hex.Length ? hex.Substring(start, Math.Min(PartLength, hex.Length - start)) : string.Empty;
                }
                else if (key + " " == StringTable.CachedText927())
                    text = Reply(() => openWrites[value] = new StringBuilder());
                else if (key + " " == StringTable.CachedText928())
                {
                    string[] pair = value.Split(new[] { StringTable.GetString119() }, 2, StringSplitOptions.None);
                    text = Reply(() => openWrites[pair[0]].Append(pair[1]));
                }
                else if (key + " " == StringTable.CachedText929())
                    text = Reply(() => Store(value, Encoding.UTF8.GetString(FromHex(openWrites[value].ToString()))));
                else if (key + " " == StringTable.CachedText931())
                    text = Reply(() => Store(value, string.Empty));
                else
                    return null;
                return new FramedMessage(request.Kind2, key, text);
            }
        }

        /// <summary>"ok" when the action finds its tag and open write, else "error".</summary>
        private static string Reply(Action action)
        {
            try
            {
                action();
                return FramedMessage.OkText;
            }
            catch (KeyNotFoundException)
            {
                return FramedMessage.ErrorText;
            }
        }

        private void Store(string name, string value)
        {
            var tag = dataTags.FirstOrDefault(t => t[0] == name) ?? throw new KeyNotFoundException(name);
            tag[3] = value;
            openWrites.Remove(name);
        }

        /// <summary>Matches a key against a key format of the string table ("input.{0}.part.{1}").</summary>
        private static Match Parse(string format, string key)
        {
            var match = Regex.Match(key, "^" + Regex.Escape(format).Replace(@"\{0}", "(.+?)").Replace(@"\{1}", @"(\d+)") + "$");
            return match.Success ? match : null;
        }

        private static string ToHex(string text) => BitConverter.ToString(Encoding.UTF8.GetBytes(text)).Replace("-", string.Empty);

        private static byte[] FromHex(string hex) => Enumerable.Range(0, hex.Length / 2).Select(i => byte.Parse(hex.Substring(2 * i, 2), System.Globalization.NumberStyles.HexNumber)).ToArray();
    }
}
