// Stand-in for the Java library's com.belvitia.api.BraintreeClient, written from the binding's signatures alone.
package com.belvitia.api;

public class BraintreeClient {
	public BraintreeClient () {
	}
}
