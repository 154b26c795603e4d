// Stand-in for the Java library's com.belvitia.api.DataCollectorRequest, written from the binding's signatures alone.
package com.belvitia.api;

public final class DataCollectorRequest {
	private final boolean hasUserLocationConsent;

	public DataCollectorRequest (boolean hasUserLocationConsent) {
		this.hasUserLocationConsent = hasUserLocationConsent;
	}

	public boolean getHasUserLocationConsent () {
		return hasUserLocationConsent;
	}

	public boolean component1 () {
		return hasUserLocationConsent;
	}

	public DataCollectorRequest copy (boolean hasUserLocationConsent) {
		return new DataCollectorRequest (hasUserLocationConsent);
	}
}
