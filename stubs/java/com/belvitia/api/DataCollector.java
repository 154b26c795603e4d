// Stand-in for the Java library's com.belvitia.api.DataCollector, written from the binding's signatures alone.
// It calls back before it returns, with a JSON object made for that call.
package com.belvitia.api;

import android.content.Context;
import java.util.UUID;

public class DataCollector {
	public DataCollector (BraintreeClient braintreeClient) {
	}

	@Deprecated
	public void collectDeviceData (Context context, DataCollectorCallback callback) {
		collect (context, null, false, callback);
	}

	@Deprecated
	public void collectDeviceData (Context context, String merchantId, DataCollectorCallback callback) {
		collect (context, merchantId, false, callback);
	}

	public void collectDeviceData (Context context, DataCollectorRequest request, DataCollectorCallback callback) {
		collect (context, null, request.getHasUserLocationConsent (), callback);
	}

	private static void collect (Context context, String merchantId, boolean locationConsent, DataCollectorCallback callback) {
		if (context == null) {
			callback.onResult (null, new IllegalArgumentException ("A context is needed to collect device data"));
			return;
		}
		StringBuilder data = new StringBuilder ("{\"session_id\":\"").append (UUID.randomUUID ().toString ().replace ("-", "")).append ('"');
		if (merchantId != null)
			data.append (",\"merchant_id\":\"").append (merchantId.replace ("\\", "\\\\").replace ("\"", "\\\"")).append ('"');
		callback.onResult (data.append (",\"location_consent\":").append (locationConsent).append ('}').toString (), null);
	}
}
