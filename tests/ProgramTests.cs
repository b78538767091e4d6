/*
 * Runs Program.Main end to end, each test in a fresh temporary working directory with console
 * output captured in a StringWriter. The constructor clears ER10X_ATTACHED and sets
 * ER10X_MAX_STEP, so the printed maximum step can be checked. Dispose undoes every change the
 * constructor made, because these settings are shared across the process.
 */
using System;
using System.IO;
using StepperValsario;
using Xunit;

namespace StepperValsario.Tests
{
    /// The program's start, in a temporary working directory with the device stand-in.
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so previous and console record the
        /// state the constructor is about to change.
        /// </summary>
        readonly string directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly string previous = Directory.GetCurrentDirectory();
        readonly TextWriter console = Console.Out;
        readonly StringWriter output = new StringWriter();

        public ProgramTests()
        {
            Environment.SetEnvironmentVariable("ER10X_ATTACHED", null);
            Environment.SetEnvironmentVariable("ER10X_MAX_STEP", "4321");
            Directory.CreateDirectory(directory);
            Directory.SetCurrentDirectory(directory);
            Console.SetOut(output);
        }

        /// <summary>
        /// Restores the working directory before deleting, so the temporary directory is not
        /// current when it is removed. Delete with true also removes the settings file Main wrote.
        /// </summary>
        public void Dispose()
        {
            Console.SetOut(console);
            Directory.SetCurrentDirectory(previous);
            Directory.Delete(directory, true);
            Environment.SetEnvironmentVariable("ER10X_ATTACHED", null);
            Environment.SetEnvironmentVariable("ER10X_MAX_STEP", null);
        }

        [Fact]
        public void MainSavesPositionsAndReadsTheCalibrator()
        {
            // Offset 2 takes positions 105 and 205 to 103 and 203. The file is read by relative
            // name, so it resolves inside the temporary directory.
            Assert.Equal(0, Program.Main(new[] { "100", "5", "2", "17308", "8654" }));
            string saved = File.ReadAllText("StepperValsario.settings");
            Assert.Contains("<int>103</int>", saved);
            Assert.Contains("<int>203</int>", saved);
            Assert.Contains("Er10xMaxStep: 4321", output.ToString());
        }

        [Fact]
        public void MainReportsTheDeviceErrorWhenNoneIsAttached()
        {
            Environment.SetEnvironmentVariable("ER10X_ATTACHED", "0");
            // The positions are still saved before the device step fails and Main returns 1.
            Assert.Equal(1, Program.Main(new[] { "100", "5", "2", "17308" }));
            Assert.Contains("ER10X_ERR_SELECTED_DEVICE_NOT_FOUND", output.ToString());
        }
    }
}
