namespace CCWin.SkinControl
{
    /// <summary>
    /// Has only two values, 53 and 27; an unset value of 0 matches neither.
    /// </summary>
    public enum ChatListItemIcon
    {
        Large = 53,
        Small = 27
    }
}
