/*
 * Builds the default retention policy. Non-Cloud appliance models get a parameterless
 * RetentionPolicy; Cloud models get an explicit policy of six durations.
 */
using Replay.Common.Contracts.Appliance;

namespace Replay.Core.Contracts.Rollup
{
	public static class RetentionPolicyFactory
	{
		public static RetentionPolicy GetDefaultRetentionPolicy()
		{
			// The model type is read from the static appliance configuration on every call, so the
			// result follows the configuration at call time.
			if (ApplianceModelConfiguration.ModelType != ModelType.Cloud)
			{
				return new RetentionPolicy();
			}

			// The six durations are passed by position, so their order matters. The second and
			// sixth are built with Enabled set to false.
			return new RetentionPolicy(
				new RetentionDuration() { Quantity = 2, Unit = RetentionUnit.Days, Enabled = true },
				new RetentionDuration() { Quantity = 2, Unit = RetentionUnit.Days, Enabled = false },
				new RetentionDuration() { Quantity = 5, Unit = RetentionUnit.Days, Enabled = true },
				new RetentionDuration() { Quantity = 3, Unit = RetentionUnit.Weeks, Enabled = true},
				new RetentionDuration() { Quantity = 5, Unit = RetentionUnit.Months, Enabled = true },
				new RetentionDuration() { Quantity = 1, Unit = RetentionUnit.Years, Enabled = false });
		}
	}
}
