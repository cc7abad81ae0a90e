#if UNITY_ANDROID && !UNITY_5 || UNITY_ANDROID && UNITY_5 &&!UNITY_5_0&& !UNITY_5_1 || UNITY_ANDROID && UNITY_5 &&!UNITY_5_1&& !UNITY_5_0 || UNITY_ANDROID && UNITY_5 &&!UNITY_5_2&& !UNITY_5_0 || UNITY_ANDROID && UNITY_5 &&!UNITY_5_2&& !UNITY_5_0&& !UNITY_5_1 || UNITY_ANDROID && UNITY_5 &&!UNITY_5_0&& !UNITY_5_2 || UNITY_ANDROID && UNITY_5 &&!UNITY_5_1&& !UNITY_5_2 || UNITY_ANDROID && UNITY_5 &&!UNITY_5_1&& !UNITY_5_2&& !UNITY_5_0 || UNITY_ANDROID && UNITY_5 &&!UNITY_5_2&& !UNITY_5_1||UNITY_ANDROID && UNITY_5
namespace GooglePlayGames.Native
{
    /// <summary>
    /// Both state operations always throw NotImplementedException carrying the constructor's
    /// message, and the listener is never called.
    /// </summary>
    internal class UnsupportedAppStateClient : AppStateClient
    {
        private readonly string mMessage;

        internal UnsupportedAppStateClient(string message)
        {
            mMessage = OurUtils.Misc.CheckNotNull(message);
        }

        public void LoadState(int slot, BasicApi.OnStateLoadedListener listener)
        {
            throw new System.NotImplementedException(mMessage);
        }

        public void UpdateState(int slot, byte[] data,
            BasicApi.OnStateLoadedListener listener)
        {
            throw new System.NotImplementedException(mMessage);
        }
    }
}
#endif
