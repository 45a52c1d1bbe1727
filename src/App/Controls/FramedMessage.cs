/*
 * Represents one key/value message and converts it to and from a byte frame laid out as SOH, the
 * connection-kind code, STX, the UTF-8 key/value pair, ETX, a checksum field that parsing reads as
 * eight characters, and EOT. The typed properties all read and write the single Value2 string,
 * either as one flag, integer or real, or as a semicolon-separated list. ToByteList assembles the
 * frame and checks its length; ParseBytes checks length, marker positions and the kind code,
 * splits the pair and recomputes the checksum to compare with the received one. Because Checksum
 * hashes the kind code and pair, any change to Kind2, Key2 or Value2 changes the frame trailer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using App.Editor;
using App.Strings;

namespace App.Controls {
    // Packet class. Notes:
    // 1) Keys are capped to 32 characters
    // 2) Values are capped to 256 characters
    // 3) Packet bytes are capped from 21 (middle values blank) to 309 (middle values at their maximum lengths)
    [DebuggerDisplay("{DebuggerDisplayString}")]
    public class FramedMessage {
        // ASCII control characters
        public const char SohChar = (char)0x01; // Start of Heading
        public const char StxChar = (char)0x02; // Start of Text
        public const char EtxChar = (char)0x03; // End of Text
        public const char EotChar = (char)0x04; // End of Transmission
        public const char SpaceChar = (char)0x20; // Space / Separator
        public const char SemicolonChar = (char)0x3B; // Semicolon / Element Separator

        // ASCII control bytes
        public const byte SohByte = (byte)SohChar;
        public const byte StxByte = (byte)StxChar;
        public const byte EtxByte = (byte)EtxChar;
        public const byte EotByte = (byte)EotChar;
        public const byte SpaceByte = (byte)SpaceChar;
        public const byte SemicolonByte = (byte)SemicolonChar;

        // Textual representations of bytes
        public const string SohText = "[SOH]";
        public const string StxText = "[SOT]";
        public const string EtxText = "[ETX]";
        public const string EotText = "[EOT]";

        // Packet size constants (byte)
        public const int MinLength = 21;
        public const int MaxLength = 309;

        // Message constants
        public const string NoneText = "none";
        public const string OkText = "ok";
        public const string ErrorText = "error";
        public const string TrueText = "true";
        public const string FalseText = "false";

        // Parameter helpers
        public IReadOnlyList<string> StringItems {
            // An empty or null Value2 gives an empty list rather than one empty item; otherwise
            // Value2 is split on SemicolonChar, so "a;;b" yields three items with an empty middle
            // one.
            get { if (string.IsNullOrEmpty(Value2)) return new List<string>(); else { string[] parts = Value2.Split(new char[] { SemicolonChar }); return new List<string>(parts); } }
            // Rebuilds Value2 from scratch with a StringTable separator between items; an empty
            // list leaves Value2 empty.
            set { Value2 = string.Empty; for (int i = 0; i < value.Count; i++) { if (0 != i) Value2 = Value2 + StringTable.GetString119(); Value2 = Value2 + value[i]; } }
        }
        public List<bool> BoolItems {
            // Each item must exactly equal one of the two StringTable texts that Flag also uses;
            // any other item, including an empty one from a doubled separator, throws
            // FormatException quoting the whole Value2.
            get { List<bool> items = new List<bool>(); foreach (string item in StringItems) { if (StringTable.GetString31() == item) items.Add(true); else if (StringTable.GetString30() == item) items.Add(false); else throw new FormatException(StringTable.GetString47() + Value2 + StringTable.GetString695()); } return items; }
            set { Value2 = string.Empty; for (int i = 0; i < value.Count; i++) { if (0 != i) Value2 = Value2 + StringTable.GetString119(); Value2 = Value2 + (value[i] ? StringTable.GetString31() : StringTable.GetString30()); } }
        }
        public List<int> IntItems {
            // Items parse with int.TryParse under the current culture; one bad item fails the
            // whole list with FormatException.
            get { List<int> items = new List<int>(); foreach (string item in StringItems) { if (int.TryParse(item, out int number)) items.Add(number); else throw new FormatException(StringTable.GetString47() + Value2 + StringTable.GetString696()); } return items; }
            set { Value2 = string.Empty; for (int i = 0; i < value.Count; i++) { if (0 != i) Value2 = Value2 + StringTable.GetString119(); Value2 = Value2 + value[i].ToString(); } }
        }
        public List<long> LongItems {
            // Same rules as IntItems but with long range, so values too large for IntItems parse
            // here.
            get { List<long> items = new List<long>(); foreach (string item in StringItems) { if (long.TryParse(item, out long number)) items.Add(number); else throw new FormatException(StringTable.GetString47() + Value2 + StringTable.GetString697()); } return items; }
            set { Value2 = string.Empty; for (int i = 0; i < value.Count; i++) { if (0 != i) Value2 = Value2 + StringTable.GetString119(); Value2 = Value2 + value[i].ToString(); } }
        }
        public List<double> DoubleItems {
            // Parsing uses NumberStyles.Float with the invariant culture, so the decimal mark is
            // '.' whatever the machine locale; the setter also formats with the invariant culture
            // and a StringTable format string, so written and read text agree.
            get { List<double> items = new List<double>(); foreach (string item in StringItems) { System.Globalization.NumberStyles styles = System.Globalization.NumberStyles.Float; System.Globalization.NumberFormatInfo format = System.Globalization.NumberFormatInfo.InvariantInfo; if (double.TryParse(item, styles, format, out double number)) items.Add(number); else throw new FormatException(StringTable.GetString47() + Value2 + StringTable.GetString698()); } return items; }
            set { Value2 = string.Empty; for (int i = 0; i < value.Count; i++) { if (0 != i) Value2 = Value2 + StringTable.GetString119(); Value2 = Value2 + value[i].ToString(StringTable.GetString32(), System.Globalization.NumberFormatInfo.InvariantInfo); } }
        }
        public bool Flag {
            // Whole-value exact match against the same two texts as BoolItems, so differences in
            // case or whitespace throw FormatException.
            get { if (StringTable.GetString31() == Value2) return true; else if (StringTable.GetString30() == Value2) return false; else throw new FormatException(StringTable.GetString47() + Value2 + StringTable.GetString699()); }
            set { Value2 = value ? StringTable.GetString31() : StringTable.GetString30(); }
        }
        public long Number {
            // Unlike Real, Number parses and formats with the current culture.
            get { if (long.TryParse(Value2, out long number)) return number; else throw new FormatException(StringTable.GetString47() + Value2 + StringTable.GetString700()); }
            set { Value2 = value.ToString(); }
        }
        public double Real {
            get { System.Globalization.NumberStyles styles = System.Globalization.NumberStyles.Float; System.Globalization.NumberFormatInfo format = System.Globalization.NumberFormatInfo.InvariantInfo; if (double.TryParse(Value2, styles, format, out double number)) return number; else throw new FormatException(StringTable.GetString47() + Value2 + StringTable.GetString701()); }
            set { Value2 = value.ToString(StringTable.GetString32(), System.Globalization.NumberFormatInfo.InvariantInfo); }
        }

        // Basic properties
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ConnectionOptions kind = ConnectionOptions.CreateDefault();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string key = string.Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string valueText = string.Empty;

        // Constructors
        public FramedMessage(string key, bool flag) { Kind2 = ConnectionOptions.CreateDefault(); Key2 = key; Flag = flag; }
        public FramedMessage(ConnectionOptions kind, string key, bool flag) { Kind2 = kind; Key2 = key; Flag = flag; }
        public FramedMessage(string key, long number) { Kind2 = ConnectionOptions.CreateDefault(); Key2 = key; Number = number; }
        public FramedMessage(ConnectionOptions kind, string key, long number) { Kind2 = kind; Key2 = key; Number = number; }
        public FramedMessage(string key, double real) { Kind2 = ConnectionOptions.CreateDefault(); Key2 = key; Real = real; }
        public FramedMessage(ConnectionOptions kind, string key, double real) { Kind2 = kind; Key2 = key; Real = real; }
        public FramedMessage(string key, List<bool> items) { Kind2 = ConnectionOptions.CreateDefault(); Key2 = key; BoolItems = items; }
        public FramedMessage(ConnectionOptions kind, string key, List<bool> items) { Kind2 = kind; Key2 = key; BoolItems = items; }
        public FramedMessage(string key, List<long> items) { Kind2 = ConnectionOptions.CreateDefault(); Key2 = key; LongItems = items; }
        public FramedMessage(ConnectionOptions kind, string key, List<long> items) { Kind2 = kind; Key2 = key; LongItems = items; }
        public FramedMessage(string key, List<double> items) { Kind2 = ConnectionOptions.CreateDefault(); Key2 = key; DoubleItems = items; }
        public FramedMessage(ConnectionOptions kind, string key, List<double> items) { Kind2 = kind; Key2 = key; DoubleItems = items; }

        // Byte conversion
        public List<byte> ToByteList() {
            // Pair, the kind code and ChecksumHex are each encoded as UTF-8; ChecksumHex is
            // computed from Kind2 and Pair at this moment.
            List<byte> bytes = new List<byte>(); System.Text.Encoding encoding = System.Text.Encoding.UTF8; byte[] pairBytes = encoding.GetBytes(Pair); byte[] kindBytes = encoding.GetBytes(Kind2.ToCode()); byte[] checksumBytes = encoding.GetBytes(ChecksumHex);
            // The length is checked only after the whole frame is built, so a key or value too
            // long for MaxLength surfaces here as FormatException. If ChecksumHex is eight
            // characters, markers and checksum take 12 bytes, leaving MinLength 21 with at least
            // nine for kind code and pair together.
            bytes.Add(SohByte); bytes.AddRange(kindBytes); bytes.Add(StxByte); bytes.AddRange(pairBytes); bytes.Add(EtxByte); bytes.AddRange(checksumBytes); bytes.Add(EotByte); if (MinLength > bytes.Count) throw new FormatException(string.Format(StringTable.GetString702(), MinLength)); if (MaxLength < bytes.Count) throw new FormatException(string.Format(StringTable.GetString703(), MaxLength)); return bytes;
        }
        public static FramedMessage ParseBytes(List<byte> bytes) {
            // Length bounds are checked first, then the first index of each marker byte. Each must
            // sit at a fixed place: SOH at 0, STX just after the kind code, EOT last and ETX just
            // before the checksum, so a 40-byte frame needs EOT at 39 and ETX at 30. IndexOf finds
            // the first occurrence, so a marker byte appearing earlier, such as inside the pair,
            // fails the position check.
            FramedMessage message = new FramedMessage(); if (MinLength > bytes.Count) throw new FormatException(string.Format(StringTable.GetString702(), MinLength)); if (MaxLength < bytes.Count) throw new FormatException(string.Format(StringTable.GetString703(), MaxLength)); int sohIndex = bytes.IndexOf(SohByte), stxIndex = bytes.IndexOf(StxByte), etxIndex = bytes.IndexOf(EtxByte), eotIndex = bytes.IndexOf(EotByte); if (-1 == sohIndex) throw new FormatException(StringTable.GetString704()); if (-1 == stxIndex) throw new FormatException(StringTable.GetString705()); if (-1 == etxIndex) throw new FormatException(StringTable.GetString706()); if (-1 == eotIndex) throw new FormatException(StringTable.GetString707()); int sohExpected = 0, stxExpected = ConnectionOptions.CodeLength() + 1, etxExpected = bytes.Count - 1 - ChecksumLength - 1, eotExpected = bytes.Count - 1; if (!(sohExpected == sohIndex)) throw new FormatException(StringTable.GetString708()); if (!(stxExpected == stxIndex)) throw new FormatException(StringTable.GetString709()); if (!(etxExpected == etxIndex)) throw new FormatException(StringTable.GetString710()); if (!(eotExpected == eotIndex)) throw new FormatException(StringTable.GetString711());
            // Slices follow the same layout. In the 40-byte example with a kind code of length 3,
            // pairStart is 5 and pairLength is 40 - 5 - 1 - 8 - 1 = 25, ending at index 29 just
            // before ETX. The kind is decoded as ASCII while the pair is UTF-8.
            List<byte> kindBytes = bytes.GetRange(1, ConnectionOptions.CodeLength()); int pairStart = 1 + ConnectionOptions.CodeLength() + 1, pairLength = bytes.Count - pairStart - 1 - ChecksumLength - 1; List<byte> pairBytes = bytes.GetRange(pairStart, pairLength); List<byte> checksumBytes = bytes.GetRange(bytes.Count - ChecksumLength - 1, ChecksumLength); string kindText = System.Text.Encoding.ASCII.GetString(kindBytes.ToArray());
            try {
 message.Kind2 = ConnectionOptions.Parse(kindText); }
            catch (Exception except) {
 // A failing kind parse is rethrown as FormatException carrying the kind text, with the original
 // kept as the inner exception.
 throw new FormatException(StringTable.GetString712() + kindText, except); }
            // The Pair setter fills Key2 and Value2, which the checksum below is recomputed from.
            message.Pair = System.Text.Encoding.UTF8.GetString(pairBytes.ToArray());
            // An empty key throws a plain Exception, not FormatException. Both checksums are
            // upper-cased, so hex letter case does not matter.
            if (string.IsNullOrEmpty(message.Key2)) throw new Exception(StringTable.GetString713()); string expected = message.ChecksumHex.ToUpper(), received = System.Text.Encoding.ASCII.GetString(checksumBytes.ToArray()).ToUpper();
            // A mismatch throws FormatException naming both values; only a frame passing every
            // check is returned.
            if (received != expected) throw new FormatException(StringTable.GetString714() + received + StringTable.GetString715() + expected + StringTable.GetString136());
return message;
        }
        /// <summary>
        /// These wrappers all go through ToByteList or ParseBytes, so they share its length,
        /// position and checksum rules.
        /// </summary>
        public List<byte> ToByteList2() {
 return ToByteList(); }
        public byte[] ToByteArray() {
 return ToByteList().ToArray(); }
        public static FramedMessage FromByteList(List<byte> bytes) {
 return ParseBytes(bytes); }
        public static FramedMessage FromByteArray(byte[] bytes) {
 return ParseBytes(System.Linq.Enumerable.ToList(bytes)); }
        public static FramedMessage FromCharArray(char[] chars) {
 // Each char is cast to byte, keeping only its low eight bits, so a UTF-8 pair must already be one
 // char per byte.
 return ParseBytes(System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(chars, character => (byte)character))); }
        public static FramedMessage FromFrameBytes(byte[] bytes) {
            List<byte> frame = System.Linq.Enumerable.ToList(bytes);
            // The last SOH in the buffer marks the frame start, so all earlier bytes, including
            // earlier frames, are dropped.
            int sohIndex = frame.LastIndexOf(SohByte);
            if (0 <= sohIndex) frame.RemoveRange(0, sohIndex);
            int eotIndex = frame.LastIndexOf(EotByte), count = frame.Count;
            // Bytes after the last EOT are removed: a 50-byte buffer with SOH at 5 and EOT at 44
            // trims to those 40 bytes. With no EOT, eotIndex is -1 and the whole list is removed,
            // so ParseBytes throws its minimum length FormatException.
            if (eotIndex < count - 1 && eotIndex != count - 1) frame.RemoveRange(eotIndex + 1, count - eotIndex - 1);
return ParseBytes(System.Linq.Enumerable.ToList(frame));
        }
        /// <summary>
        /// Rebuilds the frame on each read, so it reflects current fields and throws whenever
        /// ToByteList would.
        /// </summary>
        public string FrameText => DecodeText(ToByteList());
        public static string DecodeText(List<byte> bytes) {
            // Decodes as UTF-8 first, then swaps the four markers and NUL for StringTable labels;
            // every other character passes through unchanged.
            string text = System.Text.Encoding.UTF8.GetString(bytes.ToArray()); System.Text.StringBuilder builder = new System.Text.StringBuilder();
            foreach (char character in text) {
                switch (character) {
                    case SohChar: builder.Append(StringTable.GetString716()); break;
                    case StxChar: builder.Append(StringTable.GetString717()); break;
                    case EtxChar: builder.Append(StringTable.GetString718()); break;
                    case EotChar: builder.Append(StringTable.GetString719()); break;
                    case ((char)0): builder.Append(StringTable.GetString720()); break;
                    default: builder.Append(character); break;
                }
            }
return builder.ToString(); }

        // Getters / setters
        [System.Xml.Serialization.XmlIgnore]
        public string DebuggerDisplayString {
            get {
                // Pairs longer than 20 characters are cut to 20 plus a StringTable suffix; the
                // numeric Checksum is recomputed on each display.
                string text = Pair; if (20 < text.Length) text = text.Substring(0, 20) + StringTable.GetString721(); return string.Format(StringTable.GetString722(), text, Kind2, Checksum);
            }
        }
        public static int MaxKeyLength => 32;
        public static int MaxValueLength => 256;

        // Properties /////////////////////////////////////////////////////////////////////////
        public ConnectionOptions Kind2 {
            get { return kind; }
            set { kind = value; }
        }
        public string Key2 {
            get { return key; }
            set { key = value; }
        }
        public string Value2 {
            get { return valueText; }
            set { valueText = value; }
        }
        public string Pair {
            // The StringTable separator and Value2 are appended only when Value2 is non-empty, so
            // an empty value gives just the key.
            get { if (string.IsNullOrEmpty(Value2)) return Key2; else return Key2 + StringTable.GetString40() + Value2; }
            set {
                // Both fields are cleared, then the text is split at the first SpaceChar only:
                // "rate 5 10" gives key "rate" and value "5 10", and text without a space becomes
                // the key with an empty value.
                Key2 = string.Empty; Value2 = string.Empty; string[] parts = value.Split(new char[] { SpaceChar }, 2); if (1 == parts.Length) { Key2 = parts[0]; } else if (2 == parts.Length) { Key2 = parts[0]; Value2 = parts[1]; } else throw new Exception(StringTable.GetString723());
            }
        }
        public uint Checksum {
            get {
                // The hashed text is the kind code and the pair, each followed by a StringTable
                // string, encoded as UTF-8 and passed whole to Crc32.Compute.
                string text = string.Empty; text += Kind2.ToCode(); text += StringTable.GetString724(); text += Pair; text += StringTable.GetString725(); byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
return Crc32.Compute(bytes, 0, (uint)bytes.Length, 0);
            }
        }
        /// <summary>
        /// ParseBytes reads exactly ChecksumLength characters for the checksum, so the format used
        /// here must produce that many for frames to round-trip.
        /// </summary>
        public string ChecksumHex => Checksum.ToString(StringTable.GetString586());
        public static int ChecksumLength => 8;

        // Constructors
        public FramedMessage() {
 }
        /// <summary>
        /// Fields are set directly; nothing here checks key or value against MaxKeyLength or
        /// MaxValueLength.
        /// </summary>
        public FramedMessage(ConnectionOptions kind, string key, string value) { Kind2 = kind; Key2 = key; Value2 = value; }
        /// <summary>
        /// The pair text is split into key and value by the Pair setter.
        /// </summary>
        public FramedMessage(ConnectionOptions kind, string pair) { Kind2 = kind; Pair = pair; }
        public FramedMessage(string key, string value) : this(ConnectionOptions.CreateDefault(), key, value) {
        }
        public FramedMessage(string pair) : this(ConnectionOptions.CreateDefault(), pair) {
        }

        // functions
        public void Reset() {
 // Clears key and value but keeps Kind2.
 Key2 = string.Empty; Value2 = string.Empty; }
        public override string ToString() {
 // Returns Pair, so an empty value prints the key alone.
 return Pair; }
    }
}
