/*
 * Turns the raw bytes of an LVM configuration file into an LvmConfiguration. It hands five
 * callbacks to a parser from the injected factory and reacts to the events the parser raises.
 * Opening a known group selects a reading state, and closing any group clears it. String and
 * integer values are stored only when the current state and key match one of a few settings. The
 * result object and the state live in fields shared by the callbacks, so BuildConfiguration resets
 * both before parsing and fills in format and PV metadata area size defaults afterwards.
 */
namespace Replay.Agent.Implementation.LVM
{
    using System.Collections.Generic;

    using Replay.Common.Contracts.Lvm;

    /// <summary>
    /// Builds LVM configuration based on text format from a file
    /// </summary>
    public class LvmConfigurationBuilder : ILvmConfigurationBuilder
    {
        /// <summary>
        /// Object the callbacks write into during one BuildConfiguration call; it is replaced with
        /// a new one at the start of each call.
        /// </summary>
        private LvmConfiguration _lvmConfiguration;
        /// <summary>
        /// Group the parser is currently inside; it decides which keys the value callbacks accept.
        /// </summary>
        private State _state;

        private readonly IPhysicalVolumeGroupMetadataParserFactory _parserFactory;

        #region Constructor

        public LvmConfigurationBuilder(
            IPhysicalVolumeGroupMetadataParserFactory parserFactory)
        {
            _parserFactory = parserFactory;
        }

        #endregion

        #region ILvmConfigurationBuilder implementation

        /// <inheritdoc />
        public LvmConfiguration BuildConfiguration(byte[] configurationBuffer)
        {
            // The callbacks are passed in closed, opened, array, string, integer order, and they
            // report results only through the shared fields.
            IPhysicalVolumeGroupMetadataParser parser = _parserFactory.Create(
                OnGroupClosed,
                OnGroupOpened,
                OnNewArrayValue,
                OnNewStringValue,
                OnNewIntegerValue);

            // Reset before parsing so state and values from an earlier build do not carry into
            // this one.
            _state = State.None;
            _lvmConfiguration = new LvmConfiguration();

            parser.ReadPhysicalVolumeGroupMetadata(configurationBuffer);

            // Setup defaults
            if (_lvmConfiguration.Format == LvmFormat.None)
            {
                _lvmConfiguration.Format = LvmFormat.Lvm2;
            }

            if (_lvmConfiguration.PvMetadataAreaSize == 0)
            {
                _lvmConfiguration.PvMetadataAreaSize = 255;
            }

            return _lvmConfiguration;
        }

        #endregion

        private void OnGroupOpened(string group)
        {
            if (_lvmConfiguration == null)
            {
                _lvmConfiguration = new LvmConfiguration();
            }

            // Only these four names change state; any other group name leaves the current state as
            // it was until some group closes.
            if (group == "devices")
            {
                _state = State.ReadingDevices;
            }
            else if (group == "backup")
            {
                _state = State.ReadingBackup;
            }
            else if (group == "global")
            {
                _state = State.ReadingGlobal;
            }
            else if (group == "metadata")
            {
                _state = State.ReadingMetadata;
            }
        }

        /// <summary>
        /// Every close returns to None whichever group ended, so after a nested group closes,
        /// values still inside the outer group are ignored.
        /// </summary>
        private void OnGroupClosed(string group)
        {
            _state = State.None;
        }

        private void OnNewArrayValue(string key, IList<object> arrayValue)
        {
        }

        /// <summary>
        /// Stores dir from devices and backup_dir from backup; format from global maps lvm1 and
        /// lvm2 and turns any other text into None, which BuildConfiguration then replaces with
        /// Lvm2.
        /// </summary>
        private void OnNewStringValue(string key, string value)
        {
            if (_state == State.ReadingDevices)
            {
                if (key == "dir")
                {
                    _lvmConfiguration.DevicesDirectory = value;
                }
            }
            else if (_state == State.ReadingBackup)
            {
                if (key == "backup_dir")
                {
                    _lvmConfiguration.MetadataBackupDirectory = value;
                }
            }
            else if (_state == State.ReadingGlobal && key == "format")
            {
                if (value == "lvm1")
                {
                    _lvmConfiguration.Format = LvmFormat.Lvm1;
                }
                else if (value == "lvm2")
                {
                    _lvmConfiguration.Format = LvmFormat.Lvm2;
                }
                else
                {
                    _lvmConfiguration.Format = LvmFormat.None;
                }
            }
        }

        /// <summary>
        /// Only an integer backup value of exactly 1 counts as enabled, so 0 or 2 both give false;
        /// pvmetadatasize is cast to uint with no range check.
        /// </summary>
        private void OnNewIntegerValue(string key, long value)
        {
            if (_state == State.ReadingBackup)
            {
                if (key == "backup")
                {
                    _lvmConfiguration.MetadataBackup = (value == 1);
                }
            }
            else if (_state == State.ReadingMetadata && key == "pvmetadatasize")
            {
                _lvmConfiguration.PvMetadataAreaSize = (uint)value;
            }
        }

        private enum State
        {
            None,
            ReadingDevices,
            ReadingBackup,
            ReadingGlobal,
            ReadingMetadata
        }
    }
}
