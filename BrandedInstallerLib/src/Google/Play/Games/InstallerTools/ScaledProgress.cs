namespace Google.Play.Games.InstallerTools
{
    using System;
    using Google.Draroro.Utils;

    /// <summary>
    /// Progress reporter that scales the progress reported by another progress reporter. This allows the progress of a
    /// series of steps to be scaled to the progress of the overall operation where the size/duration of the steps are not
    /// all the same.
    ///
    /// Sample usage:
    /// var scaledProgress = new ScaledProgress(progress, 100);
    /// double step1Size = 35;
    /// double step2Size = 60;
    /// 
    /// scaledProgress.TrackNextStep(step1Size);
    /// ExecuteStep1(scaledProgress);
    ///
    /// scaledProgress.TrackNextStep(step2Size);
    /// ExecuteStep2(scaledProgress);
    /// 
    /// </summary>
    public class ScaledProgress : IProgress<ProgressReport>
    {
        /// <summary>
        /// Set the total overall size for the operation. This will correspond to a progress of 1.0 done in
        /// _innerProgress.
        /// </summary>
        private readonly long _overallSize;

        /// <summary>
        /// When set, reported progress counts down from the maximum instead of up.
        /// </summary>
        private readonly bool _reverse;
        private readonly double _maxPossibleValue;

        /// <summary>
        /// The inner progress reporter to report scaled progress to.
        /// </summary>
        private readonly IProgress<ProgressReport> _innerProgress;

        /// <summary>
        /// Sum of the sizes of all finished steps; the current step is added only when the next
        /// step starts.
        /// </summary>
        private long _sumCompletedSteps;
        private long _currentStepSize;
        private bool _isTrackingStep;

        public ScaledProgress(IProgress<ProgressReport> innerProgress, long overallSize, bool reverse = false, double maxPossibleValue = 1.0)
        {
            Require.True(overallSize >= 0, "The overall size of the progress must be greater than or equal to zero");
            _overallSize = overallSize;
            _innerProgress = innerProgress;
            _sumCompletedSteps = 0;
            _currentStepSize = 0;
            _reverse = reverse;
            _maxPossibleValue = maxPossibleValue;
        }

        /// <summary>
        /// Switches to tracking the next step. Use after each step is completed and before starting the next step.
        /// </summary>
        /// <param name="stepSize">The size to use for the new step.</param>
        public void TrackNextStep(long stepSize)
        {
            // The new step must fit in what remains after the step being left: with overall 100
            // and 35 done, a step of 65 is allowed but 66 is not.
            Require.True(stepSize + _sumCompletedSteps + _currentStepSize <= _overallSize,
                "Step size is larger than the remaining possible progress");
            Require.True(stepSize >= 0);

            // Advance current step to the next step.
            _sumCompletedSteps += _currentStepSize;
            _currentStepSize = stepSize;
            _isTrackingStep = true;
        }

        public void Report(ProgressReport progressReport)
        {
            // Reporting before the first TrackNextStep would scale against a zero-size step.
            Check.True(_isTrackingStep, $"\"{progressReport.TaskName}\" step progress was never initially tracked");
            
            ProgressReport scaledReport = Scale(progressReport);
            _innerProgress?.Report(scaledReport);
        }

        private ProgressReport Scale(ProgressReport progressReport)
        {
            // Example: overall 100, completed 35, current step 60, inner 0.5 gives (30 + 35) / 100
            // = 0.65.
            double stepCompleted = progressReport.ProgressCompleted * _currentStepSize;
            double progressCompleted =
                _overallSize == 0 ? 1 : (stepCompleted + _sumCompletedSteps) / _overallSize;
            if (_reverse)
            {
                progressCompleted = 1 - progressCompleted;
            }

            // Applied after reversing, so the result always lies between 0 and _maxPossibleValue
            // for inner values between 0 and 1.
            progressCompleted *= _maxPossibleValue;
            // The incoming report is changed in place and passed on, keeping its other fields.
            progressReport.ProgressCompleted = progressCompleted;
            return progressReport;
        }
    }
}
