namespace Awesome.Iiko.ViewSession
{
    /// <summary>
    /// Сессия представлений плагина.
    /// </summary>
    public static class ViewSession
    {
        /// <summary>
        /// Открывает сессию представлений.
        /// </summary>
        /// <remarks>Представлений пока нет, открывать нечего</remarks>
        public static void Initialize()
        {
        }

        /// <summary>
        /// Закрывает сессию представлений.
        /// </summary>
        public static void Shutdown()
        {
        }
    }
}
