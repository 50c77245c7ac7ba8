/*
 * Extends ServiceBase so a service can take the pre-shutdown control and set its own reported
 * state. It does both by reaching ServiceBase's private "status" field through reflection: it
 * reads the status object, changes one field in it, and writes the whole object back. Pre-shutdown
 * arrives as custom command 15 and is passed on to OnPreShutdown, which subclasses override.
 */
using System;
using System.ServiceProcess;
using System.Reflection;

namespace Replay.Common.Implementation.ServiceExtension
{
    public class ExtendedServiceBase : ServiceBase
    {
        protected static readonly TimeSpan StatusUpdateInterval = new TimeSpan(0, 0, 5);

        protected static readonly TimeSpan RequestTimeOnStatusUpdate = new TimeSpan(0, 0, 20);

        public const int ServiceControlPreShutdown = 15; /* SERVICE_CONTROL_PRESHUTDOWN */

        /// <summary>
        /// Reads ServiceBase's private statusHandle field by reflection and throws if the runtime's
        /// ServiceBase has no such field.
        /// </summary>
        private IntPtr StatusHandle
        {
            get
            {
                System.Reflection.FieldInfo statusHandle =
                    typeof(ServiceBase).GetField(
                        "statusHandle",
                        System.Reflection.BindingFlags.NonPublic |
                        System.Reflection.BindingFlags.Instance);

                if (statusHandle == null)
                    throw new InvalidOperationException("Unable to get service status handle.");

                return (IntPtr)statusHandle.GetValue(this);
            }
        }

        /// <summary>
        /// On an OS whose major version is below 6 this does nothing. Otherwise it ORs the accept
        /// flag into controlsAccepted, so flags already accepted stay set.
        /// </summary>
        public void EnablePreShutdownControl()
        {
            if (!IsPreShutdownSupported())
                return;

            object serviceStatus = this.GetReflectedServiceStatus();
            FieldInfo controlsAcceptedField = serviceStatus.GetType().GetField("controlsAccepted", BindingFlags.Public | BindingFlags.Instance);
            int currentFlags = (int)controlsAcceptedField.GetValue(serviceStatus);

            currentFlags |= 0x00000100; // SERVICE_ACCEPT_PRESHUTDOWN

            controlsAcceptedField.SetValue(serviceStatus, currentFlags);
            this.SetReflectedServiceStatus(serviceStatus);
        }

        /// <summary>
        /// The stateCode is stored in currentState exactly as given, with no check of its range.
        /// </summary>
        public void SetServiceState(int stateCode)
        {
            object serviceStatus = this.GetReflectedServiceStatus();
            FieldInfo currentStateField = serviceStatus.GetType().GetField("currentState", BindingFlags.Public | BindingFlags.Instance);
            if (currentStateField == null)
                throw new InvalidOperationException("Unable to get current state field info.");

            currentStateField.SetValue(serviceStatus, stateCode);
            this.SetReflectedServiceStatus(serviceStatus);
        }

        protected override void OnCustomCommand(int command)
        {
            // Command 15 runs OnPreShutdown before the base handling; every other command goes
            // straight to the base.
            if (command == ServiceControlPreShutdown)
                this.OnPreShutdown();

            base.OnCustomCommand(command);
        }

        protected virtual void OnPreShutdown()
        {
        }

        private object GetReflectedServiceStatus()
        {
            // Throws if ServiceBase in the running framework has no private "status" field.
            FieldInfo serviceStatusInfo = typeof(ServiceBase).GetField("status", BindingFlags.NonPublic | BindingFlags.Instance);
            if (serviceStatusInfo == null)
                throw new InvalidOperationException("Unable to get service status.");

            return serviceStatusInfo.GetValue(this);
        }

        private void SetReflectedServiceStatus(object value)
        {
            FieldInfo serviceStatusInfo = typeof(ServiceBase).GetField("status", BindingFlags.NonPublic | BindingFlags.Instance);
            if (serviceStatusInfo == null)
                throw new InvalidOperationException("Unable to get service status.");

            serviceStatusInfo.SetValue(this, value);
        }

        public static bool IsPreShutdownSupported()
        {
            // Only the major version is compared, so the minor version has no effect.
            return Environment.OSVersion.Version.Major >= 6;
        }
    }
}
