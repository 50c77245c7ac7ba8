/*
 * Reads the whole LVM configuration file at a fixed path into memory and passes the bytes to the
 * injected builder; when the file does not exist it throws LvmNotInstalledException, which callers
 * treat as LVM being absent.
 */
namespace Replay.Agent.Implementation.LVM
{
    using Replay.Common.Contracts.Lvm;

    /// <summary>
    /// Reads LVM configuration information from CentOS configuration file
    /// </summary>
    public class LvmConfigurationReader : ILvmConfigurationReader
    {
        private const string LvmConfigurationFile = "/etc/lvm/lvm.conf";

        private readonly ILvmConfigurationBuilder _builder;

        #region Constructor

        public LvmConfigurationReader(ILvmConfigurationBuilder builder)
        {
            _builder = builder;
        }

        #endregion

        #region ILvmConfigurationReader

        /// <inheritdoc />
        public LvmConfiguration ReadConfiguration()
        {
            if (!System.IO.File.Exists(LvmConfigurationFile))
            {
                throw new LvmNotInstalledException("LVM configuration file was not found. Is LVM installed?");
            }

            using (System.IO.FileStream fileStream = System.IO.File.OpenRead(LvmConfigurationFile))
            {
                // The buffer is sized from the file length, so an empty file gives the builder an
                // empty array.
                var buffer = new byte[fileStream.Length];
                fileStream.Read(buffer, 0, buffer.Length);

                return _builder.BuildConfiguration(buffer);
            }
        }

        #endregion
    }
}
