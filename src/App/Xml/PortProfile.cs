using Allocation;

namespace App.Xml
{
    /// <summary>The port profile's framing sections and parameter pages (the rest is in fa.db.fa.cs).</summary>
    public partial class PortProfile
    {
        private readonly SectionList framing;

        private readonly PageList parameters;
    }
}
