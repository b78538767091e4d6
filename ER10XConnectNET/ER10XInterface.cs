using System;
using System.Text;
using System.Runtime.InteropServices;

namespace ER10XConnectNET
{
    // A class used to manage positional settings for the ER-10X calibrator.
    public class ER10XPositionSettings
    {
        // Member variable declarations.
        public readonly int[] positionSet4;
        /// <summary>
        /// The three arrays are readonly references, so the arrays themselves cannot be replaced,
        /// but their elements can be written freely.
        /// </summary>
        public readonly int[] positionSet5;
        public readonly int[] positionSet6;
        /// <summary>
        /// Copied to and from a single byte in the native struct. Only 0 to 255 survives conversion
        /// to the internal form.
        /// </summary>
        public int selectedPositionSet;

        // Default constructor.
        public ER10XPositionSettings()
        {
            // The lengths 4, 5 and 6 are fixed here and relied on by the conversion loops. Both
            // conversions index up to these sizes without checking them.
            positionSet4 = new int[4];
            positionSet5 = new int[5];
            positionSet6 = new int[6];
        }
    };

    /// <summary>
    /// Holds the P/Invoke declarations and the conversions between the native-layout structs and
    /// the user-facing types. The internal structs mirror native memory, so field order, field
    /// types and sizes must not be rearranged independently of the native header.
    /// </summary>
    internal class ER10XInterface
    {
        // Internal struct used to marshal position settings.  This will
        // be converted to the user-facing structure (outside this file)
        // before returning to the user.
        [global::System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
        [global::System.Serializable]
        internal struct InternalER10XPositionSettings
        {
            /// <summary>
            /// ByValArray embeds the array inline in the native struct. When the struct is passed
            /// to native code, each array should hold exactly SizeConst elements. A null or shorter
            /// array cannot fill the fixed slot, so call initializeArrays on any instance built in
            /// managed code before marshaling it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public UInt16[] positionSet4;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public UInt16[] positionSet5;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public UInt16[] positionSet6;
            /// <summary>
            /// Layout is 4 + 5 + 6 = 15 UInt16 values (30 bytes) plus this byte (31 bytes). That is
            /// padded to the explicit Size of 32. Adding, removing or resizing a field changes that
            /// arithmetic, so the Size attribute and the native struct must change with it.
            /// </summary>
            public byte selectedPositionSet;

            /// <summary>
            /// A default-constructed struct has null array fields. This gives them the fixed
            /// lengths the marshaler and the conversion loops expect. The lengths here must stay
            /// equal to the SizeConst values above.
            /// </summary>
            public void initializeArrays()
            {
                positionSet4 = new UInt16[4];
                positionSet5 = new UInt16[5];
                positionSet6 = new UInt16[6];
            }
        };

        // Internal struct used to marshal the ER-10X settings.  Will be converted to 
        // user-facing struct before being returned to the user.
        internal struct InternalER10XSettings
        {
            /// <summary>
            /// With no StructLayout attribute this struct still marshals sequentially, the default
            /// for C# structs. Field order here is therefore the native field order, and inserting
            /// or reordering fields shifts every later offset.
            /// </summary>
            public UInt32 probeReadPeriod;        // Channel 1 automatic reading period, milliseconds
            /// <summary>
            /// Flags are byte rather than bool because a bool field marshals as a 4-byte value by
            /// default, which would not match a 1-byte native field. Conversion to and from bool
            /// happens in the helpers below.
            /// </summary>
            public byte isBuzzerEnabled;        // Buzzer enable
            public byte probeALFEnabled;           // Channel 1 automatic period measurement enable
            public byte probeBLFEnabled;           // Channel 2 automatic period measurement enable
            public byte probeAGain;                // Channel 1 gain
            public byte probeBGain;                // Channel 2 gain
            /// <summary>
            /// Stored as a whole number of degrees F in 16 bits, so values range from 0 to 65535,
            /// with no fraction and no negative values.
            /// </summary>
            public UInt16 probeAHeaterTempF;          // Channel 1 heater temperature, F
            public UInt16 probeBHeaterTempF;          // Channel 2 heater temperature, F
            public byte probeAHumidCompEnabled;    // Channel 1 ambient humidity compensation
            public byte probeBHumidCompEnabled;    // Channel 2 ambient humidity compensation
            /// <summary>
            /// Kept as a raw byte and passed through unchanged in both directions. Unlike
            /// calibratorUnit, it is not cast to an enum.
            /// </summary>
            public byte temperatureUnit;           // Temperature display unit
            /// <summary>
            /// One byte wide, so only enum values from 0 to 255 survive the round trip through
            /// externalToInternalSettings.
            /// </summary>
            public byte calibratorUnit;            // ER-10X calibrator length unit
        };

        // Internal structure used to store probe measurement data.
        internal struct InternalProbeMeasurement
        {
            /// <summary>
            /// The 64-bit field comes first. Any padding the native compiler inserts after the two
            /// byte flags must be matched by default sequential packing here.
            /// </summary>
            public UInt64 timestamp;          // Time that the data was read from the instrument
            public byte probeAPresent;        // Value 1 if probe 1 was present, 0 if not
            public byte probeBPresent;        // Value 1 if probe 2 was present, 0 if not
            /// <summary>
            /// Tenths of a degree: a raw value of 372 means 37.2 C. The value is copied unscaled
            /// into the user-facing measurement, so callers must divide by 10 themselves.
            /// </summary>
            public UInt32 probeATemperature;  // Channel 1 temperature in tenths of C
            public UInt32 probeBTemperature;  // Channel 2 temperature in tenths of C
            /// <summary>
            /// Tenths of a percent: a raw value of 455 means 45.5 %RH. This is also passed through
            /// unscaled.
            /// </summary>
            public UInt32 probeAHumidity;     // Channel 1 humidity in tenths %RH
            public UInt32 probeBHumidity;     // Channel 2 humidity in tenths %RH
        };

        // The following definitions are used to provide access to the ER10X C DLL.  Parameters passed as ByRef,
        // indicating pass-by-pointer functionality, are indicated using the "ref" keyword.   Parameters
        // passed as ByVal, indicating pass-by-value functionality, are not given a keyword.  Any string
        // parameters match to a StringBuilder type, which allows for passing pre-allocated buffers of any
        // size to the C library for writing to.  The int that precedes the buffer defines the buffer length.


        // Declaration for the er10x_get_num_attached function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern int er10x_get_num_attached();

        // Declaration for the er10x_find_devices function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern int er10x_find_devices(StringBuilder serialListBuffer, int bufferLen);

        // Declaration for the er10x_open function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_open(ref IntPtr ER10XConnectionInterface);

        // Declaration for the er10x_close function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_close(ref IntPtr ER10XConnectionInterface);

        // Declaration for the er10x_register_for_events function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_register_for_events(IntPtr ER10XConnectionInterface, IntPtr formHandle);

        // Declaration for the er10x_unregister_for_events function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_unregister_for_events(IntPtr ER10XConnectionInterface);

        // Declaration for the er10x_select_index function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_select_index(IntPtr ER10XConnectionInterface, int index);

        // Declaration for the er10x_select_serial function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_select_serial(IntPtr ER10XConnectionInterface, StringBuilder serial);

        // Declaration for the er10x_get_selected_serial function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_selected_serial(IntPtr ER10XConnectionInterface, StringBuilder serialBuffer, int bufferLen);

        // Declaration for the er10x_connect function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_connect(IntPtr ER10XConnectionInterface);

        // Declaration for the er10x_disconnect function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_disconnect(IntPtr ER10XConnectionInterface);

        // Declaration for the er10x_is_connected function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_is_connected(IntPtr ER10XConnectionInterface);

        // Declaration for the er10x_set_write_timeout function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_set_write_timeout(IntPtr ER10XConnectionInterface, int milliseconds);

        // Declaration for the er10x_set_read_timeout function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_set_read_timeout(IntPtr ER10XConnectionInterface, int milliseconds);

        // Declaration for the er10x_get_library_version function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern void er10x_get_library_version(ref int major, ref int minor,
                                                              ref int build, ref int revision);

        // Declaration for the er10x_get_version function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_version(IntPtr ER10XConnectionInterface, StringBuilder company, StringBuilder model, StringBuilder version, StringBuilder compileTime);

        // Declaration for the er10x_get_last_err_desc function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_last_err_desc(IntPtr ER10XConnectionInterface, StringBuilder buffer, int bufferlen);

        // Declaration for the er10x_set_gain function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_set_gain(IntPtr ER10XConnectionInterface, byte probeIndex, byte gain);

        // Declaration for the er10x_get_gain function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_gain(IntPtr ER10XConnectionInterface, byte probeIndex, ref byte gain);

        // Declaration for the er10x_abort_move function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_abort_move(IntPtr ER10XConnectionInterface);

        // Declaration for the er10x_abort_calibration function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_abort_calibration(IntPtr ER10XConnectionInterface);

        // Declaration for the er10x_tune_calibrator function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_tune_calibrator(IntPtr ER10XConnectionInterface);

        // Declaration for the er10x_move_to_length function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_move_to_length(IntPtr ER10XConnectionInterface, double length, ER10XCalibratorUnit unit);

        // Declaration for the er10x_move_to_step function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_move_to_step(IntPtr ER10XConnectionInterface, UInt16 steps);

        // Declaration for the er10x_get_calibrator_bounds function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_calibrator_bounds(IntPtr ER10XConnectionInterface, ref double lowerMm, ref double upperMm,
                                                             ref double lowerIn, ref double upperIn, ref double lowerCc,
                                                             ref double upperCc, ref UInt16 maxStep);

        // Declaration for the er10x_set_mic_response function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_set_mic_response(IntPtr ER10XConnectionInterface, byte probeIndex, byte setting);

        // Declaration for the er10x_reset_preamp function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_reset_preamp(IntPtr ER10XConnectionInterface);


        // Declaration for the er10x_reset_defaults function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_reset_defaults(IntPtr ER10XConnectionInterface);


        // Declaration for the er10x_reset_setting function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_reset_setting(IntPtr ER10XConnectionInterface, ER10XSettingValue setting);

        // Declaration for the er10x_get_settings function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_settings(IntPtr ER10XConnectionInterface, ref InternalER10XSettings settings);

        // Declaration for the er10x_get_calibrator_calibration function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_calibrator_calibration(IntPtr ER10XConnectionInterface, ref int stepsToMin, ref double boreDiameter,
                                                                  ref bool calibrationValid, ref Int16 stepsToCalPos,
                                                                  ref double calPos);

        // Declaration for the er10x_get_user_position_calibration function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_user_position_calibration(IntPtr ER10XConnectionInterface, ref bool valueSet, ref int stepsToMin, ref bool validCal,
                                                                     ref Int16 stepsToCalPos, ref double calPos);

        // Declaration for the er10x_get_user_bore_diameter function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_user_bore_diameter(IntPtr ER10XConnectionInterface, ref bool valueSet,
                                                              ref bool validBoreDia, ref double boreDia);

        // Declaration for the er10x_get_past_position_calibration_count function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_past_position_calibration_count(IntPtr ER10XConnectionInterface, ref byte count);

        // Declaration for the er10x_get_past_bore_diameter_count function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_past_bore_diameter_count(IntPtr ER10XConnectionInterface, ref byte count);

        // Declaration for the er10x_get_past_position_calibration function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_past_position_calibration(IntPtr ER10XConnectionInterface, byte pastIndex, ref bool valueSet, ref int stepsToMin,
                                                                      ref bool validCal, ref Int16 stepsToCalPos, ref double calPos);

        // Declaration for the er10x_get_past_bore_diameter function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_past_bore_diameter(IntPtr ER10XConnectionInterface, byte pastIndex, ref bool valueSet,
                                                              ref bool validBoreDia, ref double boreDia);

        // Declaration for the er10x_get_factory_position_calibration function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_factory_position_calibration(IntPtr ER10XConnectionInterface, ref bool valueSet, ref int stepsToMin,
                                                                        ref bool validCal, ref Int16 stepsToCalPos, ref double calPos);

        // Declaration for the er10x_get_factory_bore_diameter function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_factory_bore_diameter(IntPtr ER10XConnectionInterface, ref bool valueSet, ref bool validBoreDia, ref double boreDia);

        // Declaration for the er10x_set_calibrator_position function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_set_calibrator_position(IntPtr ER10XConnectionInterface, byte selectedSet, byte positionIndex,
                                                               double length, ER10XCalibratorUnit unit);

        // Declaration for the er10x_set_calibrator_position_steps function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_set_calibrator_position_steps(IntPtr ER10XConnectionInterface, byte selectedSet, byte positionIndex,
                                                                     UInt16 steps);

        // Declaration for the er10x_set_position_set function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_set_position_set(IntPtr ER10XConnectionInterface, byte selectedSet);

        // Declaration for the er10x_get_calibrator_positions function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_calibrator_positions(IntPtr ER10XConnectionInterface, ER10XCalibratorUnit unit, byte selectedSet, Double[] positions);

        // Declaration for the er10x_get_calibrator_positions_steps function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_calibrator_positions_steps(IntPtr ER10XConnectionInterface, byte selectedSet, UInt16[] positionsSteps);

        // Declaration for the er10x_get_position_set function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_position_set(IntPtr ER10XConnectionInterface, ref byte selectedSet);

        // Declaration for the er10x_get_calibrator_position_settings function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_calibrator_position_settings(IntPtr ER10XConnectionInterface,
                                                                        ref InternalER10XPositionSettings positionSettings);

        // Declaration for move to position function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_move_to_position(IntPtr ER10XConnectionInterface, byte positionIndex);

        // Declaration for move to position in set function from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_move_to_position_in_set(IntPtr ER10XConnectionInterface, byte selectedSet,
                                                               byte positionIndex);

        // Declaration for get system status from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_system_status(IntPtr ER10XConnectionInterface, ref bool isTuneSet, ref double calibratorLengthMm,
                                                             ref double calibratorLengthIn, ref double calibratorLengthCc, ref int stepsFromHome,
                                                             ref byte stepperState, ref bool isStepperEnabled,
                                                             ref byte calibratorCommandProcessing, ref byte systemCommandProcessing);

        // Declaration for get current timestamp from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_current_timestamp(IntPtr ER10XConnectionInterface, ref UInt64 timestampMilliseconds);

        // Declaration for set heater temperature from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_set_heater_temperature(IntPtr ER10XConnectionInterface, byte probeIndex, Double temperatureF);

        // Declaration for get heater temperature from ER10X_Connect.h
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_heater_temperature(IntPtr ER10XConnectionInterface, byte probeIndex, ref double temperatureF, ref double temperatureC);

        // Declaration for get number of probes
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_number_of_probes(IntPtr ER10XConnectionInterface, ref byte numberOfProbes, ref bool probeAPresent,
                                                            ref bool probeBPresent);

        // Declaration for probe is present
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_is_probe_present(IntPtr ER10XConnectionInterface, byte probeIndex);

        // Declaration for get probe's serial
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_probe_serial(IntPtr ER10XConnectionInterface, byte probeIndex, StringBuilder serial, int bufferLen);

        // Declaration for get probe's last service date
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_probe_service_date(IntPtr ER10XConnectionInterface, byte probeIndex, ref int year, ref int month, ref int day);

        // Declaration for get controller's serial
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_controller_serial(IntPtr ER10XConnectionInterface, StringBuilder serial, int bufferLen);

        // Declaration for get plugin's serial
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_get_plugin_serials(IntPtr ER10XConnectionInterface, StringBuilder serials, int bufferLen);

        // Declaration for is system ready
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_is_system_ready(IntPtr ER10XConnectionInterface, ref bool ready, ref byte mode);

        // Declaration for reboot
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_reboot(IntPtr ER10XConnectionInterface);

        // Declaration for reboot to bootloader
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_reboot_to_bootloader(IntPtr ER10XConnectionInterface);

        // Declaration for bootloader read version
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_btldr_read_version(IntPtr ER10XConnectionInterface, ref byte major, ref byte minor);

        // Declaration for bootloader erase application
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_btldr_erase_app(IntPtr ER10XConnectionInterface);
 
        // Declaration for bootloader program application
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_btldr_program_app(IntPtr ER10XConnectionInterface, Byte[] hexRecord, UInt32 recordLength);
 
        // Declaration for bootloader program application with ascii
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_btldr_program_app_ascii(IntPtr ER10XConnectionInterface, StringBuilder hexRecordString, UInt32 stringLength);
        
        // Declaration for bootloader read crc
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_btldr_read_crc(IntPtr ER10XConnectionInterface, UInt32 address, UInt32 length, ref UInt16 crc);

        // Declaration for bootloader jump to app
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_btldr_jump_to_app(IntPtr ER10XConnectionInterface);

        // Declaration for bootloader check application
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_btldr_check_application(IntPtr ER10XConnectionInterface, ref Boolean jumpAddrOk, ref Boolean checksumOk, Byte[] storedChksm, Byte[] calcChksm);

        // Declaration for probe read rate update
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_probe_set_read_rate(IntPtr ER10XConnectionInterface, UInt32 milliseconds);

        // Declaration for probe get queue count
        [DllImport("ER10XConnect.dll")]
        internal static extern int er10x_probe_get_queue_count(IntPtr ER10XConnectionInterface);

        // Declaration for get a probe reading from the queue
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_probe_dequeue_reading(IntPtr ER10XConnectionInterface, ref InternalProbeMeasurement measurementData);

        // Declaration for probe get latest measurement
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_probe_get_latest_reading(IntPtr ER10XConnectionInterface, ref InternalProbeMeasurement measurementData);

        // Declaration for flush probe queue
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_probe_flush_queue(IntPtr ER10XConnectionInterface);

        // Declaration for set max probe queue length
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_probe_set_max_queue_length(IntPtr ER10XConnectionInterface, UInt32 maxQueueLength);

        // Declaration for event get queue count
        [DllImport("ER10XConnect.dll")]
        internal static extern int er10x_event_get_queue_count(IntPtr ER10XConnectionInterface);

        // Declaration for event dequeue
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_event_dequeue(IntPtr ER10XConnectionInterface, ref ER10XEvent eventData);

        // Declaration for event get latest
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_event_get_latest(IntPtr ER10XConnectionInterface, ref ER10XEvent eventData);

        // Declaration for event flush queue
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_event_flush_queue(IntPtr ER10XConnectionInterface);

        // Declaration for event update max length
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_event_set_max_queue_length(IntPtr ER10XConnectionInterface, UInt32 maxQueueLength);
        
        // Declaration for event settings update
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_event_settings_update(ER10XEvent eventData, ref InternalER10XSettings settings,
                                                             ref InternalER10XPositionSettings positionSettings);

        // Declaration for event get probe details
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_event_get_probe_details(ER10XEvent eventData, ref byte probeIndex, StringBuilder serial, int bufferLen,
                                                               ref Int32 serviceYear, ref Int32 serviceMonth, ref Int32 serviceDay);

        // Declaration for enter calibration
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_calibration_enable(IntPtr ER10XConnectionInterface);
        
        // Declaration for start auto calibration
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_calibration_start_auto_calibration(IntPtr ER10XConnectionInterface, double calPosition);

        // Declaration for set calibration parameters
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_calibration_set_bore_diameter(IntPtr ER10XConnectionInterface, double boreDiameter);

        // Declaration for set calibration to factory mode
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_calibration_set_to_factory_position_calibration(IntPtr ER10XConnectionInterface);
        
        // Declaration for set calibration to factory mode
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_calibration_set_to_factory_bore_diameter(IntPtr ER10XConnectionInterface);

        // Declaration for set calibration to past set mode
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_calibration_set_to_past_position_calibration(IntPtr ER10XConnectionInterface, byte pastIndex);

        // Declaration for set calibration to past set mode
        [DllImport("ER10XConnect.dll")]
        internal static extern ER10XError er10x_calibration_set_to_past_bore_diameter(IntPtr ER10XConnectionInterface, byte pastIndex);

        // Convert probe measurement to C# natural data types from internal types for marshaling from the C DLL layer.
        internal static ER10XProbeMeasurement probeMeasurementConversion(InternalProbeMeasurement md)
        {
            // Turns the marshaled reading into the public type. Numeric fields are copied as-is,
            // with no unit conversion.
            ER10XProbeMeasurement converted = new ER10XProbeMeasurement();

            // Any nonzero byte counts as present, not only 1. A value of 2 or 255 also yields
            // true.
            converted.probeAPresent = md.probeAPresent == 0 ? false : true;
            converted.probeBPresent = md.probeBPresent == 0 ? false : true;
            converted.probeATemperature = md.probeATemperature;
            converted.probeBTemperature = md.probeBTemperature;
            converted.probeAHumidity = md.probeAHumidity;
            converted.probeBHumidity = md.probeBHumidity;
            converted.timestamp = md.timestamp;

            return converted;
        }

        // Convert internal settings into the user-facing settings structure
        internal static ER10XSettings internalToExternalSettings(InternalER10XSettings settings)
        {
            ER10XSettings converted = new ER10XSettings();

            converted.probeReadPeriod = settings.probeReadPeriod;
            // Same rule as the other flags: zero is false, and any other byte value is true.
            converted.isBuzzerEnabled = settings.isBuzzerEnabled == 0 ? false : true;
            converted.probeALFEnabled = settings.probeALFEnabled == 0 ? false : true;
            converted.probeBLFEnabled = settings.probeBLFEnabled == 0 ? false : true;
            converted.probeAGain = settings.probeAGain;
            converted.probeBGain = settings.probeBGain;
            converted.probeAHeaterTempF = settings.probeAHeaterTempF;
            converted.probeBHeaterTempF = settings.probeBHeaterTempF;
            converted.probeAHumidCompEnabled = settings.probeAHumidCompEnabled == 0 ? false : true;
            converted.probeBHumidCompEnabled = settings.probeBHumidCompEnabled == 0 ? false : true;
            converted.temperatureUnit = settings.temperatureUnit;
            // An unchecked cast from byte to the enum. A byte value with no named enum member
            // still converts without error and yields an unnamed enum value.
            converted.calibratorUnit = (ER10XCalibratorUnit)settings.calibratorUnit;

            return converted;
        }

        // Convert user-provided settings into the internal structure for passing into the C DLL layer
        internal static InternalER10XSettings externalToInternalSettings(ER10XSettings converted)
        {
            // Inverse of internalToExternalSettings. Each bool becomes exactly 0 or 1, so a round
            // trip normalizes any nonzero native flag to 1.
            InternalER10XSettings settings = new InternalER10XSettings();

            settings.probeReadPeriod = converted.probeReadPeriod;
            settings.isBuzzerEnabled = converted.isBuzzerEnabled == false ? (byte)0 : (byte)1;   
            settings.probeALFEnabled = converted.probeALFEnabled == false ? (byte)0 : (byte)1;
            settings.probeBLFEnabled = converted.probeBLFEnabled == false ? (byte)0 : (byte)1;
            settings.probeAGain = converted.probeAGain;
            settings.probeBGain = converted.probeBGain;
            settings.probeAHeaterTempF = converted.probeAHeaterTempF;
            settings.probeBHeaterTempF = converted.probeBHeaterTempF;
            settings.probeAHumidCompEnabled = converted.probeAHumidCompEnabled == false ? (byte)0 : (byte)1;
            settings.probeBHumidCompEnabled = converted.probeBHumidCompEnabled == false ? (byte)0 : (byte)1;
            settings.temperatureUnit = converted.temperatureUnit;
            // Narrowing cast from the enum to byte. If the enum's underlying value exceeds 255,
            // only the low 8 bits are kept.
            settings.calibratorUnit = (byte)converted.calibratorUnit;

            return settings;
        }

        // Convert internal position settings into the user-facing settings structure
        internal static ER10XPositionSettings internalToExternalPositionSettings(InternalER10XPositionSettings positionSettings)
        {
            // The source arrays must already be populated. That happens when this struct comes
            // back from native marshaling, which fills each array to its SizeConst length. A
            // default-constructed internal struct would have null arrays here.
            ER10XPositionSettings converted = new ER10XPositionSettings();

            // The loop bounds 4, 5 and 6 are hard-coded and must match both the SizeConst values
            // and the array lengths allocated in ER10XPositionSettings.
            for (int i = 0; i < 4; ++i)
            {
                // Widening from UInt16 to int, so every value from 0 to 65535 is preserved
                // exactly.
                converted.positionSet4[i] = positionSettings.positionSet4[i];
            }

            for (int i = 0; i < 5; ++i)
            {
                converted.positionSet5[i] = positionSettings.positionSet5[i];
            }

            for (int i = 0; i < 6; ++i)
            {
                converted.positionSet6[i] = positionSettings.positionSet6[i];
            }

            // Widening from byte to int, so the result is always in 0 to 255.
            converted.selectedPositionSet = positionSettings.selectedPositionSet;

            return converted;
        }

        // Convert user-provided position settings into the internal structure for passing into the C DLL layer
        internal static InternalER10XPositionSettings externalToInternalPositionSettings(ER10XPositionSettings positionSettings)
        {
            // The public type uses int while the native layout uses UInt16 and byte. Values
            // outside those ranges are truncated, not rejected.
            InternalER10XPositionSettings converted = new InternalER10XPositionSettings();

            // Required before the loops below, because a newly created struct has null array
            // fields.
            converted.initializeArrays();

            for (int i = 0; i < 4; ++i)
            {
                // An unchecked narrowing cast keeps only the low 16 bits. 70000 becomes 4464, and
                // -1 becomes 65535, so out-of-range step counts are silently wrapped.
                converted.positionSet4[i] = (UInt16)positionSettings.positionSet4[i];
            }

            for (int i = 0; i < 5; ++i)
            {
                converted.positionSet5[i] = (UInt16)positionSettings.positionSet5[i];
            }

            for (int i = 0; i < 6; ++i)
            {
                converted.positionSet6[i] = (UInt16)positionSettings.positionSet6[i];
            }

            // Also an unchecked narrowing cast. 260 becomes 4, and -1 becomes 255.
            converted.selectedPositionSet = (byte)positionSettings.selectedPositionSet;

            return converted;
        }


    }
}
