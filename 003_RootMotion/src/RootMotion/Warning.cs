namespace RootMotion
{
    // Log things to console only once
    public static class Warning
    {

        /// <summary>
        /// Shared by both overloads and never reset here, so only the first message in the session
        /// is ever shown.
        /// </summary>
        public static bool logged = false;

        public delegate void Logger(string message);
        // Logs to console with a custom function
        public static void Log(string message, Warning.Logger logger, bool logInEditMode = false)
        {
            if (!logInEditMode && !UnityEngine.Application.isPlaying) return;
            if (logged) return;

            if (logger != null)
            {
                logger(message);
            }

            // Set even when logger is null, so a null logger still uses up the single message.
            logged = true;
        }

        // Logs to console with a lovely little orange warning icon at the right
        public static void Log(string message, UnityEngine.Transform context, bool logInEditMode = false)
        {
            if (!logInEditMode && !UnityEngine.Application.isPlaying) return;
            if (logged) return;

            UnityEngine.Debug.LogWarning(message, context);
            logged = true;
        }
    }
}
