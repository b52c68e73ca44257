using System;
using System.ComponentModel;
using GardeVex.Classes.EventArguments;

namespace Portal
{
    /// <summary>
    /// The classifier as the program holds it, whatever its settings type: training on a folder of
    /// labelled EDF files and classifying [channel, sample] windows.
    /// </summary>
    public interface IBasePortal : INotifyPropertyChanged
    {
        event EventHandler<CustomEventArgs<double[]>> GraphicsEvent;
        string TrainFolder { get; }
        int Train(string folder);
        int Train();
        int Classify(double[,] data);
        int RequiredSampleLength();
        void Rebuild();
    }
}
