// Stand-in for the Android host's android.content.Context: a plain class that an app's context is made from.
package android.content;

public class Context {
}
