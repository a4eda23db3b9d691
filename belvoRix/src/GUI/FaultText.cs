/*
 * Pairs a fault's full text with its shorthand text.
 */
namespace belvoRix.GUI
{
    internal struct FaultText
    {
        public string full;
        public string shorthand;
    }
}
