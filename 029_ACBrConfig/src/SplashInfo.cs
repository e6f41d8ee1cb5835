namespace ACBrConfig
{
    /// <summary>What a ShowInfo call changes on the wait form.</summary>
    public enum SplashInfo
    {
        WaitCaption
    }
}
