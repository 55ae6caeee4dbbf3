/*
 * Builds one property from an XML element. It reads the name and the controller address and port,
 * then creates a single Transmitter for that controller. That transmitter is handed to every room
 * and macro parsed from the child elements, so all commands for the property go to the same
 * endpoint.
 */
using System;
using System.Collections.Generic;

using System.Xml;

namespace NorreRex
{
  [Serializable]
  public class House
  {
    public House()
    {
    }

    public string Name { get; set; }
    public string ControllerIP { get; set; }
    public int ControllerPort { get; set; }
    public int ControllerSettleTime { get; set; }
    public List<Room> Rooms { get; set; }
    public List<Macro> Macros { get; set; }
    public Transmitter xmitter { get; set; }

    public void Parse(XmlNode n)
    {
      // The lists are recreated on each call, so parsing the same object again replaces its rooms
      // and macros instead of appending to them.
      Rooms = new List<Room>();
      Macros = new List<Macro>();

      // A missing attribute makes the indexer return null, and reading Value then throws. The same
      // happens for controllerIP and controllerPort.
      Name = n.Attributes["name"].Value.Trim();
      ControllerIP = n.Attributes["controllerIP"].Value.Trim();
      ControllerPort = int.Parse(n.Attributes["controllerPort"].Value.Trim());

      xmitter = new Transmitter() { IP = ControllerIP, Port = ControllerPort };

      foreach (XmlNode room_node in n.SelectNodes("room"))
      {
        Room r = new Room();
        r.House = this;
        // The transmitter must be set before Room.Parse runs, because the room copies it onto each
        // device it creates.
        r.xmitter = xmitter;
        r.Parse(room_node);
        Rooms.Add(r);
      }

      foreach (XmlNode macro_node in n.SelectNodes("macro"))
      {
        Macro m = new Macro();
        m.Property = this;
        m.xmitter = xmitter;
        m.Parse(macro_node);
        // Macros that parse with no actions are dropped rather than stored.
        if (m.Actions.Count > 0)
          Macros.Add(m);
      }
    }
  }
}
