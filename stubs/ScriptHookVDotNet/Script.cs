// Stand-in for ScriptHookVDotNet's GTA.Script: the script host (the start program) creates each script and
// raises its events through RaiseTick and RaiseAborted.
using System;
using System.IO;

namespace GTA
{
    public abstract class Script
    {
        protected int Interval { get; set; }

        public string BaseDirectory => Path.GetDirectoryName(GetType().Assembly.Location);

        public event EventHandler Tick;
        public event EventHandler Aborted;

        public void RaiseTick() => Tick?.Invoke(this, EventArgs.Empty);
        public void RaiseAborted() => Aborted?.Invoke(this, EventArgs.Empty);
    }
}
