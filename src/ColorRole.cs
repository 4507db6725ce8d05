/// <summary>
/// Text roles that ThemeHelper gives a colour and a font.
/// </summary>
public enum ColorRole
{
    Title,
    Header1,
    Header,
    Note1,
    Note,
    Normal,
    Body,
    Accent,
    LightBlue,
    DarkBlue
}
