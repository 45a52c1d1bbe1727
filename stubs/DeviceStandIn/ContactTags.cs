// Part of the device STAND-IN (see Device.cs): the owner's contact tags that ContactRecord.Load reads beside the
// identity, and that the reports write into their headers.
using Allocation;

namespace DeviceStandIn
{
    public sealed partial class Device
    {
        private void LoadContact()
        {
            Set(ContactRecord.FullNameKey, "Lab 1 service desk");
            Set(ContactRecord.PhoneKey, "+49 30 5550100");
            Set(ContactRecord.MobileKey, "+49 170 5550101");
            Set(ContactRecord.FaxKey, "+49 30 5550102");
            Set(ContactRecord.WebsiteKey, "www.norvane.example");
        }
    }
}
