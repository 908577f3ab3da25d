/// <summary>
/// The kind of a setting; every setting is a list mode toggle.
/// </summary>
public enum SettingKind
{
    ListMode
}
