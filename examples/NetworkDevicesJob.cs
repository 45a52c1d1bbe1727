using Allocation;
using Configuration;

// Reads the network and bus devices and the USB I/O stick: start the device stand-in first (README, "Stand-ins").
public class NetworkDevicesJob : JobHost
{
    protected override void OnSetup()
    {
        Workspace log = Log();

        // the serial-to-Ethernet server: found by its reply to the search, then a query line over TCP
        var client = new DeviceClient(this);
        client.Connect();
        string reply;
        client.SendAndReceive("identifier\r\n", out reply);
        log.WriteLine("Server " + client.Status.DeviceName + " at " + client.Status.Identity + ", address " + client.Status.IpAddress
            + ", MAC " + client.Status.MacAddress + " answers: " + reply.Trim());
        client.Timeout = 500;
        try
        {
            client.SendAndReceive("identifier", out reply);   // no line end: the device does not answer
        }
        catch (System.TimeoutException ex)
        {
            log.WriteLine(ex.Message);
        }
        var calls = client.Statistics;
        log.WriteLine("Queries: " + calls.Total2 + ", answered: " + calls.Attempts2 + ", timed out: " + calls.ErrorCount2);
        log.ShowMeasurement(client.Status.BuildRecord);
        client.Dispose();

        // Modbus TCP through the device's UDP port; register numbers count from 1 (ModbusMessage.AddressOffset)
        var modbus = new PortComponent(this, "127.0.0.1", 1000);
        modbus.Open();
        log.WriteLine("Modbus status: " + modbus.ReadRegisters(1, 1, 2).GetUInt16(1));
        log.WriteLine("Modbus requests: " + modbus.ReadUInt32(1, 2));
        log.WriteLine("Modbus reading: " + modbus.ReadFloat(1, 4).ToString("F3"));
        log.WriteLine("Modbus name: " + modbus.ReadString(1, 6, 16));
        var write = new ModbusMessage(1, 6);
        write.SetWord(0, 16);
        write.SetWord(2, 1234);
        modbus.Exchange(write);
        log.WriteLine("Modbus register 17: " + modbus.ReadUInt16(1, 17));
        try
        {
            modbus.ReadUInt32(1, 40);
        }
        catch (System.InvalidOperationException ex)
        {
            log.WriteLine(ex.Message);
        }
        modbus.Close();

        // the USB I/O stick: two outputs set and read back, the four analog inputs, the stick's identity
        var stick = new CeboStickDevice(this);
        stick.Connect();
        stick.DigitalPorts().SetOutput(0, true);
        stick.DigitalPorts().SetOutput(2, true);
        log.WriteLine("CeboStick pins 0-3: " + stick.DigitalPorts().GetInput(0) + " " + stick.DigitalPorts().GetInput(1) + " "
            + stick.DigitalPorts().GetInput(2) + " " + stick.DigitalPorts().GetInput(3));
        foreach (var input in stick.AnalogInputs().ReadAll())
            log.WriteLine(input.Name() + ": " + input.FormattedValue() + " " + input.Unit());
        var identity = stick.Controls().BuildSnapshot;
        log.WriteLine("CeboStick " + identity.Name + ": " + identity[0].ValueAsString() + ", firmware " + identity[2].ValueAsString());
        log.ShowMeasurement(identity);
        stick.Dispose();
    }
}
