// Stand-in for the publisher's bridge to the Android side (gmTerminator.gm). There is no Android side here:
// every message throws, so the game's own catch paths run.
namespace gmTerminator
{
    public static class gm
    {
        public static void gmst_sendMsgToAndroid(string message, string value)
        {
            throw new System.PlatformNotSupportedException("no Android side: " + message + " " + value);
        }
    }
}
