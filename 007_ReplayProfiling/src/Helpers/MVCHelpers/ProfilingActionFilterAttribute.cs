/*
 * Records an "Action" start mark on the current request's logger before each MVC action, and a
 * matching end mark after it. The start's fresh GUID tag is not kept, so both sides build the same
 * "Area.Controller.Action " label from the route data and controller, and EndActionMark finds the
 * start by group and label.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;
using System.Web.Routing;

namespace Replay.Profiling.Helpers.MVCHelpers
{
    public class ProfilingActionFilterAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            var guid = Guid.NewGuid().ToString();
            var overAllApplicationRoute = GetOverAllRouteData(filterContext.RouteData, filterContext.ActionDescriptor, filterContext.Controller);
            WebPerformanceLogger.Current.StartMark(guid, "Action", overAllApplicationRoute);
        }

        /// <summary>
        /// Gets the over all application route data.
        /// </summary>
        private static string GetOverAllRouteData(RouteData routeData, ActionDescriptor actionDescriptor,
            ControllerBase controllerBase)
        {
            var dataTokens = routeData.DataTokens;
            // A missing or empty area token adds no prefix.
            var area = dataTokens.ContainsKey("area") && !string.IsNullOrEmpty(dataTokens["area"].ToString())
                ? dataTokens["area"] + "."
                : string.Empty;
            var controllerName = controllerBase.ToString().Split('.').Last() + ".";
            var actionName = actionDescriptor.ActionName;

            // The trailing space is part of the label. For example, area Admin, HomeController and
            // action Index give "Admin.HomeController.Index ".
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2} ", area, controllerName, actionName);
        }

        public override void OnActionExecuted(ActionExecutedContext filterContext)
        {
            var overAllApplicationRoute = GetOverAllRouteData(filterContext.RouteData, filterContext.ActionDescriptor, filterContext.Controller);
            WebPerformanceLogger.Current.EndActionMark(overAllApplicationRoute);
        }
    }
}
