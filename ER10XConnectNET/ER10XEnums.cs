namespace ER10XConnectNET {
    /**
    * Declaring public ENUMS
    **/

    /// <summary>
    /// Each packet that's sent to the device contains a packet type which identifies
    /// the packet to the firmware so the firmware know how to interpret the payload.
    /// </summary>
    public enum ER10XCalibratorCommand {
        /// <summary>
        /// Values are carried in device packets, so each number has to match what the firmware
        /// expects; renumbering a member breaks the exchange.
        /// </summary>
        CALIBRATOR_PROC_NONE = 0,
        CALIBRATOR_TUNING = 1,
        CALIBRATOR_MOVING = 2,         /* Ethanol tank rising or falling.*/
        /// <summary>
        /// The menu states sit at 80 and 81, well apart from the low values, so adding members must
        /// avoid both ranges.
        /// </summary>
        CALIBRATION_MENU = 80,  /* 0x50 */
        CALIBRATION_MENU_MOVING = 81,  /* 0x51 */
    }

    /// <summary>
    /// Possible values for the calibrator unit setting.
    /// </summary>
    public enum ER10XCalibratorUnit {
        ER10X_CAL_MM = 0,
        ER10X_CAL_IN = 1,
        ER10X_CAL_CC = 2
    }

    /// <summary>
    /// Possible commands.
    /// </summary>
    public enum ER10XCommand : int {
        /// <summary>
        /// Declared as int so each value casts directly to and from the integer used for commands.
        /// </summary>
        NO_COMMAND = 0,
        PREAMP_RESETTING = 1,
        SETTINGS_RESETTING = 2,
        /// <summary>
        /// 255 is the largest value one byte can hold, so a command value stored in a byte still
        /// fits.
        /// </summary>
        REBOOTING = 255,
    }

    /// <summary>
    /// Error codes that may or may not indicate a fatal error.
    /// </summary>
    public enum ER10XError {
        /// <summary>
        /// Zero is the only success code, and every failure is negative, so a check for less than
        /// zero catches every error.
        /// </summary>
        ER10X_ERR_OK = 0,
        ER10X_ERR_SELECTED_DEVICE_NOT_FOUND = -1,
        ER10X_ERR_INVALID_HANDLE = -2,
        ER10X_ERR_FORM_HANDLE_REGISTER_FAIL = -3,
        ER10X_ERR_FORM_HANDLE_UNREGISTER_FAIL = -4,
        ER10X_ERR_UNABLE_TO_CONNECT = -5,
        ER10X_ERR_UNABLE_TO_CREATE_THREAD = -6,
        /// <summary>
        /// Codes come in numbered blocks: library loading, USB transfer, command and probe checks,
        /// and bootloader framing. New codes belong in the gap of their block.
        /// </summary>
        ER10X_ERR_UNABLE_TO_LOAD_USER32DLL = -10,
        ER10X_ERR_UNABLE_TO_LOAD_USER32_FUNC = -11,
        ER10X_ERR_UNABLE_TO_LOAD_SETUPAPIDLL = -12,
        ER10X_ERR_UNABLE_TO_LOAD_SETUPAPI_FUNC = -13,
        ER10X_ERR_UNABLE_TO_LOAD_WINUSBDLL = -14,
        ER10X_ERR_UNABLE_TO_LOAD_WINUSB_FUNC = -15,
        ER10X_ERR_UNABLE_TO_LOAD_ER10XDLL = -16,
        ER10X_ERR_UNABLE_TO_LOAD_ER10XFUNC = -17,
        ER10X_ERR_NO_CONNECTION = -20,
        ER10X_ERR_WRITE_TIMEOUT = -21,
        ER10X_ERR_READ_TIMEOUT = -22,
        ER10X_ERR_DISCONNECTION_ERROR = -23,
        ER10X_ERR_UNABLE_TO_CLOSE = -24,
        ER10X_ERR_IO_PENDING = -25,
        ER10X_ERR_INVALID_ENDPOINT = -26,
        ER10X_ERR_INVALID_CONNECTION_HANDLE = -27,
        ER10X_ERR_MULTI_CONCURRENT_COMMANDS = -28,
        ER10X_ERR_QUEUE_EMPTY = -29,
        ER10X_ERR_NO_MEASUREMENTS = -30,
        ER10X_ERR_NO_SYNC_BYTE = -31,
        ER10X_ERR_UNEXPECTED_PACKET_RECEIVED = -32,
        ER10X_ERR_QUEUE_ACCESS_TIMEOUT = -33,
        ER10X_ERR_NO_EVENTS = -34,
        ER10X_ERR_INVALID_EVENT = -35,
        ER10X_ERR_UNSUPPORTED_FN = -36,

        /// <summary>
        /// Numbering jumps from -36 to -52 here; the values between are left unused, so casting an
        /// unlisted code gives an unnamed enum value.
        /// </summary>
        ER10X_ERR_VALUE_OUT_OF_RANGE = -52,
        ER10X_ERR_CALIBRATOR_NOT_TUNED = -53,
        ER10X_ERR_COMMAND_QUEUE_FULL = -54,
        ER10X_ERR_INVALID_COMMAND = -55,
        ER10X_ERR_PROBE_INDEX_OUT_OF_RANGE = -56,
        ER10X_ERR_PROBE_NOT_CONNECTED = -57,
        ER10X_ERR_UNKNOWN_COMMAND_ERROR = -305,

        ER10X_ERR_BTLDR_NO_SOH = -400,
        ER10X_ERR_BTLDR_NO_EOT = -401,
        ER10X_ERR_BTLDR_INVALID_CRC = -402,
        ER10X_ERR_BTLDR_EMPTY_FRAME = -403,
        ER10X_ERR_BTLDR_UNEXPECTED_FRAME = -404,
        ER10X_ERR_BTLDR_INVALID_ARGS = -405,
        ER10X_ERR_BTLDR_INVALID_HEX_RECORD = -406,

        /// <summary>
        /// The last two codes sit far below every block, so they never collide with a new block
        /// code.
        /// </summary>
        ER10X_ERR_ALLOC_ERROR = -999,
        ER10X_ERR_UNKNOWN_ERROR = -1000
    }

    /// <summary>
    /// Possible event types.
    /// </summary>
    public enum ER10XEventType {
        ER10X_EVENT_SETTING_UPDATED = 0,
        ER10X_EVENT_TASK_STARTED = 1,
        ER10X_EVENT_TASK_COMPLETED = 2,
        ER10X_EVENT_CALIBRATOR_TASK_STARTED = 3,
        ER10X_EVENT_CALIBRATOR_TASK_COMPLETED = 4,
        ER10X_EVENT_PROBE_ADDED = 5,
        ER10X_EVENT_PROBE_REMOVED = 6
    }

    /// <summary>
    /// Indicate whether the probe is probe A or probe B.
    /// </summary>
    public enum ER10XProbe {
        /// <summary>
        /// Zero and one, so a probe value can also serve as an index into a two-element per-probe
        /// array.
        /// </summary>
        PROBE_A = 0,
        PROBE_B = 1
    }

    /// <summary>
    /// Possible setting identifiers.
    /// </summary>
    public enum ER10XSettingValue {
        ER10X_SETTING_PROBE_READ_PERIOD = 0,
        ER10X_SETTING_BUZZER_EN = 1,
        ER10X_SETTING_LF_ROLLOFF_EN = 2,
        ER10X_SETTING_GAIN = 3,
        ER10X_SETTING_HEATER_TEMP = 4,
        ER10X_SETTING_HUMIDITY_COMP_EN = 5,
        ER10X_SETTING_TEMP_UNIT = 6,
        ER10X_SETTING_CALIBRATOR_UNIT = 7,

        /// <summary>
        /// 255 lies far from the contiguous setting ids 0 to 7, so new settings go on at 8 without
        /// reaching it.
        /// </summary>
        ER10X_SETTING_POSITION_VALUE = 255
    }

    /// <summary>
    /// Possible stepper motor states.
    /// </summary>
    public enum ER10XStepperState {
        STOPPED = 0,
        ACCELERATING = 1,
        TOP_SPEED = 2,
        DECELERATING = 3
    }
} // namespace
