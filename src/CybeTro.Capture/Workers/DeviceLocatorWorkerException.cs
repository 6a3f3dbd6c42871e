/*
 * A distinct exception type whose three constructors pass their arguments unchanged to
 * System.Exception, so callers can catch it apart from other exceptions.
 */
using System;
using System.Windows.Forms;
using CybeTro.Capture.Core;
using CybeTro.Capture.Services;
namespace CybeTro.Capture.Workers
{
	/// <summary>
	/// With no access modifier the class is internal to its assembly.
	/// </summary>
	class DeviceLocatorWorkerException : Exception
	{
		#region Create

		public DeviceLocatorWorkerException()
			: base()
		{ }
		public DeviceLocatorWorkerException(string message)
			: base(message)
		{ }
		/// <summary>
		/// Keeps the causing exception as InnerException.
		/// </summary>
		public DeviceLocatorWorkerException(string message, Exception innerException)
			: base(message, innerException)
		{ }

		#endregion Create
	}
}
