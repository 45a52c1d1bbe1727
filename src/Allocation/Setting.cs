/*
 * Holds one named setting as a boxed value with a low and a high bound, a unit, a ReportFlags
 * mode, a creation timestamp, a process-uptime offset and a decimal-place count used when a double
 * is turned into text. Every constructor ends in the six-argument one at the bottom, which stamps
 * the time and sets decimal places to 3, so each With... copy and each Parse or FromXml result is
 * a new instance with a new timestamp. Values are read back through private converters that accept
 * long, double, bool or string and throw FormatException for anything else. ModeExtensions2 turns
 * the four named modes into table labels for XML and back, and ErrorLogger wraps one log call so
 * that a failing log is reported and then rethrown or swallowed.
 */
namespace Allocation
{
    [System.Diagnostics.DebuggerDisplay("{Name} {Value} {Unit}")]
    public struct Setting
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private string name;
        /// <summary>
        /// Boxed value; the typed constructors store only long, double, bool or string here (int is
        /// widened to long), which is what IsNumeric and the To... converters test for.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private object value;
        /// <summary>
        /// Lower bound, boxed like the value; constructors given no bounds set it equal to the
        /// value.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private object low;
        /// <summary>
        /// Upper bound, with the same rules as the lower bound.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private object high;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private string unit;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private ReportFlags mode;
        /// <summary>
        /// Local clock time taken when the full constructor runs.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private System.DateTime timestamp;
        /// <summary>
        /// Process uptime taken at construction; ParseWithOffset replaces it with the caller's
        /// span.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private System.TimeSpan offset;
        /// <summary>
        /// Digits after the point when a double is formatted; 3 from the constructor, the counted
        /// digits after Parse reads a double, and 0 in default(Setting).
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private int decimalPlaces;

        #region " FULL constructors"

        /// <summary>
        /// Stores the bool itself, boxed, as value, low and high, with the table's default unit
        /// text.
        /// </summary>
        public Setting(string settingName, bool newValue, ReportFlags newMode = default(ReportFlags)) : this(settingName, newValue, App.Strings.StringTable.GetString67(), newValue, newValue, newMode)
        {
        }

        /// <summary>
        /// Unlike the bool constructor above, this one stores the lowercased text of bool.ToString
        /// ("true" or "false") as value, low and high, so the result holds strings, and ValueAsBool
        /// accepts them only if they equal the table's true or false label exactly.
        /// </summary>
        public Setting(Setting source, bool newValue, ReportFlags newMode = default(ReportFlags)) : this(source.Name(), newValue.ToString().ToLower(), source.Unit(), newValue.ToString().ToLower(), newValue.ToString().ToLower(), newMode)
        {
        }

        /// <summary>
        /// Keeps the name and unit of source and stores value, low and high as bools.
        /// </summary>
        public Setting(Setting source, bool newValue, bool newLow, bool newHigh, ReportFlags newMode = default(ReportFlags)) : this(source.Name(), newValue, source.Unit(), newLow, newHigh, newMode)
        {
        }

        /// <summary>
        /// Stores the text as value, low and high, with the default unit text.
        /// </summary>
        public Setting(string settingName, string newValue, ReportFlags newMode = default(ReportFlags)) : this(settingName, newValue, App.Strings.StringTable.GetString67(), newValue, newValue, newMode)
        {
        }

        public Setting(string settingName, string newValue, string newUnit, ReportFlags newMode = default(ReportFlags)) : this(settingName, newValue, newUnit, newValue, newValue, newMode)
        {
        }

        public Setting(Setting source, string newValue, ReportFlags newMode = default(ReportFlags)) : this(source.Name(), newValue, source.Unit(), newValue, newValue, newMode)
        {
        }

        public Setting(Setting source, string newValue, string newLow, string newHigh, ReportFlags newMode = default(ReportFlags)) : this(source.Name(), newValue, source.Unit(), newLow, newHigh, newMode)
        {
        }

        /// <param name="newUnit">Unit</param>
        public Setting(string settingName, int newValue, string newUnit, ReportFlags newMode = default(ReportFlags)) : this(settingName, (long)newValue, newUnit, (long)newValue, (long)newValue, newMode)
        {
        }

        /// <summary>
        /// Each int overload widens to long before storing, so a Setting built this way never holds
        /// a boxed int.
        /// </summary>
        public Setting(string settingName, int newValue, ReportFlags newMode = default(ReportFlags)) : this(settingName, (long)newValue, App.Strings.StringTable.GetString67(), (long)newValue, (long)newValue, newMode)
        {
        }

        public Setting(Setting source, int newValue, ReportFlags newMode = default(ReportFlags)) : this(source.Name(), (long)newValue, source.Unit(), (long)newValue, (long)newValue, newMode)
        {
        }

        /// <summary>
        /// Value and both bounds are widened to long, so all three keep the same stored type.
        /// </summary>
        public Setting(Setting source, int newValue, int newLow, int newHigh, ReportFlags newMode = default(ReportFlags)) : this(source.Name(), (long)newValue, source.Unit(), (long)newLow, (long)newHigh, newMode)
        {
        }

        public Setting(string settingName, long newValue, ReportFlags newMode = default(ReportFlags)) : this(settingName, newValue, App.Strings.StringTable.GetString67(), newValue, newValue, newMode)
        {
        }

        public Setting(string settingName, long newValue, string newUnit, ReportFlags newMode = default(ReportFlags)) : this(settingName, newValue, newUnit, newValue, newValue, newMode)
        {
        }

        public Setting(Setting source, long newValue, ReportFlags newMode = default(ReportFlags)) : this(source.Name(), newValue, source.Unit(), newValue, newValue, newMode)
        {
        }

        public Setting(Setting source, long newValue, long newLow, long newHigh, ReportFlags newMode = default(ReportFlags)) : this(source.Name(), newValue, source.Unit(), newLow, newHigh, newMode)
        {
        }

        /// <summary>
        /// A double is stored unchanged; Format later renders it with DecimalPlaces digits.
        /// </summary>
        public Setting(string settingName, double newValue, ReportFlags newMode = default(ReportFlags)) : this(settingName, newValue, App.Strings.StringTable.GetString67(), newValue, newValue, newMode)
        {
        }

        public Setting(string settingName, double newValue, string newUnit, ReportFlags newMode = default(ReportFlags)) : this(settingName, newValue, newUnit, newValue, newValue, newMode)
        {
        }

        public Setting(Setting source, double newValue, ReportFlags newMode = default(ReportFlags)) : this(source.Name(), newValue, source.Unit(), newValue, newValue, newMode)
        {
        }

        public Setting(Setting source, double newValue, double newLow, double newHigh, ReportFlags newMode = default(ReportFlags)) : this(source.Name(), newValue, source.Unit(), newLow, newHigh, newMode)
        {
        }

        #endregion

        #region " *YES set Member functions*"

        /// <summary>
        /// Like every With... method, this goes through the full constructor, so the copy gets a
        /// new timestamp and offset and DecimalPlaces goes back to 3 even if Parse had counted
        /// another number. Here the value becomes its formatted text, so the copy holds strings
        /// only.
        /// </summary>
        public Setting WithRange(string newLow, string newHigh)
        {
            return new Setting(this, ValueAsString(), newLow, newHigh, Mode());
        }

        public Setting WithRange(bool newLow, bool newHigh)
        {
            return new Setting(this, ValueAsBool(), newLow, newHigh, Mode());
        }

        /// <summary>
        /// The value passes through ToLong, so a stored double 2.7 becomes the long 3, since
        /// Convert rounds to the nearest whole number.
        /// </summary>
        public Setting WithRange(long newLow, long newHigh)
        {
            return new Setting(this, ValueAsLong(), newLow, newHigh, Mode());
        }

        public Setting WithRange(int newLow, int newHigh)
        {
            // ToInt narrows the value first, which throws OverflowException beyond the int range,
            // and the int constructor then widens it back to long.
            return new Setting(this, ValueAsInt(), newLow, newHigh, Mode());
        }

        public Setting WithRange(float newLow, float newHigh)
        {
            // The value goes through float before double, so a stored 0.1 comes back as about
            // 0.10000000149.
            return new Setting(this, (double)ValueAsFloat(), newLow, newHigh, Mode());
        }

        public Setting WithRange(double newLow, double newHigh)
        {
            return new Setting(this, ValueAsDouble(), newLow, newHigh, Mode());
        }

        public Setting WithValueAndMode(string newValue, ReportFlags newMode)
        {
            // Low and high are kept as their formatted text, so numeric bounds turn into strings
            // in the copy.
            return new Setting(this, newValue, LowFormatted(), HighFormatted(), newMode);
        }

        public Setting WithValueAndMode(bool newValue, ReportFlags newMode)
        {
            // Low and high pass through ToBool, so numeric bounds, and string bounds other than
            // the true and false labels, throw FormatException.
            return new Setting(this, newValue, LowAsBool(), HighAsBool(), newMode);
        }

        public Setting WithValueAndMode(int newValue, ReportFlags newMode)
        {
            // Bounds pass through ToInt and throw OverflowException when they lie outside the int
            // range.
            return new Setting(this, newValue, LowAsInt(), HighAsInt(), newMode);
        }

        public Setting WithValueAndMode(long newValue, ReportFlags newMode)
        {
            return new Setting(this, newValue, LowAsLong(), HighAsLong(), newMode);
        }

        public Setting WithValueAndMode(float newValue, ReportFlags newMode)
        {
            // Value and bounds all pass through float, so each can lose precision before being
            // stored as double.
            return new Setting(this, (double)newValue, (double)LowAsFloat(), (double)HighAsFloat(), newMode);
        }

        public Setting WithValueAndMode(double newValue, ReportFlags newMode)
        {
            return new Setting(this, newValue, LowAsDouble(), HighAsDouble(), newMode);
        }

        public Setting WithValue(string newValue)
        {
            // The same conversions as the matching WithValueAndMode overload, keeping the current
            // mode.
            return new Setting(this, newValue, LowFormatted(), HighFormatted(), Mode());
        }

        public Setting WithValue(bool newValue)
        {
            return new Setting(this, newValue, LowAsBool(), HighAsBool(), Mode());
        }

        public Setting WithValue(int newValue)
        {
            return new Setting(this, newValue, LowAsInt(), HighAsInt(), Mode());
        }

        public Setting WithValue(long newValue)
        {
            return new Setting(this, newValue, LowAsLong(), HighAsLong(), Mode());
        }

        public Setting WithValue(float newValue)
        {
            return new Setting(this, (double)newValue, (double)LowAsFloat(), (double)HighAsFloat(), Mode());
        }

        public Setting WithValue(double newValue)
        {
            return new Setting(this, newValue, LowAsDouble(), HighAsDouble(), Mode());
        }

        #endregion

        #region " private static casting functions"

        /// <summary>
        /// Accepts a bool, or a string that equals the table's true or false label exactly; Format
        /// returns a string unchanged, so the comparison is on the raw text. Long, double, null and
        /// other text all throw FormatException, so a stored 1 is not read as true.
        /// </summary>
        private bool ToBool(object source)
        {
            if (source is bool) return (bool)source;

            if (source is string)
            {
                string text = Format(source, DecimalPlaces());
                if (App.Strings.StringTable.GetString31() == text) return true;
                if (App.Strings.StringTable.GetString30() == text) return false;
            }
            throw new System.FormatException(App.Strings.StringTable.GetString121() + Name() + App.Strings.StringTable.GetString122() + Format(source, DecimalPlaces()));
        }

        /// <summary>
        /// Convert.ToInt32 rounds long and double to the nearest integer with ties to even (2.5
        /// gives 2, 3.5 gives 4) and throws OverflowException out of range. Text is parsed as an
        /// invariant-culture double first, so "7.6" gives 8. True and false give 1 and 0, and any
        /// other type, null included, throws FormatException.
        /// </summary>
        private int ToInt(object source)
        {
            if (source is long || source is double) return System.Convert.ToInt32(source);
            else if (source is bool) return (bool)source ? 1 : 0;
            else if (source is string) return System.Convert.ToInt32(double.Parse((string)source, System.Globalization.CultureInfo.InvariantCulture));
            throw new System.FormatException(App.Strings.StringTable.GetString123() + Name() + App.Strings.StringTable.GetString122() + Format(source, DecimalPlaces()));
        }

        /// <summary>
        /// The same rules as ToInt, with the range of long.
        /// </summary>
        private long ToLong(object source)
        {
            if (source is long || source is double) return System.Convert.ToInt64(source);
            else if (source is bool) return (bool)source ? 1 : 0;
            else if (source is string) return System.Convert.ToInt64(double.Parse((string)source, System.Globalization.CultureInfo.InvariantCulture));
            throw new System.FormatException(App.Strings.StringTable.GetString124() + Name() + App.Strings.StringTable.GetString122() + Format(source, DecimalPlaces()));
        }

        /// <summary>
        /// Long and double are narrowed with Convert.ToSingle, and text is parsed as a double and
        /// then cast, so both can lose precision.
        /// </summary>
        private float ToFloat(object source)
        {
            if (source is long || source is double) return System.Convert.ToSingle(source);
            else if (source is bool) return (bool)source ? 1 : 0;
            else if (source is string) return (float)double.Parse((string)source, System.Globalization.CultureInfo.InvariantCulture);
            throw new System.FormatException(App.Strings.StringTable.GetString1242() + Name() + App.Strings.StringTable.GetString122() + Format(source, DecimalPlaces()));
        }

        /// <summary>
        /// Long values are widened to double, which is exact only up to 2^53; text is parsed with
        /// the invariant culture.
        /// </summary>
        private double ToDouble(object source)
        {
            if (source is long || source is double) return System.Convert.ToDouble(source);
            else if (source is bool) return (bool)source ? 1 : 0;
            else if (source is string) return double.Parse((string)source, System.Globalization.CultureInfo.InvariantCulture);
            throw new System.FormatException(App.Strings.StringTable.GetString125() + Name() + App.Strings.StringTable.GetString122() + Format(source, DecimalPlaces()));
        }

        #endregion

        #region " *( <XElement_Serialization> )*"

        public System.Xml.Linq.XElement ToXml()
        {
            // Writes name, value, low, high, unit and the mode label as attributes; timestamp,
            // offset and DecimalPlaces are not written. Value and bounds go through Format, so a
            // null bound becomes empty text, but Name and Unit must not be null, because
            // XAttribute rejects a null value.
            System.Xml.Linq.XElement element = new System.Xml.Linq.XElement(App.Strings.StringTable.GetString1243(),
                new System.Xml.Linq.XAttribute(App.Strings.StringTable.GetString130(), Name()),
                new System.Xml.Linq.XAttribute(App.Strings.StringTable.GetString173(), FormattedValue()),
                new System.Xml.Linq.XAttribute(App.Strings.StringTable.GetString1244(), LowFormatted()),
                new System.Xml.Linq.XAttribute(App.Strings.StringTable.GetString1245(), HighFormatted()),
                new System.Xml.Linq.XAttribute(App.Strings.StringTable.GetString174(), Unit()),
                new System.Xml.Linq.XAttribute(App.Strings.StringTable.GetString1246(), Mode().ToLabel()));
            return element;
        }

        /// <summary>Load from XML</summary>
        /// <param name="element">XML Element With all data tags.</param>
        public Setting FromXml(System.Xml.Linq.XElement element)
        {
            // Name and value are required: a missing attribute yields null, and reading Value from
            // it throws NullReferenceException. The attributes are first written into this
            // instance's own fields.
            SetName(element.Attribute(App.Strings.StringTable.GetString130()).Value);
            SetValue(element.Attribute(App.Strings.StringTable.GetString173()).Value);
            // A missing low or high stays null; LowFormatted then gives empty text, while LowAsInt
            // and the other converters throw FormatException.
            SetLow(element.Attribute(App.Strings.StringTable.GetString1244())?.Value);
            SetHigh(element.Attribute(App.Strings.StringTable.GetString1245())?.Value);
            // A missing unit falls back to the default unit text that the short constructors use.
            SetUnit(element.Attribute(App.Strings.StringTable.GetString174())?.Value ?? App.Strings.StringTable.GetString67());

            var parsedMode = Mode();
            var modeAttribute = element.Attribute(App.Strings.StringTable.GetString1246());
            if (modeAttribute != null)
            {
                // ParseInto assigns in every branch, so the starting value from Mode() never
                // survives; a label matching none of the four gives ShortCircuit, while a missing
                // attribute gives Good.
                ModeExtensions2.ParseInto(ref parsedMode, modeAttribute.Value);
                SetMode(parsedMode);
            }
            else SetMode(ReportFlags.Good);

            // The result goes through the full constructor, so it gets a new timestamp and offset
            // and DecimalPlaces 3; value, low and high stay strings, so a number read from XML is
            // text until it is converted.
            return new Setting(Name(), Value(), Unit(), Low(), High(), Mode());
        }

        #endregion

        #region " *( <To_String_Methods> )*"

        /// <param name="source">Object to convert to a formatted string.</param>
        /// <param name="places">Number of decimal places when supplied value is a double.</param>
        private static string Format(object source, int places)
        {
            // Null becomes empty text, so bounds that were never set still format.
            if (source == null) return string.Empty;

            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;

            if (source is bool) return (bool)source ? App.Strings.StringTable.GetString31() : App.Strings.StringTable.GetString30();
            else if (source is double)
            {
                // The pattern is a table prefix followed by the place count, e.g. 2 places gives
                // the prefix plus "2"; the invariant culture fixes the decimal separator.
                string format = App.Strings.StringTable.GetString1247() + places.ToString();
                return ((double)source).ToString(format, culture);
            }
            else return source.ToString();
        }

        /// <param name="source">Object to convert to a formatted string.</param>
        /// <param name="places">Number of decimal places when supplied value is a double.</param>
        private static string FormatPlain(object source, int places)
        {
            // Unlike Format, this has int and long branches that use a fixed table pattern and
            // then swap one table text for another; PlainValue is its only caller here.
            if (source == null) return string.Empty;

            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;

            if (source is bool) return (bool)source ? App.Strings.StringTable.GetString31() : App.Strings.StringTable.GetString30();
            else if (source is int)
            {
                int intValue = (int)source;
                string text = intValue.ToString(App.Strings.StringTable.GetString38(), culture).Replace(App.Strings.StringTable.GetString39(), App.Strings.StringTable.GetString40());
                return text.Replace(App.Strings.StringTable.GetString39(), App.Strings.StringTable.GetString40());
            }
            else if (source is long)
            {
                long longValue = (long)source;
                string text = longValue.ToString(App.Strings.StringTable.GetString38(), culture).Replace(App.Strings.StringTable.GetString39(), App.Strings.StringTable.GetString40());
                return text.Replace(App.Strings.StringTable.GetString39(), App.Strings.StringTable.GetString40());
            }
            else if (source is double)
            {
                string format = App.Strings.StringTable.GetString1247() + places.ToString();
                string text = ((double)source).ToString(format, culture).Replace(App.Strings.StringTable.GetString39(), App.Strings.StringTable.GetString40());
                return text.Replace(App.Strings.StringTable.GetString39(), App.Strings.StringTable.GetString40());
            }
            else return source.ToString();
        }

        #endregion

        #region " *static functions ( eId )*"

        public static Setting Parse(string text)  // Semi-colon deliminated concatenation
        {
            // Two layouts are accepted, picked by whether the text starts with a table marker.
            // Text must not be null, since StartsWith is called on it.
            if (text.StartsWith(App.Strings.StringTable.GetString118()))
            {
                // A count of 4 keeps any further ';' inside the last field, so "a;b;c;d;e" yields
                // "d;e" as the value text.
                string[] parts = text.Split(new[] { ';' }, 4);
                // Any other number of fields throws a plain Exception that quotes the input.
                if (4 != parts.Length) throw new System.Exception(App.Strings.StringTable.GetString104() + text + App.Strings.StringTable.GetString1248());
                string typeCode = parts[0];
                string settingName = parts[1];
                string settingUnit = parts[2];
                string valueText = parts[3];
                // An empty name or type code throws ConfigurationException.
                if (string.IsNullOrEmpty(settingName)) throw new App.Interop.ConfigurationException(App.Strings.StringTable.GetString130());
                if (string.IsNullOrEmpty(typeCode)) throw new App.Interop.ConfigurationException(App.Strings.StringTable.GetString131());
                object newValue = null;
                // Type codes choose long, double or bool, and any other code keeps the raw text as
                // a string; bool is true only when the lowercased text equals the true label.
                if (App.Strings.StringTable.GetString107() == typeCode) newValue = long.Parse(valueText, System.Globalization.CultureInfo.InvariantCulture);
                else if (App.Strings.StringTable.GetString108() == typeCode) newValue = double.Parse(valueText, System.Globalization.CultureInfo.InvariantCulture);
                else if (App.Strings.StringTable.GetString106() == typeCode) newValue = (App.Strings.StringTable.GetString31() == valueText.ToLower());
                else newValue = valueText;
                // Low and high equal the value, and in this layout DecimalPlaces stays at 3 even
                // for a double.
                ReportFlags newMode = default(ReportFlags);
                return new Setting(settingName, newValue, settingUnit, newValue, newValue, newMode);
            }
            else
            {
                // Name, unit and type code are the first three fields, and the value is the sixth,
                // which keeps any later ';' because of the count of 6.
                string[] parts = text.Split(new[] { ';' }, 6);
                if (6 != parts.Length) throw new System.Exception(App.Strings.StringTable.GetString104() + text + App.Strings.StringTable.GetString1248());
                string settingName = parts[0];
                string settingUnit = parts[1];
                string typeCode = parts[2];
                string valueText = parts[5];
                if (string.IsNullOrEmpty(settingName)) throw new App.Interop.ConfigurationException(App.Strings.StringTable.GetString130());
                if (string.IsNullOrEmpty(typeCode)) throw new App.Interop.ConfigurationException(App.Strings.StringTable.GetString131());
                object newValue = null;
                if (App.Strings.StringTable.GetString115() == typeCode) newValue = long.Parse(valueText, System.Globalization.CultureInfo.InvariantCulture);
                else if (App.Strings.StringTable.GetString116() == typeCode)
                {
                    newValue = double.Parse(valueText, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (App.Strings.StringTable.GetString114() == typeCode) newValue = (App.Strings.StringTable.GetString31() == valueText.ToLower());
                else newValue = valueText;
                ReportFlags newMode = default(ReportFlags);
                Setting result = new Setting(settingName, newValue, settingUnit, newValue, newValue, newMode);
                // Only in this layout do doubles keep the digits written in the text: "12.50" sets
                // 2 places and "12" sets 0.
                if (App.Strings.StringTable.GetString116() == typeCode) result.SetDecimalPlaces(CountDecimalPlaces(valueText));
                return result;
            }
        }

        public static Setting ParseWithOffset(string text, System.TimeSpan newOffset)
        {
            // Parse returns a copy, so the offset is set on that local before it is returned.
            Setting result = Parse(text);
            result.SetOffset(newOffset);
            return result;
        }

        /// <summary>Counts how many decimal places are in the supplied floating point value.</summary>
        /// <param name="number">Any single, double, or decimal type supplied as a string.</param>
        /// <returns>Returns the number of decimal places.</returns>
        private static int CountDecimalPlaces(string number)
        {
            // Counts the characters after the only '.'; text with no dot or with more than one
            // gives 0, and "1.5E3" gives 3.
            string[] parts = number.Split('.');
            int places = 0;
            if (2 == parts.Length) places = parts[1].Length;
            return places;
        }

        #endregion

        #region " *explicit conversions, operator overloads and properties"

        /// <summary>Returns the Value as a string.</summary>   
        public string ValueAsString()
        {
            return FormattedValue();
        }

        /// <summary>Returns the Value as a boolean.</summary>
        public bool ValueAsBool()
        {
            return this.ToBool(Value());
        }

        /// <summary>Value as an integer.</summary>
        public int ValueAsInt()
        {
            return this.ToInt(Value());
        }

        /// <summary>Value as a long integer.</summary>
        public long ValueAsLong()
        {
            return this.ToLong(Value());
        }

        /// <summary>Value as an single.</summary>
        public float ValueAsFloat()
        {
            return ToFloat(Value());
        }

        /// <summary>Value as a double.</summary>
        public double ValueAsDouble()
        {
            return ToDouble(Value());
        }

        /// <summary>Low value as a string value.</summary>
        public string LowAsString()
        {
            return LowFormatted();
        }

        /// <summary>Low value as a boolean value.</summary>
        public bool LowAsBool()
        {
            return this.ToBool(Low());
        }

        /// <summary>Low value as an integer value.</summary>
        public int LowAsInt()
        {
            return this.ToInt(Low());
        }

        /// <summary>Low value as an integer value.</summary>
        public long LowAsLong()
        {
            return this.ToLong(Low());
        }

        /// <summary>Low value as a single value.</summary>
        public float LowAsFloat()
        {
            return ToFloat(Low());
        }

        /// <summary>Low value as a double value.</summary>
        public double LowAsDouble()
        {
            return ToDouble(Low());
        }

        /// <summary>High value stored as a string value.</summary>
        public string HighAsString()
        {
            return HighFormatted();
        }

        /// <summary>High value stored as a boolean value.</summary>
        public bool HighAsBool()
        {
            return this.ToBool(High());
        }

        /// <summary>High value stored as an integer value.</summary>
        public int HighAsInt()
        {
            return this.ToInt(High());
        }

        /// <summary>High value stored as an integer value.</summary>
        public long HighAsLong()
        {
            return this.ToLong(High());
        }

        /// <summary>High value stored as an single floating value.</summary>
        public float HighAsFloat()
        {
            return ToFloat(High());
        }

        /// <summary>High value stored as a double floating value.</summary>
        public double HighAsDouble()
        {
            return ToDouble(High());
        }

        /// <summary>
        /// The casts forward to the converters, so every cast except the string one can throw
        /// FormatException or OverflowException.
        /// </summary>
        public static explicit operator string(Setting setting) => setting.FormattedValue();
        public static explicit operator bool(Setting setting) => setting.ValueAsBool();
        public static explicit operator int(Setting setting) => setting.ValueAsInt();
        public static explicit operator long(Setting setting) => setting.ValueAsLong();
        public static explicit operator float(Setting setting) => setting.ValueAsFloat();
        public static explicit operator double(Setting setting) => setting.ValueAsDouble();

        /// <summary>
        /// The setters are private, so after construction only FromXml, Parse and ParseWithOffset
        /// change fields.
        /// </summary>
        public string Name() => name;
        private void SetName(string newName) => name = newName;
        public object Value() => value;
        private void SetValue(object newValue) => value = newValue;
        public object Low() => low;
        private void SetLow(object newLow) => low = newLow;
        public object High() => high;
        private void SetHigh(object newHigh) => high = newHigh;
        public string Unit() => unit;
        private void SetUnit(string newUnit) => unit = newUnit;
        public ReportFlags Mode() => mode;
        private void SetMode(ReportFlags newMode) => mode = newMode;
        public System.DateTime Timestamp() => timestamp;
        private void SetTimestamp(System.DateTime newTimestamp) => timestamp = newTimestamp;
        public System.TimeSpan Offset() => offset;
        private void SetOffset(System.TimeSpan newOffset) => offset = newOffset;
        /// <summary>
        /// DecimalPlaces affects only double values; other types ignore it.
        /// </summary>
        public string FormattedValue() => Format(Value(), DecimalPlaces());
        public string LowFormatted() => Format(Low(), DecimalPlaces());
        public string HighFormatted() => Format(High(), DecimalPlaces());
        public string PlainValue() => FormatPlain(Value(), DecimalPlaces());
        /// <summary>
        /// Only long and double count as numeric; bool and numeric text do not.
        /// </summary>
        public bool IsNumeric() => (Value() is long || Value() is double);
        /// <summary>
        /// Also true for default(Setting), whose mode is the enum default.
        /// </summary>
        public bool HasNoMode() => Mode() == default(ReportFlags);
        public int DecimalPlaces() => decimalPlaces;
        private void SetDecimalPlaces(int places) => decimalPlaces = places;

        #endregion

        #region " *( <Constructors_Destructors> )*"

        /// <param name="settingName">Name</param>
        /// <param name="newValue">Value</param>
        /// <param name="newUnit">Unit of Measure</param>
        /// <param name="newLow">Low Value</param>
        /// <param name="newHigh">High Value</param>
        /// <param name="newMode">Mode</param>
        public Setting(string settingName, object newValue, string newUnit, object newLow, object newHigh, ReportFlags newMode = default(ReportFlags)) : this()
        {
            // The call to this() zeroes every field first, which lets this struct constructor call
            // instance setters before all fields are assigned.
            this.SetTimestamp(System.DateTime.Now);
            // Offset is the process uptime at this moment and is distinct from the wall-clock
            // timestamp.
            this.SetOffset(App.Interop.AppHost.ProcessUptime);
            SetName(settingName);
            SetValue(newValue);
            SetUnit(newUnit);
            this.SetMode(newMode);
            SetLow(newLow);
            SetHigh(newHigh);
            // Always 3 here; Parse can overwrite it afterwards for a double.
            this.SetDecimalPlaces(3);
        }

        #endregion
    }

    public static class ModeExtensions2
    {
        /// <summary>
        /// The four named modes each map to their own label, and every other value, ShortCircuit
        /// included, maps to one fallback label.
        /// </summary>
        public static string ToLabel(this ReportFlags flags)
        {
            switch (flags)
            {
                case ReportFlags.Good:
                    return App.Strings.StringTable.GetString1249();
                case ReportFlags.Manipulated:
                    return App.Strings.StringTable.GetString1250();
                case ReportFlags.Substitute:
                    return App.Strings.StringTable.GetString1251();
                case ReportFlags.SourceValue:
                    return App.Strings.StringTable.GetString747();
                default:
                    return App.Strings.StringTable.GetString1252();
            }
        }

        /// <summary>
        /// Labels must match exactly, since comparison is case-sensitive; any other label sets
        /// ShortCircuit. The ref receiver writes straight into the caller's variable, which is how
        /// FromXml reads the mode.
        /// </summary>
        public static void ParseInto(this ref ReportFlags flags, string label)
        {
            switch (label)
            {
                case var text when text == App.Strings.StringTable.GetString1249():
                    flags = ReportFlags.Good;
                    break;
                case var text when text == App.Strings.StringTable.GetString1250():
                    flags = ReportFlags.Manipulated;
                    break;
                case var text when text == App.Strings.StringTable.GetString1251():
                    flags = ReportFlags.Substitute;
                    break;
                case var text when text == App.Strings.StringTable.GetString747():
                    flags = ReportFlags.SourceValue;
                    break;
                default:
                    flags = ReportFlags.ShortCircuit;
                    break;
            }
        }
    }

    /// <summary>Provides a reusable, reductive, or static try-wrapper that prevents throws from portions which should not, can not, or otherwise unlikely to fail.</summary>
    public static class ErrorLogger
    {
        /// <summary>Fully reductive try-wrapper which is implemented for reusable basic classes. Critical application components should implement specific exception handling via this class. Always records to the log files.</summary>
        public static void LogAndRethrow()
        {
            try
            {
                // Only the Log call is inside the try; an exception from it is reported and then
                // rethrown with its original stack by the bare throw.
                App.Interop.ErrorReporter.Log(App.Strings.StringTable.GetString205() + typeof(ErrorLogger).FullName);
            }
            catch (System.Exception ex)
            {
                App.Interop.ErrorReporter.Report(ex);
                throw;
            }
        }

        /// <summary>Fully reductive try-wrapper which is implemented for reusable basic classes.  Critical application configuration settings should implement specific exception handling via this class. Always records to the log files.</summary>
        public static void LogSwallowed()
        {
            try
            {
                // An exception from Log is reported and not rethrown, so the caller carries on.
                App.Interop.ErrorReporter.Log(App.Strings.StringTable.GetString206() + typeof(ErrorLogger).FullName);
            }
            catch (System.Exception ex)
            {
                App.Interop.ErrorReporter.Report(ex);
            }
        }
    }
}
