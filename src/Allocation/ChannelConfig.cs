/*
 * Holds four ScenarioModel instances, indexed 0 to 3, and moves them to and from XML. LoadXml
 * parses text and passes it to Load. Load recalculates every scenario before loading it from its
 * numbered child element. ToXml writes a header element and then one element per scenario in index
 * order. ReadChannel and WriteChannel send a value to one scenario once ValidateChannel has
 * checked the index.
 */
using App.Strings;
using System;
using System.Linq;
using System.Xml.Linq;
namespace Allocation
{
    public class ChannelConfig
    {
        /// <summary>
        /// Created once in the constructor with exactly four entries; the fixed count of 4 in
        /// ValidateChannel must match this length.
        /// </summary>
        private readonly ScenarioModel[] scenarios;
        public void Load(XDocument document)
        {
            var root = document.Root;
            for (var index = 0; index < scenarios.Length; index++)
            {
                var scenario = scenarios[index];
                // Recalculate runs before the element lookup, so a scenario with no matching
                // element is still reset rather than left holding earlier data.
                scenario.Recalculate();
                var elementName = string.Format(StringTable.CachedText1197(), index);
                var element = root.Element(elementName);
                if (null == element) continue;
                scenario.Load(element);
            }
        }

        public XDocument ToXml(string name, string first, string second)
        {
            var document = new XDocument(
                new XElement(StringTable.GetString12(),
                    new XElement(StringTable.CachedText1198(),
                        new XElement(StringTable.CachedText1199(), name),
                        new XElement(StringTable.GetString783(), first),
                        new XElement(StringTable.GetString784(), second)),
                    from scenario in scenarios
                    select scenario.ToXml()));
            return document;
        }

        public ChannelConfig()
        {
            scenarios = new ScenarioModel[4];
            for (var index = 0; index < 4; index++)
            {
                scenarios[index] = new ScenarioModel(index);
            }
        }

        public double ReadChannel(int channel, double value)
        {
            ValidateChannel(channel);
            var result = scenarios[channel].Adjust(value);
            return result;
        }

        public void LoadXml(string xml)
        {
            var document = XDocument.Parse(xml);
            Load(document);
        }

        public void Reset()
        {
            foreach (var scenario in scenarios)
                scenario.Recalculate();
        }

        public void WriteChannel(int channel, double first, double second)
        {
            ValidateChannel(channel);
            scenarios[channel].Apply(first, second);
        }

        private void ValidateChannel(int channel)
        {
            // Negative channels throw here. The upper check below accepts 0 to 3, so channel 3
            // returns, while channel 4 builds a message from the label and the count 4 and throws.
            if (0 > channel) throw new Exception(StringTable.CachedText1200());
            var count = 4;
            if (count > channel) return;
            var format = StringTable.CachedText1201();
            var label = StringTable.CachedText1202();
            var message = string.Format(format, label, count);
            throw new Exception(message);
        }

        #region Nested Types
        #endregion Nested Types
    }
}
