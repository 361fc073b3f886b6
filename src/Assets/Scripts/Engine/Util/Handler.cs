/// <summary>
/// Void callback delegates taking zero to three typed arguments.
/// </summary>
public delegate void Handler();
public delegate void Handler<T1>(T1 arg1);
public delegate void Handler<T1, T2>(T1 arg1, T2 arg2);
public delegate void Handler<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3);
