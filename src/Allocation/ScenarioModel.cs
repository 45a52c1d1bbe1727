/*
 * Keeps a set of (x, y) points in a CalculationEngine, tagged with a level, that can be loaded
 * from and saved to XML and used to correct values. Load and Recalculate clear the points, Load
 * and Apply add them, ToXml writes them out, and Adjust reflects a value around the engine's
 * result.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;
using App.Editor;
using App.Strings;

namespace Allocation
{
    public class ScenarioModel
    {
        internal ScenarioModel(int level)
        {
            engine = new CalculationEngine();
            SetLevel(level);
        }

        readonly CalculationEngine engine;

        public void Load(XElement element)
        {
            // Existing points are dropped first; if a later entry fails to parse, the points read
            // before it stay loaded.
            engine.Clear();

            IEnumerable<XElement> points = element.Elements(StringTable.CachedText1203());
            foreach (XElement point in points)
            {
                string text = point.Value;
                // Each entry must hold exactly one ';' separating x and y; both are parsed with
                // the current culture.
                string[] parts = text.Split(new[] { ';' });
                if (2 != parts.Length) throw new System.Exception(StringTable.CachedText1204());

                double first = double.Parse(parts[0]);
                double second = double.Parse(parts[1]);
                engine.AddPoint(first, second);
            }   // foreach
        }

        public double Adjust(double value)
        {
            int count = engine.PointCount();
            if (0 == count) return value;

            // The result is 2 * value - ValueAt(value): value 10 with ValueAt 12 gives offset 2
            // and returns 8. With no points the value is returned unchanged.
            double offset = engine.ValueAt(value) - value;
            double adjusted = value - offset;

            return adjusted;
        }

        public System.Xml.Linq.XElement ToXml()
        {
            int count = engine.PointCount();
            // No points gives null rather than an empty element, so callers must check before
            // adding the result to a document.
            if (0 == count) return null;

            System.Xml.Linq.XElement root = new System.Xml.Linq.XElement(string.Format(StringTable.CachedText1197(), Level()));

            for (int index = 0; index < count; index++)
            {
                engine.GetPoint(index, out double x, out double y);
                string text = string.Format(StringTable.GetString177(), x, y);

                root.Add(new System.Xml.Linq.XElement(StringTable.CachedText1203(), text));
            }   // for

            return root;
        }

        public void Recalculate()
        {
            engine.Clear();
        }

        public void Apply(double x, double y)
        {
            engine.AddPoint(x, y);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int level;
        public int Level() => level;
        void SetLevel(int value) => level = value;
    }
}
