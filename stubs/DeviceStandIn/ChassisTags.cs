// Part of the device STAND-IN (see Device.cs): the loadout's chassis. The device also plays a chassis of twelve
// slots: its slot definitions (list "slots.def", "chassis;sltNN;address"), seven of them holding the device itself
// (this machine's loopback) and five an address where nothing answers, its slot mask and lock, all in its own tags.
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
        }
    }
}
