#if (UNITY_ANDROID || (UNITY_IPHONE && !NO_GPGS) || UNITY_WSA_10_0 || UNITY_WIN)
namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Utility class useful when you are implementing <c>IPlatformConfiguration</c>.
    /// </summary>
    public class CommonTypesUtil
    {
        /// <summary>
        /// Determines if the specified response status indicates success.
        /// </summary>
        /// <returns><c>true</c>, if status is success, <c>false</c> otherwise.</returns>
        /// <param name="status">Status.</param>
        public static bool StatusIsSuccess(ResponseStatus status)
        {
            return (int)status > 0;
        }
    }
}
#endif
