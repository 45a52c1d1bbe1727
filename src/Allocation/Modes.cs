namespace Allocation
{
    /// <summary>
    /// How a device is reached: its serial or USB port (SerialConnection, ConnectionTypeExtensions), the Modbus transport
    /// (PortComponent.cs), and the interface setting of a serial device (SerialSettings.FlowControl), whose names stand for the same
    /// two values.
    /// </summary>
    public enum ExportMode
    {
        Serial,
        Usb,
        Tcp,
        Rtu,
        font_Bebas_Neue = Serial,
        font_Fjalla_One = Usb,
        Default = Serial
    }

    /// <summary>
    /// The output mode of a device (ModeExtensions): none, standard or extended. The settings page names the same three
    /// Digital, Analog and Mini; a new device has the standard one.
    /// </summary>
    public enum OutputMode
    {
        None,
        Standard,
        Extended,
        Digital = Standard,
        Analog = Extended,
        Mini = None,
        Default = Standard
    }
}
