/*
 * Binds the Java DataCollector class: a constructor takes a client object, and three
 * collectDeviceData overloads each pass a context, a callback and, in two of them, a request or a
 * merchant id to the Java side. Calls from C# go through InvokeVirtualVoidMethod into Java. The
 * class is not sealed and the overloads are virtual, so each overload also has a Get…Handler
 * method and an n_ method. When a managed subclass overrides an overload, Java reaches it through
 * the handler's cached delegate, which unwraps the JNI handles and calls the virtual method. The
 * Register attribute on each overload names its handler, so renaming either one breaks that link.
 */
using System;
using Android.Content;
using Android.Runtime;
using Java.Interop;

namespace Com.Belvitia.Api
{
	[Register ("com/belvitia/api/DataCollector", DoNotGenerateAcw=true)]
	public class DataCollector_ : global::Java.Lang.Object
	{
		/// <summary>
		/// Shared lookup table for the Java class and for the method IDs keyed by "name.signature".
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/belvitia/api/DataCollector", typeof (DataCollector_));

		/// <summary>
		/// Cached marshalling delegates, one per overridable overload; each handler method fills
		/// its field on first request and reuses it after that.
		/// </summary>
		static Delegate? cb_collectDeviceData_CollectDeviceData_Landroid_content_Context_Lcom_belvitia_api_DataCollectorCallback__V;
		static Delegate? cb_collectDeviceData_CollectDeviceData_Landroid_content_Context_Lcom_belvitia_api_DataCollectorRequest_Lcom_belvitia_api_DataCollectorCallback__V;
		static Delegate? cb_collectDeviceData_CollectDeviceData_Landroid_content_Context_Ljava_lang_String_Lcom_belvitia_api_DataCollectorCallback__V;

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
		/// The runtime uses this to wrap a Java object it already holds, and subclasses use it for
		/// the same purpose; it is protected because the class can be extended.
		/// </summary>
		protected DataCollector_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Lcom/belvitia/api/BraintreeClient;)V", "")]
		public unsafe DataCollector_ (global::Com.Belvitia.Api.BraintreeClient? braintreeClient)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Lcom/belvitia/api/BraintreeClient;)V";

			// An attached handle means a Java peer already exists, so no second Java object is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __p = stackalloc JniArgumentValue [1];
				// A null client is passed to Java as a null reference.
				__p [0] = new JniArgumentValue ((braintreeClient == null) ? IntPtr.Zero : braintreeClient.Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __p);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __p);
			} finally {
				// Keeps the client wrapper reachable until the JNI call returns; otherwise the
				// garbage collector could finalize it and release its handle while Java is still
				// reading it.
				global::System.GC.KeepAlive (braintreeClient);
			}
		}

		[Obsolete]
		static Delegate GetCollectDeviceData_Landroid_content_Context_Lcom_belvitia_api_DataCollectorCallback_Handler ()
		{
			// Builds the delegate the first time it is requested and reuses it afterwards;
			// JNINativeWrapper.CreateDelegate wraps the static n_ method so it can serve as the
			// native implementation that Java calls.
			if (cb_collectDeviceData_CollectDeviceData_Landroid_content_Context_Lcom_belvitia_api_DataCollectorCallback__V == null)
				cb_collectDeviceData_CollectDeviceData_Landroid_content_Context_Lcom_belvitia_api_DataCollectorCallback__V = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_CollectDeviceData_Landroid_content_Context_Lcom_belvitia_api_DataCollectorCallback_));
			return cb_collectDeviceData_CollectDeviceData_Landroid_content_Context_Lcom_belvitia_api_DataCollectorCallback__V;
		}

		[Obsolete]
		static void n_CollectDeviceData_Landroid_content_Context_Lcom_belvitia_api_DataCollectorCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native__callback)
		{
			// DoNotTransfer leaves the JNI references with the Java caller, so the wrappers found
			// or made here do not own them; the null-forgiving operator takes a receiver as always
			// present.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.DataCollector_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			var callback = global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.IDataCollectorCallback> (native__callback, JniHandleOwnership.DoNotTransfer);
			// Calling the virtual method reaches the managed override that caused Java to route
			// the call here.
			__this.CollectDeviceData (context, callback);
		}

		[Obsolete ("deprecated")]
		[Register ("collectDeviceData", "(Landroid/content/Context;Lcom/belvitia/api/DataCollectorCallback;)V", "GetCollectDeviceData_Landroid_content_Context_Lcom_belvitia_api_DataCollectorCallback_Handler")]
		public virtual unsafe void CollectDeviceData (global::Android.Content.Context? context, global::Com.Belvitia.Api.IDataCollectorCallback? callback)
		{
			// This key must match the Java method name and JNI signature exactly, or the method
			// lookup fails.
			const string __id = "collectDeviceData.(Landroid/content/Context;Lcom/belvitia/api/DataCollectorCallback;)V";
			try {
				var __p = stackalloc JniArgumentValue [2];
				__p [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : context.Handle);
				__p [1] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : callback.Handle);
				// InvokeVirtualVoidMethod calls Java virtually when this object's type is the
				// binding type, and non-virtually for a managed subclass. This way a subclass
				// override that calls the base method reaches the Java code instead of looping
				// back into itself.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __p);
			} finally {
				// Keeps both wrappers alive through the call so their handles stay valid.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (callback);
			}
		}

		static Delegate GetCollectDeviceData_Landroid_content_Context_Lcom_belvitia_api_DataCollectorRequest_Lcom_belvitia_api_DataCollectorCallback_Handler ()
		{
			// Uses the same lazy caching as the other handlers; the five-IntPtr delegate type
			// carries the environment, the receiver and three argument handles.
			if (cb_collectDeviceData_CollectDeviceData_Landroid_content_Context_Lcom_belvitia_api_DataCollectorRequest_Lcom_belvitia_api_DataCollectorCallback__V == null)
				cb_collectDeviceData_CollectDeviceData_Landroid_content_Context_Lcom_belvitia_api_DataCollectorRequest_Lcom_belvitia_api_DataCollectorCallback__V = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLL_V (n_CollectDeviceData_Landroid_content_Context_Lcom_belvitia_api_DataCollectorRequest_Lcom_belvitia_api_DataCollectorCallback_));
			return cb_collectDeviceData_CollectDeviceData_Landroid_content_Context_Lcom_belvitia_api_DataCollectorRequest_Lcom_belvitia_api_DataCollectorCallback__V;
		}

		static void n_CollectDeviceData_Landroid_content_Context_Lcom_belvitia_api_DataCollectorRequest_Lcom_belvitia_api_DataCollectorCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_dataCollectorRequest, IntPtr native__callback)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.DataCollector_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// A null Java argument comes back as null and is passed to the override unchanged.
			var dataCollectorRequest = global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.DataCollectorRequest> (native_dataCollectorRequest, JniHandleOwnership.DoNotTransfer);
			var callback = global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.IDataCollectorCallback> (native__callback, JniHandleOwnership.DoNotTransfer);
			__this.CollectDeviceData (context, dataCollectorRequest, callback);
		}

		[Register ("collectDeviceData", "(Landroid/content/Context;Lcom/belvitia/api/DataCollectorRequest;Lcom/belvitia/api/DataCollectorCallback;)V", "GetCollectDeviceData_Landroid_content_Context_Lcom_belvitia_api_DataCollectorRequest_Lcom_belvitia_api_DataCollectorCallback_Handler")]
		public virtual unsafe void CollectDeviceData (global::Android.Content.Context? context, global::Com.Belvitia.Api.DataCollectorRequest? dataCollectorRequest, global::Com.Belvitia.Api.IDataCollectorCallback? callback)
		{
			const string __id = "collectDeviceData.(Landroid/content/Context;Lcom/belvitia/api/DataCollectorRequest;Lcom/belvitia/api/DataCollectorCallback;)V";
			try {
				var __p = stackalloc JniArgumentValue [3];
				__p [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : context.Handle);
				// A null request is passed to Java as a null reference, the same as the other
				// arguments.
				__p [1] = new JniArgumentValue ((dataCollectorRequest == null) ? IntPtr.Zero : dataCollectorRequest.Handle);
				__p [2] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : callback.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __p);
			} finally {
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (dataCollectorRequest);
				global::System.GC.KeepAlive (callback);
			}
		}

		[Obsolete]
		static Delegate GetCollectDeviceData_Landroid_content_Context_Ljava_lang_String_Lcom_belvitia_api_DataCollectorCallback_Handler ()
		{
			if (cb_collectDeviceData_CollectDeviceData_Landroid_content_Context_Ljava_lang_String_Lcom_belvitia_api_DataCollectorCallback__V == null)
				cb_collectDeviceData_CollectDeviceData_Landroid_content_Context_Ljava_lang_String_Lcom_belvitia_api_DataCollectorCallback__V = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLL_V (n_CollectDeviceData_Landroid_content_Context_Ljava_lang_String_Lcom_belvitia_api_DataCollectorCallback_));
			return cb_collectDeviceData_CollectDeviceData_Landroid_content_Context_Ljava_lang_String_Lcom_belvitia_api_DataCollectorCallback__V;
		}

		[Obsolete]
		static void n_CollectDeviceData_Landroid_content_Context_Ljava_lang_String_Lcom_belvitia_api_DataCollectorCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_merchantId, IntPtr native__callback)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.DataCollector_> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.GetString copies the Java string into a managed string and returns null for a
			// null handle; DoNotTransfer leaves the reference with the caller.
			var merchantId = JNIEnv.GetString (native_merchantId, JniHandleOwnership.DoNotTransfer);
			var callback = global::Java.Lang.Object.GetObject<global::Com.Belvitia.Api.IDataCollectorCallback> (native__callback, JniHandleOwnership.DoNotTransfer);
			__this.CollectDeviceData (context, merchantId, callback);
		}

		[Obsolete ("deprecated")]
		[Register ("collectDeviceData", "(Landroid/content/Context;Ljava/lang/String;Lcom/belvitia/api/DataCollectorCallback;)V", "GetCollectDeviceData_Landroid_content_Context_Ljava_lang_String_Lcom_belvitia_api_DataCollectorCallback_Handler")]
		public virtual unsafe void CollectDeviceData (global::Android.Content.Context? context, string? merchantId, global::Com.Belvitia.Api.IDataCollectorCallback? callback)
		{
			const string __id = "collectDeviceData.(Landroid/content/Context;Ljava/lang/String;Lcom/belvitia/api/DataCollectorCallback;)V";
			// NewString creates a JNI local reference that holds a Java copy of the id, and that
			// reference must be freed in the finally block below.
			IntPtr native_merchantId = JNIEnv.NewString (merchantId);
			try {
				var __p = stackalloc JniArgumentValue [3];
				__p [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : context.Handle);
				__p [1] = new JniArgumentValue (native_merchantId);
				__p [2] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : callback.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __p);
			} finally {
				// Deletes the local reference even when the call throws, so repeated calls do not
				// fill the JNI local reference table; the managed string needs no KeepAlive
				// because Java received its own copy.
				JNIEnv.DeleteLocalRef (native_merchantId);
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (callback);
			}
		}
	}
}
