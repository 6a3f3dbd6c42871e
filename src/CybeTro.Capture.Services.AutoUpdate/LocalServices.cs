/*
 * Turns one local Windows service on when it is needed and later undoes that change.
 * ValidateRequiredLocalServices tries to start the service. If that fails, it switches a Disabled
 * start mode to Manual, after recording Disabled as a per-user registry value. Reset reads that
 * record and acts only when it says Disabled: it stops the service, disables it again and deletes
 * the record. The registry value is the only state the two calls share. Start modes are read and
 * written through advapi32 calls on the service handle, and the class can also report whether
 * processes with a given name are running.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.ServiceProcess;

using Microsoft.Win32;

using CybeTro.Capture.Core.Log;

namespace CybeTro.Capture.Services.AutoUpdate
{
    /// <summary>
    /// Keeps the local services required by the updater enabled and running,
    /// and restores their saved start mode on reset.
    /// </summary>
    internal class LocalServices
    {
        /// <summary>
        /// Service name passed to every service and registry helper; it is also the registry value
        /// name under which the saved start mode is kept.
        /// </summary>
        private const string SVC_NAME = "AeLookupSvc";

        /// <summary>
        /// Undoes ValidateRequiredLocalServices. With no saved value, RetrieveStartMode falls back
        /// to Manual and the method returns at once, so only a saved Disabled leads to the stop and
        /// re-disable. Any error, including a bad registry value, is logged as a warning and not
        /// rethrown.
        /// </summary>
        public static void Reset()
        {
            try
            {
                if (RetrieveStartMode(SVC_NAME) != ServiceStartMode.Disabled)
                {
                    return;
                }

                // The stop result is not checked; the start mode is set back to Disabled either
                // way.
                StopService(SVC_NAME);

                // The saved value is deleted only after disabling succeeds, so a failed attempt
                // leaves the record for the next Reset.
                if (DisableLocalService(SVC_NAME))
                {
                    DeleteStartMode(SVC_NAME);
                }

            }
            catch (Exception ex)
            {
                Log.WriteWarning(
                    UpdateService.InstanceNameStatic(),
                    string.Format(
                        "Unable to reset service {0} status due to error: {1}",
                        SVC_NAME,
                        ex.Message
                        ));
            }
        }

        /// <summary>
        /// Succeeds as soon as the service is running or can be started. Otherwise it enables the
        /// service as Manual and tries once more. Neither path throws; failure ends in a warning.
        /// </summary>
        public static void ValidateRequiredLocalServices()
        {
            try
            {
                if (StartService(SVC_NAME))
                {
                    return;
                }

                // Short-circuit: StartService runs again only when EnableLocalService reports the
                // mode was already not Disabled or was changed to Manual.
                if (EnableLocalService(SVC_NAME) && StartService(SVC_NAME))
                {
                    return;
                }
                Log.WriteWarning(
                    UpdateService.InstanceNameStatic(),
                    string.Format(
                        "Local service '{0}' is not running. Update problems may occur.",
                        SVC_NAME
                        ));
            }
            catch (Exception ex)
            {
                Log.WriteWarning(
                    UpdateService.InstanceNameStatic(),
                    string.Format(
                        "Unable to validate required service {0} due to error: {1}",
                        SVC_NAME,
                        ex.Message
                        ));
            }
        }

        /// <summary>
        /// Stores the mode as its numeric DWORD, for example Disabled as 4, under the current
        /// user's hive, creating the key if needed.
        /// </summary>
        private static void SaveStartMode(string serviceName, ServiceStartMode startMode)
        {
            using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(
                "Software\\Obrobex Digital\\CybeTro\\SERVICES"))
            {
                if (regKey == null)
                {
                    return;
                }

                regKey.SetValue(serviceName, (int)startMode, RegistryValueKind.DWord);
            }

            return;
        }

        /// <summary>
        /// Returns defaultValue when the key or the value is absent. The stored DWORD comes back as
        /// a boxed int, so ToString gives a digit string such as "4", which Enum.Parse accepts as a
        /// numeric value and maps to Disabled.
        /// </summary>
        private static ServiceStartMode RetrieveStartMode(
            string serviceName,
            ServiceStartMode defaultValue = ServiceStartMode.Manual)
        {
            using (RegistryKey regKey =
                Registry.CurrentUser.OpenSubKey(
                    "Software\\Obrobex Digital\\CybeTro\\SERVICES"))
            {
                if (regKey == null)
                {
                    return defaultValue;
                }

                var value = regKey.GetValue(serviceName);
                if (value == null)
                {
                    return defaultValue;
                }

                return (ServiceStartMode)Enum.Parse(typeof(ServiceStartMode), value.ToString());
            }
        }

        /// <summary>
        /// Opens the key writable; DeleteValue with false does nothing if the value is already
        /// gone, and a missing key just returns.
        /// </summary>
        private static void DeleteStartMode(string serviceName)
        {
            using (RegistryKey regKey =
                Registry.CurrentUser.OpenSubKey(
                    "Software\\Obrobex Digital\\CybeTro\\SERVICES", true))
            {
                if (regKey == null)
                {
                   return;
                }

                regKey.DeleteValue(serviceName, false);
            }
        }

        /// <summary>
        /// Reads the configured start type with the Win32 two-call pattern. A first
        /// QueryServiceConfig with no buffer only reports the size needed. A buffer of that size is
        /// then filled, and its dwStartType field is cast to ServiceStartMode. Every failure is
        /// logged and rethrown to the caller.
        /// </summary>
        private static ServiceStartMode GetServiceStartMode(string name)
        {
            try
            {
                using (ServiceController controller = new ServiceController(name))
                {
                    try
                    {
                        // Force property evaluation to ensure the service exists.
                        var unused = controller.Status;
                        // ServiceHandle opens the service through the service control manager; the
                        // handle is disposed when this block ends, before the controller.
                        using (var handle = controller.ServiceHandle)
                        {
                            uint needed = 0;

                            // Get size of the buffer
                            NativeMethods.QueryServiceConfig(
                                handle,
                                IntPtr.Zero,
                                0,
                                out needed);
                            int code = Marshal.GetLastWin32Error();
                            // The sizing call must fail with ERROR_INSUFFICIENT_BUFFER; any other
                            // last-error code means no usable size was reported, so the method
                            // stops here.
                            if (code != NativeMethods.ERROR_INSUFFICIENT_BUFFER)
                            {
                                throw new ExternalException("Could not get service start type", new Win32Exception(code));
                            }

                            IntPtr ptr = IntPtr.Zero;

                            try
                            {
                                // The buffer holds the structure plus the strings its pointer
                                // fields refer to, which is why the reported size is used rather
                                // than the structure size.
                                ptr = Marshal.AllocCoTaskMem((int)needed);
                                if (! NativeMethods.QueryServiceConfig(handle, ptr, needed, out needed))
                                {
                                    throw new ExternalException("Could not get service start type", new Win32Exception(Marshal.GetLastWin32Error()));
                                }

                                // PtrToStructure copies the fields into a managed object before
                                // the finally block frees the buffer.
                                return (ServiceStartMode)((NativeMethods.QUERY_SERVICE_CONFIG)Marshal.PtrToStructure(ptr, typeof(NativeMethods.QUERY_SERVICE_CONFIG))).dwStartType;
                            }
                            finally
                            {
                                Marshal.FreeCoTaskMem(ptr);
                            }
                        }
                    }
                    catch (InvalidOperationException ex)
                    {
                        // Covers a service name that does not exist; the exception is logged here
                        // and again by the outer catch before it reaches the caller.
                        Log.WriteTrace(UpdateService.InstanceNameStatic(),
                            $"Internal Error: {ex.Message}");
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteTrace(UpdateService.InstanceNameStatic(), $"Internal Error: {ex.Message}");
                throw;
            }
        }

        /// <summary>
        /// Changes only the start type. SERVICE_NO_CHANGE for service type and error control, and
        /// null for every string and pointer argument, leave the other settings as they are.
        /// Returns true on success; any exception is logged and turned into false.
        /// </summary>
        private static bool SetServiceStartMode(string name, ServiceStartMode mode)
        {
            try
            {
                using (ServiceController controller = new ServiceController(name))
                {
                    try
                    {
                        // Force property evaluation to ensure the service exists.
                        var unused = controller.Status;
                        using (var handle = controller.ServiceHandle)
                        {
                            if (!NativeMethods.ChangeServiceConfig(
                                    hService: handle,
                                    nServiceType: NativeMethods.SERVICE_NO_CHANGE,
                                    nStartType: (uint)mode,
                                    nErrorControl: NativeMethods.SERVICE_NO_CHANGE,
                                    lpBinaryPathName: null,
                                    lpLoadOrderGroup: null,
                                    lpdwTagId: IntPtr.Zero,
                                    lpDependencies: null,
                                    lpServiceStartName: null,
                                    lpPassword: null,
                                    lpDisplayName: null
                                    ))
                            {
                                // This is not an InvalidOperationException, so the outer catch
                                // logs it and returns false.
                                throw new ExternalException("Could not change service start type", new Win32Exception(Marshal.GetLastWin32Error()));
                            }
                        }
                    }
                    catch (InvalidOperationException ex)
                    {
                        Log.WriteTrace(UpdateService.InstanceNameStatic(),
                            $"Internal Error: {ex.Message}");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteTrace(UpdateService.InstanceNameStatic(), $"Internal Error: {ex.Message}");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true at once when the service is not Disabled. When it is, Disabled is saved
        /// first so Reset can restore it, and then the mode becomes Manual. If reading or saving
        /// throws, nothing is recorded but Manual is still applied, so a later Reset leaves the
        /// service enabled.
        /// </summary>
        private static bool EnableLocalService(string name)
        {
            try
            {
                var mode = GetServiceStartMode(name);
                if (mode != ServiceStartMode.Disabled)
                {
                    return true;
                }

                SaveStartMode(name, mode);
            }
            catch (Exception)
            {
                // apply as disabled
            }

            return SetServiceStartMode(name, ServiceStartMode.Manual);
        }

        private static bool DisableLocalService(string name)
        {
            return (SetServiceStartMode(name, ServiceStartMode.Disabled));
        }

        /// <summary>
        /// Returns true when the service is already running or reaches Running within 15 seconds. A
        /// missing service or a failed start raises InvalidOperationException, and a timeout raises
        /// System.ServiceProcess.TimeoutException; both end in false.
        /// </summary>
        private static bool StartService(string serviceName)
        {
            try
            {
                using (ServiceController service = new ServiceController(serviceName))
                {
                    try
                    {
                        if (service.Status == ServiceControllerStatus.Running)
                        {
                            return true;
                        }

                        service.Start();
                        service.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 15));
                        return service.Status == ServiceControllerStatus.Running;
                    }
                    catch (InvalidOperationException)
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Mirrors StartService. Already Stopped counts as success, and a service that does not
        /// accept stop requests returns false without trying. Otherwise it waits up to 15 seconds
        /// for Stopped.
        /// </summary>
        private static bool StopService(string serviceName)
        {
            try
            {
                using (ServiceController service = new ServiceController(serviceName))
                {
                    try
                    {
                        if (service.Status == ServiceControllerStatus.Stopped)
                        {
                            return true;
                        }

                        if (!service.CanStop)
                        {
                            return false;
                        }

                        service.Stop();
                        service.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 15));
                        return service.Status == ServiceControllerStatus.Stopped;
                    }
                    catch (InvalidOperationException)
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Convenience overload that passes a fixed process name and an empty extension.
        /// </summary>
        public static bool IsAnyProcessRunning()
        {
            return IsAnyProcessRunning("CybeTro.Capture");
        }

        /// <summary>
        /// Looks up processes by name plus extension; for example, name "A" with extension ".exe"
        /// searches for "A.exe". A null or empty name throws ArgumentException, while any lookup
        /// error yields false. Every Process returned is disposed before the method returns.
        /// </summary>
        public static bool IsAnyProcessRunning(string name, string extension = "")
        {
            bool running = false;
            Process[] processes = null;

            // string.Join runs before the check and treats a null name as empty, so it does not
            // throw here.
            var processName = string.Join("", name, extension);

            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException(@"name");
            }

            try
            {

                processes = Process.GetProcessesByName(processName);
                running = processes.Length > 0;
            }
            catch (Exception)
            {

            }
            finally
            {
                if (processes != null)
                {
                    foreach (Process p in processes)
                    {
                        p.Dispose();
                    }
                }
            }
            return running;
        }

        /// <summary>
        /// P/Invoke declarations for advapi32; SetLastError lets Marshal.GetLastWin32Error return
        /// the code left by each call.
        /// </summary>
        private static class NativeMethods
        {
            [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
            public static extern bool ChangeServiceConfig(
            SafeHandle hService,
            uint nServiceType,
            uint nStartType,
            uint nErrorControl,
            string lpBinaryPathName,
            string lpLoadOrderGroup,
            IntPtr lpdwTagId,
            [In] char[] lpDependencies,
            string lpServiceStartName,
            string lpPassword,
            string lpDisplayName);

            [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
            public static extern bool QueryServiceConfig(
                SafeHandle hService,
                IntPtr intPtrQueryConfig,
                uint cbBufSize,
                out uint pcbBytesNeeded
                );

            /// <summary>
            /// Sequential layout matches the native structure's field order, so PtrToStructure
            /// reads dwStartType as the second field; the string fields are pointers into the same
            /// buffer.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public class QUERY_SERVICE_CONFIG
            {
                [MarshalAs(UnmanagedType.U4)]
                public uint dwServiceType;
                [MarshalAs(UnmanagedType.U4)]
                public uint dwStartType;
                [MarshalAs(UnmanagedType.U4)]
                public uint dwErrorControl;
                [MarshalAs(UnmanagedType.LPWStr)]
                public string lpBinaryPathName;
                [MarshalAs(UnmanagedType.LPWStr)]
                public string lpLoadOrderGroup;
                [MarshalAs(UnmanagedType.U4)]
                public uint dwTagID;
                [MarshalAs(UnmanagedType.LPWStr)]
                public string lpDependencies;
                [MarshalAs(UnmanagedType.LPWStr)]
                public string lpServiceStartName;
                [MarshalAs(UnmanagedType.LPWStr)]
                public string lpDisplayName;
            }

            /// <summary>
            /// Win32 error 122, the code the sizing call in GetServiceStartMode expects.
            /// </summary>
            public const int ERROR_INSUFFICIENT_BUFFER =  0x7A;
            /// <summary>
            /// Passed for a numeric ChangeServiceConfig setting to leave it unchanged.
            /// </summary>
            public const uint SERVICE_NO_CHANGE = 0xFFFFFFFF;
            public const uint SERVICE_QUERY_CONFIG = 0x1;
            public const uint SERVICE_CHANGE_CONFIG = 0x2;
            public const uint SC_MANAGER_ALL_ACCESS = 0x000F003F;
        }
    }
}
