/*
 * Defines the abstract contract for an autosampler controller. Events announce a new sequence, the
 * wait for an injection, a completed injection, a countdown change, an error stop and the finish.
 * Read-only properties report progress, and StartRun takes the starting line, vial and injection.
 * StopAutosampler has an empty virtual body, so a subclass that does not override it does nothing
 * on stop.
 */
using System;

namespace ChrRuntime
{
    public abstract class BaseAutosamplerControl
    {
        /// <summary>
        /// These are the reasons passed to ErrorStop handlers; SkipVial is one of them, next to the
        /// failure cases.
        /// </summary>
        public enum AutosamplerErrorReason {NoVial,CommandFailed,NoAutosamplerAvailable,SkipVial};

        public abstract event AutosamplerFinisch OnAutosamplerFinisch;
        public abstract event WaitForInjection OWaitForInjection;
        public abstract event Injected OnInjected;
        public abstract event ErrorStop OnErrorStop;
        public abstract event TimeToInjectionChanged OnTimeToInjectionChanged;
        public abstract event NewSequens OnNewSequens;
        public abstract event SequnsFinish OnSequnsFinish;

        public delegate void SequnsFinish();
        public delegate void NewSequens(byte CalibrationTyp, string ReportFile);
        public delegate void AutosamplerFinisch();
        public delegate void WaitForInjection(int nVial, int nInjection, int ASLine,float InjectionVolume);
        public delegate void Injected();
        public delegate void ErrorStop(AutosamplerErrorReason Reason);
        public delegate void TimeToInjectionChanged(TimeSpan TimeToInj);
        

        public abstract TimeSpan TimeToNextInjection{        get;}
        public abstract bool IsFinisch { get; }
        public abstract float CurrentVialRuntime { get; }
        public abstract int NextVialNo { get; }
        public abstract int NextInjectionNo { get; }

        public abstract void StartRun(int nStartASLine, int nStartASVial, int nStartASInjection);

        public virtual void StopAutosampler()
        { }
    }
}
