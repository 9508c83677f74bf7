// Stand-in of the Unity engine's Android bridge (AndroidJavaClass, AndroidJavaObject) and of the device behind it.
// It answers exactly the Java members the game asks for, from a device setting the host may change;
// any other member throws, as a missing Java member does.
using System;

namespace UnityEngine
{
    // host-only: what the device answers. A null value is one the device cannot tell: asking for it throws.
    public static class AndroidDevice
    {
        public static object SimCountryIso { get; set; }
        public static object NetworkCountryIso { get; set; }
        public static object PhoneType { get; set; }
        public static object TimeZoneId { get; set; }

        internal static void Reset()
        {
            SimCountryIso = "";
            NetworkCountryIso = "";
            PhoneType = 1; // GSM
            TimeZoneId = TimeZoneInfo.Local.Id;
        }
    }

    public sealed class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        static T Answer<T>(object value) => value is T typed ? typed : throw new AndroidJavaException($"java.lang.NullPointerException: {typeof(T).Name} not known");

        object Missing(string member) => throw new AndroidJavaException($"java.lang.NoSuchMethodError: no {member} in {className}");

        public T Call<T>(string methodName, params object[] args) => Answer<T>((className, methodName) switch
        {
            ("android.app.Activity", "getSystemService") when args.Length == 1 && "phone".Equals(args[0]) => new AndroidJavaObject("android.telephony.TelephonyManager"),
            ("android.telephony.TelephonyManager", "getSimCountryIso") => AndroidDevice.SimCountryIso,
            ("android.telephony.TelephonyManager", "getNetworkCountryIso") => AndroidDevice.NetworkCountryIso,
            ("android.telephony.TelephonyManager", "getPhoneType") => AndroidDevice.PhoneType,
            ("java.util.TimeZone", "getID") => AndroidDevice.TimeZoneId,
            _ => Missing(methodName),
        });

        public T GetStatic<T>(string fieldName) => Answer<T>((className, fieldName) switch
        {
            ("com.unity3d.player.UnityPlayer", "currentActivity") => new AndroidJavaObject("android.app.Activity"),
            ("android.content.Context", "TELEPHONY_SERVICE") => "phone",
            ("android.telephony.TelephonyManager", "PHONE_TYPE_CDMA") => 2,
            _ => Missing(fieldName),
        });

        public T CallStatic<T>(string methodName, params object[] args) => Answer<T>((className, methodName) switch
        {
            ("java.util.TimeZone", "getDefault") => new AndroidJavaObject("java.util.TimeZone"),
            _ => Missing(methodName),
        });
    }

    public sealed class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
