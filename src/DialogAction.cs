/// <summary>
/// What the find and replace dialog was closed with.
/// </summary>
public enum DialogAction
{
    find,
    change,
    askForString
}
