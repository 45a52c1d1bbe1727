using App.Controls;
using System;
using System.Collections.Generic;
using App.Strings;
using System.Diagnostics;

namespace Allocation
{
	public class LineReader
	{
        #region ctor

        internal LineReader(Controller controller)
		{
			this.controller = controller;
		}
        #endregion

        #region Access to adm manipulate controller
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly Controller controller;
        #endregion

        #region Access to property

        public Controller Connection()
        {
            return this.controller;
        }
        private List<string> lines = new List<string>();

        public IReadOnlyCollection<string> Lines()
        {
            return this.lines;
        }
        #endregion

        public string ReadLine(int attempts = 1)
        {
            try
            {
                return this.Connection().ReadTag(StringTable.CachedText934(), attempts).Value2;
            }
            catch
            {
                return string.Empty;
            }
        }

        public void WriteCommand(string value, int attempts = 1)
        {
            try 
            {
                this.Connection().ReadTag(StringTable.CachedText935() + value.ToLower(), attempts);
            }
            catch { }
        }

        public bool TryConnect()
        {
            try
            {
                this.Connection().ReadTag(StringTable.CachedText936(), 1);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void LoadLines()
        {
            this.lines.Clear();
            if (!this.TryConnect()) return;
            this.ReadLine();
            for (int i = 0; i < 100; i++) 
            {
                FramedMessage cmd;
                if (!this.Connection().TrySendRequest(new FramedMessage(string.Format(StringTable.CachedText937(), (object)i)), out cmd, 1))
                    return;
                else
                {
                    if (StringTable.GetString819() == cmd.Value2) return;
                    
                    this.lines.Add(cmd.Value2);
                }
                     
            }

            throw new Exception(StringTable.CachedText938());
        }
    }
    
}
