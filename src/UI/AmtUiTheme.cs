namespace RALSATOR.UI
{
    /// <summary>
    /// Look of the console's tool strips, chosen by the host through ConsoleSetTheme.
    /// </summary>
    public enum AmtUiTheme : uint
    {
        Professional = 0,
        System = 1
    }
}
