/*
 * Two enums with matching names and values, so a cast between them keeps each same-named member.
 */
namespace ClassLib_Utilities
{
    public enum TabPreferences
    {
        NoTabsNoColor = 0,
        INIColorsA = 1,
        INIColorsB = 2,
        INIColorsC = 3,
    }

    public enum TrayColorScheme
    {
        NoTabsNoColor = 0,
        INIColorsA = 1,
        INIColorsB = 2,
        INIColorsC = 3,
    }
}
