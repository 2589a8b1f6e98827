// Stand-in for the Android types that Activity1.cs and Resource.cs use (Android can't be had here).
// Only the members those two files call.
using System;

namespace Android.OS
{
    /// <summary>Stand-in for Android's saved-state bundle; nothing is kept in it here.</summary>
    public class Bundle
    {
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode
    {
        Multiple,
        SingleTop,
        SingleTask,
        SingleInstance,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
    }

    [Flags]
    public enum ConfigChanges
    {
        Keyboard = 0x10,
        KeyboardHidden = 0x20,
        Orientation = 0x80,
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>Android remaps resource ids here; the stand-in keeps the generated values.</summary>
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.App
{
    using Android.Content.PM;
    using Android.OS;

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    /// <summary>Stand-in for an Android activity: the launcher creates it and calls OnCreate.</summary>
    public class Activity
    {
        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnDestroy()
        {
        }

        /// <summary>What the activity shows; a subclass of the host decides how.</summary>
        public virtual void SetContentView(object view)
        {
        }
    }
}
