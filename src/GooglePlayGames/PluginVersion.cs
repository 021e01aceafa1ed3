/*
 * Holds the plugin's version values as compile-time constants, with VersionKey taking the same
 * value as VersionKeyU5.
 */
using UnityEngine;

namespace GooglePlayGames {
public class PluginVersion {

    public const string VersionKeyCPP = "00911";
    public const string VersionKeyU5 = "00915";
    public const int VersionInt = 2325;
    public const string VersionString = "0.9.15";
    public const string VersionKey = VersionKeyU5;
    public const int MinGmsCoreVersionCode = 0;
}
}
