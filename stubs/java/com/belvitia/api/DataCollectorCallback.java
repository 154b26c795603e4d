// Stand-in for the Java library's com.belvitia.api.DataCollectorCallback, written from the binding's signatures alone.
package com.belvitia.api;

public interface DataCollectorCallback {
	void onResult (String deviceData, Exception error);
}
