/*
 * Runs the bound data collector against the hosted JVM. Each test passes a Callback peer to a
 * shared collector and reads what Java handed to OnResult. The assertions read the callback right
 * after the call returns, so they rely on OnResult having run by then. Data fails on an error,
 * parses deviceData as JSON and requires a 32-hex-digit session_id.
 */
using System;
using System.Text.Json;
using System.Threading;
using Android.App;
using Com.Belvitia.Api;
using Xunit;

public class DataCollectorTests
{
	/// <summary>
	/// Stores the latest result, then throws Throw if it is set; Dispatch raises that in Java as a
	/// RuntimeException.
	/// </summary>
	class Callback : Java.Lang.Object, IDataCollectorCallback
	{
		public string? DeviceData;
		public Java.Lang.Exception? Error;
		public Exception? Throw;

		public void OnResult (string? deviceData, Java.Lang.Exception? error)
		{
			DeviceData = deviceData;
			Error = error;
			if (Throw != null)
				throw Throw;
		}
	}

	static JsonElement Data (Callback callback)
	{
		Assert.Null (callback.Error);
		// The Assert.Null above fails first when Java reported an error, so DeviceData is not null
		// here.
		var data = JsonDocument.Parse (callback.DeviceData!).RootElement;
		Assert.Matches ("^[0-9a-f]{32}$", data.GetProperty ("session_id").GetString ());
		return data;
	}

	/// <summary>
	/// All tests share this collector, and building it on first use of the class starts the JVM.
	/// </summary>
	static readonly DataCollector_ collector = new (new BraintreeClient ());

	[Fact]
	public void CollectsWithARequest ()
	{
		var callback = new Callback ();
		collector.CollectDeviceData (Application.Context, new DataCollectorRequest (true), callback);
		var data = Data (callback);
		Assert.True (data.GetProperty ("location_consent").GetBoolean ());
		// A request carries no merchant id, so the key is absent rather than null.
		Assert.False (data.TryGetProperty ("merchant_id", out _));
	}

	[Fact]
	public void CollectsWithAMerchantId ()
	{
		var callback = new Callback ();
		// The quotes check that the id is escaped in the JSON and read back unchanged.
		collector.CollectDeviceData (Application.Context, "merchant \"7\"", callback);
		var data = Data (callback);
		Assert.Equal ("merchant \"7\"", data.GetProperty ("merchant_id").GetString ());
		Assert.False (data.GetProperty ("location_consent").GetBoolean ());
	}

	// From a thread of its own, which gets its own JNIEnv; each call makes a new session.
	[Fact]
	public void CollectsWithNeither ()
	{
		var first = new Callback ();
		var second = new Callback ();
		var thread = new Thread (() => {
			collector.CollectDeviceData (Application.Context, first);
			collector.CollectDeviceData (Application.Context, second);
		});
		thread.Start ();
		thread.Join ();
		Assert.False (Data (first).TryGetProperty ("merchant_id", out _));
		Assert.NotEqual (Data (first).GetProperty ("session_id").GetString (), Data (second).GetProperty ("session_id").GetString ());
	}

	[Fact]
	public void RequestsCallJava ()
	{
		var request = new DataCollectorRequest (true);
		Assert.True (request.HasUserLocationConsent);
		Assert.True (request.Component1 ());
		// Copy makes a separate Java object, so the handles differ.
		var copy = request.Copy (false)!;
		Assert.False (copy.HasUserLocationConsent);
		Assert.NotEqual (request.Handle, copy.Handle);
	}

	[Fact]
	public void ANullContextIsAnError ()
	{
		var callback = new Callback ();
		// A null context comes back through the callback as an error, not as a thrown exception.
		collector.CollectDeviceData (null, new DataCollectorRequest (false), callback);
		Assert.Null (callback.DeviceData);
		Assert.Contains ("context", callback.Error!.Message);
	}

	// Exceptions cross both ways: a Java one becomes a Java.Lang.Exception, a C# one thrown in a callback reaches
	// the caller through Java.
	[Fact]
	public void ExceptionsReachTheCaller ()
	{
		// A null request fails in Java, and Check clears the pending exception and throws it as
		// Java.Lang.Exception.
		Assert.Throws<Java.Lang.Exception> (() => collector.CollectDeviceData (Application.Context, (DataCollectorRequest?) null, new Callback ()));
		var callback = new Callback { Throw = new InvalidOperationException ("callback failed") };
		var error = Assert.Throws<Java.Lang.Exception> (() => collector.CollectDeviceData (Application.Context, new DataCollectorRequest (true), callback));
		// Dispatch unwraps TargetInvocationException, so the message is the callback's own.
		Assert.Equal ("callback failed", error.Message);
	}
}
