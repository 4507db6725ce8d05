/// <summary>
/// Three-level enum, None, Optional and Required, numbered 0, 1 and 2.
/// </summary>
public enum RequirementLevel
{
    None,
    Optional,
    Required
}
