namespace Plugin.Ixtano
{
    /// <summary>
    /// Контекст плагина для бизнес-сценариев.
    /// </summary>
    public static class PluginContext
    {
        /// <summary>
        /// Инициализирует контекст плагина.
        /// </summary>
        /// <remarks>Контексту пока нечего хранить</remarks>
        public static void Initialize()
        {
        }
    }
}
