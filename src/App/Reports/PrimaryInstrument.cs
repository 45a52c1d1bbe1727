/*
 * Drives a four-channel device that reads and writes all channels in single commands. Create finds
 * the first port matching the config pattern, connects briefly to collect the attributes passed to
 * the constructor, and builds the instrument. Reconnect reopens the link, flushes input, verifies
 * the device and resets the limits; Close zeroes the outputs before the base close. All traffic
 * goes through ChannelBase.SendAndReceive.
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
    /// Mix flow system
    /// </summary>
    [ToolboxItem(false)]
    public class PrimaryInstrument : ChannelBase
    {
        public override string Model() => StringTable.GetString60();

        public static string ConfigPattern() => StringTable.CachedText890();
        public static PrimaryInstrument Create(IContainer container)
        {
            List<string> names = DeviceFinder.FindPorts(ConfigPattern());
            // No matching port throws; when there are several, only the first is used.
            if (names.Count == 0) throw new Exception(StringTable.noz() + ConfigPattern());

            string name = names[0];

            DeviceFinder finder = new DeviceFinder(container, name, 1000000);
            finder.Connect();
            finder.PopulateDeviceAttributes(ConnectionOptions.Default, false);
            finder.Disconnect();
            // These attribute values become the constructor's usbPort and usbDeviceModelNumber
            // arguments, which ChannelBase stores in Settings.
            string port = finder.Attributes[StringTable.KeyAttribute()];
            string pid = finder.Attributes[StringTable.BaudrateAttribute()];

            return new PrimaryInstrument(container, name, port, pid);
        }

        public PrimaryInstrument(IContainer container, string name, string usbPort, string usbDeviceModelNumber)
            : base(container, name, usbPort, usbDeviceModelNumber)
        {
            ((Allocation.DeviceComponent)this).SetConnectionTimeout(19200);
            // ChannelBase's SetConnectionTimeout hides the DeviceComponent one. The cast above
            // therefore reaches DeviceComponent, while this call sets the reply timeout that
            // SendAndReceive waits for, 1000 ms.
            base.SetConnectionTimeout(DefaultTimeout());
        }

        public override double[] ReadValues()
        {
            string command = StringTable.otn();
            string response = string.Empty;
            SendAndReceive(command, out response);

            // The reply must have a second space-separated field with at least four
            // comma-separated numbers, parsed culture-invariant; a shorter reply throws
            // IndexOutOfRangeException.
            string[] fields = response.Split(new char[] { ' ' });
            string[] values = fields[1].Split(new char[] { ',' });
            double[] flows = new double[4];
            for (int i = 0; i < 4; ++i) flows[i] = double.Parse(values[i], System.Globalization.CultureInfo.InvariantCulture);
            return flows;
        }

        public override void SetDefaults()
        {
            // Limits of 1000 make SetFlows pass values through unscaled, since t * 1000 / 1000 =
            // t.
            for (int i = 0; i < 4; ++i) Limits()[i] = 1000;
        }

        public override void WriteValues(double[] flows)
        {
            string format = StringTable.oto();
            // All four already-scaled values go in one command, so flows needs at least four
            // entries, as SetFlows always provides.
            string command = string.Format(format, flows[0], flows[1], flows[2], flows[3]);
            string response = string.Empty;
            SendAndReceive(command, out response);
        }

        public bool CheckConnection()
        {
            string command = StringTable.otp();
            string response = string.Empty;
            // One try plus three retries: failures bring retries to 2, 1 and 0, then -1 returns
            // false, giving four attempts. Any exception, including TimeoutException, counts as a
            // failure.
            int retries = 3;
            while (true)
            {
                try
                {
                    SendAndReceive(command, out response);
                }
                catch
                {
                    if (0 > --retries) return false;
                    continue;
                }
                break;
            }

            // The reply is cut at the separator entry, and the part after the first separator must
            // equal the expected entry; a reply without the separator throws
            // IndexOutOfRangeException.
            string[] temp_split = response.Split(new string[] { StringTable.GetString40() }, StringSplitOptions.None);
            return temp_split[1] == StringTable.otq();
        }

        public override void Close()
        {
            try
            {
                try
                {
                    // Zeroing the outputs is best effort: errors are reported and base.Close runs
                    // regardless.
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
        /// Initialize
        /// </summary>
        public override void Reconnect()
        {
            base.Reconnect();

            // Discards leftover input before the check so it cannot be mistaken for the reply.
            Connection().ReadText();

            // A failed check throws before the limits are reset.
            if (!CheckConnection()) throw new Exception(StringTable.otm());

            SetDefaults();
        }

        public void ResetPort()
        {
            // Reopens and flushes like Reconnect, but without the device check or the limit reset.
            base.Reconnect();

            Connection().ReadText();
        }
    }
}
