#if UNITY_ANDROID && !UNITY_5 || UNITY_ANDROID && UNITY_5 &&!UNITY_5_0&& !UNITY_5_1 || UNITY_ANDROID && UNITY_5 &&!UNITY_5_1&& !UNITY_5_0 || UNITY_ANDROID && UNITY_5 &&!UNITY_5_2&& !UNITY_5_0 || UNITY_ANDROID && UNITY_5 &&!UNITY_5_2&& !UNITY_5_0&& !UNITY_5_1 || UNITY_ANDROID && UNITY_5 &&!UNITY_5_0&& !UNITY_5_2 || UNITY_ANDROID && UNITY_5 &&!UNITY_5_1&& !UNITY_5_2 || UNITY_ANDROID && UNITY_5 &&!UNITY_5_1&& !UNITY_5_2&& !UNITY_5_0 || UNITY_ANDROID && UNITY_5 &&!UNITY_5_2&& !UNITY_5_1||UNITY_ANDROID && UNITY_5
namespace GooglePlayGames.Native
{
    internal interface AppStateClient
    {
        void LoadState(int slot, GooglePlayGames.BasicApi.OnStateLoadedListener listener);

        void UpdateState(int slot, byte[] data,
            GooglePlayGames.BasicApi.OnStateLoadedListener listener);
    }
}
#endif
