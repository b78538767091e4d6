namespace ER10XConnectNET {
    using System;
    using System.Runtime.InteropServices;
    using static System.Runtime.InteropServices.LayoutKind;
    using static System.Runtime.InteropServices.UnmanagedType;

    /// <summary>
    /// Event is packed to be communicated using the ER10XInterface class.
    /// </summary>
    [Serializable]
    [StructLayout(Sequential, Pack = 1, Size = 65)]
    public struct ER10XEvent {
        /// <summary>
        /// The order of fields sets the marshalled layout; reordering them changes where the native
        /// side finds each field.
        /// </summary>
        public ER10XEventType eventType;
        public ulong timestamp;
        /// <summary>
        /// Fixed at 53 bytes by value, so the array must hold exactly SizeConst elements when
        /// marshalled to native code.
        /// </summary>
        [MarshalAs(ByValArray, SizeConst = 53)]
        public byte[] payload;
    }

    /// <summary>
    /// Include both probe values at the same time for convenience. Ensure that the flags are still checked.
    /// </summary>
    public struct ER10XProbeMeasurement {
        public ulong timestamp;
        /// <summary>
        /// Readings for an absent probe are still set, so check these flags before using the values
        /// below.
        /// </summary>
        public bool probeAPresent;
        public bool probeBPresent;
        public uint probeATemperature;
        public uint probeBTemperature;
        public uint probeAHumidity;
        public uint probeBHumidity;
    }

    /// <summary>
    /// Show readable values for settings.
    /// </summary>
    public struct ER10XSettings {
        public uint probeReadPeriod;
        public bool isBuzzerEnabled;
        public bool probeALFEnabled;
        public bool probeBLFEnabled;
        public byte probeAGain;
        public byte probeBGain;
        /// <summary>
        /// A value of zero here means no cooling system, not a zero-degree target.
        /// </summary>
        public ushort probeAHeaterTempF;        /* 0 if cooling system not connected */
        public ushort probeBHeaterTempF;        /* 0 if cooling system not connected */
        public bool probeAHumidCompEnabled;
        public bool probeBHumidCompEnabled;
        /// <summary>
        /// Stored as a byte, not a bool, so any nonzero value counts as Celsius.
        /// </summary>
        public byte temperatureUnit;            /* True for Celsius, false for Fahrenheit. */
        public ER10XCalibratorUnit calibratorUnit;
    }

    /// <summary>
    /// Convert firmware data into more readable format.
    /// </summary>
    public struct ER10XVersion {
        public string company;
        public string model;
        public Version version;
        public DateTime compileTime;
    }
} // namespace
