/*
 * Binds the Java DataCollectorCallback interface in both directions. Managed classes implement
 * IDataCollectorCallback to receive onResult from Java, and those calls arrive through the
 * invoker's cached n_OnResult delegate. Java objects that implement the interface are wrapped in
 * IDataCollectorCallbackInvoker so managed code can call OnResult on them.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Belvitia.Api
{
	/// <summary>
	/// The third argument names the invoker type the runtime uses when a Java object of this
	/// interface must be exposed as IDataCollectorCallback.
	/// </summary>
	[Register ("com/belvitia/api/DataCollectorCallback", "", "Com.Belvitia.Api.IDataCollectorCallbackInvoker")]
	public interface IDataCollectorCallback : IJavaObject, IDisposable, IJavaPeerable
	{
		/// <summary>
		/// The connector string names the handler method and, after the colon, the type and
		/// assembly that hold it.
		/// </summary>
		[Register ("onResult", "(Ljava/lang/String;Ljava/lang/Exception;)V", "GetOnResult_Ljava_lang_String_Ljava_lang_Exception_Handler:Com.Belvitia.Api.IDataCollectorCallbackInvoker, Com.Belvitia.Api.DataCollector")]
		void OnResult (string? deviceData, global::Java.Lang.Exception? error);
	}

	[Register ("com/belvitia/api/DataCollectorCallback", DoNotGenerateAcw=true)]
	internal class IDataCollectorCallbackInvoker : global::Java.Lang.Object, IDataCollectorCallback
	{
		/// <summary>
		/// Method-ID table for the Java interface; onResult is looked up by the key built in
		/// OnResult.
		/// </summary>
		static readonly JniPeerMembers _members_com_belvitia_api_DataCollectorCallback = new XAPeerMembers ("com/belvitia/api/DataCollectorCallback", typeof (IDataCollectorCallbackInvoker));

		static Delegate? cb_onResult_OnResult_Ljava_lang_String_Ljava_lang_Exception__V;

		static IntPtr java_class_ref {
			get { return _members_com_belvitia_api_DataCollectorCallback.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_belvitia_api_DataCollectorCallback; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_belvitia_api_DataCollectorCallback.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_belvitia_api_DataCollectorCallback.ManagedPeerType; }
		}

		public IDataCollectorCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		static Delegate GetOnResult_Ljava_lang_String_Ljava_lang_Exception_Handler ()
		{
			if (cb_onResult_OnResult_Ljava_lang_String_Ljava_lang_Exception__V == null)
				cb_onResult_OnResult_Ljava_lang_String_Ljava_lang_Exception__V = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_OnResult_Ljava_lang_String_Ljava_lang_Exception_));
			return cb_onResult_OnResult_Ljava_lang_String_Ljava_lang_Exception__V;
		}

		static void n_OnResult_Ljava_lang_String_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_deviceData, IntPtr native_error)
		{
			// Finds the managed implementation registered for the Java receiver; DoNotTransfer
			// leaves all incoming references with Java.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.IDataCollectorCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null Java string becomes a null managed string.
			var deviceData = JNIEnv.GetString (native_deviceData, JniHandleOwnership.DoNotTransfer);
			var error = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_error, JniHandleOwnership.DoNotTransfer);
			__this.OnResult (deviceData, error);
		}

		public unsafe void OnResult (string? deviceData, global::Java.Lang.Exception? error)
		{
			const string __id = "onResult.(Ljava/lang/String;Ljava/lang/Exception;)V";
			IntPtr native_deviceData = JNIEnv.NewString (deviceData);
			try {
				var __p = stackalloc JniArgumentValue [2];
				__p [0] = new JniArgumentValue (native_deviceData);
				__p [1] = new JniArgumentValue ((error == null) ? IntPtr.Zero : error.Handle);
				// An abstract invocation always dispatches to the Java object's own
				// implementation, because the interface method has no body that could be called
				// non-virtually.
				_members_com_belvitia_api_DataCollectorCallback.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __p);
			} finally {
				// The local string reference is deleted whether or not the call throws, and the
				// exception wrapper is kept alive until the call returns.
				JNIEnv.DeleteLocalRef (native_deviceData);
				global::System.GC.KeepAlive (error);
			}
		}
	}
}
