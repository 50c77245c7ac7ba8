/*
 * Times each action invocation by running the inner invoker between a start and an end mark in the
 * "MVCPipeline" group, labelled "AI: " plus the action name. The inner invoker's result is
 * returned unchanged.
 */
using System;
using System.Globalization;
using System.Web.Mvc;
using Replay.Profiling;
using Replay.Profiling.Helpers.MVCHelpers;

namespace Replay.Profiling.Helpers.MVCHelpers
{
    public class WrappedActionInvoker : IActionInvoker
    {
        private IActionInvoker _actionInvoker;

        public WrappedActionInvoker(IActionInvoker actionInvoker)
        {
            _actionInvoker = actionInvoker;
        }

        public bool InvokeAction(ControllerContext controllerContext, string actionName)
        {
            var guid = Guid.NewGuid().ToString();
            WebPerformanceLogger.Current.StartMark(guid, "MVCPipeline", string.Format(CultureInfo.InvariantCulture, "AI: {0}", actionName));
            
            // If this throws, no end mark is added here; CloseAllMarks adds one when the log is
            // written.
            var invokedAction = _actionInvoker.InvokeAction(controllerContext, actionName);
            
            WebPerformanceLogger.Current.EndMark(guid);
            
            return invokedAction;
        }
    }
}
