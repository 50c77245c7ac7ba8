/*
 * Decorates another view engine so that each view or partial lookup is timed as a
 * "ViewEngineFinding" mark labelled with the requested name. Each view that is found is wrapped in
 * a WrappedView, which times its rendering. ReleaseView is forwarded unchanged.
 */
using System;
using System.Web.Mvc;
using Replay.Profiling;
using Replay.Profiling.Helpers.MVCHelpers;

namespace Replay.Profiling.Helpers.MVCHelpers
{
    public class ProfilingViewEngine : IViewEngine
    {
        private readonly IViewEngine _wrapped;

        public ProfilingViewEngine(IViewEngine wrapped)
        {
            _wrapped = wrapped;
        }

        public ViewEngineResult FindPartialView(ControllerContext controllerContext, string partialViewName, bool useCache)
        {
            return Find(partialViewName, () => _wrapped.FindPartialView(controllerContext, partialViewName, useCache), true);
        }

        public ViewEngineResult FindView(ControllerContext controllerContext, string viewName, string masterName, bool useCache)
        {
            return Find(viewName, () => _wrapped.FindView(controllerContext, viewName, masterName, useCache), false);
        }

        public void ReleaseView(ControllerContext controllerContext, IView view)
        {
            _wrapped.ReleaseView(controllerContext, view);
        }


        private ViewEngineResult Find(string name, Func<ViewEngineResult> finder, bool isPartial)
        {
            var guid = Guid.NewGuid().ToString();

            WebPerformanceLogger.Current.StartMark(guid, "ViewEngineFinding", name);

            var result = finder.Invoke();

            WebPerformanceLogger.Current.EndMark(guid);

            // A failed lookup has no view and is returned as is, so its list of searched locations
            // still reaches MVC.
            if (result != null && result.View != null)
            {
                // The new result names this engine, so MVC's later ReleaseView call arrives here.
                result = new ViewEngineResult(new WrappedView(result.View, name, isPartial), this);
            }

            return result;
        }
    }
}
