// Part of the stand-in for the .NET for Android runtime: managed peers of Java objects and exceptions.
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang;

[Register ("java/lang/Object", DoNotGenerateAcw=true)]
public class Object : IJavaObject, IDisposable, IJavaPeerable
{
	static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));
	static readonly List<WeakReference<Object>> peers = new ();

	// A managed class makes its Java peer: a proxy for the Java interfaces that its managed interfaces register,
	// else a plain java.lang.Object.
	public unsafe Object ()
	{
		var interfaces = GetType ().GetInterfaces ().Select (i => i.GetCustomAttribute<RegisterAttribute> ()?.Name).OfType<string> ().ToList ();
		SetHandle (interfaces.Count > 0 ? JNIEnv.NewProxy (string.Join (",", interfaces)) : _members.InstanceMethods.StartCreateInstance ("()V", typeof (Object), null).Handle, JniHandleOwnership.TransferLocalRef);
	}

	public Object (IntPtr handle, JniHandleOwnership transfer)
	{
		if (handle != IntPtr.Zero)
			SetHandle (handle, transfer);
	}

	public IntPtr Handle { get; private set; }

	public virtual JniPeerMembers JniPeerMembers => _members;

	protected virtual IntPtr ThresholdClass => JniPeerMembers.JniPeerType.PeerReference.Handle;

	protected virtual Type ThresholdType => JniPeerMembers.ManagedPeerType;

	// Holds a global reference to the Java object and stands for it from now on.
	protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
	{
		Handle = JNIEnv.NewGlobalRef (value);
		JNIEnv.Release (value, transfer);
		lock (peers)
			peers.Add (new (this));
	}

	internal static Object? Peek (IntPtr handle)
	{
		lock (peers) {
			peers.RemoveAll (p => !p.TryGetTarget (out var peer) || peer.Handle == IntPtr.Zero);
			return peers.Select (p => p.TryGetTarget (out var peer) ? peer : null).FirstOrDefault (peer => peer != null && JNIEnv.IsSameObject (peer.Handle, handle));
		}
	}

	public static T? GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		=> GetObject<T> (handle, transfer);

	// The managed peer that already stands for the Java object, else a new wrapper: a class's through its
	// (IntPtr, JniHandleOwnership) constructor, an interface's through the invoker that its [Register] names.
	public static T? GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
	{
		if (handle == IntPtr.Zero)
			return null;
		if (Peek (handle) is T peer) {
			JNIEnv.Release (handle, transfer);
			return peer;
		}
		var type = typeof (T).IsInterface ? typeof (T).Assembly.GetType (typeof (T).GetCustomAttribute<RegisterAttribute> ()!.Connector!, true)! : typeof (T);
		return (T) Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object [] { handle, transfer }, null)!;
	}

	public void Dispose ()
	{
		if (Handle != IntPtr.Zero)
			JNIEnv.DeleteGlobalRef (Handle);
		Handle = IntPtr.Zero;
	}
}

// A Java exception, thrown and caught in C#, whose Message is the Java exception's message.
[Register ("java/lang/Exception", DoNotGenerateAcw=true)]
public class Exception : System.Exception, IJavaObject
{
	static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Throwable", typeof (Exception));

	public Exception (IntPtr handle, JniHandleOwnership transfer)
	{
		Handle = JNIEnv.NewGlobalRef (handle);
		JNIEnv.Release (handle, transfer);
	}

	public IntPtr Handle { get; }

	public override unsafe string Message => JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getMessage.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef) ?? "";
}
