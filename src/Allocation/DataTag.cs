using App.Strings;
using App.Interop;
using App.Controls;
using System;
using System.Diagnostics;
using System.Text;
using System.Xml.Linq;

namespace Allocation
{
	public class DataTag
	{
        #region ctor

        internal DataTag(Controller controller, string tagName, string fullName, uint maxLength)
        {
            this.connection = controller;
            this.tagName = tagName;
            this.fullName = fullName;

            string[] parts = fullName.Split(new char[]{'.'}, 2);
            this.baseName = parts[0];
            this.fieldName = parts.Length > 1 ? parts[1] : StringTable.CachedText916();

            this.canRead = GetBaseName().Contains(StringTable.CachedText918());
            this.canWrite = GetBaseName().Contains(StringTable.CachedText919());
            this.isSecure = GetBaseName().Contains(StringTable.CachedText920());

            this.maxLength = maxLength;
        }
        #endregion

        #region Access to adm manipulate controller
        public Controller GetConnection()
		{
			return this.connection;
		}
        #endregion

        #region Access to property

        public string GetTagName()
		{
			return this.tagName;
		}

        public string GetFieldName()
        {
            return this.fieldName;
        }

        public string GetDefaultField()
        {
            return StringTable.CachedText916();
        }

        public string GetKind()
        {
            return StringTable.CachedText921();
        }

        public string GetSeparator()
        {
            return StringTable.CachedText922();
        }

        public string GetFullName()
        {
            return this.fullName;
        }

        public string GetBaseName()
        {
            return this.baseName;
        }

        public bool GetCanRead()
        {
            return this.canRead;
        }

        public bool GetCanWrite()
        {
            return this.canWrite;
        }
        public bool GetIsSecure()
        {
            return this.isSecure;
        }

        public bool GetIsLoaded()
        {
            return this.isLoaded;
        }
        private void SetIsLoaded(bool flag)
        {
            this.isLoaded = flag;
        }

        public uint GetMaxLength()
        {
            return this.maxLength;
        }

        public string GetRawValue()
        {
            return this.rawValue;
        }

        public void SetRawValue(string value)
        {
            this.rawValue = value;
        }
        public string GetTextValue()
        {
            return this.textValue;
        }
        public void SetTextValue(string value)
        {
            this.textValue = value;
        }

        public bool HasChanged()
        {
            return this.GetRawValue() != this.GetTextValue();
        }

        public bool HasDecodedChange()
        {
            return XmlFormatter.FormatCompact(this.GetRawValue()) != XmlFormatter.FormatCompact(this.GetTextValue());
        }
        #endregion

        #region Device methods
        /// <summary>
        /// 读取tag
        /// </summary>
        public void Load()
        {
            uint interval = this.GetConnection().Interval;
            this.GetConnection().Interval = 5000U;
            try
            {
                string hex = string.Empty;
                int chunk = 0;
                FramedMessage response;
                while (true)
                {
                    response = this.GetConnection().ReadTag(string.Format(StringTable.CachedText923(), this.GetTagName(), chunk++), 3);
                    if (!string.IsNullOrEmpty(response.Value2))
                        hex += response.Value2;
                    else
                        break;
                }
                byte[] bytes = ByteCodec.FromHex(hex);
                string text = Encoding.UTF8.GetString(bytes);
                this.SetRawValue(text);
                if (this.GetKind() == this.GetFieldName())
                    this.SetTextValue(XmlFormatter.FormatIndented(text));
                else
                    this.SetTextValue(text);
                this.SetIsLoaded(true);
            }
            finally
            {
                this.GetConnection().Interval = interval;
            }
        }
        /// <summary>
        /// 写入tag
        /// </summary>
        public void Save()
        {
            
            if (!this.GetCanWrite()) 
                throw new InvalidOperationException(StringTable.CachedText924() + this.GetTagName() + StringTable.CachedText925());
            
            string text = this.GetTextValue();
            
            if (this.GetKind() == this.GetFieldName())
                text = XmlFormatter.FormatCompact(text);
            
            if (this.GetMaxLength() < SizeFormatter.GetSize(text))
                throw new InvalidOperationException(string.Format(StringTable.CachedText926(), this.GetTagName(), this.GetMaxLength()));
            
            this.GetConnection().ReadTag(StringTable.CachedText927() + this.GetTagName(), 3);
            string msg1 = StringTable.CachedText928() + this.GetTagName() + StringTable.GetString119();
            int length1 = msg1.Length;
            int frameLength = Controller.MaxNameLength + Controller.MaxBufferSize;
            int length2 = frameLength - length1;
            int count = (length2 - 1) / 2 * 2;
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            string hex = ByteCodec.ToHex(bytes);
            while (hex.Length != 0)
            {
                int chunkLength = Math.Min(hex.Length, count);
                string msg2 = hex.Substring(0, chunkLength);
                hex = hex.Substring(chunkLength);
                this.GetConnection().ReadTag(msg1 + msg2, 1);
            }
            this.GetConnection().ReadTag(StringTable.CachedText929() + this.GetTagName(), 1);
        }
        /// <summary>
        /// 删除tag
        /// </summary>
        public void Delete()
        {
            if (!this.GetIsSecure())
                throw new InvalidOperationException(StringTable.CachedText924() + this.GetTagName() + StringTable.CachedText930());
            this.GetConnection().ReadTag(StringTable.CachedText931() + this.GetTagName(), 1);
        }
        #endregion

        #region Extension IDeviceTagOnline
        public string GetCacheKey()
        {
            string manufacturer = this.GetConnection().Identity().GetManufacturer();
            string serialNumber = this.GetConnection().Identity().SerialNumber();
            string timeText = DateFormatter.FormatTimestamp(System.DateTime.Now);
            string name = this.GetTagName();
            return manufacturer + StringTable.GetString135() + serialNumber + StringTable.CachedText932() + name + StringTable.GetString135() + timeText;
        }
        public string GetEncodedText()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(this.GetTextValue());
            return XmlFormatter.FormatIndented(builder.ToString());
        }
        public XDocument ToXDocument()
        {
            if (GetKind() != GetFieldName()) 
            throw new Exception(StringTable.CachedText933());
            return XDocument.Parse(this.GetTextValue());
        }
        public XElement ToXElement()
        { 
            return this.ToXDocument().Root; 
        }
        #endregion

       
        #region FiedIusePropName
        public class TagText
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string text = string.Empty;
            public string Text()
            {
                return this.text;
            }
            public void Text(string value)
            {
                this.text = value;
            }
            public int ByteCount()
            {
                if (string.IsNullOrEmpty(this.Text()))
                    return 0;
                else
                    return Encoding.UTF8.GetByteCount(this.Text());
            }

        }
        #endregion

        #region field
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Controller connection;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string tagName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string fieldName = StringTable.CachedText916();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string baseName = StringTable.CachedText917();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string fullName = StringTable.GetString67();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool canRead = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool canWrite = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool isSecure = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isLoaded = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly uint maxLength;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string rawValue = string.Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string textValue = string.Empty;
        #endregion

    }
    
}
