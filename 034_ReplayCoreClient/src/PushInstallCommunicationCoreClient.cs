/*
 * Acts as the client-side proxy for the push-install communication service. Each operation either
 * dispatches straight to the IPushInstallCommunication contract in memory or sends an HTTP request
 * built from a URI template under the pushinstallcomm/ address. Every method follows the same
 * path: it fills the template's named slots with encoded arguments, builds a positional list of
 * the raw values, picks the transport from DoInMemoryCalls, and brackets the call with a
 * StartMark/EndMark pair on the current web performance logger. Synchronous methods return the
 * result directly, while the Start methods return the service task and close the mark in a
 * continuation. The Cached variants pass a known ETag and go over HTTP only.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Runtime.Serialization.Json;
using Microsoft.Http;

using Replay.Profiling;

using WCFClientBase;

namespace Replay.Core.Client
{
  /// <summary>
  /// ClientBase receives the already combined service URI, and every template below is resolved
  /// against that Uri property rather than the base address given to the constructor.
  /// </summary>
  public class PushInstallCommunicationCoreClient : WCFClientBase.ClientBase, IPushInstallCommunicationCoreClient
  {

    #region IClient

    /// <summary>
    /// The constructor for this client. This is marked as internal so that only the other
    /// core clients can instantiate it.
    /// </summary>
    /// <param name="clientProxy">The websession</param>
    /// <param name="uri">The base URI for this client</param>
    internal PushInstallCommunicationCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : base(clientProxy, new Uri(uri, "pushinstallcomm/"))
    {
      this.DoInMemoryCalls = doInMemoryCalls;
      this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
    }

    public void ResetConnection()
    {
      // Passes this client's combined pushinstallcomm/ URI, not the raw base URI, so the reset
      // targets this service's address.
      ResetConnection(this.Uri);
    }
    
    #endregion

    #region IPushInstallCommunication

    public void SetInstallationProgress( string jobId,
                                         string messageType,
                                         string progress,
                                         string message)
    {

      // Each argument fills one path segment, and the POST below is sent with no body argument, so
      // every value, including the free-text message, travels in the URL.
      UriTemplate uriTemplate = new UriTemplate( "setProgress/jobs/{jobId}/{messageType}/{progress}/{message}" );
      
      NameValueCollection uriParameters = new NameValueCollection();
      // Only the template values go through ParameterEncoder.Encode, and the names must match the
      // braces in the template because BindByName looks them up by name.
      uriParameters.Add( "jobId", ParameterEncoder.Encode( jobId ) );
      uriParameters.Add( "messageType", ParameterEncoder.Encode( messageType ) );
      uriParameters.Add( "progress", ParameterEncoder.Encode( progress ) );
      uriParameters.Add( "message", ParameterEncoder.Encode( message ) );

      // The in-memory path receives the raw, unencoded values as a positional list, so their order
      // has to follow the contract method's parameters: jobId, messageType, progress, message.
      var methodParameters = new List<object>();
      methodParameters.Add( jobId );
      methodParameters.Add( messageType );
      methodParameters.Add( progress );
      methodParameters.Add( message );

      // With DoInMemoryCalls set, the contract is named by its full type name and method name and
      // no URI is bound; otherwise the bound template URI is sent as a POST.
      if (this.DoInMemoryCalls)
      {
        var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
        // A fresh GUID tag is made only when the current logger is a
        // WebPerformanceLoggerImplementation, and any other logger gets an empty tag; the same tag
        // goes to StartMark and EndMark so the two calls pair up.
        string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallCommunication.SetInstallationProgress()");
        this.ExecuteInMemoryServiceCall( typeof(Replay.Core.Contracts.PushInstall.IPushInstallCommunication).FullName, "SetInstallationProgress", methodParameters );
        performanceLogger.EndMark(tag);

      }
      else
      {
        var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
        string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallCommunication.SetInstallationProgress()");
        // BindByName combines the client's Uri with the template, so base .../pushinstallcomm/ and
        // encoded values J, T, P, M give .../pushinstallcomm/setProgress/jobs/J/T/P/M.
        ExecuteServiceCall( uriTemplate.BindByName( Uri,uriParameters), "POST" );
        performanceLogger.EndMark(tag);
      }
    }

    /// <summary>
    /// Sends the same request as SetInstallationProgress, but returns the call's own task, so the
    /// caller awaits completion and observes its exceptions.
    /// </summary>
    public System.Threading.Tasks.Task StartSetInstallationProgress( string jobId,
                                                                     string messageType,
                                                                     string progress,
                                                                     string message )
    {

      UriTemplate uriTemplate = new UriTemplate( "setProgress/jobs/{jobId}/{messageType}/{progress}/{message}" );
      
      NameValueCollection uriParameters = new NameValueCollection();
      uriParameters.Add( "jobId", ParameterEncoder.Encode( jobId ) );
      uriParameters.Add( "messageType", ParameterEncoder.Encode( messageType ) );
      uriParameters.Add( "progress", ParameterEncoder.Encode( progress ) );
      uriParameters.Add( "message", ParameterEncoder.Encode( message ) );

      var methodParameters = new List<object>();
      methodParameters.Add( jobId );
      methodParameters.Add( messageType );
      methodParameters.Add( progress );
      methodParameters.Add( message );

      if (this.DoInMemoryCalls)
      {
        var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
        string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallCommunication.SetInstallationProgress()");
        var task = this.StartExecuteInMemoryServiceCall( typeof(Replay.Core.Contracts.PushInstall.IPushInstallCommunication).FullName, "SetInstallationProgress", methodParameters );
        // ContinueWith with default options runs once the task finishes in any state, so EndMark
        // follows success, fault or cancellation alike. The continuation itself is not returned,
        // so awaiting the result does not wait for the mark to close.
        task.ContinueWith((t) => performanceLogger.EndMark(tag));
        return task;

      }
      else
      {
        var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
        string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallCommunication.SetInstallationProgress()");
        var task = StartExecuteServiceCall( uriTemplate.BindByName( Uri,uriParameters), "POST" );
        task.ContinueWith((t) => performanceLogger.EndMark(tag));
        return task;
      }

    }
    /// <summary>
    /// Reads a job's status as an int with a GET to status/jobs/{jobId}; the single jobId fills
    /// both the template and the positional argument list.
    /// </summary>
    public int GetInstallationStatus( string jobId)
    {

      UriTemplate uriTemplate = new UriTemplate( "status/jobs/{jobId}" );
      
      NameValueCollection uriParameters = new NameValueCollection();
      uriParameters.Add( "jobId", ParameterEncoder.Encode( jobId ) );

      var methodParameters = new List<object>();
      methodParameters.Add( jobId );

      if (this.DoInMemoryCalls)
      {
        var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
        string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallCommunication.GetInstallationStatus()");
        // The in-memory result is read as an int, so the service must return an int here; any
        // other type throws an invalid cast.
        int result = this.ExecuteInMemoryServiceCall< int >( typeof(Replay.Core.Contracts.PushInstall.IPushInstallCommunication).FullName, "GetInstallationStatus", methodParameters );
        performanceLogger.EndMark(tag);
        return result;

      }
      else
      {
        var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
        string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallCommunication.GetInstallationStatus()");
        // Over HTTP the same int comes from ExecuteServiceCall<int> on the bound URI, with no
        // request body.
        int result = ExecuteServiceCall< int >( uriTemplate.BindByName( Uri,uriParameters), "GET" );
        performanceLogger.EndMark(tag);
        return result;
      }

    }
    /// <summary>
    /// Returns the task from whichever call is chosen, so its Result is the status itself and not
    /// the logging continuation.
    /// </summary>
    public System.Threading.Tasks.Task<int> StartGetInstallationStatus( string jobId )
    {

      UriTemplate uriTemplate = new UriTemplate( "status/jobs/{jobId}" );
      
      NameValueCollection uriParameters = new NameValueCollection();
      uriParameters.Add( "jobId", ParameterEncoder.Encode( jobId ) );

      var methodParameters = new List<object>();
      methodParameters.Add( jobId );

      if (this.DoInMemoryCalls)
      {
        var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
        string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallCommunication.GetInstallationStatus()");
        var task = this.StartExecuteInMemoryServiceCall< int >( typeof(Replay.Core.Contracts.PushInstall.IPushInstallCommunication).FullName, "GetInstallationStatus", methodParameters );
        task.ContinueWith((t) => performanceLogger.EndMark(tag));
        return task;

      }
      else
      {
        var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
        string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallCommunication.GetInstallationStatus()");
        var task = StartExecuteServiceCall< int >( uriTemplate.BindByName( Uri,uriParameters), "GET" );
        task.ContinueWith((t) => performanceLogger.EndMark(tag));
        return task;
      }

    }

    #region support for etag caching
    /// <summary>
    /// Goes over HTTP even when DoInMemoryCalls is set and passes knownETag along with the GET,
    /// returning the status wrapped in a CachedResponse&lt;int&gt;.
    /// </summary>
    public CachedResponse<int> CachedGetInstallationStatus( string jobId ,string knownETag)
    {

      UriTemplate uriTemplate = new UriTemplate( "status/jobs/{jobId}" );
      
      NameValueCollection uriParameters = new NameValueCollection();
      uriParameters.Add( "jobId", ParameterEncoder.Encode( jobId ) );

      var methodParameters = new List<object>();
      methodParameters.Add( jobId );

      var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
      string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
      // The mark name is the same as in GetInstallationStatus, so cached and uncached status reads
      // are logged under one label.
      performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallCommunication.GetInstallationStatus()");
      var result = ExecuteServiceCall< int >( uriTemplate.BindByName( Uri,uriParameters), "GET", knownETag );
      performanceLogger.EndMark(tag);
      return result;

    }
    /// <summary>
    /// Asynchronous form of the ETag read; the task handed back is the service call itself, and
    /// EndMark runs in its continuation once that task completes.
    /// </summary>
    public System.Threading.Tasks.Task<CachedResponse<int>> StartCachedGetInstallationStatus( string jobId, string knownETag )
    {

      UriTemplate uriTemplate = new UriTemplate( "status/jobs/{jobId}" );
      
      NameValueCollection uriParameters = new NameValueCollection();
      uriParameters.Add( "jobId", ParameterEncoder.Encode( jobId ) );

      var methodParameters = new List<object>();
      methodParameters.Add( jobId );
      {
        var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
        string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
        performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.PushInstall.IPushInstallCommunication.GetInstallationStatus()");
        var task = StartExecuteServiceCall< int >( uriTemplate.BindByName( Uri,uriParameters), "GET", knownETag );
        task.ContinueWith((t) => performanceLogger.EndMark(tag));
        return task;
      }

    }
    #endregion

    #endregion

  }
}
