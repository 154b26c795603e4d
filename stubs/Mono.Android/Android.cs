// Part of the stand-in for the .NET for Android runtime: the host's Context, bound to the Java stand-in
// stubs/java/android/content/Context.java, and the application's Context as an app gets it.
using Android.Runtime;
using Java.Interop;

namespace Android.Content
{
	[Register ("android/content/Context", DoNotGenerateAcw=true)]
	public class Context : Java.Lang.Object
	{
		public Context (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
}

namespace Android.App
{
	public static unsafe class Application
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("android/content/Context", typeof (Content.Context));
		static readonly Lazy<Content.Context> context = new (() => new (_members.InstanceMethods.StartCreateInstance ("()V", typeof (Content.Context), null).Handle, JniHandleOwnership.TransferLocalRef));

		public static Content.Context Context => context.Value;
	}
}
