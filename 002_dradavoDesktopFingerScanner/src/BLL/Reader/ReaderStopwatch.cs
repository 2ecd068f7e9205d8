/*
 * Gives subclasses one stopwatch to start, stop and read in whole elapsed seconds.
 */
using System.Diagnostics;

namespace dradavo.Desktop.FingerScanner.BLL.Reader
{
    public abstract class ReaderStopwatch
    {
        private Stopwatch stopWatch = new Stopwatch();

        protected void Start()
        {
            stopWatch.Start();
        }

        protected void Stop()
        {
            stopWatch.Stop();
            // Resetting means the next Start counts from zero.
            stopWatch.Reset();
        }

        protected int GetTotalSeconds()
        {
            // Integer division truncates: 2999 ms gives 2.
            return (int)(stopWatch.ElapsedMilliseconds / 1000);
        }
    }
}
