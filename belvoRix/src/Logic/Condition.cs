/*
 * Holds one parameter check read from XML under the root name Conditions: an ID, a parameter name,
 * and a string for each of six comparison slots.
 */
namespace belvoRix.Logic
{
    [System.Xml.Serialization.XmlRootAttribute("Conditions")]
    public class Condition
    {
        public Condition()
        { }
        public int ID { get; set; }
        public string Parameter { get; set; }
        public string LT { get; set; }
        public string GT { get; set; }
        public string LE { get; set; }
        public string GE { get; set; }
        public string EQ { get; set; }
        public string NE { get; set; }
    }
}
