/*
 * Holds the plugin's fixed identifier, display name and version strings.
 */
namespace EndCape;

public static class PluginInfo
{
    public const string PLUGIN_GUID = "EndCape";
    public const string PLUGIN_NAME = "EndCape";
    public const string PLUGIN_VERSION = "1.0.0";
}
