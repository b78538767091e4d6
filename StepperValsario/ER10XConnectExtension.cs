/*
 * Extension methods on ER10XConnect that turn its out-parameter calls into simpler results.
 * GetEr10xEventData gathers one system-status read into an EventArgs object that also carries the
 * error code. Er10xMaxStep reads the calibrator bounds, keeps only the step limit and returns 0 on
 * any error. Er10StepperCount returns the library-wide count of attached devices.
 */
using System;
using ER10XConnectNET;

namespace StepperValsario
{
    /// <summary>
    /// Its fields are public fields rather than properties because C# can pass fields directly as
    /// out arguments, which GetEr10xEventData relies on.
    /// </summary>
    public class ER10XEventData : EventArgs
    {
        public bool istunedSet;
        public double calibratorLenghtMm;
        public double calibratorLenghtIn;
        public double calibratorLenghtCc;
        public double calibratorLenghtMM;
        public int currentStep;
        public ER10XStepperState stepperState;
        public bool isStepperEnabled;
        public ER10XCalibratorCommand CalibratorCommand;
        public ER10XConnectNET.ER10XCommand Command;
        public ER10XError EventDataError;
    }
    public static class ER10XConnectExtension
    {
        public static ER10XEventData GetEr10xEventData(this ER10XConnect ErxStepper)
        {
            ER10XEventData eventData = new ER10XEventData ();
            // The status call fills every other field through out parameters, so the field values
            // are whatever the call wrote, even when EventDataError is not ER10X_ERR_OK; callers
            // should check the error first.
            eventData.EventDataError= ErxStepper.getSystemStatus(out eventData.istunedSet,
                out eventData.calibratorLenghtMm,
                out eventData.calibratorLenghtIn,
                out eventData.calibratorLenghtCc,
                out eventData.currentStep,
                out eventData.stepperState,
                out eventData.isStepperEnabled,
                out eventData.CalibratorCommand,
                out eventData.Command );
            return eventData;
        }
		
		/// Get the maximum of reachable steps
		public static int Er10xMaxStep (this ER10XConnect ErxStepper){
			// The six bound values are needed only as out targets and are discarded.
			double mm;
			double inches;
			double cc;
			double mmThr;
			double inThr;
			double ccThr;
			int maxStep;
			
			ER10XError error = ErxStepper.getCalibratorBounds (
			                                                   out mm, 
			                                                   out inches,  
			                                                   out cc,  
			                                                   out mmThr,  
			                                                   out inThr, 
			                                                   out ccThr,  
			                                                   out maxStep);
			// Every non-OK error becomes 0, so a caller sees the same result for a failed read and
			// for a device that reports zero steps.
			if (error != ER10XError.ER10X_ERR_OK) {
				return 0;
			}
			return maxStep;
		}

		/// Get the number of attached steppers
		public static int Er10StepperCount (this ER10XConnect ErxStepper){
			// The receiver is not used: the count comes from the static call and covers all
			// attached devices, not just this connection.
			return ER10XConnect.getNumAttached ();
		}
    }
}
