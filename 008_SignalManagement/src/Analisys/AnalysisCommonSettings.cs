/*
 * Holds the tunable analysis parameters for four signal kinds (ECG, PPG, respiration, GSR/EMG) and
 * reports every change through events. Each parameter is a property backed by a field, with public
 * static minimum, maximum, default and sometimes step values beside it. Every setter clamps the
 * incoming value into [minimum, maximum], returns early when the clamped value equals the stored
 * one, and otherwise stores it and calls ChangedProperty. ChangedProperty raises the per-instance
 * PropertyChanged and the static SomePropertyChanged. Most backing fields are static, so those
 * values are shared by all instances. ECGForRats, GSRWindowSize and EMGWindowSize are stored per
 * instance.
 */
#region

using System;
using System.ComponentModel;
using GardeVex.Classes.EventArguments;
using GardeVex.MVVM.Classes;

#endregion

namespace SignalManagement.Analisys
{
    /// <summary>
    /// Only three properties store their value per instance. The others read and write static
    /// fields, so a set through any instance changes what every instance returns. Only the instance
    /// that was written raises PropertyChanged, so views bound to other instances are not told
    /// about the change.
    /// </summary>
    public class AnalysisCommonSettings : INotifyPropertyChanged
    {
        #region Properties
        #region ECG

        /// <summary>
        /// The field: target puts NonSerialized on the delegate field behind the event, so
        /// serializing an instance does not try to serialize its subscribers.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Static, so one subscription hears every property change from every instance. The sender
        /// is the changed instance and the event args are always null.
        /// </summary>
        public static event EventHandler SomePropertyChanged;
        /// <summary>
        /// Static, raised only by the ECGForRats setter and carrying the new flag value. This lets
        /// listeners that hold no reference to the instance still react when the mode changes.
        /// </summary>
        public static event EventHandler<CustomEventArgs<bool>> ECGForRatsGlobalChanged;
        /// <summary>
        /// This default is read each time an instance is constructed, because _ECGForRats is an
        /// instance field. Changing it at runtime affects only instances created afterwards.
        /// </summary>
        public static bool ECGForRatsDefault = false;
        /// <summary>
        /// This field is per instance, unlike most backing fields here, so each settings object
        /// keeps its own mode flag.
        /// </summary>
        private bool _ECGForRats = ECGForRatsDefault;
        [Category("ECG"), NamingPriority(1)]
        public bool ECGForRats
        {
            get { return _ECGForRats; }
            set
            {
                // Repeated sets with the same flag return here, so neither PropertyChanged nor
                // ECGForRatsGlobalChanged fires twice.
                if (_ECGForRats == value) return;
                _ECGForRats = value;
                ChangedProperty("ECGForRats");

                // This runs after ChangedProperty, so PropertyChanged and SomePropertyChanged
                // handlers run before global listeners are told. The null check skips building the
                // event args when no one has subscribed.
                if (ECGForRatsGlobalChanged != null)
                    EventHelper.Call(ECGForRatsGlobalChanged, this,
                        new CustomEventArgs<bool>(value));
            }
        }

        /// <summary>
        /// The bounds are mutable statics that every set reads again. Changing ECGHighPassMaximum
        /// at runtime changes how later values clamp, but it does not re-clamp the value already
        /// stored.
        /// </summary>
        public static double ECGHighPassMinimum = 0.0001;
        public static double ECGHighPassMaximum = 100;
        public static double ECGHighPassDefault = 0.2;
        public static double ECGHighPassStep = 0.01;
        /// <summary>
        /// Static initializers run in text order, so this copies the 0.2 default because the
        /// default is declared above it. Moving this line above the default would start it at 0.
        /// Later edits to the default do not flow back into the field.
        /// </summary>
        public static double _ECGHighPass = ECGHighPassDefault;

        /// <summary>
        /// This is one of the ECG properties whose VisibleBinded attribute pairs ECGForRats with
        /// false. The Rats variants below pair it with true, which splits the ECG settings into two
        /// sets keyed on the same flag.
        /// </summary>
        [VisibleBinded("ECGForRats", false), Category("ECG")]
        public double ECGHighPass
        {
            get { return _ECGHighPass; }
            set
            {
                // Out-of-range input is clamped rather than rejected. Setting 0 stores 0.0001 and
                // setting 500 stores 100. The step value is not applied here, so 0.237 is stored
                // as given.
                if (value < ECGHighPassMinimum)
                    value = ECGHighPassMinimum;
                else if (value > ECGHighPassMaximum) value = ECGHighPassMaximum;
                // The comparison uses the clamped value. If the stored value is already 100 and
                // 500 is set, it clamps to 100, matches, and raises no event.
                if (value == _ECGHighPass) return;
                _ECGHighPass = value;
                ChangedProperty("ECGHighPass");
            }
        }

        /// <summary>
        /// The range 0.0001 to 100 is the same as the high-pass range. Nothing compares the two
        /// properties, so the low-pass value can end up below the high-pass value.
        /// </summary>
        public static double ECGLowPassMinimum = 0.0001;
        public static double ECGLowPassMaximum = 100;
        public static double ECGLowPassDefault = 40;
        public static double ECGLowPassStep = 0.1;
        public static double _ECGLowPass = ECGLowPassDefault;

        [VisibleBinded("ECGForRats", false), Category("ECG")]
        public double ECGLowPass
        {
            get { return _ECGLowPass; }
            set
            {
                // Example: setting 40 when 40 is already stored returns at the equality check.
                // Setting 120 is clamped to 100, stored, and announced.
                if (value < ECGLowPassMinimum)
                    value = ECGLowPassMinimum;
                else if (value > ECGLowPassMaximum) value = ECGLowPassMaximum;
                if (value == _ECGLowPass) return;
                _ECGLowPass = value;
                ChangedProperty("ECGLowPass");
            }
        }

        /// <summary>
        /// The lower bpm limit for the ECG set that is not the Rats set, from 1 to 200, default 30.
        /// </summary>
        public static double ECGBpmMinMinimum = 1;
        public static double ECGBpmMinMaximum = 200;
        public static double ECGBpmMinDefault = 30;
        public static double ECGBpmMinStep = 1;
        public static double _ECGBpmMin = ECGBpmMinDefault;

        [VisibleBinded("ECGForRats", false), Category("ECG")]
        public double ECGBpmMin
        {
            get { return _ECGBpmMin; }
            set
            {
                // A value of 0 or any negative input becomes 1. The double comparison accepts
                // fractional values such as 30.5, since the step of 1 is not enforced.
                if (value < ECGBpmMinMinimum)
                    value = ECGBpmMinMinimum;
                else if (value > ECGBpmMinMaximum) value = ECGBpmMinMaximum;
                if (value == _ECGBpmMin) return;
                _ECGBpmMin = value;
                ChangedProperty("ECGBpmMin");
            }
        }

        /// <summary>
        /// The upper bpm limit ranges from 1 to 250. Each limit is clamped on its own, so ECGBpmMin
        /// = 200 with ECGBpmMax = 100 is accepted by both setters.
        /// </summary>
        public static double ECGBpmMaxMinimum = 1;
        public static double ECGBpmMaxMaximum = 250;
        public static double ECGBpmMaxDefault = 150;
        public static double ECGBpmMaxStep = 1;
        public static double _ECGBpmMax = ECGBpmMaxDefault;

        [VisibleBinded("ECGForRats", false), Category("ECG")]
        public double ECGBpmMax
        {
            get { return _ECGBpmMax; }
            set
            {
                if (value < ECGBpmMaxMinimum)
                    value = ECGBpmMaxMinimum;
                else if (value > ECGBpmMaxMaximum) value = ECGBpmMaxMaximum;
                // The clamp runs before this check, so both 300 and 250 compare as 250 against a
                // stored 250 and return without notifying.
                if (value == _ECGBpmMax) return;
                _ECGBpmMax = value;
                ChangedProperty("ECGBpmMax");
            }
        }

        /// <summary>
        /// The ECG amplitude floor ranges from 0.00001 to 10, default 0.25, step 0.01.
        /// </summary>
        public static double ECGAmplitudeMinMinimum = 0.00001;
        public static double ECGAmplitudeMinMaximum = 10;
        public static double ECGAmplitudeMinDefault = 0.25;
        public static double ECGAmplitudeMinStep = 0.01;
        public static double _ECGAmplitudeMin = ECGAmplitudeMinDefault;

        [VisibleBinded("ECGForRats", false), Category("ECG")]
        public double ECGAmplitudeMin
        {
            get { return _ECGAmplitudeMin; }
            set
            {
                // A zero amplitude is not allowed. Setting 0 stores 0.00001.
                if (value < ECGAmplitudeMinMinimum)
                    value = ECGAmplitudeMinMinimum;
                else if (value > ECGAmplitudeMinMaximum) value = ECGAmplitudeMinMaximum;
                if (value == _ECGAmplitudeMin) return;
                _ECGAmplitudeMin = value;
                ChangedProperty("ECGAmplitudeMin");
            }
        }

        /// <summary>
        /// The minimum here (0.000001) is ten times smaller than the amplitude floor's own minimum.
        /// Nothing ties this value to ECGAmplitudeMin.
        /// </summary>
        public static double ECGAmplitudeMaxMinimum = 0.000001;
        public static double ECGAmplitudeMaxMaximum = 10;
        public static double ECGAmplitudeMaxDefault = 4;
        public static double ECGAmplitudeMaxStep = 0.1;
        public static double _ECGAmplitudeMax = ECGAmplitudeMaxDefault;

        [VisibleBinded("ECGForRats", false), Category("ECG")]
        public double ECGAmplitudeMax
        {
            get { return _ECGAmplitudeMax; }
            set
            {
                // Example: setting 12 stores 10, and setting 0 stores 0.000001, both announced if
                // different from the stored value.
                if (value < ECGAmplitudeMaxMinimum)
                    value = ECGAmplitudeMaxMinimum;
                else if (value > ECGAmplitudeMaxMaximum) value = ECGAmplitudeMaxMaximum;
                if (value == _ECGAmplitudeMax) return;
                _ECGAmplitudeMax = value;
                ChangedProperty("ECGAmplitudeMax");
            }
        }

        /// <summary>
        /// The Rats high-pass uses the same range and default as ECGHighPass but a step of 0.05. It
        /// is a separate static value, so changing one leaves the other alone.
        /// </summary>
        public static double ECGRatsHighPassMinimum = 0.0001;
        public static double ECGRatsHighPassMaximum = 100;
        public static double ECGRatsHighPassDefault = 0.2;
        public static double ECGRatsHighPassStep = 0.05;
        public static double _ECGRatsHighPass = ECGRatsHighPassDefault;

        /// <summary>
        /// This is in the ECGForRats = true set. The flag itself does not switch which backing
        /// field the other ECG properties return; the two sets keep separate values side by side.
        /// </summary>
        [VisibleBinded("ECGForRats", true), Category("ECG")]
        public double ECGRatsHighPass
        {
            get { return _ECGRatsHighPass; }
            set
            {
                if (value < ECGRatsHighPassMinimum)
                    value = ECGRatsHighPassMinimum;
                else if (value > ECGRatsHighPassMaximum) value = ECGRatsHighPassMaximum;
                if (value == _ECGRatsHighPass) return;
                _ECGRatsHighPass = value;
                ChangedProperty("ECGRatsHighPass");
            }
        }

        public static double ECGRatsLowPassMinimum = 0.0001;
        public static double ECGRatsLowPassMaximum = 100;
        /// <summary>
        /// The Rats low-pass default is 42, against 40 for the other ECG set. The range is the same
        /// 0.0001 to 100.
        /// </summary>
        public static double ECGRatsLowPassDefault = 42;
        public static double ECGRatsLowPassStep = 0.1;
        public static double _ECGRatsLowPass = ECGRatsLowPassDefault;

        [VisibleBinded("ECGForRats", true), Category("ECG")]
        public double ECGRatsLowPass
        {
            get { return _ECGRatsLowPass; }
            set
            {
                // Example: setting 150 stores 100. Setting -1 stores 0.0001.
                if (value < ECGRatsLowPassMinimum)
                    value = ECGRatsLowPassMinimum;
                else if (value > ECGRatsLowPassMaximum) value = ECGRatsLowPassMaximum;
                if (value == _ECGRatsLowPass) return;
                _ECGRatsLowPass = value;
                ChangedProperty("ECGRatsLowPass");
            }
        }

        /// <summary>
        /// The Rats lower bpm limit defaults to 90, inside the same 1 to 200 range as ECGBpmMin.
        /// </summary>
        public static double ECGRatsBpmMinMinimum = 1;
        public static double ECGRatsBpmMinMaximum = 200;
        public static double ECGRatsBpmMinDefault = 90;
        public static double ECGRatsBpmMinStep = 1;
        public static double _ECGRatsBpmMin = ECGRatsBpmMinDefault;

        [VisibleBinded("ECGForRats", true), Category("ECG")]
        public double ECGRatsBpmMin
        {
            get { return _ECGRatsBpmMin; }
            set
            {
                if (value < ECGRatsBpmMinMinimum)
                    value = ECGRatsBpmMinMinimum;
                else if (value > ECGRatsBpmMinMaximum) value = ECGRatsBpmMinMaximum;
                // The clamped value is compared with the stored one, so a repeated 90 returns here
                // silently.
                if (value == _ECGRatsBpmMin) return;
                _ECGRatsBpmMin = value;
                ChangedProperty("ECGRatsBpmMin");
            }
        }

        /// <summary>
        /// The Rats upper bpm limit starts at 90, which equals the Rats lower-limit default, and
        /// reaches 900. This range is wider than the 250 cap of the other ECG set.
        /// </summary>
        public static double ECGRatsBpmMaxMinimum = 90;
        public static double ECGRatsBpmMaxMaximum = 900;
        public static double ECGRatsBpmMaxDefault = 700;
        public static double ECGRatsBpmMaxStep = 1;
        public static double _ECGRatsBpmMax = ECGRatsBpmMaxDefault;

        [VisibleBinded("ECGForRats", true), Category("ECG")]
        public double ECGRatsBpmMax
        {
            get { return _ECGRatsBpmMax; }
            set
            {
                // Example: 1000 is clamped to 900 and 50 is clamped to 90, since this range is
                // narrower at the bottom than the lower limit's range.
                if (value < ECGRatsBpmMaxMinimum)
                    value = ECGRatsBpmMaxMinimum;
                else if (value > ECGRatsBpmMaxMaximum) value = ECGRatsBpmMaxMaximum;
                if (value == _ECGRatsBpmMax) return;
                _ECGRatsBpmMax = value;
                ChangedProperty("ECGRatsBpmMax");
            }
        }

        /// <summary>
        /// An integer millisecond setting from 5 to 50, default 25. It has no step field, and it
        /// has no VisibleBinded attribute, so it belongs to neither ECGForRats set.
        /// </summary>
        public static int ECGFrontTimeMsMinimum = 5;
        public static int ECGFrontTimeMsMaximum = 50;
        public static int ECGFrontTimeMsDefault = 25;
        /// <summary>
        /// A public static field, so code can write it directly and skip both the clamp and the
        /// change events.
        /// </summary>
        public static int _ECGFrontTimeMs = ECGFrontTimeMsDefault;
        [Category("ECG")]
        public int ECGFrontTimeMs
        {
            get { return _ECGFrontTimeMs; }
            set
            {
                // Integer input is clamped the same way. Setting 0 stores 5 and setting 60 stores
                // 50.
                if (value < ECGFrontTimeMsMinimum)
                    value = ECGFrontTimeMsMinimum;
                else if (value > ECGFrontTimeMsMaximum) value = ECGFrontTimeMsMaximum;
                if (value == _ECGFrontTimeMs) return;
                _ECGFrontTimeMs = value;
                ChangedProperty("ECGFrontTimeMs");
            }
        }
        /// <summary>
        /// The default equals the minimum (0.05), so the value starts at the bottom of its range.
        /// </summary>
        public static double ECGRatsAmplitudeMinMinimum = 0.05;
        public static double ECGRatsAmplitudeMinMaximum = 1.5;
        public static double ECGRatsAmplitudeMinDefault = 0.05;
        public static double ECGRatsAmplitudeMinStep = 0.01;
        public static double _ECGRatsAmplitudeMin = ECGRatsAmplitudeMinDefault;

        [VisibleBinded("ECGForRats", true), Category("ECG")]
        public double ECGRatsAmplitudeMin
        {
            get { return _ECGRatsAmplitudeMin; }
            set
            {
                // Example: with 0.05 stored, setting 0.01 clamps to 0.05, matches the stored
                // value, and raises nothing.
                if (value < ECGRatsAmplitudeMinMinimum)
                    value = ECGRatsAmplitudeMinMinimum;
                else if (value > ECGRatsAmplitudeMinMaximum) value = ECGRatsAmplitudeMinMaximum;
                if (value == _ECGRatsAmplitudeMin) return;
                _ECGRatsAmplitudeMin = value;
                ChangedProperty("ECGRatsAmplitudeMin");
            }
        }

        /// <summary>
        /// The Rats amplitude ceiling ranges from 0.5 to 5, default 3. Its range overlaps the
        /// floor's range from 0.5 to 1.5 but is not checked against it.
        /// </summary>
        public static double ECGRatsAmplitudeMaxMinimum = 0.5;
        public static double ECGRatsAmplitudeMaxMaximum = 5;
        public static double ECGRatsAmplitudeMaxDefault = 3;
        public static double ECGRatsAmplitudeMaxStep = 0.1;
        public static double _ECGRatsAmplitudeMax = ECGRatsAmplitudeMaxDefault;

        [VisibleBinded("ECGForRats", true), Category("ECG")]
        public double ECGRatsAmplitudeMax
        {
            get { return _ECGRatsAmplitudeMax; }
            set
            {
                // Setting 0.2 stores 0.5, and setting 8 stores 5.
                if (value < ECGRatsAmplitudeMaxMinimum)
                    value = ECGRatsAmplitudeMaxMinimum;
                else if (value > ECGRatsAmplitudeMaxMaximum) value = ECGRatsAmplitudeMaxMaximum;
                if (value == _ECGRatsAmplitudeMax) return;
                _ECGRatsAmplitudeMax = value;
                ChangedProperty("ECGRatsAmplitudeMax");
            }
        }

        #endregion

        #region PPG

        /// <summary>
        /// The PPG filter, bpm and amplitude properties follow the same clamp-then-compare setter.
        /// None of them has a ForRats variant or a VisibleBinded attribute.
        /// </summary>
        public static double PPGHighPassMinimum = 0.0001;
        public static double PPGHighPassMaximum = 100;
        public static double PPGHighPassDefault = 0.5;
        public static double PPGHighPassStep = 0.1;
        public static double _PPGHighPass = PPGHighPassDefault;
        [Category("PPG")]
        public double PPGHighPass
        {
            get { return _PPGHighPass; }
            set
            {
                // NaN fails both comparisons here and also the equality check below, so a NaN
                // input is stored as is and announced. Every double setter in this class behaves
                // the same way.
                if (value < PPGHighPassMinimum)
                    value = PPGHighPassMinimum;
                else if (value > PPGHighPassMaximum) value = PPGHighPassMaximum;
                if (value == _PPGHighPass) return;
                _PPGHighPass = value;
                ChangedProperty("PPGHighPass");
            }
        }

        /// <summary>
        /// The PPG low-pass ranges from 0.0001 to 100, default 40, and is independent of
        /// PPGHighPass.
        /// </summary>
        public static double PPGLowPassMinimum = 0.0001;
        public static double PPGLowPassMaximum = 100;
        public static double PPGLowPassDefault = 40;
        public static double PPGLowPassStep = 0.1;
        public static double _PPGLowPass = PPGLowPassDefault;
        [Category("PPG")]
        public double PPGLowPass
        {
            get { return _PPGLowPass; }
            set
            {
                // Example: setting 100.5 stores 100.
                if (value < PPGLowPassMinimum)
                    value = PPGLowPassMinimum;
                else if (value > PPGLowPassMaximum) value = PPGLowPassMaximum;
                if (value == _PPGLowPass) return;
                _PPGLowPass = value;
                ChangedProperty("PPGLowPass");
            }
        }

        /// <summary>
        /// The PPG lower bpm limit ranges from 1 to 200, default 30.
        /// </summary>
        public static double PPGBpmMinMinimum = 1;
        public static double PPGBpmMinMaximum = 200;
        public static double PPGBpmMinDefault = 30;
        public static double PPGBpmMinStep = 1;
        public static double _PPGBpmMin = PPGBpmMinDefault;
        [Category("PPG")]
        public double PPGBpmMin
        {
            get { return _PPGBpmMin; }
            set
            {
                // Setting 0.5 stores 1.
                if (value < PPGBpmMinMinimum)
                    value = PPGBpmMinMinimum;
                else if (value > PPGBpmMinMaximum) value = PPGBpmMinMaximum;
                if (value == _PPGBpmMin) return;
                _PPGBpmMin = value;
                ChangedProperty("PPGBpmMin");
            }
        }

        /// <summary>
        /// The PPG upper bpm limit ranges from 1 to 250, default 150. Nothing keeps it above
        /// PPGBpmMin.
        /// </summary>
        public static double PPGBpmMaxMinimum = 1;
        public static double PPGBpmMaxMaximum = 250;
        public static double PPGBpmMaxDefault = 150;
        public static double PPGBpmMaxStep = 1;
        public static double _PPGBpmMax = PPGBpmMaxDefault;
        [Category("PPG")]
        public double PPGBpmMax
        {
            get { return _PPGBpmMax; }
            set
            {
                if (value < PPGBpmMaxMinimum)
                    value = PPGBpmMaxMinimum;
                else if (value > PPGBpmMaxMaximum) value = PPGBpmMaxMaximum;
                if (value == _PPGBpmMax) return;
                _PPGBpmMax = value;
                ChangedProperty("PPGBpmMax");
            }
        }

        /// <summary>
        /// The PPG amplitude floor ranges from 0.00001 to 10, default 0.25.
        /// </summary>
        public static double PPGAmplitudeMinMinimum = 0.00001;
        public static double PPGAmplitudeMinMaximum = 10;
        public static double PPGAmplitudeMinDefault = 0.25;
        public static double PPGAmplitudeMinStep = 0.01;
        public static double _PPGAmplitudeMin = PPGAmplitudeMinDefault;
        [Category("PPG")]
        public double PPGAmplitudeMin
        {
            get { return _PPGAmplitudeMin; }
            set
            {
                if (value < PPGAmplitudeMinMinimum)
                    value = PPGAmplitudeMinMinimum;
                else if (value > PPGAmplitudeMinMaximum) value = PPGAmplitudeMinMaximum;
                if (value == _PPGAmplitudeMin) return;
                _PPGAmplitudeMin = value;
                ChangedProperty("PPGAmplitudeMin");
            }
        }

        /// <summary>
        /// The PPG amplitude ceiling ranges from 0.000001 to 10, default 2.5, step 0.1.
        /// </summary>
        public static double PPGAmplitudeMaxMinimum = 0.000001;
        public static double PPGAmplitudeMaxMaximum = 10;
        public static double PPGAmplitudeMaxDefault = 2.5;
        public static double PPGAmplitudeMaxStep = 0.1;
        public static double _PPGAmplitudeMax = PPGAmplitudeMaxDefault;
        [Category("PPG")]
        public double PPGAmplitudeMax
        {
            get { return _PPGAmplitudeMax; }
            set
            {
                // Setting 15 stores 10. Setting 10 when 10 is already stored raises no event.
                if (value < PPGAmplitudeMaxMinimum)
                    value = PPGAmplitudeMaxMinimum;
                else if (value > PPGAmplitudeMaxMaximum) value = PPGAmplitudeMaxMaximum;
                if (value == _PPGAmplitudeMax) return;
                _PPGAmplitudeMax = value;
                ChangedProperty("PPGAmplitudeMax");
            }
        }

        #endregion

        #region Resp

        /// <summary>
        /// The respiration properties repeat the pattern with lower defaults: high-pass 0.1,
        /// low-pass 8, bpm 5 to 80.
        /// </summary>
        public static double RespHighPassMinimum = 0.0001;
        public static double RespHighPassMaximum = 100;
        public static double RespHighPassDefault = 0.1;
        public static double RespHighPassStep = 0.1;
        public static double _RespHighPass = RespHighPassDefault;
        [Category("Resp")]
        public double RespHighPass
        {
            get { return _RespHighPass; }
            set
            {
                // Example: setting 0.00005 stores 0.0001.
                if (value < RespHighPassMinimum)
                    value = RespHighPassMinimum;
                else if (value > RespHighPassMaximum) value = RespHighPassMaximum;
                if (value == _RespHighPass) return;
                _RespHighPass = value;
                ChangedProperty("RespHighPass");
            }
        }

        /// <summary>
        /// The respiration low-pass ranges from 0.0001 to 100, default 8, step 0.1.
        /// </summary>
        public static double RespLowPassMinimum = 0.0001;
        public static double RespLowPassMaximum = 100;
        public static double RespLowPassDefault = 8;
        public static double RespLowPassStep = 0.1;
        public static double _RespLowPass = RespLowPassDefault;
        [Category("Resp")]
        public double RespLowPass
        {
            get { return _RespLowPass; }
            set
            {
                if (value < RespLowPassMinimum)
                    value = RespLowPassMinimum;
                else if (value > RespLowPassMaximum) value = RespLowPassMaximum;
                if (value == _RespLowPass) return;
                _RespLowPass = value;
                ChangedProperty("RespLowPass");
            }
        }

        /// <summary>
        /// The respiration lower bpm limit ranges from 1 to 200, default 5.
        /// </summary>
        public static double RespBpmMinMinimum = 1;
        public static double RespBpmMinMaximum = 200;
        public static double RespBpmMinDefault = 5;
        public static double RespBpmMinStep = 1;
        public static double _RespBpmMin = RespBpmMinDefault;
        [Category("Resp")]
        public double RespBpmMin
        {
            get { return _RespBpmMin; }
            set
            {
                // Setting 0 stores 1, the smallest value allowed.
                if (value < RespBpmMinMinimum)
                    value = RespBpmMinMinimum;
                else if (value > RespBpmMinMaximum) value = RespBpmMinMaximum;
                if (value == _RespBpmMin) return;
                _RespBpmMin = value;
                ChangedProperty("RespBpmMin");
            }
        }

        /// <summary>
        /// The respiration upper bpm limit ranges from 1 to 250, default 80, with no check against
        /// RespBpmMin.
        /// </summary>
        public static double RespBpmMaxMinimum = 1;
        public static double RespBpmMaxMaximum = 250;
        public static double RespBpmMaxDefault = 80;
        public static double RespBpmMaxStep = 1;
        public static double _RespBpmMax = RespBpmMaxDefault;
        [Category("Resp")]
        public double RespBpmMax
        {
            get { return _RespBpmMax; }
            set
            {
                if (value < RespBpmMaxMinimum)
                    value = RespBpmMaxMinimum;
                else if (value > RespBpmMaxMaximum) value = RespBpmMaxMaximum;
                if (value == _RespBpmMax) return;
                _RespBpmMax = value;
                ChangedProperty("RespBpmMax");
            }
        }

        /// <summary>
        /// The respiration amplitude floor ranges from 0.00001 to 10, default 0.1, step 0.01.
        /// </summary>
        public static double RespAmplitudeMinMinimum = 0.00001;
        public static double RespAmplitudeMinMaximum = 10;
        public static double RespAmplitudeMinDefault = 0.1;
        public static double RespAmplitudeMinStep = 0.01;
        public static double _RespAmplitudeMin = RespAmplitudeMinDefault;
        [Category("Resp")]
        public double RespAmplitudeMin
        {
            get { return _RespAmplitudeMin; }
            set
            {
                if (value < RespAmplitudeMinMinimum)
                    value = RespAmplitudeMinMinimum;
                else if (value > RespAmplitudeMinMaximum) value = RespAmplitudeMinMaximum;
                if (value == _RespAmplitudeMin) return;
                _RespAmplitudeMin = value;
                ChangedProperty("RespAmplitudeMin");
            }
        }

        /// <summary>
        /// The respiration amplitude ceiling ranges from 0.000001 to 10, default 0.5, step 0.01.
        /// </summary>
        public static double RespAmplitudeMaxMinimum = 0.000001;
        public static double RespAmplitudeMaxMaximum = 10;
        public static double RespAmplitudeMaxDefault = 0.5;
        public static double RespAmplitudeMaxStep = 0.01;
        public static double _RespAmplitudeMax = RespAmplitudeMaxDefault;
        [Category("Resp")]
        public double RespAmplitudeMax
        {
            get { return _RespAmplitudeMax; }
            set
            {
                // Example: setting 0.5 when 0.5 is stored returns silently. Setting 11 stores 10.
                if (value < RespAmplitudeMaxMinimum)
                    value = RespAmplitudeMaxMinimum;
                else if (value > RespAmplitudeMaxMaximum) value = RespAmplitudeMaxMaximum;
                if (value == _RespAmplitudeMax) return;
                _RespAmplitudeMax = value;
                ChangedProperty("RespAmplitudeMax");
            }
        }

        #endregion

        #region GSR

        /// <summary>
        /// Unlike the ECG, PPG and respiration amplitudes, the GSR threshold may be 0. It ranges up
        /// to 100 and has no step field.
        /// </summary>
        public static double GSRThresholdMinimum = 0;
        public static double GSRThresholdMaximum = 100;
        public static double GSRThresholdDefault = 10;
        public static double _GSRThreshold = GSRThresholdDefault;

        [Category("GSR")]
        public double GSRThreshold
        {
            get { return _GSRThreshold; }
            set
            {
                // Example: setting -5 stores 0 and setting 250 stores 100.
                if (value < GSRThresholdMinimum)
                    value = GSRThresholdMinimum;
                else if (value > GSRThresholdMaximum)
                    value = GSRThresholdMaximum;

                if (value == _GSRThreshold)
                    return;

                _GSRThreshold = value;
                ChangedProperty("GSRThreshold");
            }
        }

        /// <summary>
        /// The GSR amplitude ranges from 0 to 100, default 10, and shares the static storage
        /// pattern.
        /// </summary>
        public static double GSRAmplitudeMinimum = 0;
        public static double GSRAmplitudeMaximum = 100;
        public static double GSRAmplitudeDefault = 10;
        public static double _GSRAmplitude = GSRAmplitudeDefault;

        [Category("GSR")]
        public double GSRAmplitude
        {
            get { return _GSRAmplitude; }
            set
            {
                // Negative input becomes 0, which is a valid stored value here.
                if (value < GSRAmplitudeMinimum)
                    value = GSRAmplitudeMinimum;
                else if (value > GSRAmplitudeMaximum)
                    value = GSRAmplitudeMaximum;

                if (value == _GSRAmplitude)
                    return;

                _GSRAmplitude = value;
                ChangedProperty("GSRAmplitude");
            }
        }

        /// <summary>
        /// The window-size bounds are integers from 10 to 5000, default 500.
        /// </summary>
        public static int GSRWindowSizeMinimum = 10;
        public static int GSRWindowSizeMaximum = 5000;
        public static int GSRWindowSizeDefault = 500;
        /// <summary>
        /// This field is per instance, like _ECGForRats, so each settings object keeps its own GSR
        /// window size. Its default is read when the instance is constructed.
        /// </summary>
        private int _GSRWindowSize = GSRWindowSizeDefault;

        [Category("GSR")]
        public int GSRWindowSize
        {
            get { return _GSRWindowSize; }
            set
            {
                // Example: setting 20000 stores 5000, and setting 3 stores 10.
                if (value < GSRWindowSizeMinimum)
                    value = GSRWindowSizeMinimum;
                else if (value > GSRWindowSizeMaximum)
                    value = GSRWindowSizeMaximum;

                if (value == _GSRWindowSize)
                    return;

                _GSRWindowSize = value;
                ChangedProperty("GSRWindowSize");
            }
        }

        #endregion

        #region EMG

        /// <summary>
        /// The EMG threshold ranges from 0 to 100, default 10, the same as GSRThreshold but stored
        /// separately.
        /// </summary>
        public static double EMGThresholdMinimum = 0;
        public static double EMGThresholdMaximum = 100;
        public static double EMGThresholdDefault = 10;
        public static double _EMGThreshold = EMGThresholdDefault;

        [Category("EMG")]
        public double EMGThreshold
        {
            get { return _EMGThreshold; }
            set
            {
                // Setting 100.1 stores 100. Setting 0 is kept as 0.
                if (value < EMGThresholdMinimum)
                    value = EMGThresholdMinimum;
                else if (value > EMGThresholdMaximum)
                    value = EMGThresholdMaximum;

                if (value == _EMGThreshold)
                    return;

                _EMGThreshold = value;
                ChangedProperty("EMGThreshold");
            }
        }

        /// <summary>
        /// The EMG amplitude ranges from 0 to 100, default 10.
        /// </summary>
        public static double EMGAmplitudeMinimum = 0;
        public static double EMGAmplitudeMaximum = 100;
        public static double EMGAmplitudeDefault = 10;
        public static double _EMGAmplitude = EMGAmplitudeDefault;

        [Category("EMG")]
        public double EMGAmplitude
        {
            get { return _EMGAmplitude; }
            set
            {
                // Example: with 10 stored, setting 10 raises nothing, while setting 11 is stored
                // and announced.
                if (value < EMGAmplitudeMinimum)
                    value = EMGAmplitudeMinimum;
                else if (value > EMGAmplitudeMaximum)
                    value = EMGAmplitudeMaximum;

                if (value == _EMGAmplitude)
                    return;

                _EMGAmplitude = value;
                ChangedProperty("EMGAmplitude");
            }
        }

        /// <summary>
        /// The EMG window-size bounds are integers from 10 to 5000, default 500.
        /// </summary>
        public static int EMGWindowSizeMinimum = 10;
        public static int EMGWindowSizeMaximum = 5000;
        public static int EMGWindowSizeDefault = 500;
        /// <summary>
        /// Per instance, like _GSRWindowSize, so each settings object keeps its own EMG window
        /// size.
        /// </summary>
        private int _EMGWindowSize = EMGWindowSizeDefault;

        [Category("EMG")]
        public int EMGWindowSize
        {
            get { return _EMGWindowSize; }
            set
            {
                // Setting 0 stores 10, and setting 6000 stores 5000.
                if (value < EMGWindowSizeMinimum)
                    value = EMGWindowSizeMinimum;
                else if (value > EMGWindowSizeMaximum)
                    value = EMGWindowSizeMaximum;

                if (value == _EMGWindowSize)
                    return;

                _EMGWindowSize = value;
                ChangedProperty("EMGWindowSize");
            }
        }

        #endregion

        /// <summary>
        /// ECG smoothing is an integer from 1 to 10, default 2. It sits outside the ECG region but
        /// carries the ECG category.
        /// </summary>
        public static int ECGSmoothingMinimum = 1;
        public static int ECGSmoothingMaximum = 10;
        public static int ECGSmoothingDefault = 2;
        public static int _ECGSmoothing = ECGSmoothingDefault;

        /// <summary>
        /// Besides ECGForRats, this is the only property with NamingPriority. It has no
        /// VisibleBinded attribute, so it is outside both ECGForRats sets.
        /// </summary>
        [Category("ECG"), NamingPriority(2)]
        public int ECGSmoothing
        {
            get { return _ECGSmoothing; }
            set
            {
                // Example: setting 0 stores 1, and setting 15 stores 10.
                if (value < ECGSmoothingMinimum)
                    value = ECGSmoothingMinimum;
                else if (value > ECGSmoothingMaximum)
                    value = ECGSmoothingMaximum;

                if (value == _ECGSmoothing)
                    return;

                _ECGSmoothing = value;
                ChangedProperty("ECGSmoothing");
            }
        }

        /// <summary>
        /// Respiration smoothing is an integer from 1 to 10, default 2, stored statically.
        /// </summary>
        public static int RespSmoothingMinimum = 1;
        public static int RespSmoothingMaximum = 10;
        public static int RespSmoothingDefault = 2;
        public static int _RespSmoothing = RespSmoothingDefault;
        [Category("Resp")]
        public int RespSmoothing
        {
            get { return _RespSmoothing; }
            set
            {
                // Setting -3 stores 1.
                if (value < RespSmoothingMinimum)
                    value = RespSmoothingMinimum;
                else if (value > RespSmoothingMaximum)
                    value = RespSmoothingMaximum;

                if (value == _RespSmoothing)
                    return;

                _RespSmoothing = value;
                ChangedProperty("RespSmoothing");
            }
        }

        /// <summary>
        /// PPG smoothing is an integer from 1 to 10, default 2, stored statically.
        /// </summary>
        public static int PPGSmoothingMinimum = 1;
        public static int PPGSmoothingMaximum = 10;
        public static int PPGSmoothingDefault = 2;
        public static int _PPGSmoothing = PPGSmoothingDefault;
        [Category("PPG")]
        public int PPGSmoothing
        {
            get { return _PPGSmoothing; }
            set
            {
                // Setting 11 stores 10. Setting 2 when 2 is stored returns at the next check.
                if (value < PPGSmoothingMinimum)
                    value = PPGSmoothingMinimum;
                else if (value > PPGSmoothingMaximum)
                    value = PPGSmoothingMaximum;

                if (value == _PPGSmoothing)
                    return;

                _PPGSmoothing = value;
                ChangedProperty("PPGSmoothing");
            }
        }

        #endregion

        /// <summary>
        /// Every setter calls this after storing the new value, so handlers that read the property
        /// see the updated value. It is public, so outside code can raise both events for any name
        /// without changing a value.
        /// </summary>
        public void ChangedProperty(string name)
        {
            // The name must match the property name exactly, because PropertyChanged listeners use
            // it to find which property to read again.
            EventHelper.Call(PropertyChanged, this,
                new PropertyChangedEventArgs(name));
            // The null-conditional call reads the delegate once, so no call happens when there are
            // no subscribers. Handlers get null event args and must rely on the sender alone.
            SomePropertyChanged?.Invoke(this, null);
        }

    }
}
