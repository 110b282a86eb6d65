/*
 * Lists the states the scraper reports; the controller shows a progress bar only for FetchingData.
 */
namespace ElviTec.Core
{
    public enum ScrapperStateType
    {
        Idle,
        FetchingData,
    }
}
