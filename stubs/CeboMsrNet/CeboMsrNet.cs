// STAND-IN for CeboMsrNet, the library of the USB I/O stick, which is not served: only the members that
// CeboStickDevice (src/Allocation/CeboStickDevice.cs) and DeviceSnapshot call, over one in-memory stick of this process. Its digital
// port 0 reads back what an output frame wrote to the pins that OutputEnableMask makes outputs (the other pins read 0);
// its four single-ended inputs give voltages that change with time (each a slow sine of its own around 1 + index V).
// A frame reads or writes only the inputs or outputs that SetupInputFrame/SetupOutputFrame chose; ResetDevice brings
// the stick back to its power-up state (no frames, all outputs off).
using System;
using System.Collections.Generic;
using System.Linq;

namespace CeboMsrNet
{
    public sealed class DeviceType
    {
        private DeviceType(string name) { Name = name; }

        public static DeviceType CeboStick { get; } = new DeviceType("CeboStick");

        public string Name { get; }
    }

    public interface IInput { }

    public interface IOutput { }

    public sealed class DigitalPort : IInput, IOutput
    {
        internal int Value;

        public int OutputEnableMask { get; set; }
    }

    public sealed class SingleEndedInput : IInput
    {
        internal SingleEndedInput(int index) { Index = index; }

        internal int Index { get; }

        internal float Read() => (float)(1 + Index + 0.5 * Math.Sin(DateTime.Now.TimeOfDay.TotalSeconds / 5 + Index));
    }

    public static class LibraryInterface
    {
        private static readonly Device Stick = new Device();

        /// <summary>The sticks of this type that are plugged in: the one in-memory stick.</summary>
        public static IList<Device> Enumerate(DeviceType type) => type == DeviceType.CeboStick ? new List<Device> { Stick } : new List<Device>();
    }

    public sealed class Device
    {
        private IInput[] inputFrame = new IInput[0];
        private IOutput[] outputFrame = new IOutput[0];
        private bool open;

        internal Device()
        {
            DigitalPorts = new[] { new DigitalPort() };
            SingleEndedInputs = Enumerable.Range(0, 4).Select(i => new SingleEndedInput(i)).ToArray();
        }

        public DeviceType DeviceType => DeviceType.CeboStick;

        public string Identifier => "CeboStick-0";

        public string SerialNumber => "CS000417";

        public string FirmwareVersion => "1.4";

        public DigitalPort[] DigitalPorts { get; }

        public SingleEndedInput[] SingleEndedInputs { get; }

        public void Open() => open = true;

        public void Close() => open = false;

        private void CheckOpen()
        {
            if (!open) throw new InvalidOperationException(Identifier + " is not open");
        }

        public void SetupInputFrame(IInput[] inputs)
        {
            CheckOpen();
            inputFrame = inputs.ToArray();
        }

        public void SetupOutputFrame(IOutput[] outputs)
        {
            CheckOpen();
            outputFrame = outputs.ToArray();
        }

        /// <summary>The values of the inputs of the input frame, in its order within each kind.</summary>
        public InputFrame ReadFrame()
        {
            CheckOpen();
            return new InputFrame(
                inputFrame.OfType<DigitalPort>().Select(port => port.Value & port.OutputEnableMask).ToList(),
                inputFrame.OfType<SingleEndedInput>().Select(input => input.Read()).ToList());
        }

        public OutputFrame CreateOutputFrame() => new OutputFrame(outputFrame.OfType<DigitalPort>().Count());

        public void WriteFrame(OutputFrame frame)
        {
            CheckOpen();
            var ports = outputFrame.OfType<DigitalPort>().ToList();
            for (int i = 0; i < ports.Count; i++) ports[i].Value = frame.DigitalPorts[i];
        }

        public void ResetDevice()
        {
            CheckOpen();
            inputFrame = new IInput[0];
            outputFrame = new IOutput[0];
            foreach (var port in DigitalPorts) port.Value = port.OutputEnableMask = 0;
        }
    }

    public sealed class InputFrame
    {
        private readonly List<int> digitalPorts;
        private readonly List<float> singleEnded;

        internal InputFrame(List<int> digitalPorts, List<float> singleEnded)
        {
            this.digitalPorts = digitalPorts;
            this.singleEnded = singleEnded;
        }

        public int GetDigitalPort(int index) => digitalPorts[index];

        public float GetSingleEnded(int index) => singleEnded[index];
    }

    public sealed class OutputFrame
    {
        internal OutputFrame(int ports) { DigitalPorts = new int[ports]; }

        internal int[] DigitalPorts { get; }

        public void SetDigitalPort(int index, int value) => DigitalPorts[index] = value;
    }
}
