// Part of the stand-in for the .NET for Android runtime: the attribute, enum and interface that bindings use.
namespace Android.Runtime;

[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor, Inherited = false)]
public sealed class RegisterAttribute : Attribute
{
	public RegisterAttribute (string name) => Name = name;

	public RegisterAttribute (string name, string signature, string connector) : this (name) => Connector = connector;

	public string Name { get; }

	// Of a method: "Handler:Type, Assembly". Of an interface: the invoker type.
	public string? Connector { get; }

	public bool DoNotGenerateAcw { get; set; }
}

public enum JniHandleOwnership
{
	DoNotTransfer = 0,
	TransferLocalRef = 1,
}

public interface IJavaObject
{
	IntPtr Handle { get; }
}

public class XAPeerMembers : Java.Interop.JniPeerMembers
{
	public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType)
	{
	}
}

public static class JNINativeWrapper
{
	// The runtime's dispatcher catches what the delegate throws and raises it in Java, so no wrapper is needed.
	public static Delegate CreateDelegate (Delegate dlg) => dlg;
}
