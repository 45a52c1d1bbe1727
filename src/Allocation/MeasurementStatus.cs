using App.Strings;
using Instruments;

namespace Allocation
{
    public class MeasurementStatus
    {
        internal MeasurementStatus(MeasurementChannel voDevice)
        {
            owner = voDevice;
        }
        public MeasurementChannel Owner()
        {
            return owner;
        }
        public MeasurementGroup GetData()
        {
            return status != null ? status : new MeasurementGroup(BuildKey());
        }
        public string BuildKey()
        {
            return StringTable.CachedText1222() + Owner().Settings().Note() + StringTable.GetString769() + Owner().ConnectionName();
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
            if (Owner().IsSuspended()) return status;
            string cmdStr0 = StringTable.CachedText1223();
            string rdStr0 = string.Empty;
            Owner().SendQuery(cmdStr0, out rdStr0);
            string cmdStr1 = StringTable.CachedText1224();
            string rdStr1 = string.Empty;
            Owner().SendQuery(cmdStr1, out rdStr1);
            System.Globalization.NumberFormatInfo nfInv = System.Globalization.NumberFormatInfo.InvariantInfo;
            double rd0Int = double.Parse(rdStr0, nfInv) * 1000;
            double rd1Int = double.Parse(rdStr1, nfInv) * 1000;
            Setting quanTimeScale = new Setting(StringTable.CachedText1187(), Owner().UpperLimit(), StringTable.GetString582(), ReportFlags.None);
            Setting quanPulseFreq = new Setting(StringTable.CachedText1181(), rd0Int, StringTable.GetString582(), ReportFlags.None);
            Setting quanCurvRange = new Setting(StringTable.CachedText1188(), Owner().LowerLimit(), StringTable.CachedText1225(), ReportFlags.None);
            Setting quanPulseFreq1 = new Setting(StringTable.CachedText1183(), rd1Int, StringTable.CachedText1225(), ReportFlags.None);
            status.AddOrReplace(quanTimeScale);
            status.AddOrReplace(quanCurvRange);
            status.AddOrReplace(quanPulseFreq);
            status.AddOrReplace(quanPulseFreq1);
            return status;
        }
        private readonly MeasurementChannel owner;
        private MeasurementGroup status;
    }
}
