// Part of the Android runtime's stand-in (stubs/Mono.Android): the Java peer of a managed implementation of Java
// interfaces is a proxy whose calls go to the native dispatch method that the runtime registers.
package android.runtime;

import java.lang.reflect.InvocationHandler;
import java.lang.reflect.Method;
import java.lang.reflect.Proxy;

public final class ManagedInvocationHandler implements InvocationHandler {
	public static Object create (String interfaces) throws ClassNotFoundException {
		String[] names = interfaces.split (",");
		Class<?>[] types = new Class<?> [names.length];
		for (int i = 0; i < names.length; i++)
			types [i] = Class.forName (names [i].replace ('/', '.'));
		return Proxy.newProxyInstance (ManagedInvocationHandler.class.getClassLoader (), types, new ManagedInvocationHandler ());
	}

	public Object invoke (Object proxy, Method method, Object[] args) {
		dispatch (proxy, method.getName (), args);
		return null;
	}

	static native void dispatch (Object proxy, String name, Object[] args);
}
