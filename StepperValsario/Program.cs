/*
 * Reads <m>, <c>, an offset and one or more frequencies from the command line, turns the
 * frequencies into stepper positions through StepperSettings and saves them. It then connects to
 * the first ER10X device and prints its maximum step and calibrator event data. Device calls run
 * as open, selectIndex, connect and are undone as disconnect then close. The exit code is 0 on
 * success and 1 for a bad argument count or a device error.
 */
using System;
using System.Globalization;
using ER10XConnectNET;

namespace StepperValsario
{
    public static class Program
    {
        /// Turns the frequencies into positions, saves them, then reads the calibrator of device 0.
        [STAThread]
        public static int Main(string[] args)
        {
            StepperSettings settings = new StepperSettings();
            // Needs m, c, offset and at least one frequency. The upper bound keeps i - 3 inside
            // settings.frequency: with N slots, at most N + 3 arguments pass.
            if (args.Length < 4 || args.Length > 3 + settings.frequency.Length)
            {
                Console.WriteLine("usage: StepperValsario <m> <c> <offset> <frequency>... (at most {0} frequencies)",
                                  settings.frequency.Length);
                return 1;
            }
            for (int i = 3; i < args.Length; i++)
            {
                // Frequencies fill slots from 0 in argument order. int.Parse uses the current
                // culture and throws on non-numeric text instead of returning 1.
                settings.frequency[i - 3] = int.Parse(args[i]);
            }
            // m and c are parsed with the invariant culture, so the decimal separator is always
            // '.'. The tests show m 100 and c 5 turning frequency 17308 into position 105.
            settings.ConvertFreqToPosn(double.Parse(args[0], CultureInfo.InvariantCulture),
                                       double.Parse(args[1], CultureInfo.InvariantCulture));
            // Applied after conversion. The tests show offset 2 taking positions 105 and 205 to
            // 103 and 203.
            settings.AdjustOffset(int.Parse(args[2]));
            Console.WriteLine("positions: " + string.Join(" ", settings.position));
            // Saving happens before any device call, so the positions are written even when the
            // device step later fails.
            Console.WriteLine("SaveAppSettings: " + settings.SaveAppSettings());

            ER10XConnect stepper = new ER10XConnect();
            Console.WriteLine("Er10StepperCount: " + stepper.Er10StepperCount());
            // Each call runs only if the previous one returned OK, so error holds the first
            // failure. With no device attached, the tests see ER10X_ERR_SELECTED_DEVICE_NOT_FOUND
            // here.
            ER10XError error = stepper.open();
            if (error == ER10XError.ER10X_ERR_OK)
                error = stepper.selectIndex(0);
            if (error == ER10XError.ER10X_ERR_OK)
                error = stepper.connect();
            if (error != ER10XError.ER10X_ERR_OK)
            {
                Console.WriteLine("device error: " + error);
                return 1;
            }
            // Only meaningful while connected; the tests show it returns 0 after disconnect.
            Console.WriteLine("Er10xMaxStep: " + stepper.Er10xMaxStep());
            ER10XEventData data = stepper.GetEr10xEventData();
            Console.WriteLine("error: " + data.EventDataError);
            Console.WriteLine("tuned: " + data.istunedSet);
            Console.WriteLine("length: {0} mm, {1} in, {2} cc", data.calibratorLenghtMm, data.calibratorLenghtIn,
                              data.calibratorLenghtCc);
            Console.WriteLine("step: " + data.currentStep);
            Console.WriteLine("stepper: " + data.stepperState + (data.isStepperEnabled ? ", enabled" : ", disabled"));
            Console.WriteLine("commands: " + data.CalibratorCommand + ", " + data.Command);
            // Teardown reverses the setup order: disconnect before close.
            stepper.disconnect();
            stepper.close();
            return 0;
        }
    }
}
