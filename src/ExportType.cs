/*
 * Two export choices; default(ExportType) is AllRaces, value 0.
 */
namespace ElviTec
{
    public enum ExportType
    {
        AllRaces,
        AustralianRaces
    }
}
