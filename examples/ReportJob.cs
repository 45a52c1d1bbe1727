using Allocation;
using App.Reports;
using App.Shell;
using Configuration;

public class ReportJob : JobHost
{
    protected override void OnSetup()
    {
        Workspace log = Log();
        Instrument device = Instrument.CreateWithDefaultSettings(this)[0];   // the first device that answers
        string path = TimedLogger.BuildReportPath(device);                   // Logs/<product>/'<serial>..._<time>.xlsx
        using (var report = new TimedLogger(this, path))
        {
            report.FillHeaderFields(this, device);   // title, date, program, script and the device's identity
            report.SetEnabled(true);
            for (int step = 1; step <= 3; step++)
            {
                var values = new MeasurementGroup("Step " + step,
                    new Setting("temperature", 20.0 + step, "C"), new Setting("pressure", 1000.5 + step, "hPa"));
                report.AppendRow(values);             // a row on the Data sheet, after its elapsed seconds
                log.ShowMeasurement(values);
                Pump(1);
            }
            report.Save();
        }
        log.WriteLine("Report written: " + path);
    }
}
