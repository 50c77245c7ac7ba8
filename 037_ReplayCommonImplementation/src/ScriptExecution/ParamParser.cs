/*
 * Turns named parameter values into shell export lines through registered callbacks. A callback
 * registered for a type is used only when the value's runtime type matches it exactly. Otherwise
 * the untyped callbacks are tried in the order they were added, and the first non-null result
 * wins.
 */
using Replay.Logging;
using System;
using System.Collections.Generic;

namespace Replay.Common.Implementation.ScriptExecution
{
    internal class ParamParser
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        private readonly Dictionary<Type, Func<string, object, string>> _typesDict;
        private readonly List<Func<string, object, string>> _commonParsesList;

        public ParamParser()
        {
            _typesDict = new Dictionary<Type, Func<string, object, string>>();
            _commonParsesList = new List<Func<string, object, string>>();
        }

        public void Add(Type key, Func<string, object, string> callback)
        {
            // Dictionary.Add throws if the type already has a callback.
            _typesDict.Add(key, callback);
        }

        public void Add(Func<string, object, string> callback)
        {
            _commonParsesList.Add(callback);
        }

        public string TryParse(string name, object param)
        {
            // Empty names and null values throw ArgumentException before any callback runs.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Error parsing script params: Got empty parameter name");
            }

            if (param == null)
            {
                throw new ArgumentException($"Parsing error: Param {name} can not be null");
            }

            Func<string, object, string> parse;
            string export = null;

            if (_typesDict.TryGetValue(param.GetType(), out parse))
            {
                // A typed callback's result is final even when it is null; the untyped list is not
                // tried in that case.
                export = parse(name, param);
            }
            else
            {
                foreach (var item in _commonParsesList)
                {
                    export = item(name, param);
                    if (export != null)
                    {
                        break;
                    }
                }
            }

            // Null means no callback produced a line. It is logged as a warning and returned to
            // the caller.
            if (export == null)
            {
                _logger.Warn("Parameter of type: {0} does not supported in current implementation", param.GetType().ToString());
            }

            return export;
        }
    }
}
