using System;
using System.Collections.Generic;
using System.Management;
using Replay.Common.Contracts.WmiApi.Environment;

namespace Replay.Common.Contracts.WmiApi
{
    /// <summary>
    /// Provides low-level WMI API allowing to access/manage machine over WMI
    /// </summary>
    public interface IWmi
    {
        /// <summary>
        /// Host name this <see cref="IWmi"/> service handles WMI for
        /// </summary>
        string HostName { get; }

        /// <summary>
        /// User name
        /// </summary>
        string UserName { get; }

        /// <summary>
        /// Password for <see cref="UserName"/>
        /// </summary>
        string Password { get; }

        /// <summary>
        /// Provides indication of localhost scenario
        /// </summary>
        bool IsLocalhost { get; }

        /// <summary>
        /// Provides ability to check WMI connection establishment
        /// </summary>
        ManagementScope Scope { get; }

        /// <summary>
        /// Allows to establish connection with <see cref="ManagementScope"/>
        /// </summary>
        /// <returns><code>true</code> if management scope is connected, otherwise <see langword="false" /></returns>
        bool Connect();

        /// <summary>
        /// Invoke non-static method
        /// </summary>
        /// <param name="className">Class name of the object to call non-static method. 
        /// More detailed information in <see cref="IWmiWrapper.FindManagementObject" /> remarks</param>
        /// <param name="methodName">Method name which will be invoked by WMI service</param>
        /// <param name="invokeParameters">Invocation parameters</param>
        /// <returns>Result object</returns>
        /// <exception cref="WmiInvokeException">WMI invocation error</exception>
        /// <exception cref="ManagementException">WMI class not found</exception>
        object InvokeInstance(string className, string methodName, params object[] invokeParameters);

        /// <summary>
        /// Invoke non-static method
        /// </summary>
        /// <returns>Result object</returns>
        object InvokeInstance(string className, string methodName, IDictionary<string, object> invokeParameters);

        /// <summary>
        /// Invoke WMI method, use for static methods, if possible
        /// </summary>
        /// <param name="className">Class name of the object on which method invocation will be performed</param>
        /// <param name="methodName">Method name which will be invoked by WMI service</param>
        /// <param name="invokeParameters">Invocation parameters</param>
        /// <returns>Result object</returns>
        /// <exception cref="WmiInvokeException">WMI invocation error</exception>
        /// <exception cref="ManagementException">WMI class not found</exception>
        object Invoke(string className, string methodName, IDictionary<string, object> invokeParameters);

        /// <summary>
        /// Executes WMI query and converts results into specified type
        /// </summary>
        /// <typeparam name="T">Type of destination objects</typeparam>
        /// <param name="query">Query to perform</param>
        /// <param name="initializeFunc">Function which allows to convert current <see cref="ManagementObject"/>
        /// to type <see cref="T"/></param>
        /// <param name="logException">Optional. Indicates if base exception should be logged automatically.
        /// true by default</param>
        /// <returns><see cref="ManagementObject"/> list converted into type <see cref="T"/></returns>
        IEnumerable<T> ExecuteQuery<T>(string query, Func<ManagementBaseObject, T> initializeFunc, bool logException = true);

        /// <summary>
        /// Invoke WMI method, use for static methods, if possible
        /// </summary>
        /// <param name="className">Class name of the object on which method invocation will be performed</param>
        /// <param name="methodName">Method name which will be invoked by WMI service</param>
        /// <param name="invokeParameters">Invocation parameters</param>
        /// <returns>Result object</returns>
        /// <exception cref="WmiInvokeException">WMI invocation error</exception>
        /// <exception cref="ManagementException">WMI class not found</exception>
        object Invoke(string className, string methodName, params object[] invokeParameters);

        /// <summary>
        /// Invokes COM object by class name
        /// </summary>
        /// <param name="className">Class name of the object on which method invocation will be performed</param>
        /// <param name="methodName">Method name which will be invoked by WMI service</param>
        /// <param name="invokeParameters">Invocation parameters</param>
        /// <returns>Invocation result</returns>
        /// <exception cref="WmiInvokeException">WMI invocation error</exception>
        /// <exception cref="ManagementException">WMI class not found</exception>
        /// <exception cref="COMException">WMI class not found</exception>
        object InvokeObject(string className, string methodName, params object[] invokeParameters);

        /// <summary>
        /// Create WMI object and invoke corresponding method
        /// </summary>
        /// <param name="className">Class name</param>
        /// <param name="methodName">Method name</param>
        /// <param name="parameters">Method invocation parameters</param>
        /// <returns>Method invocation result</returns>
        object InvokeObject(string className, string methodName, IDictionary<string, object> parameters);

        /// <summary>
        /// Invokes method on provided <see cref="ManagementObject"/>
        /// </summary>
        /// <param name="managementObject">Managed object, which contains method</param>
        /// <param name="methodName">Method name which will be invoked by WMI service</param>
        /// <param name="invokeParameters">Invocation parameters</param>
        /// <returns>Method invocation result. It can be null</returns>
        ManagementBaseObject InvokeObject(ManagementObject managementObject, string methodName, ManagementBaseObject invokeParameters);

        /// <summary>
        /// Invokes method on provided <see cref="ManagementObject"/> with no return value
        /// </summary>
        /// <param name="managementObject">Managed object, which contains method</param>
        /// <param name="methodName">Method name which will be invoked by WMI service</param>
        /// <param name="invokeParameters">Invocation parameters</param>
        void InvokeMethod(ManagementObject managementObject, string methodName, ManagementBaseObject invokeParameters);

        /// <summary>
        /// Retrieves method parameters for real method call
        /// </summary>
        /// <param name="managementObject">Management object which contains method</param>
        /// <param name="methodName">Method name which for which we are getting invocation parameters</param>
        /// <returns>Instance of <see cref="ManagementBaseObject" /> with proper parameters for specified method</returns>
        ManagementBaseObject GetMethodParameters(ManagementObject managementObject, string methodName);

        /// <summary>
        /// Returns first WMI object for specified class or <code>null</code> when object of specified type is not found
        /// </summary>
        /// <param name="className">WMI class name</param>
        /// <returns>Instance of first <see cref="ManagementObject" /> object or <code>null</code></returns>
        /// <remarks>
        /// Be aware, method 'FindManagementObject' creates service class (e.g.: if class name is ABC,
        /// it creates service named ABCService which contains all static methods of class ABC)
        /// So, all non-static methods must be called on ABC but not on ABCService. E.g.: 
        /// <code>
        /// var oAuthWmiObject = ip.FindManagementObject("Win32_Share");
        /// _wmi.InvokeMethod(oAuthWmiObject, "StopSharing", null);
        /// </code>
        /// </remarks>
        ManagementObject FindManagementObject(string className);

        /// <summary>
        /// Allows to create managed class <see cref="ManagementClass" />
        /// </summary>
        /// <param name="className">Managed class name</param>
        /// <param name="parameters">Parameters values</param>
        /// <returns>Managed class of <see cref="ManagementClass" /></returns>
        ManagementClass CreateManagementClass(string className, IDictionary<string, object> parameters);

        /// <summary>
        /// Creates managed object instance of <see cref="ManagementObject" /> by managed class name
        /// </summary>
        /// <param name="className">Managed class name</param>
        /// <returns>Managed object of <see cref="ManagementObject" /></returns>
        ManagementObject CreateManagementClassInstance(string className);

        /// <summary>
        /// Fills in parameters of the Method to invoke
        /// </summary>
        /// <param name="invokeParameters">Method on WMI object</param>
        /// <param name="parameters">Parameters to fill in</param>
        void FillInvocationParameters(ManagementBaseObject invokeParameters, IDictionary<string, object> parameters);

        /// <summary>
        /// Executes WMI query
        /// </summary>
        /// <param name="query">Query to perform</param>
        /// <param name="initializeFunc">Action on executing results, accessors for each <see cref="ManagementBaseObject" /></param>
        /// <param name="logException">Optional. Indicates if base exception should be logged automatically.
        /// true by default</param>
        /// <exception cref="COMException"></exception>
        void ExecuteQuery(string query, Action<ManagementBaseObject> initializeFunc, bool logException = true);

        /// <summary>
        /// Executes WMI query
        /// </summary>
        /// <param name="query">Query to perform</param>
        /// <param name="action">Action on executing results, all <see cref="ManagementObject"/></param>
        /// <param name="logException">Optional. Indicates if base exception should be logged automatically.
        /// true by default</param>
        /// <exception cref="COMException"></exception>
        void ExecuteQuery(string query, Action<ManagementObjectCollection> action, bool logException = true);

        /// <summary>
        /// Executes WMI query
        /// </summary>
        /// <param name="query">Query to perform</param>
        /// <param name="logException">Optional. Indicates if base exception should be logged automatically.
        /// true by default</param>
        /// <returns><see cref="ManagementObject"/> list</returns>
        /// <exception cref="COMException"></exception>
        IEnumerable<ManagementObject> ExecuteQuery(string query, bool logException = true);

        /// <summary>
        /// Returns number of objects from query
        /// </summary>
        /// <remarks>Use this only when you only need the count and nothing else. This function doesn't return objects,
        /// so is much faster</remarks>
        int CountObjects(string query, bool logException = true);

        /// <summary>
        /// Returns whether the query returns any object
        /// </summary>
        /// <remarks>Use this only when you only need the count and nothing else. This function doesn't return objects,
        /// so is much faster</remarks>
        bool IsAnyObject(string query, bool logException = true);

        /// <summary>
        /// Returns a textual representation of the managed object.
        /// </summary>
        /// <param name="managementObject">Managed object to obtain string representation</param>
        /// <param name="textFormat">Represents formats for text representation of managed objects, paths and queries</param>
        string GetText(ManagementObject managementObject, TextFormat textFormat = TextFormat.CimDtd20);

        /// <summary>
        /// Retrieves an instance of the Msvm_ResourceAllocationSettingData default resource.
        /// </summary>
        /// <param name="resourceType">Enumerated value that identifies a resource type.</param>
        /// <param name="resourceSubtype">Subtype of the resource.</param>
        /// <param name="otherResourceType">Only valid if <paramref name="resourceType" /> is ResourceType.Other. Specifies an
        /// embedded instance of Msvm_AllocationCapabilities that specifies the type of resource the
        /// Resource Allocation Setting data describes. This parameter must specify a value or the method fails.</param>
        /// <returns>Instance of <see cref="ManagementClass" />Msvm_ResourceAllocationSettingData that represents the
        /// default resource setting.</returns>
        ManagementObject GetResourceAllocationSettingDataDefault(ushort resourceType, string resourceSubtype, string otherResourceType);

        /// <summary>
        /// Waits for a job to complete.
        /// </summary>
        /// <param name="job">The job.</param>
        void WaitJobToComplete(ManagementObject job);

        /// <summary>
        /// Get <see cref="ManagementObject" /> by path
        /// </summary>
        /// <param name="path">path</param>
        /// <returns></returns>
        ManagementObject GetManagementObject(string path);
    }
}
