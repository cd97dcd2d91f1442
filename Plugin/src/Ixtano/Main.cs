namespace Plugin.Ixtano
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Дирижер бизнес-сценариев плагина.
    /// </summary>
    public static class Main
    {
        /// <summary>
        /// Создает и запускает бизнес-сценарии, складывая их подписки в стек.
        /// </summary>
        /// <remarks>Бизнес-сценариев пока нет, запускать нечего</remarks>
        public static void Run(Stack<IDisposable> subscriptions)
        {
        }

        /// <summary>
        /// Останавливает бизнес-сценарии.
        /// </summary>
        public static void Stop()
        {
        }
    }
}
