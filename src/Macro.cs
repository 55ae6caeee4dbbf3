/*
 * Reads a named scene from XML, turning each action child into a MacroAction. Run sends each
 * action's Data in list order through the macro's own transmitter, pausing 100 ms between sends.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO.Ports;
using System.Threading;

namespace NorreRex
{
    [Serializable]
    public class Macro
    {
        public Macro()
        {
            
        }

        public House Property { get; set; }
        
        public string Name { get; set; }
        public Transmitter xmitter { get; set; }
        public List<MacroAction> Actions { get; set; }

        /// <summary>
        /// xmitter is copied into each action when it is parsed, so it must be assigned before
        /// Parse. Otherwise every action gets null.
        /// </summary>
        public void Parse(XmlNode n)
        {
            Actions = new List<MacroAction>();
            Name = n.Attributes["name"].Value.Trim();
            XmlNodeList xl = n.SelectNodes("action");
            foreach (XmlNode xn in xl)
            {
                MacroAction m = new MacroAction();
                m.Parse(xn);
                m.xmitter = xmitter;
                this.Actions.Add(m);
            }
        }

        /// <summary>
        /// An exception stops the sequence partway through. Actions already sent stay sent, and the
        /// method returns false. An empty Actions list returns true without sending anything. Five
        /// actions take about 0.5 s.
        /// </summary>
        public bool Run()
        {
            try
            {
                foreach (MacroAction a in Actions)
                {
                    xmitter.SendData(a.Data, 1);
                    Thread.Sleep(100);
                }
                return true;
            }
            catch { return false; }
        }
    }
}
