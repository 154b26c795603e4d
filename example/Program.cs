using System;
using Android.App;
using Com.Belvitia.Api;

// Collects device data as an app does: once with a request, once with a merchant id (the first argument).
var context = Application.Context;
var collector = new DataCollector_ (new BraintreeClient ());
var callback = new PrintingCallback ();
collector.CollectDeviceData (context, new DataCollectorRequest (true), callback);
#pragma warning disable CS0618
collector.CollectDeviceData (context, args.Length > 0 ? args [0] : "example-merchant", callback);

class PrintingCallback : Java.Lang.Object, IDataCollectorCallback
{
	public void OnResult (string? deviceData, Java.Lang.Exception? error)
	{
		Console.WriteLine (deviceData ?? error?.Message);
	}
}
