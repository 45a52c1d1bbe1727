// Part of the device STAND-IN (see Device.cs): the loadout's chassis. The device also plays a chassis of twelve
// slots: its slot definitions (list "slots.def", "chassis;sltNN;address"), seven of them holding the device itself
// (this machine's loopback) and five an address where nothing answers, its slot mask and lock, all in its own tags.
// Its instruments (the device itself) take the clear command on the terminal ("term.cmd err.clear"), which clears the
// alarms and leaves the terminal's line as it is; "start" puts the running state on that line and "stop" a stopped
// one. Their range value and change flag are plain tags, and so is a set-point once written.
using System.Linq;
using App.Strings;

namespace DeviceStandIn
{
    public sealed partial class Device
    {
        private void LoadChassis()
        {
            for (int slot = 1; slot <= 12; slot++)
                Set(StringTable.SlotRecordKey() + (slot - 1), StringTable.GetString636() + " 127.0.0.1;slt" + slot.ToString("00") + (slot % 3 == 0 || slot == 11 ? ";127.0.0.9" : ";127.0.0.1"));
            Set(StringTable.GetString1632(), "0");
            Set(StringTable.GetString1634(), StringTable.GetString30());
            Set(StringTable.GetString549(), "0;100;0;100");
            Set(StringTable.GetString551(), StringTable.GetString30());
        }

        /// <summary>The chassis' answer to its instruments' commands (above), or null for any other request.</summary>
        private string AnswerChassis(string key, string value)
        {
            lock (tags)
            {
                if (key + " " == StringTable.CachedText935() && value == StringTable.GetString526())
                    foreach (var alarm in tags.Keys.Where(k => k.StartsWith(string.Format(StringTable.CachedText856(), ""))).ToList())
                        tags.Remove(alarm);
                else if (value.Length == 0 && (key == StringTable.StartCommand() || key == StringTable.StopCommand()))
                    Set(StringTable.CachedText934(), key == StringTable.StartCommand() ? StringTable.GetString548() : "is stopped");
                else
                    return null;
                return value.Length == 0 ? "ok" : value;
            }
        }
    }
}
