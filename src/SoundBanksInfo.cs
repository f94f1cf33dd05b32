/// <summary>
/// Two matching wrappers, each holding a pointer to a native object made through
/// AkSoundEnginePINVOKE plus a flag saying whether the wrapper owns it. The public constructor
/// creates the object and takes ownership, while the internal one adopts an existing pointer.
/// Dispose, run directly or from the finalizer, deletes the native object only when owned, then
/// zeroes the pointer under a lock, so later calls do nothing. getCPtr hands out the raw pointer,
/// or zero for a null wrapper, and the static Get returns an int from the native side without any
/// instance.
/// </summary>
public class _ArrayPoolDefault : System.IDisposable {
  private System.IntPtr swigCPtr;
  protected bool swigCMemOwn;

  internal _ArrayPoolDefault(System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = cPtr;
  }

  public _ArrayPoolDefault() : this(AkSoundEnginePINVOKE.CSharp_new__ArrayPoolDefault(), true) {
  }

  internal static System.IntPtr getCPtr(_ArrayPoolDefault obj) {
    return (obj == null) ? System.IntPtr.Zero : obj.swigCPtr;
  }

  ~_ArrayPoolDefault() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr != System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          AkSoundEnginePINVOKE.CSharp_delete__ArrayPoolDefault(swigCPtr);
        }
        swigCPtr = System.IntPtr.Zero;
      }
      System.GC.SuppressFinalize(this);
    }
  }

  public static int Get() {
    int ret = AkSoundEnginePINVOKE.CSharp__ArrayPoolDefault_Get();
    return ret;
  }

}
public class _ArrayPoolLEngineDefault : System.IDisposable {
  private System.IntPtr swigCPtr;
  protected bool swigCMemOwn;

  internal _ArrayPoolLEngineDefault(System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = cPtr;
  }

  public _ArrayPoolLEngineDefault() : this(AkSoundEnginePINVOKE.CSharp_new__ArrayPoolLEngineDefault(), true) {
  }

  internal static System.IntPtr getCPtr(_ArrayPoolLEngineDefault obj) {
    return (obj == null) ? System.IntPtr.Zero : obj.swigCPtr;
  }

  ~_ArrayPoolLEngineDefault() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr != System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          AkSoundEnginePINVOKE.CSharp_delete__ArrayPoolLEngineDefault(swigCPtr);
        }
        swigCPtr = System.IntPtr.Zero;
      }
      System.GC.SuppressFinalize(this);
    }
  }

  public static int Get() {
    int ret = AkSoundEnginePINVOKE.CSharp__ArrayPoolLEngineDefault_Get();
    return ret;
  }

}
