/*
 * Reads the on or off state of a SerialChannel's four outputs and caches it in a MeasurementGroup
 * named from the channel's note and connection name. ReadStatus sends a fixed three-byte request,
 * expects one reply byte per channel and maps byte value 1 to one text and any other value to
 * another. The group persists until ClearCache, which makes the next read build a new one under a
 * freshly built key.
 */
using App.Strings;
using Instruments;
using System.Collections.Generic;

namespace Allocation
{
    public class ChannelStatus
    {
        internal ChannelStatus(SerialChannel voDevice)
        {
            owner = voDevice;
        }
        public SerialChannel Owner()
        {
            return owner;
        }
        /// <summary>
        /// Before the first ReadStatus this returns a new empty group that is not cached.
        /// </summary>
        public MeasurementGroup GetData()
        {
            return status != null ? status : new MeasurementGroup(BuildKey());
        }
        public string BuildKey()
        {
            return StringTable.CachedText1215() + Owner().Settings().Note() + StringTable.GetString769() + Owner().ConnectionName();
        }
        public void ClearCache()
        {
            status = null;
        }
        public MeasurementGroup ReadStatus()
        {
            if (status == null)
            {
                status = new MeasurementGroup(BuildKey());
            }
            // A suspended channel returns the cached group without touching the port; on the first
            // call that group is still empty.
            if (Owner().IsSuspended()) return status;
            List<byte> rsBytes = new List<byte> { 255, 9, 0 };
            List<byte> rdBytes = new List<byte>();
            // Waits for ChannelCount() bytes, that is four, one per channel in order. A timeout
            // propagates as the TimeoutException from ReadResponse.
            Owner().ReadResponse(rsBytes, Owner().ChannelCount(), out rdBytes);
            // Only an exact 1 counts as on: a reply byte of 0 or 2 gives the same text.
            Setting onOrOff0 = new Setting(StringTable.CachedText1216(), 1 == rdBytes[0] ? StringTable.CachedText1218() : StringTable.CachedText1217(), ReportFlags.None);
            Setting onOrOff1 = new Setting(StringTable.CachedText1219(), 1 == rdBytes[1] ? StringTable.CachedText1218() : StringTable.CachedText1217(), ReportFlags.None);
            Setting onOrOff2 = new Setting(StringTable.CachedText1220(), 1 == rdBytes[2] ? StringTable.CachedText1218() : StringTable.CachedText1217(), ReportFlags.None);
            Setting onOrOff3 = new Setting(StringTable.CachedText1221(), 1 == rdBytes[3] ? StringTable.CachedText1218() : StringTable.CachedText1217(), ReportFlags.None);
            status.AddOrReplace(onOrOff0);
            status.AddOrReplace(onOrOff1);
            status.AddOrReplace(onOrOff2);
            status.AddOrReplace(onOrOff3);
            return status;
        }
        private readonly SerialChannel owner;
        private MeasurementGroup status;
    }
}
