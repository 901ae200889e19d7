/// <summary>
/// Void delegates with no argument or one typed argument, used as callbacks.
/// </summary>
public delegate void Callback();

public delegate void Callback<T>(T arg);
