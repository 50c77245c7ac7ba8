/*
 * Wraps a view found by ProfilingViewEngine so that its rendering is bracketed by
 * "ViewEngineRendering" start and end marks sharing a fresh GUID tag.
 */
using System;
using System.Text;
using System.Web.Mvc;
using Replay.Profiling;
using Replay.Profiling.Helpers.MVCHelpers;

namespace Replay.Profiling.Helpers.MVCHelpers
{
    public class WrappedView : IView
    {
        private readonly IView _wrapped;

        public WrappedView(IView wrapped, string name, bool isPartial)
        {
            _wrapped = wrapped;
            Name = name;
            IsPartial = isPartial;
        }

        public string Name { get; set; }

        public bool IsPartial { get; set; }

        public void Render(ViewContext viewContext, System.IO.TextWriter writer)
        {
            var guid = Guid.NewGuid().ToString();
            // For example, partial "_Menu" gives the label "Render partial: _Menu", while full
            // view "Index" gives "Render : Index".
            WebPerformanceLogger.Current.StartMark(guid, "ViewEngineRendering", new StringBuilder("Render ").Append(IsPartial ? "partial" : string.Empty).Append(": ").Append(Name).ToString());

            _wrapped.Render(viewContext, writer);

            WebPerformanceLogger.Current.EndMark(guid);
        }
    }
}
