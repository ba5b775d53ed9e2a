// Stand-in for Prime31's PlayGameServices (Google Play Games plugin for Android). There is no
// Google account here: sign-in never happens and there is no auth token.
namespace Prime31
{
    public static class PlayGameServices
    {
        /// <summary>Starts Google sign-in: nobody signs in here.</summary>
        public static void authenticate() { }

        public static void signOut() { }

        /// <summary>The signed-in user's token for SCOPE: none (empty), as nobody is signed in.</summary>
        public static string getAuthToken(string scope) { return string.Empty; }
    }
}
