using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.DataAnnotations;


namespace Replay.Common.Contracts.Metadata.Sql
{
	using Resources = Replay.Common.Contracts.Resources.EnumLocalization;

	/// <summary>
	/// The server product versions.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	public enum SqlServerVersion
	{
		/// <summary>
		/// Unknown server version
		/// </summary>
		[Display(ResourceType = typeof(Resources), Name = "SqlServerVersion_Unknown")]
		Unknown=0,
		/// <summary>
		/// SQL Server 2005, Major version: 9
		/// </summary>
		[Display(ResourceType = typeof(Resources), Name = "SqlServerVersion_SqlServer2005")]
		SqlServer2005 = 9,
		/// <summary>
		/// SQL Server 2008, Major version: 10, Minor version: 0
		/// </summary>
		[Display(ResourceType = typeof(Resources), Name = "SqlServerVersion_SqlServer2008")]
		SqlServer2008 = 10,
		/// <summary>
		/// SQL Server 2008 R2, Major version: 10, Minor version: 50
		/// </summary>
		[Display(ResourceType = typeof(Resources), Name = "SqlServerVersion_SqlServer2008R2")]
		SqlServer2008R2 = 105,
        /// <summary>
        /// SQL Server 2012, Major version: 11
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "SqlServerVersion_SqlServer2012")]
        SqlServer2012 = 11,
        /// <summary>
        /// SQL Server 2014, Major version: 12
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "SqlServerVersion_SqlServer2014")]
        SqlServer2014 = 12,
		/// <summary>
		/// SQL Server 2016, Major version: 13
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "SqlServerVersion_SqlServer2016")]
        SqlServer2016 = 13,
        /// <summary>
        /// SQL Server 2017, Major version: 14
        /// </summary>
        [Display(ResourceType = typeof(Resources), Name = "SqlServerVersion_SqlServer2017")]
        SqlServer2017 = 14,
		/// <summary>
		/// SQL Server 2019, Major version: 15
		/// </summary>
		[Display(ResourceType = typeof(Resources), Name = "SqlServerVersion_SqlServer2019")]
		SqlServer2019 = 15
	}
}
