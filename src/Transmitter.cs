/*
 * Sends one command per call to the controller over a new TCP connection. Colon-separated hex text
 * is turned into bytes and written. A single read then waits for an acknowledgement of up to
 * readBytes bytes. Progress and errors go to an optional log callback.
 */
using System;
using System.Net.Sockets;

namespace NorreRex
{
  [Serializable]
  public class Transmitter
  {
    public delegate void OnLogHandler(string log);
    public event OnLogHandler _OnLogInfo;

    public Transmitter()
    {
    }

    /// <summary>
    /// Add only stores a handler when none is set yet, so later subscribers through this event are
    /// ignored.
    /// </summary>
    public event OnLogHandler OnLogInfo
    {
      add
      {
        if (_OnLogInfo != null)
          return;
        _OnLogInfo = value;
      }
      remove
      {
        _OnLogInfo -= value;
      }
    }

    public string IP { get; set; }
    public int Port { get; set; }

    public void SendData(string hexits, int readBytes)
    {
      byte[] data = new byte[readBytes];

      try
      {
        byte[] xmit_bytes = ParseHexits(hexits);

        Log ( "Connecting to " + IP + " on port " + Port.ToString());

        using (TcpClient cl = new TcpClient(IP, Port))
        {
          Log ( "Connected!");

          NetworkStream str = cl.GetStream();

          Log ( "Writing " + hexits + " . . .");

          str.Write(xmit_bytes, 0, xmit_bytes.Length);
          str.Flush();

          Log ( "Written!");

          Log ( "Reading Ack . . .");

          // One Read returns as soon as any bytes arrive, so gotBytes can be less than readBytes.
          // It is 0 if the peer closed the connection. The reply content is never inspected.
          int gotBytes = str.Read(data, 0, readBytes);

          Log ( "Got " + gotBytes.ToString() + " byte Ack!");

          Log ( "Closing connection  . . .");

          cl.Close();
        }
      }
      catch (Exception ex)
      {
        Log(ex.Message);
        // The failure is logged and rethrown, so callers see it and "Done" is not logged.
        throw ex;
      }

      Log("Done");
    }

    private void Log(string log)
    {
      if (_OnLogInfo != null)
      {
        _OnLogInfo(log);
      }
    }


    /// <summary>
    /// Parses each colon-separated piece as base-16 after trimming. For example, "0A: ff :10"
    /// becomes {0x0A, 0xFF, 0x10}. An empty piece or a value above FF throws. Because SendData
    /// parses before connecting, bad input never opens a connection.
    /// </summary>
    private byte[] ParseHexits(string hexits)
    {
      Log("Parsing command " + hexits);

      string[] bytes = hexits.Split(':');

      byte[] b_bytes = new byte[bytes.Length];

      for (int j = 0; j < bytes.Length; j++)
        b_bytes[j] = Convert.ToByte(bytes[j].Trim(), 16);

      return b_bytes;
    }
  }
}
