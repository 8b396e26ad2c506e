/// <summary>
/// What the version updater reports through the Messenger event "OnVersionUpdate".
/// </summary>
public enum VersionEventDefs
{
    GetNewVersion,
    Progress,
    Success,
    Error,
}
