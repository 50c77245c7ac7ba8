/*
 * Windows versions, each with a Display name from EnumLocalization.
 */
using System.ComponentModel.DataAnnotations;


namespace Replay.Common.Contracts.Metadata
{
    using Resources = Replay.Common.Contracts.Resources.EnumLocalization;

    public enum WindowsVersion
    {
        /// <summary>
        /// None is 0; the others run from 50 to 101 with gaps, so stepping by one hits unnamed
        /// values, though they rise in declaration order.
        /// </summary>
        [Display(Name = "WindowsVersion_None", ResourceType = typeof(Resources))]
        None= 0,
        [Display(Name = "WindowsVersion_WindowsServer2000", ResourceType = typeof(Resources))]
        WindowsServer2000=50,
        [Display(Name = "WindowsVersion_Windows2003", ResourceType = typeof(Resources))]
        Windows2003=52,
        [Display(Name = "WindowsVersion_Windows2008", ResourceType = typeof(Resources))]
        Windows2008=60,
        [Display(Name = "WindowsVersion_Windows2008R2", ResourceType = typeof(Resources))]
        Windows2008R2=61,
        [Display(Name = "WindowsVersion_WindowsServer8", ResourceType = typeof(Resources))]
        WindowsServer8=62,
        [Display(Name = "WindowsVersion_WindowsServer8R2", ResourceType = typeof(Resources))]
        WindowsServer8R2=63,
        [Display(Name = "WindowsVersion_WindowsServer16", ResourceType = typeof(Resources))]
        WindowsServer16=100,
        /// <summary>
        /// This member reads its Display text from the OperatingSystemFamily_WindowsServer2019 key,
        /// not a WindowsVersion_ key.
        /// </summary>
        [Display(Name = "OperatingSystemFamily_WindowsServer2019", ResourceType = typeof(Resources))]
        WindowsServer2019=101
    }

    
}
