/*
 * StackItem holds one call-stack entry as a method name, source path and line, filled from a
 * StackFrame, from explicit values, or by XML serialization through its public properties.
 * StackTraces reads the current thread's call stack: CaptureStack turns every frame from its
 * caller's caller upward into a StackItem, and the other helpers return the method, or its
 * type-qualified name, one or two frames up. Their NoInlining and NoOptimization flags keep the
 * frame counts they rely on from being shifted by the JIT.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using App.Strings;

namespace App.Editor
{
    /// <summary>
    /// 스택정보
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{" + nameof(Method) + "}")]
    public class StackItem
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string method;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string path;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int line;

        private StackItem() { }

        /// <summary>
        /// stack trace
        /// </summary>
        public StackItem(StackFrame frame)
        {
            // A null frame is rejected with an ArgumentNullException whose message comes from
            // StringTable.
            if (frame == null) throw new ArgumentNullException(StringTable.GetString265());

            //프레임의 메소드 정보를 구합니다.
            MethodBase method = frame.GetMethod();

            //오브젝트 타입을 구합니다.
            Type objType = method.DeclaringType;
            // Method is the declaring type's full name and the method name joined by a StringTable
            // separator.
            this.Method = objType.FullName + StringTable.GetString73() + method.Name;
            this.Path = frame.GetFileName();
            // StackFrame gives a null file name and a line of 0 when no debug symbols are
            // available; ToString then leaves those parts out.
            this.Line = frame.GetFileLineNumber();
        }
        public StackItem(string method, string path, int line)
        {
            this.Method = method;
            this.Path = path;
            this.Line = line;
        }
        public override string ToString()
        {
            // Each part is emitted only when present: Method and Path when non-empty, Line when
            // not 0, so a negative line is still printed.
            string me = string.IsNullOrEmpty(this.Method) ? string.Empty : this.Method + StringTable.GetString40();
            string pa = string.IsNullOrEmpty(this.Path) ? string.Empty : StringTable.GetString266() + this.Path + StringTable.GetString40();
            string li = this.Line == 0 ? string.Empty : string.Format(StringTable.GetString267(), this.Line);
            return me + pa + li;
        }

        #region XML Serialized
        /// <summary>
        /// These XmlElement names are the tags used when a StackItem is written inside a
        /// TraceItem's StackTrace array.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Method")]
        public string Method
        {
            get { return method; }
            set { method = value; }
        }

        [System.Xml.Serialization.XmlElement("Path")]
        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        [System.Xml.Serialization.XmlElement("Line")]
        public int Line
        {
            get { return line; }
            set { line = value; }
        }
        #endregion
    }

    /// <summary>
    /// 스택트레이스 객체
    /// </summary>
    public static class StackTraces
    {
        /// <summary>
        /// 모든 추적경로 리턴
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        [SpecialName]
        public static System.Collections.Generic.List<StackItem> CaptureStack()
        {
            // Skipping 2 frames drops CaptureStack itself and the method that called it; true
            // requests file names and line numbers.
            StackTrace ST = new StackTrace(2, true);
            System.Collections.Generic.List<StackItem> stk = new System.Collections.Generic.List<StackItem>();
            for (int i = 0; i < ST.FrameCount; i++)
            {
                StackFrame SF = ST.GetFrame(i);
                // Frames are kept in StackTrace order, nearest frame first.
                StackItem dt = new StackItem(SF);
                stk.Add(dt);
            }
            return stk;
        }

        /// <summary>
        /// Get reflection information of the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        [SpecialName]
        public static MethodBase GetCallerMethod()
        {
            StackTrace trace = new StackTrace();
            // Frame 0 is this helper, so frame 1 is the method that called it.
            StackFrame frame = trace.GetFrame(1);
            return frame.GetMethod();
        }
        /// <summary>
        /// Get the full name of the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        [SpecialName]
        public static string GetCallerName()
        {
            StackTrace trace = new StackTrace();
            StackFrame frame = trace.GetFrame(1);
            MethodBase method = frame.GetMethod();

            //오브젝트 타입을 구합니다.
            Type objType = method.DeclaringType;
            string stg = objType.FullName + StringTable.GetString73() + method.Name;
            return stg;
        }
        /// <summary>
        /// Get reflection information of the caller of caller
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        [SpecialName]
        public static MethodBase GetGrandCallerMethod()
        {
            StackTrace trace = new StackTrace();
            // Frame 2 is the caller of the method that called this helper.
            StackFrame frame = trace.GetFrame(2);
            return frame.GetMethod();
        }
        /// <summary>
        /// Get the full name of the caller's caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        [SpecialName]
        public static string GetGrandCallerName()
        {
            StackTrace trace = new StackTrace();
            StackFrame frame = trace.GetFrame(2);
            MethodBase method = frame.GetMethod();

            //오브젝트 타입을 구합니다.
            Type objType = method.DeclaringType;
            string stg = objType.FullName + StringTable.GetString73() + method.Name;
            return stg;
        }
    }
}
