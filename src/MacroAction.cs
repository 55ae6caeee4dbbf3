/*
 * Holds one step of a scene, read from the attributes of an action element.
 */
using System;
using System.Xml;
using System.IO.Ports;

namespace NorreRex
{
    [Serializable()]
    public class MacroAction
    {
        public MacroAction()
        {
            
        }       
        
        public int DeviceID { get; set; }        
        public string DeviceName  { get; set; }
        public string Data { get; set; }
        public string Action { get; set; }
        public Transmitter xmitter { get; set; }

        /// <summary>
        /// Data is kept untrimmed. A missing attribute, or a deviceID that is not an integer
        /// (FormatException), throws up through Macro.Parse.
        /// </summary>
        public void Parse(XmlNode n)
        {
            Data = n.Attributes["data"].Value;
            DeviceName = n.Attributes["deviceName"].Value.Trim();
            Action = n.Attributes["action"].Value.Trim();
            DeviceID = int.Parse(n.Attributes["deviceID"].Value.Trim());                        
        }
    
    }
}
