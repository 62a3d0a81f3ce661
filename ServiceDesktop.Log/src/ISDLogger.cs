using ServiceDesktop.Log;

/// <summary>
/// The older logging front end, called as global::ISDLogger; it writes to the same log as
/// ServiceDesktop.Log.Logger.
/// </summary>
public static class ISDLogger
{
    public static void Write2Log(string title, string message)
    {
        Logger.Info(title + " " + message);
    }

    public static void Info(string message)
    {
        Logger.Info(message);
    }

    public static void Error(string message)
    {
        Logger.Error(message);
    }

    public static void Error(string title, string message)
    {
        Logger.Error(title + " " + message);
    }
}
