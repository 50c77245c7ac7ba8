namespace Replay.Core.Contracts.Events
{
    /// <summary>
    /// Interface for templated messages service.
    /// </summary>
    public interface ITemplatedMessagesBuilder
    {
        /// <summary>
        /// Build event message with templates replace by event values.
        /// </summary>
        /// <param name="eventObject">Event object that contains data for for templates</param>
        /// <param name="messageTemplate">Template value for event message</param>
        /// <returns>Replaced template for message text</returns>
        string BuildEventMessage(IEvent eventObject, string messageTemplate);

        /// <summary>
        /// Test if given string is valid template
        /// </summary>
        /// <param name="messageTemplate">Template/string for test</param>
        /// <returns>True if given message template is valid</returns>
        bool IsTemplateValid(string messageTemplate);
    }
}
