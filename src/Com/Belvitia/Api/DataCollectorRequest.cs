/*
 * Wraps the Java DataCollectorRequest class so managed code can create one from a single boolean
 * and read that flag back through JNI. Every member finds its Java method through the shared
 * _members table by a "name.signature" key, so those key strings must match the Java class
 * exactly. Instances come from one of two constructors: the boolean constructor makes a new Java
 * object, and the handle constructor lets the runtime wrap an object Java already holds.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Belvitia.Api;

[Register ("com/belvitia/api/DataCollectorRequest", DoNotGenerateAcw=true)]
public sealed class DataCollectorRequest : global::Java.Lang.Object {
	/// <summary>
	/// Caches the Java class lookup and the method IDs for every key used below; being static, one
	/// table serves every wrapper of this type.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/belvitia/api/DataCollectorRequest", typeof (DataCollectorRequest));

	internal static IntPtr class_ref {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Wraps an existing Java object; transfer says whether this wrapper takes over the passed
	/// reference or leaves it with the caller.
	/// </summary>
	internal DataCollectorRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belvitia.api']/class[@name='DataCollectorRequest']/constructor[@name='DataCollectorRequest' and count(parameter)=1 and parameter[1][@type='boolean']]"
	[Register (".ctor", "(Z)V", "")]
	public unsafe DataCollectorRequest (bool hasUserLocationConsent)
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		const string __id = "(Z)V";

		// An attached handle means the Java peer already exists, so no new Java object is made.
		if (Handle != IntPtr.Zero)
			return;

		var __p = stackalloc JniArgumentValue [1];
		__p [0] = new JniArgumentValue (hasUserLocationConsent);
		var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __p);
		// The handle is attached before FinishCreateInstance, so the new Java object already maps
		// to this wrapper when construction completes; TransferLocalRef hands the JNI local
		// reference to the wrapper.
		SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance (__id, this, __p);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='DataCollectorRequest']/method[@name='getHasUserLocationConsent' and count(parameter)=0]"
	public unsafe bool HasUserLocationConsent {
		[Register ("getHasUserLocationConsent", "()Z", "")]
		get {
			const string __id = "getHasUserLocationConsent.()Z";
			// A non-virtual call is enough because the class is sealed, so no managed subclass can
			// override the getter.
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='DataCollectorRequest']/method[@name='component1' and count(parameter)=0]"
	[Register ("component1", "()Z", "")]
	public unsafe bool Component1 ()
	{
		const string __id = "component1.()Z";
		var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
		return __rm;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.belvitia.api']/class[@name='DataCollectorRequest']/method[@name='copy' and count(parameter)=1 and parameter[1][@type='boolean']]"
	[Register ("copy", "(Z)Lcom/belvitia/api/DataCollectorRequest;", "")]
	public unsafe global::Com.Belvitia.Api.DataCollectorRequest? Copy (bool hasUserLocationConsent)
	{
		const string __id = "copy.(Z)Lcom/belvitia/api/DataCollectorRequest;";

		var __p = stackalloc JniArgumentValue [1];
		__p [0] = new JniArgumentValue (hasUserLocationConsent);
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __p);
		// TransferLocalRef makes the returned wrapper own the local reference from the call; the
		// nullable return type covers a null Java result.
		return global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.DataCollectorRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}
}
