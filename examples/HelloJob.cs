// An example script for the script page: pick this file and press Run.
using Allocation;
using Configuration;

public class HelloJob : JobHost
{
    protected override void OnSetup()
    {
        Workspace log = Log();
        log.WriteLine("Hello from a script.");
        string operatorName = log.Prompt(string.Empty, ".+");   // the input must match the pattern ".+"
        for (int step = 1; step <= 5; step++)
        {
            log.SetRange(step * 20, 0, 100);
            log.WriteLine("Step " + step + " of 5");
            Pump(0.2);
        }
        var result = new MeasurementGroup("Run");
        result.AddValues(new Setting("operator", operatorName), new Setting("temperature", 21.5, "C"));
        log.ShowMeasurement(result);
        log.WriteLine("Done, " + operatorName + ".");
    }
}
