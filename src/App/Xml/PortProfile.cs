using Allocation;

namespace App.Xml
{
    /// <summary>The port profile's framing sections and parameter pages (the rest is in SerialConnection.cs).</summary>
    public partial class PortProfile
    {
        private readonly SectionList framing;

        private readonly PageList parameters;
    }
}
