// Part of the stand-in for the .NET for Android runtime: a real JVM hosted in this process, called through the
// JNI function tables with C# function pointers. The slot numbers are those of the JDK's include/jni.h.
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Java.Interop;

namespace Android.Runtime;

public static unsafe class JNIEnv
{
	struct JavaVMInitArgs
	{
		public int Version, OptionCount;
		public IntPtr* Options;
		public byte IgnoreUnrecognized;
	}

	static readonly Lazy<IntPtr> vm = new (Start);

	[ThreadStatic]
	static IntPtr env;

	// Starts the JDK's JVM (from JAVA_HOME, else from the java on PATH) with the classes of stubs/java, which the
	// build copies to java/ beside the program, on its class path.
	static IntPtr Start ()
	{
		var home = Environment.GetEnvironmentVariable ("JAVA_HOME");
		if (string.IsNullOrEmpty (home)) {
			var java = Environment.GetEnvironmentVariable ("PATH")?.Split (':').Select (d => Path.Combine (d, "java")).FirstOrDefault (File.Exists)
				?? throw new InvalidOperationException ("No JDK: set JAVA_HOME or put java on PATH");
			home = Path.GetDirectoryName (Path.GetDirectoryName (new FileInfo (java).ResolveLinkTarget (true)?.FullName ?? java));
		}
		var create = (delegate* unmanaged<IntPtr*, IntPtr*, JavaVMInitArgs*, int>) NativeLibrary.GetExport (NativeLibrary.Load (Path.Combine (home!, "lib", "server", "libjvm.so")), "JNI_CreateJavaVM");
		var options = stackalloc IntPtr [] { Marshal.StringToCoTaskMemUTF8 ("-Djava.class.path=" + Path.Combine (AppContext.BaseDirectory, "java")), IntPtr.Zero };
		var args = new JavaVMInitArgs { Version = 0x00010008, OptionCount = 1, Options = options };
		IntPtr jvm, created;
		if (create (&jvm, &created, &args) != 0)
			throw new InvalidOperationException ("JNI_CreateJavaVM failed");
		return jvm;
	}

	// Each thread gets its own JNIEnv: AttachCurrentThreadAsDaemon on its first call.
	static IntPtr Env {
		get {
			if (env == IntPtr.Zero) {
				IntPtr jvm = vm.Value, attached;
				if (((delegate* unmanaged<IntPtr, IntPtr*, IntPtr, int>) (*(IntPtr**) jvm) [7]) (jvm, &attached, IntPtr.Zero) != 0)
					throw new InvalidOperationException ("AttachCurrentThread failed");
				env = attached;
			}
			return env;
		}
	}

	static IntPtr Fn (int slot) => (*(IntPtr**) Env) [slot];

	static byte[] Utf8 (string s) => Encoding.UTF8.GetBytes (s + "\0");

	// A Java exception that a call leaves pending is cleared and thrown as a Java.Lang.Exception.
	static T Check<T> (T value)
	{
		var thrown = ((delegate* unmanaged<IntPtr, IntPtr>) Fn (15)) (Env);
		if (thrown == IntPtr.Zero)
			return value;
		((delegate* unmanaged<IntPtr, void>) Fn (17)) (Env);
		throw new Java.Lang.Exception (thrown, JniHandleOwnership.TransferLocalRef);
	}

	internal static IntPtr FindClass (string name)
	{
		fixed (byte* n = Utf8 (name))
			return Check (((delegate* unmanaged<IntPtr, byte*, IntPtr>) Fn (6)) (Env, n));
	}

	internal static IntPtr GetMethodID (IntPtr type, string name, string signature, bool isStatic = false)
	{
		fixed (byte* n = Utf8 (name), s = Utf8 (signature))
			return Check (((delegate* unmanaged<IntPtr, IntPtr, byte*, byte*, IntPtr>) Fn (isStatic ? 113 : 33)) (Env, type, n, s));
	}

	// NewObjectA (30) or CallStaticObjectMethodA (116).
	internal static IntPtr Call (int slot, IntPtr type, IntPtr method, JniArgumentValue* args)
		=> Check (((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JniArgumentValue*, IntPtr>) Fn (slot)) (Env, type, method, args));

	internal static void CallVoid (IntPtr obj, IntPtr method, JniArgumentValue* args)
	{
		((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JniArgumentValue*, void>) Fn (63)) (Env, obj, method, args);
		Check (0);
	}

	internal static IntPtr CallNonvirtualObject (IntPtr obj, IntPtr type, IntPtr method, JniArgumentValue* args)
		=> Check (((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, JniArgumentValue*, IntPtr>) Fn (66)) (Env, obj, type, method, args));

	internal static bool CallNonvirtualBoolean (IntPtr obj, IntPtr type, IntPtr method, JniArgumentValue* args)
		=> Check (((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, JniArgumentValue*, byte>) Fn (69)) (Env, obj, type, method, args)) != 0;

	internal static IntPtr NewGlobalRef (IntPtr reference) => ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) Fn (21)) (Env, reference);

	internal static void DeleteGlobalRef (IntPtr reference) => ((delegate* unmanaged<IntPtr, IntPtr, void>) Fn (22)) (Env, reference);

	public static void DeleteLocalRef (IntPtr reference) => ((delegate* unmanaged<IntPtr, IntPtr, void>) Fn (23)) (Env, reference);

	internal static bool IsSameObject (IntPtr a, IntPtr b) => ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, byte>) Fn (24)) (Env, a, b) != 0;

	// Releases a reference that was handed over with the value read from it.
	internal static void Release (IntPtr reference, JniHandleOwnership transfer)
	{
		if (transfer == JniHandleOwnership.TransferLocalRef)
			DeleteLocalRef (reference);
	}

	public static IntPtr NewString (string? value)
	{
		if (value == null)
			return IntPtr.Zero;
		fixed (char* chars = value)
			return Check (((delegate* unmanaged<IntPtr, char*, int, IntPtr>) Fn (163)) (Env, chars, value.Length));
	}

	// GetStringLength (164), then GetStringRegion (220).
	public static string? GetString (IntPtr value, JniHandleOwnership transfer)
	{
		if (value == IntPtr.Zero)
			return null;
		var chars = new char [((delegate* unmanaged<IntPtr, IntPtr, int>) Fn (164)) (Env, value)];
		fixed (char* p = chars)
			((delegate* unmanaged<IntPtr, IntPtr, int, int, char*, void>) Fn (220)) (Env, value, 0, chars.Length, p);
		Release (value, transfer);
		return new string (chars);
	}

	// The Java peers of managed implementations of Java interfaces are proxies whose handler,
	// stubs/java/android/runtime/ManagedInvocationHandler.java, calls Dispatch (registered with RegisterNatives, 215).
	static readonly Lazy<(IntPtr Type, IntPtr Create)> proxies = new (() => {
		var type = new JniType ("android/runtime/ManagedInvocationHandler").PeerReference.Handle;
		fixed (byte* name = Utf8 ("dispatch"), signature = Utf8 ("(Ljava/lang/Object;Ljava/lang/String;[Ljava/lang/Object;)V")) {
			var method = stackalloc IntPtr [] { (IntPtr) name, (IntPtr) signature, (IntPtr) (delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, void>) &Dispatch };
			Check (((delegate* unmanaged<IntPtr, IntPtr, IntPtr*, int, int>) Fn (215)) (Env, type, method, 1));
		}
		return (type, GetMethodID (type, "create", "(Ljava/lang/String;)Ljava/lang/Object;", true));
	});

	// Makes a proxy for the Java interfaces named, separated by commas.
	internal static IntPtr NewProxy (string interfaces)
	{
		var names = NewString (interfaces);
		try {
			var args = stackalloc JniArgumentValue [] { new (names) };
			return Call (116, proxies.Value.Type, proxies.Value.Create, args);
		} finally {
			DeleteLocalRef (names);
		}
	}

	// Calls the managed peer's interface method through the handler that its [Register] connector names, with
	// the JNIEnv, the proxy and the arguments' references. GetArrayLength is 171, GetObjectArrayElement 173.
	[UnmanagedCallersOnly]
	static void Dispatch (IntPtr jnienv, IntPtr type, IntPtr proxy, IntPtr name, IntPtr args)
	{
		try {
			var peer = Java.Lang.Object.Peek (proxy) ?? throw new InvalidOperationException ("The managed peer of this proxy is gone");
			var javaName = GetString (name, JniHandleOwnership.DoNotTransfer);
			var connector = peer.GetType ().GetInterfaces ().SelectMany (i => i.GetMethods ())
				.Select (m => m.GetCustomAttribute<RegisterAttribute> ()).First (r => r?.Name == javaName)!.Connector!.Split (':', 2);
			var handler = (Delegate) Type.GetType (connector [1], true)!.GetMethod (connector [0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)!.Invoke (null, null)!;
			var count = args == IntPtr.Zero ? 0 : ((delegate* unmanaged<IntPtr, IntPtr, int>) Fn (171)) (Env, args);
			var values = new object [count + 2];
			values [0] = jnienv;
			values [1] = proxy;
			for (var i = 0; i < count; i++)
				values [i + 2] = ((delegate* unmanaged<IntPtr, IntPtr, int, IntPtr>) Fn (173)) (Env, args, i);
			handler.DynamicInvoke (values);
		} catch (Exception e) {
			// Raised in Java (ThrowNew, 14), it reaches the C# caller of the Java method that called back.
			var error = (e as TargetInvocationException)?.InnerException ?? e;
			fixed (byte* message = Utf8 (error.Message))
				((delegate* unmanaged<IntPtr, IntPtr, byte*, int>) Fn (14)) (Env, FindClass ("java/lang/RuntimeException"), message);
		}
	}
}
