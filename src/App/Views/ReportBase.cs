/*
 * Base class for the app's reports. It passes template content through to ConfigurableReport and,
 * once the base header is filled, copies the controller channel's identity fields into every sheet
 * row. StartTime is kept here for subclasses that measure elapsed time.
 */
using System;
using System.ComponentModel;
using System.Reflection;

using Allocation;
using App.Controls;
using App.Shell;
using App.Strings;
using Configuration;
using Instruments;

namespace App.Views
{
    [ToolboxItem(false)]
    public class ReportBase : ConfigurableReport
    {
        /// <summary>
        /// DateTime.MinValue marks "not started"; SummaryReport.AppendTotalRow checks for it to set
        /// the start time on its first call.
        /// </summary>
        protected DateTime StartTime { get; set; } = DateTime.MinValue;

        public ReportBase(IContainer container, string name)
            : base(container, name, LocalizedResources.GetResourceBytes03())
        {
        }

        public ReportBase(IContainer container, string name, string path)
            : base(container, name, path)
        {
        }

        public ReportBase(IContainer container, string name, Assembly assembly, string resourceName)
            : base(container, name, assembly, resourceName)
        {
        }

        public ReportBase(IContainer container, string name, byte[] content)
            : base(container, name, content)
        {
        }

        /// <summary>
        /// Runs the base fill first, then writes the channel identity into every row, overwriting
        /// the same keys there.
        /// </summary>
        public override void FillHeaderFields(JobHost host, Controller controller)
        {
            base.FillHeaderFields(host, controller);

            if (controller != null)
            {
                // The as-cast gives null for a controller that is not an Instrument, and the
                // GetChannel call then throws, so a non-null controller must be an Instrument.
                ContactRecord contact = (controller as Instrument).GetChannel().Identity();

                foreach (SheetRow row in GetRows())
                {
                    row.SetValue(StringTable.omq(), contact.ProductName());
                    row.SetValue(StringTable.omr(), contact.Mobile);
                    row.SetValue(StringTable.oms(), contact.Fax);
                    row.SetValue(StringTable.omt(), contact.FullName);
                    row.SetValue(StringTable.omu(), string.Concat(StringTable.GetString589(), contact.SerialNumber()));
                    row.SetValue(StringTable.omv(), string.Concat(StringTable.GetString589(), contact.Phone));
                    row.SetValue(StringTable.omw(), contact.Website);
                }
            }
        }
    }
}
