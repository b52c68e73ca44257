/*
 * Serializes device connection requests on one background thread running at highest priority.
 * Connect and ConnectEv append a device number and callback under a lock. The thread takes
 * requests in order and opens each with FTDI_Device.ConnectToDev. It then invokes the callback on
 * that thread with the handle, zero on failure, and waits 450 ms before the next request.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace GardeVex.FTDI
{
 public static class FtdiConnector
 {
  private static readonly Thread ThreadConnector;
  private static volatile bool closing;
  public class EvHand : EventArgs
  {
   public uint Handler;
  }
  public class FtConnect
  {
   public uint Num;
   public EventHandler Eh;
  }

  public static List<FtConnect> LstConn;
  static FtdiConnector()
  {
   LstConn = new List<FtConnect>();
   ThreadConnector = new Thread(FuncConn) { IsBackground = true, Priority = ThreadPriority.Highest };
   ThreadConnector.Start();
  }
  private static void FuncConn()
  {
   while (!closing)
    {
     // Count is read without the lock, but removal happens under the lock that the enqueue methods
     // also take.
     if (LstConn.Count != 0)
      {
       FtConnect fc;
       lock (LstConn)
        {
         fc = LstConn[0];
         LstConn.RemoveAt(0);
        }
       EvHand eh=new EvHand();
       eh.Handler=FTDI_Device.ConnectToDev(fc.Num);
       if (fc.Eh != null)
        {
         fc.Eh.Invoke(null, eh);
        }
       Thread.Sleep(450);
      }
     Thread.Sleep(5);
    }
  }
  /// <summary>
  /// Closing ends the polling loop. Requests still queued are dropped and their callbacks never
  /// run.
  /// </summary>
  public static void Close()
  {
   if (ThreadConnector != null)
    {
     closing = true;
    }
  }
  public static void ConnectEv(uint num,EventHandler eH)
  {
   lock (LstConn)
    {
     LstConn.Add(new FtConnect() { Num = num, Eh = eH });
    }
  }
  public static void Connect(uint num,EventHandler eH)//Подключение к устройству
  {
    lock (LstConn)
    {
     LstConn.Add(new FtConnect(){Num=num,Eh=eH});
    }
  }
 }
}
