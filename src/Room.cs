/*
 * Parses a room element into a Room, creating one Device for each child "device" element. Each
 * device is linked back to the room and given the room's transmitter, which the caller must set
 * before Parse.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace NorreRex
{
  [Serializable]
  public class Room
  {

    public Room()
    {
    }

    public House House { get; set; }
    public string Name { get; set; }
    public List<Device> Devices { get; set; }
    public Transmitter xmitter { get; set; }

    public void Parse(XmlNode n)
    {
      Devices = new List<Device>();

      Name = n.Attributes["name"].Value;

      foreach (XmlNode d in n.SelectNodes("device"))
      {
        Device dev = new Device();
        dev.Room = this;
        dev.Parse(d);
        // The transmitter is assigned after dev.Parse, so it is not yet set by this method while
        // the device parses.
        dev.xmitter = xmitter;
        Devices.Add(dev);
      }
    }


  }
}
