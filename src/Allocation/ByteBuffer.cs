using App.Strings;
using App.Interop;
using App.Controls;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace Allocation
{
	public class ByteBuffer : IList<byte>, ICollection<byte>, IEnumerable<byte>, System.Collections.IEnumerable
	{
        public ByteBuffer() { }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<byte> items = new List<byte>();
        private List<byte> Items()
        {
            return this.items;
        }
		public static int GetMaxSize()
		{
			return 255;
		}

		public byte this[int index]
		{
			get
			{
				return this.Items()[index];
			}
			set
			{
				this.Items()[index] = value;
			}
		}

		public int Count
		{
			get
			{
				return this.Items().Count;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public void Add(byte item)
		{
			if (GetMaxSize() == this.Count)
			{
				string text = string.Format(StringTable.CachedText939(), GetMaxSize());
				throw new System.Exception(text);
			}
			this.Items().Add(item);
		}

		public void Clear()
		{
			this.Items().Clear();
		}

		public bool Contains(byte item)
		{
			return this.Items().Contains(item);
		}

		public void CopyTo(byte[] array, int arrayIndex)
		{
			this.Items().CopyTo(array, arrayIndex);
		}

		public IEnumerator<byte> GetEnumerator()
		{
			return this.Items().GetEnumerator();
		}

		public int IndexOf(byte item)
		{
			return this.Items().IndexOf(item);
		}

		public void Insert(int index, byte item)
		{
			this.Items().Insert(index, item);
		}

		public bool Remove(byte item)
		{
			return this.Items().Remove(item);
		}

		public void RemoveAt(int index)
		{
			this.Items().RemoveAt(index);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.Items().GetEnumerator();
		}

        #region Real base value
		public string GetAsciiText()
		{
			return Encoding.UTF8.GetString(this.Items().ToArray()).Replace(StringTable.CachedText940(), StringTable.GetString67());
        }

		public string GetHexText()
		{
			return ByteCodec.ToHex(this.Items().ToArray());
		}
        #endregion
	}
}
