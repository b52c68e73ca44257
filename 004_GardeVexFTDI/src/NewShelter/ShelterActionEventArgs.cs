using System;

namespace GardeVex.FTDI.NewShelter
{
    public class ShelterActionEventArgs : EventArgs
    {
        /// <summary>
        /// Start is true when the trigger begins the stimulus and false when it ends it; Action and
        /// Side identify which stimulus and which side.
        /// </summary>
        public ShelterActionEventArgs(bool start, ShelterAction action, ShelterSide side)
        {
            Start = start;
            Action = action;
            Side = side;
        }
        /// <summary>
        /// true if trigger starts the signal, false if it ends it
        /// </summary>
        public bool Start { get; set; }

        /// <summary>
        /// Contains the type of stimulus that we are dealing with
        /// </summary>
        public ShelterAction Action { get; set; }

        /// <summary>
        /// The shelter side
        /// </summary>
        public ShelterSide Side { get; set; }
    }
}
