// Part of the device STAND-IN (see Device.cs): the valve instruments behind the device. Requests to the valve's
// drive (address 2.0.0.0) and to its sensor channel (1.1.0.0) are answered from their own tags (identity, kind and
// the settings list that the program reads their zeros from; a key with a value reads that entry of a list, or
// else writes it); at every other address
// the device itself answers, and its kind is that of a valve. Started as the valve ("valve"), the device's own settings
// list also holds the valve's own zero.
using System.Collections.Generic;
using System.Linq;
using Allocation;
using App.Controls;
using App.Strings;

namespace DeviceStandIn
{
    public sealed partial class Device
    {
        private readonly Dictionary<string, Dictionary<string, string>> valveTags = new Dictionary<string, Dictionary<string, string>>
        {
            ["2.0.0.0"] = new Dictionary<string, string>
            {
                [StringTable.CachedText911()] = "VD-20", [StringTable.CachedText910()] = "VD0001", [ContactRecord.KindKey] = StringTable.ActualKindName(),
                [StringTable.CachedText913() + 0] = StringTable.FirstZeroKey() + ";mm;double;;;12.5",
                [StringTable.CachedText913() + 1] = "travel;mm;double;;;40",
            },
            ["1.1.0.0"] = new Dictionary<string, string>
            {
                [StringTable.CachedText911()] = "VS-2", [StringTable.CachedText910()] = "VS0001", [ContactRecord.KindKey] = "valve.sensor",
                [StringTable.CachedText913() + 0] = "position;mm;double;;;3.2",
                [StringTable.CachedText913() + 1] = "pressure;bar;double;;;1.1",
            },
        };

        /// <summary>The valve's own zero, in the device's settings list after its four settings.</summary>
        private void LoadValve() => Set(StringTable.CachedText913() + 4, StringTable.SelfZeroKey() + ";mV;double;;;0.8");

        /// <summary>The answer of a valve instrument, or of the device to its kind; null for every other request.</summary>
        private FramedMessage AnswerValve(FramedMessage request)
        {
            string key = request.Key2, value = request.Value2;
            if (!valveTags.TryGetValue(request.Kind2.ToCode(), out var instrument))
                return key == ContactRecord.KindKey ? new FramedMessage(request.Kind2, key, StringTable.ExpectedKindName()) : null;
            lock (instrument)
            {
                if (string.IsNullOrEmpty(value) || instrument.ContainsKey(key + " " + value) || instrument.Keys.Any(k => k.StartsWith(key + " ")))
                    key += string.IsNullOrEmpty(value) ? "" : " " + value;
                else
                    instrument[key] = value;
                return new FramedMessage(request.Kind2, request.Key2, instrument.TryGetValue(key, out var text) ? text : StringTable.GetString819());
            }
        }
    }
}
