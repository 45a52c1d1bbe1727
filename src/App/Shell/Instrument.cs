/*
 * Defines the Instrument and Channel controllers, both built on Controller. Most of their methods
 * send one table-defined command or query through ReadTag or WriteText and convert the reply. Each
 * parameterised Instrument constructor creates a Channel and addresses it with the default
 * options. Startup then starts the instrument and readdresses the channel using the instrument's
 * address bytes with sub-address 1. Static factories find matching devices, wrap each in an
 * Instrument or Channel, start them or apply defaults, and complete the collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using App.Controls;
using Allocation;
using Configuration;
using Instruments;
namespace App.Shell
{
    [ToolboxItem(false)]
    public class Instrument : Controller
    {
        /// <summary>
        /// Set only by the three parameterised constructors; after the parameterless constructor
        /// GetChannel returns null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Channel channel;
        /// <summary>
        /// Option names passed to ReadByPrefix in QueryOptions; a new one-element array is built on
        /// each call.
        /// </summary>
        public static string[] RequiredOptions() => new [] { App.Strings.StringTable.RequiredOptionName() } ;
        public MeasurementGroup QueryOptions()
        {
            return Cache().ReadByPrefix(RequiredOptions());
        }

        /// <summary>
        /// Commands go through ReadTag with argument 1 and the reply is discarded; Start2, Stop,
        /// Abort, Calibrate, Lock and Unlock follow the same pattern with their own command
        /// strings.
        /// </summary>
        public void Reset()
        {
            ReadTag(App.Strings.StringTable.ResetCommand(), 1);
        }

        public void Start2()
        {
            ReadTag(App.Strings.StringTable.StartCommand(), 1);
        }

        public void Stop()
        {
            ReadTag(App.Strings.StringTable.StopCommand(), 1);
        }

        public void Abort()
        {
            ReadTag(App.Strings.StringTable.AbortCommand(), 1);
        }

        /// <summary>
        /// The reply is parsed as hexadecimal without a 0x prefix, so "1A" yields 26. Non-hex text
        /// throws FormatException, and a value above FFFFFFFF throws OverflowException.
        /// </summary>
        public uint ReadStatusWord()
        {
            string text = ReadTag(App.Strings.StringTable.StatusWordQuery(), 1).Value2;
            return uint.Parse(text, System.Globalization.NumberStyles.HexNumber);
        }

        public uint ReadErrorWord()
        {
            string text = ReadTag(App.Strings.StringTable.ErrorWordQuery(), 1).Value2;
            return uint.Parse(text, System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// Both fetches return the reply's DoubleItems list directly.
        /// </summary>
        public IReadOnlyList<double> FetchWaveform()
        {
            return ReadTag(App.Strings.StringTable.WaveformQuery(), 1).DoubleItems;
        }

        public IReadOnlyList<double> FetchReference()
        {
            return ReadTag(App.Strings.StringTable.ReferenceQuery(), 1).DoubleItems;
        }

        public void Calibrate()
        {
            ReadTag(App.Strings.StringTable.CalibrateCommand(), 1);
        }

        /// <summary>
        /// Rejects null before anything is written, then sends the extent's formatted text with
        /// WriteText.
        /// </summary>
        public void SetRange(Extent range)
        {
            if (range == null)
                throw new ArgumentNullException(App.Strings.StringTable.RangeParameterName());
            WriteText(App.Strings.StringTable.RangeCommand(), range.Format(), 1);
        }

        /// <summary>
        /// GetRangeSettings and GetRangeState parse the replies to two queries into Extent.
        /// ValueHelpers.ReapplyState writes the state back, while TrySetValue and TrySetLimit edit
        /// the settings.
        /// </summary>
        public Extent GetRangeSettings()
        {
            return Extent.Parse(ReadTag(App.Strings.StringTable.RangeSettingsQuery(), 1).Value2);
        }

        public Extent GetRangeState()
        {
            return Extent.Parse(ReadTag(App.Strings.StringTable.RangeStateQuery(), 1).Value2);
        }

        public void Lock()
        {
            ReadTag(App.Strings.StringTable.LockCommand(), 1);
        }

        public void Unlock()
        {
            ReadTag(App.Strings.StringTable.UnlockCommand(), 1);
        }

        /// <summary>
        /// The scale is formatted by NumberFormatter2 before being written.
        /// </summary>
        public void SetScale(float scale)
        {
            WriteText(App.Strings.StringTable.ScaleCommand(), App.Interop.NumberFormatter2.Format(scale), 1);
        }

        /// <summary>
        /// Leaves channel unset, so GetChannel returns null.
        /// </summary>
        public Instrument()
        {
        }

        /// <summary>
        /// The base constructor has already run, so Connection is available to build the channel in
        /// the same container; the channel is then addressed with GetDefaultSettings.
        /// </summary>
        public Instrument(IContainer container, string resourceName, uint timeout) :
            base(container, resourceName, timeout)
        {
            channel = new Channel(container, Connection);
            GetChannel().Address(GetDefaultSettings());
        }

        /// <summary>
        /// Same as the previous constructor, with GetDefaultTimeout as the timeout.
        /// </summary>
        public Instrument(IContainer container, string resourceName) :
            base(container, resourceName, GetDefaultTimeout())
        {
            channel = new Channel(container, Connection);
            GetChannel().Address(GetDefaultSettings());
        }

        /// <summary>
        /// Here the channel is built from the same descriptor as the instrument.
        /// </summary>
        public Instrument(IContainer container, DeviceDescriptor descriptor) :
            base(container, descriptor)
        {
            channel = new Channel(container, descriptor);
            GetChannel().Address(GetDefaultSettings());
        }

        /// <summary>
        /// Start runs before ConfigureOnLoad, which readdresses and starts the channel; subclasses
        /// can override ConfigureOnLoad to change that step.
        /// </summary>
        public override void ApplyStartup()
        {
            Start();
            ConfigureOnLoad();
        }

        /// <summary>
        /// Does the same readdressing as ConfigureOnLoad, copying the instrument's address bytes
        /// and setting sub-address 1, but leaves the channel unstarted.
        /// </summary>
        public void ApplyDefaults()
        {
            Start();
            ConnectionOptions options = new ConnectionOptions(Address().GetBytes());
            options.SetSubAddress((byte)1);
            GetChannel().Address(options);
        }

        /// <summary>
        /// Builds one argument list (resource name, timeout, options, exclusive access, enabled).
        /// It is used to find descriptors and to read the timeout and enabled flag for each new
        /// Instrument. Each found device becomes an Instrument constructed by name. Then either
        /// each instrument gets ApplyDefaults or the collection starts them all, and Complete runs
        /// in both cases. No matching devices gives an empty, completed collection.
        /// </summary>
        public static DeviceCollection<Instrument> CreateAll(IContainer container, ConnectionOptions options, uint timeout, bool enabled = false, bool applyDefaults = false)
        {
            ArgumentList builder = new ArgumentList();
            builder.Add(GetResourceName());
            builder.Add(timeout);
            builder.Add(options);
            builder.Add(AccessFlags.Exclusive);
            builder.Add(enabled);
            ArgumentList arguments = builder;
            List<DeviceDescriptor> descriptors = DeviceDescriptor.FindAll(arguments);
            DeviceCollection<Instrument> instruments = new DeviceCollection<Instrument>();
            foreach (DeviceDescriptor descriptor in descriptors)
            {
                Instrument instrument = new Instrument(container, descriptor.GetName(), arguments.GetTimeout());
                instruments.Add(instrument);
                instrument.Enabled = arguments.GetEnabled();
            }

            if (applyDefaults)
            {
                foreach (Instrument instrument in instruments)
                    instrument.ApplyDefaults();
            } else
                instruments.StartAll();

            instruments.Complete();
            return instruments;
        }

        /// <summary>
        /// These overloads fill in GetDefaultTimeout, ConnectionOptions.Default or both, then
        /// delegate to CreateAll.
        /// </summary>
        public static DeviceCollection<Instrument> CreateWithDefaultTimeout(IContainer container, ConnectionOptions options, bool enabled = false, bool applyDefaults = false) => CreateAll(container, options, GetDefaultTimeout(), enabled, applyDefaults);
        public static DeviceCollection<Instrument> CreateWithDefaultSettings(IContainer container, bool enabled = false, bool applyDefaults = false) => CreateWithDefaultTimeout(container, ConnectionOptions.Default, enabled, applyDefaults);
        public static DeviceCollection<Instrument> CreateWithTimeout(IContainer container, uint timeout, bool enabled = false, bool applyDefaults = false) => CreateAll(container, ConnectionOptions.Default, timeout, enabled, applyDefaults);
        /// <summary>
        /// Readdresses the channel with the instrument's address bytes and sub-address 1, then
        /// starts the channel; ApplyStartup calls this after Start.
        /// </summary>
        protected virtual void ConfigureOnLoad()
        {
            ConnectionOptions options = new ConnectionOptions(Address().GetBytes());
            options.SetSubAddress((byte)1);
            GetChannel().Address(options);
            GetChannel().Start();
        }

        public static string GetResourceName() => App.Strings.StringTable.InstrumentResourceName();
        /// <summary>
        /// Same value as Channel.GetChannelTimeout.
        /// </summary>
        public static uint GetDefaultTimeout() => 1000000u;
        /// <summary>
        /// Four option bytes applied to the channel in each parameterised constructor;
        /// ApplyDefaults or ConfigureOnLoad later readdress the channel.
        /// </summary>
        public static ConnectionOptions GetDefaultSettings() => new ConnectionOptions((byte)0, (byte)1, (byte)0, (byte)0);
        /// <summary>
        /// Matches the first four arguments CreateAll builds, but with
        /// ConnectionOptions.Unspecified and no enabled flag.
        /// </summary>
        public static ArgumentList GetDefaultRequest()
        {
            ArgumentList arguments = new ArgumentList();
            arguments.Add(GetResourceName());
            arguments.Add(GetDefaultTimeout());
            arguments.Add(ConnectionOptions.Unspecified);
            arguments.Add(AccessFlags.Exclusive);
            return arguments;
        }

        public Channel GetChannel() => channel;

        /// <summary>Checks that the device is of the kind this class drives; kinds that check override it.</summary>
        public virtual void VerifyName()
        {
        }
    }

    [ToolboxItem(false)]
    public class Channel : Controller
    {
        /// <summary>
        /// Channel commands go through ReadTag with argument 1 and the reply is ignored, as in
        /// Instrument.
        /// </summary>
        public void Arm()
        {
            ReadTag(App.Strings.StringTable.ArmCommand(), 1);
        }

        public void Disarm()
        {
            ReadTag(App.Strings.StringTable.DisarmCommand(), 1);
        }

        public void Enable()
        {
            ReadTag(App.Strings.StringTable.EnableCommand(), 1);
        }

        public void Disable()
        {
            ReadTag(App.Strings.StringTable.DisableCommand(), 1);
        }

        /// <summary>
        /// Parsed as hexadecimal like Instrument.ReadStatusWord, so "FF" gives 255.
        /// </summary>
        public uint ReadChannelStatus()
        {
            string text = ReadTag(App.Strings.StringTable.ChannelStatusQuery(), 1).Value2;
            return uint.Parse(text, System.Globalization.NumberStyles.HexNumber);
        }

        public uint ReadChannelErrors()
        {
            string text = ReadTag(App.Strings.StringTable.ChannelErrorsQuery(), 1).Value2;
            return uint.Parse(text, System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// GetLevel and GetLevelSetpoint send the same query and differ only in the second ReadTag
        /// argument, 1 versus 3; SetLevel and SetLevelSetpoint differ the same way.
        /// </summary>
        public double GetLevel()
        {
            return ReadTag(App.Strings.StringTable.LevelQuery(), 1).Real;
        }

        public void SetLevel(double level)
        {
            // The level is appended as text to a command prefix and the whole string is sent
            // through ReadTag, not WriteText.
            ReadTag(App.Strings.StringTable.LevelCommandPrefix() + App.Interop.NumberFormatter2.Format(level), 1);
        }

        public double GetLevelSetpoint()
        {
            return ReadTag(App.Strings.StringTable.LevelQuery(), 3).Real;
        }

        public void SetLevelSetpoint(double level)
        {
            ReadTag(App.Strings.StringTable.LevelCommandPrefix() + App.Interop.NumberFormatter2.Format(level), 3);
        }

        public double ReadOffset()
        {
            return ReadTag(App.Strings.StringTable.OffsetQuery(), 1).Real;
        }

        /// <summary>
        /// Returns the reply's Flag; SetEnabled appends the formatted bool to a prefix, as SetLevel
        /// does.
        /// </summary>
        public bool IsEnabled()
        {
            return ReadTag(App.Strings.StringTable.EnabledQuery(), 1).Flag;
        }

        public void SetEnabled(bool enabled)
        {
            ReadTag(App.Strings.StringTable.EnabledCommandPrefix() + App.Interop.BoolFormatter.Format(enabled), 1);
        }

        public Channel()
        {
        }

        public Channel(IContainer container, string resourceName, uint timeout) :
            base(container, resourceName, timeout)
        {
        }

        public Channel(IContainer container, DeviceDescriptor descriptor) :
            base(container, descriptor)
        {
        }

        /// <summary>
        /// Unlike Instrument.CreateAll, this lets DeviceCollection.Create build the channels, then
        /// starts all and completes the collection; no enabled flag is passed.
        /// </summary>
        public static DeviceCollection<Channel> CreateChannels(IContainer container, ConnectionOptions options)
        {
            ArgumentList builder = new ArgumentList();
            builder.Add(GetChannelName());
            builder.Add(GetChannelTimeout());
            builder.Add(options);
            builder.Add(AccessFlags.Exclusive);
            ArgumentList arguments = builder;
            DeviceCollection<Channel> channels = DeviceCollection<Channel>.Create(container, arguments);
            channels.StartAll();
            channels.Complete();
            return channels;
        }

        public static DeviceCollection<Channel> CreateDefaultChannels(IContainer container) => CreateChannels(container, ConnectionOptions.Default);
        public static string GetChannelName() => App.Strings.StringTable.ChannelResourceName();
        public static uint GetChannelTimeout() => 1000000u;
        /// <summary>
        /// Mirror of Instrument.GetDefaultRequest, using the channel resource name and timeout.
        /// </summary>
        public static ArgumentList GetChannelRequest()
        {
            ArgumentList arguments = new ArgumentList();
            arguments.Add(GetChannelName());
            arguments.Add(GetChannelTimeout());
            arguments.Add(ConnectionOptions.Unspecified);
            arguments.Add(AccessFlags.Exclusive);
            return arguments;
        }
    }
}
