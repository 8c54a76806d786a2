namespace AppWin32
{
    /// <summary>
    /// Windows message numbers that the controls send to themselves.
    /// </summary>
    public enum WMessages
    {
        WM_SETFOCUS = 0x0007
    }
}
