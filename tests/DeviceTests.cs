/*
 * Tests ER10XConnect with device behaviour set through the ER10X_ATTACHED, ER10X_MAX_STEP and
 * ER10X_STEP environment variables, which give the attached count, the maximum step and the
 * current step. xUnit builds a new instance per test, so the constructor clears all three and each
 * test sets only what it checks. Connected runs the open, selectIndex(0), connect sequence the
 * device tests rely on. One test also pins the unmanaged layout of ER10XEvent.
 */
using System;
using System.Runtime.InteropServices;
using ER10XConnectNET;
using StepperValsario;
using Xunit;

// The tests set ER10X_* variables, the working directory and the console, which the whole process shares.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StepperValsario.Tests
{
    /// Through ER10XConnectExtension and the device stand-in.
    public class DeviceTests
    {
        public DeviceTests()
        {
            Environment.SetEnvironmentVariable("ER10X_ATTACHED", null);
            Environment.SetEnvironmentVariable("ER10X_MAX_STEP", null);
            Environment.SetEnvironmentVariable("ER10X_STEP", null);
        }

        /// <summary>
        /// Fails the calling test at the first step that does not return OK, so later assertions
        /// never run against a half-opened device.
        /// </summary>
        static ER10XConnect Connected()
        {
            ER10XConnect stepper = new ER10XConnect();
            Assert.Equal(ER10XError.ER10X_ERR_OK, stepper.open());
            Assert.Equal(ER10XError.ER10X_ERR_OK, stepper.selectIndex(0));
            Assert.Equal(ER10XError.ER10X_ERR_OK, stepper.connect());
            return stepper;
        }

        [Fact]
        public void StepperCountFollowsAttachedDevices()
        {
            Environment.SetEnvironmentVariable("ER10X_ATTACHED", "3");
            Assert.Equal(3, new ER10XConnect().Er10StepperCount());
        }

        [Fact]
        public void MaxStepIsReadWhenConnectedAndZeroOtherwise()
        {
            Environment.SetEnvironmentVariable("ER10X_MAX_STEP", "5123");
            ER10XConnect stepper = Connected();
            Assert.Equal(5123, stepper.Er10xMaxStep());
            stepper.disconnect();
            // Once disconnected, the value from ER10X_MAX_STEP is no longer reported; the result
            // is 0.
            Assert.Equal(0, stepper.Er10xMaxStep());
            stepper.close();
        }

        [Fact]
        public void EventDataGivesStepAndLengthsOrNoConnection()
        {
            Environment.SetEnvironmentVariable("ER10X_STEP", "250");
            ER10XConnect stepper = Connected();
            ER10XEventData data = stepper.GetEr10xEventData();
            Assert.Equal(ER10XError.ER10X_ERR_OK, data.EventDataError);
            Assert.Equal(250, data.currentStep);
            // While connected, the event reports tuned, enabled and STOPPED alongside the step
            // taken from ER10X_STEP.
            Assert.True(data.istunedSet && data.isStepperEnabled);
            Assert.Equal(ER10XStepperState.STOPPED, data.stepperState);
            Assert.True(data.calibratorLenghtMm > 0 && data.calibratorLenghtCc > 0);
            // Inches must equal millimetres divided by 25.4 to nine decimal places.
            Assert.Equal(data.calibratorLenghtMm / 25.4, data.calibratorLenghtIn, 9);

            stepper.disconnect();
            // Without a connection, the error comes back inside the event data rather than as a
            // return code.
            Assert.Equal(ER10XError.ER10X_ERR_NO_CONNECTION, stepper.GetEr10xEventData().EventDataError);
            stepper.close();
        }

        [Fact]
        public void EventMarshalsPackedIntoSixtyFiveBytes()
        {
            // A size of 65 bytes means no alignment padding. timestamp starts at byte 4, and
            // payload starts 8 bytes later at byte 12.
            Assert.Equal(65, Marshal.SizeOf(typeof(ER10XEvent)));
            Assert.Equal(4, (int)Marshal.OffsetOf(typeof(ER10XEvent), "timestamp"));
            Assert.Equal(12, (int)Marshal.OffsetOf(typeof(ER10XEvent), "payload"));
        }

        [Fact]
        public void IndexNotAttachedIsRefusedAndCannotConnect()
        {
            Environment.SetEnvironmentVariable("ER10X_ATTACHED", "2");
            ER10XConnect stepper = new ER10XConnect();
            stepper.open();
            // With two attached, index 2 is refused. The return value of open is not checked here.
            // A connect after the refused selection fails with its own error code.
            Assert.Equal(ER10XError.ER10X_ERR_SELECTED_DEVICE_NOT_FOUND, stepper.selectIndex(2));
            Assert.Equal(ER10XError.ER10X_ERR_UNABLE_TO_CONNECT, stepper.connect());
            stepper.close();
        }
    }
}
