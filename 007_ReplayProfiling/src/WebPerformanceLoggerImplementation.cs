/*
 * Collects timed start and end marks for one request and turns them into a text report. The
 * constructor registers the instance in HttpContext.Items, or in HttpRuntime.Cache under the
 * request id when there is no HttpContext; WebPerformanceLogger.Current looks in those same
 * places. StartMark, EndMark and EndActionMark append to one locked list, stamped from a shared
 * stopwatch. WriteLog stops the clock and applies the time threshold and route filters. It then
 * closes unmatched starts, runs FormatSummary and then FormatLog, sends the text to the logger as
 * a warning, and finally drops any cache entry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Routing;
using Replay.Logging;

namespace Replay.Profiling
{
    public class WebPerformanceLoggerImplementation : WebPerformanceLogger
    {
        /// <summary>
        /// Static, so the configured threshold is read once per process and shared by every
        /// instance.
        /// </summary>
        private static TimeSpan? _minRequestTime;
        private readonly List<Mark> _marks;
        private readonly Stopwatch _mainStopwatch;
        private readonly ILogger _logger;
        /// <summary>
        /// The report text opens with the separator written by the constructor, and WriteLog
        /// appends a closing one.
        /// </summary>
        private StringBuilder _output;
        private bool? _isIgnoredRoute;
        /// <summary>
        /// Stays null until CloseAllMarks sets it to true; after that, IsAllMarksClosed stops
        /// recounting marks.
        /// </summary>
        private bool? _isAllMarksClosed;
        private string _requestId;
        private bool _isStoredInHttpRuntime;

        internal WebPerformanceLoggerImplementation(string requestId)
        {
            _marks = new List<Mark>();
            _logger = LoggerFactory.Instance.GetCurrentClassLogger();
            _output = new StringBuilder();
            SeparateOutput();

            FormatLog = DefaultFormatLog;
            FormatSummary = DefaultFormatSummary;

            // The assignment records where the logger was stored, so WriteLog knows whether a
            // cache entry must be removed.
            if (_isStoredInHttpRuntime = HttpContext.Current == null)
            {
                HttpRuntime.Cache[requestId] = this;
            }
            else
            {
                HttpContext.Current.Items["WebPerformanceLogger"] = this;
            }
            
            _requestId = requestId;

            // The stopwatch starts last, so every mark time is measured from the end of
            // construction.
            _mainStopwatch = Stopwatch.StartNew();
        }

        public Func<List<Mark>, List<string>> FormatSummary { get; set; }

        public Func<List<Mark>, List<string>> FormatLog { get; set; }

        public Func<Dictionary<string, string>> MakeShortNamesCache { get; set; }

        /// <summary>
        /// Static and shared by all instances. It maps group names to short labels in the report,
        /// and MakeDefaultLines replaces a null value with an empty dictionary.
        /// </summary>
        public static Dictionary<string, string> ShortNamesCache { get; set; }

        /// <summary>
        /// Gets the min request time. This must be defined in web config, and represents the min request time considered to log it.
        /// </summary>
        /// <value>The min request time.</value>
        private static TimeSpan MinRequestTime
        {
            get
            {
                if (_minRequestTime == null)
                {
                    // A missing or unparsable setting yields TimeSpan.Zero, so every request then
                    // passes the threshold.
                    _minRequestTime = GetSettingFromConfigSafe<TimeSpan>("MinRequestTime");
                }

                return _minRequestTime.Value;
            }
        }

        /// <summary>
        /// Is all marks closed
        /// </summary>
        private bool IsAllMarksClosed
        {
            get
            {
                if (_isAllMarksClosed == null)
                {
                    // Only the totals of start and end marks are compared, not the pairs for each
                    // tag.
                    return _marks.Count(m => m.IsStartMark) == _marks.Count(m => !m.IsStartMark);
                }

                return _isAllMarksClosed.GetValueOrDefault();
            }
        }

        static WebPerformanceLoggerImplementation()
        {
            ShortNamesCache = DefaultMakeShortNamesCache();
        }

        public bool IsIgnoredRoute
        {
            get
            {
                if (_isIgnoredRoute != null)
                {
                    return _isIgnoredRoute.Value;
                }

                // Without an HttpContext, the route counts as not ignored, and nothing is cached,
                // so the check runs again next time.
                if (HttpContext.Current == null) return false;

                var routeData = RouteTable.Routes.GetRouteData(new HttpContextWrapper(HttpContext.Current));
                // No matching route, or a route registered through IgnoreRoute with a
                // StopRoutingHandler, counts as ignored.
                _isIgnoredRoute = routeData == null || routeData.RouteHandler is StopRoutingHandler;

                return _isIgnoredRoute.Value;
            }
        }

        public override void StartMark(string tag, string group, string additionalInfo = null)
        {
            lock (_marks)
            {
                // A null info is stored as an empty string, so the later Equals and PadRight calls
                // never see null.
                _marks.Add(new Mark
                {
                    Tag = tag,
                    Group = group,
                    ElapsedFromLoggingStart = _mainStopwatch.Elapsed,
                    IsStartMark = true,
                    AdditionalInfo = additionalInfo ?? string.Empty,
                });
            }
        }

        public override void EndMark(string tag)
        {
            lock (_marks)
            {
                // An unknown tag adds nothing. The end copies Group and AdditionalInfo from the
                // latest mark with this tag, and a repeated call adds another end.
                var mark = _marks.LastOrDefault(m => m.Tag == tag);

                if (mark != null)
                {
                    _marks.Add(new Mark
                    {
                        Tag = tag,
                        Group = mark.Group,
                        ElapsedFromLoggingStart = _mainStopwatch.Elapsed,
                        AdditionalInfo = mark.AdditionalInfo,
                    });
                }
            }
        }

        public override void EndActionMark(string additionalInfo)
        {
            lock (_marks)
            {
                // If no matching start exists, for example if a route value changed between
                // executing and executed, the end mark is dropped.
                var mark = _marks.LastOrDefault(m => m.Group.Equals("Action")
                                            && m.AdditionalInfo.Equals(additionalInfo)
                                            && m.IsStartMark);

                if (mark == null)
                {
                    return;
                }

                // The end reuses the start's GUID tag, so the pairing by tag in MakeDefaultLines
                // and CloseAllMarks finds it.
                _marks.Add(new Mark
                {
                    Tag = mark.Tag,
                    Group = mark.Group,
                    ElapsedFromLoggingStart = _mainStopwatch.Elapsed,
                    AdditionalInfo = additionalInfo,
                });
            }
        }

        public override void WriteLog()
        {
            // Should log?
            if (IsPerformanceLoggerEnabled)
            {
                // Stopping here makes the threshold check and the summary's Total Elapsed use the
                // same final time.
                _mainStopwatch.Stop();

                // Min request time
                if (_mainStopwatch.Elapsed >= MinRequestTime)
                {
                    // Ignored route
                    if (!IsIgnoredRoute || LogRequestsToIgnoredRoutes)
                    {
                        if (!IsAllMarksClosed)
                        {
                            CloseAllMarks();
                        }

                        if (FormatSummary != null)
                        {
                            var summaryLines = FormatSummary.Invoke(_marks);
                            if (summaryLines != null)
                            {
                                foreach (var line in summaryLines)
                                {
                                    _output.AppendLine(line);
                                }

                                _output.AppendLine();
                            }
                        }

                        if (FormatLog != null)
                        {
                            var defaultLines = FormatLog.Invoke(_marks);
                            if (defaultLines != null)
                            {
                                foreach (var line in defaultLines)
                                {
                                    _output.AppendLine(line);
                                }
                            }

                            _output.AppendLine();
                        }

                        SeparateOutput();

                        _logger.Warn(_output.ToString());
                    }
                }
            }

            // Runs even when logging is off or the request was filtered out, so the cache entry
            // does not outlive the request.
            if (_isStoredInHttpRuntime)
            {
                System.Web.HttpRuntime.Cache.Remove(_requestId);
            }
        }

        /// <summary>
        /// Makes one line per mark in the format:
        /// 
        /// [/]GROUP ADDITIONAL-INFO ^elapsed from start +elapsed since previous mark [*]
        /// 
        /// GROUP is the short name of the group, a leading / marks an end mark
        /// and * marks an automatically closed mark.
        /// </summary>
        public List<string> MakeDefaultLines()
        {
            lock (_marks)
            {
                var lines = new List<string>();

                if (!IsAllMarksClosed)
                {
                    // CloseAllMarks takes the same lock again; C# lock is reentrant, so this
                    // thread does not block itself.
                    CloseAllMarks();
                }

                int cacheMaxGroup;
                // Sets the group column width. With the default cache, the longest short name,
                // "HttpApp" with 7 characters, gives 8; without a cache, "ViewEngineRendering"
                // with 19 characters would give 20.
                if (ShortNamesCache == null)
                {
                    ShortNamesCache = new Dictionary<string, string>();
                    cacheMaxGroup = _marks.Max(m => m.Group.ToString(CultureInfo.InvariantCulture).Length) + 1;
                }
                else
                {
                    cacheMaxGroup = ShortNamesCache.Max(sc => sc.Value.ToString(CultureInfo.InvariantCulture).Length) + 1;
                }

                var sb = new StringBuilder();
                var additionalInfoWidth = -1;
                var elapsedWithChildrenWidth = -1;

                CalculateColumnsWidth(ref additionalInfoWidth, ref elapsedWithChildrenWidth);

                var previousElapsedFromLoggingStart = new TimeSpan(0);
                foreach (var mark in _marks)
                {
                    if (mark.IsStartMark)
                    {
                        // Single throws unless exactly one end mark carries this tag.
                        var endMarkForThisStartMark =
                            _marks.Single(m => m.Tag == mark.Tag && !m.IsStartMark);

                        // The duration is stored on both marks; for example, a start at 10 ms and
                        // an end at 35 ms both get 25 ms.
                        endMarkForThisStartMark.ElapsedWithChildren = mark.ElapsedWithChildren =
                            endMarkForThisStartMark.ElapsedFromLoggingStart - mark.ElapsedFromLoggingStart;
                    }
                    // Zero-length pairs are left out entirely. End marks already have their
                    // duration here, because their start comes earlier in the list.
                    if (mark.ElapsedWithChildren != new TimeSpan(0))
                    {
                        if (!mark.IsStartMark)
                        {
                            sb.Append("/");
                        }
                        var groupCached =
                            ShortNamesCache.ContainsKey(mark.Group)
                                ? ShortNamesCache[mark.Group]
                                : mark.Group;

                        // End lines pad the group column one character less, because "/" takes the
                        // first column. The "+" value is the time since the previous mark in the
                        // list, whether or not that mark was printed.
                        sb
                            .Append(groupCached.PadRight(mark.IsStartMark ? cacheMaxGroup : cacheMaxGroup - 1))
                            .Append(" ")
                            .Append((string.IsNullOrEmpty(mark.AdditionalInfo) ? string.Empty : mark.AdditionalInfo)
                                .PadRight(additionalInfoWidth))
                            .Append(" ^").Append(mark.ElapsedFromLoggingStart)
                            .Append(" +")
                            .Append(mark.ElapsedFromLoggingStart - previousElapsedFromLoggingStart)
                            .Append(mark.IsAutoClosed ? " * " : string.Empty);

                        lines.Add(sb.ToString());
                    }

                    sb.Clear();
                    // This is updated for skipped marks too, so the next "+" value is measured
                    // from them.
                    previousElapsedFromLoggingStart = mark.ElapsedFromLoggingStart;
                }

                return lines;
            }
        }

        private void CalculateColumnsWidth(ref int additionalInfoWidth, ref int elapsedWithChildrenWidth)
        {
            foreach (var m in _marks)
            {
                // Gives the width of the longest label. It relies on AdditionalInfo never being
                // null, which StartMark guarantees.
                var length = m.AdditionalInfo.ToString(CultureInfo.InvariantCulture).Length;
                if (length > additionalInfoWidth)
                {
                    additionalInfoWidth = length;
                }

                length = m.ElapsedWithChildren.ToString().Length;
                if (length > elapsedWithChildrenWidth)
                {
                    elapsedWithChildrenWidth = length;
                }
            }
        }

        public override IEnumerable<Mark> GetCurrentMarks()
        {
            lock (_marks)
            {
                // A copy is taken under the lock, so callers can enumerate it while new marks are
                // still being added.
                return _marks.ToList();
            }
        }

        /// <summary>
        /// Makes the short names cache.
        /// </summary>
        private static Dictionary<string, string> DefaultMakeShortNamesCache()
        {
            return new Dictionary<string, string>
            {
                { "WebHost", "H" },
                { "WebRequest", "WR" },
                { "HttpApplication", "HttpApp" },
                { "Action", "A" },
                { "WCF", "WCF" },
                { "ViewEngineFinding", "VF" },
                { "ViewEngineRendering", "VR" },
                { "MVCPipeline", "MVCP" },
            };
        }

        /// <summary>
        /// Ignores its argument. After WriteLog stops the stopwatch, the total shown is the final
        /// request time, followed by a row of ten dashes.
        /// </summary>
        private List<string> DefaultFormatSummary(List<Mark> marks)
        {
            if (!IsAllMarksClosed)
            {
                CloseAllMarks();
            }

            var lines = new List<string>();

            var elapsed = _mainStopwatch.Elapsed;
            lines.Add(string.Format(CultureInfo.InvariantCulture, "Total Elapsed: {0}", elapsed));

            lines.Add(new string('-', 10));

            return lines;
        }

        /// <summary>
        /// Ignores its argument and formats the instance's own mark list.
        /// </summary>
        private List<string> DefaultFormatLog(List<Mark> marks)
        {
            return MakeDefaultLines();
        }

        private void CloseAllMarks()
        {
            lock (_marks)
            {
                var unclosedMarks =
                    _marks.Where(m => _marks.Count(x => x.Tag == m.Tag) % 2 != 0).ToList();

                // One timestamp is used for all closures, so every auto-closed end shows the same
                // time.
                var closingElapsed = _mainStopwatch.Elapsed;
                foreach (var mark in unclosedMarks)
                {
                    _marks.Add(new Mark
                    {
                        Tag = mark.Tag,
                        Group = mark.Group,
                        ElapsedFromLoggingStart = closingElapsed,
                        AdditionalInfo = mark.AdditionalInfo,
                        IsAutoClosed = true,
                    });
                }

                _isAllMarksClosed = true;
            }
        }

        private void SeparateOutput()
        {
            _output.AppendLine(new string('=', 10));
        }
    }
}
