// Stands in for Zalrevel.ScenarioFileLib, a library of the maker's: the CTG pattern document, a
// CtgPatterns element holding one CtgPattern element for each pattern.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Zalrevel.ScenarioFileLib
{
    public class CtgPatterns
    {
        public List<CtgPatternType> PatternCol { get; } = new List<CtgPatternType>();

        /// <summary>
        /// Null or empty text reads as a document with no patterns.
        /// </summary>
        public static CtgPatterns FromXml(string xml)
        {
            var patterns = new CtgPatterns();
            foreach (var element in string.IsNullOrWhiteSpace(xml) ? Enumerable.Empty<XElement>() : XElement.Parse(xml).Elements())
            {
                var pattern = new CtgPatternType();
                pattern.FromXml(element.ToString());
                patterns.PatternCol.Add(pattern);
            }
            return patterns;
        }

        public string ToXml()
        {
            return new XElement("CtgPatterns", PatternCol.Select(pattern => XElement.Parse(pattern.ToXml()))).ToString();
        }
    }

    /// <summary>
    /// One pattern: its Name, and the rest of its XML kept as it came.
    /// </summary>
    public class CtgPatternType
    {
        private XElement _element = new XElement("CtgPattern");

        public string Name => (string)_element.Attribute("Name");

        public void FromXml(string xml)
        {
            _element = XElement.Parse(xml);
        }

        public string ToXml()
        {
            return _element.ToString();
        }
    }
}
