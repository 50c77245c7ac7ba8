using System;
using System.ComponentModel.DataAnnotations;
using Replay.Core.Contracts.Transfer;
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Core.Contracts.BackgroundJobs
{
    /// <summary>
    /// Тип задачи в очереди
    /// </summary>
    public enum BackgroundJobKind
    {
        /// <summary>
        /// Пользовательская задача
        /// </summary>
        UserJob,

        /// <summary>
        /// Задача выполняемая сервисом
        /// </summary>
        ServiceJob
    }

    /// <summary>
    /// Флаги типа задачи в очереди
    /// </summary>
    [Flags]
    public enum BackgroundJobKindFlags
    {
        /// <summary>
        /// Пустой фильтр
        /// </summary>
        None = 0,

        /// <summary>
        /// Пользовательские задачи
        /// </summary>
        UserJob = 1,

        /// <summary>
        /// Задача выполняемая сервисом
        /// </summary>
        ServiceJob = 2,

        /// <summary>
        /// Все задачи
        /// </summary>
        All = UserJob | ServiceJob
    }

    /// <summary>
    /// Событие состояния задачи
    /// </summary>
    public enum BackgroundJobEventType
    {
        /// <summary>
        /// Задача была поставлена в очередь
        /// </summary>
        Queued,

        /// <summary>
        /// Выполнение задачи было задержано в связи с вызванными ошибками предыдущих задач
        /// </summary>
        Delayed,

        /// <summary>
        /// Выполнение задачи началось
        /// </summary>
        Started,

        /// <summary>
        /// Задача успешно выполнилась
        /// </summary>
        Succeeded,

        /// <summary>
        /// Выполнение задачи было отменено
        /// </summary>
        Canceled,

        /// <summary>
        /// При выполнении задачи возникли ошибки
        /// </summary>
        Failed
    }

    /// <summary>
    /// How a text filter matches job entries: as a regular expression, or as a plain substring.
    /// </summary>
    public enum BackgroundJobSearchMethod
    {
        /// <summary>
        /// Regex patterns are interpreted, so special characters in the search text change the
        /// match.
        /// </summary>
        Regex,
        /// <summary>
        /// Matches the text literally as a substring.
        /// </summary>
        SubstringOccurrence
    }
}
