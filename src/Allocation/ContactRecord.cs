using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using App.Controls;
using App.Strings;

namespace Allocation
{
    /// <summary>Quality of a measured value (Setting.Mode), or the access of a settings entry.</summary>
    public enum ReportFlags
    {
        None = 0, Good, Manipulated, Substitute, SourceValue, ShortCircuit, OutOfRange, Read, ReadWrite,
    }

    /// <summary>
    /// A device's identity, read from its tags by Load: product name, serial number, manufacturer and firmware (the
    /// tags that Controller.Protocols and the port's Describe read too), identifier, mode, the connection state
    /// (Company, the tag that Controller.Connect and Disconnect write), and the owner's contact fields.
    /// </summary>
    public class ContactRecord
    {
        public const string IdentifierKey = "identifier", ModeKey = "mode", PhoneKey = "phone", MobileKey = "mobile", FaxKey = "fax",
            WebsiteKey = "website", FullNameKey = "fullname", StreetKey = "street", CityKey = "city", RegionKey = "region", KindKey = "kind";

        private readonly Controller owner;
        private readonly Dictionary<string, string> fields = new Dictionary<string, string>();

        public ContactRecord(Controller owner) => this.owner = owner;

        private static string StateKey => StringTable.CachedText904();

        private static string ProductKey => StringTable.CachedText911();

        private static string SerialKey => StringTable.CachedText910();

        private static string ManufacturerKey => StringTable.GetString806();

        private static string FirmwareKey => StringTable.GetString805();

        private string Field(string key) => fields.TryGetValue(key, out var value) ? value : string.Empty;

        /// <summary>Reads every field from the device, each with up to the given number of attempts.</summary>
        public void Load(int attempts)
        {
            foreach (var key in new[] { ProductKey, SerialKey, ManufacturerKey, IdentifierKey, FirmwareKey, ModeKey, StateKey, PhoneKey, MobileKey, FaxKey, WebsiteKey, FullNameKey, StreetKey, CityKey, RegionKey })
                fields[key] = owner.ReadTag(key, attempts).Value2;
        }

        public string ProductName() => Field(ProductKey);

        public string SerialNumber() => Field(SerialKey);

        public string GetManufacturer() => Field(ManufacturerKey);

        public string GetIdentifier() => Field(IdentifierKey);

        public string Company => Field(StateKey);

        public string Phone => Field(PhoneKey);

        public string Mobile => Field(MobileKey);

        public string Fax => Field(FaxKey);

        public string Website => Field(WebsiteKey);

        public string FullName => Field(FullNameKey);

        public string Street => Field(StreetKey);

        public string City => Field(CityKey);

        public string Region => Field(RegionKey);

        /// <summary>The session whose device this is, with its port.</summary>
        public Controller Store => owner;

        /// <summary>The mode the program works with the device in (the settings dialog sets 1); nothing is written to
        /// the device, whose own mode Load reads (GetTertiaryText).</summary>
        public int Mode { get; private set; }

        public void SetMode(int mode) => Mode = mode;

        public string GetDescription() => ProductName() + " " + SerialNumber();

        public string GetPrimaryText() => GetIdentifier();

        public string GetOwnerText() => GetManufacturer();

        public string GetSecondaryText() => Field(FirmwareKey);

        public string GetTertiaryText() => Field(ModeKey);

        public string GetStatusText() => Company;

        public XElement ToXml() => new XElement("identity", fields.Select(f => new XElement(f.Key, f.Value)));

        /// <summary>The device's name as the records and the settings read from it name it: its product name.</summary>
        public string GetName() => ProductName();

        /// <summary>The name that a name list (NameRegistry) keeps for the device: its identifier.</summary>
        public string GetSourceName() => GetIdentifier();

        /// <summary>The kind of device (a valve and its drive tell theirs apart by it), read from the device when asked.</summary>
        public string GetKind() => owner.ReadTag(KindKey, 1).Value2;

        /// <summary>The hardware, variant and accident that a settings document gives the device, kept with its identity.</summary>
        public void SetHardware(string value) => fields["hardware"] = value;

        public void SetVariant(string value) => fields["variant"] = value;

        public void SetAccident(string value) => fields["accident"] = value;
    }

    /// <summary>The device's event flags (Controller.Events).</summary>
    public class StatusFlags
    {
        public StatusFlags(Controller owner) => Owner = owner;

        public Controller Owner { get; }
    }

    /// <summary>The device's log categories (Controller.Logs).</summary>
    public class CategoryFlags
    {
        public CategoryFlags(Controller owner) => Owner = owner;

        public Controller Owner { get; }
    }

    /// <summary>A folder of values on the device; Refresh reads the names of its entries.</summary>
    public class MailboxFolder
    {
        private readonly Controller owner;
        private readonly string name;

        public MailboxFolder(Controller owner, string name)
        {
            this.owner = owner;
            this.name = name;
        }

        public string FolderName() => name;

        public List<string> Entries { get; } = new List<string>();

        public void Refresh()
        {
            Entries.Clear();
            for (int position = 0; position < 200; position++)
            {
                var reply = owner.ReadTag(string.Format(StringTable.CachedText832(), name, position), 3);
                if (StringTable.GetString819() == reply.Value2) break;
                Entries.Add(Setting.Parse(reply.Value2).Name());
            }
        }
    }
}

namespace App.Controls
{
    using Allocation;

    /// <summary>The devices of one kind that a search found, each a T made on its port.</summary>
    public class DeviceCollection<T> : List<T>
    {
        private IContainer container;
        private ArgumentList arguments;

        public DeviceCollection() { }

        public DeviceCollection(IEnumerable<T> items) : base(items) { }

        public static DeviceCollection<T> Create(IContainer container, ArgumentList arguments)
        {
            return new DeviceCollection<T> { container = container, arguments = arguments };
        }

        /// <summary>Adds a T for every device that the search arguments find, on its opened port.</summary>
        public void Scan()
        {
            foreach (var descriptor in DeviceDescriptor.FindAll(arguments))
            {
                descriptor.Open(); // a session made on a found port is passive: it uses the port as it is handed over
                Add((T)Activator.CreateInstance(typeof(T), container, descriptor));
            }
        }

        /// <summary>Starts every session as its kind does after a search.</summary>
        public void StartAll()
        {
            foreach (var item in this.OfType<Controller>())
                item.ApplyStartup();
        }

        /// <summary>Drops the sessions that are not connected.</summary>
        public void Complete()
        {
            RemoveAll(item => item is Controller session && !session.IsConnected());
        }

        /// <summary>Starts every session; the ones that fail stay closed.</summary>
        public void Connect()
        {
            foreach (var item in this.OfType<Controller>())
                item.TryStart();
        }

        /// <summary>Adds a T for every device that the search finds and starts each (a search's collection).</summary>
        public void ConnectAll()
        {
            Scan();
            Connect();
        }

        /// <summary>Checks that each instrument is of the kind its class drives (Instrument.VerifyName).</summary>
        public void VerifyAll()
        {
            foreach (var item in this.OfType<App.Shell.Instrument>())
                item.VerifyName();
        }
    }
}
