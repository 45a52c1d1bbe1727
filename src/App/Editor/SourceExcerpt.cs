using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using App.Interop;

namespace App.Editor
{
    public struct SourceExcerpt
    {
        /// <summary>
        /// file path
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _fullPath;
        /// <summary>
        /// file directory
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _fileDir;
        /// <summary>
        /// file name
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _fileName;
        /// <summary>
        /// line number
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly int _lineNum;
        /// <summary>
        /// file lines
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<string> _lines;
        /// <summary>
        /// 하이라이트 된 라인 번호 (0 base)
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly int _hlineIndex;

        public SourceExcerpt(string name, IList<string> lines, int hlnum, int lineNum)
        {
            _fullPath = name;
            _fileDir = string.Empty;
            _fileName = string.Empty;
            _lineNum = lineNum;
            _lines = new List<string>(lines);
            _hlineIndex = hlnum;

            try
            {
                _fileDir = System.IO.Path.GetDirectoryName(name);
                _fileName = System.IO.Path.GetFileName(name);
            }
            catch (System.Exception ex)
            {
                ErrorReporter.Report(ex);
            }
        }

        /// <summary>
        /// file path
        /// </summary>
        [SpecialName]
        public string FilePath()
        {
            return _fullPath;
        }
        /// <summary>
        /// file directory
        /// </summary>
        [SpecialName]
        public string Directory()
        {
            return _fileDir;
        }
        /// <summary>
        /// file name
        /// </summary>
        [SpecialName]
        public string FileName()
        {
            return _fileName;
        }
        /// <summary>
        /// line number
        /// </summary>
        [SpecialName]
        public int LineNumber()
        {
            return _lineNum;
        }
        /// <summary>
        /// file lines
        /// </summary>
        [SpecialName]
        public List<string> Lines()
        {
            return _lines;
        }
        /// <summary>
        /// 하이라이트 된 라인 번호 (0 base)
        /// </summary>
        [SpecialName]
        public int HighlightIndex()
        {
            return _hlineIndex;
        }
    }
}
