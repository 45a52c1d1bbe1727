/*
 * Drives a four-channel device that is addressed one channel at a time with 1-based channel
 * numbers, so reads and writes take a round trip per channel. Create finds the first matching port
 * and collects its attributes the same way as PrimaryInstrument. SetDefaults derives each
 * channel's limit from a device id query, and WriteValues follows each setpoint with an on or off
 * command.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using App.Controls;
using App.Interop;
using App.Shell;
using App.Strings;
using Instruments;

namespace App.Reports
{
    /// <summary>
    /// Universal mix set
    /// </summary>
    [ToolboxItem(false)]
    public class SecondaryInstrument : ChannelBase
    {
        public override string Model() => StringTable.GetString501();

        public static string ConfigPattern() => StringTable.CachedText889();
        public static SecondaryInstrument Create(IContainer container)
        {
            List<string> names = DeviceFinder.FindPorts(ConfigPattern());
            if (names.Count == 0) throw new Exception(StringTable.noz() + ConfigPattern());

            string name = names[0];

            DeviceFinder finder = new DeviceFinder(container, name, 1000000);
            finder.Connect();
            finder.PopulateDeviceAttributes(ConnectionOptions.Default, false);
            finder.Disconnect();
            string port = finder.Attributes[StringTable.KeyAttribute()];
            string pid = finder.Attributes[StringTable.BaudrateAttribute()];

            return new SecondaryInstrument(container, name, port, pid);
        }

        public override void Reconnect()
        {
            // After reopening, the first SetDefaults may fail and its exception is discarded; the
            // second call has no catch, so a repeated failure reaches the caller.
            base.Reconnect(); // dummy

            try
            {
                SetDefaults();
            }
            catch { }   // try again

            SetDefaults(); // actual
        }

        public override void Close()
        {
            try
            {
                try
                {
                    // Best effort: a failure to zero the outputs is reported and base.Close always
                    // runs.
                    SetFlows(new double[4]);
                }
                catch (Exception e)
                {
                    ErrorReporter.Report(e);
                }
            }
            finally
            {
                base.Close();
            }
        }

        /// <summary>
        /// Only the DeviceComponent timeout is set here; the reply timeout keeps ChannelBase's
        /// initial 1000 ms.
        /// </summary>
        public SecondaryInstrument(IContainer container, string name, string usbPort, string usbDeviceModelNumber)
            : base(container, name, usbPort, usbDeviceModelNumber)
        {
            ((Allocation.DeviceComponent)this).SetConnectionTimeout(19200);
        }

        public override double[] ReadValues()
        {
            double[] temp_flows = new double[4];

            for (int i = 0; i < 4; ++i)
            {
                // get current flow
                string temp_cmd;
                temp_cmd = string.Format(StringTable.otr(), i + 1);
                string temp_get;
                SendAndReceive(temp_cmd, out temp_get);
                // Each whole reply must be a single number, parsed culture-invariant; a
                // non-numeric reply throws FormatException and aborts the read.
                temp_flows[i] = double.Parse(temp_get, System.Globalization.CultureInfo.InvariantCulture);
            }   // for

            return temp_flows;
        }

        public override void SetDefaults()
        {
            for (int i = 0; i < 4; ++i)
            {
                // query device id
                string temp_cmd = string.Format(StringTable.ots(), i + 1);
                string temp_get = string.Empty;
                SendAndReceive(temp_cmd, out temp_get);
                // The id is parsed with the current culture; a non-integer reply throws and leaves
                // the remaining channels' limits unchanged.
                int temp_device_id = int.Parse(temp_get);

                switch (temp_device_id)
                {
                    // Only id 9 gets a full-scale limit of 1000; any other id gets 0 and a
                    // reported warning, and SetFlows then always writes 0 to that channel.
                    case 9:
                        Limits()[i] = 1000;
                        break;
                    default:
                        Limits()[i] = 0;

                        // warning must set
                        string temp_warning = StringTable.ott();
                        string temp_fmt = string.Format(temp_warning, temp_device_id);
                        ErrorReporter.Report(temp_fmt);
                        break;
                }   // switch
            }
        }

        public override void WriteValues(double[] flows)
        {
            for (int i = 0; i < 4; ++i)
            {
                double temp_flowrate = 0;
                // Missing entries count as 0, so a shorter array switches the trailing channels
                // off.
                if (i < flows.Length) temp_flowrate = flows[i];

                // set flow
                string temp_cmd = string.Format(StringTable.otu(), i + 1, temp_flowrate);
                string temp_get = string.Empty;
                SendAndReceive(temp_cmd, out temp_get);

                // A zero setpoint is followed by the off command and any other value by the on
                // command. Each channel takes two round trips, so a full call takes eight.
                if (0 == temp_flowrate) temp_cmd = string.Format(StringTable.otv(), i + 1); // off
                else temp_cmd = string.Format(StringTable.otw(), i + 1);
                SendAndReceive(temp_cmd, out temp_get);
            }   // for
        }
    }
}
