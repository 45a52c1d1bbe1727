/*
 * A named, typed value kept as text, with a unit, a group and an optional index, together with the
 * parsing and conversion rules that go with it. Parse picks between two semicolon-separated line
 * formats by a prefix. Both formats end in the main constructor, which validates the name, splits
 * an optional index off the type, checks the type against TypeNames and rejects values Orient
 * cannot convert to that type. Orient is the single text-to-object conversion used by that check,
 * by TypedValue and by the As getters, which wrap any conversion failure in a FormatException.
 * Merge and SetValue replace the value, timestamp and age in place, and VariableGroup uses Merge
 * to fold a duplicate name into the existing instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using App.Strings;

namespace App.Interop
{
    [DebuggerDisplay("{Name} = {Value} {Unit} ({Type})")]
    public class Variable
    {
        #region type names

        public const string TypeBool = "bool";

        public const string TypeLong = "long";

        public const string TypeDouble = "double";

        public const string TypeString = "string";

        public const string TypeState = "state";

        public const string TypeError = "error";

        public const string TypeMinMax = "minmax";

        public const string TypeFailure = "error";

        #endregion

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string name;

        /// <summary>
        /// The only one of these four fields that changes after construction, through SetValue and
        /// Merge.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string value;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string unit;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string type;
        
        /// <summary>
        /// Expects name;unit;type;timestamp;age;value. The split is capped at six pieces, so any
        /// further semicolons stay in the value: a;b;c;d;e;f;g gives name a, unit b, type c and
        /// value f;g. Fewer than six pieces, a null text and any constructor rejection are all
        /// rethrown wrapped in an Exception that quotes the whole text.
        /// </summary>
        public static Variable ParseShort(string text)
        {
            try
            {
                var tokens = text.Split(new[] { ';' }, 6);

                if (6 != tokens.Length)
                    throw new ArgumentException(StringTable.GetString103() + text + StringTable.GetString83());

                var name = tokens[0];
                var unit = tokens[1];
                var type = tokens[2];
                var timestamp = tokens[3];
                var age = tokens[4];
                var value = tokens[5];

                return new Variable(name, value, unit, type);
            }
            catch (Exception exc)
            {
                throw new Exception(StringTable.GetString104() + text + StringTable.GetString105(), exc);
            }
        }

        /// <summary>
        /// Expects kind;name;unit;value, and the value again keeps any further semicolons. The kind
        /// is compared against eight fixed texts, each mapped to one of the four type names, with
        /// several kinds sharing a type. An unmatched kind still yields a variable, typed as the
        /// plain text type that IsString checks, with its unit replaced by the text the short
        /// constructors use as the default unit.
        /// </summary>
        public static Variable ParseLong(string text)
        {
            try
            {
                var tokens = text.Split(new[] { ';' }, 4);

                if (4 != tokens.Length)
                    throw new ArgumentException(StringTable.GetString103() + text + StringTable.GetString83());

                var kind = tokens[0];
                var name = tokens[1];
                var unit = tokens[2];
                var value = tokens[3];

                if (kind == StringTable.GetString106()) return new Variable(name, value, unit, StringTable.GetString114());
                if (kind == StringTable.GetString107()) return new Variable(name, value, unit, StringTable.GetString115());
                if (kind == StringTable.GetString108()) return new Variable(name, value, unit, StringTable.GetString116());
                if (kind == StringTable.GetString109()) return new Variable(name, value, unit, StringTable.GetString114());
                if (kind == StringTable.GetString110()) return new Variable(name, value, unit, StringTable.GetString117());
                if (kind == StringTable.GetString111()) return new Variable(name, value, unit, StringTable.GetString117());
                if (kind == StringTable.GetString112()) return new Variable(name, value, unit, StringTable.GetString117());
                if (kind == StringTable.GetString113()) return new Variable(name, value, unit, StringTable.GetString117());

                return new Variable(name, value, StringTable.GetString67(), StringTable.GetString117());
            }
            catch (Exception exc)
            {
                throw new Exception(StringTable.GetString104() + text + StringTable.GetString105(), exc);
            }
        }

        /// <summary>
        /// Texts starting with the fixed prefix go to the four-field format and all others to the
        /// six-field one; a null text throws NullReferenceException here, before either parser's
        /// wrapping.
        /// </summary>
        public static Variable Parse(string text)
        {
            if (text.StartsWith(StringTable.GetString118()))
                return ParseLong(text);
            return ParseShort(text);
        }

        /// <summary>
        /// Replaces the age the constructor took from process uptime with the caller's age;
        /// Timestamp keeps the construction time.
        /// </summary>
        public static Variable ParseWithAge(string text, TimeSpan age)
        {
            var result = Parse(text);
            result.Age = age;
            return result;
        }

        public override string ToString() => Name + StringTable.GetString119() + Unit + StringTable.GetString119() + Type + StringTable.GetString120() + Value;

        #region arithmetic helpers

        /// <summary>
        /// Converts text to the object for a type name. The text type returns the text unchanged,
        /// bool accepts only the two exact texts the bool constructor writes, and long and double
        /// use TryParse with the current culture. Null means the text does not fit the type or the
        /// type name is unknown, and a null text also gives null for every type.
        /// </summary>
        private static object Orient(string value, string type)
        {
            if (StringTable.GetString117() == type) return value;

            if (StringTable.GetString114() == type)
            {
                if (StringTable.GetString31() == value) return true;
                else if (StringTable.GetString30() == value) return false;
                return null;
            }

            if (StringTable.GetString115() == type)
            {
                var integer = 0L;
                if (long.TryParse(value, out integer))
                    return integer;
                return null;
            }

            if (StringTable.GetString116() == type)
            {
                var real = 0.0;
                if (double.TryParse(value, out real))
                    return real;
                return null;
            }

            return null;
        }

        #endregion

        #region pun on lexical cast

        public string GetValueText => Value;

        /// <summary>
        /// Converts with the bool rule regardless of this variable's own Type; a text that does not
        /// fit yields null, and unboxing null throws, which becomes the FormatException naming the
        /// variable.
        /// </summary>
        public bool AsBool
        {
            get
            {
                try
                {
                    return (bool)Orient(Value, StringTable.GetString114());
                }
                catch (Exception exc)
                {
                    throw new FormatException(StringTable.GetString121() + Name + StringTable.GetString122() + Value, exc);
                }
            }
        }

        /// <summary>
        /// Parses as long, then narrows; the cast is unchecked unless the build enables overflow
        /// checking, so 4294967297 becomes 1 instead of failing.
        /// </summary>
        public int AsInt
        {
            get
            {
                try
                {
                    return (int)(long)Orient(Value, StringTable.GetString115());
                }
                catch (Exception exc)
                {
                    throw new FormatException(StringTable.GetString123() + Name + StringTable.GetString122() + Value, exc);
                }
            }
        }

        public long AsLong
        {
            get
            {
                try
                {
                    return (long)Orient(Value, StringTable.GetString115());
                }
                catch (Exception exc)
                {
                    throw new FormatException(StringTable.GetString124() + Name + StringTable.GetString122() + Value, exc);
                }
            }
        }

        /// <summary>
        /// A variable of the long type converts here too, since its text also parses as double; the
        /// reverse, AsLong on 2.5, throws.
        /// </summary>
        public double AsDouble
        {
            get
            {
                try
                {
                    return (double)Orient(Value, StringTable.GetString116());
                }
                catch (Exception exc)
                {
                    throw new FormatException(StringTable.GetString125() + Name + StringTable.GetString122() + Value, exc);
                }
            }
        }

        #endregion

        #region equality

        /// <summary>
        /// Two variables share a key when name, base type and index all match; value, unit and
        /// group play no part. VariableGroup itself matches on name alone.
        /// </summary>
        public bool MatchesKey(Variable value)
        {
            return Name == value.Name &&
                   Type == value.Type &&
                   Index == value.Index;
        }

        /// <summary>
        /// Takes value, timestamp and age from the other variable and keeps this one's name, unit,
        /// type and index; the incoming text is stored as it is, without the constructor's type
        /// check.
        /// </summary>
        public void Merge(Variable value)
        {
            Value = value.Value;
            Timestamp = value.Timestamp;
            Age = value.Age;
        }

        /// <summary>
        /// Stamps the current local time and process uptime; like Merge, it stores the text without
        /// the type check.
        /// </summary>
        public void SetValue(string value)
        {
            Value = value;
            Timestamp = DateTime.Now;
            Age = AppHost.ProcessUptime;
        }

        /// <summary>
        /// The four accepted base type names, which the constructor checks types against; a new
        /// array is built on every read.
        /// </summary>
        public static IReadOnlyCollection<string> TypeNames => new string[] { StringTable.GetString114(), StringTable.GetString115(), StringTable.GetString116(), StringTable.GetString117() };

        #endregion

        #region post hoc serializaton

        /// <summary>
        /// The name with every occurrence of one fixed text replaced by the text used as the
        /// default unit.
        /// </summary>
        public object NameKey => Name.Replace(StringTable.GetString73(), StringTable.GetString67());

        public object Label => StringTable.GetString64() + Unit + StringTable.GetString66();

        /// <summary>
        /// Not null right after construction, because the constructor rejects values Orient cannot
        /// convert; SetValue or Merge can later make it null.
        /// </summary>
        public object TypedValue => Orient(Value, Type);

        public string Group => group;

        public string Name => name;

        public string Value
        {
            get => value;
            private set => this.value = value;
        }

        public string Unit => unit;

        public string Type => type;

        /// <summary>
        /// -1 unless the type text carried an index suffix.
        /// </summary>
        public int Index => index;

        public DateTime Timestamp
        {
            get => timestamp;
            set => timestamp = value;
        }

        public TimeSpan Age
        {
            get => age;
            set => age = value;
        }

        public string AgeLong => Age.ToString(StringTable.GetString126());

        public string AgeShort => Age.ToString(StringTable.GetString127());

        public string TimestampLong => Timestamp.ToString(StringTable.GetString51());

        public string TimestampShort => Timestamp.ToString(StringTable.GetString52());

        public string AgeText => Age.ToString(StringTable.GetString128());

        public string AgeDisplay => Age.ToString(StringTable.GetString128());

        /// <summary>
        /// These checks compare the base type, so a type that was given with an index suffix still
        /// counts.
        /// </summary>
        public bool IsNumeric => StringTable.GetString115() == Type || StringTable.GetString116() == Type;

        public bool IsLong => StringTable.GetString115() == Type;

        public bool IsDouble => StringTable.GetString116() == Type;

        public bool IsBool => StringTable.GetString114() == Type;

        public bool IsString => StringTable.GetString117() == Type;

        #endregion

        #region management

        /// <summary>
        /// Replaced in the constructor by the part of the name before its first dot, when the name
        /// has a dot.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string group = StringTable.GetString129();

        /// <summary>
        /// Always replaced, because every constructor chains to the four-argument one, which
        /// assigns it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly int index = 0;

        /// <summary>
        /// Timestamp and age both capture the moment of construction; ParseWithAge, SetValue and
        /// Merge replace them.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime timestamp = DateTime.Now;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TimeSpan age = AppHost.ProcessUptime;

        #endregion

        /// <summary>
        /// Not read or written by this type itself; it carries whatever the caller attaches.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private object extra = null;

        public object Extra
        {
            get => extra;
            set => extra = value;
        }

        #region constructors

        /// <summary>
        /// Validation runs in order: name and type must not be blank, an index suffix is split off,
        /// the base type must be one of TypeNames, and the value must convert under that type. The
        /// fields are set only after every check passes.
        /// </summary>
        public Variable(string name, string value, string unit, string type)
        {
            if (string.IsNullOrWhiteSpace(name))
                throw new ConfigurationException(StringTable.GetString130());
            if (string.IsNullOrWhiteSpace(type))
                throw new ConfigurationException(StringTable.GetString131());

            var index = -1;

            // A type that starts with the fixed prefix carries an index after its first dot: P.3,
            // with P starting with that prefix, becomes type P and index 3, while a missing dot or
            // a non-integer index throws.
            if (type.StartsWith(StringTable.GetString132()))
            {
                var parts = type.Split(new[] { '.' }, 2);
                if (2 != parts.Length)
                    throw new ArgumentException(StringTable.GetString133() + type);
                type = parts[0];
                if (!int.TryParse(parts[1], out index))
                    throw new ArgumentException(StringTable.GetString133() + type);
            }

            if (!TypeNames.Contains(type))
                throw new ArgumentException(StringTable.GetString133() + type);

            // Rejects a null value for every type, since Orient returns null for it in each case.
            if (Orient(value, type) == null)
                throw new ArgumentException(StringTable.GetString134() + value + StringTable.GetString135() + type + StringTable.GetString136());

            this.name = name;
            Value = value;
            this.unit = unit;
            this.type = type;
            this.index = index;

            // Example: motor.speed gets group motor and a.b.c gets group a; a name without a dot
            // keeps the default group.
            var nameParts = Name.Split(new[] { '.' }, 2);
            if (2 == nameParts.Length)
                group = nameParts[0];
        }

        public Variable(string name, string value) : this(name, value, StringTable.GetString67(), StringTable.GetString117())
        { }

        public Variable(string name, bool value) : this(name, value ? StringTable.GetString31() : StringTable.GetString30(), StringTable.GetString67(), StringTable.GetString114())
        { }

        public Variable(string name, long value, string unit) : this(name, value.ToString(), unit, StringTable.GetString115())
        { }

        public Variable(string name, long value) : this(name, value, StringTable.GetString67())
        { }

        public Variable(string name, double value, string unit) : this(name, value.ToString(StringTable.GetString32()), unit, StringTable.GetString116())
        { }

        public Variable(string name, double value) : this(name, value, StringTable.GetString67())
        { }

        #endregion
    }
}
