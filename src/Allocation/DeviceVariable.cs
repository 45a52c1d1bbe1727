using App.Strings;
using System.Diagnostics;

namespace Allocation
{
    public class DeviceVariable
    {
        public const string TypeUInt16 = "uint16";
        public const string TypeUInt32 = "uint32";
        public const string TypeFloat = "float";
        public const string TypeString = "string";

        #region ctor

        /// <summary>
        /// Value is stored as given and is not checked against DataType here; ToVariable unboxes it
        /// by DataType, so the two must agree.
        /// </summary>
        public DeviceVariable(string Address, ushort DataAddrL, ushort Count, string DataType, object Value, string Description)
        {
            this.name = Address;
            this.address = DataAddrL;
            this.size = Count;
            this.typeName = DataType;
            this.SetValue(Value);
            this.description = Description;
        }

        /// <summary>
        /// The ushort here is the stored value, not a size; a 16-bit value always takes one
        /// register (size 1).
        /// </summary>
        public DeviceVariable(string Address, ushort DataAddrL, ushort Count, string Description = "") : this(Address, DataAddrL, 1, StringTable.CachedText948(), Count, Description)
        {
        }

        /// <summary>
        /// A 32-bit value spans two registers, so size is fixed at 2.
        /// </summary>
        public DeviceVariable(string Address, ushort DataAddrL, uint Value, string Description = "") : this(Address, DataAddrL, 2, StringTable.CachedText949(), Value, Description)
        {
        }

        /// <summary>
        /// The double is stored as is, with size fixed at 2 like the 32-bit case.
        /// </summary>
        public DeviceVariable(string Address, ushort DataAddrL, double Value, string Description = "") : this(Address, DataAddrL, 2, StringTable.CachedText950(), Value, Description)
        {
        }
        
        /// <summary>
        /// For strings the caller supplies the register count, since length varies.
        /// </summary>
        public DeviceVariable(string Address, ushort DataAddrL, ushort Count, string Value, string Description = "") : this(Address, DataAddrL, Count, StringTable.GetString117(), (object)Value, Description)
        {
        }
        #endregion

        #region Access to property

        public string GetName()
        {
            return this.name;
        }

        public ushort GetAddress()
        {
            return this.address;
        }

        public ushort GetSize()
        {
            return this.size;
        }

        public string GetTypeName()
        {
            return this.typeName;
        }

        public object GetValue()
        {
            return this.value;
        }

        public void SetValue(object value)
        {
            this.value = value;
        }

        public string GetDescription()
        {
            return this.description;
        }

        /// <summary>
        /// Unboxing needs the exact boxed type: a uint16 variable holding a boxed int throws
        /// InvalidCastException. SetValue can replace the value with any type, so it must keep the
        /// type matching DataType.
        /// </summary>
        public Setting ToVariable()
        {
            string key = string.Format(StringTable.CachedText951(), this.GetAddress(), this.GetName());
            string dataType = this.GetTypeName();

            if (dataType == StringTable.CachedText948())
                return new Setting(key, (int)(ushort)this.GetValue(), this.GetDescription(), ReportFlags.None);

            if (dataType == StringTable.CachedText949())
                return new Setting(key, (long)(uint)this.GetValue(), this.GetDescription(), ReportFlags.None);

            if (dataType == StringTable.CachedText950())
                return new Setting(key, (double)this.GetValue(), this.GetDescription(), ReportFlags.None);

            if (dataType == StringTable.GetString117())
                return new Setting(key, (string)this.GetValue(), this.GetDescription(), ReportFlags.None);
            
            // Any unrecognised type name is treated as a string, so a non-string value there
            // throws.
            return new Setting(key, (string)this.GetValue(), this.GetDescription(), ReportFlags.None);
        }
        #endregion

        #region field
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ushort address;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ushort size;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string typeName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private object value;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string description;
        #endregion
    }
}
