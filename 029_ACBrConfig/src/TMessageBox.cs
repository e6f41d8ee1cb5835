namespace ACBrConfig
{
    /// <summary>
    /// Message box of the ACBr settings screens. FrmTerminalConfigLocal imports it under this
    /// name and calls none of its members, so it has none.
    /// </summary>
    public static class TMessageBox
    {
    }
}
