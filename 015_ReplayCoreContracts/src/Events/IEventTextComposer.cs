/*
 * Fills a message template from an event, an object or a name-to-value dictionary. TryComposeText
 * returns success as a bool and puts the text in an out parameter, and IsTemplateValid checks a
 * template on its own.
 */
using System.Collections.Generic;

namespace Replay.Core.Contracts.Events
{
    public interface IEventTextComposer
    {
        string ComposeText(string messageTemplate, IEvent eventObject);
        string ComposeText(string messageTemplate, object instance);
        string ComposeText(string messageTemplate, IDictionary<string, object> objects);
        bool TryComposeText(string messageTemplate, IDictionary<string, object> objects, out string message);
        bool IsTemplateValid(string messageTemplate);
    }
}
