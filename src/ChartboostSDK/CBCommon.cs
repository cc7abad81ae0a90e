/*
 * Declares three ChartboostSDK enums: level types numbered 1 to 5, click errors numbered 0 to 3,
 * and three status-bar behaviors.
 */
using UnityEngine;

namespace ChartboostSDK
{
    public enum CBLevelType {
        HIGHEST_LEVEL_REACHED = 1,
        CURRENT_AREA = 2,
        CHARACTER_LEVEL = 3,
        OTHER_SEQUENTIAL = 4,
        OTHER_NONSEQUENTIAL = 5
    }

    public enum CBClickError {
        UriInvalid = 0,
        UriUnrecognized, // 1
        AgeGateFailure,  // 2
        Internal         // 3
    }

    public enum CBStatusBarBehavior {
        Ignore, RespectButtons, Respect
    }
}
