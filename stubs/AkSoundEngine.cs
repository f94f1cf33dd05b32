// Stand-in for the Wwise sound engine: AkSoundEngine prints each event it would play, and
// AkSoundEnginePINVOKE stands in for its native side, handing out and freeing native objects.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AkSoundEngine
{
    public static void PostEvent(string eventName, GameObject gameObject)
    {
        Console.WriteLine($"sound {eventName} from {gameObject.name} at {gameObject.transform.position}");
    }
}

public static class AkSoundEnginePINVOKE
{
    /// <summary>
    /// Fixed pool ids; the real bindings get these from the native library.
    /// </summary>
    const int DefaultPoolId = 1;
    const int LEngineDefaultPoolId = 2;
    static readonly HashSet<IntPtr> live = new HashSet<IntPtr>();
    static int last;

    public static int LiveObjects
    {
        get { lock (live) return live.Count; }
    }

    static IntPtr New()
    {
        lock (live)
        {
            // Handles are counter values from 1, not native addresses.
            IntPtr made = new IntPtr(++last);
            live.Add(made);
            return made;
        }
    }

    static void Delete(IntPtr freed)
    {
        lock (live)
        {
            if (!live.Remove(freed))
            {
                throw new InvalidOperationException($"native object {freed} is not live");
            }
        }
    }

    public static IntPtr CSharp_new__ArrayPoolDefault() => New();
    public static void CSharp_delete__ArrayPoolDefault(IntPtr jarg1) => Delete(jarg1);
    public static int CSharp__ArrayPoolDefault_Get() => DefaultPoolId;

    public static IntPtr CSharp_new__ArrayPoolLEngineDefault() => New();
    public static void CSharp_delete__ArrayPoolLEngineDefault(IntPtr jarg1) => Delete(jarg1);
    public static int CSharp__ArrayPoolLEngineDefault_Get() => LEngineDefaultPoolId;
}
