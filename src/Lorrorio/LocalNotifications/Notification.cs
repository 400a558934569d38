namespace Lorrorio.LocalNotifications
{
    /// <summary>
    /// A notification shown by the device after Delay seconds; posting another with the same Id
    /// replaces it.
    /// </summary>
    public class Notification
    {
        public int Id;
        public string Title;
        public string Message;

        /// <summary>
        /// Seconds from posting to showing.
        /// </summary>
        public int Delay;

        /// <summary>
        /// The number the app icon shows with it; 0 leaves the badge alone.
        /// </summary>
        public int IconBadgeNumber;
    }
}
