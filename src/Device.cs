/*
 * Reads one switchable device from an XML element. The attributes give its name and the raw data
 * strings for init, on and off, and each dim child adds one dim string in document order.
 * SwitchOn, SwitchOff and Dim pass the matching string to the Transmitter in xmitter and return
 * false instead of throwing. Parse sets neither Room nor xmitter, so the caller must assign both.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO.Ports;

namespace NorreRex
{
    [Serializable]
    public class Device
    {
        public Device()
        {
            
        }

        public Room Room { get; set; }

        public string Name { get; set; }
        public string InitData { get; set; }
        public string OnData { get; set; }
        public string OffData { get; set; }
        public Transmitter xmitter { get; set; }
        public List<string> dims { get; set; }     

        /// <summary>
        /// A missing attribute makes Attributes[...] return null, so .Value throws out of Parse.
        /// Dim strings are stored untrimmed, unlike the other attributes.
        /// </summary>
        public void Parse(XmlNode n)
        {
            dims = new List<string>();
            Name = n.Attributes["name"].Value.Trim();
            InitData = n.Attributes["initData"].Value.Trim();
            OnData = n.Attributes["onData"].Value.Trim();
            OffData = n.Attributes["offData"].Value.Trim();
            XmlNodeList xl = n.SelectNodes("dim");
            foreach (XmlNode xn in xl)
            {
                dims.Add(xn.Attributes["data"].Value);
            }
        }

        /// <summary>
        /// level is a zero-based index into dims. With three dim elements, levels 0 to 2 are valid.
        /// Level 3 throws ArgumentOutOfRangeException, which is caught and returned as false, as is
        /// a null xmitter.
        /// </summary>
        public bool Dim(int level)
        {
            try
            {
                xmitter.SendData(dims[level], 1);
                return true;
            }
            catch
            {
                return false;
            }
        }
        public bool SwitchOn()
        {
            try
            {
                xmitter.SendData(OnData, 1);
                return true;
            }
            catch
            {
                return false;
            }
        }
        public bool SwitchOff()
        {
            try
            {
                xmitter.SendData(OffData, 1);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
