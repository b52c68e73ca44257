namespace Branelor.BleBelt.Wrapper
{
    /// <summary>
    /// Список кодов ошибок
    /// </summary>
    public enum BleSensorsErrorCodes
    {
        /// <summary>
        /// ОК
        /// </summary>
        BLE_SENSORS_RESULT_OK = 0,

        /// <summary>
        /// Обычная ошибка
        /// </summary>
        BLE_SENSORS_RESULT_ERROR = -1,

        /// <summary>
        /// Неверный handle
        /// </summary>
        BLE_SENSORS_HANDLE_NOT_FOUND = -2,

        /// <summary>
        /// Маленький буфер
        /// </summary>
        BLE_SENSORS_BUFFER_SMALL = -3,

        /// <summary>
        /// Устройство не найдено
        /// </summary>
        BLE_SENSORS_DEVICE_NOT_FOUND = -4,

        /// <summary>
        /// неверный handle
        /// </summary>
        BLE_SENSORS_INVALID_HANDLE = 0,

        /// <summary>
        /// Другая ошибка LIB_PB
        /// </summary>
        LIB_PB_OTHER_ERROR = -100,

        /// <summary>
        /// Не найдена библиотека LIB_PB
        /// </summary>
        LIB_PB_DLL_NOT_FOUND = -101,

        /// <summary>
        /// неверный параметр
        /// </summary>
        INVALID_PARAMETER = -102
    }

    /// <summary>
    /// типы принимаемых данных 
    /// </summary>
    public enum BleSensorDataType
    {
        /// <summary>
        /// Данные ЭЭГ
        /// </summary>
        DataTypeEEG = 0,

        /// <summary>
        /// Данные акселерометра
        /// </summary>
        DataTypeAccelerometer = 1,

        /// <summary>
        /// Динамометр
        /// </summary>
        DataTypeDynamometer = 2,

        /// <summary>
        /// ЧСС
        /// </summary>
        DataTypeHeartRate = 3,

        /// <summary>
        /// калибровка
        /// </summary>
        DataTypeCalibrationValues = 4,

        /// <summary>
        /// Температура
        /// </summary>
        DataTypeTemperature = 5,

        /// <summary>
        /// Record data
        /// </summary>
        DataTypeMyogram = 6,

        /// <summary>
        /// Record data debug
        /// </summary>
        DataTypeMyogramDebug = 7,

        /// <summary>
        /// Spectrum data
        /// </summary>
        DataTypeSpectrogram = 8,

        /// <summary>
        /// RLVE coefficient
        /// </summary>
        DataTypeRlve = 9,

        /// <summary>
        /// Blood pressure
        /// </summary>
        DataTypeBloodPressure = 10
    }

    /// <summary>
    /// список доступных устройств
    /// </summary>
    public enum BleSensorType
    {
        /// <summary>
        /// ЭЭГ
        /// </summary>
        SensorEEG8 = 0,

        /// <summary>
        /// Динамометр
        /// </summary>
        SensorLG_FM = 1,

        /// <summary>
        /// Плечевый кардиомонитор (Педиатрический кардиомонитор)
        /// </summary>
        SensorHRM = 2,
        
        /// <summary>
        /// Грудной кардиомонитор
        /// </summary>
        SensorLG_HM = 3,

        /// <summary>
        /// RLVE
        /// </summary>
        SensorRLVE = 4,

        /// <summary>
        /// Device for blood pressure measurement
        /// </summary>
        SensorBloodPressure = 5
    }

    
    /// <summary>
    /// Values are powers of two, so they can be combined as bits.
    /// </summary>
    public enum BleSensorFlags
    {
        FlagsPacketError = 1,
        FlagsSyncEvent = 2
    }
}
