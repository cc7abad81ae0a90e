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
