/*
 * Wraps a late-bound object and reaches every one of its members through C# runtime binder call
 * sites, so the object needs no compile-time type. Public methods turn an address into a row and
 * column pair, build Cell objects, write values, select, rename and copy; every member name they
 * use comes from StringTable. Each method creates its call sites on first use and keeps them in
 * static fields of its own private nested holder class, so one binding serves all instances.
 * TryGetSpan, GetRange, SetValue and AssignFrom wrap failures in InvalidOperationException with
 * the object's name in the message, read through the member that StringTable.GetString481() names.
 */
namespace Configuration
{
    using System;
    using System.Reflection;
    using System.Diagnostics;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using Microsoft.CSharp.RuntimeBinder;
    using App.Strings;
    using CSharpBinder = Microsoft.CSharp.RuntimeBinder.Binder;

    /// <summary>
    /// Represents an individual worksheet within a workbook.
    /// </summary>
    [DefaultMemberAttribute("Item")]
    public class WorksheetAccess
    {
        /// <summary>
        /// The late-bound object that every call site in this class targets. It is hidden from
        /// debugger variable views and is read only through the Worksheet property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Object msworksheet;

        /// <summary>
        /// A private parameterless constructor, so outside code cannot create an instance that has
        /// no underlying object.
        /// </summary>
        private WorksheetAccess()
        {
        }

        /// <summary>
        /// Stores the object as given, with no null check; a null only fails later, when the first
        /// call site runs against it.
        /// </summary>
        internal WorksheetAccess(Object msworksheet)
        {
            this.msworksheet = msworksheet;
        }

        /// <summary>
        /// Internal accessor that every member-access helper call in this class passes as its
        /// receiver.
        /// </summary>
        internal Object Worksheet
        {
            get => msworksheet;
        }

/// <summary>
/// Resolves the given address and returns its zero-based row and column.
/// Returns false when the address does not denote a range.
/// </summary>
/// <param name="address"></param>
/// <param name="row"></param>
/// <param name="col"></param>
/// <returns></returns>
        public bool TryGetSpan(Object address, out int row, out int col)
        {
            // First reads a parent object from the worksheet, then invokes a member on that parent
            // with the address to get a range. Members of the range give the row and column, each
            // reduced by one.
            try
            {
                // Both out parameters need a value before anything can throw or return false, so a
                // miss leaves -1 in each.
                row = -1;
                col = -1;

                var parent = GetMember(ref TryGetSpanSites.GetWorksheetSite, StringTable.mnp(), Worksheet);
                var range = InvokeMember(ref TryGetSpanSites.InvokeNameSite, StringTable.mnq(), parent, address);
                // Evaluates null == range dynamically, so a range the parent returns as null gives
                // false and not an exception.
                if (IsNull(ref TryGetSpanSites.EqualitySite, ref TryGetSpanSites.IsTrueSite, range))
                {
                    return false;
                }
                // Example: if the range's two members return 5 and 3, row becomes 4 and col
                // becomes 2. ConvertTo<int> converts implicitly, so each difference must be
                // implicitly convertible to int or the binder throws, and that exception is
                // wrapped below.
                row = ConvertTo(ref TryGetSpanSites.ConvertIntSite,
                                SubtractOne(ref TryGetSpanSites.SubtractSite,
                                            GetMember(ref TryGetSpanSites.GetNameSite, StringTable.mmx(), range)));
                col = ConvertTo(ref TryGetSpanSites.ConvertOffsetSite,
                                SubtractOne(ref TryGetSpanSites.SubtractOffsetSite,
                                            GetMember(ref TryGetSpanSites.GetCountSite, StringTable.mmw(), range)));
                return true;
            }
            catch (Exception e)
            {
                // Any exception from the steps above, binder errors included, is rethrown as
                // InvalidOperationException as the inner exception. The message is formatted from
                // the address and the worksheet's name.
                var name = GetMember(ref TryGetSpanSites.GetErrorSite, StringTable.GetString481(), Worksheet);
                var details = string.Format(StringTable.mnr(), address, name);
                throw new InvalidOperationException(details, e);
            }
        }

/// <summary>
/// Returns the cell at the given address, or null when the address does not denote a range.
/// </summary>
/// <param name="address"></param>
/// <returns></returns>
        public Cell GetRange(Object address)
        {
            try
            {
                // Takes the same steps as TryGetSpan, but through its own GetRangeSites fields,
                // because each site field keeps the member name and operation it was first created
                // with.
                var parent = GetMember(ref GetRangeSites.GetWorksheetSite, StringTable.mnp(), Worksheet);
                var range = InvokeMember(ref GetRangeSites.InvokeNameSite, StringTable.mnq(), parent, address);
                if (IsNull(ref GetRangeSites.EqualitySite, ref GetRangeSites.IsTrueSite, range))
                {
                    // A missing range yields null here, while TryGetSpan yields false; callers of
                    // GetRange must check for null.
                    return null;
                }
                var row = SubtractOne(ref GetRangeSites.SubtractSite,
                                      GetMember(ref GetRangeSites.GetNameSite, StringTable.mmx(), range));
                var col = SubtractOne(ref GetRangeSites.SubtractOffsetSite,
                                      GetMember(ref GetRangeSites.GetCountSite, StringTable.mmw(), range));
                // Each row and column difference is converted to int only here, just before the
                // Cell is built, so a conversion failure also ends in the catch below.
                return CreateRange(ConvertTo(ref GetRangeSites.ConvertRowSite, row),
                                   ConvertTo(ref GetRangeSites.ConvertColumnSite, col));
            }
            catch (Exception e)
            {
                // The message uses the same format and arguments as TryGetSpan's, so the two
                // methods report a failed address the same way.
                var name = GetMember(ref GetRangeSites.GetErrorSite, StringTable.GetString481(), Worksheet);
                var details = string.Format(StringTable.mnr(), address, name);
                throw new InvalidOperationException(details, e);
            }
        }

/// <summary>
/// Assigns the value of the given address.
/// Strings longer than 250 characters are written to the cell directly.
/// </summary>
/// <param name="address"></param>
/// <param name="value"></param>
        public void SetValue(Object address, Object value)
        {
            try
            {
                // Example: a string of 251 characters takes this branch, and one of exactly 250
                // takes the else branch. Non-string values always take the else branch.
                if (value is string && 250 < ((string)value).Length)
                {
                    int row, col;
                    // If TryGetSpan returns false the value is dropped without an error. If
                    // TryGetSpan throws, its InvalidOperationException is wrapped again by this
                    // method's catch.
                    if (TryGetSpan(address, out row, out col))
                    {
                        CreateRange(row, col).SetValue(value);
                    }
                }
                else
                {
                    // Short values go through the same parent object TryGetSpan uses, with one
                    // dynamic call that passes both address and value.
                    var parent = GetMember(ref SetValueSites.GetWorksheetSite, StringTable.mnp(), Worksheet);
                    if (SetValueSites.SetValueSite == null)
                    {
                        // ResultDiscarded binds a call whose result is ignored. The address and
                        // the value bind by their compile-time type, object, and the receiver
                        // binds by its runtime type.
                        SetValueSites.SetValueSite = CallSite<Action<CallSite, object, object, object>>.Create(
                            CSharpBinder.InvokeMember(CSharpBinderFlags.ResultDiscarded, StringTable.mns(), null,
                                                      typeof(WorksheetAccess),
                                                      new[]
                                                          {
                                                              Argument(),
                                                              Argument(CSharpArgumentInfoFlags.UseCompileTimeType),
                                                              Argument(CSharpArgumentInfoFlags.UseCompileTimeType)
                                                          }));
                    }
                    SetValueSites.SetValueSite.Target(SetValueSites.SetValueSite, parent, address, value);
                }
            }
            catch (Exception e)
            {
                // Unlike the other handlers, this message is formatted from both the address and
                // the value, plus the name.
                var name = GetMember(ref SetValueSites.GetErrorSite, StringTable.GetString481(), Worksheet);
                var details = string.Format(StringTable.mnt(), address, value, name);
                throw new InvalidOperationException(details, e);
            }
        }

/// <summary>
/// Selects the worksheet.
/// </summary>
        public void Select()
        {
            // Invokes a member on the worksheet with no arguments beyond the receiver. Nothing is
            // wrapped here, so binder or member exceptions reach the caller unchanged.
            if (SelectSites.SelectSite == null)
            {
                SelectSites.SelectSite = CallSite<Action<CallSite, object>>.Create(
                    CSharpBinder.InvokeMember(CSharpBinderFlags.ResultDiscarded, StringTable.mnu(), null,
                                              typeof(WorksheetAccess), new[] { Argument() }));
            }
            SelectSites.SelectSite.Target(SelectSites.SelectSite, Worksheet);
        }

/// <summary>
/// Renames the worksheet unless it already carries the given name.
/// </summary>
/// <param name="name"></param>
        public void SetName(string name)
        {
            // An ordinal string comparison with the current name avoids a needless write; a name
            // that differs only in case is still written.
            if (GetName() == name)
            {
                return;
            }
            if (SetNameSites.SetNameSite == null)
            {
                // Sets the same member that GetName reads and that the error handlers use for
                // their messages. The string argument binds by its compile-time type.
                SetNameSites.SetNameSite = CallSite<Func<CallSite, object, string, object>>.Create(
                    CSharpBinder.SetMember(CSharpBinderFlags.None, StringTable.GetString481(), typeof(WorksheetAccess),
                                           new[]
                                               {
                                                   Argument(),
                                                   Argument(CSharpArgumentInfoFlags.UseCompileTimeType)
                                               }));
            }
            SetNameSites.SetNameSite.Target(SetNameSites.SetNameSite, Worksheet, name);
        }

/// <summary>
/// Copies the worksheet behind the last item of the given control's object.
/// </summary>
/// <param name="control"></param>
        public void AssignFrom(ComControl control)
        {
            // Checked before the try, so a null control raises ArgumentNullException directly and
            // is not wrapped.
            if (control == null)
            {
                throw new ArgumentNullException(StringTable.mnv());
            }
            try
            {
                // Values are read from the control's object and written to this worksheet.
                var source = control.ControlObject;
                var target = Worksheet;
                // ResultIndexed only affects this call because the site is created here on first
                // use; GetMember ignores flags once a site exists.
                var items = GetMember(ref AssignSites.GetItemSite, StringTable.mnw(), source, CSharpBinderFlags.ResultIndexed);
                // Reads a member of a member of the source. The result serves as the index into
                // items on the next step.
                var last = GetMember(ref AssignSites.GetRowSite, StringTable.mnx(),
                                     GetMember(ref AssignSites.GetColumnSite, StringTable.mnw(), source));
                if (AssignSites.GetIndexSite == null)
                {
                    AssignSites.GetIndexSite = CallSite<Func<CallSite, object, object, object>>.Create(
                        CSharpBinder.GetIndex(CSharpBinderFlags.None, typeof(WorksheetAccess),
                                              new[] { Argument(), Argument() }));
                }
                // Indexes items by that value through a GetIndex site. Both operands bind by their
                // runtime types.
                var after = AssignSites.GetIndexSite.Target(AssignSites.GetIndexSite, items, last);
                if (AssignSites.SetItemSite == null)
                {
                    // Passes the indexed item as a named argument, with the name taken from
                    // StringTable.mnz(), to a member invoked on this worksheet. The result is
                    // discarded.
                    AssignSites.SetItemSite = CallSite<Action<CallSite, object, object>>.Create(
                        CSharpBinder.InvokeMember(CSharpBinderFlags.ResultDiscarded, StringTable.mny(), null,
                                                  typeof(WorksheetAccess),
                                                  new[]
                                                      {
                                                          Argument(),
                                                          Argument(CSharpArgumentInfoFlags.NamedArgument, StringTable.mnz())
                                                      }));
                }
                AssignSites.SetItemSite.Target(AssignSites.SetItemSite, target, after);
            }
            catch (Exception e)
            {
                // Builds a multi-line message: a fixed first line, then the worksheet name, then
                // two values read through member chains on the worksheet, each on its own line.
                var newLine = Environment.NewLine;
                // errorNumber and errorText read the same two-step member chain through separate
                // sites, so both lines show values from the same members.
                var errorNumber = GetMember(ref AssignSites.ErrorMessageSite, StringTable.moa(),
                                            GetMember(ref AssignSites.ErrorNumberSite, StringTable.mob(), Worksheet));
                var name = GetMember(ref AssignSites.WorksheetSite, StringTable.GetString481(), Worksheet);
                var errorText = GetMember(ref AssignSites.ErrorDescriptionSite, StringTable.moa(),
                                          GetMember(ref AssignSites.ErrorTextSite, StringTable.mob(), Worksheet));
                var details = StringTable.moc() + newLine + string.Format(StringTable.mod(), name) + newLine +
                              string.Format(StringTable.moe(), errorNumber) + newLine +
                              string.Format(StringTable.mof(), errorText);
                throw new InvalidOperationException(details, e);
            }
        }

/// <summary>
/// Returns the name of the worksheet.
/// </summary>
/// <returns></returns>
        public string GetName()
        {
            // A null member value becomes a null string. A non-null value that is not implicitly
            // convertible to string makes the binder throw, unwrapped.
            return ConvertTo(ref NameSites.ConvertToStringSite,
                             GetMember(ref NameSites.GetWorksheetSite, StringTable.GetString481(), Worksheet));
        }

/// <summary>
/// Returns the cell at the given row and column.
/// </summary>
/// <param name="row"></param>
/// <param name="col"></param>
/// <returns></returns>
        public Cell CreateRange(int row, int col)
        {
            // Does no range checking and makes no call to the object; it only pairs the worksheet
            // with the row and column. TryGetSpan and GetRange pass it values already reduced by
            // one.
            return new Cell(Worksheet, row, col);
        }

/// <summary>
/// Returns the cell with the given reference.
/// </summary>
/// <param name="address"></param>
/// <returns></returns>
        public Cell CreateRangeByAddress(string address)
        {
            // Passes the address string to Cell unchanged; this class does no parsing or
            // validation.
            return new Cell(Worksheet, address);
        }

        /// <summary>
        /// With no flags, an argument binds by its runtime type. UseCompileTimeType binds by its
        /// static type, Constant marks a literal, and NamedArgument uses the name.
        /// </summary>
        private static CSharpArgumentInfo Argument(CSharpArgumentInfoFlags flags = CSharpArgumentInfoFlags.None,
                                                   string name = null)
        {
            return CSharpArgumentInfo.Create(flags, name);
        }

        /// <summary>
        /// The site is passed by ref so the new binding is stored in the caller's static field.
        /// Name and flags are fixed on first creation, so each field must always be used with one
        /// member name.
        /// </summary>
        private static object GetMember(ref CallSite<Func<CallSite, object, object>> site, string name, object target,
                                        CSharpBinderFlags flags = CSharpBinderFlags.None)
        {
            if (site == null)
            {
                site = CallSite<Func<CallSite, object, object>>.Create(
                    CSharpBinder.GetMember(flags, name, typeof(WorksheetAccess), new[] { Argument() }));
            }
            return site.Target(site, target);
        }

        /// <summary>
        /// Binds a method call with one argument, binding the receiver by runtime type and the
        /// argument by its static type, object, and returns the result.
        /// </summary>
        private static object InvokeMember(ref CallSite<Func<CallSite, object, object, object>> site, string name,
                                           object target, object argument)
        {
            if (site == null)
            {
                site = CallSite<Func<CallSite, object, object, object>>.Create(
                    CSharpBinder.InvokeMember(CSharpBinderFlags.None, name, null, typeof(WorksheetAccess),
                                              new[]
                                                  {
                                                      Argument(),
                                                      Argument(CSharpArgumentInfoFlags.UseCompileTimeType)
                                                  }));
            }
            return site.Target(site, target, argument);
        }

        /// <summary>
        /// Both sites are created at most once per field pair and then reused. The equality site
        /// treats its first operand as a constant.
        /// </summary>
        private static bool IsNull(ref CallSite<Func<CallSite, object, object, object>> equalitySite,
                                   ref CallSite<Func<CallSite, object, bool>> isTrueSite, object value)
        {
            if (isTrueSite == null)
            {
                isTrueSite = CallSite<Func<CallSite, object, bool>>.Create(
                    CSharpBinder.UnaryOperation(CSharpBinderFlags.None, ExpressionType.IsTrue, typeof(WorksheetAccess),
                                                new[] { Argument() }));
            }
            if (equalitySite == null)
            {
                equalitySite = CallSite<Func<CallSite, object, object, object>>.Create(
                    CSharpBinder.BinaryOperation(CSharpBinderFlags.None, ExpressionType.Equal, typeof(WorksheetAccess),
                                                 new[]
                                                     {
                                                         Argument(CSharpArgumentInfoFlags.Constant),
                                                         Argument()
                                                     }));
            }
            // Evaluates null == value, then applies the IsTrue operator so a dynamic result turns
            // into a plain bool.
            return isTrueSite.Target(isTrueSite, equalitySite.Target(equalitySite, null, value));
        }

        /// <summary>
        /// Subtracts the constant int 1 from the value and keeps the result dynamic, so an int of 7
        /// gives 6 and other numeric types keep their own type.
        /// </summary>
        private static object SubtractOne(ref CallSite<Func<CallSite, object, int, object>> site, object value)
        {
            if (site == null)
            {
                site = CallSite<Func<CallSite, object, int, object>>.Create(
                    CSharpBinder.BinaryOperation(CSharpBinderFlags.None, ExpressionType.Subtract, typeof(WorksheetAccess),
                                                 new[]
                                                     {
                                                         Argument(),
                                                         Argument(CSharpArgumentInfoFlags.UseCompileTimeType |
                                                                  CSharpArgumentInfoFlags.Constant)
                                                     }));
            }
            return site.Target(site, value, 1);
        }

        /// <summary>
        /// One binding per site field and target type T; the binder conversion is implicit, not
        /// explicit.
        /// </summary>
        private static T ConvertTo<T>(ref CallSite<Func<CallSite, object, T>> site, object value)
        {
            if (site == null)
            {
                site = CallSite<Func<CallSite, object, T>>.Create(
                    CSharpBinder.Convert(CSharpBinderFlags.None, typeof(T), typeof(WorksheetAccess)));
            }
            return site.Target(site, value);
        }

        /// <summary>
        /// Site fields for TryGetSpan. Each starts null and is filled on first use, and the fields
        /// are shared across all instances.
        /// </summary>
        private static class TryGetSpanSites
        {
            public static CallSite<Func<CallSite, object, object>> GetWorksheetSite;
            public static CallSite<Func<CallSite, object, object, object>> InvokeNameSite;
            public static CallSite<Func<CallSite, object, object, object>> EqualitySite;
            public static CallSite<Func<CallSite, object, bool>> IsTrueSite;
            public static CallSite<Func<CallSite, object, object>> GetNameSite;
            public static CallSite<Func<CallSite, object, int, object>> SubtractSite;
            public static CallSite<Func<CallSite, object, int>> ConvertIntSite;
            public static CallSite<Func<CallSite, object, object>> GetCountSite;
            public static CallSite<Func<CallSite, object, int, object>> SubtractOffsetSite;
            public static CallSite<Func<CallSite, object, int>> ConvertOffsetSite;
            public static CallSite<Func<CallSite, object, object>> GetErrorSite;
        }

        /// <summary>
        /// Site fields for GetRange; kept apart from TryGetSpan's so each field keeps a single
        /// binding.
        /// </summary>
        private static class GetRangeSites
        {
            public static CallSite<Func<CallSite, object, object>> GetWorksheetSite;
            public static CallSite<Func<CallSite, object, object, object>> InvokeNameSite;
            public static CallSite<Func<CallSite, object, object, object>> EqualitySite;
            public static CallSite<Func<CallSite, object, bool>> IsTrueSite;
            public static CallSite<Func<CallSite, object, object>> GetNameSite;
            public static CallSite<Func<CallSite, object, int, object>> SubtractSite;
            public static CallSite<Func<CallSite, object, object>> GetCountSite;
            public static CallSite<Func<CallSite, object, int, object>> SubtractOffsetSite;
            public static CallSite<Func<CallSite, object, int>> ConvertRowSite;
            public static CallSite<Func<CallSite, object, int>> ConvertColumnSite;
            public static CallSite<Func<CallSite, object, object>> GetErrorSite;
        }

        /// <summary>
        /// Site fields for SetValue's short-value path and its error message.
        /// </summary>
        private static class SetValueSites
        {
            public static CallSite<Func<CallSite, object, object>> GetWorksheetSite;
            public static CallSite<Action<CallSite, object, object, object>> SetValueSite;
            public static CallSite<Func<CallSite, object, object>> GetErrorSite;
        }

        /// <summary>
        /// The one site for Select, created on first use.
        /// </summary>
        private static class SelectSites
        {
            public static CallSite<Action<CallSite, object>> SelectSite;
        }

        /// <summary>
        /// The one setter site for SetName, created on first use.
        /// </summary>
        private static class SetNameSites
        {
            public static CallSite<Func<CallSite, object, string, object>> SetNameSite;
        }

        /// <summary>
        /// Site fields for AssignFrom, including the four used only while building its error
        /// message.
        /// </summary>
        private static class AssignSites
        {
            public static CallSite<Func<CallSite, object, object>> GetItemSite;
            public static CallSite<Func<CallSite, object, object>> GetColumnSite;
            public static CallSite<Func<CallSite, object, object>> GetRowSite;
            public static CallSite<Func<CallSite, object, object, object>> GetIndexSite;
            public static CallSite<Action<CallSite, object, object>> SetItemSite;
            public static CallSite<Func<CallSite, object, object>> ErrorNumberSite;
            public static CallSite<Func<CallSite, object, object>> ErrorMessageSite;
            public static CallSite<Func<CallSite, object, object>> WorksheetSite;
            public static CallSite<Func<CallSite, object, object>> ErrorTextSite;
            public static CallSite<Func<CallSite, object, object>> ErrorDescriptionSite;
        }

        /// <summary>
        /// Site fields for GetName; SetName calls GetName, so it uses these too.
        /// </summary>
        private static class NameSites
        {
            public static CallSite<Func<CallSite, object, object>> GetWorksheetSite;
            public static CallSite<Func<CallSite, object, string>> ConvertToStringSite;
        }
    }
}
