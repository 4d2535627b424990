// Replacement for the Messenger message bus that the scripts talk on (an outside script no registry
// serves): listeners by message name and argument types; a broadcast that no one hears does nothing.
using System;
using System.Collections.Generic;

public static class Messenger {
	static readonly Dictionary<(string, Type), Delegate> listeners = new Dictionary<(string, Type), Delegate> ();

	internal static void Add (string name, Delegate listener) {
		listeners.TryGetValue ((name, listener.GetType ()), out var all);
		listeners[(name, listener.GetType ())] = Delegate.Combine (all, listener);
	}

	internal static void Remove (string name, Delegate listener) {
		if (listeners.TryGetValue ((name, listener.GetType ()), out var all))
			listeners[(name, listener.GetType ())] = Delegate.Remove (all, listener);
	}

	internal static T Get<T> (string name) where T : Delegate =>
		listeners.TryGetValue ((name, typeof (T)), out var all) ? (T)all : null;

	public static void AddListener (string name, Action listener) => Add (name, listener);
	public static void RemoveListener (string name, Action listener) => Remove (name, listener);
	public static void Broadcast (string name) => Get<Action> (name)?.Invoke ();
}

public static class Messenger<T> {
	public static void AddListener (string name, Action<T> listener) => Messenger.Add (name, listener);
	public static void RemoveListener (string name, Action<T> listener) => Messenger.Remove (name, listener);
	public static void Broadcast (string name, T arg) => Messenger.Get<Action<T>> (name)?.Invoke (arg);
}

public static class Messenger<T, U> {
	public static void AddListener (string name, Action<T, U> listener) => Messenger.Add (name, listener);
	public static void RemoveListener (string name, Action<T, U> listener) => Messenger.Remove (name, listener);
	public static void Broadcast (string name, T arg1, U arg2) => Messenger.Get<Action<T, U>> (name)?.Invoke (arg1, arg2);
}

public static class Messenger<T, U, V> {
	public static void AddListener (string name, Action<T, U, V> listener) => Messenger.Add (name, listener);
	public static void RemoveListener (string name, Action<T, U, V> listener) => Messenger.Remove (name, listener);
	public static void Broadcast (string name, T arg1, U arg2, V arg3) => Messenger.Get<Action<T, U, V>> (name)?.Invoke (arg1, arg2, arg3);
}
