/*
 * Appliance models; zero means NotAppliance, so an unset value reads that way.
 */
namespace Replay.Common.Contracts.Appliance
{
    public enum ApplianceModelType
    {
        NotAppliance = 0,
        Brimstone = 1,
        Copperhead = 2,
        Javelin = 3,
        KingCobra = 4,
        Bushmaster = -1,
    }
}
