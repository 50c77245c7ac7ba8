using System.Globalization;
using System.ServiceProcess;
using Microsoft.Win32;
using Replay.Common.Contracts.Utilities;

namespace Replay.Common.Contracts.WindowsServices
{
	/// <summary>
	/// ServiceController extended methods.
	/// </summary>
	public static class ServiceControllerExtensions
	{
		private const string ImagePathKey = "ImagePath";
		private const string ServicesKey = @"SYSTEM\CurrentControlSet\Services";

		/// <summary>
		/// Gets the image path of the service.
		/// </summary>
		/// <param name="serviceController">The instance of this class.</param>
		/// <returns>Service image path.</returns>
		public static string GetImagePath(this ServiceController serviceController)
		{
			// Invariant culture keeps the registry key name independent of the current thread
			// culture, e.g. SYSTEM\CurrentControlSet\Services\MyService.
			var serviceKeyName =
				string.Format(
					CultureInfo.InvariantCulture,
					"{0}\\{1}",
					ServicesKey,
					serviceController.ServiceName);
			using (var serviceKey = Registry.LocalMachine.OpenSubKey(serviceKeyName))
			{
				// A missing service key or a missing ImagePath value both give null rather than an
				// exception.
				if (serviceKey != null)
				{
					object imagePath = serviceKey.GetValue(ImagePathKey);
					if (imagePath != null)
					{
						// The raw ImagePath may hold quotes or arguments, so only the path part is
						// returned.
						return PathWrapper.ExtractPath(imagePath.ToString());
					}
				}
			}

			return null;
		}
	}
}
