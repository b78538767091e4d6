/*
 * Wraps one native ER-10X connection handle and forwards each call to ER10XInterface, handing back
 * the native ER10XError instead of throwing. open and close pass the handle by ref so the native
 * side can write it; the other instance methods pass it by value. The two query methods pre-zero
 * their outputs, call the native function with ref arguments, then widen or cast the native UInt16
 * and byte results into int and enum values. getNumAttached is static and uses no handle.
 */
using System;

namespace ER10XConnectNET
{
    /// <summary>
    /// User-facing wrapper over one connection to an ER-10X. It keeps the native handle and calls
    /// the declarations in ER10XInterface, returning their ER10XError.
    /// </summary>
    public class ER10XConnect
    {
        // Native connection handle, set by open and cleared by close.
        private IntPtr handle = IntPtr.Zero;

        public ER10XError open()
        {
            return ER10XInterface.er10x_open(ref handle);
        }

        public ER10XError selectIndex(int index)
        {
            return ER10XInterface.er10x_select_index(handle, index);
        }

        public ER10XError connect()
        {
            return ER10XInterface.er10x_connect(handle);
        }

        public ER10XError disconnect()
        {
            return ER10XInterface.er10x_disconnect(handle);
        }

        public ER10XError close()
        {
            return ER10XInterface.er10x_close(ref handle);
        }

        // Number of devices attached to this machine, for the whole library.
        public static int getNumAttached()
        {
            return ER10XInterface.er10x_get_num_attached();
        }

        public ER10XError getCalibratorBounds(out double lowerMm, out double lowerIn, out double lowerCc, out double upperMm,
                                              out double upperIn, out double upperCc, out int maxStep)
        {
            // Out parameters must be definitely assigned before they can be passed on by ref, so
            // they are zeroed here; any value the native call leaves unwritten stays 0.
            lowerMm = upperMm = lowerIn = upperIn = lowerCc = upperCc = 0;
            // The native step count is a UInt16, so maxStep ends up in the range 0 to 65535 once
            // it is widened to int.
            UInt16 steps = 0;
            // The native argument order groups by unit (lower and upper mm, then in, then cc),
            // unlike this method's out order (all lowers, then all uppers), so each ref must be
            // matched by name.
            ER10XError error = ER10XInterface.er10x_get_calibrator_bounds(handle, ref lowerMm, ref upperMm, ref lowerIn, ref upperIn,
                                                                          ref lowerCc, ref upperCc, ref steps);
            // Copied whether or not the call succeeded, so callers must check the returned error
            // before trusting maxStep.
            maxStep = steps;
            return error;
        }

        public ER10XError getSystemStatus(out bool isTuneSet, out double calibratorLengthMm, out double calibratorLengthIn,
                                          out double calibratorLengthCc, out int stepsFromHome, out ER10XStepperState stepperState,
                                          out bool isStepperEnabled, out ER10XCalibratorCommand calibratorCommand,
                                          out ER10XCommand command)
        {
            isTuneSet = isStepperEnabled = false;
            calibratorLengthMm = calibratorLengthIn = calibratorLengthCc = 0;
            stepsFromHome = 0;
            // The stepper state and both processing codes come back as raw bytes and are cast to
            // enums below.
            byte state = 0, calibratorProcessing = 0, systemProcessing = 0;
            ER10XError error = ER10XInterface.er10x_get_system_status(handle, ref isTuneSet, ref calibratorLengthMm,
                                                                      ref calibratorLengthIn, ref calibratorLengthCc, ref stepsFromHome,
                                                                      ref state, ref isStepperEnabled,
                                                                      ref calibratorProcessing, ref systemProcessing);
            // Enum casts do not validate, so a byte with no matching member becomes an enum value
            // that holds just that number.
            stepperState = (ER10XStepperState)state;
            calibratorCommand = (ER10XCalibratorCommand)calibratorProcessing;
            command = (ER10XCommand)systemProcessing;
            return error;
        }
    }
}
