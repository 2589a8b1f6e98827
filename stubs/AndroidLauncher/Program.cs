// Stand-in for Android starting the app: it finds the activity marked MainLauncher in the app,
// creates it and calls OnCreate, then OnDestroy when the activity's work is over.
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.OS;

namespace AndroidLauncher
{
    public static class Program
    {
        public static void Main()
        {
            Type type = typeof(SailorOffLights.GameMain).Assembly.GetTypes()
                .First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Activity activity = (Activity)Activator.CreateInstance(type);
            Invoke(activity, "OnCreate", new Bundle());
            Invoke(activity, "OnDestroy");
        }

        private static void Invoke(Activity activity, string name, params object[] args)
        {
            typeof(Activity).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(activity, args);
        }
    }
}
