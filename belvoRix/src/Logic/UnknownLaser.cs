/*
 * Records a laser found on a port whose type is not settled: port, serial number, last known type,
 * a USB flag and candidate types.
 */
using System.Collections.Generic;

namespace belvoRix.Logic
{

    public class UnknownLaser
    {
        public List<LaserType> recommendedTypes;
        
        public string PortName { get; set; }
        public string SerialNumber { get; set; }
        public LaserType LastType { get; set; }
        public bool IsUSB { get; set; }

        public UnknownLaser(string p, string s)
        {
            PortName = p;
            SerialNumber = s;
            recommendedTypes = new List<LaserType>();
        }

        public UnknownLaser(string p, string s, List<LaserType> l)
        {
            PortName = p;
            SerialNumber = s;
            recommendedTypes = new List<LaserType>();
            // l must hold at least one item; its entries are copied, so later changes to l don't
            // reach recommendedTypes.
            LastType = l[0];
            recommendedTypes.AddRange(l);
        }

        public void Recommend(LaserType t)
        {
            recommendedTypes.Add(t);
        }
        
    }
}
