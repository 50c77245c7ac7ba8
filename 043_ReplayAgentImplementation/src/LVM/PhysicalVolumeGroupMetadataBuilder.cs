/*
 * Builds a PhysicalVolumeGroup object model from an LVM metadata buffer by serving as the event
 * sink of a streaming parser. BuildMetadata gets a parser from the factory, binds five callbacks
 * to the private handlers and lets the parser walk the buffer. Each group open or close moves a
 * state machine kept in a BuildingContext. Each key/value event is applied to whichever volume
 * group, physical volume, logical volume or segment that state marks as current. The context
 * exists only for the length of one BuildMetadata call.
 */
using System;
using System.Collections.Generic;
using Replay.Common.Contracts.Lvm;
using Replay.Logging;
using System.Text.RegularExpressions;

namespace Replay.Agent.Implementation.LVM
{
	public class PhysicalVolumeGroupMetadataBuilder : IPhysicalVolumeGroupMetadataBuilder
	{
		#region Fields

		private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

		/// <summary>
		/// Provides a new parser for each BuildMetadata call, bound to this instance's handlers.
		/// </summary>
		private readonly IPhysicalVolumeGroupMetadataParserFactory _parserFactory;

		/// <summary>
		/// Not anchored, so it takes the first "pv" followed by digits anywhere in the text: "pv12"
		/// yields 12. It is used both for PV group names and for the PV references inside stripe
		/// arrays.
		/// </summary>
		private readonly Regex _pvRegex = new Regex("pv(\\d+)", RegexOptions.Compiled);
		/// <summary>
		/// Matches segment group names the same way: "segment3" yields 3.
		/// </summary>
		private readonly Regex _lvSegmentRegex = new Regex("segment(\\d+)", RegexOptions.Compiled);

		/// <summary>
		/// Every callback reads and writes this one field, so an instance can run only one
		/// BuildMetadata at a time.
		/// </summary>
		private BuildingContext _context;

		#endregion

		#region c'tor

		public PhysicalVolumeGroupMetadataBuilder(IPhysicalVolumeGroupMetadataParserFactory parserFactory)
		{
			this._parserFactory = parserFactory;
		}

		#endregion

		#region IPhysicalVolumeGroupMetadataBuilder

		/// <summary>
		/// Returns the volume group assembled by the callbacks while the parser reads the buffer.
		/// Any exception is logged together with the context reached so far and then rethrown.
		/// </summary>
		public PhysicalVolumeGroup BuildMetadata(byte[] metadataBuffer)
		{
			// The arguments are in the factory's order: closed, opened, array, string, integer.
			// The closed and opened handlers share a type, so swapping them would still compile
			// but would invert the state machine.
			var parser = this._parserFactory.Create(this.OnGroupClosed, this.OnGroupOpened, this.OnNewArrayValue, this.OnNewStringValue, this.OnNewIntegerValue);
			// Resetting the context makes the first group the parser opens start a new volume
			// group.
			this._context = null;
			try
			{
				parser.ReadPhysicalVolumeGroupMetadata(metadataBuffer);
				// If the parser reports no group, _context stays null and this dereference throws,
				// which the catch logs and rethrows.
				return this._context.PhysicalVolumeGroupMetadata;
			}
			catch (Exception exception)
			{
				// BuildingContext.ToString shows the group, PV, LV, segment and state reached when
				// parsing failed.
				_logger.ErrorException(exception, "Failed to build LVM physical volume group metadata. Current building context is '{0}'", this._context);
				throw;
			}
			finally
			{
				// The return value has already been evaluated, so clearing here leaves no state
				// behind after either success or failure.
				this._context = null;
			}
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Moves one level deeper in the nesting: volume group, then physical_volumes or
		/// logical_volumes, then each PV or LV, then LV segments, then a segment's message group.
		/// For example, "vg0", then "physical_volumes", then "pv0" ends in ReadingPV with PV number
		/// 0.
		/// </summary>
		private void OnGroupOpened(string group)
		{
			// The first group opened becomes the volume group, and its name is taken from the
			// group name.
			if (this._context == null || this._context.State == State.None)
			{
				this._context = new BuildingContext();
				this._context.State = State.ReadingVolumeGroup;
				this._context.PhysicalVolumeGroupMetadata = new PhysicalVolumeGroup();
				this._context.PhysicalVolumeGroupMetadata.Name = group;
			}
			else if (this._context.State == State.ReadingVolumeGroup && group == "physical_volumes")
			{
				// Under the volume group, only these two names are accepted. Any other nested
				// group reaches the final else and throws.
				this._context.State = State.ReadingPVGroup;
			}
			else if (this._context.State == State.ReadingVolumeGroup && group == "logical_volumes")
			{
				this._context.State = State.ReadingLVGroup;
			}
			else if (this._context.State == State.ReadingPVGroup)
			{
				this._context.State = State.ReadingPV;
				this._context.CurrentPhysicalVolume = new PhysicalVolume();
				// The PV is added to the list before it is filled. Later value events fill it
				// while the state is ReadingPV.
				this._context.PhysicalVolumeGroupMetadata.PhysicalVolumes.Add(this._context.CurrentPhysicalVolume);
				var match = this._pvRegex.Match(group);
				uint pvNumber = 0;
				if (match.Success)
				{
					// uint.Parse throws OverflowException if the digits exceed the uint range.
					pvNumber = uint.Parse(match.Groups[1].Value);
				}
				else
				{
					// One badly named PV group aborts the whole build.
					throw new InvalidOperationException(string.Format("'{0}' is not valid physical volume name", group));
				}
				this._context.CurrentPhysicalVolume.Number = pvNumber;
			}
			else if (this._context.State == State.ReadingLVGroup)
			{
				this._context.State = State.ReadingLV;
				this._context.CurrentLogicalVolume = new LogicalVolume();
				this._context.PhysicalVolumeGroupMetadata.LogicalVolumes.Add(this._context.CurrentLogicalVolume);
				// The LV name is the group name, unchanged.
				this._context.CurrentLogicalVolume.Name = group;
			}
			else if (this._context.State == State.ReadingLV)
			{
				this._context.State = State.ReadingLVSegment;
				this._context.CurrentLogicalVolumeSegment = new LogicalVolumeSegment();
				this._context.CurrentLogicalVolume.Segments.Add(this._context.CurrentLogicalVolumeSegment);
				var match = this._lvSegmentRegex.Match(group);
				uint segment_number = 0;
				if (match.Success)
				{
					segment_number = uint.Parse(match.Groups[1].Value);
				}
				else
				{
					throw new InvalidOperationException(string.Format("'{0}' is not valid physical volume name", group));
				}
				this._context.CurrentLogicalVolumeSegment.Number = segment_number;
			}
			else if (this._context.State == State.ReadingLVSegment && group.StartsWith("message", StringComparison.Ordinal))
			{
				// Any group under a segment whose name starts with "message" is accepted. No value
				// handler acts in this state, so its contents are ignored, and a further nested
				// group throws.
				this._context.State = State.ReadingLVSegmentMesage;
			}
			else
			{
				throw new InvalidOperationException(string.Format("'{0}' is invalid group name", group));
			}
		}

		/// <summary>
		/// Ignores the group name and steps the state up one level by state alone, clearing the
		/// current object for the level being left. When the state is ReadingVolumeGroup no branch
		/// matches, so the state stays the same.
		/// </summary>
		private void OnGroupClosed(string group)
		{
			if (this._context == null)
			{
				throw new InvalidOperationException(string.Format("OnGroupClosed was called with group '{0}' when context is null", group));
			}

			if (this._context.State == State.ReadingLVSegment)
			{
				this._context.State = State.ReadingLV;
				this._context.CurrentLogicalVolumeSegment = null;
			}
			else if (this._context.State == State.ReadingLV)
			{
				this._context.State = State.ReadingLVGroup;
				this._context.CurrentLogicalVolume = null;
			}
			else if (this._context.State == State.ReadingLVGroup)
			{
				this._context.State = State.ReadingVolumeGroup;
			}
			else if (this._context.State == State.ReadingPV)
			{
				this._context.State = State.ReadingPVGroup;
				this._context.CurrentPhysicalVolume = null;
			}
			else if (this._context.State == State.ReadingPVGroup)
			{
				this._context.State = State.ReadingVolumeGroup;
			}
			else if (this._context.State == State.ReadingLVSegmentMesage)
			{
				this._context.State = State.ReadingLVSegment;
			}
		}

		/// <summary>
		/// Array values apply only inside a segment and are read as flat pairs. Even indexes open
		/// an entry, and the following odd index completes it and adds it.
		/// </summary>
		private void OnNewArrayValue(string key, IList<object> arrayValue)
		{
			if (this._context == null)
			{
				_logger.Trace("OnNewArrayValue was called with key '{0}' and value is '{1}' when context is null", key, string.Join(",", arrayValue));
				return;
			}

			if (this._context.State == State.ReadingLVSegment)
			{
				if (key == "stripes")
				{
					int stripe_number = 0;
					LogicalVolumeSegmentStripe stripe = null;
					for (int i = 0; i < arrayValue.Count; i++)
					{
						// Example: ["pv0", 0, "pv1", 128] gives stripe 0 on PV 0 starting at
						// extent 0, and stripe 1 on PV 1 starting at extent 128.
						if (i % 2 == 0)
						{
							stripe = new LogicalVolumeSegmentStripe();
							var pv_name = (string)arrayValue[i];
							var match = this._pvRegex.Match(pv_name);
							uint pvNumber = 0;
							if (match.Success)
							{
								pvNumber = uint.Parse(match.Groups[1].Value);
							}
							else
							{
								throw new InvalidOperationException(string.Format("'{0}' is not valid physical volume name", pv_name));
							}
							stripe.PhysicalVolumeNumber = pvNumber;
						}
						else
						{
							stripe.StartExtent = ulong.Parse(arrayValue[i].ToString());
							stripe.Number = (uint)stripe_number;
							// If the array has an odd length, the last half-built entry is never
							// added. The same holds for mirrors and raids.
							this._context.CurrentLogicalVolumeSegment.Stripes.Add(stripe);
							stripe = null;
							stripe_number++;
						}
					}
				}
				else if (key == "mirrors")
				{
					int mirror_number = 0;
					LogicalVolumeSegmentMirror mirror = null;
					for (int i = 0; i < arrayValue.Count; i++)
					{
						if (i % 2 == 0)
						{
							mirror = new LogicalVolumeSegmentMirror();
							mirror.Name = (string)arrayValue[i];
						}
						else
						{
							mirror.Value = ulong.Parse(arrayValue[i].ToString());
							mirror.Number = (uint)mirror_number;
							this._context.CurrentLogicalVolumeSegment.Mirrors.Add(mirror);
							mirror = null;
							mirror_number++;
						}
					}
				}
				else if (key == "raids")
				{
					// RAID entries pair a metadata name with an image name and receive no number.
					LogicalVolumeSegmentRaid1 raid = null;
					for (int i = 0; i < arrayValue.Count; i++)
					{
						if (i % 2 == 0)
						{
							raid = new LogicalVolumeSegmentRaid1();
							raid.MetaName = (string)arrayValue[i];
						}
						else
						{
							raid.ImageName = (string)arrayValue[i];
							this._context.CurrentLogicalVolumeSegment.Raids1.Add(raid);
							raid = null;
						}
					}
				}
			}
		}

		/// <summary>
		/// Applies only the keys known for the current state. Keys in any other state are ignored.
		/// </summary>
		private void OnNewIntegerValue(string key, long value)
		{
			if (this._context == null)
			{
				_logger.Trace("OnNewIntegerValue was called with key '{0}' and value is '{1}' when context is null", key, value);
				return;
			}

			if (this._context.State == State.ReadingVolumeGroup)
			{
				if (key == "extent_size")
				{
					this._context.PhysicalVolumeGroupMetadata.ExtentSize = (uint)value;
				}
			}
			else if (this._context.State == State.ReadingPV)
			{
				if (key == "dev_size")
				{
					this._context.CurrentPhysicalVolume.DeviceSize = (ulong)value;
				}
				else if (key == "pe_start")
				{
					this._context.CurrentPhysicalVolume.PhysicalExtentStart = (ulong)value;
				}
				else if (key == "pe_count")
				{
					this._context.CurrentPhysicalVolume.PhysicalExtentCount = (ulong)value;
				}
			}
			else if (this._context.State == State.ReadingLVSegment)
			{
				if (key == "start_extent")
				{
					this._context.CurrentLogicalVolumeSegment.StartExtent = (ulong)value;
				}
				else if (key == "extent_count")
				{
					this._context.CurrentLogicalVolumeSegment.ExtentCount = (ulong)value;
				}
				else if (key == "region_size")
				{
					this._context.CurrentLogicalVolumeSegment.RegionSize = (ulong)value;
				}
				else if (key == "stripe_count")
				{
					// A count of 1 gives Linear, and any other count, including 0, gives Striped.
					// A "type" string event for the same segment overwrites this, so whichever
					// event arrives last wins.
					if (value == 1)
					{
						this._context.CurrentLogicalVolumeSegment.Type = LogicalVolumeSegmentType.Linear;
					}
					else
					{
						this._context.CurrentLogicalVolumeSegment.Type = LogicalVolumeSegmentType.Striped;
					}	
				}
				else if (key == "stripe_size")
				{
					this._context.CurrentLogicalVolumeSegment.StripeSize = (uint)value;
				}
				else if (key == "chunk_size")
				{
					this._context.CurrentLogicalVolumeSegment.ChunkSize = (uint)value;
				}
				else if (key == "metadata_format")
				{
					this._context.CurrentLogicalVolumeSegment.MetadataFormat = (uint)value;
				}
			}
		}

		/// <summary>
		/// Routes string values by state in the same way as integers. Unknown keys are dropped.
		/// </summary>
		private void OnNewStringValue(string key, string value)
		{
			if (this._context == null)
			{
				_logger.Trace("OnNewStringValue was called with key '{0}' and value is '{1}' when context is null", key, value);
				return;
			}

			if (this._context.State == State.ReadingVolumeGroup)
			{
				if (key == "id")
				{
					this._context.PhysicalVolumeGroupMetadata.Id = value;
				}
			}
			else if (this._context.State == State.ReadingPV)
			{
				if (key == "id")
				{
					this._context.CurrentPhysicalVolume.Id = value;
				}
				else if (key == "device")
				{
					this._context.CurrentPhysicalVolume.Device = value;
				}
			}
			else if (this._context.State == State.ReadingLV)
			{
				if (key == "id")
				{
					this._context.CurrentLogicalVolume.Id = value;
				}
			}
			else if (this._context.State == State.ReadingLVSegment)
			{
				if (key == "type")
				{
					// An unrecognised type value leaves the segment's Type unchanged.
					if (value == "mirror")
					{
						this._context.CurrentLogicalVolumeSegment.Type = LogicalVolumeSegmentType.Mirror;
					}
					else if (value == "raid1")
					{
						this._context.CurrentLogicalVolumeSegment.Type = LogicalVolumeSegmentType.Raid1;
					}
					else if (value == "thin")
					{
						this._context.CurrentLogicalVolumeSegment.Type = LogicalVolumeSegmentType.Thin;
					}
					else if (value == "thin-pool")
					{
						this._context.CurrentLogicalVolumeSegment.Type = LogicalVolumeSegmentType.ThinPool;
					}
					else if (value == "cache")
					{
						this._context.CurrentLogicalVolumeSegment.Type = LogicalVolumeSegmentType.Cache;
					}
					else if (value.StartsWith("cache-pool", StringComparison.Ordinal))
					{
						// This is a prefix test, so any value that begins with "cache-pool" maps
						// to CachePool.
						this._context.CurrentLogicalVolumeSegment.Type = LogicalVolumeSegmentType.CachePool;
					}
				}
				else if (key == "mirror_log")
				{
					this._context.CurrentLogicalVolumeSegment.MirrorLog = value;
				}
				else if (key == "metadata")
				{
					this._context.CurrentLogicalVolumeSegment.Metadata = value;
				}
				else if (key == "pool")
				{
					this._context.CurrentLogicalVolumeSegment.Pool = value;
				}
				else if (key == "thin_pool")
				{
					this._context.CurrentLogicalVolumeSegment.ThinPool = value;
				}
				else if (key == "data")
				{
					this._context.CurrentLogicalVolumeSegment.Data = value;
				}
				else if (key == "cache_pool")
				{
					this._context.CurrentLogicalVolumeSegment.CachePool = value;
				}
				else if (key == "origin")
				{
					this._context.CurrentLogicalVolumeSegment.Origin = value;
				}
				else if (key == "cache_mode")
				{
					this._context.CurrentLogicalVolumeSegment.CacheMode = value;
				}
				else if (key == "policy")
				{
					this._context.CurrentLogicalVolumeSegment.Policy = value;
				}
			}
		}

		/// <summary>
		/// Holds the root being built, the PV, LV and segment currently being read, and the nesting
		/// state. The handlers use these as cursors.
		/// </summary>
		private class BuildingContext
		{
			public PhysicalVolumeGroup PhysicalVolumeGroupMetadata
			{
				get;
				set;
			}

			public PhysicalVolume CurrentPhysicalVolume
			{
				get;
				set;
			}

			public LogicalVolume CurrentLogicalVolume
			{
				get;
				set;
			}

			public LogicalVolumeSegment CurrentLogicalVolumeSegment
			{
				get;
				set;
			}

			public State State
			{
				get;
				set;
			}

			/// <summary>
			/// Used in the failure log message. Each unset cursor prints as "null".
			/// </summary>
			public override string ToString()
			{
				return string.Format("[BuildingContext: PhysicalVolumeGroupMetadata={0}, CurrentPhysicalVolume={1}, CurrentLogicalVolume={2}, CurrentLogicalVolumeSegment={3}, State={4}]",
											 this.PhysicalVolumeGroupMetadata != null ? this.PhysicalVolumeGroupMetadata.Name : "null",
											 this.CurrentPhysicalVolume != null ? this.CurrentPhysicalVolume.Number.ToString() : "null",
											 this.CurrentLogicalVolume != null ? this.CurrentLogicalVolume.Name : "null",
											 this.CurrentLogicalVolumeSegment != null ? this.CurrentLogicalVolumeSegment.Number.ToString() : "null",
											 this.State);
			}
		}

		/// <summary>
		/// The values follow the nesting depth that OnGroupOpened descends and OnGroupClosed climbs
		/// back.
		/// </summary>
		private enum State
		{
			None,
			ReadingVolumeGroup,
			ReadingPVGroup,
			ReadingPV,
			ReadingLVGroup,
			ReadingLV,
			ReadingLVSegment,
			ReadingLVSegmentMesage,
		}

		#endregion
	}
}
