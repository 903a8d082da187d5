/*
 * Extends the status holder with public string fields carrying login callback data.
 */
namespace Assets.MibelorSdk.Bean
{
    class LoginCallbackBean : BaseBean
    {
        public string adult;
        public string bind;
        public string channelNo;
        public string game;
        /// <summary>
        /// Held as a string, not a bool.
        /// </summary>
        public string isGuest;
        public string memo;
        public string registTime;
        public string token;
        public string userId;
    }
}
