using System;
using System.ComponentModel;
using System.Drawing;
using Configuration;

namespace Configuration
{
    /// <summary>A value that XmlSettingsStore writes as text (Value(ref text)) and reads back (Value(text)).</summary>
    public interface ISetting
    {
        bool Value(ref string text);

        bool Value(string text);
    }
}

namespace App.Interop
{
    /// <summary>A setting whose text is its type converter's invariant text.</summary>
    public class ValueSetting<T> : ISetting
    {
        private T value;

        public ValueSetting(T value) => this.value = value;

        public T Value() => value;

        public bool Value(ref string text)
        {
            text = ToText(value);
            return true;
        }

        public bool Value(string text)
        {
            try
            {
                value = FromText(text);
                return true;
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is NotSupportedException || e.InnerException is FormatException || e.InnerException is OverflowException)
            {
                return false;
            }
        }

        protected virtual string ToText(T item) => TypeDescriptor.GetConverter(ValueType()).ConvertToInvariantString(item);

        protected virtual T FromText(string text) => (T)TypeDescriptor.GetConverter(ValueType()).ConvertFromInvariantString(text);

        private Type ValueType() => value?.GetType() ?? typeof(T);
    }

    public class BoolSetting : ValueSetting<bool>
    {
        public BoolSetting(bool value) : base(value) { }

        public bool Enabled() => Value();
    }

    public class IntSetting : ValueSetting<int> { public IntSetting(int value) : base(value) { } }

    public class UIntSetting : ValueSetting<uint> { public UIntSetting(uint value) : base(value) { } }

    public class DoubleSetting : ValueSetting<double> { public DoubleSetting(double value) : base(value) { } }

    public class StringSetting : ValueSetting<string> { public StringSetting(string value) : base(value) { } }

    public class EnumSetting : ValueSetting<Enum> { public EnumSetting(Enum value) : base(value) { } }

    public class PointSetting : ValueSetting<Point> { public PointSetting(Point value) : base(value) { } }

    public class SizeSetting : ValueSetting<Size> { public SizeSetting(Size value) : base(value) { } }

    public class RectangleSetting : ValueSetting<Rectangle> { public RectangleSetting(Rectangle value) : base(value) { } }

    public class RecordSetting : ValueSetting<Variable>
    {
        public RecordSetting(Variable value) : base(value) { }

        protected override string ToText(Variable item) => item.ToString();

        protected override Variable FromText(string text) => Variable.Parse(text);
    }
}
