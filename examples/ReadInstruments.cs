using System.Linq;
using Allocation;
using Configuration;
using Instruments;

// Reads two serial instruments: a power meter and a heater's temperature controller (README: "Serial instruments").
public class ReadInstruments : JobHost
{
    protected override void OnSetup()
    {
        Workspace log = Log();

        PowerMeter meter = PowerMeter.Create(this);        // finds the port of the power meter by its device name
        meter.Reconnect();                                  // opens it and reads the serial number and the firmware
        meter.SendLevel(10);                                // 10 dB attenuation: a tenth of the beam's power
        MeasurementGroup power = meter.Measurements().LoadSeries();
        log.WriteLine(Describe(power));

        TemperatureController heater = TemperatureController.Create(this);
        heater.Reconnect();
        heater.SetLimit(1.5);                               // current limit 1.5 A
        heater.SetRate(10);                                 // ramp 10 V/s
        heater.SetPower(true);
        Pump(2);
        MeasurementGroup heat = heater.Measurements().LoadSeries();
        heater.SetPower(false);
        log.WriteLine(Describe(heat));

        var shown = new MeasurementGroup("Instruments");
        shown.AddRange(power.Take(2).Concat(heat.Where(value => value.Name().StartsWith("Reading"))));
        log.ShowMeasurement(shown);
    }

    private static string Describe(MeasurementGroup group) =>
        group.Name + ": " + string.Join(", ", group.Select(value => value.Name() + " " + value.PlainValue() + " " + value.Unit()));
}
