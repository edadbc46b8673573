/// <summary>
/// Shared configuration. Imported with `using static` by the battle code, which reads no member
/// of it yet.
/// </summary>
public static class ConfigHelper
{
}
