/*
 * Wraps the FTD2XX native library to find, open, configure, write to and read from FTDI USB serial
 * devices. Every native call is declared through DllImport and takes the uint handle that FT_Open
 * returns. An instance keeps one such handle in curFtHandle, with zero meaning no open device.
 * Connecting follows a fixed sequence: FT_Open, set the latency timer to 1 and read it back, then
 * SetSettingPort applies a TFtConfigData, which SetDefaultSetting can fill. Open runs this
 * sequence on FtdiConnector's thread and waits for its callback, while the ConnectWith methods run
 * it on the calling thread; SendData and ReadData then move bytes in blocks of at most 256.
 */
using System;
using System.Runtime.InteropServices;

namespace GardeVex.FTDI
{
 public class FTDI_Device : IDevice
 {
  /// <summary>
  /// Native handle used by SendData, ReadData and Close; zero means nothing is open, and Close
  /// checks for that before calling FT_Close.
  /// </summary>
  private uint curFtHandle;
  /// <summary>
  /// Shared by all instances, with ten fixed slots; GetDevices writes slot n for device index n, or
  /// null when that device fails to open.
  /// </summary>
  public static DevData[] DevInformation=new DevData[10];
  /// <summary>
  /// Status of the last native call made by ReadData; only ReadData writes it, and IsError and
  /// Assert test it.
  /// </summary>
  public FT_STATUS CurExStatus;
  /// <summary>
  /// Per-device record that GetDevices builds from FT_GetDeviceInfo.
  /// </summary>
  public class DevData
  {
   public string DevDescription;
   public string DevSerial;
   public uint DevID;
   /// <summary>
   /// Stays FT_DEVICE_UNKNOWN until GetDevices overwrites it with the type the library reported.
   /// </summary>
   public FT_DEVICE DevInfo=FT_DEVICE.FT_DEVICE_UNKNOWN;
  }

  public class FT_DevInfo
  {
   public uint DevID;
   public string DevSerial;
   public string DevDescription;
   private FT_DEVICE DevInfo;
  }
#region Описание констант
  //----------Описание констант----------------
  //baud rates
  public const uint FT_BAUD_300=300;
  public const uint FT_BAUD_600=600;
  public const uint FT_BAUD_1200=1200;
  public const uint FT_BAUD_2400=2400;
  public const uint FT_BAUD_4800=4800;
  public const uint FT_BAUD_9600=9600;
  public const uint FT_BAUD_14400=14400;
  public const uint FT_BAUD_19200=19200;
  public const uint FT_BAUD_38400=38400;
  public const uint FT_BAUD_57600=57600;
  public const uint FT_BAUD_115200=115200;
  public const uint FT_BAUD_230400=230400;
  public const uint FT_BAUD_250000=250000;
  public const uint FT_BAUD_460800=460800;
  public const uint FT_BAUD_921600=921600;
  public const int FT_INDEX_BAUD_250000=11;

  //Flags for FT_ListDevices
  public const uint FT_LIST_NUMBER_ONLY=0x80000000;
  public const uint FT_LIST_BY_INDEX=0x40000000;
  public const uint FT_LIST_ALL=0x20000000;

  //Flags for FT_Open and FT_OpenEx
  public const uint FT_OPEN_BY_SERIAL_NUMBER=0x00000001;
  public const uint FT_OPEN_BY_DESCRIPTION=0x00000002;

  //word lengths
  public const byte FT_BITS_8=8;
  public const byte FT_BITS_7=7;
  public const byte FT_BITS_6=6;
  public const byte FT_BITS_5=5;

  //stop bits
  public const byte FT_STOP_BITS_1=0x0;
  public const byte FT_STOP_BITS_1_5=0x1;
  public const byte FT_STOP_BITS_2=0x2;

  //parity
  public const byte FT_PARITY_NONE=0;
  public const byte FT_PARITY_ODD=1;
  public const byte FT_PARITY_EVEN=2;
  public const byte FT_PARITY_MARK=3;
  public const byte FT_PARITY_SPACE=4;

  //flow control
  public const ushort FT_FLOW_NONE=0x0000;
  public const ushort FT_FLOW_RTS_CTS=0x0100;
  public const ushort FT_FLOW_DTR_DSR=0x0200;
  public const ushort FT_FLOW_XON_XOFF=0x0400;

  //purge rx and tx buffers
  public const byte FT_PURGE_RX=1;
  public const byte FT_PURGE_TX=2;

  //events
  public const uint FT_EVENT_RXCHAR=1/* Any Character received */;
  public const uint FT_EVENT_MODEM_STATUS=0x02/* Change in modem status */;
#endregion

  //Declare wrapper functions for accessing the dll
  [DllImport("FTD2XX.dll")]
  public static extern unsafe FT_STATUS FT_ListDevices(
                                                void* pvArg1,
                                                void* pvArg2,
                                                uint dwFlags);

  /// <summary>
  /// Second binding of the same FT_ListDevices entry point, taking the first argument as a plain
  /// uint instead of a pointer.
  /// </summary>
  [DllImport("FTD2XX.dll", EntryPoint="FT_ListDevices")]
  private static extern unsafe FT_STATUS FT_ListDevices(
                                                 uint pvArg1,
                                                 void* pvArg2,
                                                 uint dwFlags);

  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_Open(uint uiPort, ref uint ftHandle);

  [DllImport("FTD2XX.dll")]
  private static extern unsafe FT_STATUS FT_OpenEx(void* pvArg1, uint dwFlags, ref uint ftHandle);


  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_Close(uint ftHandle);

  /// <summary>
  /// Reads up to dwBytesToRead bytes into lpBuffer and reports the count actually read through
  /// lpdwBytesReturned, which ReadData uses to advance its offset.
  /// </summary>
  [DllImport("FTD2XX.dll")]
  private static extern unsafe FT_STATUS FT_Read(
                                                 uint ftHandle,
                                                 void* lpBuffer,
                                                 uint dwBytesToRead,
                                                 ref uint lpdwBytesReturned);


  /// <summary>
  /// The third parameter is the number of bytes to write; FtSendBuf advances by the count returned
  /// in lpdwBytesWritten.
  /// </summary>
  [DllImport("FTD2XX.dll")]
  private static extern unsafe FT_STATUS FT_Write(
                                                  uint ftHandle,
                                                  void* lpBuffer,
                                                  uint dwBytesToRead,
                                                  ref uint lpdwBytesWritten);

  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_SetBaudRate(uint ftHandle, uint dwBaudRate);

  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_SetDataCharacteristics(
                                                            uint ftHandle,
                                                            byte uWordLength,
                                                            byte uStopBits,
                                                            byte uParity);

  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_SetFlowControl(
                                                    uint ftHandle,
                                                    ushort usFlowControl,
                                                    byte uXon,
                                                    byte uXoff);


  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_SetDtr(uint ftHandle);

  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_ClrDtr(uint ftHandle);

  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_SetRts(uint ftHandle);

  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_ClrRts(uint ftHandle);

  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_GetModemStatus(uint ftHandle, ref uint lpdwModemStatus);

  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_SetChars(
                                              uint ftHandle,
                                              byte uEventCh,
                                              byte uEventChEn,
                                              byte uErrorCh,
                                              byte uErrorChEn);

  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_Purge(uint ftHandle, uint dwMask);

  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_SetTimeouts(
                                                 uint ftHandle,
                                                 uint dwReadTimeout,
                                                 uint dwWriteTimeout);

  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_GetQueueStatus(uint ftHandle, ref uint lpdwAmountInRxQueue);

  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_SetBreakOn(uint ftHandle);

  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_SetBreakOff(uint ftHandle);

  /// <summary>
  /// Reports the queued receive and transmit byte counts and the event status; ReadData sizes its
  /// buffer from the receive count.
  /// </summary>
  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_GetStatus(
                                               uint ftHandle,
                                               ref uint lpdwAmountInRxQueue,
                                               ref uint lpdwAmountInTxQueue,
                                               ref uint lpdwEventStatus);


  [DllImport("FTD2XX.dll")]
  private static extern unsafe FT_STATUS FT_SetEventNotification(
                                                                 uint ftHandle,
                                                                 uint dwEventMask,
                                                                 void* pvArg);

  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_ResetDevice(uint ftHandle);

  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_SetDivisor(uint ftHandle, char usDivisor);

  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_GetLatencyTimer(uint ftHandle, ref byte pucTimer);

  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_SetLatencyTimer(uint ftHandle, byte ucTimer);

  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_GetBitMode(uint ftHandle, ref byte pucMode);

  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_SetBitMode(uint ftHandle, byte ucMask, byte ucEnable);

  [DllImport("FTD2XX.dll")]
  private static extern FT_STATUS FT_SetUSBParameters(
                                                      uint ftHandle,
                                                      uint dwInTransferSize,
                                                      uint dwOutTransferSize);

  /// <summary>
  /// Fills ftDevice, deviceID and two caller-supplied byte buffers; GetDevices passes 16- and
  /// 64-byte buffers and reads them as zero-terminated text.
  /// </summary>
  [DllImport("FTD2XX.dll")]
  private static extern unsafe FT_STATUS FT_GetDeviceInfo(
   uint ftHandle,
   ref FT_DEVICE ftDevice,
   ref uint deviceID,
   void* SerialNumber,
   void* Description,
   uint Flag);

 // ft structure
  public struct TFtConfigData
  {
   public uint BaudRate ;
   /// <summary>
   /// Cast to byte and sent as the word length, so it should hold one of the FT_BITS_* values.
   /// </summary>
   public int DataBits;
   /// <summary>
   /// Selector, not a stop bit code: 1 means two stop bits, and any other value means one.
   /// </summary>
   public int StopBits;
   public byte Parity;
   /// <summary>
   /// Selector read by SetSettingPort: 1 is RTS/CTS, 2 is DTR/DSR, 3 is XON/XOFF, and anything else
   /// is none. Storing a mask such as FT_FLOW_RTS_CTS (256) here therefore gives no flow control.
   /// </summary>
   public int FlowControl;
   /// <summary>
   /// Xon and Xoff are sent only when FlowControl is 3; otherwise zero is sent for both.
   /// </summary>
   public byte Xon;
   public byte Xoff;
   public byte EventChar;
   public byte ErrorChar;
   public bool EventCharEnabled;
   public bool ErrorCharEnabled ;
   public bool RtsHi;
   public bool DtrHi;
   /// <summary>
   /// CtsHi, DsrHi, DcdHi, RingHi and FlagWriteConfig are not read by SetSettingPort.
   /// </summary>
   public bool CtsHi;
   public bool DsrHi;
   public bool DcdHi;
   public bool RingHi;
   public uint RxTimeout;
   public uint TxTimeout;
   /// <summary>
   /// Passed to FT_SetEventNotification together with a null event argument.
   /// </summary>
   public uint EventMask;
   public int FlagWriteConfig;
  }

// тип электронного компонента FTDI
  public enum FT_DEVICE
  {
   /// <summary>
   /// Written by reference from FT_GetDeviceInfo, so each member's position is the numeric code the
   /// library returns; reordering the members would mislabel devices.
   /// </summary>
   FT_DEVICE_BM,
   FT_DEVICE_AM,  
   FT_DEVICE_100AX, 
   FT_DEVICE_UNKNOWN,
   FT_DEVICE_2232C
  }
#region Комментарии
  //Device status
  /// <summary>
  /// Комментарии: Device status
  ///<para>FT_OK = 0,</para>
  ///<para>FT_INVALID_HANDLE = 1,</para>
  ///<para>FT_DEVICE_NOT_FOUND = 2.</para>
  ///<para>FT_DEVICE_NOT_OPENED = 3,</para>
  ///<para>FT_IO_ERROR = 4,</para>
  ///<para>FT_INSUFFICIENT_RESOURCES = 5,</para>
  ///<para>FT_INVALID_PARAMETER = 6,</para>
  ///<para>FT_INVALID_BAUD_RATE = 7,</para>
  ///<para>FT_DEVICE_NOT_OPENED_FOR_ERASE = 8,</para>
  ///<para>FT_DEVICE_NOT_OPENED_FOR_WRITE = 9,</para>
  ///<para>FT_FAILED_TO_WRITE_DEVICE = 10,</para>
  ///<para>FT_EEPROM_READ_FAILED = 11,</para>
  ///<para>FT_EEPROM_WRITE_FAILED = 12,</para>
  ///<para>FT_EEPROM_ERASE_FAILED = 13,</para>
  ///<para>FT_EEPROM_NOT_PRESENT = 14,</para>
  ///<para>FT_EEPROM_NOT_PROGRAMMED = 15,</para>
  ///<para>FT_INVALID_ARGS = 16,</para>
  ///<para>FT_OTHER_ERROR = 17</para>
  /// </summary>
#endregion
  public enum FT_STATUS
  {
   /// <summary>
   /// Every native call returns one of these; this class treats only FT_OK, zero, as success.
   /// </summary>
   FT_OK = 0,
   FT_INVALID_HANDLE,
   FT_DEVICE_NOT_FOUND,
   FT_DEVICE_NOT_OPENED,
   FT_IO_ERROR,
   FT_INSUFFICIENT_RESOURCES,
   FT_INVALID_PARAMETER,
   FT_INVALID_BAUD_RATE,
   FT_DEVICE_NOT_OPENED_FOR_ERASE,
   FT_DEVICE_NOT_OPENED_FOR_WRITE,
   FT_FAILED_TO_WRITE_DEVICE,
   FT_EEPROM_READ_FAILED,
   FT_EEPROM_WRITE_FAILED,
   FT_EEPROM_ERASE_FAILED,
   FT_EEPROM_NOT_PRESENT,
   FT_EEPROM_NOT_PROGRAMMED,
   FT_INVALID_ARGS,
   FT_OTHER_ERROR
  }

  /// <summary>
  ///This function fills the configuration with the default settings
  /// </summary>
  public static void SetDefaultSetting(ref TFtConfigData ftData)
  {
   ftData.BaudRate = FT_BAUD_250000;
   ftData.DataBits = FT_BITS_8;
   ftData.StopBits = FT_STOP_BITS_1;
   ftData.Parity = FT_PARITY_NONE;
   // FT_FLOW_NONE is 0, which the SetSettingPort selector treats as no flow control.
   ftData.FlowControl = FT_FLOW_NONE;
   ftData.RtsHi = true;
   ftData.DtrHi = true;
   // These characters take effect only if FlowControl is later set to 3.
   ftData.Xon = 0x11;
   ftData.Xoff = 0x13;
   ftData.EventChar = 0x00;
   ftData.ErrorChar = 0x00;
   ftData.EventCharEnabled = false;
   ftData.ErrorCharEnabled = false;
   ftData.CtsHi = false;
   ftData.DsrHi = false;
   ftData.DcdHi = false;
   ftData.RingHi = false;
   ftData.RxTimeout = 15;
   ftData.TxTimeout = 10;
   ftData.EventMask = 0;
  }
  
  /// <summary>
  /// Starts with no open device.
  /// </summary>
  public FTDI_Device()
  {
   curFtHandle = 0;
  }
  /// <summary>
  /// Cleared at the start of each Open, set by ConnEv on the connector thread and polled by Open.
  /// </summary>
  private bool bFlagComplete;
  /// <summary>
  /// Queues the connection on FtdiConnector's worker thread and blocks the caller until ConnEv
  /// reports back. The worker opens the device with default settings, and the handle it returns, or
  /// zero on failure, lands in curFtHandle. There is no timeout: the wait ends only when the
  /// callback runs.
  /// </summary>
  public bool Open(int num)
  {
   EventHandler eH=new EventHandler(ConnEv);
   bFlagComplete = false;
   // A re-open after a dropped link first closes the handle still held.
   Close();

   FtdiConnector.Connect((uint) num, eH);
   while (!bFlagComplete)
    {
     System.Threading.Thread.Sleep(5);
    }
   if (0 != curFtHandle)
    return false;
   return true;
  }

  /// <summary>
  /// Runs on the FtdiConnector thread; it stores the handle before raising the flag, so Open reads
  /// the new handle once it stops waiting.
  /// </summary>
  private void ConnEv(object sender, EventArgs ev)
  {
   curFtHandle = ((FtdiConnector.EvHand)ev).Handler;
   bFlagComplete = true;
  }

  /// <summary>
  /// Calls FT_Close only for a nonzero handle and then zeroes it, so a second call does nothing.
  /// </summary>
  public void Close()
  {
   if(curFtHandle==0)
    return;   
    FT_Close( curFtHandle);
   curFtHandle = 0;
  }
  
  private short numDevs;
  /// <summary>
  /// Writes iSize bytes from buf in chunks of at most 256, returning 0 when all were written. It
  /// returns 1 for a zero-length request, a failed status or a write that moved no bytes. For 600
  /// bytes the calls are 256, 256, then 88. It writes to the curDevice argument rather than
  /// curFtHandle.
  /// </summary>
  public unsafe int FtSendBuf(uint curDevice, byte* buf, uint iSize)
  {
   if (0 == iSize)
    return 1;

   uint blockSize;
   uint transferred = 0;
   uint blockTransferred;
   FT_STATUS ftS;

   while (transferred < iSize)
    {
     if ((iSize - transferred) > 256)
      blockSize = 256;
     else
      blockSize = iSize - transferred;

     blockTransferred = 0;
     ftS =FT_Write(curDevice, buf + transferred, blockSize, ref blockTransferred);
     // Without this check, a write that moves nothing would leave transferred unchanged and repeat
     // the loop forever.
     if(0==blockTransferred)
      return 1;
     if (FT_STATUS.FT_OK != ftS)
      return 1;
     // Advances by what the driver reported, so after a partial write the next pass resumes from
     // the right offset.
     transferred += blockTransferred;
    }

   return 0;
  }

  /// <summary>
  /// Pins the array and writes it through FtSendBuf on the current handle; a null array does
  /// nothing, and a failed write is not reported to the caller.
  /// </summary>
  public  unsafe void SendData(byte[] BufCommand)
  {
   if (null == BufCommand)
    {
     return;
    }
   fixed (byte* send_data = &BufCommand[0])
    {
     if (FtSendBuf(curFtHandle, send_data, (uint)BufCommand.Length) != 0)
      {
       return;
      }
    }
  }

  /// <summary>
  /// Applies the settings to an opened handle in a fixed order: reset, baud rate, framing, flow
  /// control and special characters, then event mask, DTR, RTS, timeouts and a purge of both
  /// buffers. A failure in any of the first five steps closes the handle and returns false. The
  /// results of the later calls are not checked.
  /// </summary>
  public static unsafe bool SetSettingPort(uint ftHandle, TFtConfigData* ftData)
  {
   /* initialize the Device settings using FTDIsetup structure */

   uint dwBaudRate;
   byte ucDataBits;//Устанавливаем Стоп биты, количество байт
   byte ucStopBits;//Устанавливаем Стоп биты
   ushort usFlowControl;//Устанавливаем Режим управления
   byte uXon;//Устанавливаем Символ начал передачи
   byte uXoff;//Устанавливаем Символ окончания передачи


   if (FT_STATUS.FT_OK != FT_ResetDevice(ftHandle)) 
    {
     FT_Close(ftHandle);
     return false;
    }

   dwBaudRate=(*ftData).BaudRate;//Устанавливаем скорость передачи
   if (FT_STATUS.FT_OK != FT_SetBaudRate(ftHandle, dwBaudRate)) 
    {
     FT_Close(ftHandle);
     return false;
    }
   ucDataBits=(byte)(*ftData).DataBits;//Устанавливаем Стоп биты, количество байт

   // StopBits 1 selects two stop bits; any other value, including the default FT_STOP_BITS_1 (0),
   // selects one. One and a half stop bits cannot be chosen this way.
   switch ((*ftData).StopBits)
    {
     case 1: ucStopBits = FT_STOP_BITS_2;//Устанавливаем Стоп биты
      break;
     default: ucStopBits = FT_STOP_BITS_1;//Устанавливаем Стоп биты
      break;
    }
   if (FT_STATUS.FT_OK != FT_SetDataCharacteristics(ftHandle, ucDataBits, ucStopBits, (*ftData).Parity)) 
    {
     FT_Close(ftHandle);
     return false;
    }

   usFlowControl=FT_FLOW_NONE;//Устанавливаем Режим управления
   uXon = 0x00;//Устанавливаем Символ начал передачи
   uXoff = 0x00;//Устанавливаем Символ окончания передачи

   // Example: FlowControl 3 with the defaults sends FT_FLOW_XON_XOFF (0x0400) with 0x11 and 0x13,
   // while FlowControl 0 sends FT_FLOW_NONE with both characters zero.
   switch ((*ftData).FlowControl)
    {
     case 1: usFlowControl = FT_FLOW_RTS_CTS;//Устанавливаем Режим управления аппаратный
             uXon = 0x00;//Устанавливаем Символ начал передачи
             uXoff = 0x00;//Устанавливаем Символ окончания передачи
      break;
     case 2 : usFlowControl = FT_FLOW_DTR_DSR;//Устанавливаем Режим управления аппаратный
      uXon = 0x00;//Устанавливаем Символ начал передачи
      uXoff = 0x00;//Устанавливаем Символ окончания передачи
      break;
     case 3 : usFlowControl = FT_FLOW_XON_XOFF;//Устанавливаем Режим управления программный
      uXon = (*ftData).Xon;//Устанавливаем Символ начал передачи
      uXoff = (*ftData).Xoff;//Устанавливаем Символ окончания передачи
      break;
     default:
      break;
    }
   if (FT_STATUS.FT_OK != FT_SetFlowControl(ftHandle, usFlowControl, uXon, uXoff)) 
    {
     FT_Close(ftHandle);
     return false;
    }
   
   
   // The enable flags are converted from bool to the bytes 1 or 0.
   if (FT_STATUS.FT_OK != FT_SetChars(ftHandle, (*ftData).EventChar,(byte)((*ftData).EventCharEnabled ? 1 : 0),(*ftData).ErrorChar,(byte)((*ftData).ErrorCharEnabled ? 1 : 0)))
    {
     FT_Close(ftHandle);
     return false;
    }

   // No event object is passed, and the return value is ignored, as it is for the DTR, RTS,
   // timeout and purge calls below.
   FT_SetEventNotification(ftHandle, (*ftData).EventMask, null);
   if ((*ftData).DtrHi)
    FT_SetDtr(ftHandle);
   else
    FT_ClrDtr(ftHandle);

   if ((*ftData).RtsHi)
    FT_SetRts(ftHandle);
   else
    FT_ClrRts(ftHandle);

   FT_SetTimeouts(ftHandle,(*ftData).RxTimeout,(*ftData).TxTimeout);

   // Discards anything queued in either direction, so later reads see only data that arrives after
   // configuration.
   FT_Purge(ftHandle, FT_PURGE_RX | FT_PURGE_TX);
      
   return true;
  }

  /// <summary>
  /// Reads whatever is in the receive queue at call time and returns it in a new array of that
  /// size. It returns null when the status call fails, the queue is empty or any read fails. Each
  /// pass reads at most 256 bytes at offset i, so 300 queued bytes are read as 256 and then 44.
  /// Every status is stored in CurExStatus for IsError and Assert.
  /// </summary>
  public unsafe byte[] ReadData()
  {
   uint lpdwBtyesReturn = 0;

   uint RxQue = 0;
   uint Event = 0;
   uint TxQue=0;

   CurExStatus = FT_GetStatus(curFtHandle, ref RxQue, ref TxQue, ref Event);
   if (CurExStatus != FT_STATUS.FT_OK)
    {
     return null;
    }
   
   if (RxQue == 0)
    {
     return null;
    }

   
   byte[] BufferIn = new byte[RxQue];//Создаем массив с размером считываемым
   int i = 0;
   while (RxQue > 0)//Выполняем считывание
    {
     // Pins the array at the current offset so the native read writes directly after the bytes
     // already read.
     fixed (byte* buffer =  &BufferIn[i])
      {
       CurExStatus = FT_Read(curFtHandle, buffer, (RxQue < 256) ? RxQue : 256, ref lpdwBtyesReturn);
       if (CurExStatus != FT_STATUS.FT_OK)
        {
         return null;
        }
      }
      i += (int)lpdwBtyesReturn;
      RxQue -= lpdwBtyesReturn;
    }

   return BufferIn;
  }

  /// <summary>
  /// Same test as IsError: true when the last ReadData status was not opened, not found or an I/O
  /// error. Any other status, including FT_OK, gives false.
  /// </summary>
  public bool Assert()
  {
   if((CurExStatus==FT_STATUS.FT_DEVICE_NOT_OPENED)||(CurExStatus==FT_STATUS.FT_DEVICE_NOT_FOUND)||(CurExStatus==FT_STATUS.FT_IO_ERROR))
    return true;
   return false;
  }
  /// <summary>
  /// Connects on the calling thread with the given settings, reusing curFtHandle. It closes the
  /// held handle, opens device NumDev into it, sets the latency timer to 1, reads it back, then
  /// applies ftData. It returns 0 on success and 1 at the first failing step. ftData is a by-value
  /// copy, so its address is passed to SetSettingPort without pinning.
  /// </summary>
  public unsafe int ConnectWithSetting(uint NumDev, TFtConfigData ftData)
  {
   // FT_Close is called even when curFtHandle is zero, and its status is ignored.
   FT_Close(curFtHandle);
   if(FT_STATUS.FT_OK!=FT_Open(NumDev,ref curFtHandle))
    {
     return 1;
    }

   byte Tim;

   // Only the status of the read-back is checked, not the timer value it returns.
   Tim = 1;
   if (FT_STATUS.FT_OK !=FT_SetLatencyTimer(curFtHandle, Tim)) 
    {
     return 1;
    }

   Tim = 0;
   if (FT_STATUS.FT_OK!=FT_GetLatencyTimer(curFtHandle, ref Tim)) 
    {
     return 1;
    }

   if (!SetSettingPort(curFtHandle, &ftData))
    {
     return 1;
    }
  

  
   return 0;
  }

  /// <summary>
  /// Static variant used by FtdiConnector: opens device NumDev with default settings into a local
  /// handle and returns it. It returns 0 if opening, the latency timer or SetSettingPort fails, so
  /// zero is the failure value the connector's callback receives.
  /// </summary>
  public static unsafe uint ConnectToDev(uint NumDev)
  {
   TFtConfigData ftData = new TFtConfigData();
   SetDefaultSetting(ref ftData);
   byte Tim;
   uint curFtHandle = 0;
   if(FT_STATUS.FT_OK !=FT_Open(NumDev,ref curFtHandle))
    {
     return 0;
    }

   Tim = 1;
   if (FT_STATUS.FT_OK !=FT_SetLatencyTimer(curFtHandle, Tim)) 
    {
     return 0;
    }

   Tim = 0;
   if (FT_STATUS.FT_OK != FT_GetLatencyTimer(curFtHandle, ref Tim)) 
    {
     return 0;
    }

   if (!SetSettingPort(curFtHandle, &ftData))
    {
     return 0;
    }
  

  
   return curFtHandle;
  }
  
  
  
  ///<summary>This function connects the FTDI device with the default settings.</summary>
  ///<param name="NumDev">Number of device</param>
  ///<returns><para>This function returns 1 if error was occurred.</para></returns>
  public unsafe int ConnectWithDefSetting(uint NumDev)
  {
   TFtConfigData ftData = new TFtConfigData();
   SetDefaultSetting(ref ftData);
   try
    {
     // The close of the previously held handle is wrapped in try, so an exception from it does not
     // prevent the new open.
     FT_Close(curFtHandle);
    }
   catch (Exception)
    { }
   if (FT_STATUS.FT_OK != FT_Open(NumDev, ref curFtHandle))
    {
     return 1;
    }
   byte Tim = 1;
   if (FT_STATUS.FT_OK != FT_SetLatencyTimer(curFtHandle, Tim)) 
    {
     // Each failure after a successful open closes the new handle before returning 1.
     FT_Close(curFtHandle);
     return 1;
    }

   Tim = 0;
   if (FT_STATUS.FT_OK != FT_GetLatencyTimer(curFtHandle, ref Tim)) 
    {
     FT_Close(curFtHandle);
     return 1;
    }

   if (!SetSettingPort(curFtHandle, &ftData))
    {
     FT_Close(curFtHandle);
     return 1;
    }
   return 0;
  }
  /// <summary>
  /// Queries the device count, then opens each device index in turn. For each one it sets and reads
  /// back the latency timer, reads the type, ID, serial and description, stores them in
  /// DevInformation at that index and closes the device. It returns the count; if the count query
  /// fails, the count stays 0 and nothing is scanned.
  /// </summary>
  public static unsafe int GetDevices()
  {
   uint ftHandle =0;
   int numDevs=0;
   string devText="";
   // The pointer form with FT_LIST_NUMBER_ONLY writes the count into numDevs.
   if (FT_STATUS.FT_OK == FT_ListDevices(&numDevs, null, FT_LIST_NUMBER_ONLY))
    {
     devText = "Number of devices is: " + numDevs.ToString() + "\n";
    }
   else
    devText += "Error";


   for (int index = 0; index < numDevs; index++)
    {
     if (FT_STATUS.FT_OK != FT_Open((uint)index, ref ftHandle))
      {
       devText += "Open failed\n";
       // A device that cannot be opened leaves a null slot, so readers of DevInformation must
       // check for null.
       DevInformation[index]=null;
       continue; 
      }

     byte Timer=1;
     FT_STATUS stat=FT_SetLatencyTimer(ftHandle, Timer);
     Timer = 0;
     stat = FT_GetLatencyTimer(ftHandle, ref Timer);
     devText += "Dev " + index.ToString()+" - ";
     if (stat == FT_STATUS.FT_OK)
      {
       devText += "\tTim=";
       devText +=  Timer;
      }
     else
      {
       devText += "FAILED\n" ;
      }
  
     string Serial_text="";
     string Description_text = "";
     byte[] SerialBuf = new byte[16];
     byte[] DescrBuf = new byte[64];
     uint pdID=0;
     FT_DEVICE info = FT_DEVICE.FT_DEVICE_UNKNOWN;
     fixed (byte* bser = &SerialBuf[0])
      {
       fixed (byte* bdescr = &DescrBuf[0])
        {
         // The status is not checked; if the call fails, the zero-filled buffers give empty
         // strings.
         FT_GetDeviceInfo(ftHandle, ref info, ref pdID, bser, bdescr, 0);
        }
      }
     // Each byte becomes one char up to the first zero; a 16-byte serial with no zero is taken
     // whole.
     for (int i = 0; i < SerialBuf.Length; i++)
      {
       if (SerialBuf[i] == 0)
        break;
       Serial_text += ((char)SerialBuf[i]).ToString();
      }
     for (int i = 0; i < DescrBuf.Length; i++)
      {
       if (DescrBuf[i] == 0)
        break;
       Description_text += ((char)DescrBuf[i]).ToString();
      }
      {
       DevData ds;
       ds = new DevData();
       ds.DevDescription = Description_text;
       ds.DevID = pdID;
       ds.DevInfo = info;
       ds.DevSerial = Serial_text;
       DevInformation[index] = ds;
      }
     // Closing here means the scan leaves no device handle open.
     FT_Close(ftHandle);
     }
   return numDevs;
  }
  /// <summary>
  /// True only for FT_DEVICE_NOT_OPENED, FT_DEVICE_NOT_FOUND or FT_IO_ERROR in the status last
  /// stored by ReadData.
  /// </summary>
  public bool IsError()
  {
   if((CurExStatus==FT_STATUS.FT_DEVICE_NOT_OPENED)||(CurExStatus==FT_STATUS.FT_DEVICE_NOT_FOUND)||(CurExStatus==FT_STATUS.FT_IO_ERROR))
    return true;
   return false;
  }
 }
}
