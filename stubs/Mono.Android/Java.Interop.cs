// Part of the stand-in for the .NET for Android runtime: the Java.Interop types through which bindings call Java.
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using Android.Runtime;

namespace Java.Interop;

public interface IJavaPeerable
{
}

public readonly record struct JniObjectReference (IntPtr Handle);

public sealed class JniType
{
	internal JniType (string name)
	{
		var local = JNIEnv.FindClass (name);
		PeerReference = new (JNIEnv.NewGlobalRef (local));
		JNIEnv.DeleteLocalRef (local);
	}

	public JniObjectReference PeerReference { get; }
}

public class JniPeerMembers
{
	readonly Lazy<JniType> type;

	public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
	{
		type = new (() => new JniType (jniPeerTypeName));
		ManagedPeerType = managedPeerType;
		InstanceMethods = new (this);
	}

	public JniType JniPeerType => type.Value;

	public Type ManagedPeerType { get; }

	public JniInstanceMethods InstanceMethods { get; }
}

public sealed unsafe class JniInstanceMethods
{
	readonly JniPeerMembers members;
	readonly ConcurrentDictionary<string, IntPtr> ids = new ();

	internal JniInstanceMethods (JniPeerMembers members) => this.members = members;

	IntPtr Class => members.JniPeerType.PeerReference.Handle;

	// Resolves "name.signature", or a constructor's signature alone.
	IntPtr Id (string encodedMember) => ids.GetOrAdd (encodedMember, m => {
		var dot = m.IndexOf ('.');
		return dot < 0 ? JNIEnv.GetMethodID (Class, "<init>", m) : JNIEnv.GetMethodID (Class, m [..dot], m [(dot + 1)..]);
	});

	// Makes a plain instance of the bound class, also for a managed subclass: the Java subclasses that the
	// Android build generates for managed subclasses are not rebuilt here.
	public JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
		=> new (JNIEnv.Call (30, Class, Id (constructorSignature), parameters));

	// StartCreateInstance has already run the Java constructor.
	public void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
	{
	}

	public bool InvokeNonvirtualBooleanMethod (string encodedMember, IJavaObject self, JniArgumentValue* parameters)
		=> JNIEnv.CallNonvirtualBoolean (self.Handle, Class, Id (encodedMember), parameters);

	public JniObjectReference InvokeNonvirtualObjectMethod (string encodedMember, IJavaObject self, JniArgumentValue* parameters)
		=> new (JNIEnv.CallNonvirtualObject (self.Handle, Class, Id (encodedMember), parameters));

	public void InvokeVirtualVoidMethod (string encodedMember, IJavaObject self, JniArgumentValue* parameters)
		=> JNIEnv.CallVoid (self.Handle, Id (encodedMember), parameters);

	public void InvokeAbstractVoidMethod (string encodedMember, IJavaObject self, JniArgumentValue* parameters)
		=> JNIEnv.CallVoid (self.Handle, Id (encodedMember), parameters);
}

// Laid out as JNI's jvalue.
[StructLayout (LayoutKind.Explicit, Size = 8)]
public struct JniArgumentValue
{
	[FieldOffset (0)] readonly byte z;
	[FieldOffset (0)] readonly IntPtr l;

	public JniArgumentValue (bool value) => z = value ? (byte) 1 : (byte) 0;

	public JniArgumentValue (IntPtr value) => l = value;
}
