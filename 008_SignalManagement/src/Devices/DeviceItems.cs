using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using SignalManagement.Devices.Kardi3;
using SignalManagement.Devices.NG8;
using SignalManagement.Devices.Neurobelt;
using SignalManagement.Devices.NeurobeltBle;
using SignalManagement.Devices.NeurobeltBle2;
using SignalManagement.Devices.NeurobeltV1;
using SignalManagement.Devices.NvxBranelor;
using SignalManagement.Devices.VirtualDevices.FileReaderDevice;
using SignalManagement.Devices.VirtualDevices.TestSinusOscillator;

namespace SignalManagement.Devices
{
  public abstract class DeviceItems : IDeviceItems, INotifyPropertyChanged, IDisposable
  {

    /// <summary>
    /// Starts with an empty handler so raising the event works with no subscribers.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged = (object b, PropertyChangedEventArgs d) => { };


    #region Fields

    protected ObservableCollection<Device> _acquisitionDevices;
    protected bool _Enable;
    protected bool _searchDevices;
    private bool _donglePresent;
    #endregion Fields

    #region ClassMethods
    /// <summary>
    /// Конструктор
    /// </summary>
    public DeviceItems(ObservableCollection<Device> observableCollection = null)
    {
      // Without a collection a new empty one is made; a given collection is used by reference, so
      // both holders see the same changes.
      if (observableCollection == null)
      {
        _acquisitionDevices = new ObservableCollection<Device>();
      }
      else
      {
        _acquisitionDevices = observableCollection;
      }

    }
    /// <summary>
    /// Деструктор
    /// </summary>
    ~DeviceItems()
    {
      GC.SuppressFinalize(this);
    }

    protected void ChangedProperty(string name)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(name));
      }
    }
    #endregion Methods

    #region Properties

    /// <summary>
    /// Коллекция используемых устройств
    /// </summary>
    public ObservableCollection<Device> AcquisitionDevices
    {
      get { return _acquisitionDevices; }
    }

    public bool Enable
    {
      get
      {
        return _Enable;
      }
      set
      {
        if (value != _Enable)
        {
          // Only switching off does work here. Search is stopped and devices powered down before
          // _Enable changes, because SearchDevices ignores writes once Enable is false, so
          // StopSearch would never run.
          if (_Enable) //if false
          {
            SearchDevices = false;
            PowerDown(true);
          }
          _Enable = value;
          ChangedProperty("Enable");
        }
      }
    }
    public virtual bool SearchDevices
    {
      get
      {
        return _searchDevices;
      }
      set
      {
        if (_searchDevices == value)
          return;
        // While disabled, a request is dropped: no hook runs, the flag keeps its value and no
        // notification is sent.
        if (Enable)
        {
          if (value)
          {
            StartSearch();
          }
          else
          {
            StopSearch();
          }
          _searchDevices = value;
          ChangedProperty("SearchDevices");
        }
      }
    }
    #endregion Properties

    public virtual void StartSearch()
    {

    }
    public virtual void StopSearch()
    {

    }
    /// <summary>
    /// Calls the hooks directly, so it does not check Enable and leaves the SearchDevices flag
    /// unchanged.
    /// </summary>
    protected void RestartSearch()
    {
      StopSearch();
      StartSearch();
    }

    public virtual void PowerDown(bool all = false)
    {

    }

    #region Events

    public virtual event EventHandler DeviceFindedEvent;
    public virtual event EventHandler DeviceNotFindedEvent;

    #endregion Events

    #region StaticMethods
    /// <summary>
    /// Вовращает DeviceItems устройства типа deviceType
    /// </summary>
    public static DeviceItems GetDeviceItemsByType(DeviceType deviceType)
    {
      // Each case returns the group's shared Instance. Types not listed give null, which callers
      // must check.
      switch (deviceType)
      {
        case DeviceType.NVX:
          return NVXItems.Instance;

        case DeviceType.Kardi3:
          return Kardi3Items.Instance;

        case DeviceType.NeurobeltZigBee:
          return NeurobeltItems.Instance;
        case DeviceType.NeurobeltZigBeeV1:
          return NeurobeltV1Items.Instance;
        case DeviceType.NeurobeltBle:
          return NeurobeltItemsBle.Instance;
        case DeviceType.NeurobeltBle2:
          return NeurobeltItemsBle2.Instance;

        case DeviceType.Ng8Device:
          return Ng8Items.Instance;

        case DeviceType.TestSinusOscillator:
          return TestSinusOscillatorItems.Instance;


        case DeviceType.FileReaderDevice:
          return FileReaderItems.Instance;


        case DeviceType.VirtualDevice:
          return VirtualDevices.VirtualDeviceItems.Instance;

        default:
          return null;
      }
    }
    #endregion StaticMethods


    protected virtual void DongleConnect()
    {
    }

    protected virtual void DongleDisconnect()
    {
    }


    public virtual bool DonglePresent
    {
      get
      {
        return _donglePresent;
      }
      set
      {
        if (value != _donglePresent)
        {
          // The hook runs before _donglePresent changes, so it still sees the previous value
          // through DonglePresent.
          if (value)
          {
            DongleConnect();
          }
          else
          {
            DongleDisconnect();
          }
          _donglePresent = value;
          ChangedProperty("DonglePresent");
        }
      }
    }


    public virtual void Dispose()
    {
      GC.SuppressFinalize(this);
    }
  }
}
