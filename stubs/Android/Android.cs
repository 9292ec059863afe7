// Stands in for the parts of Android (Mono.Android) that the app's Android head uses.
using System;
using System.Threading;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity
    {
        /// <summary>The UI thread's loop, the one the activity is created on.</summary>
        public SynchronizationContext MainLooper { get; private set; }

        /// <summary>What Android runs to create the activity.</summary>
        public void PerformCreate(Android.OS.Bundle savedInstanceState) => OnCreate(savedInstanceState);

        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState) => MainLooper = SynchronizationContext.Current;
    }
}

namespace Android.OS
{
    public sealed class Bundle
    {
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        // Android renumbers the ids of library resources here; the head uses none.
        public static void UpdateIdValues()
        {
        }
    }
}
