// The phone's UI thread: its queue of posted work, and the async void handlers still running.
using System.Collections.Concurrent;
using System.Threading;

namespace Phone
{
    class UiThread : SynchronizationContext
    {
        public readonly BlockingCollection<(SendOrPostCallback Callback, object State)> Queue = new BlockingCollection<(SendOrPostCallback, object)>();
        public int Operations;

        public override void Post(SendOrPostCallback d, object state) => Queue.Add((d, state));
        public override void OperationStarted() => Interlocked.Increment(ref Operations);
        public override void OperationCompleted() => Interlocked.Decrement(ref Operations);
        public override SynchronizationContext CreateCopy() => this;
    }
}
